// Stand-in for the outside IHaccpChart chart library, written from the program's calls.
using System.Windows.Controls;

namespace IHaccpChart
{
    /// <summary>
    /// Control hosting one XYLineChart.
    /// </summary>
    public class UIHaccpChart : UserControl
    {
        public XYLineChart XYLineChart { get; } = new XYLineChart();

        public UIHaccpChart()
        {
            Content = XYLineChart;
        }
    }
}
