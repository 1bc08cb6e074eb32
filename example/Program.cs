using System;
using System.Windows.Forms;
using NORSALIO;

namespace Example
{
	/// <summary>
	/// Opens a form holding one chart of two bar series, with the legend at the bottom.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Chart chart = new Chart();
			chart.Dock = DockStyle.Fill;
			chart.LegendPosition = Position.Bottom;

			Series sales = new Series("Sales", ChartType.Bar);
			sales.AddXY(12, "Jan");
			sales.AddXY(18, "Feb");
			sales.AddXY(9, "Mar");
			chart.AddSeries(sales);

			Series costs = new Series("Costs", ChartType.Bar);
			costs.AddXY(7, "Jan");
			costs.AddXY(10, "Feb");
			costs.AddXY(11, "Mar");
			chart.AddSeries(costs);

			Form form = new Form();
			form.Text = "NORSALIO example";
			form.Controls.Add(chart);
			Application.Run(form);
		}
	}
}
