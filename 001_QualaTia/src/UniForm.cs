/*
 * Base form that stores its window bounds and state, plus per-form key/value strings, in one XML
 * file, FormsData.xml in the settings folder, with one child of the Forms root for each form Name.
 * The XmlDocument is static and loaded once on first use, so all UniForm instances edit the same
 * in-memory tree. When AutoSavePos is set, OnLoad applies the saved bounds and OnClosed rewrites
 * them and saves the whole file. GetFormData and SetFormData read and change the tree under a
 * CustomData child, and Escape presses are reported through EscapeCatched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using GarroTo.Controls;
using GarroTo.Tools;

namespace QualaTia
{
	public class UniForm : Form
	{
		public delegate void EscapeCatchedHandler(object sender, EventArgs e);
		public event EscapeCatchedHandler EscapeCatched;

		/// <summary>
		/// Used as the file name (FormsData.xml); the root element inside the file is "Forms".
		/// </summary>
		private static string RootNodeName = "FormsData";

		private static XmlDocument rootXmlDocument = null;
		private XmlNode formDataRootNode = null;

		private static void LoadRootXmlDoc()
		{
			// The file is loaded once per process; later calls reuse the cached tree, so edits
			// made by other instances are kept.
			if (rootXmlDocument != null)
				return;

			try
			{
				rootXmlDocument = new XmlDocument();
				rootXmlDocument.Load(AppProperties.GetPropsFilePath(RootNodeName));
			}
			catch (Exception x)
			{
				// Any load failure, such as a missing file or malformed XML, starts an empty tree
				// with an XML declaration and a Forms root; the file itself is only created on the
				// next save.
				Trace.TRACE(x.Message);
				rootXmlDocument = new XmlDocument();
				XmlNode node = rootXmlDocument.CreateElement("Forms");
				XmlDeclaration xmldecl;
				xmldecl = rootXmlDocument.CreateXmlDeclaration("1.0", "utf-8", null);
				rootXmlDocument.AppendChild(xmldecl);
				rootXmlDocument.AppendChild(node);
			}
		}

		private static void SaveRootXmlDoc()
		{
			if (rootXmlDocument == null)
				return;

			try
			{
                rootXmlDocument.Save(AppProperties.GetPropsFilePath(RootNodeName));
			}
			catch (Exception x)
			{
                // Save errors are only traced; the in-memory tree stays and is written again on
                // the next save.
                Trace.TRACE(x.Message);
			}
		}

		private static XmlNode Item(string name)
		{
			LoadRootXmlDoc();
			// Each form gets an element named after its Name, created on first access, so callers
			// never get null here.
			XmlNode frmNode = rootXmlDocument["Forms"][name];
			if (frmNode == null)
			{
				//create it
				frmNode = rootXmlDocument.CreateElement(name);
				rootXmlDocument["Forms"].AppendChild(frmNode);
			}
			return frmNode;
		}

		private static void LoadProps(string name, UniForm uf)
		{
			uf.SuspendLayout();
			try
			{
				XmlNode frmNode = Item(name);
				XmlNode props = frmNode["Props"];
				if (props != null)
				{
					// A missing or non-numeric attribute throws and stops the remaining
					// assignments, while values already set stay applied.
					uf.Left = Convert.ToInt32(props.Attributes["Left"].Value);
					uf.Top = Convert.ToInt32(props.Attributes["Top"].Value);
					// Size is restored only for resizable borders; fixed forms keep their designed
					// size.
					if (uf.FormBorderStyle == FormBorderStyle.Sizable ||
						uf.FormBorderStyle == FormBorderStyle.SizableToolWindow)
					{
						uf.Width = Convert.ToInt32(props.Attributes["Width"].Value);
						uf.Height = Convert.ToInt32(props.Attributes["Height"].Value);
					}
					// The saved State is never Minimized, because SaveProps stores that case as
					// Normal.
					uf.WindowState = (FormWindowState)Convert.ToInt32(props.Attributes["State"].Value);
				}//if (props != null)
			}
			catch (Exception)
			{
			}
			uf.ResumeLayout();
		}

		private static void SaveProps(string name, UniForm uf)
		{
			XmlNode frmNode = Item(name);
			XmlNode old_props = null;
			try
			{
				// RemoveChild(null) throws when no Props element exists; the catch then leaves
				// old_props null.
				old_props = frmNode["Props"];
				frmNode.RemoveChild(old_props);
			}
			catch (Exception)
			{
			}

			XmlNode props = rootXmlDocument.CreateElement("Props");
			XmlAttribute propState = rootXmlDocument.CreateAttribute("State");
			XmlAttribute propLeft = rootXmlDocument.CreateAttribute("Left");
			XmlAttribute propTop = rootXmlDocument.CreateAttribute("Top");
			XmlAttribute propWidth = rootXmlDocument.CreateAttribute("Width");
			XmlAttribute propHeight = rootXmlDocument.CreateAttribute("Height");
			bool bad_old_values_flag = false;

			// a minimized form is kept as a normal one, with its normal bounds
			propState.Value = ((int)(uf.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : uf.WindowState)).ToString();
			Rectangle bounds = (uf.WindowState == FormWindowState.Minimized) ? uf.RestoreBounds : uf.Bounds;
			// Old values are read so that a maximized form keeps the bounds it had before it was
			// maximized.
			if (old_props != null)
			{
				try
				{
					propLeft.Value = old_props.Attributes[propLeft.Name].Value;
					propTop.Value = old_props.Attributes[propTop.Name].Value;
					propWidth.Value = old_props.Attributes[propWidth.Name].Value;
					propHeight.Value = old_props.Attributes[propHeight.Name].Value;
				}
				catch (Exception)
				{
					bad_old_values_flag = true;
				}
			}
			//if not "maximized" or no preveous values or props are bad (set default empty settings)
			if (uf.WindowState != FormWindowState.Maximized || old_props == null || bad_old_values_flag)
			{
				// Example: saved as Normal at 10,20 with size 300x200, then closed while
				// Maximized, State is written as 2 and the old 10,20,300,200 stay; closed while
				// Normal, the current bounds replace them.
				propLeft.Value = bounds.Left.ToString();
				propTop.Value = bounds.Top.ToString();
				propWidth.Value = bounds.Width.ToString();
				propHeight.Value = bounds.Height.ToString();
			}
			props.Attributes.Append(propState);
			props.Attributes.Append(propWidth);
			props.Attributes.Append(propHeight);
			props.Attributes.Append(propLeft);
			props.Attributes.Append(propTop);

			frmNode.AppendChild(props);
		}

		private void LoadFormProps()
		{
			if (!AutoSavePos)
				return;
			LoadProps(this.Name, this);
		}

		private void SaveFormProps()
		{
			if (!AutoSavePos)
				return;
			SaveProps(this.Name, this);
			// Saving writes the whole shared tree, including other forms' entries and any
			// CustomData changed since the last save; SetFormData alone never touches the file.
			SaveRootXmlDoc();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(96f, 96f);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.ClientSize = new Size(429, 313);
			this.Name = "UniForm";
			this.ResumeLayout(false);

		}

		private void LoadFormCustomData()
		{
			// The CustomData node is cached per instance after the first call, under the Name the
			// form had at that moment.
			if (formDataRootNode != null)
				return;

			XmlNode formNode = Item(this.Name);
			formDataRootNode = formNode["CustomData"];
			if (formDataRootNode == null)
			{
				formDataRootNode = rootXmlDocument.CreateElement("CustomData");
				formNode.AppendChild(formDataRootNode);
			}
		}

        protected String GetFormData(string name, String defValue)
		{
			try
			{
				LoadFormCustomData();
				// A missing key or an empty element makes this throw, which returns defValue.
				string str = formDataRootNode[name].FirstChild.Value;
				return str != null ? str : defValue;
			}
			catch (Exception)
			{
				return defValue;
			}
		}
		protected bool GetFormData(string name, bool defValue)
		{
			try
			{
				LoadFormCustomData();
				string str = formDataRootNode[name].FirstChild.Value;
				// Any nonzero integer reads as true, matching the "1" and "0" that SetFormData
				// writes; non-numeric text gives defValue.
				return 0 != Convert.ToInt64(str);
			}
			catch (Exception)
			{
				return defValue;
			}
		}
		protected int GetFormData(string name, int defValue)
		{
			try
			{
				LoadFormCustomData();
				string str = formDataRootNode[name].FirstChild.Value;
				return Convert.ToInt32(str);
			}
			catch (Exception)
			{
				return defValue;
			}
		}
		protected void SetFormData(string name, string value)
		{
			LoadFormCustomData();
			XmlNode node = formDataRootNode[name];
			if (node == null)
			{
				node = rootXmlDocument.CreateElement(name);
				formDataRootNode.AppendChild(node);
			}
			// RemoveAll clears the old text and any attributes, so the element holds only the new
			// value.
			node.RemoveAll();
			node.AppendChild(rootXmlDocument.CreateTextNode(value));
		}
		protected void SetFormData(string name, bool value)
		{
			SetFormData(name, value ? "1" : "0");
		}
		protected void SetFormData(string name, int value)
		{
			SetFormData(name, value.ToString());
		}
		/// <summary>
		/// Shows the form modally and then disposes it, so the form must not be used after this
		/// returns; GC.Collect forces a full collection on every call.
		/// </summary>
		public static DialogResult ShowDialogOnce(UniForm form)
		{
			DialogResult r = form.ShowDialog();
			form.Dispose();
			GC.Collect();
			return r;
		}
		/// <summary>
		/// Off by default, so position and size are neither restored nor saved unless it is set.
		/// </summary>
		private bool autoSavePos = false;

		public bool AutoSavePos { get { return autoSavePos; } set { autoSavePos = value; } }

		protected override void OnClosed(EventArgs e)
		{
			// Bounds are saved before base.OnClosed raises Closed to its handlers.
			SaveFormProps();
			base.OnClosed(e);
		}
		protected override void OnLoad(EventArgs e)
		{
			this.SuspendLayout();
			// LoadFormProps runs after AdjustFormStateAndPos, so saved bounds, when present, are
			// the last ones applied.
			CtrlsUtils.AdjustFormStateAndPos(this);
			LoadFormProps();
			this.ResumeLayout();
			base.OnLoad(e);
		}
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				// Escape is marked handled only when EscapeCatched has a subscriber;
				// base.OnKeyDown still runs either way.
				if (EscapeCatched != null)
				{
					EscapeCatched(this, e);
					e.Handled = true;
				}
			}
			base.OnKeyDown(e);
		}
	}
}
