/*
 * Draws every pie-type series of the parent chart as one pie whose slices are filled polygons.
 * DrawSeries reads the chart's canvas rectangle, series container and attributes, and turns each
 * series' first value into a share of the total and an angle range. It hands each range to
 * DrawSegment, which approximates the slice as a fan of straight edges on the chart's Graphics.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORSALIO
{
    class Pie
    {
        private Chart chart;

        internal Pie(Chart parent)
        {
            chart = parent;
        }

        internal void DrawSeries(SeriesContainer sc)
        {
            int centerX = chart.m_ChartArea.m_CanvasRect.X + chart.m_ChartArea.m_CanvasRect.Width / 2;
            int centerY = chart.m_ChartArea.m_CanvasRect.Y + chart.m_ChartArea.m_CanvasRect.Height / 2;

            int height = chart.m_ChartArea.m_CanvasRect.Height;
            int width = chart.m_ChartArea.m_CanvasRect.Width;

            // Both axes take the shorter side so the pie is round; a 300x200 canvas gives a
            // 200x200 pie.
            if (chart.m_ChartArea.m_CanvasRect.Height > chart.m_ChartArea.m_CanvasRect.Width)
                height = chart.m_ChartArea.m_CanvasRect.Width;
            else
                width = chart.m_ChartArea.m_CanvasRect.Height;

            double startAngle = 0, endAngle = 0, percentageOfTotal = 0;

            //Get total for percentages
            double total = 0;
            // Only the first point of each pie series counts, here and in the drawing loop below.
            foreach (Series s in chart.m_SeriesContainer)
            {
                if (s.ChartType == ChartType.Pie)
                    total += ((PointObject)s[0]).val;
            }

            int j = 0;
            Color colorToUseForSegment;
            foreach (Series s in chart.m_SeriesContainer)
            {
                if (s.ChartType == ChartType.Pie)
                {
                    // Series left at Color.Empty take the next palette entry, counted only across
                    // such series.
                    colorToUseForSegment = (s.SeriesColor == Color.Empty) ? Chart.color[j++] : s.SeriesColor;
                    percentageOfTotal = (((PointObject)s[0]).val / total) * 100;
                    // Each percent spans 3.6 degrees, so values 30 and 10 give 0 to 270 and 270 to
                    // 360; with y pointing down on screen, growing angles turn clockwise from the
                    // right.
                    endAngle = startAngle + percentageOfTotal * (360.0 / 100); //3.6
                    this.DrawSegment(colorToUseForSegment, centerX, centerY, width, height, startAngle, endAngle, chart.m_ChartAttr.ChartPieSegmentResolution, chart.m_ChartAttr.ChartShowBorder);
                    // Slices are laid end to end, so the last one ends at 360.
                    startAngle = endAngle;
                }
            }
        }

        private void DrawSegment(Color color, int x, int y, int width, int height, double startAngle, double endAngle, int intPieResolution, bool border)
        {
            double[] multipointsx = new double[intPieResolution];
            double[] multipointsy = new double[intPieResolution];

            // The slice is cut into resolution minus 2 steps, giving resolution minus 1 arc
            // points; with a resolution of 10, a 90 degree slice steps 11.25 degrees.
            double angleIncrement = (endAngle - startAngle) / (intPieResolution - 2);
            double currentAngle = startAngle;

            for (int i = 0; i <= (intPieResolution - 2); ++i)
            {
                //Calculate intermediate points
                multipointsx[i] = x + (Math.Cos(currentAngle * (Math.PI / 180.0))) * (width / 2);
                multipointsy[i] = y + (Math.Sin(currentAngle * (Math.PI / 180.0))) * (height / 2);

                currentAngle += angleIncrement;
            }

            //Increment the resolution by one to make up for the last data point being the actual end angle not the end angle minus one increment
            multipointsx[(intPieResolution) - 1] = x + (Math.Cos(endAngle * (Math.PI / 180.0))) * (width / 2);
            multipointsy[(intPieResolution) - 1] = y + (Math.Sin(endAngle * (Math.PI / 180.0))) * (height / 2);

            //Create the actual pie segment points for drawing
            System.Drawing.Point[] points = new System.Drawing.Point[intPieResolution];
            // Starting at the centre makes the polygon a wedge rather than a chord.
            points[0] = new System.Drawing.Point(x, y);                   //The first point in the centre of the pie
            for (int i = 1; i <= (intPieResolution - 1); ++i)
            {
                // Arc points shift up by one to make room for the centre and are truncated to
                // whole pixels.
                points[i] = new System.Drawing.Point((int)multipointsx[i - 1], (int)multipointsy[i - 1]);
            }

            //Reuse the points to create a multicurved pie
            chart.m_Graphics.FillPolygon(new SolidBrush(color), points);

            // The outline reuses the fill points, so it traces both straight edges and the arc.
            if (border == true)
            {
                //Reuse the points to create a multicurved pie outline
                chart.m_Graphics.DrawPolygon(new Pen(Color.Black), points);
            }
        }
    }
}
