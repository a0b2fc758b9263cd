// Stand-in for the outside IHaccpChart chart library, written from the program's calls.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace IHaccpChart
{
    /// <summary>
    /// One line of the chart: its points and how it is drawn.
    /// </summary>
    public class ChartPrimitive
    {
        public bool ShowInLegend { get; set; }
        public bool Filled { get; set; }
        public bool Dashed { get; set; }
        public double LineThickness { get; set; } = 1;
        public Color Color { get; set; } = Colors.Black;
        public string Label { get; set; }
        internal List<Point> Points { get; } = new List<Point>();

        public void AddPoint(Point P)
        {
            Points.Add(P);
        }
    }
}
