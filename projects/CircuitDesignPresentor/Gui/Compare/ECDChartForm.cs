// Written from its caller because no file of the tree held it: HPnlCompare shows it after a
// comparison with the total cost of the Before and After files and four cost tables (first column
// the group, second the Cost): for wires by size (Sq) and by material (Mat), for connectors by
// manufacturer (passed in both pairs). It draws each pair as Before and After bars.
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;

namespace CircuitDesignPresentor.Gui.Compare
{
    /// <summary>
    /// Cost comparison of a Before and an After file: the totals and the costs per group.
    /// </summary>
    public class ECDChartForm : XtraForm
    {
        private readonly LabelControl lb_total;
        private readonly ChartControl chart_first;
        private readonly ChartControl chart_second;

        public ECDChartForm(int totalBefore, int totalAfter, DataTable firstBefore, DataTable firstAfter,
            DataTable secondBefore, DataTable secondAfter, string type)
        {
            lb_total = new LabelControl()
            {
                Name = "lb_total",
                Location = new Point(12, 12),
                AutoSize = true,
                Text = "Total cost: before " + totalBefore + ", after " + totalAfter + ", difference " + (totalAfter - totalBefore),
            };
            bool wires = type == "Wire";
            chart_first = Chart(wires ? "Cost by size" : "Cost by manufacturer", firstBefore, firstAfter);
            chart_first.Location = new Point(12, 40);
            chart_second = Chart(wires ? "Cost by material" : "Cost by manufacturer", secondBefore, secondAfter);
            chart_second.Location = new Point(12, 300);

            this.Controls.Add(lb_total);
            this.Controls.Add(chart_first);
            this.Controls.Add(chart_second);
            this.ClientSize = new Size(624, 560);
            this.Name = "ECDChartForm";
            this.Text = "Cost comparison";
        }

        private static ChartControl Chart(string title, DataTable before, DataTable after)
        {
            var chart = new ChartControl() { Size = new Size(600, 250) };
            chart.Titles.Add(new ChartTitle() { Text = title });
            chart.Series.Add(CostSeries("Before", before));
            chart.Series.Add(CostSeries("After", after));
            return chart;
        }

        private static Series CostSeries(string name, DataTable costs)
        {
            var series = new Series(name, ViewType.Bar);
            if (costs == null || costs.Columns.Count < 2) return series;
            foreach (DataRow row in costs.Rows)
            {
                double cost;
                if (double.TryParse(row[1].ToString(), out cost))
                    series.Points.Add(new SeriesPoint(row[0].ToString(), cost));
            }
            return series;
        }
    }
}
