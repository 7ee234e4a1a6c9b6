/*
 * Extension methods that build and adjust WinForms chart series from lists of PointObj values.
 * Series are named after each point's legend text and are created by AddChartSeries,
 * AddChartSeriesPointAndLine or CreateSeries. CreateChartPoints then fills existing series by
 * matching legend text, while CreateChartBubbles groups points into time buckets and draws them in
 * one new series. Each added DataPoint keeps its PointObj in Tag, so a point found by
 * GetSeriesDatapoint leads back to its source. Colors and marker styles can be copied from a
 * DataGridView whose third column holds legend text, and the Y axis can show text values as
 * 100-unit bands built from custom labels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace ObdeVik
{
    public static class ExtChart
    {
        /// <summary>
        /// Stores the source object in Tag, so code that hit-tests the chart can read the PointObj
        /// back from the DataPoint.
        /// </summary>
        public static void AddDataPoint(this Series s, PointObj po)
        {
            DataPoint d = new DataPoint();
            d.XValue = po.x;
            d.SetValueY(po.y);
            d.Tag = po;
            s.Points.Add(d);
        }
        public static void SetColorsFrom(this Chart chart, DataGridView dgv, Random randomGenerator)
        {
            // Every series first gets a random color, so a series with no matching grid row still
            // gets a new color. A matching row then overrides it.
            foreach (Series serie in chart.Series)
                serie.Color = ExtColor.GetRandomColor(0.8f);
            foreach (Series serie in chart.Series)
            {
                foreach (DataGridViewRow dgr in dgv.Rows)
                {
                    // Column 2 holds the legend text. The first matching row's column 0 back color
                    // wins, which is why the loop breaks.
                    if (dgr.Cells[2].Value.ToString() == serie.LegendText)
                    {
                        serie.Color = dgr.Cells[0].Style.BackColor;
                        break;
                    }
                }
            }
        }
        public static void SetMarkerStyleFrom(this Chart chart, DataGridView dgv)
        {
            foreach (Series serie in chart.Series)
            {
                foreach (DataGridViewRow dgr in dgv.Rows)
                {
                    if (serie.LegendText == dgr.Cells[2].Value.ToString())
                    {
                        // Column 3 must hold a MarkerStyle member name, or Enum.Parse throws.
                        // There is no break, so the last matching row decides.
                        serie.MarkerStyle = (MarkerStyle)Enum.Parse(typeof(MarkerStyle), dgr.Cells[3].Value.ToString());
                    }
                }
            }
        }

        public static double GetMinXFromChart(this Chart chart)
        {
            // With no series or no points, the start value is returned unchanged: double.MaxValue
            // here and in GetMinYFromChart, and double.MinValue from the two Max methods.
            double min = double.MaxValue;
            foreach (Series serie in chart.Series)
            {
                // get minimum for x-axis
                foreach (DataPoint p in serie.Points)
                    if (p.XValue < min)
                        min = p.XValue;
            }
            return min;
        }
        public static double GetMaxXFromChart(this Chart chart)
        {
            double max = double.MinValue;
            foreach (Series serie in chart.Series)
            {
                // get maximum for x-axis
                foreach (DataPoint p in serie.Points)
                    if (p.XValue > max)
                        max = p.XValue;
            }
            return max;
        }
        public static double GetMinYFromChart(this Chart chart)
        {
            // Only the first Y value of each point is compared.
            double min = double.MaxValue;
            foreach (Series serie in chart.Series)
            {
                // get minimum for y-axis
                foreach (DataPoint p in serie.Points)
                    if (p.YValues[0] < min)
                        min = p.YValues[0];
            }
            return min;
        }

        public static double GetMaxYFromChart(this Chart chart)
        {
            double max = double.MinValue;
            foreach (Series serie in chart.Series)
            {
                // get maximum for y-axis
                foreach (DataPoint p in serie.Points)
                    if (p.YValues[0] > max)
                        max = p.YValues[0];
            }
            return max;
        }

        public static DataPoint GetSeriesDatapoint(this Chart chart, MouseEventArgs e, out Series s)
        {
            // Returns null, with s also null, when there are no series, when the click is not on a
            // data point, or when hit testing throws.
            DataPoint _dp = null;
            s = null;
            if (chart.Series.Count == 0)
                return null;
            try
            {
                HitTestResult hResult = chart.HitTest(e.X, e.Y);
                if (hResult.ChartElementType == ChartElementType.DataPoint)
                {
                    // PointIndex addresses the hit series' Points collection, so the point and its
                    // series are returned together through the out parameter.
                    _dp = hResult.Series.Points[hResult.PointIndex];
                    s = hResult.Series;
                }
            }
            catch
            {
                return null;
            }
            return _dp;
        }
        public static void CreateChartBubbles(this Chart chart, int maxSeries, List<PointObj> listPoints, int intervalMinutes, string seriesName, Color col, int limit = int.MaxValue)
        {
            // Creates one series per legend, up to maxSeries, so that Series.IndexOf can number
            // the legends below. Those series are cleared again before drawing.
            chart.AddChartSeries(maxSeries, listPoints, new List<Color>());
            Dictionary<long, PointObj> dic = new Dictionary<long, PointObj>();
            foreach (PointObj po in listPoints)
            {
                DateTime dt = DateTime.FromOADate(po.x);
                // A legend without a series gives -1 here, so all such legends share one key
                // block.
                long key = chart.Series.IndexOf(po.sLegendText);
                // The key packs the series index times (10^12 + 1), then year·10^8, month·10^6,
                // day·10^4, hour·100 and the minute bucket. For hour 14, minute 37 and
                // intervalMinutes 15, the low part is 1400 + 2, so minutes 30 to 44 of that hour
                // share one key. intervalMinutes must not be zero.
                key += key * 1000000000000;
                key += dt.Year * 100000000L;
                key += dt.Month * 1000000L;
                key += dt.Day * 10000L;
                key += dt.Hour * 100L;
                key += (dt.Minute / intervalMinutes);
                if (!dic.ContainsKey(key))
                {
                    // The first point of each bucket stands for it. Its count field is set to 1
                    // and raised for each later point in the bucket, so the PointObj held in
                    // listPoints is modified.
                    dic.Add(key, po);
                    dic[key].count = 1;
                }
                else
                    dic[key].count++;
            }
            chart.Series.Clear();
            // All buckets, whatever their legend, go into one series with the given name and
            // color.
            chart.CreateSeries(seriesName, SeriesChartType.Point, ChartValueType.DateTime, MarkerStyle.Square, col);
            // limit now holds how many buckets to skip from the start of the dictionary's
            // enumeration, so at most the original limit buckets are drawn. The default
            // int.MaxValue makes it negative, and then every bucket is drawn.
            limit = dic.Keys.Count - limit;
            foreach (Series serie in chart.Series)
            {
                serie.Points.Clear();
                foreach (long key in dic.Keys)
                {
                    if (limit <= 0)
                    {
                        serie.AddDataPoint(dic[key]);
                        // Marker size grows with the truncated natural log of the count, added
                        // twice: count 1 gives 1, and count 10 gives 1 + 2 + 2 = 5.
                        serie.Points[serie.Points.Count - 1].MarkerSize = 1 + (int)Math.Log(dic[key].count) + (int)Math.Log(dic[key].count);
                    }
                    limit--;
                }
            }
        }

        /// <summary>
        /// Keeps only the last limit entries of the list. skip counts every entry, including those
        /// dropped by skipZero or by the series filter. Series are matched by legend and the kind
        /// after it, so "A" fills both "A points" and "A line", but not "A1 points" or "A 1 line".
        /// </summary>
        public static void CreateChartPoints(this Chart chart, List<PointObj> listPoints, int limit = int.MaxValue, bool addSameToEachSeries = false, bool skipZero = false)
        {
            int skip;
            foreach (Series serie in chart.Series)
            {
                serie.Points.Clear();
                // skip is reset for each series, because every series walks the whole list.
                skip = listPoints.Count - limit;
                foreach (PointObj po in listPoints)
                {
                    // With skipZero, points whose y is exactly 0 are left out, but they still use
                    // up skip.
                    if(!skipZero || po.y != 0)
                    {
                        if(addSameToEachSeries || serie.LegendText == po.sLegendText + " " + serie.LegendText.Split(' ').Last())
                        {
                            if (skip <= 0)
                                serie.AddDataPoint(po);
                        }
                    }
                    skip--;
                }
            }
        }

        public static void CreateYCustomLabels(this Chart chart, List<PointObj> lpo)
        {
            chart.ChartAreas[0].AxisY.CustomLabels.Clear();
            // The labels are cleared before the null check, so a null list removes the custom
            // labels but leaves the old axis range in place.
            if (lpo == null) return;
            // das erzeugt die uniquestrings, die Liste alphanumerischer string Werte
            List<string> uniquestrings = new List<string>();
            foreach (PointObj po in lpo)
            {
                if (!uniquestrings.Contains(po.sY))
                    uniquestrings.Add(po.sY);
                // Each distinct sY gets a 100-wide band in order of first appearance, and the
                // point's y is overwritten with its band center: the first text maps to 50, the
                // second to 150.
                po.y = 50 + uniquestrings.IndexOf(po.sY) * 100;
            }
            // jetzt loopen wir durch diese Liste und erzeugen damit unsere Beschriftungsabschnitte in der Y-Achse
            foreach (string s in uniquestrings)
            {
                CustomLabel cl = new CustomLabel();
                int pos = chart.ChartAreas[0].AxisY.CustomLabels.Count;
                cl.FromPosition = pos * 100; // 0, 100, 200, 300, ...
                cl.ToPosition = cl.FromPosition + 100; // 100, 200, 300, 400, ...
                cl.Text = s;
                chart.ChartAreas[0].AxisY.CustomLabels.Add(cl);
            }
            // An empty list gives Maximum 0 and Minimum 0.
            chart.ChartAreas[0].AxisY.Maximum = chart.ChartAreas[0].AxisY.CustomLabels.Count * 100; // Minimum + CustomLabels.Count * 100
            chart.ChartAreas[0].AxisY.Minimum = 0;
            chart.ChartAreas[0].AxisY.Interval = 100; // alle 100 haben wir einen Wert
        }
        public static void AddYAxisCustomLabelsToGraph(this Chart chart, List<string> list)
        {
            foreach (Series serie in chart.Series)
            {
                // Points of every series are removed, while the series themselves stay.
                serie.Points.Clear();
            }
            chart.ChartAreas[0].AxisY.CustomLabels.Clear();
            // Labels follow list order, so string n (counting from 0) spans n·100 to n·100 + 100.
            // These are the same bands CreateYCustomLabels uses.
            foreach (string s in list)
            {
                CustomLabel cl = new CustomLabel();
                int pos = chart.ChartAreas[0].AxisY.CustomLabels.Count;
                cl.FromPosition = pos * 100; // 0, 100, 200, 300, ...
                cl.ToPosition = cl.FromPosition + 100; // 100, 200, 300, 400, ...
                cl.Text = s;
                chart.ChartAreas[0].AxisY.CustomLabels.Add(cl);
            }
            chart.ChartAreas[0].AxisY.Maximum = chart.ChartAreas[0].AxisY.CustomLabels.Count * 100; // Minimum + CustomLabels.Count * 100
            chart.ChartAreas[0].AxisY.Minimum = 0;
            chart.ChartAreas[0].AxisY.Interval = 100; // alle 100 haben wir einen Wert
        }
        public static int AddChartSeries(this Chart chart, int maxSeries, List<PointObj> listPoints, List<Color> listColors, SeriesChartType sct = SeriesChartType.Point, ChartValueType cvt = ChartValueType.DateTime, MarkerStyle ms = MarkerStyle.Square, string additionalName = "")
        {
            // Returns -1 for a null list, -2 when the points hold more than maxSeries distinct
            // names, and 0 otherwise.
            if (listPoints == null) return -1;
            List<string> uniquestrings = new List<string>();
            foreach (PointObj po in listPoints)
            {
                // With additionalName "points", legend "A" becomes series "A points", which is the
                // form CreateChartPoints matches.
                string s = string.IsNullOrEmpty(additionalName) ? po.sLegendText : po.sLegendText + " " + additionalName ;
                // Names are counted in order of first appearance. Once one name past maxSeries has
                // been recorded, later new names are ignored.
                if (!uniquestrings.Contains(s) && uniquestrings.Count <= maxSeries)
                {
                    uniquestrings.Add(s);
                    // The name past maxSeries only marks the overflow; it gets no series.
                    if (uniquestrings.Count > maxSeries) continue;
                    int i = uniquestrings.IndexOf(s); // index is index of series
                    // Colors are taken by the name's position in uniquestrings. Missing colors are
                    // appended at random, so the caller's list grows to cover each series created
                    // here.
                    if (listColors.Count > i)  // do we have a color for this index?
                    {
                        // An existing series with that name keeps its settings and color.
                        if (chart.Series.FindByName(s) == null) // create new series if not exist
                            chart.CreateSeries(s, sct, cvt, ms, listColors[i]);
                    }
                    else  // there is no color for this index
                    {
                        listColors.Add(ExtColor.GetRandomColor(0.8f)); // create random color
                        if (chart.Series.FindByName(s) == null) // create new series if not exist
                            chart.CreateSeries(s, sct, cvt, ms, listColors[listColors.Count - 1]);
                    }
                }
            }
            return uniquestrings.Count > maxSeries ? -2 : 0;
        }
        public static void AddChartSeriesPointAndLine(this Chart chart, List<PointObj> listPoints, List<Color> listColors, string fixedName = "")
        {
            // Every legend gets a point series and then a line series, so listColors needs two
            // entries per distinct name: indices 2k and 2k + 1 for the k-th name.
            chart.Series.Clear();

            List<string> uniquestrings = new List<string>();
            foreach (PointObj po in listPoints)
            {
                // A non-empty fixedName puts all points under a single pair of series.
                string s = string.IsNullOrEmpty(fixedName) ? po.sLegendText : fixedName;
                if (!uniquestrings.Contains(s + " points"))
                {
                    string pointsName = s + " points";
                    uniquestrings.Add(pointsName);
                    chart.CreateSeries(pointsName, SeriesChartType.Point, ChartValueType.DateTime, MarkerStyle.Square, listColors[uniquestrings.IndexOf(pointsName)]);

                    string lineName = s + " line";
                    uniquestrings.Add(lineName);
                    chart.CreateSeries(lineName, SeriesChartType.Line, ChartValueType.DateTime, MarkerStyle.None, listColors[uniquestrings.IndexOf(lineName)]);
                }
            }

        }


        public static void CreateSeries(this Chart chart, string name, SeriesChartType sct, ChartValueType cvt, MarkerStyle ms, Color col)
        {
            // The series is looked up by name after adding it, and its legend text is set to that
            // same name. The legend matching in CreateChartPoints and CreateChartBubbles depends
            // on this.
            chart.Series.Add(name);
            Series s = chart.Series.FindByName(name);
            s.LegendText = name;
            s.ChartType = sct;
            s.XValueType = cvt;
            s.MarkerStyle = ms;
            s.Color = col;
        }

    }
}
