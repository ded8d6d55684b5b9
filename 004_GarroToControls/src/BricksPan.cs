/*
 * Lays out a panel's child controls, called bricks, in a grid that fills its client area. It picks
 * a column and row count that keeps each brick's width-to-height ratio near OptWHRatio, then
 * resizes the bricks' fonts and repaints them. Brick order lives in Layout: XLoadControls fills it
 * once from the existing children, and AddBrick, RemoveBrick and EndDragging change it.
 * PerformArrange turns that order into positions, row by row. ArrangeSuspenders starts at 1, so
 * nothing is arranged until the first OnPaint releases it. InfoBrick children drive a drag through
 * StartDragging, PerformDragging and EndDragging, in that order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Resources;

namespace GarroTo.Controls
{
	public class BricksPan: Panel
	{
		private IContainer components;
		/// <summary>
		/// Set by the first OnPaint; from then on SkipKidsArrangeUntilPainted only stores its value
		/// and no longer touches the suspension count.
		/// </summary>
		private bool PaintedOnce=false;
		/// <summary>
		/// SetBricksFonts sets this to true when it sized the value font against a doubled height
		/// limit.
		/// </summary>
		internal bool ApplySmoothing=false;

		// suspend relayfouts before first paint
		private bool propSkipKidsArrangeUntilPainted=true;

		private bool propAllowDragging=false;
		private bool propSmoothing=false;
		private bool propHalfColored=false;
		/// <summary>
		/// Brick being dragged, or null; the X/Y fields are the grabbed point inside that brick, in
		/// the brick's own coordinates.
		/// </summary>
		private InfoBrick draggedInfoBrick=null;
		private int draggedInfoBrickX;
		private int draggedInfoBrickY;

		/// <summary>
		/// Nesting count of SuspendArrange calls; PerformArrange does nothing while it is above
		/// zero. The initial 1 is the hold released by the first paint, or by turning
		/// SkipKidsArrangeUntilPainted off before it.
		/// </summary>
		private int ArrangeSuspenders=1;
		/// <summary>
		/// Grid and brick sizes computed by PerformArrange; Cols is also the divisor used by
		/// GetBrickRow and GetBrickCol.
		/// </summary>
		internal int Cols=1;
		internal int Rows=1;
		public int BrickWidth=1;
		public int BrickHeight=1;
		internal int FocusMarkerSize=5;

		/// <summary>
		/// The fnt* fonts are the ones the user set. The propFnt* fonts are working copies that
		/// SetBricksFonts resizes for the current brick size, and only those copies are disposed
		/// when replaced.
		/// </summary>
		private Font fntTitle=new Font(FontFamily.GenericSansSerif,7.0f,FontStyle.Regular);
		private Font fntValue=new Font(FontFamily.GenericSansSerif,12.0f,FontStyle.Regular);
		private Font fntMesureUnit=new Font(FontFamily.GenericSansSerif,8.0f,FontStyle.Regular);
		private int propBricksSpacing=1;
		private BrickValAlignment propBricksValuesAlignment=BrickValAlignment.Center;
		private double propOptWHRatio=1.5;
		private double propMinWHRatio=1.0;
		private double propMaxWHRatio=2.0;
		internal Font propFntTitle=new Font(FontFamily.GenericSansSerif,7.0f,FontStyle.Regular);
		internal Font propFntValue=new Font(FontFamily.GenericSansSerif,12.0f,FontStyle.Regular);
		internal Font propFntMesureUnit=new Font(FontFamily.GenericSansSerif,8.0f,FontStyle.Regular);
		private Color propClrBrickTitle=SystemColors.WindowText;
		private Color propClrBrickValue=SystemColors.WindowText;
		private Color propClrBrickOddBack=SystemColors.Window;
		private Color propClrBrickEvenBack=SystemColors.Window;
		private Color propClrAlarmFace=Color.Yellow;
		private Color propClrAlarmBack=Color.Red;
		private Color propClrFocusMarker=Color.FromArgb(32,255,64);
		private object LockObj=new object();
		/// <summary>
		/// Brick order, row-major, so index = row * Cols + column. It can differ from Controls
		/// order, which BringToFront changes during dragging.
		/// </summary>
		private Collection<Control> Layout=new Collection<Control>();
		private bool XLoaded=false;

		public BricksPan()
		{
			InitializeComponent();
			PerformArrange();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing&&components!=null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components=new System.ComponentModel.Container();
		}

		public int BricksCount
		{
			get
			{
				return Layout.Count;
			}
		}


		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
		public bool SkipKidsArrangeUntilPainted
		{
			get
			{
				return propSkipKidsArrangeUntilPainted;
			}
			set
			{
				if(propSkipKidsArrangeUntilPainted==value)
					return;
				// Before the first paint the flag maps directly onto the suspension count.
				if(!PaintedOnce)
				{
					if(value)
						SuspendArrange();
					else
						ResumeArrange();
				}
				propSkipKidsArrangeUntilPainted=value;
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
		public bool AllowDragging
		{
			get
			{
				return propAllowDragging;
			}
			set
			{
				propAllowDragging=value;
				// Turning dragging off drops any brick in flight, and the rearrange that follows
				// returns it to its cell.
				if(!propAllowDragging)
					CancelDragging();
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
		public int BricksSpacing
		{
			get
			{
				return propBricksSpacing;
			}
			set
			{
				propBricksSpacing=value;
				PerformArrange();
			}
		}

		public BrickValAlignment BricksValuesAlignment
		{
			get
			{
				return propBricksValuesAlignment;
			}
			set
			{
				propBricksValuesAlignment=value;
				InvalidateAll();
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
		public double OptWHRatio
		{
			get
			{
				return propOptWHRatio;
			}
			set
			{
				propOptWHRatio=value;
				PerformArrange();
			}
		}


		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
		public double MinWHRatio
		{
			get
			{
				return propMinWHRatio;
			}
			set
			{
				propMinWHRatio=value;
				PerformArrange();
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
		public double MaxWHRatio
		{
			get
			{
				return propMaxWHRatio;
			}
			set
			{
				propMaxWHRatio=value;
				PerformArrange();
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
		public bool Smoothing
		{
			get
			{
				return propSmoothing;
			}
			set
			{
				propSmoothing=value;
				PerformArrange();
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
		public Font FntTitle
		{
			get
			{
				return fntTitle;
			}
			set
			{
				fntTitle=value;
				propFntTitle=value;
				PerformArrange();
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
		public Font FntValue
		{
			get
			{
				return fntValue;
			}
			set
			{
				fntValue=value;
				propFntValue=value;
				PerformArrange();
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
		public Font FntMesureUnit
		{
			get
			{
				return fntMesureUnit;
			}
			set
			{
				fntMesureUnit=value;
				propFntMesureUnit=value;
				PerformArrange();
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
		public Color ClrBrickTitle
		{
			get
			{
				return propClrBrickTitle;
			}
			set
			{
				propClrBrickTitle=value;
				InvalidateAll();
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
		public Color ClrBrickValue
		{
			get
			{
				return propClrBrickValue;
			}
			set
			{
				propClrBrickValue=value;
				InvalidateAll();
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
		public Color ClrBrickOddBack
		{
			get
			{
				return propClrBrickOddBack;
			}
			set
			{
				propClrBrickOddBack=value;
				InvalidateAll();
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
		public Color ClrBrickEvenBack
		{
			get
			{
				return propClrBrickEvenBack;
			}
			set
			{
				propClrBrickEvenBack=value;
				InvalidateAll();
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
		public Color ClrAlarmFace
		{
			get
			{
				return propClrAlarmFace;
			}
			set
			{
				propClrAlarmFace=value;
				InvalidateAll();
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
		public Color ClrAlarmBack
		{
			get
			{
				return propClrAlarmBack;
			}
			set
			{
				propClrAlarmBack=value;
				InvalidateAll();
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
		public Color ClrFocusMarker
		{
			get
			{
				return propClrFocusMarker;
			}
			set
			{
				propClrFocusMarker=value;
				InvalidateAll();
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
		public bool HalfColored
		{
			get
			{
				return propHalfColored;
			}
			set
			{
				propHalfColored=value;
				InvalidateAll();
			}
		}

		private void XLoadControls()
		{
			// The flag is checked again inside the lock so that two callers don't both copy the
			// children. Copying runs in reverse Controls order, so the last child in Controls
			// becomes brick 0.
			if(!XLoaded)
			lock(LockObj)
			{
				if(XLoaded)
					return;
				for(int i=Controls.Count-1;i>=0;i--)
					Layout.Add(Controls[i]);
				XLoaded=true;
			}
		}

		/// <summary>
		/// Inserts C at Pos, from 0 to BricksCount, in the brick order and rearranges. Any drag is
		/// cancelled first because the grid is about to change.
		/// </summary>
		public void AddBrick(Control C,int Pos)
		{
			XLoadControls();
			SuspendLayout();
			CancelDragging();
			lock(LockObj)
			{
				Controls.Add(C);
				Layout.Insert(Pos,C);
			}
			PerformArrange();
			ResumeLayout();
		}

		public void AddBrick(Control C)
		{
			XLoadControls();
			// Loading first makes Layout.Count include children that were present before the first
			// call, so C goes after them.
			AddBrick(C,Layout.Count);
		}

		public void RemoveBrick(Control C)
		{
			XLoadControls();
			SuspendLayout();
			CancelDragging();
			lock(LockObj)
			{
				Controls.Remove(C);
				Layout.Remove(C);
			}
			PerformArrange();
			ResumeLayout();
		}

		public void RemoveAllBricks()
		{
			XLoadControls();
			SuspendLayout();
			// Holding the arrangement makes each RemoveBrick skip its own PerformArrange.
			SuspendArrange();
			for(int i=Layout.Count-1;i>=0;i--)
				RemoveBrick(Layout[i]);
			ResumeArrange();
			ResumeLayout();
		}

		public Control GetBrickAt(int index)
		{
			return Layout[index];
		}
		public int FindBrick(Control brick)
		{
			return Layout.IndexOf(brick);
		}

		/// <summary>
		/// Maps a grid cell to a brick index, clamping cells past the end of a partial last row to
		/// the last brick. Example: 5 bricks, Cols 3, Rows 2; cell (2,1) gives min(4, 5) = 4.
		/// </summary>
		public int GetBrickIndex(int Col,int Row)
		{
			if(Layout.Count==0||Col>=Cols||Col<0||Row>=Rows||Row<0)
				throw new Exception("Invalid arguments - out of grid");
			return Math.Min(Layout.Count-1,Row*Cols+Col);
		}
		/// <summary>
		/// Inverse of GetBrickIndex; with Cols 3, index 4 gives row 1 and column 1.
		/// </summary>
		public int GetBrickRow(int brickIndex)
		{
			return brickIndex/Cols;
		}
		public int GetBrickCol(int brickIndex)
		{
			return brickIndex-GetBrickRow(brickIndex)*Cols;
		}

		public void SuspendArrange()
		{
			ArrangeSuspenders++;
		}
		/// <summary>
		/// With arrangeNow false the caller releases its hold without a second arrange, as
		/// PerformArrange itself does.
		/// </summary>
		public void ResumeArrange(bool arrangeNow)
		{
			ArrangeSuspenders--;
			if(ArrangeSuspenders<0)
				throw new Exception("BricksPan: ResumeArrange without SuspendArrange");
			if(arrangeNow&&ArrangeSuspenders==0) PerformArrange();
		}
		public void ResumeArrange()
		{
			ResumeArrange(true);
		}

		/// <summary>
		/// User started dragging:
		/// if dragging allowed
		/// brick is brought to front
		/// supplys coordinates of brick's point that was initially grabbed
		/// </summary>
		internal void StartDragging(InfoBrick ib,int handlingX,int handlingY)
		{
			if(propAllowDragging)
			{
				// Dropping an earlier drag also rearranges. BringToFront keeps the lifted brick
				// painted above its neighbours while it moves.
				CancelDragging();
				lock(LockObj)
				{
					ib.BringToFront();
					draggedInfoBrick=ib;
					draggedInfoBrickX=handlingX;
					draggedInfoBrickY=handlingY;
				}
			}
		}
		internal void CancelDragging()
		{
			if(draggedInfoBrick!=null)
			{
				lock(LockObj)
				{
					draggedInfoBrick=null;
				}
				// Returns every brick to its cell; this is skipped while arrangement is suspended.
				PerformArrange();
			}
		}
		internal void CancelDragging(InfoBrick ib)
		{
			if(ib==draggedInfoBrick)
				CancelDragging();
		}
		internal void EndDragging(InfoBrick ib)
		{
			// A release from any brick other than the dragged one abandons the drag without
			// reordering.
			if(ib!=draggedInfoBrick)
			{ // invalid order
				CancelDragging();
				return;
			}
			// Suspending stops CancelDragging from snapping the brick back before its position is
			// read and the new order computed; the final ResumeArrange then arranges once.
			SuspendArrange();
			Control brickLifted=draggedInfoBrick;
			int LiftedBrickIndex=Layout.IndexOf(brickLifted); // where was it
			// Where the grabbed point of the brick now lies, in panel coordinates.
			int checkedX=draggedInfoBrick.Left+draggedInfoBrickX;
			int checkedY=draggedInfoBrick.Top+draggedInfoBrickY;
			CancelDragging(); // remember values
			lock(LockObj)
			{

				int target=LiftedBrickIndex;
				// The target is the first other brick whose bounds contain that point; if none
				// does, the brick keeps its index.
				foreach(Control C in Controls)
				{
					int n=Layout.IndexOf(C);
					if(n==LiftedBrickIndex)
						continue;
					if(checkedX>=C.Left&&checkedX<=C.Left+C.Width-1
						&&checkedY>=C.Top&&checkedY<=C.Top+C.Height-1)
					{
						target=n;
						break;
					}
				}

				int cur=LiftedBrickIndex;
				int cc=GetBrickCol(cur); // current position
				int rc=GetBrickRow(cur);
				int ct=GetBrickCol(target);
				int tr=GetBrickRow(target);
				// Walks the lifted brick one cell at a time, rows first and then columns, swapping
				// it with the brick in each cell it enters, so the bricks along the path shift
				// back one place. With Cols 3, moving from 0 to 4 goes to index 3 (row 1), then to
				// index 4 (column 1).
				while(cur!=target)
				{
					if(rc!=tr)
					{
						if(tr>rc)
							rc++;
						else
							rc--;
					}
					else if(ct>cc)
						cc++;
					else
						cc--;
					int nex=GetBrickIndex(cc,rc);
					if(nex!=cur)
					{
						Control C=Layout[nex];
						// Both bricks are removed and the lower index is filled first, so after
						// the two inserts the lifted brick sits at nex and C at cur.
						Layout.Remove(brickLifted);
						Layout.Remove(C);
						if(nex<cur)
						{
							Layout.Insert(nex,brickLifted);
							Layout.Insert(cur,C);
						}
						else
						{
							Layout.Insert(cur,C);
							Layout.Insert(nex,brickLifted);
						}
						cur=nex;
					}

				}
			}
			ResumeArrange();
		}

		internal void PerformDragging(InfoBrick ib,int X,int Y)
		{
			// A move reported by a different brick ends the current drag.
			if(draggedInfoBrick!=ib)
			{
				if(draggedInfoBrick!=null)
					CancelDragging();
				return;
			}
			// Moving by the mouse's offset from the grabbed point keeps that point under the
			// cursor. Example: grabbed at (10,5) with the mouse now at (14,3) moves the brick 4
			// right and 2 up.
			ib.SuspendLayout();
			ib.Left+=X-draggedInfoBrickX;
			ib.Top+=Y-draggedInfoBrickY;
			ib.ResumeLayout();
		}

		private void InvalidateAll()
		{
			if(Controls.Count>0)
				foreach(Control C in Controls)
			{
				// Only exact InfoBrick instances are flagged for a full repaint; other children
				// are just invalidated.
				if(C.GetType()==typeof(InfoBrick))
					((InfoBrick)C).needFullRepaint=true;
				C.Invalidate();
			}
			Invalidate();
		}

		// internal use
		private void FindClosestFactSpan(out int Wanted, out int Assisted, int number,
			double PrefSpan,double MaxSpan,double MinSpan)
		{
			// Searches Wanted = 1, 2, 3 and so on; for each, it tries Assisted values from
			// round(Wanted/MaxSpan) downward while the grid still holds number. The pair leaving
			// the fewest empty cells wins. The search stops once Wanted * round(Wanted/MinSpan)
			// covers number.
			if(PrefSpan<1)
			{ // quasi-auto-rotate
				// A PrefSpan below 1 is solved as the reciprocal problem, with the outputs swapped
				// and Min/Max exchanged. Assisted is then recomputed as ceil(number/Wanted) so
				// that every brick gets a cell.
				FindClosestFactSpan(out Assisted,out Wanted,number,1/PrefSpan,1/MinSpan,1/MaxSpan);
				Assisted=((number-1)/Wanted)+1;
				return;
			}
			Wanted=number;
			Assisted=1; // assumed avail
			int optDSpan=0;
			int optAssisted=number;
			int curDSpan;
			double optSpan=MaxSpan/1000;
			int C2;
			for(;;)
			{
				// Worked example: 6 bricks in a 300x100 panel with the default ratios give
				// PrefSpan 2, MaxSpan 1.5 and MinSpan 3. Wanted 3 gives C = 2 and 3*2 = 6 with no
				// empty cell, so the result is 3 by 2. The loop ends at Wanted 5, where
				// 5*round(5/3) = 10 >= 6.
				optDSpan++;
				C2=(int)Math.Round(optDSpan/MinSpan);
				int C=(int)Math.Round(optDSpan/MaxSpan);
				if(optDSpan*C>=number)	// check closer to optimum
				{ // approved - can fit
					for(int i=C; optDSpan*i>=number; i--)
					{
						curDSpan=optDSpan*i-number;
						if(curDSpan<optAssisted)
						{
							optAssisted=curDSpan;
							Wanted=optDSpan;
							Assisted=i;
							optSpan=(double)Wanted/(double)Assisted;
						}
						else if(curDSpan==optAssisted
							&&Math.Abs(PrefSpan-optSpan)>Math.Abs(PrefSpan-(double)Wanted/(double)Assisted))
						{
							optAssisted=curDSpan;
							Wanted=optDSpan;
							Assisted=i;
							optSpan=(double)Wanted/(double)Assisted;
						}
					}
				}
				if(optDSpan*C2>=number) // won't see more
					break;
			}
			// A single row or column is normalised so that one side holds every brick.
			if(Wanted==1)
			{
				Assisted=number;
				return;
			}
			if(Assisted==1)
			{
				Wanted=number;
			}
		}
		private void SetBricksFonts()
		{
			SetBricksFonts(false);
		}
		/// <summary>
		/// Measures against a 1x1 bitmap's Graphics. The value font must fit allocY, which is 57%
		/// of BrickHeight, or of BrickWidth / OptWHRatio when bricks are narrower than that ratio.
		/// Mode doubles the limit.
		/// </summary>
		private void SetBricksFonts(bool mode)
		{
			ApplySmoothing=mode;
			Bitmap BMP=new Bitmap(1,1);
			Graphics T=Graphics.FromImage(BMP);
			float optFrac=0.57f;
			float allocY;
			if((double)BrickWidth/BrickHeight<propOptWHRatio)
				allocY=(float)(BrickWidth/propOptWHRatio);
			else
				allocY=BrickHeight;
			allocY*=optFrac;
			if(mode)
				allocY*=2;
			float fntsize=150;
			SizeF DrawnBlock;
			Font F; // a replaced font is disposed unless it is the one the user set
			do
			{
				// Coarse pass: each step cuts a third, so 150 becomes 100, then 66.7, then 44.4,
				// until the sample fits or the size reaches 8. Adding half afterwards returns to
				// the last size that was too big, and the next loop narrows in 5% steps.
				fntsize-=fntsize/3;
				F=propFntValue;
				propFntValue=new Font(propFntValue.Name,fntsize,propFntValue.Style);
				if(F!=fntValue) F.Dispose();
				DrawnBlock=T.MeasureString("ABCxyz",propFntValue);
			}
			while(fntsize>8&&DrawnBlock.Height>allocY);
			fntsize+=fntsize/2;
			do
			{
				fntsize-=fntsize/20;
				F=propFntValue;
				propFntValue=new Font(propFntValue.Name,fntsize,propFntValue.Style);
				if(F!=fntValue) F.Dispose();
				DrawnBlock=T.MeasureString("ABCxyz",propFntValue);
			}
			while(fntsize>8&&DrawnBlock.Height>allocY);
			// The title starts at 55% of the fitted value size and must fit 47% of allocY.
			fntsize*=0.55f;
			float heightT=allocY*0.47f;
			// With Smoothing on, a title limit under 10 pixels restarts the sizing once in doubled
			// mode; mode being true prevents a second restart.
			if(heightT<10&&propSmoothing&&!mode)
			{
				T.Dispose();
				BMP.Dispose();
				SetBricksFonts(true);
				return;
			}
			do
			{
				fntsize-=fntsize/20;
				F=propFntTitle;
				propFntTitle=new Font(propFntTitle.Name,fntsize,propFntTitle.Style);
				if(F!=fntTitle) F.Dispose();
				DrawnBlock=T.MeasureString("ABCxyz",propFntTitle);
			}
			while(fntsize>5&&DrawnBlock.Height>heightT);
			// The measure-unit font follows the title size, 5% larger, with no fitting of its own.
			F=propFntMesureUnit;
			propFntMesureUnit=new Font(propFntMesureUnit.Name,fntsize*1.05f,propFntMesureUnit.Style);
			if(F!=fntMesureUnit) F.Dispose();
			T.Dispose();
			BMP.Dispose();
		}

		private void PerformArrange()
		{
			// The test uses Controls rather than Layout, so children that are not loaded yet still
			// count.
			if(ArrangeSuspenders>0||this.Controls.Count==0)
				return;
			XLoadControls();
			// With under 4 pixels of area per brick, every brick is parked just off the left edge
			// instead of being laid out.
			if(Width*Height/4<Layout.Count)
			{
				foreach(Control C in Layout)
					C.Left=-C.Width;
				return;
			}
			SuspendLayout();
			SuspendArrange();
			CancelDragging();
			// Each value is the columns/rows quotient at which bricks would have the given ratio:
			// (Width/Height)/ratio. They reach FindClosestFactSpan as PrefSpan from OptWHRatio,
			// MaxSpan from MaxWHRatio and MinSpan from MinWHRatio.
			double minWHR=1/propOptWHRatio*Width/Height;
			double maxWHR=1/propMaxWHRatio*Width/Height;
			double prefWHR=1/propMinWHRatio*Width/Height;
			FindClosestFactSpan(out Cols,out Rows,Layout.Count,minWHR,maxWHR,prefWHR);
			// Spacing sits only between bricks, so each row's share is (Height + spacing)/Rows.
			// Example: Height 100, Rows 2, spacing 1 gives 101/2 - 1 = 49, and the last row takes
			// the remaining 100 - 50 = 50.
			BrickHeight=(Height+propBricksSpacing)/Rows-propBricksSpacing;
			BrickWidth=(Width+propBricksSpacing)/Cols-propBricksSpacing;
			FocusMarkerSize=BrickHeight/7;
			if(FocusMarkerSize<4)
				FocusMarkerSize=4;
			int layoutPosition=0;
			int y=0;
			int deltaY=BrickHeight;
			for(int row=0;row<Rows;row++)
			{
				if(row==Rows-1)
					deltaY=Height-y;
				int x=0;
				int deltaX=BrickWidth;
				for(int column=0;column<Cols;column++)
				{
					// The last column, and the last brick of a partial row, stretch to the right
					// edge so that integer rounding leaves no gap.
					if(column==Cols-1||layoutPosition==Layout.Count-1)
						deltaX=Width-x;
					Control C=Layout[layoutPosition];
					C.Top=y;
					C.Left=x;
					C.Width=deltaX;
					C.Height=deltaY;
					C.TabIndex=layoutPosition;
					if(layoutPosition==Layout.Count-1)
						break;
					x+=deltaX+propBricksSpacing;
					layoutPosition++;
				}
				y+=deltaY+propBricksSpacing;
			}
			SetBricksFonts();
			InvalidateAll();
			ResumeArrange(false); // kids arrange will be performed seamlessly
			ResumeLayout();
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}
		protected override void OnPaint(PaintEventArgs pe)
		{
			if(!PaintedOnce)
			{
				// The first paint releases the initial hold, which arranges the children now.
				PaintedOnce=true;
				if(propSkipKidsArrangeUntilPainted)
					ResumeArrange();
			}
			pe.Graphics.Clear(BackColor);
			base.OnPaint(pe); // raises Paint over the cleared background
		}
		protected override void OnResize(EventArgs e)
		{
			PerformArrange();
			base.OnResize(e);
		}
	}

}
