/*
 * Draws one series as vertical bars, with the bars of different bar series side by side in one
 * group per point index, and can draw each point's label under the x axis. It reads canvas
 * geometry and the zero line from ChartArea and the value range from ChartAttr, so
 * ChartArea.DrawYScaleValues must have set seriesValueRange and m_yCenterPixelLocation first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace NORSALIO
{
	internal class Bar
	{
		
		private Chart chart;

		internal Bar(Chart parent)
		{
			chart = parent;
		}

		internal void DrawSeries(Series s, int iSeriesNo,int iBarSeriesNo)
		{
			float xPixelLocation=0;
			int barHeight=0;
			// Each group gives up one spacing and the rest is shared by every bar; e.g. canvas
			// 400, 5 groups, spacing 5, 2 bar series gives (400-25)/10 = 37 after integer
			// division.
			int barWidth=(chart.m_ChartArea.m_CanvasRect.Width-(chart.m_ChartAttr.SeriesLargestBarCount*chart.m_ChartAttr.ChartBarSeriesSpacing))/(chart.m_ChartAttr.SeriesLargestBarCount*chart.m_ChartAttr.NumberOfBarSeries);
			Rectangle bar = new Rectangle(0,0,barWidth,0);
			int i = 0;
			
			foreach(PointObject p in s)
			{
				// Positive values rise from the zero line, negative ones hang below it, and both
				// get one extra pixel of height.
				if(p.val>=0)
				{
					barHeight = (int)((p.val)*(chart.m_ChartArea.m_CanvasRect.Height/chart.m_ChartAttr.seriesValueRange)+1);
					bar.Y=chart.m_ChartArea.m_yCenterPixelLocation-barHeight+1;
				}
				else
				{
					barHeight = (int)((Math.Abs(p.val))*(chart.m_ChartArea.m_CanvasRect.Height/chart.m_ChartAttr.seriesValueRange)+1);
					bar.Y = chart.m_ChartArea.m_yCenterPixelLocation;
				}
				// Group i starts after i spacings and i full groups, and iBarSeriesNo shifts the
				// bar within its group.
				bar.X = chart.m_ChartArea.m_CanvasRect.Left + i*chart.m_ChartAttr.ChartBarSeriesSpacing + i*chart.m_ChartAttr.NumberOfBarSeries*barWidth + iBarSeriesNo*barWidth;
				bar.Height = barHeight;
				
				Color barColour = (s.SeriesColor == Color.Empty) ? Chart.color[iSeriesNo] : s.SeriesColor;

				if(chart.m_ChartAttr.ChartFilled)
				{
		            chart.m_Graphics.FillRectangle(new SolidBrush(barColour),bar);
				}
				bar.Height -= 1;
				if(chart.m_ChartAttr.ChartShowBorder)
				{
					if(chart.m_ChartAttr.ChartFilled)
					{
						chart.m_Graphics.DrawRectangle(new Pen(chart.m_ChartAttr.ChartBorderColor),bar);
					}
					else
					{
						chart.m_Graphics.DrawRectangle(new Pen(barColour),bar);
					}
				}
				else if(!chart.m_ChartAttr.ChartFilled)
				{
					chart.m_Graphics.DrawRectangle(new Pen(barColour),bar);
				}
				if(chart.m_ChartAttr.ShowXScale)
				{
					//Work out where the middle of the bar is, 2 cases for legends with one series and more than one series
					if(chart.m_ChartAttr.NumberOfBarSeries == 1)
					{
						xPixelLocation =  bar.X+(barWidth-chart.m_Graphics.MeasureString(p.label,chart.m_ChartAttr.XAxisFont).Width)/2;
					}
				    else
				    {
					    // Centres the label under the whole group rather than under one bar.
					    xPixelLocation = chart.m_ChartArea.m_CanvasRect.Left + barWidth*chart.m_ChartAttr.NumberOfBarSeries*(i+1)
								    + (chart.m_ChartAttr.ChartBarSeriesSpacing) *i - chart.m_ChartAttr.NumberOfBarSeries*barWidth/2
								    - chart.m_Graphics.MeasureString(p.label,chart.m_ChartAttr.XAxisFont).Width/2;
				    }
					//now print and finish
					chart.m_Graphics.DrawString(p.label,chart.m_ChartAttr.XAxisFont,new SolidBrush(Color.Black),xPixelLocation,chart.m_ChartArea.m_CanvasRect.Bottom + 5);
				}
				i++;	
			}
		} 
	}
}
