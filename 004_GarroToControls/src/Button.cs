/*
 * Builds a Thumb-based button that picks its background from three bitmaps (normal, focused and
 * pressed) by focus and by whether the left mouse button is held. Mouse and focus handlers update
 * leftPressed and invalidate the control, so the next paint asks GetBGBitmap for the matching
 * image. The keyboard handler raises Click on Enter and moves focus to the next or previous
 * control on Down and Up.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarroTo.Controls
{
    /// <summary>
    /// Simple button control.
    /// Shows a thumb-like background and handles mouse clicks and Enter key presses.
    /// </summary>
	public class Button : Thumb
    {
        #region Construction

        /// <summary>Constructor</summary>
		public Button()
		{
			// Required for Windows.Forms Designer support
            InitializeComponent();

		}

        #endregion // Construction

        #region Windows.Forms Designer generated code

        private IContainer components = null;

        /// <summary>Required method for Designer support</summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "Button";
            this.Size = new System.Drawing.Size(72, 20);
            this.LostFocus += new System.EventHandler(this.OnLostFocus);
            this.Click += new System.EventHandler(this.OnClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.GotFocus += new System.EventHandler(this.OnGotFocus);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.ResumeLayout(false);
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

        #endregion // Windows.Forms Designer generated code

        #region Drawing

        /// <summary>
        /// Shared by every Button instance and loaded together on the first GetBGBitmap call.
        /// </summary>
        static Bitmap buttonBKG = null;
        static Bitmap buttonBKGfocused = null;
        static Bitmap buttonBKGpressed = null;
        /// <summary>
        /// True between a left mouse button press and release on this button. It produces the
        /// pressed image only while the button is focused.
        /// </summary>
        bool leftPressed = false;

        /// <summary>
        /// Background bitmap provider
        /// </summary>
        protected override Bitmap GetBGBitmap()
        {
            // All three images are loaded at once, so a non-null buttonBKG means the other two are
            // loaded as well.
            if (buttonBKG == null)
            {
                ResourceManager rm = new ResourceManager("GarroTo.Controls.Buttons", Assembly.GetExecutingAssembly());
                buttonBKG = (System.Drawing.Bitmap)rm.GetObject("buttonNormal");
                buttonBKGfocused = (System.Drawing.Bitmap)rm.GetObject("buttonFocused");
                buttonBKGpressed = (System.Drawing.Bitmap)rm.GetObject("buttonPressed");
            }
            // An unfocused button always shows the normal image, even while leftPressed is set.
            if (this.Focused)
            {
                if (!leftPressed)
                    return buttonBKGfocused;
                else
                    return buttonBKGpressed;
            }
            else
                return buttonBKG;
        }

        #endregion // Drawing

        #region Windows.Forms event handling

        void OnKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    e.Handled = true;
                    // Raises Click as a mouse click would, which also runs the focus-taking click
                    // handler below.
                    base.OnClick(e);
                    break;
                case Keys.Down:
                    // Moves forward through tab stops, including nested ones, and wraps at the
                    // end; Up does the same backwards.
                    Parent.SelectNextControl(this, true, true, true, true);
                    e.Handled = true;
                    break;
                case Keys.Up:
                    Parent.SelectNextControl(this, false, true, true, true);
                    e.Handled = true;
                    break;
            }
        }


        /// <summary>
        /// Repaints to switch between the focused and normal images.
        /// </summary>
        void OnGotFocus(object sender, EventArgs e)
        {
            Invalidate();
        }
        void OnLostFocus(object sender, EventArgs e)
        {
            Invalidate();
        }
        void OnClick(object sender, EventArgs e)
        {
            // Makes sure any click, including one raised by Enter, leaves the button focused.
            if (!Focused)
                Focus();
        }
        void OnMouseDown(object sender, MouseEventArgs e)
        {
            // Focus is taken before leftPressed is set, so the repaint already shows the pressed
            // image.
            if (!Focused)
                Focus();
                
            if (e.Button == MouseButtons.Left)
            {
                leftPressed = true;
                Invalidate();
            }
        }
        void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Clears the pressed state so that a focused button returns to the focused image.
            if (e.Button == MouseButtons.Left)
            {
                leftPressed = false;
                Invalidate();
            }
        }

        #endregion // Windows.Forms events handling
    }
}
