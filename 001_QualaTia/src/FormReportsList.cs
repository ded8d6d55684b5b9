/*
 * Lists the saved trips, newest first, with date, total distance, title and a one-line comment,
 * and lets the user open a trip's report, edit its comment, delete one trip or delete all of them.
 * TripsMan finds the trip files named "TripInfo.<name>", where the name is either "CurrentTrip" or
 * a start time in ticks, and TripsListItem turns that name into a sort date. The form keeps
 * tripsList and the ListView rows in the same order, so a selected row index also addresses the
 * trip entry. Each action reloads the trip from its file rather than keeping loaded data.
 */
namespace QualaTia
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class FormReportsList : UniForm
	{
		/// <summary>
		/// Runs parallel to lvTrips.Items, so index i in one is index i in the other. Every add and
		/// removal touches both.
		/// </summary>
		private TripsList tripsList;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItemMenu;
		private System.Windows.Forms.Panel panelLoadingData;
		private System.Windows.Forms.Panel panelLoadingInner;
		private System.Windows.Forms.Label labelLoading;
		private System.Windows.Forms.ContextMenu cmList;
		private System.Windows.Forms.MenuItem menuItemCmOpen;
		private System.Windows.Forms.MenuItem menuItemCmDelete;
		private System.Windows.Forms.Panel panelButtonTopBorder;
		private System.Windows.Forms.MenuItem menuItemClear;
		private System.Windows.Forms.MenuItem menuItemDelete;
		private System.Windows.Forms.ListView lvTrips;
		private System.Windows.Forms.ColumnHeader chTripDate;
		private System.Windows.Forms.ColumnHeader chTripTitle;
		private System.Windows.Forms.MenuItem menuItemOpen;
		private System.Windows.Forms.MenuItem menuItemSeparator;
		private System.Windows.Forms.ColumnHeader chTripDistance;
		private System.Windows.Forms.ColumnHeader chComment;
		private System.Windows.Forms.MenuItem menuItemComment;
		private System.Windows.Forms.MenuItem menuItemCmComment;
		private System.Windows.Forms.MenuItem menuItemBack;
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReportsList));
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemMenu = new System.Windows.Forms.MenuItem();
			this.menuItemOpen = new System.Windows.Forms.MenuItem();
			this.menuItemDelete = new System.Windows.Forms.MenuItem();
			this.menuItemComment = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator = new System.Windows.Forms.MenuItem();
			this.menuItemClear = new System.Windows.Forms.MenuItem();
			this.menuItemBack = new System.Windows.Forms.MenuItem();
			this.panelLoadingData = new System.Windows.Forms.Panel();
			this.panelLoadingInner = new System.Windows.Forms.Panel();
			this.labelLoading = new System.Windows.Forms.Label();
			this.cmList = new System.Windows.Forms.ContextMenu();
			this.menuItemCmOpen = new System.Windows.Forms.MenuItem();
			this.menuItemCmDelete = new System.Windows.Forms.MenuItem();
			this.menuItemCmComment = new System.Windows.Forms.MenuItem();
			this.panelButtonTopBorder = new System.Windows.Forms.Panel();
			this.lvTrips = new System.Windows.Forms.ListView();
			this.chTripDate = new System.Windows.Forms.ColumnHeader();
			this.chTripDistance = new System.Windows.Forms.ColumnHeader();
			this.chTripTitle = new System.Windows.Forms.ColumnHeader();
			this.chComment = new System.Windows.Forms.ColumnHeader();
			this.panelLoadingData.SuspendLayout();
			this.panelLoadingInner.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.Add(this.menuItemMenu);
			this.mainMenu.MenuItems.Add(this.menuItemBack);
			// 
			// menuItemMenu
			// 
			this.menuItemMenu.MenuItems.Add(this.menuItemOpen);
			this.menuItemMenu.MenuItems.Add(this.menuItemDelete);
			this.menuItemMenu.MenuItems.Add(this.menuItemComment);
			this.menuItemMenu.MenuItems.Add(this.menuItemSeparator);
			this.menuItemMenu.MenuItems.Add(this.menuItemClear);
			resources.ApplyResources(this.menuItemMenu, "menuItem_Menu");
			this.menuItemMenu.Popup += new System.EventHandler(this.menuItemMenu_Popup);
			// 
			// menuItemOpen
			// 
			resources.ApplyResources(this.menuItemOpen, "menuItem_Open");
			this.menuItemOpen.Click += new System.EventHandler(this.menuItemOpen_Click);
			// 
			// menuItemDelete
			// 
			resources.ApplyResources(this.menuItemDelete, "menuItem_Delete");
			this.menuItemDelete.Click += new System.EventHandler(this.menuItemDelete_Click);
			// 
			// menuItemComment
			// 
			resources.ApplyResources(this.menuItemComment, "menuItem_Comment");
			this.menuItemComment.Click += new System.EventHandler(this.menuItemComment_Click);
			// 
			// menuItemSeparator
			// 
			resources.ApplyResources(this.menuItemSeparator, "menuItem2");
			// 
			// menuItemClear
			// 
			resources.ApplyResources(this.menuItemClear, "menuItem_Clear");
			this.menuItemClear.Click += new System.EventHandler(this.menuItemClear_Click);
			// 
			// menuItemBack
			// 
			resources.ApplyResources(this.menuItemBack, "menuItem_Back");
			this.menuItemBack.Click += new System.EventHandler(this.menuItemBack_Click);
			// 
			// panelLoadingData
			// 
			this.panelLoadingData.BackColor = System.Drawing.Color.DarkCyan;
			this.panelLoadingData.Controls.Add(this.panelLoadingInner);
			resources.ApplyResources(this.panelLoadingData, "panelLoadingData");
			this.panelLoadingData.Name = "panelLoadingData";
			// 
			// panelLoadingInner
			// 
			this.panelLoadingInner.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelLoadingInner.Controls.Add(this.labelLoading);
			resources.ApplyResources(this.panelLoadingInner, "panel22");
			this.panelLoadingInner.Name = "panel22";
			// 
			// labelLoading
			// 
			resources.ApplyResources(this.labelLoading, "label6");
			this.labelLoading.Name = "label6";
			// 
			// cmList
			// 
			this.cmList.MenuItems.Add(this.menuItemCmOpen);
			this.cmList.MenuItems.Add(this.menuItemCmDelete);
			this.cmList.MenuItems.Add(this.menuItemCmComment);
			this.cmList.Popup += new System.EventHandler(this.cmList_Popup);
			// 
			// menuItemCmOpen
			// 
			resources.ApplyResources(this.menuItemCmOpen, "menuItem_cmOpen");
			this.menuItemCmOpen.Click += new System.EventHandler(this.menuItemOpen_Click);
			// 
			// menuItemCmDelete
			// 
			resources.ApplyResources(this.menuItemCmDelete, "menuItem_cmDelete");
			this.menuItemCmDelete.Click += new System.EventHandler(this.menuItemDelete_Click);
			// 
			// menuItemCmComment
			// 
			resources.ApplyResources(this.menuItemCmComment, "menuItem_cmComment");
			this.menuItemCmComment.Click += new System.EventHandler(this.menuItemComment_Click);
			// 
			// panelButtonTopBorder
			// 
			this.panelButtonTopBorder.BackColor = System.Drawing.Color.Gray;
			resources.ApplyResources(this.panelButtonTopBorder, "panelButtonTopBorder");
			this.panelButtonTopBorder.Name = "panelButtonTopBorder";
			// 
			// lvTrips
			// 
			this.lvTrips.Columns.Add(this.chTripDate);
			this.lvTrips.Columns.Add(this.chTripDistance);
			this.lvTrips.Columns.Add(this.chTripTitle);
			this.lvTrips.Columns.Add(this.chComment);
			this.lvTrips.ContextMenu = this.cmList;
			resources.ApplyResources(this.lvTrips, "lvTrips");
			this.lvTrips.FullRowSelect = true;
			this.lvTrips.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvTrips.Name = "lvTrips";
			this.lvTrips.View = System.Windows.Forms.View.Details;
			this.lvTrips.ItemActivate += new System.EventHandler(this.menuItemOpen_Click);
			this.lvTrips.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvTrips_KeyDown);
			// 
			// chTripDate
			// 
			resources.ApplyResources(this.chTripDate, "chTripDate");
			// 
			// chTripDistance
			// 
			resources.ApplyResources(this.chTripDistance, "chTripDistance");
			// 
			// chTripTitle
			// 
			resources.ApplyResources(this.chTripTitle, "chTripTitle");
			// 
			// chComment
			// 
			resources.ApplyResources(this.chComment, "chComment");
			// 
			// FormReportsList
			// 
			this.AutoSavePos = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panelLoadingData);
			this.Controls.Add(this.panelButtonTopBorder);
			this.Controls.Add(this.lvTrips);
			this.Menu = this.mainMenu;
			this.Name = "FormReportsList";
			this.Resize += new System.EventHandler(this.FormReportsList_Resize);
			this.EscapeCatched += new UniForm.EscapeCatchedHandler(this.FormReportsList_EscapeCatched);
			this.panelLoadingData.ResumeLayout(false);
			this.panelLoadingInner.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public FormReportsList()
		{
			InitializeComponent();
			GarroTo.Tools.CtrlsUtils.AdjustFormScale(this, 96);

			// The Back item is kept only on CE that is not ClearCE.
			if(!(GarroTo.Tools.ShellStuff.IsPlatformCE()) || GarroTo.Tools.ShellStuff.IsPlatformClearCE())
				mainMenu.MenuItems.Remove(menuItemBack);

			// GetTripsList returns the trips sorted newest first, so row order follows that sort.
			tripsList = TripsMan.GetTripsList();

			foreach (TripsListItem tli in tripsList)
			{
				string strDate;
				// DateTime.MaxValue marks the "CurrentTrip" file, as set by TripsListItem.
				if (tli.dt == DateTime.MaxValue)
					strDate = TxtLib.word_CurrentOrLastTrip;
				else
					strDate = tli.dt.ToString();

				// Each trip is fully loaded here just to compute its row. LoadTrip returns null on
				// any exception.
				TripInfo ti = TripsMan.LoadTrip(tli.name);
				if (ti == null)
				{
					// an unreadable trip keeps its row, so that it can be deleted
					lvTrips.Items.Add(new ListViewItem(new string[]{ strDate, "", "", "" }));
					continue;
				}
				// AdsorbFrom accumulates every monitoring segment into miSum, so the distance
				// column is the total for the whole trip.
				QualaTia.ScanProc.MonitoringInfo miSum = new QualaTia.ScanProc.MonitoringInfo();
				foreach (QualaTia.ScanProc.MonitoringInfo mi in ti.Info)
					miSum.AdsorbFrom(mi);

				// The comment must stay the last column, because the open and comment handlers
				// update the last subitem.
				lvTrips.Items.Add(new ListViewItem(new string[]{
								strDate,
								miSum.GetDistanceStr() + " " + TxtLib.mUnit_Kilometers,
								ti.Props.Title,
								Comment2Title(ti.UserComment) }));
			}
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose(disposing);
		}

		private string Comment2Title(string strComment)
		{
			// Line breaks become spaces and the ends are trimmed, so "Fuel\r\nok " becomes "Fuel
			// ok", keeping a comment on a single row.
			return strComment.Replace('\n',' ').Replace('\r',' ').Trim();
		}
		private void FormReportsList_Resize(object sender, System.EventArgs e)
		{
			GarroTo.Tools.CtrlsUtils.AlignControl(panelLoadingData);
		}
		private void FormReportsList_EscapeCatched(object sender, EventArgs e)
		{
			menuItemBack_Click(sender,e);
		}
		private void lvTrips_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				FormReportsList_EscapeCatched(sender,e);
				e.Handled = true;
			}
		}
		/// <summary>
		/// Enabled states are recomputed every time the menu opens: the item actions need a
		/// selection, and Clear needs at least one row.
		/// </summary>
		private void menuItemMenu_Popup(object sender, System.EventArgs e)
		{
			menuItemOpen.Enabled = lvTrips.SelectedIndices.Count > 0;
			menuItemDelete.Enabled = lvTrips.SelectedIndices.Count > 0;
			menuItemComment.Enabled = lvTrips.SelectedIndices.Count > 0;
			menuItemClear.Enabled = lvTrips.Items.Count > 0;
		}
		private void cmList_Popup(object sender, System.EventArgs e)
		{
			menuItemCmOpen.Enabled = lvTrips.SelectedIndices.Count > 0;
			menuItemCmDelete.Enabled = lvTrips.SelectedIndices.Count > 0;
			menuItemCmComment.Enabled = lvTrips.SelectedIndices.Count > 0;
		}
		private void menuItemBack_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		private void menuItemOpen_Click(object sender, System.EventArgs e)
		{
			// Double-click or activation also arrives here through ItemActivate. Only the first
			// selected row is used.
			if(lvTrips.SelectedIndices.Count > 0)
			{
				int nSelId = lvTrips.SelectedIndices[0];
				TripInfo ti = TripsMan.LoadTrip(tripsList[nSelId].name);
				if (ti == null)
				{
					TxtLib.ShowError("Не удается загрузить данные поездки.");
					return;
				}
				// The same TripInfo object passed to the report is read afterwards, so the row
				// reflects any comment it holds on return.
				UniForm.ShowDialogOnce(new FormReport(ti));
				// a comment entered in the report
				ListViewItem lvi = lvTrips.Items[nSelId];
				lvi.SubItems[lvi.SubItems.Count - 1].Text = Comment2Title(ti.UserComment);
			}
		}
		private void menuItemDelete_Click(object sender, System.EventArgs e)
		{
			// Confirmation is asked before the selection is checked.
			if(! TxtLib.ShowQuestion(TxtLib.msgConfirmDelTrip,TxtLib.capConfirmDelTrip))
				return;

			if(lvTrips.SelectedIndices.Count > 0)
			{
				int nSelId = lvTrips.SelectedIndices[0];
				// Both collections are shortened only when the file deletion succeeds, which keeps
				// their indexes aligned.
				if (TripsMan.DelTrip(tripsList[nSelId].name))
				{
					tripsList.RemoveAt(nSelId);
					lvTrips.Items.RemoveAt(nSelId);
				}
				else
				{
					TxtLib.ShowError(TxtLib.msgCanNotDeleteTrip);
				}
			}
		}
		private void menuItemComment_Click(object sender, System.EventArgs e)
		{
			if(lvTrips.SelectedIndices.Count > 0)
			{
				int nSelId = lvTrips.SelectedIndices[0];
				TripInfo ti = TripsMan.LoadTrip(tripsList[nSelId].name);
				if (ti == null)
				{
					TxtLib.ShowError("Не удается загрузить данные поездки.");
					return;
				}
				FormTripComment fDialog = new FormTripComment(ti.UserComment);
				if (fDialog.ShowDialog() == DialogResult.OK)
				{
					ti.UserComment = fDialog.Comment;
					if (ti.Save(ti.LoadedFrom))		// save changes (a failure is shown by Save)
					{
						ListViewItem lvi = lvTrips.Items[nSelId];
						lvi.SubItems[lvi.SubItems.Count - 1].Text = Comment2Title(ti.UserComment);
					}
				}
				// The dialog is disposed whether or not the user pressed OK.
				fDialog.Dispose();
			}
		}
		private void menuItemClear_Click(object sender, System.EventArgs e)
		{
			if(! TxtLib.ShowQuestion(TxtLib.msgConfirmDelAllTrips,TxtLib.capConfirmDelAllTrips))
				return;
			// Deleting from the end means RemoveAt(i) never shifts an index not yet visited. The
			// loop stops at the first failure, so with three trips a failure at index 2 leaves all
			// three listed.
			for(int i = tripsList.Count - 1; i >= 0; i--)
			{
				if (TripsMan.DelTrip(tripsList[i].name))
				{
					tripsList.RemoveAt(i);
					lvTrips.Items.RemoveAt(i);
				}
				else
				{
					TxtLib.ShowError(TxtLib.msgCanNotDeleteTrip);
					return;
				}
			}
		}
	}

	/// <summary>
	/// A Collection is used so items can be inserted and removed by position while the list is
	/// built and trimmed.
	/// </summary>
	public class TripsList : System.Collections.ObjectModel.Collection<TripsListItem>
	{
		public TripsList()
		{
		}
	}

	public struct TripsListItem
	{
		public DateTime dt;
		public string name;
		public TripsListItem(string Name)
		{
			name = Name;
			// "CurrentTrip" gets DateTime.MaxValue, so it sorts ahead of every other trip. Any
			// other name must parse as an Int64 tick count; a non-numeric name throws, and
			// GetTripsList then skips that file.
			if (name == "CurrentTrip")
				dt = DateTime.MaxValue;
			else
				dt = new DateTime(System.Convert.ToInt64(Name));
		}
	}

	public static class TripsMan
	{
		public static TripsList GetTripsList()
		{
			TripsList tl = new TripsList();

			// Files whose remaining name fails to parse throw inside the loop and are silently
			// left out of the list.
			string[] strFiles = System.IO.Directory.GetFiles(AppProperties.GetPropsFilesDir() + "\\", "TripInfo.*");
			foreach (string strFileName in strFiles)
			{
				try
				{
					string strFile = System.IO.Path.GetFileNameWithoutExtension(strFileName);
					// Substring(9) drops the nine-character "TripInfo." prefix from the name that
					// remains once the extension is removed. A shorter name throws, and that file
					// is skipped.
					TripsListItem tli = new TripsListItem(strFile.Substring(9));

					int j;
					// Insertion sort in descending date order: the new item goes before the first
					// entry whose date is not later. With dates [30, 10], inserting 20 stops at j
					// = 1 and gives [30, 20, 10]. An equal date is placed ahead of the existing
					// entry.
					for (j = 0; j <= tl.Count-1; j++)
					{
						if(tli.dt >= tl[j].dt)
							break;
					}
					tl.Insert(j, tli);
				}
				catch (Exception)
				{
				}
			}
			return tl;
		}
		public static TripInfo LoadTrip(string name)
		{
			try
			{
				GarroTo.Tools.Trace.TRACE("Loading trip: " + name);
				// Reading happens in the TripInfo constructor, so any read failure is traced and
				// turned into null here.
				TripInfo ti = new TripInfo(GenTripFileName(name));
				return ti;
			}
			catch (Exception e)
			{
				GarroTo.Tools.Trace.TRACE("Exception catched in LoadTrip: " + e.Message);
				return null;
			}
		}
		public static bool SaveCurrentTrip(QualaTia.InfoProviders.TheTrip theTrip, QualaTia.InfoProviders.TripEvents tripEvents, QualaTia.ScanProc.FuelCons fcProc)
		{
			TripInfo ti = new TripInfo(theTrip, tripEvents, fcProc);
			// The current trip always overwrites the single "CurrentTrip" file.
			return ti.Save(GenTripFileName("CurrentTrip"));
		}
		public static bool SaveFinishedTrip(TripInfo ti)
		{
			// The file is named by the tick count of the first segment's start, which
			// TripsListItem parses back into the sort date. Info must hold at least one segment.
			return ti.Save(GenTripFileName(ti.Info[0].startDateTime.Ticks.ToString()));
		}
		public static bool DelTrip(string name)
		{
			try
			{
				// File.Delete does not throw for a file that does not exist, so that case also
				// returns true.
				System.IO.File.Delete(GenTripFileName(name));
				return true;
			}
			catch
			{
				return false;
			}
		}

		private static string GenTripFileName(string name)
		{
			return AppProperties.GetPropsFilePath("TripInfo." + name);
		}
	}
}
