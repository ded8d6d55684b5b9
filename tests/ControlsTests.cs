/*
 * Runs GarroTo's controls on real WinForms objects and reads back what they show. Most tests draw
 * a control with DrawToBitmap and compare pixels. The ReportFrame tests put the frame on a shown
 * form and read the visible children of its private panelRecords through DemoHost.Field.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarroTo.Controls;
using Xunit;
using static QualaTia.Tests.DemoHost;

namespace QualaTia.Tests
{
	public class ControlsTests
	{
		/// <summary>Shows the frame on a form, runs the action on its records and returns the texts shown, top to bottom</summary>
		static string[] Shown(Action<ReportRecords> action)
		{
			using (Form f = new Form())
			{
				ReportFrame rf = new ReportFrame();
				rf.Dock = DockStyle.Fill;
				f.Controls.Add(rf);
				// The form is shown so the frame's child controls get created; DoEvents then runs
				// queued window messages before positions are read.
				f.Show();
				action(rf.Records);
				Application.DoEvents();
				Panel panel = (Panel)Field(rf, "panelRecords");
				// Only visible children count, ordered by Top, so a hidden control adds no text.
				return panel.Controls.Cast<Control>().Where(c => c.Visible).OrderBy(c => c.Top).Select(c => c.Text).ToArray();
			}
		}

		[Fact]
		public void ReportFrame_NewestRecordOnTop_RecordInsertedAtHeadShownAtTheBottom()
		{
			// Each record shows two texts, its title and then its body. "h", inserted at index 0,
			// lands at the bottom, so the head of the list is drawn lowest and the last record
			// added is drawn highest.
			Assert.Equal(new[] { "b", "b.", "a", "a.", "h", "h." }, Shown(r =>
			{
				r.Add(new ReportRecord("a", "a.", Icons.IconType.Info));
				r.Add(new ReportRecord("b", "b.", Icons.IconType.Info));
				r.Insert(0, new ReportRecord("h", "h.", Icons.IconType.Info));
			}));
		}

		[Fact]
		public void ReportFrame_PlaceholderShownAgainAfterTheLastRecordIsRemoved()
		{
			Assert.Equal(new[] { "Нет записей" }, Shown(r =>
			{
				r.Add(new ReportRecord("a", "a.", Icons.IconType.Info));
				// The one-text record at index 1 goes first, then "a"; with no records left, the
				// placeholder comes back.
				r.Add(new ReportRecord("b."));
				r.RemoveAt(1);
				r.RemoveAt(0);
			}));
		}

		[Fact]
		public void ReportFrame_PlaceholderShownAfterClear_ThenRecordsAddedAgain()
		{
			Assert.Equal(new[] { "Нет записей" }, Shown(r =>
			{
				r.Add(new ReportRecord("a", "a.", Icons.IconType.Info));
				r.Clear();
			}));
			// After Clear the frame takes records again, and the placeholder disappears once one
			// is added.
			Assert.Equal(new[] { "b", "b." }, Shown(r =>
			{
				r.Add(new ReportRecord("a", "a.", Icons.IconType.Info));
				r.Clear();
				r.Add(new ReportRecord("b", "b.", Icons.IconType.Info));
			}));
		}

		[Fact]
		public void ReportFrame_RecordReplacedThroughTheIndexerShownInItsPlace()
		{
			// The list becomes [a, d, c]. Drawn with the head lowest, that reads c, d, a from the
			// top, with d in the slot that b held.
			Assert.Equal(new[] { "c", "c.", "d", "d.", "a", "a." }, Shown(r =>
			{
				r.Add(new ReportRecord("a", "a.", Icons.IconType.Info));
				r.Add(new ReportRecord("b."));
				r.Add(new ReportRecord("c", "c.", Icons.IconType.Info));
				r[1] = new ReportRecord("d", "d.", Icons.IconType.Warning);
			}));
		}

		/// <summary>Rows of the pick line's pixels in a column of the drawn diagram</summary>
		static int[] PickRows(Bitmap b, int x)
		{
			// Matches only exact red, the colour set as ClrPicks below.
			return Enumerable.Range(0, b.Height).Where(y => b.GetPixel(x, y).ToArgb() == Color.Red.ToArgb()).ToArray();
		}

		[Fact]
		public void Diagram_OlderPicksLeftOfNewerOnes_OnlyTheScaleLengthShown()
		{
			GarroTo.Controls.Diagrams.DataChannel dc = new GarroTo.Controls.Diagrams.DataChannel(10, "");
			// Values 0, 100 and 0 at 0 s, 5 s and 15 s. With 10 s of scale ending at 15 s, the
			// first pick falls outside.
			dc.AddPick("", 0, 0);
			dc.AddPick("", 100, 5);
			dc.AddPick("", 0, 15);
			using (GarroTo.Controls.Diagrams.Diagram d = new GarroTo.Controls.Diagrams.Diagram())
			using (Bitmap b = new Bitmap(206, 106))
			{
				d.Size = b.Size;
				d.ClrPicks = Color.Red;
				d.SetDataChannel(dc);
				d.DrawToBitmap(b, new Rectangle(Point.Empty, b.Size));
				// 200 pixels for the last 10 s: the pick of 5 s (the top) at the left edge, the one of 15 s at the right
				Assert.True(PickRows(b, 5).Min() < PickRows(b, 100).Min());
				// Min gives the highest red pixel in a column. It sinks from left to right as the
				// line falls from 100 at 5 s to 0 at 15 s, reaching about midway at column 100.
				Assert.True(PickRows(b, 100).Min() < PickRows(b, 195).Min());
			}
		}

		[Fact]
		public void DrawTranspImage_LeftPartCutOffAtNegativeX()
		{
			Color[] row = { Color.White, Color.Red, Color.Lime, Color.Blue };
			using (Bitmap src = new Bitmap(4, 2))
			using (Bitmap dst = new Bitmap(4, 2))
			{
				for (int x = 0; x < 4; x++)
				{
					src.SetPixel(x, 0, row[x]);
					src.SetPixel(x, 1, row[x]);
					dst.SetPixel(x, 0, Color.Black);
					dst.SetPixel(x, 1, Color.Black);
				}
				// Drawn at x = -2, source columns 0 and 1 fall outside, so Lime and Blue land in
				// columns 0 and 1, and columns 2 and 3 keep their black.
				GraphUtils.DrawTranspImage(src, dst, -2, 0, false);
				// the first pixel's colour (white) is the transparent one
				foreach (int y in new[] { 0, 1 })
					Assert.Equal(new[] { Color.Lime.ToArgb(), Color.Blue.ToArgb(), Color.Black.ToArgb(), Color.Black.ToArgb() },
						Enumerable.Range(0, 4).Select(x => dst.GetPixel(x, y).ToArgb()).ToArray());
			}
		}

		[Fact]
		public void InfoBrick_WidenedOnly_RepaintedAtItsNewSize()
		{
			using (BricksPan pan = new BricksPan())
			{
				InfoBrick brick = new InfoBrick();
				pan.AddBrick(brick);
				pan.ClrBrickEvenBack = Color.Lime;
				brick.Size = new Size(100, 50);
				using (Bitmap b = new Bitmap(100, 50))
					brick.DrawToBitmap(b, new Rectangle(0, 0, 100, 50));
				// Only the width changes. Pixel 115 lies in the 20 new columns, so it shows
				// ClrBrickEvenBack only if the brick repaints at its new width.
				brick.Width = 120;
				using (Bitmap b = new Bitmap(120, 50))
				{
					brick.DrawToBitmap(b, new Rectangle(0, 0, 120, 50));
					Assert.Equal(Color.Lime.ToArgb(), b.GetPixel(115, 2).ToArgb());
				}
			}
		}

		[Fact]
		public void BricksPan_RemoveAllBricks_RemovesTheBricksTheDesignerAdded()
		{
			using (BricksPan pan = new BricksPan())
			{
				pan.Controls.Add(new InfoBrick());
				// The bricks are added through Controls, not AddBrick, the way a designer does it.
				// RemoveAllBricks must still take them off and leave BricksCount at 0.
				pan.Controls.Add(new InfoBrick());
				pan.RemoveAllBricks();
				Assert.Empty(pan.Controls);
				Assert.Equal(0, pan.BricksCount);
			}
		}

		[Fact]
		public void InfoBrick_TakenOffItsPan_MouseInputStillOnItsWayIsIgnored()
		{
			using (BricksPan pan = new BricksPan())
			{
				InfoBrick brick = new InfoBrick();
				pan.AddBrick(brick);
				pan.RemoveAllBricks();
				// Off the pan the brick has no parent. The three mouse handlers are called
				// directly, and the test passes only if none of them throws.
				Assert.Null(brick.Parent);
				MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 0, 5, 5, 0);
				Call(brick, "OnMouseMove", e);
				Call(brick, "OnMouseDown", e);
				Call(brick, "OnMouseUp", e);
			}
		}

		[Fact]
		public void Thumb_BorderOfTwoPixelsOnEverySide()
		{
			using (Thumb t = new Thumb())
			using (Bitmap b = new Bitmap(40, 20))
			{
				t.Size = b.Size;
				// With a 2-pixel border, columns 0–1 and 38–39 and rows 0–1 and 18–19 are border.
				// The checks use the inner pixel of each pair, and column 37 must already be
				// inside the border.
				t.BorderSize = 2;
				t.DrawToBitmap(b, new Rectangle(Point.Empty, b.Size));
				int border = GraphUtils.GetMixedColor(t.BackColor, t.ForeColor, 0.0, 5.0, 4.0).ToArgb();
				Assert.Equal(new[] { border, border, border, border },
					new[] { b.GetPixel(1, 10).ToArgb(), b.GetPixel(38, 10).ToArgb(), b.GetPixel(20, 1).ToArgb(), b.GetPixel(20, 18).ToArgb() });
				Assert.NotEqual(border, b.GetPixel(37, 10).ToArgb());
			}
		}
	}
}
