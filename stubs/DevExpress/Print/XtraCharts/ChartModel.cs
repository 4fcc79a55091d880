// Stand-in for DevExpress.XtraCharts (not the real library): series, points, views, diagram, titles,
// legend and the enums the project sets, written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public enum ViewType
    {
        Bar,
        Line
    }

    public enum ScaleType
    {
        Qualitative,
        Numerical,
        DateTime,
        Auto
    }

    public enum MarkerKind
    {
        Square,
        Diamond,
        Triangle,
        InvertedTriangle,
        Circle,
        Plus,
        Cross,
        Star,
        Pentagon,
        Hexagon
    }

    public enum DashStyle
    {
        Empty,
        Solid,
        Dash,
        Dot,
        DashDot,
        DashDotDot
    }

    public partial class SeriesPoint
    {
        public SeriesPoint(object argument, params double[] values)
        {
            Argument = argument == null ? string.Empty : argument.ToString();
            Values = values ?? new double[0];
        }

        public string Argument { get; set; }

        public double[] Values { get; set; } = new double[0];
    }

    public partial class SeriesPointCollection : Collection<SeriesPoint>
    {
    }

    public partial class ValueDataMemberCollection : Collection<string>
    {
        public void AddRange(string[] members)
        {
            foreach (string member in members) Add(member);
        }
    }

    /// <summary>How a series is drawn.</summary>
    public abstract partial class SeriesViewBase : ISupportInitialize
    {
        /// <summary>Colour of the series; empty takes the palette colour.</summary>
        public Color Color { get; set; } = Color.Empty;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public partial class SideBySideBarSeriesView : SeriesViewBase
    {
        public double BarDistance { get; set; }

        public int BarDistanceFixed { get; set; } = 1;

        /// <summary>Width of a bar as a fraction of the space per argument.</summary>
        public double BarWidth { get; set; } = 0.6;

        public bool EqualBarWidth { get; set; }

        /// <summary>Gives every bar its own palette colour.</summary>
        public bool ColorEach { get; set; }
    }

    public partial class LineStyle
    {
        public DashStyle DashStyle { get; set; } = DashStyle.Solid;

        internal int Thickness
        {
            get { return 2; }
        }
    }

    public partial class MarkerOptions
    {
        public MarkerKind Kind { get; set; } = MarkerKind.Circle;

        internal int Size
        {
            get { return 8; }
        }
    }

    public partial class LineSeriesView : SeriesViewBase
    {
        public LineStyle LineStyle { get; } = new LineStyle();

        public MarkerOptions LineMarkerOptions { get; } = new MarkerOptions();
    }

    public partial class Series
    {
        public Series()
            : this(string.Empty, ViewType.Bar)
        {
        }

        public Series(string name, ViewType viewType)
        {
            Name = name;
            View = viewType == ViewType.Line ? new LineSeriesView() : new SideBySideBarSeriesView();
        }

        public string Name { get; set; }

        public SeriesViewBase View { get; set; }

        public SeriesPointCollection Points { get; } = new SeriesPointCollection();

        /// <summary>Property of the chart's data source items that gives each point's argument.</summary>
        public string ArgumentDataMember { get; set; }

        /// <summary>Properties of the chart's data source items that give each point's values.</summary>
        public ValueDataMemberCollection ValueDataMembers { get; } = new ValueDataMemberCollection();

        public ScaleType ArgumentScaleType { get; set; } = ScaleType.Auto;

        public DefaultBoolean LabelsVisibility { get; set; } = DefaultBoolean.Default;
    }

    public partial class SeriesCollection : Collection<Series>
    {
        internal event EventHandler Changed;

        public void AddRange(Series[] series)
        {
            foreach (Series item in series) Add(item);
        }

        protected override void InsertItem(int index, Series item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Settings new series take when the chart builds them from a data source without series.</summary>
    public partial class SeriesTemplate
    {
        public SeriesViewBase View { get; set; } = new SideBySideBarSeriesView();
    }

    public partial class ChartTitle
    {
        public string Text { get; set; } = string.Empty;

        public bool Antialiasing { get; set; } = true;

        public Font Font { get; set; } = new Font("Tahoma", 12f);

        public Color TextColor { get; set; } = Color.Black;
    }

    public partial class ChartTitleCollection : Collection<ChartTitle>
    {
    }

    public partial class Legend
    {
        public bool Visible { get; set; } = true;
    }

    public partial class AxisTickmarks
    {
        public bool MinorVisible { get; set; } = true;
    }

    public partial class Axis
    {
        public AxisTickmarks Tickmarks { get; } = new AxisTickmarks();

        /// <summary>Runs the axis from its end to its start.</summary>
        public bool Reverse { get; set; }
    }

    public abstract partial class Diagram
    {
    }

    public partial class XYDiagram : Diagram
    {
        public Axis AxisX { get; } = new Axis();

        /// <summary>Swaps the axes: arguments run down the left side and bars grow to the right.</summary>
        public bool Rotated { get; set; }
    }
}
