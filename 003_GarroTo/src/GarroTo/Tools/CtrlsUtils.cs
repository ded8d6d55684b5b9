/*
 * Scales control fonts, centers and scales forms, and places a control inside a target area for
 * Windows Forms screens, using ShellStuff for platform checks and screen size. Each font change
 * builds a new Font with the old name and style and a multiplied or divided size. The applyToChild
 * overloads then recurse depth-first through every nested Controls collection. AdjustFormScale
 * acts only on a SmartPhone whose AutoScaleDimensions width differs from the given DPI. It
 * rescales, auto-scales and shrinks fonts inside one SuspendLayout/ResumeLayout pair.
 */
using System;
using System.Windows.Forms;

namespace GarroTo.Tools{
	public static class CtrlsUtils{
		public static void EnlargeFontSize(Control cntrl, float changeBy)
		{	cntrl.Font = new System.Drawing.Font(cntrl.Font.Name, cntrl.Font.Size*changeBy, cntrl.Font.Style); }

		public static void EnlargeFontSize(Control cntrl, float changeBy, bool applyToChild)
		{
			EnlargeFontSize(cntrl, changeBy);
			if(applyToChild)
				foreach(Control c in cntrl.Controls)
					EnlargeFontSize(c, changeBy, true);
		}
		public static void ReduceFontSize(Control cntrl, float changeBy)
		{
			// Any exception from building the new Font is swallowed, so the control keeps its old
			// font.
			try{cntrl.Font = new System.Drawing.Font(cntrl.Font.Name, cntrl.Font.Size/changeBy, cntrl.Font.Style);}
			catch(Exception){};
		}

		public static void ReduceFontSize(Control cntrl, float changeBy, bool applyToChild)
		{
			ReduceFontSize(cntrl, changeBy);
			if(applyToChild)
				foreach(Control c in cntrl.Controls)
					ReduceFontSize(c, changeBy, true);
		}

		public static void AdjustFormScale(Form form, float dpiDesignedFor)
		{
			if(ShellStuff.IsPlatformSmartPhone() && form.AutoScaleDimensions.Width != dpiDesignedFor)
			{	//high-res & phone -> the next is scale down
				float		scale;

				// Scale is the current auto-scale width relative to 96; for example, 192 gives 2.
				scale = form.AutoScaleDimensions.Width / 96;

				form.SuspendLayout();

				// Both dimensions are multiplied by scale, so 192x192 becomes 384x384 before
				// PerformAutoScale runs.
				form.AutoScaleDimensions = 
					new System.Drawing.SizeF(
						form.AutoScaleDimensions.Width * scale,
						form.AutoScaleDimensions.Height * scale);

				form.PerformAutoScale();

				// A scale above 1 is softened to 1+(scale-1)*3/5 before dividing. Scale 2 gives a
				// divisor of 1.6, so a 10pt font becomes 6.25pt. A scale of 1 or less is used as
				// is.
				CtrlsUtils.ReduceFontSize(form, scale > 1 ? 1 + (scale-1) * 3 / 5 : scale, true);

				form.ResumeLayout(true);
			}
		}

		public static void AdjustFormStateAndPos(Form f)
		{
			f.SuspendLayout();

			int		screenWidth		= ShellStuff.GetSystemMetrics(ShellStuff.SM_CXSCREEN);
			int		screenHeight	= ShellStuff.GetSystemMetrics(ShellStuff.SM_CYSCREEN);

			// Centers the form on the screen. A form larger than the screen gets negative offsets
			// and is then maximized.
			f.Left	= (screenWidth - f.Size.Width)/2;
			f.Top	= (screenHeight - f.Size.Height)/2;

			if(screenWidth < f.Size.Width || screenHeight < f.Size.Height)
				f.WindowState = FormWindowState.Maximized;

			f.ResumeLayout();
		}

		public static void AlignControl(Control c, int targetWidth, int targetHeight,
			double LeftRightSpacingRatio, double TopButtomSpacingRatio)
		{
			c.SuspendLayout();

			// Splits the free space so that the left gap is to the right gap as the ratio is to 1.
			// Width 100 in a target of 200 with ratio 1 gives Left 50. Left is not clamped, so a
			// control wider than the target gets a negative Left.
			c.Left = (int)Math.Round(LeftRightSpacingRatio
				* (targetWidth - c.Width) / (1+LeftRightSpacingRatio));

			// Top is clamped at 0. With ratio 0.7 and 300 free pixels, Top = round(210/1.7) = 124.
			c.Top = (int)Math.Max(0, Math.Round(TopButtomSpacingRatio
				* (targetHeight - c.Height) / (1 + TopButtomSpacingRatio)));
			c.ResumeLayout();
		}
		public static void AlignControl(Control c,
			double LeftRightSpacingRatio, double TopButtomSpacingRatio)
		{
			// Reads the parent's size, so c.Parent must be set.
			AlignControl(c, c.Parent.Width, c.Parent.Height, LeftRightSpacingRatio, TopButtomSpacingRatio);
		}

		public static void AlignControl(Control c, int targetWidth, int targetHeight)
		{
			// Defaults center the control horizontally and make the top gap 0.7 times the bottom
			// gap.
			AlignControl(c, targetWidth, targetHeight, 1, 0.7);
		}

		public static void AlignControl(Control c)
		{
			AlignControl(c, 1, 0.7);
		}
	}
}
