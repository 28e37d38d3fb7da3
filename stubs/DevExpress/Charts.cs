// Stand-in for DevExpress: DevExpress.XtraCharts (a chart control holding its series, points and diagram settings).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraCharts
{
    public enum ViewType { Bar, Point, Line, Pie, Area, Spline }
    public enum ScaleType { Auto, Qualitative, Numerical, DateTime }
    public enum NumericFormat { General, FixedPoint, Number, Percent, Currency, Scientific }
    public enum TextOrientation { Horizontal, TopToBottom, BottomToTop }
    public enum PointView { Values, Argument, ArgumentAndValues, SeriesName }

    public class Legend { public bool Visible { get; set; } = true; }

    public class AxisTitle
    {
        public string Text { get; set; }
        public bool Visible { get; set; }
    }

    public class AxisRange
    {
        public object MinValue { get; private set; }
        public object MaxValue { get; private set; }
        public void SetMinMaxValues(object min, object max) { MinValue = min; MaxValue = max; }
    }

    public class Axis
    {
        public AxisTitle Title { get; } = new AxisTitle();
        public AxisRange Range { get; } = new AxisRange();
    }

    public class Diagram { }

    public class XYDiagram : Diagram
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class NumericOptions
    {
        public NumericFormat Format { get; set; }
        public int Precision { get; set; }
    }

    public class PointOptions
    {
        public PointView PointView { get; set; }
        public NumericOptions ValueNumericOptions { get; } = new NumericOptions();
    }

    public class SeriesLabelBase
    {
        public bool Visible { get; set; } = true;
        public bool LineVisible { get; set; }
        public Font Font { get; set; } = Control.DefaultFont;
        public Color TextColor { get; set; }
        public PointOptions PointOptions { get; } = new PointOptions();
    }

    public class PointSeriesLabel : SeriesLabelBase
    {
        public TextOrientation TextOrientation { get; set; }
        public int Angle { get; set; }
    }

    public class MarkerOptions
    {
        public int Size { get; set; }
        public bool Visible { get; set; } = true;
        public Color BorderColor { get; set; }
    }

    public class LineStyle { public int Thickness { get; set; } }

    public class SeriesViewBase { public Color Color { get; set; } }

    public class PointSeriesView : SeriesViewBase { public MarkerOptions PointMarkerOptions { get; } = new MarkerOptions(); }

    public class LineSeriesView : PointSeriesView
    {
        public MarkerOptions LineMarkerOptions { get; } = new MarkerOptions();
        public LineStyle LineStyle { get; } = new LineStyle();
    }

    public class SeriesPoint
    {
        public SeriesPoint(object argument, object[] values)
        {
            Argument = argument;
            Values = Array.ConvertAll(values, Convert.ToDouble);
        }

        public object Argument { get; }
        public double[] Values { get; }
    }

    public class SeriesPointCollection : Collection<SeriesPoint> { }

    public class Series
    {
        public Series(string name, ViewType viewType)
        {
            Name = name;
            // Bar, Pie, Area and Spline all get a plain SeriesViewBase here, so casting View to
            // PieSeriesView or LineSeriesView fails for them, unlike DevExpress, which creates the
            // view class that matches the given type.
            View = viewType == ViewType.Line ? new LineSeriesView() : viewType == ViewType.Point ? new PointSeriesView() : new SeriesViewBase();
            Label = new PointSeriesLabel();
        }

        public string Name { get; set; }
        public SeriesViewBase View { get; }
        public SeriesLabelBase Label { get; }
        public SeriesPointCollection Points { get; } = new SeriesPointCollection();
        public List<string> ValueDataMembers { get; } = new List<string>();
        public string ArgumentDataMember { get; set; }
        /// <summary>
        /// DataSource, ArgumentDataMember and ValueDataMembers are only stored, and no points are
        /// ever built from them, unlike DevExpress, which binds the data into Points.
        /// </summary>
        public object DataSource { get; set; }
        public object Tag { get; set; }
        public ScaleType ArgumentScaleType { get; set; }
    }

    public class SeriesCollection : Collection<Series> { }

    public class DrawOptions { public Color Color { get; set; } }

    public class PointDrawOptions : DrawOptions { public MarkerOptions Marker { get; } = new MarkerOptions(); }

    public class CustomDrawSeriesPointEventArgs : EventArgs
    {
        public CustomDrawSeriesPointEventArgs(Series series, SeriesPoint point, DrawOptions options)
        {
            Series = series; SeriesPoint = point; SeriesDrawOptions = options;
        }

        public Series Series { get; }
        public SeriesPoint SeriesPoint { get; }
        public DrawOptions SeriesDrawOptions { get; }
    }

    public delegate void CustomDrawSeriesPointEventHandler(object sender, CustomDrawSeriesPointEventArgs e);

    public class ChartControl : Control, Native.IChartContainer
    {
        public Legend Legend { get; } = new Legend();
        public SeriesCollection Series { get; } = new SeriesCollection();
        public Diagram Diagram { get; set; } = new XYDiagram();
        public Series SeriesTemplate { get; } = new Series("", ViewType.Bar);

        /// <summary>
        /// This event is never raised in this stub, which paints no chart; DevExpress raises it for
        /// each point while drawing.
        /// </summary>
        public event CustomDrawSeriesPointEventHandler CustomDrawSeriesPoint;
    }
}

namespace DevExpress.XtraCharts.Native
{
    public interface IChartContainer { }
}

namespace DevExpress.XtraCharts.Web
{
    public class WebChartControl : Native.IChartContainer
    {
        public Legend Legend { get; } = new Legend();
        public SeriesCollection Series { get; } = new SeriesCollection();
        public Diagram Diagram { get; set; } = new XYDiagram();

        public event CustomDrawSeriesPointEventHandler CustomDrawSeriesPoint;
    }
}

namespace DevExpress.XtraCharts
{
    public class PieTotalLabel
    {
        public string TextPattern { get; set; }
        public bool Visible { get; set; }
        public int MaxWidth { get; set; }
    }

    public class PieSeriesView : SeriesViewBase
    {
        public PieTotalLabel TotalLabel { get; } = new PieTotalLabel();
    }
}
