// Stand-in for DevExpress.XtraCharts.ChartControl with point series on an XY diagram (DevExpress is
// not served). Given a data source (from any thread), the chart binds before it is next drawn: each
// series takes as its points the rows that pass all its equality filters (argument and value from
// the named members, the row as the point's Tag) and the chart raises BoundDataChanged. It draws
// the visible series' points as circles or squares of their colour and size (a
// CustomDrawSeriesPoint handler may resize each one) on axes from 0 to beyond the largest values,
// the axis titles, and, when the legend is visible, one marker per series shown in it; zooming
// narrows the axes' ranges; hiding a series redraws the chart. Moving over a point raises
// ObjectHotTracked and a click raises ObjectSelected with the point. Tooltips, crosshair, borders
// and scrolling are plain properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public enum MarkerKind { Square, Diamond, Triangle, InvertedTriangle, Circle, Plus, Cross, Star, Pentagon, Hexagon }
    public enum LegendMarkerMode { None, Marker, CheckBox, CheckBoxAndMarker }
    public enum ElementSelectionMode { None, Single, Multiple, Extended }
    public enum SeriesSelectionMode { Series, Point, Argument }
    public enum DataFilterCondition { Equal, NotEqual, GreaterThan, GreaterThanOrEqual, LessThan, LessThanOrEqual }

    public class RectangleIndents
    {
        public int All { get; set; }
    }

    public class VisibilityOptions
    {
        public DefaultBoolean Visibility { get; set; }
    }

    public class Legend
    {
        public Size MarkerSize { get; set; } = new Size(20, 16);
        public string Name { get; set; }
        public DefaultBoolean Visibility { get; set; }
        public LegendMarkerMode MarkerMode { get; set; }
        public VisibilityOptions Border { get; } = new VisibilityOptions();
        public RectangleIndents Margins { get; } = new RectangleIndents();
        public RectangleIndents Padding { get; } = new RectangleIndents();
        public bool TextVisible { get; set; } = true;
        public Color BackColor { get; set; }
        public int VerticalIndent { get; set; }
    }

    public class CrosshairOptions
    {
        public bool ShowArgumentLine { get; set; }
        public bool ShowValueLabels { get; set; }
        public bool ShowValueLine { get; set; }
    }

    public class ToolTipPosition
    {
    }

    public class ToolTipFreePosition : ToolTipPosition
    {
    }

    public class ChartToolTipOptions
    {
        public bool ShowForSeries { get; set; }
        public ToolTipPosition ToolTipPosition { get; set; }
    }

    public class SeriesBase
    {
        public string ToolTipPointPattern { get; set; }
    }

    public class DataFilter
    {
        public DataFilter(string columnName, string dataType, DataFilterCondition condition, object value)
        {
            ColumnName = columnName;
            DataType = dataType;
            Condition = condition;
            Value = value;
        }

        public string ColumnName { get; }
        public string DataType { get; }
        public DataFilterCondition Condition { get; }
        public object Value { get; }

        internal bool Matches(object row)
        {
            var value = Series.Eval(row, ColumnName);
            var equal = Equals(value, Value) || (value != null && Value != null && value.ToString() == Value.ToString());
            // Every condition other than NotEqual is treated as Equal in this stub, so a
            // GreaterThan or LessThan filter keeps only equal rows, unlike DevExpress, which
            // compares by order. DataType is also ignored.
            return Condition == DataFilterCondition.NotEqual ? !equal : equal;
        }
    }

    public class DataFilterCollection : Collection<DataFilter>
    {
        public void ClearAndAddRange(DataFilter[] filters)
        {
            Clear();
            foreach (var filter in filters)
                Add(filter);
        }
    }

    public class SeriesPoint
    {
        public SeriesPoint(string argument, params double[] values) { Argument = argument; Values = values; }
        public string Argument { get; set; }
        public double[] Values { get; set; }
        public object Tag { get; set; }
    }

    public class SeriesPointCollection : Collection<SeriesPoint>
    {
    }

    public class MarkerOptions
    {
        public int Size { get; set; } = 8;
        public MarkerKind Kind { get; set; } = MarkerKind.Circle;
    }

    public class SeriesViewBase
    {
        public Color Color { get; set; }
    }

    public class SeriesViewColorEachSupportBase : SeriesViewBase
    {
        public bool ColorEach { get; set; }
    }

    public class PointSeriesView : SeriesViewColorEachSupportBase
    {
        public MarkerOptions PointMarkerOptions { get; } = new MarkerOptions();
    }

    public class Series : SeriesBase
    {
        bool _visible = true;

        internal ChartControl Chart { get; set; }
        public string Name { get; set; }
        public string LegendText { get; set; }
        public bool Visible { get => _visible; set { _visible = value; Chart?.Invalidate(); } }
        public bool ShowInLegend { get; set; } = true;
        public SeriesViewBase View { get; set; } = new PointSeriesView();
        public SeriesPointCollection Points { get; } = new SeriesPointCollection();
        public string ArgumentDataMember { get; set; }
        public string ValueDataMembersSerializable { get; set; }
        public DataFilterCollection DataFilters { get; } = new DataFilterCollection();
        public DefaultBoolean LabelsVisibility { get; set; }

        internal static object Eval(object row, string path)
        {
            foreach (var name in path.Split('.'))
                row = row == null ? null : TypeDescriptor.GetProperties(row)[name]?.GetValue(row);
            return row;
        }

        internal void Bind(IEnumerable rows)
        {
            Points.Clear();
            if (rows == null)
                return;
            // ValueDataMembersSerializable is read as one property path in this stub, unlike
            // DevExpress, where it is a semicolon-separated list of value members, so each point
            // here gets exactly one value.
            foreach (var row in rows.Cast<object>().Where(r => DataFilters.All(f => f.Matches(r))))
                Points.Add(new SeriesPoint(Convert.ToString(Eval(row, ArgumentDataMember)), Convert.ToDouble(Eval(row, ValueDataMembersSerializable))) { Tag = row });
        }

        public override string ToString() => Name;
    }

    public class SeriesCollection : Collection<Series>
    {
        readonly ChartControl _chart;
        internal SeriesCollection(ChartControl chart) { _chart = chart; }

        protected override void InsertItem(int index, Series item)
        {
            item.Chart = _chart;
            base.InsertItem(index, item);
        }
    }

    public class AxisTitle
    {
        public string Text { get; set; }
        public DefaultBoolean Visibility { get; set; }
    }

    public class Axis
    {
        public AxisTitle Title { get; } = new AxisTitle();
    }

    public class ScrollingOptions
    {
        public bool UseMouse { get; set; }
        public bool UseScrollBars { get; set; }
        public bool UseKeyboard { get; set; }
    }

    public class ZoomingOptions
    {
        public bool UseKeyboard { get; set; }
        public bool UseKeyboardWithMouse { get; set; }
        public bool UseMouseWheel { get; set; }
        public bool UseTouchDevice { get; set; }
    }

    public class XYDiagramPane
    {
        public bool Visible { get; set; } = true;
    }

    public class Diagram
    {
    }

    public class XYDiagram2D : Diagram
    {
        internal ChartControl Chart { get; set; }
        internal double Zoom { get; private set; } = 1;

        public XYDiagramPane DefaultPane { get; } = new XYDiagramPane();

        public void ZoomIn() { Zoom *= 1.5; Chart?.Invalidate(); }
        public void ZoomOut() { Zoom = Math.Max(1, Zoom / 1.5); Chart?.Invalidate(); }
        public void ResetZoom() { Zoom = 1; Chart?.Invalidate(); }
    }

    public class XYDiagram : XYDiagram2D
    {
        public bool EnableAxisXZooming { get; set; }
        public bool EnableAxisYZooming { get; set; }
        public bool EnableAxisXScrolling { get; set; }
        public bool EnableAxisYScrolling { get; set; }
        public ScrollingOptions ScrollingOptions { get; } = new ScrollingOptions();
        public ZoomingOptions ZoomingOptions { get; } = new ZoomingOptions();
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class ChartHitInfo
    {
        internal ChartHitInfo(SeriesPoint point) { SeriesPoint = point; }
        public SeriesPoint SeriesPoint { get; }
    }

    public class HotTrackEventArgs : EventArgs
    {
        internal HotTrackEventArgs(ChartHitInfo hitInfo) { HitInfo = hitInfo; }
        public ChartHitInfo HitInfo { get; }
        public object AdditionalObject => HitInfo.SeriesPoint;
    }

    public delegate void HotTrackEventHandler(object sender, HotTrackEventArgs e);

    public class DrawOptions
    {
        public Color Color { get; set; }
    }

    public class PointDrawOptions : DrawOptions
    {
        public MarkerOptions Marker { get; } = new MarkerOptions();
    }

    public class CustomDrawSeriesPointEventArgs : EventArgs
    {
        internal CustomDrawSeriesPointEventArgs(Series series, SeriesPoint point, DrawOptions options) { Series = series; SeriesPoint = point; SeriesDrawOptions = options; }
        public Series Series { get; }
        public SeriesPoint SeriesPoint { get; }
        public DrawOptions SeriesDrawOptions { get; }
    }

    public delegate void CustomDrawSeriesPointEventHandler(object sender, CustomDrawSeriesPointEventArgs e);

    public class QueryCursorEventArgs : EventArgs
    {
    }

    public delegate void QueryCursorEventHandler(object sender, QueryCursorEventArgs e);

    public class ChartControl : Control, ISupportInitialize
    {
        const int SMargin = 40;
        readonly List<KeyValuePair<RectangleF, SeriesPoint>> _drawn = new List<KeyValuePair<RectangleF, SeriesPoint>>();
        object _dataSource;
        bool _bound = true;
        SeriesPoint _hot;

        public ChartControl()
        {
            Series = new SeriesCollection(this);
            Diagram = new XYDiagram { Chart = this };
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public VisibilityOptions BorderOptions { get; } = new VisibilityOptions();
        /// <summary>
        /// No crosshair is ever drawn in this stub, unlike DevExpress, which draws one over an XY
        /// diagram when CrosshairEnabled allows it.
        /// </summary>
        public DefaultBoolean CrosshairEnabled { get; set; }
        public CrosshairOptions CrosshairOptions { get; } = new CrosshairOptions();
        public Legend Legend { get; } = new Legend();
        public ElementSelectionMode SelectionMode { get; set; }
        public SeriesSelectionMode SeriesSelectionMode { get; set; }
        public SeriesCollection Series { get; }
        public Series[] SeriesSerializable { set { Series.Clear(); foreach (var s in value) Series.Add(s); } }
        public SeriesBase SeriesTemplate { get; } = new SeriesBase();
        /// <summary>
        /// ToolTipEnabled and ToolTipOptions are never read in this stub, so hovering a point shows
        /// no tooltip, unlike DevExpress when ToolTipEnabled is True.
        /// </summary>
        public DefaultBoolean ToolTipEnabled { get; set; }
        public ChartToolTipOptions ToolTipOptions { get; } = new ChartToolTipOptions();
        public IList SelectedItems { get; } = new List<object>();
        public Diagram Diagram { get; }
        public new RectangleIndents Padding { get; } = new RectangleIndents();

        public event HotTrackEventHandler ObjectHotTracked;
        public event HotTrackEventHandler ObjectSelected;
        public event CustomDrawSeriesPointEventHandler CustomDrawSeriesPoint;
        public event QueryCursorEventHandler QueryCursor;
        public event EventHandler BoundDataChanged;

        public object DataSource
        {
            get => _dataSource;
            set
            {
                _dataSource = value;
                _bound = false;
                if (IsHandleCreated)
                    BeginInvoke(new MethodInvoker(Invalidate));
            }
        }

        /// <summary>A chart with this one's legend, size and series (the same points and views).</summary>
        public object Clone()
        {
            var chart = new ChartControl { Size = Size };
            chart.Legend.MarkerSize = Legend.MarkerSize;
            chart.Legend.Visibility = Legend.Visibility;
            foreach (var s in Series)
            {
                var copy = new Series { Name = s.Name, LegendText = s.LegendText, Visible = s.Visible, ShowInLegend = s.ShowInLegend, View = s.View };
                foreach (var p in s.Points)
                    copy.Points.Add(p);
                chart.Series.Add(copy);
            }
            return chart;
        }

        public ChartHitInfo CalcHitInfo(Point point, bool useCache)
        {
            return new ChartHitInfo(_drawn.LastOrDefault(d => d.Key.Contains(point)).Value);
        }

        public void RefreshData() => Invalidate();

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // QueryCursorEventArgs carries no cursor in this stub, so a handler cannot change the
            // pointer, unlike DevExpress, whose arguments let it set one.
            QueryCursor?.Invoke(this, new QueryCursorEventArgs());
            var hit = CalcHitInfo(e.Location, true);
            if (hit.SeriesPoint != _hot)
                ObjectHotTracked?.Invoke(this, new HotTrackEventArgs(hit));
            _hot = hit.SeriesPoint;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            var hit = CalcHitInfo(e.Location, true);
            // SelectionMode is not read in this stub: a click always replaces the selection with
            // the hit point, or empties it, even when the mode is None, unlike DevExpress.
            SelectedItems.Clear();
            if (hit.SeriesPoint != null)
                SelectedItems.Add(hit.SeriesPoint);
            ObjectSelected?.Invoke(this, new HotTrackEventArgs(hit));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!_bound)
            {
                _bound = true;
                foreach (var series in Series)
                    series.Bind(_dataSource as IEnumerable);
                BoundDataChanged?.Invoke(this, EventArgs.Empty);
            }
            _drawn.Clear();
            var g = e.Graphics;
            var diagram = (XYDiagram)Diagram;
            // Only True draws the legend in this stub, and Default hides it, unlike DevExpress,
            // where Default lets the legend show. MarkerMode is ignored too, so no check boxes
            // appear for toggling series.
            if (Legend.Visibility == DefaultBoolean.True)
            {
                var y = 0;
                foreach (var s in Series.Where(s => s.ShowInLegend))
                {
                    DrawMarker(g, (s.View as PointSeriesView)?.PointMarkerOptions.Kind ?? MarkerKind.Circle, s.View.Color, new RectangleF(0, y, Legend.MarkerSize.Width, Legend.MarkerSize.Height));
                    if (Legend.TextVisible)
                        g.DrawString(s.LegendText ?? s.Name, Font, Brushes.Black, Legend.MarkerSize.Width + 4, y);
                    y += Legend.MarkerSize.Height;
                }
            }
            if (!diagram.DefaultPane.Visible)
                return;
            var plot = new Rectangle(SMargin, 10, Width - SMargin - 10, Height - SMargin - 10);
            if (plot.Width <= 0 || plot.Height <= 0)
                return;
            g.DrawRectangle(Pens.Gray, plot);
            if (diagram.AxisX.Title.Visibility == DefaultBoolean.True)
                g.DrawString(diagram.AxisX.Title.Text, Font, Brushes.Black, plot.Left + plot.Width / 2f - 40, plot.Bottom + 15);
            if (diagram.AxisY.Title.Visibility == DefaultBoolean.True)
                g.DrawString(diagram.AxisY.Title.Text, Font, Brushes.Black, 2, plot.Top);
            var points = Series.Where(s => s.Visible).SelectMany(s => s.Points.Select(p => new { s, p, x = X(p) })).ToList();
            if (points.Count == 0)
                return;
            // The axes run from 0 to a tenth beyond the largest value, narrowed by the zoom.
            double maxX = Math.Max(1, points.Max(p => p.x)) * 1.1 / diagram.Zoom, maxY = Math.Max(1, points.Max(p => p.p.Values[0])) * 1.1 / diagram.Zoom;
            g.DrawString("0", Font, Brushes.Gray, plot.Left - 12, plot.Bottom);
            g.DrawString(maxX.ToString("0"), Font, Brushes.Gray, plot.Right - 20, plot.Bottom);
            g.DrawString(maxY.ToString("0"), Font, Brushes.Gray, 2, plot.Top + 15);
            foreach (var item in points)
            {
                var view = item.s.View as PointSeriesView;
                var options = new PointDrawOptions { Color = item.s.View.Color };
                options.Marker.Size = view?.PointMarkerOptions.Size ?? 8;
                options.Marker.Kind = view?.PointMarkerOptions.Kind ?? MarkerKind.Circle;
                CustomDrawSeriesPoint?.Invoke(this, new CustomDrawSeriesPointEventArgs(item.s, item.p, options));
                var cx = plot.Left + (float)(item.x / maxX * plot.Width);
                var cy = plot.Bottom - (float)(item.p.Values[0] / maxY * plot.Height);
                var rect = new RectangleF(cx - options.Marker.Size / 2f, cy - options.Marker.Size / 2f, options.Marker.Size, options.Marker.Size);
                if (cx > plot.Right || cy < plot.Top)
                    continue;
                DrawMarker(g, options.Marker.Kind, options.Color, rect);
                _drawn.Add(new KeyValuePair<RectangleF, SeriesPoint>(rect, item.p));
            }
        }

        /// <summary>
        /// Arguments are read as numbers in this stub, and text that does not parse lands at x = 0,
        /// unlike DevExpress, which lays out qualitative arguments along the axis.
        /// </summary>
        static double X(SeriesPoint point) => double.TryParse(point.Argument, out var x) ? x : 0;

        static void DrawMarker(Graphics g, MarkerKind kind, Color color, RectangleF rect)
        {
            using (var brush = new SolidBrush(color.IsEmpty ? Color.SteelBlue : color))
                if (kind == MarkerKind.Square)
                    g.FillRectangle(brush, rect);
                else
                    g.FillEllipse(brush, rect);
        }
    }
}
