/*
 * A thin bar, docked to an edge of its parent, that resizes the parent when dragged with the left
 * mouse button. MouseDown records the grab point and sets IsDragging. MouseMove turns the
 * pointer's offset from that point into a new parent height or width. MouseUp or losing focus ends
 * the drag. The paint colour depends on IsDragging, so each change of it invalidates.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarroTo.Controls
{
	public class Spliter : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private bool IsDragging=false;
		private int ldX;
		private int ldY;
		private Color propBackColorHandled=SystemColors.ActiveCaption;
		/// <summary>
		/// Limits for the parent's size in the dragged direction; MinParentSize and MaxParentSize
		/// return them through GraphUtils.GetScaledPixels.
		/// </summary>
		private int propMinParentSizeUnscaled=10;
		private int propMaxParentSize=160;

		public Spliter()
		{
			InitializeComponent();
			TabStop=false;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing&&components!=null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions=new System.Drawing.SizeF(96F,96F);
			this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Dpi;
			this.Name="Spliter";
			this.Size=new System.Drawing.Size(150,5);
			this.LostFocus+=new System.EventHandler(this.Spliter_LostFocus);
			this.MouseDown+=new System.Windows.Forms.MouseEventHandler(this.Spliter_MouseDown);
			this.MouseMove+=new System.Windows.Forms.MouseEventHandler(this.Spliter_MouseMove);
			this.MouseUp+=new System.Windows.Forms.MouseEventHandler(this.Spliter_MouseUp);
			this.ResumeLayout(false);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
		public Color BackColorHandled
		{
			get
			{
				return propBackColorHandled;
			}
			set
			{
				propBackColorHandled=value;
				Invalidate();
			}
		}


		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
		public int MaxParentSizeUnscaled
		{
			get
			{
				return propMaxParentSize;
			}
			set
			{
				propMaxParentSize=value;
			}
		}
		public int MaxParentSize
		{
			get
			{
				return GraphUtils.GetScaledPixels(propMaxParentSize);
			}
		}
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
		public int MinParentSizeUnscaled
		{
			get
			{
				return propMinParentSizeUnscaled;
			}
			set
			{
				propMinParentSizeUnscaled=value;
			}
		}
		public int MinParentSize
		{
			get
			{
				return GraphUtils.GetScaledPixels(propMinParentSizeUnscaled);
			}
		}

		private Color PaintColor()
		{
			if(!IsDragging)
				return BackColor;
			else
				return propBackColorHandled;
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			e.Graphics.Clear(PaintColor());
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Pen p1=new Pen(GraphUtils.GetMixedColor(Color.WhiteSmoke,PaintColor(),0.0,3.0,2.0));
			Pen p2=new Pen(GraphUtils.GetMixedColor(Color.Gray,PaintColor(),0.0,3.0,2.0));
			// With Top or Bottom docking, short grip marks, each a dark line then a light one, are
			// drawn every 4 pixels across the width; any other docking draws the same marks down
			// the height.
			if(Dock==DockStyle.Top||Dock==DockStyle.Bottom)
			{
				int X1=Width;
				int Y1=(Height-2)/2;
				int Y2=Y1+2;
				for(int i=3;i<X1;i+=4)
				{
					e.Graphics.DrawLine(p2,i,Y1,i,Y2);
					e.Graphics.DrawLine(p1,i+1,Y1,i+1,Y2);
				}
			}
			else
			{
				int Y1=Height;
				int X1=(Width-2)/2;
				int X2=X1+1;
				for(int i=3;i<Y1;i+=4)
				{
					e.Graphics.DrawLine(p2,X1,i,X2,i);
					e.Graphics.DrawLine(p1,X1,i+1,X2,i+1);
				}
			}
			p1.Dispose();
			p2.Dispose();
		}

		private void Spliter_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(IsDragging)
			{
				int i;
				switch(Dock)
				{
					case DockStyle.Top:
					case DockStyle.Bottom:
						// The bar moves with the parent edge it sits on, so the offset from the
						// grab point is the growth for this move. Docked at the top, moving up
						// grows the parent: ldY 2 and e.Y -8 add 10 pixels. The result is clamped
						// to MinParentSize, then MaxParentSize, then the grandparent's client
						// height.
						i=Parent.ClientSize.Height;
						if(Dock==DockStyle.Top)
							i+=ldY-e.Y;
						else
							i-=ldY-e.Y;
						if(i<MinParentSize)
							i=MinParentSize;
						if(i>MaxParentSize)
							i=MaxParentSize;
						if(i>Parent.Parent.ClientSize.Height)
							i=Parent.Parent.ClientSize.Height;
						Parent.Height=i;
						break;
					case DockStyle.Left:
					case DockStyle.Right:
						i=Parent.ClientSize.Width;
						if(Dock==DockStyle.Left)
							i+=ldX-e.X;
						else
							i-=ldX-e.X;
						if(i<MinParentSize)
							i=MinParentSize;
						if(i>MaxParentSize)
							i=MaxParentSize;
						if(i>Parent.Parent.ClientSize.Width)
							i=Parent.Parent.ClientSize.Width;
						Parent.Width=i;
						break;
				}
			}
		}

		private void Spliter_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button==MouseButtons.Left)
			{
				IsDragging=true;
				ldX=e.X;
				ldY=e.Y;
				// Taking focus lets Spliter_LostFocus end the drag if focus moves elsewhere before
				// MouseUp.
				Focus();
				Invalidate();
			}
		}

		private void Spliter_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(IsDragging)
			{
				IsDragging=false;
				Invalidate();
			}
		}

		private void Spliter_LostFocus(object sender, System.EventArgs e)
		{
			if(IsDragging)
			{
				IsDragging=false;
				Invalidate();
			}
		}
	}
}
