/*
 * Plots one series as markers at evenly spaced x positions, with y measured from the chart's zero
 * line and clamped to the canvas, and can join the markers with straight lines. Geometry, the zero
 * line and the value range come from ChartArea and ChartAttr, which ChartArea.DrawYScaleValues
 * fills in. Series with fewer than two points draw nothing.
 */
using System.Windows.Forms;
using System.Drawing;

namespace NORSALIO
{
	/// <summary>
	/// Scatter chart.
	/// </summary>
	internal class Scatter
	{
		private Chart chart;

		internal Scatter(Chart parent)
		{
			chart = parent;
		}

		internal void DrawSeries(Series s,int seriesIndex)
		{
			double canvasPixelsPerValue=0;
			int x = 0,y = 0;
		
			if(s.Count > 1)
				canvasPixelsPerValue = chart.m_ChartArea.m_CanvasRect.Height/chart.m_ChartAttr.seriesValueRange;
			else 
				return;

			int i = 0;
			
			// The first connecting line starts at the left edge on the zero line.
			int prevx = chart.m_ChartArea.m_CanvasRect.Left, prevy = chart.m_ChartArea.m_yCenterPixelLocation;
			foreach(PointObject p in s)
			{
				// Spreads the points across the full width; with 5 points on a 400-wide canvas, x
				// steps by 100 and the last point lands on the right edge.
				x = chart.m_ChartArea.m_CanvasRect.Left + (i*chart.m_ChartArea.m_CanvasRect.Width)/(s.Count-1);
				y = (int)(chart.m_ChartArea.m_yCenterPixelLocation - (p.val*canvasPixelsPerValue));
				y = CheckChartBoundaries(y, chart.m_ChartArea.m_CanvasRect);
				
				Color c = ( s.SeriesColor == Color.Empty ) ? Chart.color[seriesIndex] : s.SeriesColor;
				int scatterShapeSize = (int)(chart.m_ChartAttr.FontHeight(chart.m_Graphics, chart.YAxisFont) * 0.5);
				if(chart.m_ChartAttr.DrawScatterLine) {
					chart.m_Graphics.DrawLine(new Pen(c), prevx, prevy, x, y);
					prevx = x;
					prevy = y;
				}
				switch(s.SeriesShape) {
					case ScatterShape.Circle:
						DrawShape.CircleAtPoint(chart.m_Graphics, new Point(x,y), new Size(scatterShapeSize,scatterShapeSize), c, chart.ShowBorder, chart.m_ChartAttr.ChartBorderColor);
						break;
					case ScatterShape.Square:
						DrawShape.SquareAtPoint(chart.m_Graphics, new Point(x,y), new Size(scatterShapeSize,scatterShapeSize), c, chart.ShowBorder, chart.m_ChartAttr.ChartBorderColor);
						break;
					case ScatterShape.Diamond:
						DrawShape.DiamondAtPoint(chart.m_Graphics, new Point(x,y), new Size(scatterShapeSize,scatterShapeSize), c, chart.ShowBorder, chart.m_ChartAttr.ChartBorderColor);
						break;
					case ScatterShape.Triangle:
					// Triangle is also the fallback for any other shape value.
					default:
						DrawShape.TriangleAtPoint(chart.m_Graphics, new Point(x,y), new Size(scatterShapeSize,scatterShapeSize), c, chart.ShowBorder, chart.m_ChartAttr.ChartBorderColor);
						break;
				}
				if(chart.m_ChartAttr.ShowXScale)
					chart.m_Graphics.DrawString(p.label.ToString(),chart.m_ChartAttr.XAxisFont,new SolidBrush(Color.Black),x - chart.m_Graphics.MeasureString(p.label,chart.m_ChartAttr.XAxisFont).Width/2,chart.m_ChartArea.m_CanvasRect.Bottom + 5);

				i++;
			}
		}

		/// <summary>
		/// Keeps y between the canvas top and bottom, so out-of-range values sit on the edge.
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
