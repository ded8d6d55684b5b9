/*
 * Summary: InfoBrick control file
 *           This module exports InfoBrick component class
 *           The class realizes self-contained user control that is able
 *           to display single measurement value on the surface that
 *           includes mesure units name and current value of the measurement.
 *           Additionally it is able to change appearance when user
 *           sets focus to the control by mouse.
*/
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace GarroTo.Controls {
    /// <summary>
    /// Self-drawn tile that only works inside a BricksPan: OnPaint and the mouse and focus handlers
    /// cast Parent to BricksPan and read its fonts, colors, alignment, smoothing flag and drag
    /// methods. The rendered picture is cached in backImg and is rebuilt only when needFullRepaint
    /// is set.
    /// </summary>
    public class InfoBrick : System.Windows.Forms.UserControl {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Last fully rendered picture; while no rebuild is pending, OnPaintBackground blits it and
        /// OnPaint does nothing.
        /// </summary>
        private Bitmap backImg;
        /// <summary>
        /// Control size at the time backImg was rendered, compared in OnResize to detect that the
        /// cache no longer fits.
        /// </summary>
        private int prevResizeW;
        private int prevResizeH;

        /// <summary>
        /// Starts true so the first paint renders the tile; each state change that alters the
        /// picture sets it again.
        /// </summary>
        internal bool needFullRepaint = true;
        
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
                // backImg belongs to this control alone; it is replaced in OnPaint and released
                // here.
                if (backImg != null) {
                    backImg.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // InfoBrick
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "InfoBrick";
            this.Size = new System.Drawing.Size(132, 74);
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// Component constructor
        /// </summary>
        public InfoBrick() {
            SuspendLayout();
            InitializeComponent();
            // The tile starts as a 1x1 control at -1,-1; its real position and size must be set
            // after construction.
            Top = -1;
            Left = -1;
            Width = 1;
            Height = 1;
            ResumeLayout();
        }


        private bool alm = false;
        
        /// <summary>
        /// Alarmed state
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Alarmed {
            get {
                return alm;
            }
            set {
                // Repaints only on an actual change, so repeatedly assigning the same state costs
                // nothing.
                if (value != alm) {
                    alm = value;
                    needFullRepaint = true;
                    Invalidate();
                }
            }
        }

        private string propTitle;

        /// <summary>
        /// Label string
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string Title {
            get {
                // A null title reads as an empty string, which the drawing code relies on for
                // measuring and concatenation.
                if (propTitle != null) {
                    return propTitle;
                }
                else {
                    return "";
                }
            }
            set {
                string oldVal = propTitle;
                propTitle = value;
                // String != compares by value, so assigning equal text does not trigger a repaint.
                if (oldVal != propTitle) {
                    needFullRepaint = true;
                    Invalidate();
                }
            }
        }

        private string propMesureUnit;
        
        /// <summary>
        /// Measure unit string
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
	    public string MesureUnit {
		    get {
                if (propMesureUnit != null) {
			        return propMesureUnit;
                }
                else {
                    return "";
                }
		    }
		    set {
                string oldVal = propMesureUnit;
			    propMesureUnit = value;
                if (oldVal != propMesureUnit) {
                    needFullRepaint = true;
                    Invalidate();
                }
		    }
	    }
        
        private string propValue;
        
        /// <summary>
        /// Value string
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
	    public string Value {
		    get {
                if (propValue != null) {
                    return propValue;
                }
                else {
                    return "";
                }
		    }
		    set {
                string oldVal = propValue;
			    propValue = value;
                if (oldVal != propValue) {
                    needFullRepaint = true;
                    Invalidate();
                }
		    }
	    }
        /// <summary>
        /// Event handler to get control focus
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGotFocus(EventArgs e) {
            base.OnGotFocus(e);
            // The focus marker is baked into backImg, so gaining focus must force a rebuild.
            needFullRepaint = true;
            Invalidate();
        }
        /// <summary>
        /// Event handler for lost focus of the control
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLostFocus(EventArgs e) {
            base.OnLostFocus(e);
            if (this.Parent != null) // a deleted brick loses its focus after it has left the panel
                ((BricksPan)(this.Parent)).CancelDragging(this);
            // Rebuilds the picture so the focus marker is removed from the cache.
            needFullRepaint = true;
            Invalidate();
        }
        /// <summary>
        /// Event handler for button push
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);
            // Dragging starts only with the left button, and the mouse position is passed in the
            // tile's own coordinates.
            if (e.Button == MouseButtons.Left && this.Parent != null) {
                ((BricksPan)(this.Parent)).StartDragging(this, e.X, e.Y);
            }
            // Focusing after the drag starts also fires OnGotFocus, which redraws the tile with
            // the marker.
            Focus();
        }
        /// <summary>
        /// Event handler for button release
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e) {
            base.OnMouseUp(e);
            // Ends a drag on left-button release; other buttons leave the drag state untouched.
            if (e.Button == MouseButtons.Left && this.Parent != null) {
                ((BricksPan)(this.Parent)).EndDragging(this);
            }
        }
        /// <summary>
        /// Event handler for mouse movements
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
            if (this.Parent != null) // a mouse move already on its way reaches a brick that has left the panel
                ((BricksPan)(this.Parent)).PerformDragging(this, e.X, e.Y);
        }
        /// <summary>
        /// Event handler for resize of the control
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e) {
            // A size change makes the cached picture the wrong size, so a rebuild is forced; if a
            // rebuild is already pending or no cache exists, nothing changes.
            if (!needFullRepaint && backImg != null && (prevResizeH != Height || prevResizeW != Width)) {
                needFullRepaint = true;
            }
            base.OnResize(e);
        }

        /// <summary>
        /// Overrides to prevent background flickering
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e) {
            // While the cache is valid it becomes the whole paint; during a rebuild nothing is
            // erased, because OnPaint covers every pixel.
            if (!needFullRepaint && backImg != null) {
                e.Graphics.DrawImage(backImg, 0, 0);
            }
        }

        /// <summary>
        /// Main worker routine
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e) {
            // With a valid cache, the background pass has already drawn the tile.
            if (!needFullRepaint) {
                return;
            }
            needFullRepaint = false;

            int w = Width;
            int h = Height;
            int w1 = w;
            int h1 = h;
            
            int ind = ((BricksPan)(this.Parent)).FindBrick(this);
            // Position in the panel divided by its column count gives the row index, which selects
            // the even or odd row background below.
            int rownum = ind / ((BricksPan)(this.Parent)).Cols;
            
            Color clr1;
            Color clr2;
            Color clr3;
            // Alarm colors replace the title, value and row background colors, so alarmed tiles
            // look the same in every row.
            if (Alarmed) {
                clr1 = ((BricksPan)(this.Parent)).ClrAlarmFace;
                clr2 = ((BricksPan)(this.Parent)).ClrAlarmFace;
                clr3 = ((BricksPan)(this.Parent)).ClrAlarmBack;
            }
            else {
                clr1 = ((BricksPan)(this.Parent)).ClrBrickTitle;
                clr2 = ((BricksPan)(this.Parent)).ClrBrickValue;
                clr3 = rownum % 2 == 0 ? ((BricksPan)(this.Parent)).ClrBrickEvenBack : ((BricksPan)(this.Parent)).ClrBrickOddBack;
            }
            if (!Enabled || ((BricksPan)(this.Parent)).HalfColored) {
                // GetMixedColor with range 0..2 and value 1 gives a coefficient of 0.5, so clrBack
                // is the midpoint of the even and odd backgrounds, and each color is then moved
                // halfway toward it.
                Color clrBack = GraphUtils.GetMixedColor(((BricksPan)(this.Parent)).ClrBrickEvenBack, ((BricksPan)(this.Parent)).ClrBrickOddBack, 0d, 2d, 1d);
                clr1 = GraphUtils.GetMixedColor(clrBack, clr1, 0d, 2d, 1d);
                clr2 = GraphUtils.GetMixedColor(clrBack, clr2, 0d, 2d, 1d);
                clr3 = GraphUtils.GetMixedColor(clrBack, clr3, 0d, 2d, 1d);
            }

            // Tiles under 7 pixels are just filled; backImg stays as it was, while needFullRepaint
            // is already cleared.
            if (w1 < 7 || h1 < 7) {
                e.Graphics.Clear(clr3);
                return;
            }
            // With smoothing on, the tile is drawn at twice its size and then reduced to 2x2 pixel
            // averages below.
            if (((BricksPan)(this.Parent)).ApplySmoothing) {
                w1 *= 2;
                h1 *= 2;
            }
            // An RGB bitmap: the smoothing below writes pixels with no alpha (libgdiplus keeps it at 0 in an ARGB one)
            Bitmap bmp = new Bitmap(w1, h1, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            Graphics g = Graphics.FromImage(bmp);

            g.Clear(clr3);

            // -------------------------------------------------
            
            Brush brTitle;
            SizeF szTitle;
            SizeF szUnit;
            Brush brValue;
            SizeF szValue;
            
            // The alignment decides where the value sits: Left puts the value at the left with the
            // title and unit right-aligned at the bottom, Right mirrors this, and Center joins
            // title and unit on one bottom line.
            BrickValAlignment alg = ((BricksPan)(this.Parent)).BricksValuesAlignment;
            switch (alg) {
                case BrickValAlignment.Left:
                    brTitle = new SolidBrush(clr1);
                    szTitle = g.MeasureString(Title, ((BricksPan)(this.Parent)).propFntTitle);
                    g.DrawString(Title, ((BricksPan)(this.Parent)).propFntTitle, brTitle, (w1 - szTitle.Width) - 2, (h1 - szTitle.Height) - 1);
                    szUnit = g.MeasureString(MesureUnit, ((BricksPan)(this.Parent)).propFntMesureUnit);
                    g.DrawString(MesureUnit, ((BricksPan)(this.Parent)).propFntMesureUnit, brTitle, (w1 - szUnit.Width) - 2, (h1 - szUnit.Height) - szTitle.Height);
                    brValue = new SolidBrush(clr2);
                    szValue = g.MeasureString(Value, ((BricksPan)(this.Parent)).propFntValue);
                    // The value is placed near the top, one seventh of the free height above the
                    // title, and is not vertically centered.
                    g.DrawString(Value, ((BricksPan)(this.Parent)).propFntValue, brValue, 4f, ((h1 - szTitle.Height) - szValue.Height) / 7 + 1);
                    brTitle.Dispose();
                    brValue.Dispose();
                    break;
                case BrickValAlignment.Right:
                    brTitle = new SolidBrush(clr1);
                    szTitle = g.MeasureString(Title, ((BricksPan)(this.Parent)).propFntTitle);
                    g.DrawString(Title, ((BricksPan)(this.Parent)).propFntTitle, brTitle, 2f, (h1 - szTitle.Height) - 1);
                    szUnit = g.MeasureString(MesureUnit, ((BricksPan)(this.Parent)).propFntMesureUnit);
                    g.DrawString(MesureUnit, ((BricksPan)(this.Parent)).propFntMesureUnit, brTitle, 2f, (h1 - szUnit.Height) - szTitle.Height);
                    brValue = new SolidBrush(clr2);
                    szValue = g.MeasureString(Value, ((BricksPan)(this.Parent)).propFntValue);
                    g.DrawString(Value, ((BricksPan)(this.Parent)).propFntValue, brValue, (w1 - szValue.Width) - 4, ((h1 - szTitle.Height) - szValue.Height) / 7 + 1);
                    brTitle.Dispose();
                    brValue.Dispose();
                    break;
                case BrickValAlignment.Center:
                    // The unit is appended after a comma only when it is not empty, e.g. "Speed,
                    // km/h" or just "Speed".
                    string sMeas = Title + (MesureUnit != "" ? ", " + MesureUnit : "");
                    brTitle = new SolidBrush(clr1);
                    szTitle = g.MeasureString(sMeas, ((BricksPan)(this.Parent)).propFntTitle);
                    g.DrawString(sMeas, ((BricksPan)(this.Parent)).propFntTitle, brTitle, (w1 - szTitle.Width) / 2 + 1, (h1 - szTitle.Height) - 1);
                    brValue = new SolidBrush(clr2);
                    szValue = g.MeasureString(Value, ((BricksPan)(this.Parent)).propFntValue);
                    g.DrawString(Value, ((BricksPan)(this.Parent)).propFntValue, brValue, (w1 - szValue.Width) / 2 + 1, ((h1 - szTitle.Height) - szValue.Height) / 2 + 1);
                    brTitle.Dispose();
                    brValue.Dispose();
                    break;
            }

            // apply smoothing if required
            if (((BricksPan)(this.Parent)).ApplySmoothing) {
                Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
                System.Drawing.Imaging.BitmapData data = bmp.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppRgb);

                int imSize = data.Stride * data.Height;
                int imSize4 = imSize / 4;
                int[] buff = new int[imSize4];

                System.Runtime.InteropServices.Marshal.Copy(data.Scan0, buff, 0, imSize4);
                
                // Stride in 32-bit pixels; stride2 covers the two source rows that make one output
                // row.
                int stride4 = data.Stride / 4;           
                int stride2 = stride4 * 2;
                int p = 0;
                int t = 0;
                int i;
                // Output rows are written into the same buffer from the top, at one row per two
                // source rows, so writing never overtakes unread source pixels.
                while (p < imSize4) {
                    int p1 = p;
                    int p2 = p + stride4;
                    int t0 = t;
                    for (i = w; i > 0 ; i--) {
                        // Each channel of the four pixels in a 2x2 block is divided by four (shift
                        // right by 2, then mask so bits from the next channel and the alpha byte
                        // are dropped) and summed, giving their average. The result fills the
                        // top-left w by h region.
                        buff[t0++] = (((buff[p1++] >> 2) & 0x3F3F3F) + ((buff[p1++] >> 2) & 0x3F3F3F) + ((buff[p2++] >> 2) & 0x3F3F3F) + ((buff[p2++] >> 2) & 0x3F3F3F));
                    }
                    p += stride2;
                    t += stride4;
                }
                System.Runtime.InteropServices.Marshal.Copy(buff, 0, data.Scan0, imSize4);

                bmp.UnlockBits(data);
            }
               
            // draw focus highlight if needed
            if (Focused) {
                // The marker is drawn after smoothing, so its coordinates use the control's own
                // pixel size in both modes.
                Color focusMarkClr = ((BricksPan)(this.Parent)).ClrFocusMarker;
                Pen p = new Pen(focusMarkClr);
                int bw = Width;
                int focusMarkSize = ((BricksPan)(this.Parent)).FocusMarkerSize;
                switch (((BricksPan)(this.Parent)).BricksValuesAlignment) {
                    case BrickValAlignment.Right:
                    case BrickValAlignment.Center:
                        // Each row i is a line from 0 to size-i-1, forming a triangle in the
                        // top-left corner, away from the right-aligned or centered value.
                        for (int i = 0; i < focusMarkSize; i++) {
                            g.DrawLine(p, 0, i, (focusMarkSize - i) - 1, i);                        
                        }
                        // On the last row the line's start and end are the same point, so its
                        // single pixel is set directly.
                        bmp.SetPixel(0, focusMarkSize - 1, focusMarkClr);
                        break;
                    case BrickValAlignment.Left:
                        for (int i = 0; i < focusMarkSize; i++) {
                            // For left-aligned values the triangle sits in the top-right corner
                            // instead, with rows growing toward the right edge.
                            g.DrawLine(p, bw - focusMarkSize + i, i, bw - 1, i);                        
                        }
                        bmp.SetPixel(bw - 1, focusMarkSize - 1, focusMarkClr);
                        break;
                }
                p.Dispose();
            }
            // end focus highlight
                
            if (backImg != null) backImg.Dispose();
            // The new bitmap becomes the cache, together with the size it was made for, so later
            // paints and resizes can reuse or invalidate it.
            backImg = bmp;
            prevResizeW = Width;
            prevResizeH = Height;
            // With smoothing, only the top-left w by h part holds the tile; the rest lies outside
            // the control and is clipped.
            e.Graphics.DrawImage(bmp, 0, 0);
            
            g.Dispose();
        }
    }
}
