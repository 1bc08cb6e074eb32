/*
 * Holds shared chart settings and per-draw series statistics that the chart drawers read, plus
 * small font-measuring helpers.
 */
using System;
using System.Drawing;

namespace NORSALIO
{
	/// <summary>
	/// Anything that doesnt fit anywhere else and also affects chart.
	/// </summary>
	internal class ChartAttr
	{
		internal int SeriesLargestBarCount, NumberOfBarSeries, ChartBarSeriesSpacing = 5, ChartPieSegmentResolution = 20, yAxisPrecision = 2;
		internal double SeriesMinValue, SeriesMaxValue, seriesValueRange;
        internal bool DrawScatterLine = false;
        internal Font XAxisFont = new Font("Arial",7,FontStyle.Bold);
		internal Font YAxisFont = new Font("Arial",7,FontStyle.Bold);
		internal Font YValuePopUpFont = new Font("Arial",7,FontStyle.Bold);
		internal Bitmap backImage;
		internal bool ShowXScale = true,ShowYScale = true,ChartFilled = true,showPopUp = true,showLegend = true;
		internal Color ChartBorderColor = Color.Black,GradientStartColor = Color.White,GradientEndColor = Color.White;
		internal bool ChartShowBorder = true;
		internal double SeriesChartYAxisMax = 0, SeriesChartYAxisMin = 0;
		/// <summary>
		/// Reserves 25 pixels for y scale values when they are shown, otherwise none.
		/// </summary>
		internal int yScaleSpace
		{
			set{}
			get
			{
				if(ShowYScale == true)
					return 25;
				else
					return 0;
			}
		}

		internal bool ShowGradient = false;
		internal GradientDirection GradientDirection = NORSALIO.GradientDirection.Horizontal;
		internal ImageStyle ImageStyle = NORSALIO.ImageStyle.Centered;

		/// <summary>
		/// Axis limits of zero for both max and min mean auto scaling from the series' own min and
		/// max values.
		/// </summary>
		internal bool AutoScale()
		{
			return (SeriesChartYAxisMax == 0 && SeriesChartYAxisMin == 0);
		}

		/// <summary>
		/// Height of a digit string in the given font, rounded to whole pixels and used as a text
		/// line height.
		/// </summary>
		internal int FontHeight(Graphics g, Font f)
		{
			return Convert.ToInt32(g.MeasureString("012456789",f).Height);
		}

		internal int StringWidth(Graphics g, string s, Font f)
		{
		    return 0;
		}
	}
}
