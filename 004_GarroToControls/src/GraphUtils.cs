using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace GarroTo.Controls
{
	/// <summary>
	/// Some service functions to support graphics manipulations
	/// </summary>
	public class GraphUtils
	{
		// scale factor for pixels based systems. determines how many physical pixels is one user pixel size
		public static int PixelsScaleFactor = 1;  

		/// <summary>
		/// scales up specified integer pixels value using pixels scale factor
		/// </summary>
		/// <param name="pxUnscaled"></param>
		/// <returns></returns>
		public static int GetScaledPixels(int pxUnscaled)
		{
			return pxUnscaled * PixelsScaleFactor;
		}


		/// <summary>
		/// Calculates color which resides on linear scale between two input colors (minColor and maxColor)
		/// and corresponds to given intermediate value (mixedVal) which resides on linear scale between min and max values (minVal and maxVal).
		/// </summary>
		/// <param name="minColor">lower scale color</param>
		/// <param name="maxColor">upper scale color</param>
		/// <param name="minVal">lower scale value</param>
		/// <param name="maxVal">upper scale value</param>
		/// <param name="mixedVal">intermediate value corresponding to intermediate color</param>
		/// <returns>intermediate color</returns>
		public static Color GetMixedColor(Color minColor, Color maxColor, double minVal, double maxVal, double mixedVal)
		{
			if (mixedVal <= minVal) {
				return minColor;
			}
			else if (mixedVal >= maxVal) {
				return maxColor;
			}

			double coefficient = (mixedVal - minVal) / (maxVal - minVal);
			int iR = minColor.R + Convert.ToInt32(Math.Round((maxColor.R - minColor.R) * coefficient));
			int iG = minColor.G + Convert.ToInt32(Math.Round((maxColor.G - minColor.G) * coefficient));
			int iB = minColor.B + Convert.ToInt32(Math.Round((maxColor.B - minColor.B) * coefficient));

			return Color.FromArgb(iR, iG, iB);
		}

		/// <summary>
		/// mix(blend, transp) two colors (50% each)
		/// </summary>
		/// <param name="Clr1">first color to mix</param>
		/// <param name="Clr2">second color to mix</param>
		/// <returns>resulting mixed, blended color</returns>
		public static Color GetHalfMixedColor(Color Clr1, Color Clr2)
		{
			return Color.FromArgb((Clr1.R + Clr2.R) / 2, (Clr1.G + Clr2.G) / 2, (Clr1.B + Clr2.B) / 2);
		}



		/// <summary>
		/// Draws opaque image on destination bitmap with background index 0 as transparent
		/// </summary>
		/// <param name="bmpSrc"></param>
		/// <param name="bmpDest"></param>
		/// <param name="dstX"></param>
		/// <param name="dstY"></param>
		/// <param name="apply50PercentsAlfa"></param>
		public static void DrawTranspImage(Bitmap bmpSrc, Bitmap bmpDest, int dstX, int dstY, bool apply50PercentsAlfa)
		{
			int srcX = 0;
			int srcY = 0;
			int w = bmpSrc.Width;
			int h = bmpSrc.Height;
			if (dstX < 0) {
				srcX = -dstX;
				w += dstX;
				dstX = 0;
			}
			if (dstY < 0) {
				srcY = -dstY;
				dstY = 0;
			}
			if (dstX + w > bmpDest.Width) {
				w = bmpDest.Width - dstX;
			}
			if (dstY + h > bmpDest.Height) {
				h = bmpDest.Height - dstY;
			}
			if (w <= 0 || h <= 0) {
				return;
			}
			System.Drawing.Imaging.BitmapData inpData = bmpSrc.LockBits(new Rectangle(0, 0, bmpSrc.Width, bmpSrc.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
			System.Drawing.Imaging.BitmapData outData = bmpDest.LockBits(new Rectangle(0, 0, bmpDest.Width, bmpDest.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppRgb);

			int imSize = inpData.Stride * inpData.Height;
			int imSize4 = imSize / 4;
			int[] inpBuff = new int[imSize4];
			Marshal.Copy(inpData.Scan0, inpBuff, 0, imSize4);
			int outSize = outData.Stride * outData.Height;
			int outSize4 = outSize / 4;
			int[] outBuff = new int[outSize4];
			Marshal.Copy(outData.Scan0, outBuff, 0, outSize4);


			int inpStride4 = inpData.Stride / 4;
			int outStride4 = outData.Stride / 4;

			// suppose first pixel as background pixel index
			int backPixel = inpBuff[0];

			int srcP = (srcY) * inpStride4 + srcX;
			int dstP = (dstY * outStride4) + dstX;

			while (srcP < imSize4 && h > 0) {
				int curW = w;
				int p = srcP;
				int d = dstP;
				while (curW > 0) {
					if (inpBuff[p] != backPixel) {
						if (apply50PercentsAlfa) {
							outBuff[d] = ((inpBuff[p] >> 1) & 0x7F7F7F) + ((outBuff[d] >> 1) & 0x7F7F7F);
						}
						else {
							outBuff[d] = inpBuff[p];
						}
					}
					curW--;
					p++;
					d++;
				}
				srcP += inpStride4;
				dstP += outStride4;
				h--;
			}

			Marshal.Copy(outBuff, 0, outData.Scan0, outSize4);
			bmpDest.UnlockBits(outData);
			bmpSrc.UnlockBits(inpData);
		}


		/// <summary>
		/// Calculates height of text block formatted by width.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="font"></param>
		/// <param name="width"></param>
		/// <returns></returns>
		public static int CalcTextHeight(string text, Font font, int width)
		{
			Bitmap bmp = new Bitmap(16, 16);
			Graphics g = Graphics.FromImage(bmp);
			string s = "";
			string s2 = "";
			string[] array = text.Split(new Char[] {' '});
			for (int i = 0; i < array.Length; i++) {
				string s1 = ((s2 != "")? s2 + " " : "") + array[i];
				SizeF sz = g.MeasureString(s1, font);
				if (sz.Width > width) {
					if (s != "") {
						s = s + "\n" + s2;
					}
					else {
						s = s2;
					}
					s2 = array[i];
				}
				else {
					s2 = s1;
				}
			}
			if (s2 != "") {
				if (s != "") {
					s = s + "\n" + s2;
				}
				else {
					s = s2;
				}
			}
			int height = (int) g.MeasureString(s, font).Height + 1;
			g.Dispose();
			bmp.Dispose();
			return height;
		}
	}
}
