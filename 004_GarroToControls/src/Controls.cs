/*
 * Builds a report panel, an icon lookup, chart point data and an OK/Cancel bar. A ReportFrame owns
 * a ReportRecords collection, and adding, removing or clearing records in it calls back into the
 * frame. For each record the frame builds a ReportItem for the text and, only when the record has
 * a title, a ReportTitle, copies their look from the designer-made template controls and docks
 * them in a panel. ReportItem and ReportTitle set their own height while painting until it matches
 * the wrapped text, and ReportTitle caches its gradient background in a bitmap. OkCancelBar raises
 * its OK and Cancel events from its buttons or, on mobile platforms, from items it adds to a
 * supplied menu.
 */
namespace GarroTo.Controls
{
    using System;
    using System.Collections.Generic;
	using System.Resources;
    using System.Reflection;
	using System.ComponentModel;
    using System.Collections.ObjectModel;
    using System.Drawing;
	using System.Windows.Forms;
    using GarroTo.Tools;
    using System.Xml.Serialization;

    #region ReportControls

    /// <summary>
    /// Class for showing the text.
    /// It's used in classes ReportFrame and ReportRecords to show the records on surface.
    /// Usually it's filled with <see cref="ReportRecord.text"/>,
    /// but may also be derived for usage with your specific data.
    /// </summary>
    public class ReportItem: UserControl
    {
        #region Properties

        /// <summary>
        /// Unscaled padding in pixels. Every layout and drawing step reads it through
        /// PaddingScaled, so DPI scaling is applied where the value is used.
        /// </summary>
        int padding = 2;
        /// <summary>
        /// Padding (margin) of item.
        /// Used in calculation of required height and drawing.
        /// </summary>
        protected internal int PaddingScaled
        {
            // Recomputed on every read, so it follows whatever GraphUtils.GetScaledPixels returns
            // at that moment.
            get { return GraphUtils.GetScaledPixels(padding); }
        }

        /// <summary>
        /// Padding (margin) of item before DPI aware scaling was applied.
        /// </summary>
        public int PaddingUnscaled
        {
            get { return padding; }
            // Only queues a repaint; the height check in OnPaint then resizes the control for the
            // new padding.
            set { padding = value; Invalidate(); }
        }

        /// <summary>
        /// String text to be shown.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Layout is suspended around the change and a repaint is queued. A new text height
                // takes effect only in that repaint, because OnPaint resizes the control when the
                // text no longer fits.
                SuspendLayout();
                base.Text = value;
                Invalidate();
                ResumeLayout();
            }
        }

        /// <summary>String text alias for Text property</summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string Value
        {
            // ReportFrame fills the record controls through this alias.
            get { return Text; }
            set { Text = value; }
        }

        #endregion // Properties

        #region Construction

        /// <summary>Constructor</summary>
        public ReportItem()
        {
            InitializeComponent();
        }

        /// <summary>Ctor</summary>
        public ReportItem(string text): this()
        {
            Value = text;
        }

        #endregion // Construction

        #region Rendering

        /// <summary>
        /// Get height required for ReportItem with specified width.
        /// </summary>
        protected virtual int GetRequiredHeight(int width)
        {
            // When there is no room left for text, this returns a minimal height instead of
            // measuring. For example, scaled padding 2 and width 4 give 2 * 2 + 1 = 5.
            if (width <= PaddingScaled * 2)
            {
                //can't decrease width
                return PaddingScaled * 2 + 1;
            }

            // Text is wrapped to the width minus both paddings, and both paddings are added back.
            // With padding 2, width 138 and a measured text height of 17, the result is 17 + 4 =
            // 21.
            return GraphUtils.CalcTextHeight(Text, Font, width - PaddingScaled * 2) + PaddingScaled * 2;
        }

        /// <summary>
        /// Perform record text drawing within specified Graphics context.
        /// </summary>
        protected virtual void PerformPaint(Graphics g, int w, int h)
        {
            // The text box is the control width minus both paddings by the given height minus both
            // paddings, and DrawString wraps the text inside it.
            RectangleF r = new RectangleF(PaddingScaled,PaddingScaled,Width - PaddingScaled * 2, h - PaddingScaled * 2);
            SolidBrush br = new SolidBrush(ForeColor);
            g.DrawString(Text, Font, br, r);
            br.Dispose();
        }

        #endregion // Rendering

        #region Event handlers

        /// <summary>
        /// Handler of Paint message
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Painting also does layout. It draws only when Height already equals the height the
            // text needs at the current width; otherwise it sets Height and skips drawing.
            int w = Width;
            int h = GetRequiredHeight(Width);
            // When the control is no wider than both paddings, nothing is drawn even if the height
            // matches.
            if (h == Height && Width > PaddingScaled * 2)
            {
                // the size is correct for the current number of rows
                // draw the text
                PerformPaint(e.Graphics, w, h);
                return;
            }
            else
            {
                // the size is incorrect for the current number of rows
                // update the size, this will cause re-layout of the server control,
                // so, after this moment the current call to OnPaint is invalided and will be ignored.
                if(h != Height)
                    Height = h;
            }
        }

        /// <summary>
        /// Handler of Resize event
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            // Every resize, including the one OnPaint makes, queues a repaint so the required
            // height is recomputed for the new width.
            Invalidate();
            base.OnResize(e);
        }

        #endregion // Event handlers

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion // Dispose

        #region Windows.Forms Designer generated code

        private IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.Name = "ReportItem";
            this.Size = new System.Drawing.Size(138, 20);

            this.ResumeLayout(false);
        }

        #endregion // Windows.Forms Designer generated code
    }

    /// <summary>
    /// Class for showing the record title.
    /// It's used in classes ReportFrame and ReportRecords to show the record titles on surface.
    /// Usually it's filled with <see cref="ReportRecord.title"/>,
    /// but may also be derived for usage with your specific data.
    /// </summary>
    public class ReportTitle : ReportItem
    {
        #region Properties

        /// <summary>
        /// Left gradient color of title user area.
        /// </summary>
        public Color BackLightColorLeft
        {
            get { return backLeft; }
            // Changing a gradient colour drops the cached background bitmap so that PerformPaint
            // rebuilds it with the new colours.
            set { backLeft = value; FreeBMP(); Invalidate(); }
        }
        Color backLeft = Color.FromArgb(225,225,220);

        /// <summary>
        /// Right gradient color of title user area.
        /// </summary>
        public Color BackLightColorRight
        {
            get { return backRight; }
            set { backRight = value; FreeBMP(); Invalidate(); }
        }
        Color backRight = Color.FromArgb(248,248,248);
        /// <summary>
        /// Icon type to be shown at the left of title text.
        /// </summary>
        public Icons.IconType IconType
        {
            get { return icon; }
            // The icon affects the required height, the text offset and the cached background, so
            // the bitmap is dropped and the next paint lays the control out again.
            set { icon = value; FreeBMP(); Invalidate(); }
        }

        #endregion // Properties

        #region Construction

        /// <summary>Ctor</summary>
        public ReportTitle()
        {
            InitializeComponent();
        }

        /// <summary>Ctor</summary>
        public ReportTitle(string text): this()
        {
            Value = text;
        }

        #endregion // Construction

        #region Fields

        Icons.IconType icon;
        /// <summary>
        /// Offscreen copy of the background, separator line, gradient and icon. It is reused while
        /// the paint size stays the same, and the text is drawn over it on every paint.
        /// </summary>
        Bitmap bmp;

        #endregion // Fields

        #region Dispose
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // The cached background bitmap is released together with the components.
                FreeBMP();
            }
            base.Dispose(disposing);
        }

        #endregion // Dispose

        #region Windows.Forms Designer generated code

        private IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        }

        #endregion // Windows.Forms Designer generated code

        /// <summary>
        /// Disposes the cached background and clears the reference. It does nothing when no bitmap
        /// is cached.
        /// </summary>
        void FreeBMP()
        {
            if (bmp != null)
            {
                bmp.Dispose();
                bmp = null;
            }
        }

        #region Rendering

        /// <summary>
        /// Reserves room for the icon. Text is measured on the width left beside the icon, a
        /// quarter of the icon size is added as a top offset, the result is kept at least as tall
        /// as the icon, and 2 pixels are added. With a 16-pixel icon and padding 2, the text is
        /// measured 18 pixels narrower; if that gives 21, the height is 21 + 4 + 2 = 27. Without an
        /// icon, the height is the base height + 2.
        /// </summary>
        protected override int GetRequiredHeight(int width)
        {
            int sz = 0;
            int iconSpace = 0;
            if (IconType != GarroTo.Controls.Icons.IconType.None)
            {
                sz = Icons.GetIconsSize();
                iconSpace = sz + PaddingScaled;
            }

            int heightTxt = base.GetRequiredHeight(width - iconSpace);
            heightTxt += sz / 4;
            if (heightTxt < sz)
                heightTxt = sz;

            return heightTxt + 2;
        }

        /// <summary>
        /// The background is rebuilt only when no bitmap is cached or the paint size differs from
        /// the cached one. The text is drawn straight onto the screen graphics every time.
        /// </summary>
        protected override void PerformPaint(Graphics g, int w, int h)
        {
            int sz = 0;
            int iconSpace = 0;
            if (IconType != GarroTo.Controls.Icons.IconType.None)
            {
                sz = Icons.GetIconsSize();
                iconSpace = sz + PaddingScaled;
            }
            if (bmp == null || bmp.Width != w || bmp.Height != h)
            {
                //create offscreen bitmap

                FreeBMP();
                bmp = new Bitmap(w, h);
                Graphics gb = Graphics.FromImage(bmp);

                Pen pen = new Pen(Color.Gray);

                // The gradient band starts sz/4 below the top padding, matching the text offset.
                // It stops two pixels above the bottom padding so it does not cover the separator
                // line drawn at h - padding - 1.
                int top = PaddingScaled + sz / 4;
                int bottom = h - PaddingScaled - 2;

                gb.Clear(BackColor);

                //place a line at the bottom
                gb.DrawLine(pen, PaddingScaled, h - PaddingScaled - 1, w - PaddingScaled - 1, h - PaddingScaled - 1);

                //draw left->right bk color gradiend
                for (int x = PaddingScaled; x < w - PaddingScaled; x++)
                {
                    // Draws one vertical line per column, coloured by GraphUtils.GetMixedColor
                    // from backLeft at the first column to backRight at the last. For example,
                    // width 104 with padding 2 covers columns 2 to 101.
                    pen.Color = GraphUtils.GetMixedColor(backLeft, backRight, PaddingScaled, w - PaddingScaled - 1, x);
                    gb.DrawLine(pen, x, top, x, bottom);
                }

                if (IconType != GarroTo.Controls.Icons.IconType.None)
                {
                    // The icon goes at the top-left padding corner of the bitmap, so its top sz/4
                    // pixels lie above the gradient band.
                    // Each lookup reads a new bitmap, which is disposed once drawn.
                    using (Bitmap iconBmp = Icons.GetIcon(IconType))
                        GraphUtils.DrawTranspImage(iconBmp, bmp, PaddingScaled, PaddingScaled, false);
                }

                pen.Dispose();
                gb.Dispose();
            }

            //draw offscreen bitmap on screen
            g.DrawImage(bmp, 0, 0);

            //draw record text at top (over backlight)
            RectangleF rTxt = new RectangleF(PaddingScaled + iconSpace, PaddingScaled + sz / 4, w - PaddingScaled * 2 - iconSpace, h - PaddingScaled * 2 - sz / 4);
            // The text starts right of the icon space and sz/4 below the top padding, which are
            // the same offsets GetRequiredHeight reserved.
            SolidBrush br = new SolidBrush(ForeColor);
            g.DrawString(Text, Font, br, rTxt);
            br.Dispose();
        }

        #endregion // Rendering
    }

    /// <summary>Class for showing icons either small or big.</summary>
    public static class Icons
    {
        /// <summary>Icons size</summary>
        public enum IconSize
        {
            /// <summary>Small icon: 16x16</summary>
            Small,
            /// <summary>Big icon: 32x32</summary>
            Medium,
        }

        /// <summary>Icon semantic type</summary>
        public enum IconType
        {
            /// <summary>No icon</summary>
            None,
            /// <summary>INFO icon</summary>
            Info,
            /// <summary>WARNING icon</summary>
            Warning,
            /// <summary>ERROR icon</summary>
            Error,
            /// <summary>REPORT icon</summary>
            Report,
            /// <summary>NOTIFY icon</summary>
            Notify,
            /// <summary>COG icon</summary>
            Cog,
        }

        /// <summary>Default icon size</summary>
        public static IconSize DefaultIconSize = IconSize.Small;

        /// <summary>
        /// Get icon width/height for the specified icons size
        /// </summary>
        /// <param name="iSz">Icons size</param>
        /// <returns>The width/height of specified icon</returns>
        public static int GetIconsSize(IconSize iSz)
        {
            // Medium maps to 32 pixels; Small and any other value map to 16.
            switch (iSz)
            {
                case IconSize.Medium:
                    return 32;
                case IconSize.Small:
                default:
                    return 16;
            }
        }

        /// <summary>
        /// Get icon width/height for the default icons size
        /// </summary>
        /// <returns>The width/height of specified icon</returns>
        public static int GetIconsSize()
        {
            // Reads DefaultIconSize on every call, so changing that static field changes the size
            // used by later layout and icon lookups in every control.
            return GetIconsSize(DefaultIconSize);
        }

        /// <summary>
        /// Created on the first GetIcon call and shared by all later calls.
        /// </summary>
        static System.Resources.ResourceManager rm = null;

        /// <summary>
        /// Get icon bitmap of specified size and type.
        /// </summary>
        public static Bitmap GetIcon(IconSize iSz, IconType iTp)
        {
            if (rm == null)
                rm = new ResourceManager("GarroTo.Controls.IconsLib", Assembly.GetExecutingAssembly());
            // The resource key is a type prefix plus a size suffix; for example, Warning at Medium
            // gives iconWarning32x32.
            string resName = null;

            switch (iTp)
            {
                case IconType.Info:
                    resName = "iconInfo";
                    break;
                case IconType.Warning:
                    resName = "iconWarning";
                    break;
                case IconType.Error:
                    resName = "iconError";
                    break;
                case IconType.Report:
                    resName = "iconReport";
                    break;
                case IconType.Notify:
                    resName = "iconNotify";
                    break;
                case IconType.Cog:
                    resName = "iconCog";
                    break;
            }
            switch (iSz)
            {
                case IconSize.Small:
                    resName += "16x16";
                    break;
                case IconSize.Medium:
                    resName += "32x32";
                    break;
            }

            return (Bitmap)rm.GetObject(resName);
        }

        /// <summary>
        /// Get icon bitmap of default size and the specified type.
        /// </summary>
        public static Bitmap GetIcon(IconType iTp)
        {
            return GetIcon(DefaultIconSize, iTp);
        }
    }

    /// <summary>
    /// Class to visualize report.
    /// Supports a list of records each with optional title (title can be hidden) and icon.
    /// Set records title or text over <see cref="Records"/> collection.
    /// </summary>
    public class ReportFrame : UserControl
    {
        /// <summary>
        /// Report records collection.
        /// To show a report simply add items into this collection.
        /// </summary>
        public ReportRecords Records = null;

        /// <summary>Ctor</summary>
        public ReportFrame()
        {
            InitializeComponent();

            // Records is created after InitializeComponent because RecordAdded copies styles from
            // templateItem and templateTitle, which exist only from that point.
            Records = new ReportRecords(this);
        }

        /// <summary>
        /// Overridden Dispose method.
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Control Adding/Remvoving

        /// <summary>
        /// Called by ReportRecords after the record is stored, so Records.Count already includes
        /// it. Builds the text control and, only when item.title is not null, a title control,
        /// copying font and colours from the templates. Both controls are stored on the item so
        /// that RecordRemoved can find them later.
        /// </summary>
        internal void RecordAdded(int index, ReportRecord item)
        {
            ReportItem ci = new ReportItem();
            item.controlItem = ci;
            ci.Font = templateItem.Font;
            ci.ForeColor = templateItem.ForeColor;
            ci.BackColor = templateItem.BackColor;
            ci.Value = item.text;
            ci.Dock = DockStyle.Top;
            ReportTitle ct = null;
            if (item.title != null)
            {
                ct = new ReportTitle();
                item.controlTitle = ct;
                ct.Font = templateTitle.Font;
                ct.BackLightColorLeft = templateTitle.BackLightColorLeft;
                ct.BackLightColorRight = templateTitle.BackLightColorRight;
                ct.ForeColor = templateTitle.ForeColor;
                ct.BackColor = templateTitle.BackColor;
                ct.Value = item.title;
                ct.IconType = item.icon;
                ct.Dock = DockStyle.Top;
            }

            // Layout of the new controls and of the frame is suspended while they are added and
            // resumed afterwards in reverse order, so docking is computed once.
            ci.SuspendLayout();
            if (ct != null)
                ct.SuspendLayout();
            SuspendLayout();

            // A count of 1 means this is the first record, so the placeholder title is hidden.
            if (Records.Count == 1)
            {
                // hide 'no records title'
                titleNoRecords.Hide();
            }

            // Records.Count already includes the new record, so an append has index Count - 1.
            if (index == Records.Count - 1)
            {
                //at the end
                panelRecords.Controls.Add(ci);
                // SendToBack moves a control to the end of the panel's Controls collection.
                // Because the title is sent after its text, the two keep a fixed relative order
                // for top docking.
                ci.SendToBack();
                if (ct != null)
                {
                    panelRecords.Controls.Add(ct);
                    ct.SendToBack();
                }
            }
            else
            {
                //at the 0 (1 form the end)
                // BringToFront moves a control to the start of the Controls collection, which is
                // docked last, so a record put at the head is shown below the others, its title
                // above its text.
                if (ct != null)
                {
                    panelRecords.Controls.Add(ct);
                    ct.BringToFront();
                }
                panelRecords.Controls.Add(ci);
                ci.BringToFront();
            }

            ResumeLayout();
            if (ct != null)
                ct.ResumeLayout();
            ci.ResumeLayout();
        }

        /// <summary>
        /// Called after the record has left the collection. Removes the record's title and text
        /// controls from the panel using the references that RecordAdded stored, and disposes them.
        /// </summary>
        internal void RecordRemoved(ReportRecord rec)
        {
            SuspendLayout();

            if (rec.controlTitle != null)
            {
                panelRecords.Controls.Remove(rec.controlTitle);
                rec.controlTitle.Dispose();
            }
            if (rec.controlItem != null)
            {
                panelRecords.Controls.Remove(rec.controlItem);
                rec.controlItem.Dispose();
            }
            // The panel also holds the placeholder and the templates; the record has already
            // left the collection.
            if (Records.Count == 0)
            {
                // re-show 'no records' title
                titleNoRecords.Show();
            }

            ResumeLayout();
        }

        /// <summary>
        /// Called after the collection has been cleared. Disposes the records' controls, which takes
        /// them out of the panel, keeping the placeholder and the templates, and shows the
        /// placeholder title.
        /// </summary>
        internal void AllRecordsRemoved()
        {
            SuspendLayout();
            for (int i = panelRecords.Controls.Count - 1; i >= 0; i--)
                if (panelRecords.Controls[i] != titleNoRecords && panelRecords.Controls[i] != templateItem && panelRecords.Controls[i] != templateTitle)
                    panelRecords.Controls[i].Dispose();
            titleNoRecords.Show();
            ResumeLayout();
        }

        /// <summary>
        /// Called after a record has been replaced in the collection. Removes the old record's
        /// controls and shows the new record's controls in their place.
        /// </summary>
        internal void RecordReplaced(ReportRecord old, ReportRecord item)
        {
            int at = panelRecords.Controls.GetChildIndex(old.controlItem);
            RecordRemoved(old);
            RecordAdded(Records.Count - 1, item);
            panelRecords.Controls.SetChildIndex(item.controlItem, at);
            if (item.controlTitle != null)
                panelRecords.Controls.SetChildIndex(item.controlTitle, at + 1);
        }

        #endregion // Control Adding/Removing

        #region Win Forms Designer generated code

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportFrame));
            this.panelRecords = new System.Windows.Forms.Panel();
            this.titleNoRecords = new GarroTo.Controls.ReportTitle();
            this.templateItem = new GarroTo.Controls.ReportItem();
            this.templateTitle = new GarroTo.Controls.ReportTitle();
            this.panelRecords.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelRecords
            // 
            resources.ApplyResources(this.panelRecords, "panelRecords");
            this.panelRecords.BackColor = System.Drawing.Color.Transparent;
            this.panelRecords.Controls.Add(this.titleNoRecords);
            this.panelRecords.Controls.Add(this.templateItem);
            this.panelRecords.Controls.Add(this.templateTitle);
            this.panelRecords.Name = "panelRecords";
            // 
            // titleNoRecords
            // 
            this.titleNoRecords.BackColor = System.Drawing.Color.White;
            this.titleNoRecords.BackLightColorLeft = System.Drawing.Color.White;
            this.titleNoRecords.BackLightColorRight = System.Drawing.Color.White;
            resources.ApplyResources(this.titleNoRecords, "titleNoRecords");
            this.titleNoRecords.IconType = GarroTo.Controls.Icons.IconType.Info;
            this.titleNoRecords.Name = "titleNoRecords";
            this.titleNoRecords.PaddingUnscaled = 2;
            // 
            // templateItem
            // 
            this.templateItem.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.templateItem, "templateItem");
            this.templateItem.Name = "templateItem";
            this.templateItem.PaddingUnscaled = 2;
            // 
            // templateTitle
            // 
            this.templateTitle.BackColor = System.Drawing.Color.White;
            this.templateTitle.BackLightColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(220)))), ((int)(((byte)(180)))));
            this.templateTitle.BackLightColorRight = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            resources.ApplyResources(this.templateTitle, "templateTitle");
            this.templateTitle.IconType = GarroTo.Controls.Icons.IconType.None;
            this.templateTitle.Name = "templateTitle";
            this.templateTitle.PaddingUnscaled = 2;
            // 
            // ReportFrame
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelRecords);
            this.Name = "ReportFrame";
            resources.ApplyResources(this, "$this");
            this.panelRecords.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>Template control whose look is copied to record titles</summary>
        public ReportTitle templateTitle;
        /// <summary>Template control whose look is copied to record texts</summary>
        public ReportItem templateItem;
        /// <summary>
        /// Placeholder title shown while there are no records.
        /// </summary>
        ReportTitle titleNoRecords;
        /// <summary>
        /// Container that the record controls are added to and docked in.
        /// </summary>
        Panel panelRecords;

        #endregion // Win Forms Designer generated code
    }

    /// <summary>
    /// Collection of <see cref="ReportRecord"/> objects to be shown on <see cref="ReportFrame"/>.
    /// </summary>
    public class ReportRecords : Collection<ReportRecord>
    {
        /// <summary>
        /// Frame that is told about every insert, removal, clear and replacement.
        /// </summary>
        ReportFrame rf;

        /// <summary>Ctor</summary>
        internal ReportRecords(ReportFrame reportFrame)
        {
            rf = reportFrame;
        }

        /// <summary>
        /// Spoof to react on items adding.
        /// </summary>
        protected override void InsertItem(int index, ReportRecord item)
        {
            // Inserting before the end always places the record at position 0, while Add (index
            // equal to Count) appends. For example, with 3 records, Insert(2, r) stores r at index
            // 0.
            if (index < Count)
            {
                //forse push report to the head
                index = 0;
            }
            base.InsertItem(index, item);

            // The frame is notified after the base insert, so it sees the record already counted.
            rf.RecordAdded(index,item);
        }

        /// <summary>
        /// Spoof to react on items removing.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            // The record is captured before removal because its controls must still be reachable
            // after it leaves the list.
            ReportRecord rec = this.Items[index];
            base.RemoveItem(index);

            rf.RecordRemoved(rec);
        }

        /// <summary>
        /// Spoof to react on items removing.
        /// </summary>
        protected override void ClearItems()
        {
            base.ClearItems();

            rf.AllRecordsRemoved();
        }

        /// <summary>
        /// Spoof to react on items replacing.
        /// </summary>
        protected override void SetItem(int index, ReportRecord item)
        {
            ReportRecord rec = this.Items[index];
            base.SetItem(index, item);

            rf.RecordReplaced(rec, item);
        }
    }

    /// <summary>
    /// Record to show on <see cref="ReportFrame"/>.
    /// Contains a text, a title and an icon.
    /// </summary>
    public class ReportRecord
    {
        /// <summary>Constructor</summary>
        public ReportRecord(string recordTitle, string recordText, Icons.IconType recordIcon)
        {
            // The title may be null; in that case ReportFrame creates no title control for the
            // record.
            title = recordTitle;
            text = recordText;
            icon = recordIcon;
        }
        /// <summary>Constructor</summary>
        public ReportRecord(string text): this(null, text, Icons.IconType.None)
        {
        }
        /// <summary>Report title</summary>
        public string title;
        /// <summary>Report text</summary>
        public string text;
        /// <summary>Report icon</summary>
        public Icons.IconType icon;

        /// <summary>Control used to show this record's title</summary>
        internal ReportTitle controlTitle = null;
        /// <summary>Control used to show this record's text</summary>
        internal ReportItem controlItem = null;
    }

    #endregion //ReportControls
}

namespace GarroTo.Controls.Diagrams
{
    /// <summary>
    /// Point of a diagram: a caption, a value and an argument.
    /// </summary>
    public class Pick
    {
        /// <summary>Point caption</summary>
        public string str;
        /// <summary>Point value</summary>
        public double val;
        /// <summary>Point argument</summary>
        public double arg;

        /// <summary>Constructor</summary>
        public Pick(string pickStr, double pickVal, double pickArg)
        {
            str = pickStr;
            val = pickVal;
            arg = pickArg;
        }
    }
}

namespace GarroTo.Controls.Mounted
{
  using System;
  using System.Collections.Generic;

  using System.Windows.Forms;
  using System.Drawing;
  using System.ComponentModel;
  using System.Resources;
  using GarroTo.Tools;
  using System.Reflection;

  /// <summary>
  /// OkCancelBar can show standard buttons Ok and Cancel on the form.
  /// OkCancelBar is used mostly in tall forms as a last control in the column
  /// or just as a regular panel on the bottom of form's surface.
  /// Also you can specify a Menu to be displayed as a part of current form's main menu
  /// This capability is designed especially for mobile devices applications development,
  /// where controls placed at the bottom of smart phones display become invisible because the
  /// keyboard and tasbar are in front of them and such control requires additional hidden MenuItems, etc..
  /// </summary>
  public class OkCancelBar: UserControl
  {
    /// <summary>Constructor</summary>
    public OkCancelBar()
    {
      // Required for Windows.Forms Class Composition Designer support
      InitializeComponent();
    }

    /// <summary>
    /// Backing delegate for ButtonOk; it is null while no handler is attached.
    /// </summary>
    EventHandler evtOk;
    /// <summary>
    /// Raised by OK button is clicked (or by the first Menu item).
    /// </summary>
    public event EventHandler ButtonOk
    {
      add { evtOk += value; }
      remove { evtOk -= value; }
    }

    EventHandler evtCancel;
    /// <summary>
    /// Raised by Cancel button is clicked (or by the second Menu item).
    /// </summary>
    public event EventHandler ButtonCancel
    {
      add { evtCancel += value; }
      remove { evtCancel -= value; }
    }

    /// <summary>
    /// Shared by the OK button and the OK menu item. Handlers receive this bar as the sender and
    /// null as the event arguments.
    /// </summary>
    void OnClickOk(object sender, EventArgs args)
    {
      if(evtOk != null)
        evtOk.Invoke(this,null);
    }
    void OnClickCancel(object sender, EventArgs args)
    {
      if(evtCancel != null)
        evtCancel.Invoke(this,null);
    }

    /// <summary>
    /// Menu that receives the OK and Cancel items on mobile platforms.
    /// </summary>
    System.Windows.Forms.Menu menuForCommands;
    /// <summary>
    /// Menu to show if current platform is mobile device
    /// (<see cref="GarroTo.Tools.ShellStuff.IsPlatformMobile"/>) returns true.
    /// <c>OkCancelBar</c> relies only on this property and ignores <see cref="Visible"/>.
    /// This allows to set <c>Visible=true</c> at design time, but <c>Visble=false</c> at run time for mobile devices only.
    /// </summary>
    public Menu MenuForCommands
    {
      get { return menuForCommands; }
      set
      {
        // Assigning the menu runs the mobile check at once, using the buttons that the constructor
        // created.
        menuForCommands = value;
        MupMenuToShowOnMobile();
      }
    }

    /// <summary>
    /// On a mobile platform, hides the bar and, if a menu is set, adds an OK item and a Cancel
    /// item. They are captioned with the buttons' texts and wired to the same click handlers, so
    /// the same events fire. Each call adds a new pair, and mnuOk and mnuCancel then refer to the
    /// latest one. On other platforms it changes nothing.
    /// </summary>
    void MupMenuToShowOnMobile()
    {
      // Any exception from the platform check or from the menu update is swallowed, so setting
      // MenuForCommands never throws.
      try
      {
        if (ShellStuff.IsPlatformMobile())
        {
          //hide the panel
          Visible = false;
          //show the menu
          if (menuForCommands != null)
          {
            mnuOk = new MenuItem();
            mnuOk.Text = bttnOk.ButtonTxt;
            mnuOk.Click += new EventHandler(OnClickOk);
            menuForCommands.MenuItems.Add(mnuOk);
            mnuCancel = new MenuItem();
            mnuCancel.Text = bttnCancel.ButtonTxt;
            mnuCancel.Click += new EventHandler(OnClickCancel);
            menuForCommands.MenuItems.Add(mnuCancel);
          }
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Menu items added on mobile platforms.
    /// </summary>
    MenuItem mnuOk, mnuCancel;

    #region Disposal

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Windows.Forms: Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(OkCancelBar));
      this.bttnOk = new GarroTo.Controls.Button();
      this.bttnCancel = new GarroTo.Controls.Button();
      this.SuspendLayout();
      // 
      // bttnOk
      // 
      resources.ApplyResources(this.bttnOk, "bttnOk");
      this.bttnOk.BorderSize = 1;
      this.bttnOk.ButtonImg = ((System.Drawing.Bitmap)(resources.GetObject("bttnOk.ButtonImg")));
      this.bttnOk.ButtonImgBig = ((System.Drawing.Bitmap)(resources.GetObject("bttnOk.ButtonImgBig")));
      this.bttnOk.Name = "bttnOk";
      this.bttnOk.Click += new System.EventHandler(this.OnClickOk);
      // 
      // bttnCancel
      // 
      resources.ApplyResources(this.bttnCancel, "bttnCancel");
      this.bttnCancel.BorderSize = 1;
      this.bttnCancel.ButtonImg = ((System.Drawing.Bitmap)(resources.GetObject("bttnCancel.ButtonImg")));
      this.bttnCancel.ButtonImgBig = ((System.Drawing.Bitmap)(resources.GetObject("bttnCancel.ButtonImgBig")));
      this.bttnCancel.Name = "bttnCancel";
      this.bttnCancel.Click += new System.EventHandler(this.OnClickCancel);
      // 
      // OkCancelBar
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.WhiteSmoke;
      this.Controls.Add(this.bttnOk);
      this.Controls.Add(this.bttnCancel);
      this.Name = "OkCancelBar";
      resources.ApplyResources(this, "$this");
      this.ResumeLayout(false);

    }

    IContainer components = null;
    GarroTo.Controls.Button bttnOk;
    GarroTo.Controls.Button bttnCancel;

    #endregion // Windows.Forms: Designer generated code
  }
}  // GarroTo.Controls.Mounted
