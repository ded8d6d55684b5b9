/*
 * Defines the thumb colour styles and a value alignment enum, plus a Thumb subclass whose
 * background follows the chosen style. The base class gets its background through the overridden
 * GetBGBitmap. This class loads the matching image from the Thumbs resources on the first request
 * and keeps it until ThumbColor changes, which clears the cache and repaints.
 */
using System.ComponentModel;
using System.Resources;
using System.Reflection;
using System.Drawing;

namespace GarroTo.Controls
{
    /// <summary>
    /// Color style for ThumbColored
    /// </summary>
    public enum ThumbColorStyle
    {
        /// <summary>Gray colored</summary>
        Gray,
        /// <summary>Sepia colored</summary>
        Sepia,
        /// <summary>Yellow colored</summary>
        Yellow,
        /// <summary>Sea colored</summary>
        Sea,
        /// <summary>Red colored</summary>
        Red,
        /// <summary>Silver colored</summary>
        Silver,
        /// <summary>Olive colored</summary>
        Olive,
        /// <summary>Blue colored</summary>
        Blue,
    }

    /// <summary>
    /// Alignment of a value
    /// </summary>
    public enum BrickValAlignment
    {
        /// <summary>Aligned to the left</summary>
        Left,
        /// <summary>Aligned to the right</summary>
        Right,
        /// <summary>Centered</summary>
        Center,
    }

    /// <summary>
    /// Thumb with selectable color style: gray, sea, sepia, yellow, red, silver, olive or blue.
    /// </summary>
    public class ThumbColored : Thumb
    {
        #region Construction

        /// <summary>Constructor</summary>
        public ThumbColored()
        {
            // Required for Windows.Forms Class Composition Designer support
            InitializeComponent();
        }

        #endregion // Construction

        #region Fields

        IContainer components = null;
        /// <summary>
        /// Cached background for the current style. It is null until first requested or after the
        /// style changes, and it is disposed when the style changes or with the control.
        /// </summary>
        Bitmap bgBitmap = null;

        /// <summary>Thumb color style</summary>
        ThumbColorStyle thumbColor = ThumbColorStyle.Sepia;
        /// <summary>Get/Set thumb color</summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public ThumbColorStyle ThumbColor
        {
            get { return thumbColor; }
            set 
            {
                // Assigning the current style again does nothing. A new style disposes and clears
                // the cache so that the next paint loads the matching image.
                if (thumbColor != value)
                {
                    thumbColor = value;
                    if (bgBitmap != null)
                        bgBitmap.Dispose();
                    bgBitmap = null;
                    this.Invalidate();
                }
            }
        }

        #endregion // Fields

        #region Drawning

        /// <summary>Draw Thumb background</summary>
        protected override Bitmap GetBGBitmap()
        {

            if (bgBitmap == null)
            {
                // A resource manager is created for each load. A style outside these cases
                // leaves bgBitmap null.
                ResourceManager rm = new ResourceManager("GarroTo.Controls.Thumbs", Assembly.GetExecutingAssembly());
                switch (thumbColor)
                {
                    case ThumbColorStyle.Gray:
                        bgBitmap = (System.Drawing.Bitmap)rm.GetObject("thumbBGGray");
                        break;
                    case ThumbColorStyle.Sepia:
                        bgBitmap = (System.Drawing.Bitmap)rm.GetObject("thumbBGSepia");
                        break;
                    case ThumbColorStyle.Sea:
                        bgBitmap = (System.Drawing.Bitmap)rm.GetObject("thumbBGSea");
                        break;
                    case ThumbColorStyle.Yellow:
                        bgBitmap = (System.Drawing.Bitmap)rm.GetObject("thumbBGYellow");
                        break;
                    case ThumbColorStyle.Red:
                        bgBitmap = (System.Drawing.Bitmap)rm.GetObject("thumbBGRed");
                        break;
                    case ThumbColorStyle.Silver:
                        bgBitmap = (System.Drawing.Bitmap)rm.GetObject("thumbBGSilver");
                        break;
                    case ThumbColorStyle.Olive:
                        bgBitmap = (System.Drawing.Bitmap)rm.GetObject("thumbBGOlive");
                        break;
                    case ThumbColorStyle.Blue:
                        bgBitmap = (System.Drawing.Bitmap)rm.GetObject("thumbBGBlue");
                        break;
                }
            }
            return bgBitmap; 
        }

        #endregion // Drawing

        #region Windows.Forms Designer generated code

        /// <summary>Required method for Designer support</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
                // The cached background is released when the control is disposed.
                if(bgBitmap != null)
                    bgBitmap.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion // Windows.Forms Designer generated code
    }
}
