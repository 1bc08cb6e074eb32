using System;
using System.Drawing;
using System.Windows.Forms;


namespace NORSALIO
{
	/// <summary>
	/// Basically see comments on this class!
	/// </summary>
	internal class ChartArea
	{
		internal double m_NumberOfYAxisSections = 5;
		internal bool m_ShowXYAxis = true, m_ShowScaleLines = true;
		internal Color m_BackColor = Color.White, m_yScaleLineColor = Color.Gray;
		internal Rectangle m_CanvasRect = new Rectangle();
		internal Color m_AxisLineColor = Color.Black;

		//Local
		internal int m_yCenterPixelLocation;
		internal YValuePopUp m_yValuePopUp;
        internal Bitmap m_BackImage;
		private Chart m_Chart;//The parent

		//Charts
		private Bar m_Bar;

		private Line m_Line;
	
		private Pie m_Pie;

		private Scatter m_Scatter;

		/// <summary>
		/// Every drawer shares the parent chart. YValuePopUp reads chart.m_ChartAttr while it is
		/// being built, so that must already be set.
		/// </summary>
		internal ChartArea(Chart parent)
		{
			m_Chart = parent;
			m_Bar = new Bar(m_Chart);
			m_Line = new Line(m_Chart);
			m_Pie = new Pie(m_Chart);
			m_Scatter = new Scatter(m_Chart);
			m_yValuePopUp = new YValuePopUp(m_Chart);
		}
		internal void DrawBarSeries(Series s, int iSeriesNo, int iBarSeriesNo)
		{
			m_Bar.DrawSeries(s,iSeriesNo,iBarSeriesNo);
		}

		internal void DrawPieSeries(SeriesContainer sc)
		{
			m_Pie.DrawSeries(sc);
		}

		internal void DrawLineSeries(Series s, int iSeriesNo)
		{
			m_Line.DrawSeries(s, iSeriesNo);
		}

		internal void DrawScatterSeries(Series s, int iSeriesNo)
		{
			m_Scatter.DrawSeries(s,iSeriesNo);
		}

		internal void DrawXYAxis()
		{
			Pen bordercolor = new Pen(m_AxisLineColor);
			m_Chart.m_Graphics.DrawLine(bordercolor,m_CanvasRect.X,m_CanvasRect.Y , m_CanvasRect.X,m_CanvasRect.Y+m_CanvasRect.Height);//y
			m_Chart.m_Graphics.DrawLine(bordercolor,m_CanvasRect.X,m_CanvasRect.Y+m_CanvasRect.Height ,m_CanvasRect.X+m_CanvasRect.Width-1,m_CanvasRect.Y+m_CanvasRect.Height); //x
			// The zero line uses m_yCenterPixelLocation, which DrawYScaleValues refreshes. Drawing
			// the axes before it uses the previous value.
			if(m_Chart.m_SeriesContainer.Count > 0)
				m_Chart.m_Graphics.DrawLine(bordercolor,m_CanvasRect.X,m_yCenterPixelLocation,m_CanvasRect.X+m_CanvasRect.Width-1,m_yCenterPixelLocation);
		}

		/// <summary>
		/// Draw all the y scale values on the chart, adjusts itself depending 
		/// on what has and has not been legend ie how much space is needed.
		/// </summary>
		internal void DrawYScaleValues()
		{
			double i = 0;
			double yScaleUnit;//The value that the scale will increment by.
			int yPixelLocation=0;//the y pixel location
			int SpaceForYAxisStrings = m_Chart.m_ChartAttr.FontHeight(m_Chart.m_Graphics,m_Chart.m_ChartAttr.YAxisFont);//The height of the y axis scale values

			//This checks for a legend being present and if its on the bottom for centering
			m_yCenterPixelLocation = GetYCenterPixelLocation();//the 0 point

			//Dont really want to change member variables so use local versions and backup.

			int numberOfYAxisSections; 
			// Auto scale uses m_NumberOfYAxisSections directly. Manual scale divides the range by
			// it instead, e.g. range 100 / 5 = 20 sections of 5 each. At least one section is
			// kept.
			if(m_Chart.m_ChartAttr.AutoScale() == true)
				numberOfYAxisSections = (int)m_Chart.m_ChartArea.m_NumberOfYAxisSections;
			else
			{
				numberOfYAxisSections = (int)Math.Floor(m_Chart.m_ChartAttr.seriesValueRange/m_Chart.m_ChartArea.m_NumberOfYAxisSections);
				if(numberOfYAxisSections < 1)
					numberOfYAxisSections = 1;
			}
			yScaleUnit =  m_Chart.m_ChartAttr.seriesValueRange/numberOfYAxisSections;

			// The loop runs to j == numberOfYAxisSections inclusive, so both the bottom and top
			// lines are drawn. For example, height 200 and 5 sections gives lines every 40 pixels
			// from Bottom up to Top.
			for(int j = 0; j <= numberOfYAxisSections; j++)
			{
				yPixelLocation = (int)(m_Chart.m_ChartArea.m_CanvasRect.Bottom -((m_Chart.m_ChartArea.m_CanvasRect.Height-i)/numberOfYAxisSections)*j);
				if(m_ShowScaleLines == true)
					m_Chart.m_Graphics.DrawLine(new Pen(m_yScaleLineColor),m_CanvasRect.Left,yPixelLocation,m_CanvasRect.Right-1,yPixelLocation );
				if(m_Chart.m_ChartAttr.ShowYScale == true)
				{
					if(m_Chart.ShowLegend && m_Chart.m_Legend.Position==Position.Left)
					{
                        // Labels start after the left legend's margin (the default when Margin is
                        // 0), plus half a font height.
                        int margin = (m_Chart.m_Legend.Margin == 0) ? m_Chart.m_Legend.MarginDefault : m_Chart.m_Legend.Margin;
                        margin += (m_Chart.m_ChartAttr.FontHeight(m_Chart.m_Graphics,m_Chart.m_ChartAttr.YAxisFont)/2);
						if(m_Chart.m_ChartAttr.AutoScale() == true)
							m_Chart.m_Graphics.DrawString(String.Format("{0}",NextAutoYScaleValue(j,numberOfYAxisSections,yScaleUnit)),m_Chart.m_ChartAttr.XAxisFont,new SolidBrush(Color.Black),margin,yPixelLocation - SpaceForYAxisStrings/2);
						else
							m_Chart.m_Graphics.DrawString(NextYScaleValue(j,numberOfYAxisSections,yScaleUnit),m_Chart.m_ChartAttr.XAxisFont,new SolidBrush(Color.Black),margin,yPixelLocation - SpaceForYAxisStrings/2);
					}
					else
					{
						if(m_Chart.m_ChartAttr.AutoScale() == true)
							m_Chart.m_Graphics.DrawString(String.Format("{0}",NextAutoYScaleValue(j,numberOfYAxisSections,yScaleUnit)),m_Chart.m_ChartAttr.XAxisFont,new SolidBrush(Color.Black),0,yPixelLocation - SpaceForYAxisStrings/2);
						else
							m_Chart.m_Graphics.DrawString(NextYScaleValue(j,numberOfYAxisSections,yScaleUnit),m_Chart.m_ChartAttr.XAxisFont,new SolidBrush(Color.Black),0,yPixelLocation - SpaceForYAxisStrings/2);
					}
				}
			}
		}

		/// <summary>
		/// First scale value drawn the bottom scale value = 0 
		/// drawn from the bottom 0 up
		/// </summary>
		private string NextYScaleValue(int ValueToDrawFromBottom,int NumberOfYValuesToDraw, double ScaleFactor)
		{
			//for whats drawn
			if(ValueToDrawFromBottom == 0)
				return Convert.ToString(Math.Round(m_Chart.m_ChartAttr.SeriesChartYAxisMin,m_Chart.m_ChartAttr.yAxisPrecision));
			else if(ValueToDrawFromBottom == NumberOfYValuesToDraw)
				return Convert.ToString(Math.Round(m_Chart.m_ChartAttr.SeriesChartYAxisMax,m_Chart.m_ChartAttr.yAxisPrecision));
			else
			{
				// The ends return the exact axis min and max, so rounding never shifts them.
				// Between them the value is min + j*unit, e.g. min -20, unit 10, j=3 gives 10.
				return Convert.ToString(Math.Round((m_Chart.m_ChartAttr.SeriesChartYAxisMin + (ValueToDrawFromBottom*ScaleFactor)),m_Chart.m_ChartAttr.yAxisPrecision));
			}

		}

		/// <summary>
		/// Same as NextYScaleValue, but bounded by the series' own min and max for auto scale.
		/// </summary>
		private string NextAutoYScaleValue(int ValueToDrawFromBottom,int NumberOfYValuesToDraw, double ScaleFactor)
		{
			//for whats drawn
			if(ValueToDrawFromBottom == 0)
				return Convert.ToString(Math.Round(m_Chart.m_ChartAttr.SeriesMinValue,m_Chart.m_ChartAttr.yAxisPrecision));
			else if(ValueToDrawFromBottom == NumberOfYValuesToDraw)
				return Convert.ToString(Math.Round(m_Chart.m_ChartAttr.SeriesMaxValue,m_Chart.m_ChartAttr.yAxisPrecision));
			else
			{
				return Convert.ToString(Math.Round((m_Chart.m_ChartAttr.SeriesMinValue + (ValueToDrawFromBottom*ScaleFactor)),m_Chart.m_ChartAttr.yAxisPrecision));
			}

		}

		/// <summary>
		/// Takes into account the series min and max values and creates
		/// a canvas to draw them on ( with an up or down displacement, offset)
		/// </summary>
		private int GetYCenterPixelLocation()
		{
			//If min value is less 0 then need to account for that
			if(m_Chart.m_ChartAttr.SeriesMinValue <= 0)
				m_Chart.m_ChartAttr.seriesValueRange = m_Chart.m_ChartAttr.SeriesMaxValue + Math.Abs(m_Chart.m_ChartAttr.SeriesMinValue);
			else
				m_Chart.m_ChartAttr.seriesValueRange = m_Chart.m_ChartAttr.SeriesMaxValue - m_Chart.m_ChartAttr.SeriesMinValue;

			// The zero line lies max * pixelsPerValue below Top. For example, height 200, range
			// 100 and max 80 gives Top+160.
			if(m_Chart.m_ChartAttr.AutoScale() == true)
				return (int)((m_Chart.m_ChartArea.m_CanvasRect.Height/m_Chart.m_ChartAttr.seriesValueRange) * m_Chart.m_ChartAttr.SeriesMaxValue + m_Chart.m_ChartArea.m_CanvasRect.Top);
			else
				return (int)((m_Chart.m_ChartArea.m_CanvasRect.Height/m_Chart.m_ChartAttr.seriesValueRange) * m_Chart.m_ChartAttr.SeriesChartYAxisMax + m_Chart.m_ChartArea.m_CanvasRect.Top);

		}

		internal void DrawYValuePopUp(MouseEventArgs e, bool Display)
		{
			m_yValuePopUp.Draw(e, Display);
		}
	}
}
