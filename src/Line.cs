using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace NORSALIO
{
	/// <summary>
	/// Line chart.
	/// </summary>
	internal class Line
	{
		private Chart chart;

		internal Line(Chart parent)
		{
			chart = parent;
		}
		
		internal void DrawSeries(Series s,int seriesIndex)
		{
			double canvasPixelsPerValue=0;
			int x=0 ;
			int y=0;
		
			// Spacing points divides by Count-1, so a series of 0 or 1 points draws nothing.
			if(s.Count > 1)
				canvasPixelsPerValue = chart.m_ChartArea.m_CanvasRect.Height/chart.m_ChartAttr.seriesValueRange;
			else 
				return;

			if(chart.m_ChartAttr.ChartFilled)
			{
				int i = 0;
				// Two extra slots hold the corners that close the polygon on the zero line.
				Point [] points = new Point[s.Count+2];

				if(s.Count >= 2)
				{
					foreach(PointObject p in s)
					{
						// Points span Left to Right-1 evenly. Multiplying before dividing keeps
						// integer precision, e.g. width 301 and 4 points gives offsets 0, 100,
						// 200, 300.
						x = chart.m_ChartArea.m_CanvasRect.Left + (i*(chart.m_ChartArea.m_CanvasRect.Width-1))/(s.Count-1);
						y = (int)(chart.m_ChartArea.m_yCenterPixelLocation - (p.val*canvasPixelsPerValue)+1);
						points[i] = new Point(x,y);//start at top canvas area and add points

						if(chart.m_ChartAttr.ShowXScale)
							chart.m_Graphics.DrawString(p.label.ToString(),chart.m_ChartAttr.XAxisFont,new SolidBrush(Color.Black),x-chart.m_Graphics.MeasureString(p.label,chart.m_ChartAttr.XAxisFont).Width/2,chart.m_ChartArea.m_CanvasRect.Bottom + 5);
						i++;
					}
					//First add the last point - the right bottom point below the y axis
					points[i++] = new Point(chart.m_ChartArea.m_CanvasRect.Right-1,chart.m_ChartArea.m_yCenterPixelLocation);//right bottom point
					//Second add the last point - the left bottom point below the y axis
					points[i++] = new Point(chart.m_ChartArea.m_CanvasRect.Left,chart.m_ChartArea.m_yCenterPixelLocation);//left bottom point
				
					//finally draw the line
					if(s.SeriesColor == Color.Empty)
						chart.m_Graphics.FillPolygon(new SolidBrush(Chart.color[seriesIndex]),points);
					else
						chart.m_Graphics.FillPolygon(new SolidBrush(s.SeriesColor),points);
					if(chart.m_ChartAttr.ChartShowBorder)
						chart.m_Graphics.DrawPolygon(new Pen(Color.Black,s.LineWidth),points); //use black so lines always seen.
				}

			}
			else//just line data points together
			{
				if(s.Count >= 2)
				{
					int counter = 0;
					int previousXCoord = chart.m_ChartArea.m_CanvasRect.Left;
					// The first segment starts on the zero line at the left edge, which is also
					// the first point's x.
					int previousYCoord = chart.m_ChartArea.m_yCenterPixelLocation;
					foreach(PointObject p in s)
					{
						x = chart.m_ChartArea.m_CanvasRect.Left + (counter*(chart.m_ChartArea.m_CanvasRect.Width-1))/(s.Count-1);
						y = (int)(chart.m_ChartArea.m_yCenterPixelLocation - (p.val*canvasPixelsPerValue)+1);
						y = CheckChartBoundaries(y, chart.m_ChartArea.m_CanvasRect);
						//If the user's series colour has been set use its colour otherwise use chart colour
						if(s.SeriesColor == Color.Empty)
							chart.m_Graphics.DrawLine(new Pen(Chart.color[seriesIndex],s.LineWidth),previousXCoord,previousYCoord,x, y);
						else
							chart.m_Graphics.DrawLine(new Pen(s.SeriesColor,s.LineWidth),previousXCoord,previousYCoord,x, y);
							
						previousXCoord = x;
						previousYCoord = y;
						if(chart.m_ChartAttr.ShowXScale)
							chart.m_Graphics.DrawString(p.label.ToString(),chart.m_ChartAttr.XAxisFont,new SolidBrush(Color.Black),x - chart.m_Graphics.MeasureString(p.label,chart.m_ChartAttr.XAxisFont).Width/2,chart.m_ChartArea.m_CanvasRect.Bottom + 5);
						counter++;
					}
				}
			}
		}

		/// <summary>
		/// The result is clamped to Top..Bottom inclusive. Rectangle.Bottom is Y+Height.
		/// </summary>
		private int CheckChartBoundaries(int yCoord, Rectangle area)
		{
			if(yCoord < area.Top)
				return area.Top;
			else if(yCoord > area.Bottom)
				return area.Bottom;
			else
				return yCoord;
		}
	}
}
