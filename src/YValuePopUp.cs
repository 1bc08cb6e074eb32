using System;
using System.Windows.Forms;
using System.Drawing;

namespace NORSALIO
{
	/// <summary>
	/// Shows the value under the mouse in a small box above and left of the cursor. The box is
	/// erased by copying the chart bitmap back over it.
	/// </summary>
	internal class YValuePopUp
	{
		private Chart chart;

		//used for positioning strings in pop up also
		private double m_FontHeight = 0;

		private const int iPopUpWidth=20;

		private Rectangle popUpArea = new Rectangle();

		private Rectangle prevPopUpArea = new Rectangle();

		private Font font = new Font("Arial",7,FontStyle.Regular);

		private double popUpHeight = 12;

		internal YValuePopUp(Chart parent)
		{
			chart = parent;
			font = chart.m_ChartAttr.YValuePopUpFont;
			Graphics g =  chart.CreateGraphics();
			m_FontHeight = chart.m_ChartAttr.FontHeight(g,font);
			// The box is 1.2 font heights tall, e.g. font height 12 gives 14.4, stored then cast
			// to 14.
			popUpHeight = chart.m_ChartAttr.FontHeight(g,font) + m_FontHeight*0.2;
		}

		internal void Draw(MouseEventArgs e, bool Display)
		{
			// Needs at least one series. The first series' type picks pie or axis mode.
			if(((Series)chart.m_SeriesContainer[0]).ChartType != ChartType.Pie)
				DrawYAxisValue(e, Display);
			else 
				DrawPieSegmentValue(e, Display);
		}

		private void DrawPieSegmentValue(MouseEventArgs e, bool Display)
		{
			Graphics g =  chart.CreateGraphics();
			double val = 0;

			//first just re-draw the previous bit that was there.
			ClearOldPopUpArea(g);

			if(Display == true)
			{
				//Draw the new pop up text and clear the area where the new pop up is going to go.
				
				int counter = 0;
				bool found = false;
				// A segment is found by an exact ARGB match between the pixel under the mouse and
				// the series colour. The palette index advances only for pie series without their
				// own colour. Pixels of any other colour show no pop up.
				foreach(Series s in chart.m_SeriesContainer)
				{
					if(s.ChartType != ChartType.Pie)
						continue;
					if(s.SeriesColor == Color.Empty)
					{
						int color = Chart.color[counter++].ToArgb();
						int pixelColor = chart.m_Bmp.GetPixel(e.X,e.Y).ToArgb();
						if(color.Equals(pixelColor))
							found = true;
					}
					else
					{
						int color = s.SeriesColor.ToArgb();
						int pixelColor = chart.m_Bmp.GetPixel(e.X,e.Y).ToArgb();
						if(color.Equals(pixelColor))
							found = true;
					}
						
					if(found)
					{
						// The value shown is the first point of the matching series.
						val = ((PointObject)s[0]).val;
						DrawPopUpArea(g,e,val);
						g.DrawString(val.ToString(), font, new SolidBrush(Color.Black), popUpArea.X+3,(int)(popUpArea.Y+m_FontHeight*(0.1)));
						DrawPopUpBorder(g);
						found = false;
						break;
					}
				}
			}
			g.Dispose();
		}

		private void DrawYAxisValue(MouseEventArgs e, bool Display)
		{
			Graphics g =  chart.CreateGraphics();
			double val = 0;

			//first just re-draw the previous bit that was there.
			ClearOldPopUpArea(g);

			if(Display == true)
			{
				//Draw the new pop up text and clear the area where the new pop up is going to go.
				val = YValueUnderPoint(e);
				DrawPopUpArea(g,e,val);
				g.DrawString(val.ToString(), font, new SolidBrush(Color.Black), popUpArea.X+3,(float)(popUpArea.Y+m_FontHeight*(0.1)));
				DrawPopUpBorder(g);
			}
			g.Dispose();
		}

		private void ClearOldPopUpArea(Graphics g)
		{
			// popUpArea and prevPopUpArea are set to the same rectangle, so this restores exactly
			// the last box drawn. It must run before the new box is placed.
			g.DrawImage(chart.m_Bmp,prevPopUpArea,popUpArea,GraphicsUnit.Pixel);
		}

		//make the pop up look nice for the A4 wizz bang graphics card
		private void DrawPopUpBorder(Graphics g)
		{
			if(chart.m_ChartAttr.ChartShowBorder)
			{
				Rectangle r = popUpArea;
				// DrawRectangle outlines one pixel past Width and Height, so shrinking keeps the
				// border inside the box.
				r.Width-=1;
				r.Height-=1;
				g.DrawRectangle(new Pen(chart.m_ChartAttr.ChartBorderColor),r);
			}
		}

		private void DrawPopUpArea(Graphics g,MouseEventArgs e,double val)
		{
			// The box ends 6 pixels right of the cursor and sits above it. The text is drawn with
			// 3 pixels of padding.
			popUpArea.X = e.X-(int)g.MeasureString(val.ToString(),font).Width;
			popUpArea.Y = (int)(e.Y-popUpHeight);
			popUpArea.Width = (int)g.MeasureString(val.ToString(),font).Width+6;
			popUpArea.Height = (int)popUpHeight;
			prevPopUpArea = popUpArea;
			g.FillRectangle(new SolidBrush(Color.White),popUpArea);
		}

		private double YValueUnderPoint(MouseEventArgs e)
		{
			// Screen y grows downward, so points above the zero line are positive. For example,
			// range 100, height 200 and 40 pixels above zero gives 20.
			return Math.Round(( (ValuePerPixel()) * PixelsFromCenter(e) ),chart.m_ChartAttr.yAxisPrecision);
		}

		private double PixelsFromCenter(MouseEventArgs e)
		{
			return (chart.m_ChartArea.m_yCenterPixelLocation-e.Y);
		}

		private double ValuePerPixel()
		{
			return (chart.m_ChartAttr.seriesValueRange/chart.m_ChartArea.m_CanvasRect.Height);
		}
    }
}
