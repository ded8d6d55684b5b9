/*
 * A button-like control that draws itself entirely into an off-screen bitmap on each Paint. It
 * draws a tiled background image, an optional icon above centred text, and a border of BorderSize
 * nested rectangles. Text and border use a colour chosen from Enabled and Focused. The default
 * background is loaded once from the assembly's resources and shared by every instance. A
 * background too small to tile falls back to a BackColor fill.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

namespace GarroTo.Controls
{
	public class Thumb : System.Windows.Forms.UserControl
	{
		private string strButtonText="";
		private Bitmap ImgButton=null;
		private Bitmap ImgButtonBig=null;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Shared by all instances and loaded by the first GetBGBitmap call.
		/// </summary>
		private static Bitmap ImgBack=null;
		/// <summary>
		/// The image getters return this instead of null, and a 1x1 bitmap given to their setters
		/// is stored as no image.
		/// </summary>
		private static Bitmap BMPempty=new Bitmap(1,1);
		private int borderSize=1;

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
		public Bitmap ButtonImg
		{
			get
			{
				if(ImgButton==null)
					return BMPempty;
				return ImgButton;
			}
			set
			{
				if(value==null||value.Width>1||value.Height>1)
					ImgButton=value;
				else
					ImgButton=null;
				Invalidate();
			}
		}


		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
		public Bitmap ButtonImgBig
		{
			get
			{
				if(ImgButtonBig==null)
					return BMPempty;
				return ImgButtonBig;
			}
			set
			{
				if(value==null||value.Width>1||value.Height>1)
					ImgButtonBig=value;
				else
					ImgButtonBig=null;
				Invalidate();
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
		public string ButtonTxt
		{
			get
			{
				return strButtonText;
			}
			set
			{
				if(strButtonText!=value)
				{
					strButtonText=value;
					Invalidate();
				}
			}
		}

		public override string Text
		{
			get
			{
				return ButtonTxt;
			}
			set
			{
				ButtonTxt=value;
			}
		}

		public int BorderSize
		{
			get
			{
				return borderSize;
			}
			set
			{
				borderSize=value;
				Invalidate();
			}
		}

		public Thumb()
		{
			InitializeComponent();
		}

		protected virtual Bitmap GetBGBitmap()
		{
			if(ImgBack==null)
			{
				ResourceManager MyImages=new ResourceManager(
					"GarroTo.Controls.Thumbs",
					System.Reflection.Assembly.GetExecutingAssembly());
				ImgBack=(Bitmap)MyImages.GetObject("thumbBGSepia");
			}
			return ImgBack;
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// do nothing
		}

		private void Thumb_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Bitmap BMP=new Bitmap(Width,Height);
			Graphics g=Graphics.FromImage(BMP);
			int tw=Width;
			int th=Height;
			Color clr;
			if(Enabled)
			{
				if(Focused)
					clr=ForeColor;
				else
					clr=GraphUtils.GetMixedColor(BackColor,ForeColor,0.0,5.0,4.0);
			}
			else // disabled ?
				clr=GraphUtils.GetMixedColor(BackColor,ForeColor,0.0,3.0,1.0);
			Bitmap BMPbg=GetBGBitmap();
			int xbg=BMPbg.Width;
			int ybg=BMPbg.Height;
			if(xbg>1&&ybg>1&&th>0&&tw>0)
			{
				Rectangle RCbg=new Rectangle(0,0,xbg,ybg);
				Rectangle RCtemp=new Rectangle(0,0,xbg,th);
				// Each tile keeps the image's width and is stretched to the control's height, and
				// the last tile is cropped. Example: width 250 with a 100-pixel image draws tiles
				// at 0, 100 and 200, the last 50 wide.
				for(int X=0;X<tw;X+=xbg)
				{
					RCtemp.X=X;
					if(RCtemp.X+xbg>tw)
					{
						RCtemp.Width=tw-RCtemp.X;
						RCbg.Width=RCtemp.Width;
					}
					g.DrawImage(BMPbg,RCtemp,RCbg,GraphicsUnit.Pixel);
				}
			}
			else
				g.Clear(BackColor);
			SizeF ssz=e.Graphics.MeasureString(ButtonTxt,Font);
			Bitmap bmp=ImgButton;
			int y=0;
			// The big image is used when there is no small one, or when it fits above the text
			// with 4 pixels to spare: height 60, text 13 and image 40 give 57 <= 60.
			if(ImgButtonBig!=null)
				if(bmp==null||ImgButtonBig.Height+(4+ssz.Height)<=Height)
					bmp=ImgButtonBig;
			if(bmp!=null)
			{
				y=bmp.Height;
				GraphUtils.DrawTranspImage(bmp,BMP,(Width-2-bmp.Width)/2+1,
					(Height-2-bmp.Height-(int)ssz.Height)/2+1,!Enabled);
			}
			Brush b=new SolidBrush(clr);
			// Text sits below the image, with image and text centred as one block; without an
			// image y is 0 and the text is simply centred.
			g.DrawString(ButtonTxt,Font,b,(Width-ssz.Width+1)/2,(Height-ssz.Height-y)/2+y);
			Pen drawPen=new Pen(clr);
			for(int i=0;i<borderSize;i++)
				g.DrawRectangle(drawPen,i,i,Width-1-2*i,Height-1-2*i);
			e.Graphics.DrawImage(BMP,0,0);
			drawPen.Dispose();
			b.Dispose();
			g.Dispose();
			BMP.Dispose();
		}

		private void Thumb_EnabledChanged(object sender, System.EventArgs e)
		{
			Invalidate();
		}

		private void Thumb_Resize(object sender, System.EventArgs e)
		{
			Invalidate();
		}

		/// <summary>
		/// Images assigned to ButtonImg and ButtonImgBig are disposed with the control; the shared
		/// background is not.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components!=null)
					components.Dispose();
				if(ImgButton!=null)
					ImgButton.Dispose();
				if(ImgButtonBig!=null)
					ImgButtonBig.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions=new System.Drawing.SizeF(96F,96F);
			this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Dpi;
			this.Name="Thumb";
			this.Size=new System.Drawing.Size(116,28);
			this.Resize+=new System.EventHandler(this.Thumb_Resize);
			this.Paint+=new System.Windows.Forms.PaintEventHandler(this.Thumb_Paint);
			this.EnabledChanged+=new System.EventHandler(this.Thumb_EnabledChanged);
			this.ResumeLayout(false);
		}
	}
}
