/*
 * Renders a DataChannel as a line chart on a Windows Forms control. SetDataChannel attaches the
 * data. Redraw and every appearance setter except BackColor set needFullRepaint and invalidate, so
 * OnPaintBackground skips its erase and Diagram_Paint covers the whole surface itself.
 * Diagram_Paint draws into an off-screen bitmap the size of the padded inner area. In it,
 * drawScale first computes graphMinVal, graphMaxVal and the gridlines from the channel, then
 * drawDiagram plots the picks against those same bounds, so the scale must be drawn before the
 * line. Pens and brushes live in fields, are recreated when their color changes, and are released
 * in Dispose.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarroTo.Controls.Diagrams
{
	/// <summary>
	/// Control that draws the picks of a data channel as a time diagram.
	/// </summary>
	public class Diagram : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Channel whose picks are drawn; while it is null, painting only clears the control to
        /// BackColor.
        /// </summary>
        private DataChannel dc;
		/// <summary>
		/// Set by Redraw and cleared at the start of Diagram_Paint; while set, OnPaintBackground
		/// does not erase, because the paint handler fills every pixel itself.
		/// </summary>
		private bool needFullRepaint;


        // diagram static objects
        Pen penScale;
        Pen penGrid;
        Pen penPick;
        Brush brushScaleTitle;
        Brush brushCurrval;
        Brush brushScaleMeas;
        Brush brushBack;

        /// <summary>
        /// Lower bound of the vertical axis, recomputed by drawScale on each paint and then read by
        /// drawDiagram to place the picks.
        /// </summary>
        private double graphMinVal;

        /// <summary>
        /// Candidate axis minimums: drawScale keeps the last entry, in array order, that is below
        /// the channel minimum, or the channel minimum itself when no entry is below it.
        /// </summary>
        private double[] scaleVal = new double [] {-100000, -80000, -70000, -60000, -50000, -40000, -30000, -20000, -15000,  -10000, -8000, -7000, -6000, -5000, -4000, -3000, -2000, -1000, -800, -700, -600, -500, -400, -300, -200, -150, -100, -50, -20, -10, -5, -2, -1, -0.5, -0.1, -0.05, -0.01, 
            0,
            5, 0, 1, 0, 0.001, 0.005, 0.01, 0.05, 0.1, 0.5, 1, 2, 5, 10, 15, 20, 30, 40, 50, 60, 70, 80, 100, 150, 200, 300, 400, 500, 600, 700, 800, 1000, 1500, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 
            10000, 20000, 30000, 40000, 50000, 60000, 70000, 80000, 100000 };

        /// <summary>
        /// Ascending candidates for the value difference between two neighbouring gridlines;
        /// drawScale takes the smallest one whose gridlines reach past the channel maximum.
        /// </summary>
        private double[] stepTimeVal = new double[] { 0.001, 0.002, 0.005, 0.01, 0.02, 0.05, 0.1, 0.2, 0.5, 1, 2, 5, 10, 15, 20, 25, 50, 100, 150, 200, 250, 500, 1000, 1500, 2000, 2500, 5000, 10000, 15000, 20000, 25000, 50000, 100000 };





        private int propPadding = 3;
        /// <summary>
        /// Vertical pixel distance between gridlines before GraphUtils scaling; drawScale divides
        /// by it, so zero throws inside paintDiagram and leaves only the cleared background.
        /// </summary>
        private int propGridStepSize = 10;
        private Color propClrScale = Color.Blue;
        private Color propClrGrid = Color.LightGray;
        private Color propClrPicks = Color.Black;
        private Color propClrTitle = Color.Black;
        private Color propClrCurrentVal = Color.Khaki;

        private Font propFntScale = new Font("Microsoft Sans Serif", 7, FontStyle.Regular);
        private Font propFntCurrentVal = new Font("Microsoft Sans Serif", 36, FontStyle.Bold);
        private Font propFntTitle = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);

        /// <summary>
        /// Upper bound of the vertical axis; drawScale replaces it on each paint with the value at
        /// the top pixel row.
        /// </summary>
        private double graphMaxVal = 1;

        /// <summary>
        /// Constructor
        /// </summary>
		public Diagram()
		{
            penScale = new Pen(propClrScale);
            penGrid = new Pen(propClrGrid);
            penPick = new Pen(propClrPicks);
            brushScaleTitle = new System.Drawing.SolidBrush(propClrTitle);
            brushCurrval = new System.Drawing.SolidBrush(propClrCurrentVal);
            brushScaleMeas = new System.Drawing.SolidBrush(propClrScale);
            // brushBack must exist before InitializeComponent, because InitializeComponent assigns
            // BackColor and the overridden setter disposes the current brush.
            brushBack = new System.Drawing.SolidBrush(BackColor);
 			InitializeComponent();
		}

        /// <summary>
        /// Disposes all obgects and does aggregated dispose call
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
        {
            // Any exception raised while releasing resources is swallowed, so Dispose never
            // throws.
            try {
                if( disposing ) {
                    if(components != null) {
                        components.Dispose();
                    }
                    penScale.Dispose();
                    penGrid.Dispose();
                    penPick.Dispose();
                    brushScaleTitle.Dispose();
                    brushCurrval.Dispose();
                    brushScaleMeas.Dispose();
                    brushBack.Dispose();
                }
                base.Dispose( disposing );
            } catch( Exception ) {
            }
        }

        /// <summary>
        /// Component UI designer code
        /// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
			// 
			// Diagram
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.Name = "Diagram";
			this.Size = new System.Drawing.Size(299, 109);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Diagram_Paint);
			this.ResumeLayout(false);
		}

        /// <summary>
        /// Border of the diagram
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public int Padding {
            get {
                return propPadding;
            }


            set {
                propPadding = value;
                Redraw();
            }
        }
        /// <summary>
        /// Time step of background gridlines
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public int GridStepSize {
            get {
                return propGridStepSize;
            }


            set {
                propGridStepSize = value;
                Redraw();
            }
        }

        /// <summary>
        /// Weight font of vertical scale caption
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Font FontScale {
            get {
                return propFntScale;
            }


            set {
                propFntScale = value;
                Redraw();
            }
        }
        /// <summary>
        /// Font of diagram title
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Font FontTitle {
            get {
                return propFntTitle;
            }


            set {
                propFntTitle = value;
                Redraw();
            }
        }
        /// <summary>
        /// Font of current value as it's drawn on the diagram surface
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Font FontCurrentVal {
            get {
                return propFntCurrentVal;
            }


            set {
                propFntCurrentVal = value;
                Redraw();
            }
        }
        /// <summary>
        /// Surface background color
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
    public override Color BackColor {
            get {
                return base.BackColor;
            }


            set {
                // Diagram_Paint fills the padding strips with brushBack, so the brush is rebuilt
                // to match the new color; unlike the other setters, this one does not call Redraw.
                brushBack.Dispose();
                brushBack = new System.Drawing.SolidBrush(value);
                base.BackColor = value;
            }
        }
        /// <summary>
        /// Color of scale formatting
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color ClrScale {
            get {
                return propClrScale;
            }


            set {
                propClrScale = value;
                // The scale lines and the scale labels share one color, so the pen and the label
                // brush are both replaced.
                penScale.Dispose();
                penScale = new Pen(propClrScale);
                brushScaleMeas.Dispose();
                brushScaleMeas = new System.Drawing.SolidBrush(propClrScale);
                Redraw();
            }
        }
        /// <summary>
        /// Time gridlines color
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color ClrGrid {
            get {
                return propClrGrid;
            }


            set {
                propClrGrid = value;
                penGrid.Dispose();
                penGrid = new Pen(propClrGrid);
                Redraw();
            }
        }
        /// <summary>
        /// Diagram picks line color
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color ClrPicks {
            get {
                return propClrPicks;
            }


            set {
                propClrPicks = value;
                penPick.Dispose();
                penPick = new Pen(propClrPicks);
                Redraw();
            }
        }
        /// <summary>
        /// Color of scale caption text
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color ClrTitle {
            get {
                return propClrTitle;
            }


            set {
                propClrTitle = value;
                brushScaleTitle.Dispose();
                brushScaleTitle = new System.Drawing.SolidBrush(propClrTitle);
                Redraw();
            }
        }
        /// <summary>
        /// Current value color as it's drawn on the diagram surface
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color ClrCurrentVal {
            get {
                return propClrCurrentVal;
            }


            set {
                propClrCurrentVal = value;
                brushCurrval.Dispose();
                brushCurrval = new System.Drawing.SolidBrush(propClrCurrentVal);
                Redraw();
            }
        }


        /// <summary>
        /// Associates diagram with the data channel object (data storage)
        /// </summary>
        /// <param name="dc"></param>
        public void SetDataChannel(DataChannel dc)
        {
            this.dc = dc;
        }


        /// <summary>
        /// Forces control to redraw
        /// </summary>
        public void Redraw()
        {
            // The flag must be set before invalidating, so that the next background pass is
            // skipped and the paint handler draws everything.
            needFullRepaint = true;
            this.Invalidate();
       }

        /// <summary>
        /// Overrides onPaintBack to prevent background flicker
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Skipping the erase during a full repaint avoids a blank frame before the bitmap is
            // blitted over the whole control.
            if (!needFullRepaint) {
                base.OnPaintBackground(e);
            }
        }
        
        /// <summary>
        /// Handles paint of the Diagram
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Diagram_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            needFullRepaint = false;
            if (dc != null)
            {
                // apply border and background
                int padding = GraphUtils.GetScaledPixels(propPadding);
                // The vertical border equals the horizontal one, both taken from propPadding after
                // pixel scaling.
                int top = GraphUtils.GetScaledPixels(propPadding);
                int w = this.Width - (padding * 2);
                int h = this.Height - (top * 2);
                // A control smaller than twice the padding has no drawing area, and a zero-sized
                // Bitmap cannot be created, so it is just cleared.
                if (h <= 0 || w <= 0) {
                    e.Graphics.Clear(BackColor);
                    return;
                }
                // The chart is composed off-screen and copied in one DrawImage call, so the
                // control never shows a partly drawn frame.
                Bitmap bmp = new Bitmap(w, h);
                Graphics g = Graphics.FromImage(bmp);
                paintDiagram( g, 0, 0, w, h);
                e.Graphics.DrawImage(bmp, padding, top);
                // The four strips around the blitted bitmap are filled separately, because the
                // background erase was skipped during a full repaint.
                if (propPadding > 0) {
                    e.Graphics.FillRectangle( brushBack, 0, 0, this.Width, top);
                    e.Graphics.FillRectangle( brushBack, 0, this.Height - top, this.Width, top);
                    e.Graphics.FillRectangle( brushBack, 0, top, padding, this.Height - (top * 2));
                    e.Graphics.FillRectangle( brushBack, this.Width - padding, top, padding, this.Height - (top * 2));
                }
                g.Dispose();
                bmp.Dispose();
            } else {
                e.Graphics.Clear(BackColor);
            }
        }

        /// <summary>
        /// Rebuilds diagram.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        private void paintDiagram(Graphics g, int x, int y, int w, int h)
        {
            try {
                // Any drawing failure is swallowed, leaving whatever was already drawn in the
                // bitmap rather than breaking the paint event.
                g.Clear(BackColor);
                drawScale(g, x, y, w, h);
                drawDiagram(g, x + 1, y, w - 1, h);
            } catch( Exception ) {
            }
        }

        /// <summary>
        /// Draws scale and the main value display on diagram surface
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        private void drawScale(Graphics g, int x, int y, int w, int h)
        {
            // Starts from the channel's bounds; both values are widened below to fit round
            // gridline labels.
            graphMinVal = dc.MinVal;
            graphMaxVal = dc.MaxVal;

            // draw current value display
            SizeF sz;
            // With no picks the index is -1, and GetValStr returns an empty string, so nothing
            // visible is drawn.
            string str = dc.GetValStr(dc.Picks.Count - 1);
            sz = g.MeasureString(str, propFntCurrentVal);
            // Centers the large current value in the drawing area; the gridlines and the chart
            // line are drawn over it afterwards.
            int cx = (int)(x + (w - sz.Width) / 2);
            int cy = (int)(y + (h - sz.Height) / 2);
            
            g.DrawString(str, propFntCurrentVal,  brushCurrval, cx, cy);

            // calculate scaling step
            int lenScale = GraphUtils.GetScaledPixels(propGridStepSize);
            // The table is scanned in full, so the last matching entry wins, not the closest one.
            for (int i = 0; i < scaleVal.Length; i++) {
                if (scaleVal[i] < dc.MinVal) {
                    graphMinVal = scaleVal[i];
                }
            }
            // Number of whole grid steps that fit in the height; e.g. h=103 and lenScale=10 give
            // (102)/10 = 10.
            int maxInd = ((h - 1) / lenScale);
            double scaleAdjuster = stepTimeVal[stepTimeVal.Length - 1];
            // Scanning down from the largest candidate, each step that still spans the range
            // overwrites the choice. With graphMinVal 0, graphMaxVal 1.1 and maxInd 10, any step
            // above 0.11 qualifies, so the loop ends on 0.2. If none qualifies, the largest step
            // is kept.
            for (int j = stepTimeVal.Length - 2; j >= 0 ; j--) {
                if (graphMinVal + stepTimeVal[j] * maxInd > graphMaxVal) {
                    scaleAdjuster = stepTimeVal[j];
                }
            }
            // Rescales the top so that each lenScale pixels equal one step; in the example above,
            // (0.2/10)*103 + 0 gives a top of 2.06.
            graphMaxVal = ((scaleAdjuster / lenScale) * h) + graphMinVal;

            // draw scale line
            g.DrawLine(penScale, x, y, x, y + h);
            bool scaleMarker = true;
            double curval = graphMinVal;

            // decide how many floating digits to add
            double exponent = Math.Log10(scaleAdjuster);
            // Decimal places follow the step: 0.2 gives log10 -0.699 and floor(0.699+0.999)=1,
            // 0.01 gives 2, and steps of 1 or more give 0. The format string then becomes "F01",
            // "F02" or "F00".
            if (exponent < 0) {
                exponent = Math.Floor(Math.Abs(exponent) + 0.999);
            }
            else {
                exponent = 0;
            }

            // Gridlines run from the bottom row upward, one per lenScale pixels, with curval
            // rising by one step per line.
            for (int i = y + h - 1; i > y + 3; i -= lenScale) {
                g.DrawLine(penGrid, x + 1, i, x + w - 1 , i);
                // Only every other gridline is labelled, and only when there is room below the top
                // edge for the text.
                if (scaleMarker && i > y + 7) {
                    str = curval.ToString("F0" + exponent.ToString());
                    sz = g.MeasureString(str, propFntScale);
                    g.DrawString(str, propFntScale, brushScaleMeas, x + 2, i - sz.Height + 2);
                }
                scaleMarker = !scaleMarker;
                curval += scaleAdjuster;
            }
            g.DrawLine(penScale, x, y + h - 1, x + w, y + h - 1);
            sz = g.MeasureString(dc.scaleTitle, propFntTitle);
            // The channel title sits in the top-right corner, shifted 2 pixels up.
            g.DrawString(dc.scaleTitle, propFntTitle, brushScaleTitle, x + w - sz.Width, y - 2);
        }
        /// <summary>
        /// Draw the picks
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        private void drawDiagram(Graphics g, int x, int y, int w, int h) 
        {
            // A line needs at least two points; with fewer picks, only the scale is shown.
            if (dc.Picks.Count < 2) {
                return;
            }
            int prevx = 0;
            int prevy = 0;
            // Pixels per time unit, so the full scaleLength spans the width.
            double scaleX = w / dc.scaleLength;
            // Pixels per value unit; the guard avoids dividing by zero when the bounds are equal.
            double scaleY = graphMaxVal > graphMinVal ? h / (graphMaxVal - graphMinVal) : 1;
            double firstArg = dc.GetArg(0);
            double thisArg = dc.GetArg(dc.Picks.Count - 1);
            double largeurLeGraph = thisArg - firstArg;


            //if the data exceed the scale width data disappear on the left side
            if (largeurLeGraph > dc.scaleLength) {
                // Moves the origin so the newest pick lands on the right edge. E.g. scaleLength
                // 60, picks from 0 to 75: firstArg becomes 15, so the pick at 75 maps to x +
                // 60*scaleX = x + w. Older picks get negative x and are clipped by the bitmap.
                firstArg += largeurLeGraph - dc.scaleLength;
            }

            // Walks from the newest pick to the oldest, joining each point to the one drawn just
            // before it.
            for (int i = dc.Picks.Count - 1; i >= 0; i--)
            {
                int curx = (int)(x + (dc.GetArg(i) - firstArg) * scaleX);
                // Screen y grows downward, so the value offset is subtracted from the bottom row
                // y+h-1.
                int cury = (int)(y + h - 1 - ((dc.GetVal(i) - graphMinVal) * scaleY));
                // The newest pick has no previous point yet, so it only seeds prevx and prevy.
                if (i < dc.Picks.Count - 1)
                {
                    g.DrawLine(penPick, prevx, prevy, curx, cury);
                }
                prevx = curx;
                prevy = cury;
            }
        }
    }
}
