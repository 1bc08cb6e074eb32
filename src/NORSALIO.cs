using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace NORSALIO
{
    /// <summary>
    /// Used for internal storage of Series only!!! DONT TOUCH!
    /// </summary>
    internal class SeriesContainer : ArrayList
    {
        /// <summary>
        /// Holds only Series objects; the pie code casts every element to Series.
        /// </summary>
        internal SeriesContainer() : base() { }
    }

    /// <summary>
    /// Provides a data container for single point data
    /// in a graph.  Contains properties inherited from ArrayList,
    /// such as Item, Count, and methods such as Add, Clear, Contains, etc.
    /// </summary>
    public class Series : ArrayList
    {
        /// <summary>
        /// Overloads that take no colour leave SeriesColor at its default, which equals
        /// Color.Empty, so pie drawing picks a palette colour for the series instead.
        /// </summary>
        public Series(Color color, ChartType chartType)
        {
            this.SeriesColor = color;
            this.ChartType = chartType;
        }
        public Series(Color color, ChartType chartType, ScatterShape Shape)
        {
            this.SeriesColor = color;
            this.ChartType = chartType;
            this.SeriesShape = Shape;
        }
        public Series(string seriesLabel, ChartType chartType)
        {
            this.SeriesLabel = seriesLabel;
            this.ChartType = chartType;
        }
        public Series(string seriesLabel, ChartType chartType, ScatterShape Shape)
        {
            this.SeriesLabel = seriesLabel;
            this.ChartType = chartType;
            this.SeriesShape = Shape;
        }
        public Series(string seriesLabel, Color color, ChartType chartType)
        {
            this.SeriesLabel = seriesLabel;
            this.SeriesColor = color;
            this.ChartType = chartType;
        }
        public Series(string seriesLabel, Color color, ChartType chartType, ScatterShape Shape)
        {
            this.SeriesLabel = seriesLabel;
            this.SeriesColor = color;
            this.ChartType = chartType;
            this.SeriesShape = Shape;
        }
        public Series() : base() { }

        /// <summary>
        /// For Scatterplots, Line Charts etc that automatically assign colours.
        /// </summary>
        public Color SeriesColor = new Color();

        /// <summary>
        /// Label shown in graph's legend.
        /// </summary>
        public string SeriesLabel = "";

        /// <summary>
        /// Type of chart used to display series.
        /// </summary>
        public ChartType ChartType = ChartType.Bar;

        /// <summary>
        /// Used only for scatterplots.
        /// </summary>
        public ScatterShape SeriesShape = ScatterShape.Square;

        /// <summary>
        /// Used only for line charts.
        /// </summary>
        public float LineWidth = 1.0F;

        public void AddXY(double xValue)
        {
            AddXY(xValue, "");
        }

        /// <summary>
        /// xValue is stored as the point's value and yValue as its label. Pie charts read only the
        /// first point's value, so a pie series needs at least one point.
        /// </summary>
        public void AddXY(double xValue, string yValue)
        {
            base.Add(new PointObject(xValue, yValue));
        }
    }

    /// <summary>
    /// One stored data point: a numeric value and its label.
    /// </summary>
    class PointObject
    {
        internal PointObject() { }
        internal PointObject(double val, string label)
        {
            this.val = val;
            this.label = label;
        }

        public string label;
        public double val;
    }
}
