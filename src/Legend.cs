/*
 * Paints a chart's series legend onto the chart's shared Graphics and reports the height the
 * legend needs. Nothing is drawn, and the height is zero, unless the legend flag is on and there
 * is more than one series. Draw measures the legend font once and then paints the background box
 * before the items, so the swatches and labels sit on top of it. Top and bottom legends place
 * three items per row across the canvas width. Left and right legends stack one item per line
 * beside the canvas.
 */
using System;

namespace NORSALIO
{
	using System.Drawing;
	
	///	<summary>
	/// Legend.
	///	</summary>
	internal class Legend
	{	
		/// <summary>
		/// This font is used for the label text and also, through the chart's font-height helper,
		/// as the row height in every layout.
		/// </summary>
		internal System.Drawing.Font Font = new System.Drawing.Font("Arial", 7, FontStyle.Bold);
		internal NORSALIO.Position Position;
		/// <summary>
		/// Width of a left or right legend box; zero selects MarginDefault.
		/// </summary>
		internal int Margin;
        internal int MarginDefault = 50;
        internal System.Drawing.Color BackColor = System.Drawing.Color.White;
        internal bool ShowLegendBorder = true;
        private int m_Height;
        private Chart chart;

        /// <summary>
        /// For top or bottom, the height is rows of three times the font height: 7 series with a
        /// 12-pixel font give ceil(7 / 3) = 3 rows, or 36 pixels. Left or right legends report a
        /// single font height, whatever the series count.
        /// </summary>
        internal int Height
        {
            get
            {
                if (chart.m_ChartAttr.showLegend && chart.m_SeriesContainer.Count > 1)
                {
                    switch (this.Position)
                    {
                        case NORSALIO.Position.Top:
                        case NORSALIO.Position.Bottom:
                            m_Height= (int)System.Math.Ceiling((double)chart.m_SeriesContainer.Count / 3) * chart.m_ChartAttr.FontHeight(chart.m_Graphics, Font);
                            break;
                        case NORSALIO.Position.Left:
                        case NORSALIO.Position.Right:
                            m_Height= chart.m_ChartAttr.FontHeight(chart.m_Graphics, Font);
                            break;
                    }
                    return m_Height;
                }
                else 
                {
                    m_Height = 0;
                    return m_Height;                
                }
            }
            set{ }
        }
	    /// <summary> 
	    /// Initializes a new instance of the Legend class.
	    /// </summary>
	    internal Legend(Chart parent)
        {
            // Height, Draw and both drawing helpers read all their data through this parent.
            chart = parent;
        }       

        internal void Draw()
        {
            if (chart.m_ChartAttr.showLegend && chart.m_SeriesContainer.Count > 1)
            {
                int FontHeight = chart.m_ChartAttr.FontHeight(chart.m_Graphics, Font);
                int HalfFontHeight = FontHeight / 2;
                DrawLegendBack(FontHeight, HalfFontHeight);
                DrawLegendItems(FontHeight, HalfFontHeight);
            }
        }

        private void DrawLegendBack(int fontHeight, int halfFontHeight)
        {
            Rectangle LegendRect;
            if (this.Position == NORSALIO.Position.Top)
            {
                // The box starts at y = 0 and spans the canvas width, one pixel narrower when the
                // first series is a pie. Its height is the row count times the font height plus
                // one: 4 series at 12 pixels give 2 * 12 + 1 = 25.
                double v = (double)chart.m_SeriesContainer.Count / 3;
                LegendRect = new Rectangle(chart.m_ChartArea.m_CanvasRect.Left, 0, ((Series)chart.m_SeriesContainer[0]).ChartType == ChartType.Pie ? chart.m_ChartArea.m_CanvasRect.Width - 1 : chart.m_ChartArea.m_CanvasRect.Width,
                    (int)(System.Math.Ceiling(v) * fontHeight)+1);
            }
            else if (this.Position == NORSALIO.Position.Left)
            {
                // The box starts at x = 0 and is Margin (or MarginDefault) wide, with one row per
                // series plus a pixel. A pie chart moves it down by half a font height.
                LegendRect = new Rectangle(0, ((Series)chart.m_SeriesContainer[0]).ChartType == ChartType.Pie ? chart.m_ChartArea.m_CanvasRect.Top + halfFontHeight : chart.m_ChartArea.m_CanvasRect.Top, Margin == 0 ? MarginDefault : Margin,
                    chart.m_SeriesContainer.Count * fontHeight + 1);
            }
            else if (this.Position == NORSALIO.Position.Right)
            {
                LegendRect = new Rectangle(chart.m_ChartArea.m_CanvasRect.X + chart.m_ChartArea.m_CanvasRect.Width + halfFontHeight, ((Series)chart.m_SeriesContainer[0]).ChartType == ChartType.Pie ? chart.m_ChartArea.m_CanvasRect.Top + halfFontHeight : chart.m_ChartArea.m_CanvasRect.Top, 
                    Margin == 0 ? MarginDefault : Margin, chart.m_SeriesContainer.Count * fontHeight + 1);
            }
            else
            {
                // The box starts half a font height below the canvas, and a further row lower when
                // X-axis labels are shown, so that it clears those labels.
                int top = chart.m_ChartArea.m_CanvasRect.Bottom + fontHeight / 2;
                double v = (double)chart.m_SeriesContainer.Count / 3;
                if (chart.m_ChartAttr.ShowXScale)
                {
                    top += fontHeight;
                }
                
                LegendRect = new Rectangle(chart.m_ChartArea.m_CanvasRect.X, 
                    top, ((Series)chart.m_SeriesContainer[0]).ChartType == ChartType.Pie ? chart.m_ChartArea.m_CanvasRect.Width - 1 : chart.m_ChartArea.m_CanvasRect.Width, 
                    (int)(System.Math.Ceiling(v) * fontHeight)+1);
            }
            chart.m_Graphics.FillRectangle(new SolidBrush(BackColor), LegendRect);
            if (ShowLegendBorder)
            {
                chart.m_Graphics.DrawRectangle(new Pen(chart.BorderColor), LegendRect);
            }
        }

        private void DrawLegendItems(int fontHeight,int halfFontHeight)
        {
            // The swatch is half the font height wide and three quarters of it tall, and a fifth
            // of the font height is the gap before the label: a 12-pixel font gives a 6 x 9 swatch
            // and a 2-pixel gap.
            Size ItemRectSize = new Size((int)(fontHeight * 0.5), (int)(fontHeight * 0.75));            
            int LegendItemInterval = (int)(fontHeight * 0.2);
            Color color=new Color();
            int x = fontHeight;
            int y = 0;
            int j = 0;
            foreach (Series s in chart.m_SeriesContainer)
            {
                // A series without its own colour takes the palette entry at the same index j.
                color = s.SeriesColor == System.Drawing.Color.Empty ? NORSALIO.Chart.color[j] : s.SeriesColor;
                if (this.Position == NORSALIO.Position.Top)
                {                    
                    // Because j / 3 is integer division done before the cast, j - (j / 3) * 3
                    // equals j mod 3, and it picks one of three columns that are each a third of
                    // the canvas width. With a width of 300 and j = 4, x = X + 100 + 2.
                    x = (int)(chart.m_ChartArea.m_CanvasRect.Width / 3 * (j - (double)(j / 3) * 3)) + chart.m_ChartArea.m_CanvasRect.X + 2;

                    y = (int)((double)(j / 3) * fontHeight) + 1;
                    
                    // The swatch is centred in its row, (12 - 9) / 2 = 1 pixel down, and its
                    // outline follows the chart-wide border setting rather than ShowLegendBorder.
                    chart.m_Graphics.FillRectangle(new SolidBrush(color),
                        x, y + (fontHeight - ItemRectSize.Height) / 2, ItemRectSize.Width, ItemRectSize.Height);
                    if (chart.m_ChartAttr.ChartShowBorder)
                    {
                        chart.m_Graphics.DrawRectangle(new Pen(chart.m_ChartAttr.ChartBorderColor), x, y + (fontHeight - ItemRectSize.Height) / 2, ItemRectSize.Width, ItemRectSize.Height);
                    }
                    chart.m_Graphics.DrawString(s.SeriesLabel, this.Font, new SolidBrush(Color.Black),
                        x + ItemRectSize.Width + LegendItemInterval, y);
                }
                else if (this.Position == NORSALIO.Position.Bottom)
                {
                    x = (int)(chart.m_ChartArea.m_CanvasRect.Width / 3 * (j - (double)(j / 3) * 3)) + chart.m_ChartArea.m_CanvasRect.X + 2;

                    // Uses the same half-row and X-scale offsets as the bottom background box, so
                    // row 0 lands one pixel inside that box.
                    y = chart.m_ChartArea.m_CanvasRect.Bottom + (int)(System.Math.Floor((double)j / 3) * fontHeight) +
                        (fontHeight / 2) + 1;
                    if (chart.m_ChartAttr.ShowXScale)
                    {
                        y += fontHeight;
                    }
                    chart.m_Graphics.FillRectangle(new SolidBrush(color),
                        x, y + (fontHeight - ItemRectSize.Height) / 2, ItemRectSize.Width, ItemRectSize.Height);
                    if (chart.m_ChartAttr.ChartShowBorder)
                    {
                        chart.m_Graphics.DrawRectangle(new Pen(chart.m_ChartAttr.ChartBorderColor), x, y + (fontHeight - ItemRectSize.Height) / 2, ItemRectSize.Width, ItemRectSize.Height);
                    }                    
                    chart.m_Graphics.DrawString(s.SeriesLabel, this.Font, new SolidBrush(Color.Black),
                        x + ItemRectSize.Width + LegendItemInterval, y);
                }
                else if (this.Position == NORSALIO.Position.Left)
                {
                    // With a 12-pixel legend font, a 9-pixel swatch and a 14-pixel axis font, j =
                    // 0 gives 0 - 1 + 7 + 3 = 9. The label and the swatch share that top edge.
                    y = j * fontHeight - (fontHeight- ItemRectSize.Height)/2 + chart.m_ChartAttr.FontHeight(chart.m_Graphics, chart.m_ChartAttr.YAxisFont) / 2 + 3;
                    x = 2;
                    chart.m_Graphics.DrawString(s.SeriesLabel, this.Font, new SolidBrush(Color.Black),
                        ItemRectSize.Width + LegendItemInterval, y);

                    chart.m_Graphics.FillRectangle(new SolidBrush(color), x, y, ItemRectSize.Width, ItemRectSize.Height);
                    if (chart.m_ChartAttr.ChartShowBorder)
                    {
                        chart.m_Graphics.DrawRectangle(new Pen(chart.m_ChartAttr.ChartBorderColor), x, y, ItemRectSize.Width, ItemRectSize.Height);
                    }
                }
                else if (this.Position == NORSALIO.Position.Right)
                {                    
                    y = j * fontHeight - (fontHeight - ItemRectSize.Height) / 2 + chart.m_ChartAttr.FontHeight(chart.m_Graphics, chart.m_ChartAttr.YAxisFont) / 2 + 3;                    
                    // Two pixels inside the right box's left edge. The label is offset by
                    // halfFontHeight, which for a positive height always equals the swatch width.
                    x = chart.m_ChartArea.m_CanvasRect.X + chart.m_ChartArea.m_CanvasRect.Width + halfFontHeight + 2;
                    chart.m_Graphics.DrawString(s.SeriesLabel, this.Font, new SolidBrush(Color.Black), x + halfFontHeight + LegendItemInterval, y);
                    chart.m_Graphics.FillRectangle(new SolidBrush(color), x, y, ItemRectSize.Width, ItemRectSize.Height);
                    if (chart.m_ChartAttr.ChartShowBorder)
                    {
                        chart.m_Graphics.DrawRectangle(new Pen(chart.m_ChartAttr.ChartBorderColor), x, y, ItemRectSize.Width, ItemRectSize.Height);
                    }
                }                
                j++;
            }
        }
	}
}
