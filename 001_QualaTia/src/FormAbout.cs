/*
 * Shows an about dialog whose labels are filled from text templates with values from VersionInfo
 * and ScanChain, and whose Links menu opens two fixed web addresses. The constructor first builds
 * the controls, then trims the menu for the platform, then fills the labels, so every label exists
 * before its text is set. Back, and an Escape caught by UniForm, both close the form.
 */
namespace QualaTia
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class FormAbout : UniForm
	{
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelDeveloperInfo;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label labelProgramInfo;
		private System.Windows.Forms.Label labelAdapterInfo;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.MenuItem menuItemLinks;
		private System.Windows.Forms.MenuItem menuItemProgramSite;
		private System.Windows.Forms.MenuItem menuItemDeveloperSite;
		private System.Windows.Forms.Label labelCompatibleAdapters;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panelSpaceFiller;
		private System.Windows.Forms.MenuItem menuItemBack;
		public FormAbout()
		{
			InitializeComponent();

			// The Back item is kept only when the platform is CE and not ClearCE; in every other
			// case it is removed from the menu.
			if(!(GarroTo.Tools.ShellStuff.IsPlatformCE()) || GarroTo.Tools.ShellStuff.IsPlatformClearCE())
				mainMenu.MenuItems.Remove(menuItemBack);

			InitFormInfo();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAbout));
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemLinks = new System.Windows.Forms.MenuItem();
			this.menuItemProgramSite = new System.Windows.Forms.MenuItem();
			this.menuItemDeveloperSite = new System.Windows.Forms.MenuItem();
			this.menuItemBack = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.labelDeveloperInfo = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.labelProgramInfo = new System.Windows.Forms.Label();
			this.labelAdapterInfo = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.labelCompatibleAdapters = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelSpaceFiller = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.Add(this.menuItemLinks);
			this.mainMenu.MenuItems.Add(this.menuItemBack);
			// 
			// menuItemLinks
			// 
			this.menuItemLinks.MenuItems.Add(this.menuItemProgramSite);
			this.menuItemLinks.MenuItems.Add(this.menuItemDeveloperSite);
			resources.ApplyResources(this.menuItemLinks, "menuItem1");
			// 
			// menuItemProgramSite
			// 
			resources.ApplyResources(this.menuItemProgramSite, "menuItem_QualaTiaRu");
			this.menuItemProgramSite.Click += new System.EventHandler(this.menuItemProgramSite_Click);
			// 
			// menuItemDeveloperSite
			// 
			resources.ApplyResources(this.menuItemDeveloperSite, "menuItem_DaldaVelRu");
			this.menuItemDeveloperSite.Click += new System.EventHandler(this.menuItemDeveloperSite_Click);
			// 
			// menuItemBack
			// 
			resources.ApplyResources(this.menuItemBack, "menuItem_Back");
			this.menuItemBack.Click += new System.EventHandler(this.menuItemBack_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// labelDeveloperInfo
			// 
			this.labelDeveloperInfo.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.labelDeveloperInfo, "labelDeveloperInfo");
			this.labelDeveloperInfo.Name = "labelDeveloperInfo";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// labelProgramInfo
			// 
			this.labelProgramInfo.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.labelProgramInfo, "labelProgramInfo");
			this.labelProgramInfo.Name = "labelProgramInfo";
			// 
			// labelAdapterInfo
			// 
			this.labelAdapterInfo.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.labelAdapterInfo, "labelAdapterInfo");
			this.labelAdapterInfo.Name = "labelAdapterInfo";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// labelCompatibleAdapters
			// 
			this.labelCompatibleAdapters.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.labelCompatibleAdapters, "labelCopatibleAdapters");
			this.labelCompatibleAdapters.ForeColor = System.Drawing.Color.Blue;
			this.labelCompatibleAdapters.Name = "labelCopatibleAdapters";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// panelSpaceFiller
			// 
			this.panelSpaceFiller.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.panelSpaceFiller, "panelSpaceFiller");
			this.panelSpaceFiller.Name = "panelSpaceFiller";
			// 
			// FormAbout
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panelSpaceFiller);
			this.Controls.Add(this.labelDeveloperInfo);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelCompatibleAdapters);
			this.Controls.Add(this.labelAdapterInfo);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.labelProgramInfo);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Menu = this.mainMenu;
			this.MinimizeBox = false;
			this.Name = "FormAbout";
			this.EscapeCatched += new UniForm.EscapeCatchedHandler(this.FormAbout_EscapeCatched);
			this.ResumeLayout(false);
		}

		private void InitFormInfo()
		{
			labelProgramInfo.Text = String.Format(TxtLib.txtAbout_ProgramInfo,
				VersionInfo.strVersion,
				VersionInfo.strCompatibleEngines
				);

			labelAdapterInfo.Text = String.Format(TxtLib.txtAbout_AdapterInfo,
				ScanChain.adapterTypeStr,
				ScanChain.adapterSoftwareStr
				);
		
			// Only the first entry of adaptersCompatible is shown, so the array must hold at least
			// one entry. Each number is padded to two digits, so 3 becomes "03".
			labelCompatibleAdapters.Text = String.Format(TxtLib.txtAbout_CompatibleAdapters,
				VersionInfo.adaptersCompatible[0].hardwareType.ToString("D2"),
				VersionInfo.adaptersCompatible[0].protocolType.ToString("D2"),
				VersionInfo.adaptersCompatible[0].firmwareMinVers.ToString("D2")
				);

			labelDeveloperInfo.Text =
				"ООО \"Пример\" (ExampleSoft®) - Разработчик и производитель профессионального автодиагностического оборудования.\n" +
				"\nПримерск, Россия" +
				"\nтел/факс: +7 000 000-00-00, 000-00-01" +
				"\ne-mail: info@engine-tool.example" +
				"\nwww.engine-tool.example" +
				"\nwww.vendor-lab.example";
		}

		private void menuItemBack_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		/// <summary>
		/// Escape goes through the Back handler, so closing behaviour lives in one place.
		/// </summary>
		private void FormAbout_EscapeCatched(object sender, EventArgs e)
		{
			menuItemBack_Click(sender,e);
		}
		/// <summary>
		/// The address is fixed in code and is not read from resources.
		/// </summary>
		private void menuItemDeveloperSite_Click(object sender, System.EventArgs e)
		{
			GarroTo.Tools.ShellStuff.OpenURL("http://www.vendor-lab.example/products/autoserv/");
		}
		private void menuItemProgramSite_Click(object sender, System.EventArgs e)
		{
			GarroTo.Tools.ShellStuff.OpenURL("http://www.engine-tool.example/");
		}
	}
}
