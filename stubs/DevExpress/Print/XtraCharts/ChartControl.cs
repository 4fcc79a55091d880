// Stand-in for DevExpress.XtraCharts (not the real library): ChartControl, a control that draws its
// titles, legend and bar or line series (points given directly or read from its data source) on an
// XY diagram with System.Drawing, written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public partial class ChartControl : Control, ISupportInitialize
    {
        private static readonly Color[] Palette =
        {
            Color.FromArgb(91, 155, 213), Color.FromArgb(237, 125, 49), Color.FromArgb(165, 165, 165),
            Color.FromArgb(255, 192, 0), Color.FromArgb(68, 114, 196), Color.FromArgb(112, 173, 71),
            Color.FromArgb(37, 94, 145), Color.FromArgb(158, 72, 14), Color.FromArgb(99, 99, 99),
            Color.FromArgb(153, 115, 0)
        };

        private object dataSource;

        public ChartControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
            Series.Changed += (sender, e) => Invalidate();
        }

        public SeriesCollection Series { get; } = new SeriesCollection();

        /// <summary>The series as the designer stores them.</summary>
        [Browsable(false)]
        public Series[] SeriesSerializable
        {
            get { return Series.ToArray(); }
            set
            {
                Series.Clear();
                if (value != null) Series.AddRange(value);
            }
        }

        /// <summary>
        /// This stub only stores the template and never builds series from it. DevExpress
        /// ChartControl creates series from the template when a series data member splits the data
        /// source.
        /// </summary>
        public SeriesTemplate SeriesTemplate { get; } = new SeriesTemplate();

        public ChartTitleCollection Titles { get; } = new ChartTitleCollection();

        public Diagram Diagram { get; } = new XYDiagram();

        public Legend Legend { get; } = new Legend();

        /// <summary>
        /// The name is stored but never read, because colors always come from the fixed Palette
        /// above. DevExpress ChartControl instead takes series colors from the palette this name
        /// selects.
        /// </summary>
        public string PaletteName { get; set; } = string.Empty;

        /// <summary>A list of items whose properties the series' data members name.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                Invalidate();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        /// <summary>A series' points: its own points, or one per data source item when it names data members.</summary>
        private List<SeriesPoint> PointsOf(Series series)
        {
            if (dataSource == null || string.IsNullOrEmpty(series.ArgumentDataMember) || series.ValueDataMembers.Count == 0)
                return series.Points.ToList();
            var points = new List<SeriesPoint>();
            IEnumerable items = dataSource as IEnumerable;
            var listSource = dataSource as IListSource;
            if (listSource != null) items = listSource.GetList();
            if (items == null) return points;
            foreach (object item in items)
            {
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
                PropertyDescriptor argument = properties.Find(series.ArgumentDataMember, true);
                if (argument == null) continue;
                var values = new List<double>();
                foreach (string member in series.ValueDataMembers)
                {
                    PropertyDescriptor value = properties.Find(member, true);
                    values.Add(value == null ? 0 : ToDouble(value.GetValue(item)));
                }
                points.Add(new SeriesPoint(argument.GetValue(item), values.ToArray()));
            }
            return points;
        }

        private static double ToDouble(object value)
        {
            if (value == null || value is DBNull) return 0;
            try
            {
                return Convert.ToDouble(value, CultureInfo.CurrentCulture);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle area = ClientRectangle;
            area.Inflate(-8, -8);

            foreach (ChartTitle title in Titles)
            {
                if (string.IsNullOrEmpty(title.Text)) continue;
                Font font = title.Font ?? Font;
                int height = (int)Math.Ceiling(g.MeasureString(title.Text, font, area.Width).Height);
                using (var brush = new SolidBrush(title.TextColor))
                using (var format = new StringFormat { Alignment = StringAlignment.Center })
                {
                    g.DrawString(title.Text, font, brush, new RectangleF(area.Left, area.Top, area.Width, height), format);
                }
                area = new Rectangle(area.Left, area.Top + height + 2, area.Width, Math.Max(0, area.Height - height - 2));
            }

            var series = Series.Where(s => s.View != null).ToList();
            var points = series.Select(PointsOf).ToList();
            if (Legend.Visible && series.Count > 0)
            {
                int legendWidth = (int)series.Max(s => g.MeasureString(s.Name ?? string.Empty, Font).Width) + 24;
                DrawLegend(g, series, new Rectangle(area.Right - legendWidth, area.Top, legendWidth, area.Height));
                area.Width = Math.Max(0, area.Width - legendWidth - 4);
            }
            DrawDiagram(g, area, series, points);
        }

        private void DrawLegend(Graphics g, List<Series> series, Rectangle bounds)
        {
            int y = bounds.Top;
            for (int i = 0; i < series.Count; i++)
            {
                using (var brush = new SolidBrush(ColorOf(series[i], i, 0)))
                {
                    g.FillRectangle(brush, bounds.Left, y + 3, 10, 10);
                }
                g.DrawString(series[i].Name ?? string.Empty, Font, Brushes.Black, bounds.Left + 14, y);
                y += Font.Height + 4;
            }
        }

        private Color ColorOf(Series series, int seriesIndex, int pointIndex)
        {
            var bar = series.View as SideBySideBarSeriesView;
            if (bar != null && bar.ColorEach) return Palette[pointIndex % Palette.Length];
            if (!series.View.Color.IsEmpty) return series.View.Color;
            return Palette[seriesIndex % Palette.Length];
        }

        /// <summary>Draws the arguments along one axis and the values along the other, bars side by side.</summary>
        private void DrawDiagram(Graphics g, Rectangle area, List<Series> series, List<List<SeriesPoint>> points)
        {
            var diagram = Diagram as XYDiagram;
            bool rotated = diagram != null && diagram.Rotated;
            bool reverse = diagram != null && diagram.AxisX.Reverse;

            var arguments = new List<string>();
            foreach (List<SeriesPoint> list in points)
            {
                foreach (SeriesPoint point in list)
                {
                    if (!arguments.Contains(point.Argument)) arguments.Add(point.Argument);
                }
            }
            double max = 0, min = 0;
            foreach (List<SeriesPoint> list in points)
            {
                foreach (SeriesPoint point in list)
                {
                    if (point.Values.Length == 0) continue;
                    max = Math.Max(max, point.Values[0]);
                    min = Math.Min(min, point.Values[0]);
                }
            }
            if (max == min) max = min + 1;

            int labelSpace = arguments.Count == 0 ? 20 : (int)arguments.Max(a => g.MeasureString(a ?? string.Empty, Font).Width) + 6;
            int valueSpace = (int)g.MeasureString(max.ToString("G6"), Font).Width + 6;
            Rectangle plot = rotated
                ? new Rectangle(area.Left + labelSpace, area.Top, Math.Max(1, area.Width - labelSpace - 10), Math.Max(1, area.Height - Font.Height - 6))
                : new Rectangle(area.Left + valueSpace, area.Top, Math.Max(1, area.Width - valueSpace - 10), Math.Max(1, area.Height - Font.Height - 6));
            g.DrawRectangle(Pens.DarkGray, plot);
            if (arguments.Count == 0) return;

            // Positions along the argument axis and the value axis.
            float slot = (rotated ? plot.Height : plot.Width) / (float)arguments.Count;
            Func<int, float> argumentCenter = index =>
            {
                int position = reverse ? arguments.Count - 1 - index : index;
                return rotated ? plot.Top + slot * (position + 0.5f) : plot.Left + slot * (position + 0.5f);
            };
            Func<double, float> valuePosition = value => rotated
                ? plot.Left + (float)((value - min) / (max - min) * plot.Width)
                : plot.Bottom - (float)((value - min) / (max - min) * plot.Height);

            using (var gridPen = new Pen(Color.Gainsboro))
            {
                for (int i = 0; i <= 4; i++)
                {
                    double value = min + (max - min) * i / 4;
                    float p = valuePosition(value);
                    string text = value.ToString("G6");
                    if (rotated)
                    {
                        g.DrawLine(gridPen, p, plot.Top, p, plot.Bottom);
                        g.DrawString(text, Font, Brushes.Black, p - g.MeasureString(text, Font).Width / 2, plot.Bottom + 2);
                    }
                    else
                    {
                        g.DrawLine(gridPen, plot.Left, p, plot.Right, p);
                        g.DrawString(text, Font, Brushes.Black, plot.Left - g.MeasureString(text, Font).Width - 2, p - Font.Height / 2f);
                    }
                }
            }
            for (int a = 0; a < arguments.Count; a++)
            {
                string text = arguments[a] ?? string.Empty;
                SizeF size = g.MeasureString(text, Font);
                float c = argumentCenter(a);
                if (rotated) g.DrawString(text, Font, Brushes.Black, plot.Left - size.Width - 2, c - size.Height / 2);
                else g.DrawString(text, Font, Brushes.Black, c - size.Width / 2, plot.Bottom + 2);
            }

            var bars = series.Where(s => s.View is SideBySideBarSeriesView).ToList();
            for (int s = 0; s < series.Count; s++)
            {
                bool labels = series[s].LabelsVisibility == DefaultBoolean.True;
                var bar = series[s].View as SideBySideBarSeriesView;
                List<SeriesPoint> list = points[s];
                if (bar != null)
                {
                    int barIndex = bars.IndexOf(series[s]);
                    float groupWidth = slot * (float)Math.Max(0.05, Math.Min(1.0, bar.BarWidth));
                    float width = groupWidth / bars.Count;
                    for (int p = 0; p < list.Count; p++)
                    {
                        if (list[p].Values.Length == 0) continue;
                        float c = argumentCenter(arguments.IndexOf(list[p].Argument)) - groupWidth / 2 + width * barIndex;
                        float from = valuePosition(Math.Max(min, 0));
                        float to = valuePosition(list[p].Values[0]);
                        RectangleF rect = rotated
                            ? new RectangleF(Math.Min(from, to), c, Math.Abs(to - from), width)
                            : new RectangleF(c, Math.Min(from, to), width, Math.Abs(to - from));
                        using (var brush = new SolidBrush(ColorOf(series[s], s, p)))
                        {
                            g.FillRectangle(brush, rect);
                        }
                        if (labels) DrawValueLabel(g, list[p].Values[0], rotated ? new PointF(rect.Right + 2, rect.Top + rect.Height / 2) : new PointF(rect.Left + rect.Width / 2, rect.Top - 2), rotated);
                    }
                    continue;
                }
                var line = series[s].View as LineSeriesView;
                // This stub draws nothing for a view that is neither a side-by-side bar nor a
                // line. DevExpress ChartControl also draws its other views, such as area or point
                // series.
                if (line == null) continue;
                var path = new List<PointF>();
                foreach (SeriesPoint point in list)
                {
                    if (point.Values.Length == 0) continue;
                    float c = argumentCenter(arguments.IndexOf(point.Argument));
                    float v = valuePosition(point.Values[0]);
                    path.Add(rotated ? new PointF(v, c) : new PointF(c, v));
                }
                Color color = ColorOf(series[s], s, 0);
                using (var pen = new Pen(color, Math.Max(1, line.LineStyle.Thickness)))
                using (var brush = new SolidBrush(color))
                {
                    pen.DashStyle = ToDrawing(line.LineStyle.DashStyle);
                    if (path.Count > 1) g.DrawLines(pen, path.ToArray());
                    for (int p = 0; p < path.Count; p++)
                    {
                        DrawMarker(g, brush, path[p], line.LineMarkerOptions);
                        if (labels) DrawValueLabel(g, list[p].Values[0], new PointF(path[p].X, path[p].Y - line.LineMarkerOptions.Size), false);
                    }
                }
            }
        }

        private void DrawValueLabel(Graphics g, double value, PointF anchor, bool rotated)
        {
            string text = value.ToString("G6");
            SizeF size = g.MeasureString(text, Font);
            PointF at = rotated ? new PointF(anchor.X, anchor.Y - size.Height / 2) : new PointF(anchor.X - size.Width / 2, anchor.Y - size.Height);
            g.DrawString(text, Font, Brushes.Black, at);
        }

        private static void DrawMarker(Graphics g, Brush brush, PointF center, MarkerOptions options)
        {
            float r = Math.Max(2, options.Size) / 2f;
            switch (options.Kind)
            {
                case MarkerKind.Triangle:
                    g.FillPolygon(brush, new[] { new PointF(center.X, center.Y - r), new PointF(center.X + r, center.Y + r), new PointF(center.X - r, center.Y + r) });
                    break;
                case MarkerKind.InvertedTriangle:
                    g.FillPolygon(brush, new[] { new PointF(center.X, center.Y + r), new PointF(center.X + r, center.Y - r), new PointF(center.X - r, center.Y - r) });
                    break;
                case MarkerKind.Diamond:
                    g.FillPolygon(brush, new[] { new PointF(center.X, center.Y - r), new PointF(center.X + r, center.Y), new PointF(center.X, center.Y + r), new PointF(center.X - r, center.Y) });
                    break;
                case MarkerKind.Square:
                    g.FillRectangle(brush, center.X - r, center.Y - r, 2 * r, 2 * r);
                    break;
                default:
                    g.FillEllipse(brush, center.X - r, center.Y - r, 2 * r, 2 * r);
                    break;
            }
        }

        private static System.Drawing.Drawing2D.DashStyle ToDrawing(DashStyle style)
        {
            switch (style)
            {
                case DashStyle.Dash: return System.Drawing.Drawing2D.DashStyle.Dash;
                case DashStyle.Dot: return System.Drawing.Drawing2D.DashStyle.Dot;
                case DashStyle.DashDot: return System.Drawing.Drawing2D.DashStyle.DashDot;
                case DashStyle.DashDotDot: return System.Drawing.Drawing2D.DashStyle.DashDotDot;
                default: return System.Drawing.Drawing2D.DashStyle.Solid;
            }
        }
    }
}
