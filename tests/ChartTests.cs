/*
 * Tests drive the Chart control and check its output only through the pixels it draws. Helpers
 * build a 300 by 200 chart from single-colour series, render it through DrawToBitmap, and then
 * either count pixels of one exact colour or flood-fill them into connected areas with bounding
 * boxes. Each fact compares the heights, gaps and positions of those boxes after changing one
 * property. The pop-up test instead shows a real form and reads the pixels back from the screen.
 * Parallel test runs are turned off for the whole assembly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NORSALIO.Tests
{
	/// <summary>
	/// Each job through the Chart control, read from the pixels it draws.
	/// </summary>
	public class ChartTests
	{
		/// <summary>
		/// Builds a series in a single colour with one point per value, each labelled "L" plus the
		/// value, so 10 gets "L10"; a fixed colour lets its pixels be found by an exact ARGB match.
		/// </summary>
		static Series Values(ChartType type, Color color, params double[] values)
		{
			Series s = new Series(color, type);
			foreach(double v in values)
				s.AddXY(v, "L" + v);
			return s;
		}

		/// <summary>
		/// The chart is never placed on a form; Draw renders it through DrawToBitmap, which runs
		/// its painting.
		/// </summary>
		static Chart With(params Series[] series)
		{
			Chart chart = new Chart();
			chart.Size = new Size(300, 200);
			foreach(Series s in series)
				chart.AddSeries(s);
			return chart;
		}

		static Bitmap Draw(Control control)
		{
			Bitmap b = new Bitmap(control.Width, control.Height);
			control.DrawToBitmap(b, new Rectangle(Point.Empty, control.Size));
			return b;
		}

		/// <summary>
		/// The bounds check comes first, so neighbour probes past an edge return false instead of
		/// reaching GetPixel; the ARGB comparison means alpha must match as well.
		/// </summary>
		static bool Is(Bitmap b, int x, int y, Color c)
		{
			return x >= 0 && y >= 0 && x < b.Width && y < b.Height && b.GetPixel(x, y).ToArgb() == c.ToArgb();
		}

		/// <summary>
		/// Without an area the whole bitmap is scanned; Right and Bottom are exclusive.
		/// </summary>
		static int Count(Bitmap b, Color c, Rectangle? area = null)
		{
			Rectangle r = area ?? new Rectangle(Point.Empty, b.Size);
			int n = 0;
			for(int x = r.Left; x < r.Right; x++)
				for(int y = r.Top; y < r.Bottom; y++)
					if(Is(b, x, y, c))
						n++;
			return n;
		}

		/// <summary>
		/// Bounding boxes of the connected areas of one colour, from left to right.
		/// </summary>
		static List<Rectangle> Areas(Bitmap b, Color c)
		{
			// Pixels are scanned column by column, so areas come out ordered by their leftmost
			// column, with ties broken by top row.
			bool[,] seen = new bool[b.Width, b.Height];
			List<Rectangle> areas = new List<Rectangle>();
			for(int x = 0; x < b.Width; x++)
				for(int y = 0; y < b.Height; y++)
				{
					if(seen[x, y] || !Is(b, x, y, c))
						continue;
					Rectangle r = new Rectangle(x, y, 1, 1);
					Stack<Point> todo = new Stack<Point>();
					todo.Push(new Point(x, y));
					// A pixel is marked when it is pushed, so it is pushed at most once; the 3 by
					// 3 neighbourhood joins pixels that touch only diagonally into one area.
					seen[x, y] = true;
					while(todo.Count > 0)
					{
						Point p = todo.Pop();
						r = Rectangle.Union(r, new Rectangle(p.X, p.Y, 1, 1));
						for(int nx = p.X - 1; nx <= p.X + 1; nx++)
							for(int ny = p.Y - 1; ny <= p.Y + 1; ny++)
								if(Is(b, nx, ny, c) && !seen[nx, ny])
								{
									seen[nx, ny] = true;
									todo.Push(new Point(nx, ny));
								}
					}
					areas.Add(r);
				}
			return areas;
		}

		/// <summary>
		/// Compares heights only; bars for 10 and 30 on a shared zero line give about 3.
		/// </summary>
		static double Ratio(Rectangle a, Rectangle b)
		{
			return a.Height / (double)b.Height;
		}

		/// <summary>
		/// The channel differences are summed and must stay below 16, and alpha is ignored; this
		/// leaves room for gradient rounding.
		/// </summary>
		static bool Near(Color expected, Color actual)
		{
			return Math.Abs(expected.R - actual.R) + Math.Abs(expected.G - actual.G) + Math.Abs(expected.B - actual.B) < 16;
		}

		[Fact]
		public void BarsStandOnTheZeroLineWithTheirLabelsAndBesideEachOther()
		{
			// For the values 10, -5 and 30, the -5 bar hangs below the zero line, so its top lies
			// within 2 px of the positive bars' bottoms; labels are looked for in a 12 px band
			// starting 4 px below it.
			Chart chart = With(Values(ChartType.Bar, Color.Red, 10, -5, 30));
			Bitmap b = Draw(chart);
			List<Rectangle> bars = Areas(b, Color.Red);
			Assert.Equal(3, bars.Count);
			Assert.InRange(Ratio(bars[2], bars[0]), 2.9, 3.1);
			Assert.InRange(bars[1].Top - bars[0].Bottom, 0, 2);
			Assert.Equal(bars[0].Bottom, bars[2].Bottom);
			foreach(Rectangle bar in bars)
				Assert.True(Count(b, Color.Black, new Rectangle(bar.X, bars[1].Bottom + 4, bar.Width, 12)) > 0);

			chart.AddSeries(Values(ChartType.Bar, Color.Blue, 5, 15, 20));
			// With the legend off, no swatch adds an extra red or blue area; each blue bar must
			// start within 2 px right of its red bar.
			chart.ShowLegend = false;
			b = Draw(chart);
			bars = Areas(b, Color.Red);
			List<Rectangle> beside = Areas(b, Color.Blue);
			Assert.Equal(3, beside.Count);
			for(int i = 0; i < 3; i++)
				Assert.InRange(beside[i].Left - bars[i].Right, 0, 2);

			// A centre pixel that is not red means the bar is outlined rather than filled.
			chart.ChartFilled = false;
			b = Draw(chart);
			bars = Areas(b, Color.Red);
			Assert.Equal(3, bars.Count);
			foreach(Rectangle bar in bars)
				Assert.False(Is(b, bar.X + bar.Width / 2, bar.Y + bar.Height / 2, Color.Red));
		}

		[Fact]
		public void LineFillsUnderItOrDrawsOneThinLine()
		{
			Chart chart = With(Values(ChartType.Line, Color.Green, 1, 4, 2, 6));
			int filled = Count(Draw(chart), Color.Green);
			chart.ChartFilled = false;
			int thin = Count(Draw(chart), Color.Green);
			// The filled area must have more than ten times the green pixels of the outline.
			Assert.True(thin > 0 && filled > 10 * thin);

			// A line of one point draws no green; a bar series added before the line must not stop
			// the line from being drawn.
			Assert.Equal(0, Count(Draw(With(Values(ChartType.Line, Color.Green, 5))), Color.Green));
			chart = With(Values(ChartType.Bar, Color.Red, 5), Values(ChartType.Line, Color.Green, 1, 4, 2, 6));
			chart.ShowLegend = false;
			Assert.True(Count(Draw(chart), Color.Green) > 0);
		}

		[Fact]
		public void PieSegmentsShareTheDiscByValueWithoutScale()
		{
			// Each pie series holds one value, 50, 30 and 20, and each colour's share of the
			// coloured pixels must lie within 2 points of 50%, 30% and 20%.
			Chart chart = With(Values(ChartType.Pie, Color.Red, 50), Values(ChartType.Pie, Color.Green, 30), Values(ChartType.Pie, Color.Blue, 20));
			chart.ShowLegend = false;
			Bitmap b = Draw(chart);
			double red = Count(b, Color.Red), green = Count(b, Color.Green), blue = Count(b, Color.Blue);
			double total = red + green + blue;
			Assert.InRange(red / total, 0.48, 0.52);
			Assert.InRange(green / total, 0.28, 0.32);
			Assert.InRange(blue / total, 0.18, 0.22);
			// No gray anywhere and no black in the left 20 px is taken as no scale being drawn.
			Assert.Equal(0, Count(b, Color.Gray));
			Assert.Equal(0, Count(b, Color.Black, new Rectangle(0, 0, 20, b.Height)));
		}

		[Fact]
		public void ScatterMarksEachPointInItsShapeAndCanJoinThem()
		{
			HashSet<string> marks = new HashSet<string>();
			foreach(ScatterShape shape in Enum.GetValues(typeof(ScatterShape)))
			{
				Series s = Values(ChartType.Scatter, Color.Red, 3, 8, 5);
				s.SeriesShape = shape;
				Chart chart = With(s);
				// The border is turned off so an outline colour cannot split a mark, and the 20 pt
				// font enlarges the marks.
				chart.ShowBorder = false;
				chart.YAxisFont = new Font("Arial", 20);
				Bitmap b = Draw(chart);
				List<Rectangle> areas = Areas(b, Color.Red);
				Assert.Equal(3, areas.Count);
				Rectangle r = areas[1];
				// The middle mark's box is read row by row as '#' and '.'; equal patterns collapse
				// in the set, so four entries need four distinct shapes.
				marks.Add(string.Concat(Enumerable.Range(0, r.Width * r.Height).Select(i => Is(b, r.X + i % r.Width, r.Y + i / r.Width, Color.Red) ? '#' : '.')));

				chart.DrawScatterLine = true;
				// Joined points must form a single red area.
				Assert.Single(Areas(Draw(chart), Color.Red));
			}
			Assert.Equal(4, marks.Count);
			// A second scatter series with only one point must not stop the first one from
			// drawing.
			Assert.True(Count(Draw(With(Values(ChartType.Scatter, Color.Red, 3, 8, 5), Values(ChartType.Scatter, Color.Green, 4))), Color.Red) > 0);
		}

		[Fact]
		public void ShapesAreDrawnInTheirRectangle()
		{
			foreach(Action<Graphics, Rectangle, Color, bool, Color> shape in new Action<Graphics, Rectangle, Color, bool, Color>[] { DrawShape.Diamond, DrawShape.Triangle, DrawShape.Square, DrawShape.Circle })
			{
				Bitmap b = new Bitmap(100, 100);
				using(Graphics g = Graphics.FromImage(b))
					shape(g, new Rectangle(40, 60, 20, 20), Color.Red, false, Color.Black);
				// (50, 72) lies inside the 20 px box at (40, 60), and no red may appear above y =
				// 55.
				Assert.True(Is(b, 50, 72, Color.Red));
				Assert.Equal(0, Count(b, Color.Red, new Rectangle(0, 0, 100, 55)));
			}
		}

		[Fact]
		public void ScaleStartsAtZeroOrRunsBetweenItsFixedLimits()
		{
			List<Rectangle> bars = Areas(Draw(With(Values(ChartType.Bar, Color.Red, 20, 40))), Color.Red);
			// Bars for 20 and 40 at a ratio near 2 show that the automatic scale starts at zero.
			Assert.InRange(Ratio(bars[1], bars[0]), 1.9, 2.1);

			Chart chart = With(Values(ChartType.Bar, Color.Red, 50));
			Rectangle auto = Areas(Draw(chart), Color.Red)[0];
			// A fixed range from -50 to 50 spans 100 instead of the automatic 0 to 50, so the bar
			// for 50 comes out about half as tall.
			chart.YAxisMin = -50;
			chart.YAxisMax = 50;
			Assert.InRange(Ratio(Areas(Draw(chart), Color.Red)[0], auto), 0.48, 0.52);
		}

		[Fact]
		public void LegendTakesTheSideItIsGivenBesideTheBars()
		{
			Chart chart = With(Values(ChartType.Bar, Color.Red, 10, 20), Values(ChartType.Bar, Color.Blue, 20, 10));
			HashSet<Size> swatches = new HashSet<Size>();
			foreach(Position side in Enum.GetValues(typeof(Position)))
			{
				chart.LegendPosition = side;
				List<Rectangle> red = Areas(Draw(chart), Color.Red);
				Assert.Equal(3, red.Count);
				// The smallest red area is taken as the legend swatch; the other two must still be
				// the bars at a ratio near 2.
				Rectangle swatch = red.OrderBy(r => r.Width * r.Height).First();
				swatches.Add(swatch.Size);
				red.Remove(swatch);
				Assert.InRange(Ratio(red[1], red[0]), 1.97, 2.05);
				Rectangle bars = Rectangle.Union(red[0], red[1]);
				if(side == Position.Top)
					Assert.True(swatch.Bottom < bars.Top);
				else if(side == Position.Bottom)
					Assert.True(swatch.Top > bars.Bottom + 12);
				else if(side == Position.Left)
					Assert.True(swatch.Right < bars.Left - 25);
				else
					Assert.True(swatch.Left > bars.Right);
			}
			// The swatch must keep the same size on every side.
			Assert.Single(swatches);

			chart.ShowLegend = false;
			Assert.Equal(2, Areas(Draw(chart), Color.Red).Count);
			// Both a hidden legend and a chart with only one series leave just the two bars.
			Assert.Equal(2, Areas(Draw(With(Values(ChartType.Bar, Color.Red, 10, 20))), Color.Red).Count);
		}

		[Fact]
		public void EmptyChartShowsItsBackgroundScaleAndAxis()
		{
			Bitmap b = Draw(With());
			Assert.True(Count(b, Color.Gray) > 0);
			Assert.True(Count(b, Color.Black) > 0);
			// The bottom-right corner of an empty chart stays white.
			Assert.True(Is(b, b.Width - 2, b.Height - 2, Color.White));
		}

		[Fact]
		public void GradientRunsFromStartToEndInItsDirection()
		{
			Chart chart = With();
			chart.ShowGradient = true;
			chart.GradientStartColor = Color.White;
			chart.GradientEndColor = Color.Blue;
			chart.GradientDirection = GradientDirection.Horizontal;
			Bitmap b = Draw(chart);
			// Horizontal runs from the start colour at the left to the end colour at the right;
			// vertical runs from top to bottom.
			Assert.True(Near(Color.White, b.GetPixel(1, b.Height - 2)));
			Assert.True(Near(Color.Blue, b.GetPixel(b.Width - 2, b.Height - 2)));

			chart.GradientDirection = GradientDirection.Vertical;
			b = Draw(chart);
			Assert.True(Near(Color.White, b.GetPixel(b.Width - 2, 1)));
			Assert.True(Near(Color.Blue, b.GetPixel(b.Width - 2, b.Height - 2)));

			Bitmap part = new Bitmap(10, 80);
			using(Graphics g = Graphics.FromImage(part))
				ChartGradient.FillRectangle(g, new Rectangle(0, 40, 10, 40), Color.Red, Color.Blue, GradientDirection.Vertical);
			Assert.True(Near(Color.Red, part.GetPixel(0, 40)));
			Assert.True(Near(Color.Blue, part.GetPixel(0, 79)));
			// A fill limited to rows 40 to 79 leaves row 39 of the new bitmap transparent.
			Assert.Equal(0, part.GetPixel(0, 39).A);
		}

		[Fact]
		public void BackImageIsCentredOrStretchedUnderTheBars()
		{
			Bitmap image = new Bitmap(40, 40);
			using(Graphics g = Graphics.FromImage(image))
				g.Clear(Color.Yellow);
			Chart chart = With();
			chart.BackImage = image;
			chart.ImageStyle = ImageStyle.Centered;
			Bitmap b = Draw(chart);
			// A 40 px image centred in 300 by 200 lands at ((300 - 40) / 2, (200 - 40) / 2), which
			// is (130, 80).
			Assert.Equal(new Rectangle(130, 80, 40, 40), Areas(b, Color.Yellow).Aggregate(Rectangle.Union));
			Assert.True(Is(b, b.Width - 2, b.Height - 2, Color.White));

			chart.ImageStyle = ImageStyle.Stretched;
			Assert.True(Count(Draw(chart), Color.Yellow) > b.Width * b.Height * 9 / 10);
			chart.AddSeries(Values(ChartType.Bar, Color.Red, 10, 20));
			Assert.Equal(2, Areas(Draw(chart), Color.Red).Count);
		}

		/// <summary>
		/// Makes the protected OnMouseMove callable, then copies the control's area from the screen
		/// so the pixels actually shown are read.
		/// </summary>
		class PointedChart : Chart
		{
			internal Bitmap MoveTo(int x, int y)
			{
				// Pending window messages are handled before the move is sent.
				Application.DoEvents();
				OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
				Bitmap screen = new Bitmap(Width, Height);
				using(Graphics g = Graphics.FromImage(screen))
					g.CopyFromScreen(PointToScreen(Point.Empty), Point.Empty, Size);
				return screen;
			}
		}

		static int Changed(Bitmap a, Bitmap b)
		{
			return Enumerable.Range(0, a.Width * a.Height).Count(i => a.GetPixel(i % a.Width, i / a.Width) != b.GetPixel(i % a.Width, i / a.Width));
		}

		[Fact]
		public void PopUpShowsOverTheCanvasAndClearsOutsideIt()
		{
			// Three setups are tried: one bar series, one pie series, and two pies where the
			// second has an empty colour; (150, 195) lies near the bottom edge and (150, 60) over
			// the canvas.
			foreach(Series[] series in new[] { new[] { Values(ChartType.Bar, Color.Red, 30) }, new[] { Values(ChartType.Pie, Color.Red, 30) }, new[] { Values(ChartType.Pie, Color.Red, 50), Values(ChartType.Pie, Color.Empty, 50) } })
			{
				PointedChart chart = new PointedChart();
				chart.Dock = DockStyle.Fill;
				foreach(Series s in series)
					chart.AddSeries(s);
				using(Form form = new Form())
				{
					form.StartPosition = FormStartPosition.Manual;
					form.ClientSize = new Size(300, 200);
					form.Controls.Add(chart);
					form.Show();
					chart.Refresh();
					Bitmap before = chart.MoveTo(150, 195);
					Assert.True(Changed(before, chart.MoveTo(150, 60)) > 0, series.Length + " " + series[0].ChartType);
					// Moving back outside must restore every pixel.
					Assert.Equal(0, Changed(before, chart.MoveTo(150, 195)));

					chart.ShowPopUp = false;
					chart.Refresh();
					// With the pop-up off, moving over the canvas must change nothing.
					Assert.Equal(0, Changed(before, chart.MoveTo(150, 60)));
				}
			}

			Chart scaled = With(Values(ChartType.Bar, Color.Red, 30));
			scaled.YAxisMin = 10;
			scaled.YAxisMax = 50;
			// Drawing sets the canvas rectangle that the pop-up reads from.
			Draw(scaled);
			MethodInfo valueUnder = typeof(YValuePopUp).GetMethod("YValueUnderPoint", BindingFlags.NonPublic | BindingFlags.Instance);
			MouseEventArgs top = new MouseEventArgs(MouseButtons.None, 0, 150, scaled.m_ChartArea.m_CanvasRect.Top, 0);
			// On a fixed 10 to 50 scale, the top edge of the canvas must map to about 50.
			Assert.InRange((double)valueUnder.Invoke(scaled.m_ChartArea.m_yValuePopUp, new object[] { top }), 49.0, 51.0);
		}
	}
}
