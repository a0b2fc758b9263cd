// Stand-in for the outside IHaccpChart chart library, written from the program's calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace IHaccpChart
{
    /// <summary>
    /// Line chart. The drawing is made at once into a DrawingVisual child, so it also shows in a
    /// detached control that was only arranged and is then rendered to a bitmap.
    /// </summary>
    public class XYLineChart : FrameworkElement
    {
        readonly DrawingVisual Plot = new DrawingVisual();
        readonly Typeface Face = new Typeface("Segoe UI");
        Brush GridBrush = Brushes.Silver, TextBrush = Brushes.Black;
        string Measurement = "", TitleText, YAxisText;

        public List<ChartPrimitive> Primitives { get; } = new List<ChartPrimitive>();
        public string[] SubNotes { get; set; }
        public DateTime DateStart { get; set; }
        public DateTime DateStop { get; set; }

        public string Title
        {
            get { return TitleText; }
            set { TitleText = value; RedrawPlotLines(); }
        }

        public string YAxisLabel
        {
            get { return YAxisText; }
            set { YAxisText = value; RedrawPlotLines(); }
        }

        public XYLineChart()
        {
            AddVisualChild(Plot);
        }

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int Index) => Plot;

        protected override void OnRenderSizeChanged(SizeChangedInfo Info)
        {
            base.OnRenderSizeChanged(Info);
            RedrawPlotLines();
        }

        /// <summary>
        /// First color for the grid lines, second for the frame and the texts.
        /// </summary>
        public void SetColors(Color Grid, Color Text)
        {
            GridBrush = new SolidColorBrush(Grid);
            TextBrush = new SolidColorBrush(Text);
            RedrawPlotLines();
        }

        /// <summary>
        /// Unit written after the values of the Y axis.
        /// </summary>
        public void SetMeasurement(string Unit)
        {
            Measurement = Unit ?? "";
        }

        public void RedrawPlotLines()
        {
            double W = ActualWidth > 0 ? ActualWidth : Width, H = ActualHeight > 0 ? ActualHeight : Height;
            using (DrawingContext Dc = Plot.RenderOpen())
            {
                if (!(W > 150 && H > 120))
                {
                    return;
                }
                double L = 80, T = 30, R = W - 15, B = H - 50;
                double MinX = double.MaxValue, MaxX = double.MinValue, MinY = double.MaxValue, MaxY = double.MinValue;
                foreach (ChartPrimitive P in Primitives)
                {
                    foreach (Point Pt in P.Points)
                    {
                        MinX = Math.Min(MinX, Pt.X);
                        MaxX = Math.Max(MaxX, Pt.X);
                        MinY = Math.Min(MinY, Pt.Y);
                        MaxY = Math.Max(MaxY, Pt.Y);
                    }
                }
                if (MinX > MaxX)
                {
                    MinX = MinY = 0;
                    MaxX = MaxY = 1;
                }
                if (MaxX == MinX)
                {
                    MaxX = MinX + 1;
                }
                double Pad = MaxY == MinY ? 1 : (MaxY - MinY) * 0.05;
                MinY -= Pad;
                MaxY += Pad;
                Point Map(Point P) => new Point(L + (P.X - MinX) * (R - L) / (MaxX - MinX), B - (P.Y - MinY) * (B - T) / (MaxY - MinY));

                Pen GridPen = new Pen(GridBrush, 1);
                for (int I = 0; I <= 4; I++)
                {
                    double Y = B - I * (B - T) / 4;
                    Dc.DrawLine(GridPen, new Point(L, Y), new Point(R, Y));
                    Write(Dc, (MinY + I * (MaxY - MinY) / 4).ToString("0.0") + " " + Measurement, L - 4, Y - 8, 1, 12);
                }
                Dc.DrawRectangle(null, new Pen(TextBrush, 1), new Rect(L, T, R - L, B - T));
                Write(Dc, TitleText, W / 2, 5, 0.5, 16);
                Write(Dc, DateStart.ToString("g"), L, B + 4, 0, 12);
                Write(Dc, DateStop.ToString("g"), R, B + 4, 1, 12);
                Dc.PushTransform(new RotateTransform(-90, 4, (T + B) / 2));
                Write(Dc, YAxisText, 4, (T + B) / 2, 0.5, 14);
                Dc.Pop();

                double LegendX = L;
                foreach (ChartPrimitive P in Primitives)
                {
                    Pen LinePen = new Pen(new SolidColorBrush(P.Color), P.LineThickness) { DashStyle = P.Dashed ? DashStyles.Dash : DashStyles.Solid };
                    if (P.Points.Count > 0)
                    {
                        StreamGeometry Line = new StreamGeometry();
                        using (StreamGeometryContext C = Line.Open())
                        {
                            C.BeginFigure(Map(P.Points[0]), P.Filled, false);
                            C.PolyLineTo(P.Points.ConvertAll(Map), true, true);
                        }
                        Dc.DrawGeometry(P.Filled ? LinePen.Brush : null, LinePen, Line);
                    }
                    if (P.ShowInLegend)
                    {
                        Dc.DrawLine(LinePen, new Point(LegendX, B + 35), new Point(LegendX + 20, B + 35));
                        LegendX += 40 + Write(Dc, P.Label, LegendX + 25, B + 26, 0, 12);
                    }
                }
            }
        }

        /// <summary>
        /// Writes a text at X aligned by Align (0 left, 0.5 center, 1 right) and returns its width.
        /// </summary>
        double Write(DrawingContext Dc, string Text, double X, double Y, double Align, double Size)
        {
            FormattedText F = new FormattedText(Text ?? "", CultureInfo.CurrentCulture, FlowDirection.LeftToRight, Face, Size, TextBrush, 1);
            Dc.DrawText(F, new Point(X - F.Width * Align, Y));
            return F.Width;
        }
    }
}
