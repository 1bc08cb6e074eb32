using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORSALIO
{
	/// <summary>
	/// The chart control: holds the series and draws them through its parts.
	/// </summary>
	public class Chart : UserControl
	{
		/// <summary>
		/// Created in the constructor before any property setter runs, because every setter below
		/// writes through it.
		/// </summary>
		internal ChartAttr m_ChartAttr;
		/// <summary>
		/// Position in this container decides each series' default colour index and draw order.
		/// </summary>
		internal SeriesContainer m_SeriesContainer = new SeriesContainer();
		internal ChartArea m_ChartArea;
		internal Legend m_Legend;
		internal Bitmap m_Bmp;
		internal Graphics m_Graphics;

		/// <summary>
		/// Colour of series number i when its SeriesColor is empty.
		/// </summary>
		internal static Color[] color = { Color.Blue, Color.Red, Color.Green, Color.Orange, Color.Purple, Color.Teal, Color.Magenta, Color.Gold, Color.Brown, Color.Navy };

		public Chart()
		{
			m_ChartAttr = new ChartAttr();
			m_ChartArea = new ChartArea(this);
			m_Legend = new Legend(this);
			ResizeRedraw = true;
		}

		/// <summary>
		/// Adds a series of values to the chart and redraws it.
		/// </summary>
		public void AddSeries(Series s)
		{
			m_SeriesContainer.Add(s);
			Invalidate();
		}

		/// <summary>
		/// Draws the legend when there are two series or more.
		/// </summary>
		public bool ShowLegend
		{
			get { return m_ChartAttr.showLegend; }
			set { m_ChartAttr.showLegend = value; Invalidate(); }
		}

		/// <summary>
		/// Colour of the borders round bars, shapes, the legend and the pop-up.
		/// </summary>
		public Color BorderColor
		{
			get { return m_ChartAttr.ChartBorderColor; }
			set { m_ChartAttr.ChartBorderColor = value; Invalidate(); }
		}

		/// <summary>
		/// Draws the borders round bars, segments, shapes and legend items.
		/// </summary>
		public bool ShowBorder
		{
			get { return m_ChartAttr.ChartShowBorder; }
			set { m_ChartAttr.ChartShowBorder = value; Invalidate(); }
		}

		/// <summary>
		/// Font that sizes the y scale and the scatter marks.
		/// </summary>
		public Font YAxisFont
		{
			get { return m_ChartAttr.YAxisFont; }
			set { m_ChartAttr.YAxisFont = value; Invalidate(); }
		}

		/// <summary>
		/// Side of the chart the legend is drawn on.
		/// </summary>
		public Position LegendPosition
		{
			get { return m_Legend.Position; }
			set { m_Legend.Position = value; Invalidate(); }
		}

		/// <summary>
		/// Fills bars and lines; outlines them when false.
		/// </summary>
		public bool ChartFilled
		{
			get { return m_ChartAttr.ChartFilled; }
			set { m_ChartAttr.ChartFilled = value; Invalidate(); }
		}

		/// <summary>
		/// Joins the points of scatter series.
		/// </summary>
		public bool DrawScatterLine
		{
			get { return m_ChartAttr.DrawScatterLine; }
			set { m_ChartAttr.DrawScatterLine = value; Invalidate(); }
		}

		/// <summary>
		/// Bottom of a fixed y scale; with YAxisMax both 0 the scale is automatic.
		/// </summary>
		public double YAxisMin
		{
			get { return m_ChartAttr.SeriesChartYAxisMin; }
			set { m_ChartAttr.SeriesChartYAxisMin = value; Invalidate(); }
		}

		/// <summary>
		/// Top of a fixed y scale; with YAxisMin both 0 the scale is automatic.
		/// </summary>
		public double YAxisMax
		{
			get { return m_ChartAttr.SeriesChartYAxisMax; }
			set { m_ChartAttr.SeriesChartYAxisMax = value; Invalidate(); }
		}

		/// <summary>
		/// Shows the value under the mouse pointer over the canvas.
		/// </summary>
		public bool ShowPopUp
		{
			get { return m_ChartAttr.showPopUp; }
			set { m_ChartAttr.showPopUp = value; Invalidate(); }
		}

		/// <summary>
		/// Paints the background with a gradient.
		/// </summary>
		public bool ShowGradient
		{
			get { return m_ChartAttr.ShowGradient; }
			set { m_ChartAttr.ShowGradient = value; Invalidate(); }
		}

		/// <summary>
		/// Colour the gradient starts from.
		/// </summary>
		public Color GradientStartColor
		{
			get { return m_ChartAttr.GradientStartColor; }
			set { m_ChartAttr.GradientStartColor = value; Invalidate(); }
		}

		/// <summary>
		/// Colour the gradient ends in.
		/// </summary>
		public Color GradientEndColor
		{
			get { return m_ChartAttr.GradientEndColor; }
			set { m_ChartAttr.GradientEndColor = value; Invalidate(); }
		}

		/// <summary>
		/// Direction the gradient runs in.
		/// </summary>
		public GradientDirection GradientDirection
		{
			get { return m_ChartAttr.GradientDirection; }
			set { m_ChartAttr.GradientDirection = value; Invalidate(); }
		}

		/// <summary>
		/// Image drawn under the chart.
		/// </summary>
		public Bitmap BackImage
		{
			get { return m_ChartAttr.backImage; }
			set { m_ChartAttr.backImage = value; Invalidate(); }
		}

		/// <summary>
		/// Stretches the back image over the chart or centres it at its own size.
		/// </summary>
		public ImageStyle ImageStyle
		{
			get { return m_ChartAttr.ImageStyle; }
			set { m_ChartAttr.ImageStyle = value; Invalidate(); }
		}

		/// <summary>
		/// Draws the whole chart into m_Bmp, then paints m_Bmp onto the control.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Each paint builds a fresh bitmap at the current client size, so the previous bitmap
			// and its Graphics are released first.
			if(m_Bmp != null)
			{
				m_Graphics.Dispose();
				m_Bmp.Dispose();
			}
			m_Bmp = new Bitmap(ClientSize.Width, ClientSize.Height);
			m_Graphics = Graphics.FromImage(m_Bmp);
			// The order below matters: the background goes under everything, and the figures and
			// canvas rectangle must be set before any series is drawn.
			m_Graphics.Clear(m_ChartArea.m_BackColor);
			DrawBackground();
			SetSeriesFigures();
			SetCanvasRect();

			// Only the first series' type is checked, so a pie first makes the whole chart a pie
			// and draws no scale or axis.
			if(m_SeriesContainer.Count > 0 && ((Series)m_SeriesContainer[0]).ChartType == ChartType.Pie)
				m_ChartArea.DrawPieSeries(m_SeriesContainer);
			else
			{
				m_ChartArea.DrawYScaleValues();
				if(m_ChartArea.m_ShowXYAxis)
					m_ChartArea.DrawXYAxis();
				// Bars count their own index apart from i, so each bar series takes the next slot
				// beside the others. Line or scatter series between them leave no gap.
				int iBarSeriesNo = 0;
				for(int i = 0; i < m_SeriesContainer.Count; i++)
				{
					Series s = (Series)m_SeriesContainer[i];
					if(s.ChartType == ChartType.Bar)
						m_ChartArea.DrawBarSeries(s, i, iBarSeriesNo++);
					else if(s.ChartType == ChartType.Line)
						m_ChartArea.DrawLineSeries(s, i);
					else if(s.ChartType == ChartType.Scatter)
						m_ChartArea.DrawScatterSeries(s, i);
				}
			}
			m_Legend.Draw();
			// The finished bitmap is copied in one step, so a partly drawn chart never reaches the
			// screen.
			e.Graphics.DrawImage(m_Bmp, 0, 0);
			base.OnPaint(e);
		}

		/// <summary>
		/// Shows the value under the pointer while it is over the canvas, clears it outside.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// The pop-up reads the last painted bitmap, so nothing happens before the first paint.
			if(m_ChartAttr.showPopUp && m_SeriesContainer.Count > 0 && m_Bmp != null)
				m_ChartArea.DrawYValuePopUp(e, m_ChartArea.m_CanvasRect.Contains(e.Location));
		}

		private void DrawBackground()
		{
			// The gradient is drawn first, so a back image covers it where they overlap.
			if(m_ChartAttr.ShowGradient)
				ChartGradient.FillRectangle(m_Graphics, ClientRectangle, m_ChartAttr.GradientStartColor, m_ChartAttr.GradientEndColor, m_ChartAttr.GradientDirection);
			Bitmap image = m_ChartAttr.backImage;
			if(image == null)
				return;
			if(m_ChartAttr.ImageStyle == ImageStyle.Stretched)
				m_Graphics.DrawImage(image, ClientRectangle);
			else
				m_Graphics.DrawImage(image, (ClientSize.Width - image.Width) / 2, (ClientSize.Height - image.Height) / 2, image.Width, image.Height);
		}

		/// <summary>
		/// Sets the figures the parts read: bar series counts and the scale's limits, 0 always between them.
		/// </summary>
		private void SetSeriesFigures()
		{
			// These figures are rebuilt from zero on every paint, because the loop only
			// accumulates.
			m_ChartAttr.NumberOfBarSeries = 0;
			m_ChartAttr.SeriesLargestBarCount = 0;
			// Starting both limits at 0 keeps 0 on the scale. Values 20 and 40 give 0..40, so the
			// 40 bar is twice the 20 bar.
			m_ChartAttr.SeriesMinValue = 0;
			m_ChartAttr.SeriesMaxValue = 0;
			foreach(Series s in m_SeriesContainer)
			{
				if(s.ChartType == ChartType.Bar)
				{
					m_ChartAttr.NumberOfBarSeries++;
					m_ChartAttr.SeriesLargestBarCount = Math.Max(m_ChartAttr.SeriesLargestBarCount, s.Count);
				}
				foreach(PointObject p in s)
				{
					m_ChartAttr.SeriesMinValue = Math.Min(m_ChartAttr.SeriesMinValue, p.val);
					m_ChartAttr.SeriesMaxValue = Math.Max(m_ChartAttr.SeriesMaxValue, p.val);
				}
			}
			// A fixed scale replaces the data limits outright, so it need not contain 0 or the
			// data.
			if(!m_ChartAttr.AutoScale())
			{
				m_ChartAttr.SeriesMinValue = m_ChartAttr.SeriesChartYAxisMin;
				m_ChartAttr.SeriesMaxValue = m_ChartAttr.SeriesChartYAxisMax;
			}
		}

		/// <summary>
		/// Places the canvas so that the scale labels, the x labels and the legend fit around it.
		/// </summary>
		private void SetCanvasRect()
		{
			int fontHeight = m_ChartAttr.FontHeight(m_Graphics, m_ChartAttr.YAxisFont);
			int legendFontHeight = m_ChartAttr.FontHeight(m_Graphics, m_Legend.Font);
			int legendHeight = m_Legend.Height;
			// Half a font height above and a full one at the right leave room for the halves of
			// the top and end labels that overhang the canvas.
			int left = m_ChartAttr.yScaleSpace, top = fontHeight / 2, right = fontHeight;
			int bottom = m_ChartAttr.ShowXScale ? fontHeight + 5 : fontHeight / 2;
			// A legend height of 0 means no legend is drawn, so no room is kept for it.
			if(legendHeight > 0)
			{
				// A Margin of 0 falls back to MarginDefault.
				int margin = (m_Legend.Margin == 0) ? m_Legend.MarginDefault : m_Legend.Margin;
				switch(m_Legend.Position)
				{
					case Position.Top:
						top += legendHeight + 2;
						break;
					case Position.Bottom:
						// Bottom and Right replace the default margin, while Top and Left add to
						// it.
						bottom = legendFontHeight / 2 + (m_ChartAttr.ShowXScale ? legendFontHeight : 0) + legendHeight + 2;
						break;
					case Position.Left:
						left += margin + fontHeight / 2;
						break;
					case Position.Right:
						right = legendFontHeight / 2 + margin + 1;
						break;
				}
			}
			m_ChartArea.m_CanvasRect = new Rectangle(left, top, ClientSize.Width - left - right, ClientSize.Height - top - bottom);
		}
	}
}
