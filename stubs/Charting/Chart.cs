// Stand-in for the framework's chart classes (System.Windows.Forms.DataVisualization.Charting): Mono's
// assembly throws NotImplementedException in ChartAreas.Add. Only the members the program calls; it keeps
// what is set and paints the enabled series plainly (no 3D, palette or styles beyond storing them).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Point = 0, Line = 3 }
    public enum ChartValueType { DateTime = 8 }
    public enum MarkerStyle { None, Square, Circle, Diamond, Triangle, Cross, Star4, Star5, Star6, Star10 }
    public enum DateTimeIntervalType { Auto = 0, Number = 1, Days = 5, Hours = 6, Minutes = 7 }
    public enum ChartElementType { Nothing = 0, DataPoint = 16 }
    public enum ChartDashStyle { Dash = 1, Solid = 5 }
    public enum IntervalAutoMode { VariableCount }
    public enum ChartColorPalette { Bright }

    // changed() repaints the chart the element was added to
    public abstract class ChartElement
    {
        internal Action changed = delegate { };
        internal virtual void Attach(Action a) { changed = a; }
    }

    public class ChartElementCollection<T> : Collection<T>
    {
        internal Action changed = delegate { };
        internal void Attach(Action a)
        {
            changed = a;
            foreach (T item in this)
                ((object)item as ChartElement)?.Attach(a);
        }
        void Added(T item) { ((object)item as ChartElement)?.Attach(changed); changed(); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Added(item); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); changed(); }
        protected override void ClearItems() { base.ClearItems(); changed(); }
    }

    public class SeriesCollection : ChartElementCollection<Series>
    {
        public Series Add(string name)
        {
            Series s = new Series(name);
            Add(s);
            return s;
        }
        public Series FindByName(string name)
        {
            foreach (Series s in this)
                if (s.name == name)
                    return s;
            return null;
        }
        public int IndexOf(string name) { return IndexOf(FindByName(name)); }
        protected override void InsertItem(int index, Series item)
        {
            if (FindByName(item.name) != null)
                throw new ArgumentException("A chart element with the name '" + item.name + "' already exists in the 'SeriesCollection'.");
            base.InsertItem(index, item);
        }
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; private set; } = { 0 };
        public object Tag { get; set; }
        public int MarkerSize { get; set; } = 5;
        public void SetValueY(params object[] yValue) { YValues = Array.ConvertAll(yValue, Convert.ToDouble); }
    }

    public class Series : ChartElement
    {
        internal readonly string name;
        bool enabled = true;
        Color color;
        MarkerStyle markerStyle;
        /// <summary>
        /// Unlike the framework, whose Series has public constructors, a series here can only be
        /// created through SeriesCollection.Add(string).
        /// </summary>
        internal Series(string name) { this.name = name; }
        public ChartElementCollection<DataPoint> Points { get; } = new ChartElementCollection<DataPoint>();
        public string LegendText { get; set; } = "";
        public SeriesChartType ChartType { get; set; }
        public ChartValueType XValueType { get; set; }
        public bool IsVisibleInLegend { get; set; } = true;
        public bool Enabled { get { return enabled; } set { enabled = value; changed(); } }
        public Color Color { get { return color; } set { color = value; changed(); } }
        public MarkerStyle MarkerStyle { get { return markerStyle; } set { markerStyle = value; changed(); } }
        internal override void Attach(Action a) { base.Attach(a); Points.Attach(a); }
    }

    public class CustomLabel
    {
        public double FromPosition { get; set; }
        public double ToPosition { get; set; }
        public string Text { get; set; } = "";
    }

    public class AxisScaleView : ChartElement
    {
        internal readonly Stack<double[]> views = new Stack<double[]>();
        public void ZoomReset()
        {
            if (views.Count > 0)
            {
                views.Pop();
                changed();
            }
        }
    }

    public class LabelStyle
    {
        public Font Font { get; set; }
        public string Format { get; set; } = "";
    }

    public class Grid
    {
        public Color LineColor { get; set; } = Color.Black;
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
    }

    // Minimum/Maximum NaN = from the data; Interval 0 = automatic (NaN is stored as 0, as the framework does)
    public class Axis : ChartElement
    {
        double minimum = double.NaN, maximum = double.NaN, interval;
        public double Minimum { get { return minimum; } set { minimum = value; changed(); } }
        public double Maximum { get { return maximum; } set { maximum = value; changed(); } }
        public double Interval { get { return interval; } set { interval = double.IsNaN(value) ? 0 : value; changed(); } }
        public DateTimeIntervalType IntervalType { get; set; }
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public ChartElementCollection<CustomLabel> CustomLabels { get; } = new ChartElementCollection<CustomLabel>();
        public AxisScaleView ScaleView { get; } = new AxisScaleView();
        public string Title { get; set; } = "";
        public bool IsLabelAutoFit { get; set; } = true;
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid();
        internal override void Attach(Action a) { base.Attach(a); CustomLabels.Attach(a); ScaleView.Attach(a); }
    }

    public class Cursor
    {
        public DateTimeIntervalType IntervalType { get; set; }
        public bool IsUserSelectionEnabled { get; set; }
        public bool IsUserEnabled { get; set; }
    }

    // percentages of the chart (Position) or of the area (InnerPlotPosition, Title)
    public class ElementPosition
    {
        public bool Auto { get; set; } = true;
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public class ChartArea3DStyle
    {
        public bool Enable3D { get; set; }
        public int Rotation { get; set; } = 30;
    }

    public class ChartArea : ChartElement
    {
        public string Name { get; set; } = "";
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; } = Color.Black;
        public Cursor CursorX { get; } = new Cursor();
        public Cursor CursorY { get; } = new Cursor();
        public ElementPosition Position { get; } = new ElementPosition();
        public ElementPosition InnerPlotPosition { get; } = new ElementPosition();
        /// <summary>
        /// Stored only; nothing here draws in 3D, unlike the framework.
        /// </summary>
        public ChartArea3DStyle Area3DStyle { get; } = new ChartArea3DStyle();
        internal override void Attach(Action a) { base.Attach(a); AxisX.Attach(a); AxisY.Attach(a); }
    }

    /// <summary>
    /// Legends and Titles are kept but never drawn, unlike the framework, so LegendText and
    /// IsVisibleInLegend have no visible effect either.
    /// </summary>
    public class Legend
    {
        public string Name { get; set; } = "";
        public bool Enabled { get; set; } = true;
    }

    public class Title
    {
        public string Name { get; set; } = "";
        public Font Font { get; set; }
        public ElementPosition Position { get; } = new ElementPosition();
    }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; internal set; }
        public Series Series { get; internal set; }
        public int PointIndex { get; internal set; } = -1;
    }

    public class Chart : Control, ISupportInitialize
    {
        static readonly Color[] bright = { Color.Green, Color.Blue, Color.Purple, Color.Lime, Color.Fuchsia, Color.Teal, Color.Yellow, Color.Gray };
        bool dragging;
        Point dragFrom, dragTo;

        public Chart()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Action a = Invalidate;
            ChartAreas.Attach(a);
            Series.Attach(a);
        }
        public ChartElementCollection<ChartArea> ChartAreas { get; } = new ChartElementCollection<ChartArea>();
        public SeriesCollection Series { get; } = new SeriesCollection();
        public ChartElementCollection<Legend> Legends { get; } = new ChartElementCollection<Legend>();
        public ChartElementCollection<Title> Titles { get; } = new ChartElementCollection<Title>();
        public ChartColorPalette Palette { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        // plot rectangle and the shown value ranges
        class View
        {
            public RectangleF area, plot;
            public double x0, x1, y0, y1;
            public float Pos(bool x, double d)
            {
                double p = x ? plot.Left + (d - x0) / (x1 - x0) * plot.Width : plot.Bottom - (d - y0) / (y1 - y0) * plot.Height;
                return (float)Math.Max(-1e6, Math.Min(1e6, p));
            }
            public double Val(bool x, float p)
            {
                return x ? x0 + (p - plot.Left) / plot.Width * (x1 - x0) : y0 + (plot.Bottom - p) / plot.Height * (y1 - y0);
            }
            public PointF Map(DataPoint p) { return new PointF(Pos(true, p.XValue), Pos(false, p.YValues[0])); }
        }

        View ViewOf(ChartArea a)
        {
            View v = new View();
            v.area = Part(new RectangleF(0, 0, Width, Height), a.Position, 0, 0, 100, 100);
            // Unless InnerPlotPosition is set, the plot takes fixed percentages of the area,
            // whereas the framework sizes it from the axis labels and titles.
            v.plot = Part(v.area, a.InnerPlotPosition, 9, 3, 89, 85);
            Range(a.AxisX, true, out v.x0, out v.x1);
            Range(a.AxisY, false, out v.y0, out v.y1);
            return v;
        }
        static RectangleF Part(RectangleF r, ElementPosition p, float x, float y, float w, float h)
        {
            if (!p.Auto)
            {
                x = p.X; y = p.Y; w = p.Width; h = p.Height;
            }
            return new RectangleF(r.X + r.Width * x / 100, r.Y + r.Height * y / 100, r.Width * w / 100, r.Height * h / 100);
        }
        void Range(Axis ax, bool x, out double min, out double max)
        {
            double lo = double.MaxValue, hi = double.MinValue;
            foreach (Series s in Series)
                if (s.Enabled)
                    foreach (DataPoint p in s.Points)
                    {
                        double d = x ? p.XValue : p.YValues[0];
                        if (d < lo) lo = d;
                        if (d > hi) hi = d;
                    }
            if (lo > hi)
            {
                lo = 0; hi = 1;
            }
            double pad = hi > lo ? (hi - lo) / 30 : 1;
            min = double.IsNaN(ax.Minimum) ? lo - pad : ax.Minimum;
            max = double.IsNaN(ax.Maximum) ? hi + pad : ax.Maximum;
            if (ax.ScaleView.views.Count > 0)
            {
                min = ax.ScaleView.views.Peek()[0];
                max = ax.ScaleView.views.Peek()[1];
            }
            if (!(max > min)) max = min + 1;
        }
        static List<double> Ticks(Axis ax, double min, double max, float count, bool date)
        {
            double iv = ax.Interval * (ax.IntervalType == DateTimeIntervalType.Minutes ? 1 / 1440.0 : ax.IntervalType == DateTimeIntervalType.Hours ? 1 / 24.0 : 1);
            double start = min;
            if (!(iv > 0) || (max - min) / iv > 500)
            {
                double raw = (max - min) / Math.Max(2, count), mag = Math.Pow(10, Math.Floor(Math.Log10(raw))), f = raw / mag;
                iv = (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * mag;
                if (date)
                    foreach (double d in new[] { 1, 5, 15, 30, 60, 180, 360, 720, 1440, 2880, 10080 })
                        if (d / 1440 >= raw)
                        {
                            iv = d / 1440;
                            break;
                        }
                start = Math.Ceiling(min / iv) * iv;
            }
            List<double> t = new List<double>();
            for (int i = 0; i < 1000 && start + i * iv <= max + iv / 1e6; i++)
                t.Add(start + i * iv);
            return t;
        }
        static string Label(Axis ax, double d, bool date)
        {
            if (date && d > -657435 && d < 2958466)
                return DateTime.FromOADate(d).ToString(ax.LabelStyle.Format == "" ? "g" : ax.LabelStyle.Format);
            return Math.Round(d, 9).ToString(ax.LabelStyle.Format);
        }
        void DrawAxis(Graphics g, Axis ax, View v, bool x, bool date)
        {
            RectangleF r = v.plot;
            // IsLabelAutoFit is not read, so labels always use this font; the framework may shrink
            // or angle labels to make them fit.
            Font f = ax.LabelStyle.Font ?? Font;
            double lo = x ? v.x0 : v.y0, hi = x ? v.x1 : v.y1;
            List<KeyValuePair<double, string>> labels = new List<KeyValuePair<double, string>>();
            using (Pen pen = new Pen(ax.MajorGrid.LineColor))
            {
                pen.DashStyle = ax.MajorGrid.LineDashStyle == ChartDashStyle.Dash ? DashStyle.Dash : DashStyle.Solid;
                foreach (double t in Ticks(ax, lo, hi, x ? r.Width / 130 : r.Height / 40, date))
                {
                    float p = v.Pos(x, t);
                    if (x) g.DrawLine(pen, p, r.Top, p, r.Bottom);
                    else g.DrawLine(pen, r.Left, p, r.Right, p);
                    if (ax.CustomLabels.Count == 0) labels.Add(new KeyValuePair<double, string>(t, Label(ax, t, date)));
                }
            }
            foreach (CustomLabel c in ax.CustomLabels)
            {
                double mid = (c.FromPosition + c.ToPosition) / 2;
                if (mid >= lo && mid <= hi) labels.Add(new KeyValuePair<double, string>(mid, c.Text));
            }
            foreach (KeyValuePair<double, string> l in labels)
            {
                SizeF sz = g.MeasureString(l.Value, f);
                float p = v.Pos(x, l.Key);
                if (x) g.DrawString(l.Value, f, Brushes.Black, p - sz.Width / 2, r.Bottom + 3);
                else g.DrawString(l.Value, f, Brushes.Black, r.Left - sz.Width - 3, p - sz.Height / 2);
            }
            if (ax.Title != "")
            {
                SizeF sz = g.MeasureString(ax.Title, Font);
                if (x) g.DrawString(ax.Title, Font, Brushes.Black, r.Left + (r.Width - sz.Width) / 2, r.Bottom + f.Height + 6);
                else
                {
                    GraphicsState st = g.Save();
                    g.TranslateTransform(v.area.Left + 2, r.Top + (r.Height + sz.Width) / 2);
                    g.RotateTransform(-90);
                    g.DrawString(ax.Title, Font, Brushes.Black, 0, 0);
                    g.Restore(st);
                }
            }
        }
        static void Marker(Graphics g, Brush b, MarkerStyle m, PointF p, int size)
        {
            float h = size / 2f;
            if (m == MarkerStyle.Square) g.FillRectangle(b, p.X - h, p.Y - h, size, size);
            else if (m == MarkerStyle.Circle) g.FillEllipse(b, p.X - h, p.Y - h, size, size);
            else if (m == MarkerStyle.Cross)
            {
                g.FillRectangle(b, p.X - h, p.Y - h / 3, size, h / 1.5f);
                g.FillRectangle(b, p.X - h / 3, p.Y - h, h / 1.5f, size);
            }
            else
            {
                bool star = m >= MarkerStyle.Star4;
                int n = m == MarkerStyle.Diamond ? 4 : m == MarkerStyle.Triangle ? 3 : 2 * new[] { 4, 5, 6, 10 }[m - MarkerStyle.Star4];
                PointF[] pts = new PointF[n];
                for (int k = 0; k < n; k++)
                {
                    double rad = star && k % 2 == 1 ? h * 0.4 : h, ang = -Math.PI / 2 + 2 * Math.PI * k / n;
                    pts[k] = new PointF(p.X + (float)(rad * Math.Cos(ang)), p.Y + (float)(rad * Math.Sin(ang)));
                }
                g.FillPolygon(b, pts);
            }
        }

        Color ColorOf(int i) { return Series[i].Color.IsEmpty ? bright[i % bright.Length] : Series[i].Color; }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Only the first chart area is drawn and used for hit testing and zooming; the
            // framework draws every area.
            if (ChartAreas.Count == 0) return;
            Graphics g = e.Graphics;
            ChartArea a = ChartAreas[0];
            View v = ViewOf(a);
            RectangleF r = v.plot;
            bool date = false;
            foreach (Series s in Series)
                date |= s.XValueType == ChartValueType.DateTime;
            using (Brush b = new SolidBrush(a.BackColor))
                g.FillRectangle(b, r);
            DrawAxis(g, a.AxisX, v, true, date);
            DrawAxis(g, a.AxisY, v, false, false);
            g.DrawLine(Pens.Black, r.Left, r.Top, r.Left, r.Bottom);
            g.DrawLine(Pens.Black, r.Left, r.Bottom, r.Right, r.Bottom);
            g.SetClip(r);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            for (int i = 0; i < Series.Count; i++)
            {
                Series s = Series[i];
                if (!s.Enabled) continue;
                Color c = ColorOf(i);
                if (s.ChartType == SeriesChartType.Line && s.Points.Count > 1)
                    using (Pen pen = new Pen(c))
                        g.DrawLines(pen, s.Points.Select(v.Map).ToArray());
                // a point series without a marker style shows circles
                MarkerStyle m = s.MarkerStyle == MarkerStyle.None && s.ChartType == SeriesChartType.Point ? MarkerStyle.Circle : s.MarkerStyle;
                if (m != MarkerStyle.None)
                    using (Brush b = new SolidBrush(c))
                        foreach (DataPoint p in s.Points)
                            Marker(g, b, m, v.Map(p), p.MarkerSize);
            }
            g.ResetClip();
            if (dragging)
                using (Brush b = new SolidBrush(Color.FromArgb(60, Color.Gray)))
                    g.FillRectangle(b, Selection(a, r));
        }

        // the drawn point within a few pixels of (x, y), topmost first
        public HitTestResult HitTest(int x, int y)
        {
            // Anything but a data point gives ChartElementType.Nothing here, whereas the framework
            // also reports elements such as the plot area, axes and gridlines.
            HitTestResult h = new HitTestResult();
            if (ChartAreas.Count == 0) return h;
            View v = ViewOf(ChartAreas[0]);
            RectangleF r = v.plot;
            r.Inflate(2, 2);
            if (!r.Contains(x, y)) return h;
            for (int i = Series.Count - 1; i >= 0; i--)
                if (Series[i].Enabled)
                    for (int j = Series[i].Points.Count - 1; j >= 0; j--)
                    {
                        PointF p = v.Map(Series[i].Points[j]);
                        float d = Math.Max(4, Series[i].Points[j].MarkerSize / 2f + 1);
                        if (Math.Abs(p.X - x) <= d && Math.Abs(p.Y - y) <= d)
                            return new HitTestResult { ChartElementType = ChartElementType.DataPoint, Series = Series[i], PointIndex = j };
                    }
            return h;
        }

        // mouse selection zoom (CursorX/CursorY.IsUserSelectionEnabled); ScaleView.ZoomReset undoes one step
        RectangleF Selection(ChartArea a, RectangleF r)
        {
            RectangleF s = RectangleF.FromLTRB(Math.Min(dragFrom.X, dragTo.X), Math.Min(dragFrom.Y, dragTo.Y), Math.Max(dragFrom.X, dragTo.X), Math.Max(dragFrom.Y, dragTo.Y));
            s.Intersect(r);
            if (!a.CursorX.IsUserSelectionEnabled)
            {
                s.X = r.X; s.Width = r.Width;
            }
            if (!a.CursorY.IsUserSelectionEnabled)
            {
                s.Y = r.Y; s.Height = r.Height;
            }
            return s;
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            ChartArea a = ChartAreas.Count > 0 ? ChartAreas[0] : null;
            dragging = e.Button == MouseButtons.Left && a != null && (a.CursorX.IsUserSelectionEnabled || a.CursorY.IsUserSelectionEnabled) && ViewOf(a).plot.Contains(e.Location);
            dragFrom = dragTo = e.Location;
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (dragging)
            {
                dragTo = e.Location;
                Invalidate();
            }
            base.OnMouseMove(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!dragging || ChartAreas.Count == 0) return;
            dragging = false;
            ChartArea a = ChartAreas[0];
            View v = ViewOf(a);
            RectangleF s = Selection(a, v.plot);
            if (s.Width > 4 && a.CursorX.IsUserSelectionEnabled)
                a.AxisX.ScaleView.views.Push(new[] { v.Val(true, s.Left), v.Val(true, s.Right) });
            if (s.Height > 4 && a.CursorY.IsUserSelectionEnabled)
                a.AxisY.ScaleView.views.Push(new[] { v.Val(false, s.Bottom), v.Val(false, s.Top) });
            Invalidate();
        }
    }
}
