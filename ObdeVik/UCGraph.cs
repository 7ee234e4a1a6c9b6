/*
 * Shows one configurable chart of rows from a data grid, taken from either the log table or the
 * meters table depending on isLog. The constructor loads the saved settings for graphId from the
 * system database into the menu controls, and UCGraph_Leave writes them back under the same id.
 * Most control change handlers call Redraw. Redraw builds PointObj lists from the grid's
 * DataTable, passes them to ExtChart to create series, rebuilds the legend grid and then fits the
 * axes in AdjustAxes. The constructor, SetPreset, AdjustAxes and GetKeywords all set the shared
 * wait flag, so that control changes made in code don't start nested redraws or keyword queries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace ObdeVik
{
  /// <summary>
  /// Expects frame to be the host panel it resizes when toggled, and parent to supply both systemDB
  /// and dataDB. When Redraw runs, the grid's DataSource must be a DataTable.
  /// </summary>
  public class UCGraph : UserControl
	{
    // parent
		private Panel frame;
		/// <summary>
		/// Main form that owns systemDB, which holds graph settings and options, and dataDB, which
		/// is queried for keyword lists.
		/// </summary>
		private FMain parent;
    /// <summary>
    /// Grid whose DataSource is the DataTable drawn by Redraw. It is also searched to jump to a
    /// clicked point's row and to read OBIS units.
    /// </summary>
    private DataGridView dataDGV;
    /// <summary>
    /// This field and the next map OBIS ids to long and short names. Only meter graphs load them;
    /// for log graphs both stay null.
    /// </summary>
    private Dictionary<string, string> ObisLong;
    private Dictionary<string, string> ObisShort;
    // constant values
    private bool isLog; // iff log
    // static changeable values
    private Random randomGenerator;
    /// <summary>
    /// While true, Redraw and GetKeywords return at once. It is raised around blocks that change
    /// several controls, so the change events they raise don't redraw or requery with half-set
    /// values.
    /// </summary>
    private bool wait;
    /// <summary>
    /// Expanded frame height, taken from the frame's height at construction and restored when the
    /// graph is shown again.
    /// </summary>
    private int GRAPHMAX;
    /// <summary>
    /// Collapsed frame height, equal to the menu panel's height. UCGraph_Leave treats a frame of
    /// exactly this height as hidden.
    /// </summary>
    private int GRAPHMIN;
    /// <summary>
    /// Row id of this graph's settings, used both for loading in the constructor and for saving in
    /// UCGraph_Leave.
    /// </summary>
    private int graphId;
    /// <summary>
    /// Read from the options at construction. It is passed to ExtChart as the series limit and also
    /// caps the keyword lists in GetKeywords.
    /// </summary>
    private int maxNumSeries;  // maximal numbers of series
    /// <summary>
    /// When true, moving the mouse off a data point clears the chart tooltip.
    /// </summary>
    private bool isSenseToolTip;
    /// <summary>
    /// Suffix appended to the table name in the keyword query of GetKeywords.
    /// </summary>
    public string additionalName;
    /// <summary>
    /// No menu control shows this value. It is loaded from the settings or set by a preset, and it
    /// is used as the DateTime x column of every point.
    /// </summary>
    private string xcol;  // x-column

    // designer
    private IContainer components;
    private Panel P_Menu;
    private Button B_Visible;
    private Panel P_SeriesKey;
    public ComboBox CB_SeriesKeyword;
    private Label L_SeriesKeyword;
    private Panel P_SeriesColumn;
    private ComboBox CB_SeriesColumn;
    private Label L_SeriesColumn;
    private Panel P_Body;
    private Panel P_Legend;
    private DataGridView DGV_Legend;
    private DataGridViewButtonColumn ColColor;
    private DataGridViewCheckBoxColumn ColShow;
    private DataGridViewTextBoxColumn ColName;
    private TextBox TB_Title;
    private Label L_Placeholder;
    private Button B_Redraw;
    private Button B_Configure;
    private Panel P_Submenu;
    private Panel P_NumEntries;
    private Label L_SeriesPoints;
    private Chart chart;
    private Panel P_ChartType;
    private ComboBox CB_SeriesType;
    private Label L_SeriesType;
    private ToolTip toolTip;
    private Panel P_Predefined;
    private ComboBox CB_Predefined;
    private Label L_Predefined;
    private Panel P_ChartMenu;
    private NumericUpDown NUD_Series3D;
    private CheckBox CHB_Series3D;
    private NumericUpDown NUD_SeriesMaxPoints;
    private Panel P_3D;
    private Button B_YCalculate;
    private Panel P_YIntervalType;
    private ComboBox CB_YIntervalType;
    private Label label13;
    private Panel P_YInterval;
    private NumericUpDown NUD_YInterval;
    private Label label12;
    private Panel P_YMaximum;
    private ComboBox CB_YMax;
    private Label label6;
    private Panel P_YMinimum;
    private ComboBox CB_YMin;
    private Label label10;
    private Panel P_YZoom;
    private ComboBox CB_YZoom;
    private Label label4;
    private Panel P_YKey;
    private ComboBox CB_YKeyword;
    private Label label8;
    private Panel P_YColumn;
    private ComboBox CB_YColumn;
    private Label label3;

  
    /// <summary>
    /// The setter writes the X axis minimum of the first chart area. The getter does not read that
    /// value back; it calls ExtChart.GetMinXFromChart on the chart instead.
    /// </summary>
    public double Minimum
    {
      get { return ExtChart.GetMinXFromChart(chart); }
      set { chart.ChartAreas[0].AxisX.Minimum = value; }
    }
    /// <summary>
    /// Same pairing as Minimum, for the X axis maximum.
    /// </summary>
    public double Maximum
    {
      get { return ExtChart.GetMaxXFromChart(chart); }
      set { chart.ChartAreas[0].AxisX.Maximum = value; }
    }


    public UCGraph(Panel _frame, FMain _parent, DataGridView _dgv, string _additionalName, bool _isLog, int _graphId)
		{
      InitializeComponent();
      this.DoubleBufferRecursive(true);
      frame = _frame;
      parent = _parent;
      dataDGV = _dgv;
      graphId = _graphId;
      // constant values
      isLog = _isLog;
      additionalName = _additionalName;
      // Only meter graphs load the OBIS name maps. The preset box is hidden for them because
      // CB_Predefined_SelectedIndexChanged applies presets only to log graphs.
      if(!isLog)
      {
        ObisLong = XmlIO.GetObisMap(FileIO.FILEPATH_DEFAULT_STOREOBIS, true);
        ObisShort = XmlIO.GetObisMap(FileIO.FILEPATH_DEFAULT_STOREOBIS, false);
        P_Predefined.Visible = false;
      }
      randomGenerator = new Random();
      // Both heights are captured once here. B_Visible_Click later switches the frame between
      // them.
      GRAPHMAX = frame.Size.Height;
      GRAPHMIN = P_Menu.Size.Height;
      // prepare
      wait = true;
      // wait stays true while the saved settings are written into the controls. Their change
      // events therefore neither redraw nor rebuild keyword lists from half-loaded values.
      CreateComboBoxItems();
      // read graph-settings
      Dictionary<string, string> g = parent.systemDB.GetTableRow(tables.graph, "", graphId);
      CB_Predefined.Text = g.GetValue(SQLiteDatabase.GetColName(colGraph.predefined));
      xcol = g.GetValue(SQLiteDatabase.GetColName(colGraph.xcolumn));
      CB_YColumn.Text = g.GetValue(SQLiteDatabase.GetColName(colGraph.ycolumn));
      CB_YKeyword.Text = g.GetValue(SQLiteDatabase.GetColName(colGraph.ykeyword));
      CB_YZoom.Text= g.GetValue(SQLiteDatabase.GetColName(colGraph.yzoom));
      CB_YMin.Text = g.GetValue(SQLiteDatabase.GetColName(colGraph.yminimum));
      CB_YMax.Text = g.GetValue(SQLiteDatabase.GetColName(colGraph.ymaximum));
      NUD_YInterval.Value = g.GetIntValue(SQLiteDatabase.GetColName(colGraph.yinterval));
      CB_YIntervalType.Text = g.GetValue(SQLiteDatabase.GetColName(colGraph.yivtype));
      CB_SeriesColumn.Text = g.GetValue(SQLiteDatabase.GetColName(colGraph.scolumn));
      CB_SeriesKeyword.Text = g.GetValue(SQLiteDatabase.GetColName(colGraph.skeyword));
      CB_SeriesType.Text = g.GetValue(SQLiteDatabase.GetColName(colGraph.stype));
      int smax = g.GetIntValue(SQLiteDatabase.GetColName(colGraph.smaxpoints));
      // A stored value outside the control's range of 1 to 99999 falls back to 10000; for example,
      // 0 or 150000 both become 10000. Assigning such a value directly would be rejected by the
      // NumericUpDown.
      NUD_SeriesMaxPoints.Value = smax < NUD_SeriesMaxPoints.Minimum || smax > NUD_SeriesMaxPoints.Maximum ? 10000 : (decimal)smax;
      CHB_Series3D.Checked = g.GetBoolValue(SQLiteDatabase.GetColName(colGraph.s3d));
      NUD_Series3D.Value = g.GetIntValue(SQLiteDatabase.GetColName(colGraph.s3dangle));
      // Read now, but applied only after the defaults below, by calling B_Visible_Click.
      bool visible = g.GetBoolValue(SQLiteDatabase.GetColName(colGraph.visible));
      // defaults
      wait = false;
      // These options are read after wait is cleared and before any keyword list is built, because
      // GetKeywords depends on maxNumSeries.
      maxNumSeries = (int)parent.systemDB.GetLongSetting(colOptions.maxseries);
      isSenseToolTip = parent.systemDB.GetBoolSetting(colOptions.sensetooltip);
      // visibility button symbol
      if(P_Body.Visible)
      {
        B_Visible.Text = "0";
      }
      else
      {
        B_Visible.Text = "1";
      }
      // hide a graphic?
      if(!visible) B_Visible_Click(null, null);
      // create keyword combobox-selections
      GetKeywords(CB_SeriesColumn, CB_SeriesKeyword);
      // The keyword lists are built last because GetKeywords returns early while wait is set. Each
      // box keeps the keyword text restored from the settings.
      GetKeywords(CB_YColumn, CB_YKeyword);
    }
    // add columns from database to combo-box
    private void CreateComboBoxItems()
    {
      // Both column boxes get the same column list from the log or meters table. Clearing them
      // first keeps repeated calls from adding duplicate entries.
      CB_SeriesColumn.Items.Clear();
      CB_YColumn.Items.Clear();
      string[] cols;
      if(isLog)
      {
        cols = SQLiteDatabase.GetArrayOfColumns(tables.log);
      }
      else
      {
        cols = SQLiteDatabase.GetArrayOfColumns(tables.meters);
      }
      CB_SeriesColumn.Items.AddRange(cols);
      CB_YColumn.Items.AddRange(cols);
    }
    // save values when leaving app
    public void UCGraph_Leave(object sender, EventArgs e)
    {
      // Visibility is inferred from the frame height: a frame collapsed to exactly GRAPHMIN counts
      // as hidden.
      bool visible = frame.Size.Height != GRAPHMIN;
      // Each value is stored as text under graphId. Numbers and booleans go through ToString and
      // are read back in the constructor with GetIntValue and GetBoolValue.
      parent.systemDB.SetSetting(colGraph.predefined, CB_Predefined.Text, graphId);
      parent.systemDB.SetSetting(colGraph.s3d, CHB_Series3D.Checked.ToString(), graphId);
      parent.systemDB.SetSetting(colGraph.s3dangle, NUD_Series3D.Value.ToString(), graphId);
      parent.systemDB.SetSetting(colGraph.scolumn, CB_SeriesColumn.Text, graphId);
      parent.systemDB.SetSetting(colGraph.skeyword, CB_SeriesKeyword.Text, graphId);
      parent.systemDB.SetSetting(colGraph.smaxpoints, NUD_SeriesMaxPoints.Value.ToString(), graphId);
      parent.systemDB.SetSetting(colGraph.stype, CB_SeriesType.Text, graphId);
      parent.systemDB.SetSetting(colGraph.visible, visible.ToString(), graphId);
      parent.systemDB.SetSetting(colGraph.ycolumn, CB_YColumn.Text, graphId);
      parent.systemDB.SetSetting(colGraph.yinterval, NUD_YInterval.Value.ToString(), graphId);
      parent.systemDB.SetSetting(colGraph.yivtype, CB_YIntervalType.Text, graphId);
      parent.systemDB.SetSetting(colGraph.ykeyword, CB_YKeyword.Text, graphId);
      parent.systemDB.SetSetting(colGraph.ymaximum, CB_YMax.Text, graphId);
      parent.systemDB.SetSetting(colGraph.yminimum, CB_YMin.Text, graphId);
      parent.systemDB.SetSetting(colGraph.yzoom, CB_YZoom.Text, graphId);

    }
    // reset the zoom of both axes
    private void ResetZoom()
    {
      // Both axes' scale views are reset, so a zoom the user made with the cursor selection
      // doesn't carry over to the redrawn data.
      chart.ChartAreas[0].AxisX.ScaleView.ZoomReset();
      chart.ChartAreas[0].AxisY.ScaleView.ZoomReset();      
    }
    // sets min-max and interval from all data points in the chart
    private void CalculateAndSetY()
    {
      // Spreads five intervals over the Y range of the drawn points; for example, min 0 and max
      // 100 give an interval of 20. A flat or inverted range gives 1, and intervals above the
      // control maximum of 99999 are capped.
      double min = ExtChart.GetMinYFromChart(chart);
      double max = ExtChart.GetMaxYFromChart(chart);
      double diff = (max - min)/5; // separate in 5
      if(diff <= 0) diff = 1;
      decimal di = (decimal)diff;
      NUD_YInterval.Value = di > NUD_YInterval.Maximum? NUD_YInterval.Maximum : di;
      // Only the menu values are written here. B_YCalculate_Click redraws afterwards, and
      // AdjustAxes copies these values onto the axis only in manual zoom.
      CB_YMin.Text = min.ToString();
      CB_YMax.Text = max.ToString();
    }
   
    // adjust axis if max < min
    private void AdjustAxes()
    {
      // wait is raised because the control values written below would otherwise trigger Redraw
      // from their change events while a redraw is still running.
      wait = true;
      double xmax = ExtChart.GetMaxXFromChart(chart);
      double xmin = ExtChart.GetMinXFromChart(chart);
      // The X range is reset to the data extent only when the current axis maximum lies left of
      // the smallest X value, such as a maximum left over from older data. Otherwise the X axis is
      // left as it is.
      if(chart.ChartAreas[0].AxisX.Maximum < xmin)
      {
        chart.ChartAreas[0].AxisX.Maximum = xmax;
        chart.ChartAreas[0].AxisX.Minimum = xmin;
      }
      // dont set Y == from previous settings
      if(CB_YZoom.Text == "auto")
      {
        // In auto zoom with String labels, the chart's own axis values are copied into the menu
        // rather than computed.
        if(CB_YIntervalType.Text == "String")
        {
          CB_YMin.Text = chart.ChartAreas[0].AxisY.Minimum.ToString();
          CB_YMax.Text = chart.ChartAreas[0].AxisY.Maximum.ToString();
          NUD_YInterval.Value = (decimal)chart.ChartAreas[0].AxisY.Interval;
          chart.ChartAreas[0].AxisY.IntervalType = DateTimeIntervalType.Auto;
        }
        else if(CB_YIntervalType.Text == "Number")
        {
          double ymin = ExtChart.GetMinYFromChart(chart);
          double ymax = ExtChart.GetMaxYFromChart(chart);
          // A flat series is widened by a tenth of its size on each side, e.g. 50 gives 45..55 and
          // -50 gives -55..-45. For 0 the range stays zero and the interval falls back to 1 below.
          if(ymin == ymax)
          {
            ymin = ymin - Math.Abs(ymin / 10);
            ymax = ymax + Math.Abs(ymax / 10);
          }
          // The computed range is shown in the boxes and then parsed back for the axis, so the box
          // and the axis hold the same value.
          CB_YMin.Text = ymin.ToString();
          CB_YMax.Text = ymax.ToString();
          chart.ChartAreas[0].AxisY.Maximum = CB_YMax.Text.AsDouble();
          chart.ChartAreas[0].AxisY.Minimum = CB_YMin.Text.AsDouble();
          // Five intervals over the range; for example, 45..55 gives 2. A zero range gives 1, and
          // large intervals are capped at the control maximum before the axis uses them.
          double ydiff = (ymax - ymin) / 5;
          if(ydiff <= 0) ydiff = 1;
          else if((decimal)ydiff > NUD_YInterval.Maximum) ydiff = (double)NUD_YInterval.Maximum;
          NUD_YInterval.Value = (decimal)ydiff;
          chart.ChartAreas[0].AxisY.Interval = ydiff;
          chart.ChartAreas[0].AxisY.IntervalType = DateTimeIntervalType.Number;
        }
        else if(CB_YIntervalType.Text.Contains("DateTime"))
        {
          // For the DateTime types, the axis spans the data extent with an automatic interval
          // (NaN), while the interval box just shows 1. The unit comes from the text after
          // DateTime; for example, DateTime|Hours selects hours.
          double ymin = ExtChart.GetMinYFromChart(chart);
          double ymax = ExtChart.GetMaxYFromChart(chart);
          CB_YMin.Text = ymin.ToString();
          CB_YMax.Text = ymax.ToString();
          NUD_YInterval.Value = 1;
          chart.ChartAreas[0].AxisY.Maximum = CB_YMax.Text.AsDouble();
          chart.ChartAreas[0].AxisY.Minimum = CB_YMin.Text.AsDouble();
          chart.ChartAreas[0].AxisY.Interval = double.NaN;
          if(CB_YIntervalType.Text.Contains("Hours"))
          {
            chart.ChartAreas[0].AxisY.IntervalType = DateTimeIntervalType.Hours;
          }
          else if(CB_YIntervalType.Text.Contains("Days"))
          {
            chart.ChartAreas[0].AxisY.IntervalType = DateTimeIntervalType.Days;
          }
          else if(CB_YIntervalType.Text.Contains("Minutes"))
          {
            chart.ChartAreas[0].AxisY.IntervalType = DateTimeIntervalType.Minutes;
          }
          else
          {
            chart.ChartAreas[0].AxisY.IntervalType = DateTimeIntervalType.Auto;
          }
        }
      }
      else // yzoom==manual
      {
        // Manual zoom uses the typed range. A maximum below the minimum is raised to the minimum,
        // so min 10 and max 5 become 10..10.
        double ymin = CB_YMin.Text.AsDouble();
        double ymax = CB_YMax.Text.AsDouble();
        if(ymax < ymin) ymax = ymin; // ymax min value = ymin
        chart.ChartAreas[0].AxisY.Minimum = ymin;
        chart.ChartAreas[0].AxisY.Maximum = ymax;
        chart.ChartAreas[0].AxisY.Interval = (double)NUD_YInterval.Value;
        // Number gets its own interval type, while String and any other text fall back to Auto.
        // The DateTime check below then replaces Auto with the unit named in the text.
        if(CB_YIntervalType.Text == "Number")
        {
          chart.ChartAreas[0].AxisY.IntervalType = DateTimeIntervalType.Number;
        }
        else // all other cases
        {
          chart.ChartAreas[0].AxisY.IntervalType = DateTimeIntervalType.Auto;
        }
        if(CB_YIntervalType.Text.Contains("DateTime"))
        {
          if(CB_YIntervalType.Text.Contains("Hours"))
          {
            chart.ChartAreas[0].AxisY.IntervalType = DateTimeIntervalType.Hours;
          }
          else if(CB_YIntervalType.Text.Contains("Days"))
          {
            chart.ChartAreas[0].AxisY.IntervalType = DateTimeIntervalType.Days;
          }
          else if(CB_YIntervalType.Text.Contains("Minutes"))
          {
            chart.ChartAreas[0].AxisY.IntervalType = DateTimeIntervalType.Minutes;
          }
          else
          {
            chart.ChartAreas[0].AxisY.IntervalType = DateTimeIntervalType.Auto;
          }
        }
      }
      // The title is refreshed on every axis adjustment, so it follows the current keyword and
      // column choices.
      SetGraphTitle();
      wait = false;
    }
    // setup the graph title
    private void SetGraphTitle()
    {
      string title ="";
      // Preset names take priority over the column choices. An obisid series column gives the
      // keyword plus its long OBIS name. Anything else reads like "rssi (message) of rat
      // (message)" for y keyword rssi, y column message, series keyword rat and series column
      // message.
      if(CB_Predefined.Text == "ssin")
      {
        title = "Signal Strength in Net: 2G (GPRS), 3G (UMTS,EGPRS,HSDPA,HSUPA), 4G (LTE)";
      }
      else if(CB_Predefined.Text == "rssi")
      {
        title = "RSSI separated values";
      }
      else if(CB_Predefined.Text == "error")
      {
        title = "Errors";
      }
      else if(CB_Predefined.Text == "push")
      {
        title = "Meter.Push";
      }
      else if(CB_SeriesColumn.Text == "obisid")
      {
        title = CB_SeriesKeyword.Text + " "+ GetObisName(CB_SeriesKeyword.Text,true);        
      }
      else
      {
        title = CB_YKeyword.Text + " (" + CB_YColumn.Text + ") " + "of" + " " + CB_SeriesKeyword.Text + " (" + CB_SeriesColumn.Text + ")";
      }
      TB_Title.Text = title;
    }
    // read graphical data-points (PointObjs) fromImport datatable and return a list of PointSeries distributed on series
    // Regular Expressions (RegEx) applyable to search keywords.
    // create all point series
    private List<PointObj> CreateListOfPoints(DataTable dt)
    {
      // Returns null for a missing table and otherwise a list that may be empty. Rows that
      // PointObj marks invalid are dropped.
      if(dt == null)
      {
        return null;
      }
      else
      {
        // override for predefined graphs
        if(CB_Predefined.Text == "ssin")
        {
          // The ssin preset builds keep-alive points from each row and ignores the column and
          // keyword settings.
          return CreateListOfKeepAlivePoints(dt);
        }
        string xdatetimecol = xcol;// x-axis
        string ycol = CB_YColumn.Text;
        string scol = CB_SeriesColumn.Text;
        // X accepts every row's value and is read as DateTime, while the Y and series filters come
        // from the menu.
        string xkeyword = "all";
        string ykeyword = CB_YKeyword.Text;
        string skeyword = CB_SeriesKeyword.Text;
        string xtype = "DateTime"; // for scatter plot
        string ytype = CB_YIntervalType.Text;
        List<PointObj> points = new List<PointObj>();
        foreach(DataRow dr in dt.Rows)
        {
          PointObj p = new PointObj(dr, isLog, xdatetimecol, ycol, scol, xkeyword, ykeyword, skeyword, xtype, ytype);
          if(p.IsValid)
          {
            points.Add(p);
          }
        }
        return points;
      }
    }
    // predefined values
    private List<PointObj> CreateListOfKeepAlivePoints(DataTable dt)
    {
      // Uses the same validity filter as the general path, but each PointObj is built only with
      // the keepAlive point type.
      List<PointObj> points = new List<PointObj>();
      foreach(DataRow dr in dt.Rows)
      {
        PointObj p = new PointObj(dr, PointObj.PointType.keepAlive);
        if(p.IsValid)
        {
          points.Add(p);
        }
      }
      return points;
    }
    // recalculate and set  Y-Axis-Minimum and Y-Axis-Maximum of the chart 
    // calculate min,max of all y-values in chart and set interval accordingly
    private void B_YCalculate_Click(object sender, EventArgs e)
    {
      // The menu values are recomputed first so that the following redraw uses them.
      CalculateAndSetY();
      Redraw();
    }
    // Configure GraphMenu Layout visible on/off    
    private void B_Configure_Click(object sender, EventArgs e)
    {
      P_ChartMenu.Visible = !P_ChartMenu.Visible;
    }
    // Configure Graphs visisble on/off
    public void B_Visible_Click(object sender, EventArgs e)
    {
      // The new state is the inverse of the menu's current visibility. Body and menu are shown or
      // hidden together, and the frame is resized to GRAPHMAX or GRAPHMIN to match.
      bool visible = !P_Menu.Visible;
      P_Body.Visible = visible;
      P_Menu.Visible = visible;
      frame.Size = new Size(Width, visible? GRAPHMAX : GRAPHMIN);
      if(visible)
      {
        // B_Visible uses the Webdings font, so these characters appear as symbols for the expanded
        // and collapsed states.
        B_Visible.Text = "0";
      }
      else
      {
        B_Visible.Text = "1";
      }
    }
    // Redraw Graphics
    public void B_Redraw_Click(object sender, EventArgs e)
    {
      Redraw();
    }
    // redraws chart from global settings and databaseconnection
    private void Redraw()
    {
      // no redraw during preset settings
      if(wait) return;
      // The submenu is disabled during drawing and enabled again only at the end, so no menu input
      // is taken while series are rebuilt.
      P_Submenu.Enabled = false; // prevent enter while drawing
      // set title & axis divider
      string ytitle;
      // Picks the Y axis title: the unit of the selected OBIS id for an obisid series column,
      // fixed texts for ssin and rssi, and otherwise the series keyword.
      if(CB_SeriesColumn.Text == SQLiteDatabase.GetColName(colMeters.obisid))
      {
        ytitle = GetYTitleForObisId(CB_SeriesKeyword.Text);
      }
      else if(CB_Predefined.Text == "ssin")
      {
        ytitle = "Signal in Net[G]";
      }
      else if(CB_Predefined.Text == "rssi")
      {
        ytitle = "RSSI [dBm]";
      }
      else
      {
        ytitle = CB_SeriesKeyword.Text;
      }
      chart.ChartAreas[0].AxisY.Title = ytitle;
      // reset zoom
      ResetZoom();
      ResetZoom();
      ResetZoom();
      // remove all series
      foreach(Series ser in chart.Series)
      {
        // Points are cleared from each series before the series collection itself is cleared.
        ser.Points.Clear();
      }
      chart.Series.Clear();
      // create point list from database
      List<PointObj> p = CreateListOfPoints((DataTable)dataDGV.DataSource);
      // String Y types need custom labels built from the points, so labels from the previous draw
      // are removed first.
      chart.ChartAreas[0].AxisY.CustomLabels.Clear();
      // create strings on the y axis if yinterval is string and update legend
      if(CB_YIntervalType.Text == "String")
      {
        ExtChart.CreateYCustomLabels(chart, p);
      }
      // create chart series from p
      int maxPoints = (int)NUD_SeriesMaxPoints.Value;
      // Chart types are matched by substring, so "points + line" runs both the point call and the
      // line call. seri keeps the result of the last call only.
      int seri = 0; 
      if(CB_SeriesType.Text.Contains("points"))
      {
        seri = ExtChart.AddChartSeries(chart, maxNumSeries, p, new List<Color>(), SeriesChartType.Point, ChartValueType.DateTime, MarkerStyle.Square, "points");
      }
      if(CB_SeriesType.Text.Contains("line"))
      {
        seri = ExtChart.AddChartSeries(chart, maxNumSeries, p, new List<Color>(), SeriesChartType.Line, ChartValueType.DateTime, MarkerStyle.None, "line");
      }
      // Bubbles have their own builder. Every other type goes to CreateChartPoints, and both
      // receive the same per-series point cap.
      if(CB_SeriesType.Text.Contains("bubbles"))
      {
        ExtChart.CreateChartBubbles(chart, maxNumSeries, p, 30, "bubbles", Color.Red, maxPoints);
      }
      else
      {
        ExtChart.CreateChartPoints(chart, p, maxPoints, false, false);
      }
      // set colors of chart series according to existing legend
      ExtChart.SetColorsFrom(chart, DGV_Legend, randomGenerator);
      // Marker styles are read from the legend grid as it stands, before CreateLegend rebuilds it
      // below.
      ExtChart.SetMarkerStyleFrom(chart, DGV_Legend);
      // create legend from chart series
      if(CB_YIntervalType.Text == "String")
      {
        // create custom legend for string-entries
        ExtDataGridView.CreateLegend(DGV_Legend, chart, true);
      }
      else
      {
        ExtDataGridView.CreateLegend(DGV_Legend, chart, false);
      }
      // adjust the axis manually
      AdjustAxes();
      // set visible
      chart.Visible = p.Count > 0;
      P_Submenu.Enabled = true;
      // A result of -2 from the last AddChartSeries call reports that the series limit was reached
      // and some data was skipped.
      if(seri == -2)
      {
        MessageBox.Show("Chart has reached the maximum of " + maxNumSeries.ToString() + " Series, due to that some data was skipped.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }

    }
    // Configure settings from preset
    private void SetPreset(string scol, string skey, string stype, string _xcol, string ycol, string ykey, string ytype, string yzoom, string ymax, string ymin, int maxpoints, int yinterval)
    {
      // The previous wait value is saved and restored rather than cleared, so a preset applied
      // while wait is already set leaves it set. Callers redraw afterwards themselves.
      bool oldwait = wait;
      wait = true;
      CB_SeriesColumn.Text = scol;
      CB_SeriesKeyword.Text = skey;
      CB_SeriesType.Text = stype;
      xcol = _xcol;
      CB_YColumn.Text = ycol;
      CB_YKeyword.Text = ykey;
      CB_YIntervalType.Text = ytype;
      CB_YZoom.Text = yzoom;
      NUD_SeriesMaxPoints.Value = maxpoints;
      NUD_YInterval.Value = yinterval;
      CB_YMax.Text = ymax;
      CB_YMin.Text = ymin;
      wait = oldwait;
    }
    // Preset by SelectedIndexChanged, auto redraw
    private void CB_Predefined_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Presets apply only to log graphs and always end in one redraw; the title is updated for
      // both kinds of graph. For example, ssin sets manual zoom 0..4 with interval 1 over the
      // message column. The custom entry changes nothing but still redraws.
      if(isLog)
      { 
        if(CB_Predefined.Text == "ssin")
        {
          SetPreset("message", "rat", "points + line", "audittime", "message", "rssi", "Number", "manual", "4", "0", 10000, 1);
        }
        else if(CB_Predefined.Text == "rssi")
        {
          SetPreset("message", "rat", "points + line", "audittime", "message", "rssi", "Number", "manual", "-30", "-90", 10000, 10);
        }
        else if(CB_Predefined.Text == "error")
        {
          SetPreset("eventid", "all", "points", "audittime", "level", "error", "String", "auto", "n. def", "n. def", 10000, 1);
        }
        else if(CB_Predefined.Text == "push")
        {
          SetPreset("level", "all", "points", "audittime", "eventid", "Meter.Push", "String", "auto", "n. def", "n. def", 10000, 1);
        }
        Redraw();
      }
      SetGraphTitle();

    }
    // change y-zoom
    private void CB_YZoom_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The min, max and interval boxes are editable only in manual zoom, since auto zoom
      // overwrites them in AdjustAxes.
      P_YMinimum.Enabled = CB_YZoom.Text != "auto";
      P_YMaximum.Enabled = CB_YZoom.Text != "auto";
      P_YInterval.Enabled = CB_YZoom.Text != "auto";
      Redraw();
    }
    // change in y-axis type
    private void CB_YIntervalType_SelectedIndexChanged(object sender, EventArgs e)
    {
      Redraw();
    }
    // change in Series Type 
    private void CB_SeriesType_SelectedIndexChanged(object sender, EventArgs e)
    {
      Redraw();
    }
    // selected new y-column
    private void CB_YColumn_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The keyword list is rebuilt for the new column before redrawing, and the keyword already
      // in the box is kept.
      GetKeywords(CB_YColumn, CB_YKeyword);
      Redraw();
    }
    // selected new series column
    private void CB_SeriesColumn_SelectedIndexChanged(object sender, EventArgs e)
    {
      GetKeywords(CB_SeriesColumn, CB_SeriesKeyword);
      Redraw();
    }
    // selected new y keyword
    private void CB_YKeyword_SelectedIndexChanged(object sender, EventArgs e)
    {
      Redraw();
    }
    // selected new series keyword
    private void CB_SeriesKeyword_SelectedIndexChanged(object sender, EventArgs e)
    {
      Redraw();
    }
    // changed text for series keyword
    private void CB_SeriesKeyword_KeyDown(object sender, KeyEventArgs e)
    {
      // Enter commits a typed keyword: it is added to the list if it isn't there yet, and the
      // graph is redrawn.
      if(e.KeyCode == Keys.Return)
      {
        if(!CB_SeriesKeyword.Items.Contains(CB_SeriesKeyword.Text))
        {
          CB_SeriesKeyword.Items.Add(CB_SeriesKeyword.Text);
        }
        Redraw();
      }
    }
    // changed text for y keyword
    private void CB_YKeyword_KeyDown(object sender, KeyEventArgs e)
    {
      if(e.KeyCode == Keys.Return)
      {
        if(!CB_YKeyword.Items.Contains(CB_YKeyword.Text))
        {
          CB_YKeyword.Items.Add(CB_YKeyword.Text);
        }
        Redraw();
      }
    }
    // changed text for y min
    private void CB_YMin_Leave(object sender, EventArgs e)
    {
      Redraw();
    }
    // changed text for y max
    private void CB_YMax_Leave(object sender, EventArgs e)
    {
      Redraw();
    }
    // changed y min text, insert
    private void CB_YMin_KeyDown(object sender, KeyEventArgs e)
    {
      if(e.KeyCode == Keys.Return)
      {
        // A typed minimum is added to the box's list once, so it can be picked again later.
        if(!CB_YMin.Items.Contains(CB_YMin.Text)) CB_YMin.Items.Add(CB_YMin.Text);
        Redraw();
      }
    }
    // changed y max text, insert
    private void CB_YMax_KeyDown(object sender, KeyEventArgs e)
    {
      if(e.KeyCode == Keys.Return)
      {
        if(!CB_YMax.Items.Contains(CB_YMax.Text)) CB_YMax.Items.Add(CB_YMax.Text);
        Redraw();
      }
    }
    // fills the keyword automatically according the chosen column
    // from the database & adding "all"
    private void GetKeywords(ComboBox column, ComboBox keyword)
    {
    
      // Returns early while wait is set, and for column text that is not one of the listed
      // columns, so such text never reaches the query.
      if(wait) return;
      if(!column.Items.Contains(column.Text)) return; // only known columns
      wait = true;
      string oldstring = keyword.Text; // save a potential text in the box
      string tablename = isLog ? SQLiteDatabase.GetTableName(tables.log) : SQLiteDatabase.GetTableName(tables.meters);
      // The query is built from the column, the table name and additionalName. Each result row
      // holds the single selected value.
      string sql = "SELECT DISTINCT " + column.Text + " FROM " + tablename + additionalName;
      Dictionary<long, string[]> dict = parent.dataDB.CustomSelect(sql); // contains only 1 column
      keyword.Items.Clear();
      keyword.Items.Add("all");
      // "all" is always the first entry. Values follow the dictionary's order, and the loop stops
      // at the first key above maxNumSeries.
      foreach(long index in dict.Keys)
      {
        if(index > maxNumSeries) break;  // maximum number of series in the combobox
        keyword.Items.Add(dict[index][0]);
      }
      // The earlier text is put back, so a keyword missing from the new list still stays in the
      // box.
      keyword.Text = oldstring; // restores the text from before
      wait = false;
    }
    // edit custom color for a chart series when clicked
    private void DGV_Legend_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      ExtDataGridView.E_Legend_CellContentClick(DGV_Legend, chart, e);
    }
    // double click on the checkmark focuses the series in the chart
    private void DGV_Legend_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      // Double clicks go to the same handler as single clicks.
      ExtDataGridView.E_Legend_CellContentClick(DGV_Legend, chart, e);
    }
    // edit MarkerStyle of chart series
    private void DGV_Legend_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
      LegendCellEndEdit(DGV_Legend, chart, e);
    }
    // edit MarkerStyle of chart series
    private void LegendCellEndEdit(DataGridView dgv, Chart chart, DataGridViewCellEventArgs e)
    {
      // Only edits in real rows, and in columns from index 3 on, change markers. The row's name in
      // column 2 selects every series with that legend text, and the edited cell text must be a
      // MarkerStyle name for Enum.Parse.
      if(e.RowIndex < 0 || e.ColumnIndex < 3)
      return;
      // change markerstyle for a given Legendtext
      foreach(Series ser in chart.Series)
      {
         if(ser.LegendText == dgv[2,e.RowIndex].Value.ToString())
          {
              ser.MarkerStyle = (MarkerStyle)Enum.Parse(typeof(MarkerStyle), dgv[e.ColumnIndex, e.RowIndex].Value.ToString());
          }
        }
      }
    // needed by previous function
    private void DGV_Legend_CurrentCellDirtyStateChanged(object sender, EventArgs e)
    {
      ExtDataGridView.E_CurrentCell_ConfirmDirtyState_ComboBox(DGV_Legend);
    }
    // double click on the data point in the chart will focus the entry in database
    private void chart_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      try
      {
        Series ser;
        // Each data point's Tag is cast to PointObj. The first grid row whose column 0 holds that
        // id is scrolled to the top and selected. Any exception, for example from a Tag that isn't
        // a PointObj, is swallowed.
        DataPoint dp = chart.GetSeriesDatapoint(e, out ser);
        if(dp != null) // dp.IsEmpty == emptypoint
        {
          // this point tag contains the original id-column from either the log- or meters-table
          PointObj p = (PointObj)dp.Tag;
          // jump to the according datarow
          dataDGV.FirstDisplayedScrollingRowIndex =  dataDGV.FindFirstRowIndexInColumnByValue(0, p.id.ToString());
          dataDGV.Rows[dataDGV.FirstDisplayedScrollingRowIndex].Selected = true;
        }
      }
      catch
      {
        // wrong parameter, do nuthin
      }
    }
    // hovers over a scatterplot, showing details
    private void chart_MouseMove(object sender, MouseEventArgs e)
    {
      try
      {
        Series ser;
        DataPoint dp = chart.GetSeriesDatapoint(e, out ser);
        if(dp != null) // dp.IsEmpty == emptypoint
        {
          // this point tag contains the original id-column from either the log- or meters-table
          PointObj p = (PointObj)dp.Tag;
          string sY = p.sY;
          // The audit time is shown as X when it is not empty; otherwise the point's own X text is
          // used.
          string sX = p.audittime == "" ? p.sX : p.audittime;
          string tooltip = ("Y=" + sY + "\nX=" + sX + "\nMESSAGE="+p.message + "\nLEGENDTEXT=" + p.sLegendText);
          // The tooltip is set only when its text changes, so repeated moves over the same point
          // don't set it again.
          if(toolTip.GetToolTip(chart) != tooltip)
          {
            toolTip.SetToolTip(chart, tooltip);
          }
        }
        else
        {
          // Off a point, the text is cleared only when isSenseToolTip is set; otherwise the last
          // point's text stays.
          if(isSenseToolTip)
          {
            toolTip.SetToolTip(chart, "");
          }
        }
      }
      catch
      {
        // wrong parameter, do nuthin
      }
    }
    // changes in numericalupdown are befalled here
    private void NUD_YInterval_ValueChanged(object sender, EventArgs e)
    {
      Redraw();
    }
    // changed maximum of points per series
    private void NUD_SeriesMaxPoints_ValueChanged(object sender, EventArgs e)
    {
      Redraw();
    }
    // change 3d-view-angle
    private void NUD_Series3D_ValueChanged(object sender, EventArgs e)
    {
      // The rotation and the 3D switch act on the chart area directly, without a redraw.
      chart.ChartAreas[0].Area3DStyle.Rotation = (int)NUD_Series3D.Value;
    }
    // 3d on/off
    private void CHB_Series3D_CheckedChanged(object sender, EventArgs e)
    {
      chart.ChartAreas[0].Area3DStyle.Enable3D = CHB_Series3D.Checked;
    }
    
    // retrieves corresponding obis name to an id, short/long format
    private string GetObisName(string id, bool longformat)
    {
      // An unknown id yields null rather than the empty string, because TryGetValue overwrites str
      // on a miss.
      string str = "";
      if(longformat)
      {
        ObisLong.TryGetValue(id, out str);
      }
      else
      {
        ObisShort.TryGetValue(id, out str);
      }
      return str;
    }
    // retrieves the according units for obis, returns as string
    private string GetYTitleForObisId(string obis)
    {
      string unit = "";
      // "all" has no single unit. Otherwise the unit cell of the first grid row with that OBIS id
      // is used, or an empty string when no row matches.
      if(obis == "all")
      {
        unit = "several units";
      }
      else
      {
        int index = dataDGV.FindFirstRowIndexInColumnByValue((int)colMeters.obisid, obis);
        if(index >= 0)
        {
          unit = dataDGV[(int)colMeters.unit, index].Value.ToString();
        }
        else
        {
          unit = "";
        }
      }
      return unit;
    }
    private void SetDateTime(DateTimePicker dtp, double set, DateTime faultsafe)
    {
      try
      {
        // Sets the picker from an OLE Automation date and falls back to faultsafe when the number
        // is not a valid date.
        dtp.Value = DateTime.FromOADate(set);

      }
      catch
      {
        dtp.Value = faultsafe;
      }
    }
    private DateTime DoubleToDateTime(double d)
    {
      // Returns DateTime.MinValue when d is not a valid OLE Automation date.
      DateTime datetime = DateTime.MinValue;
      try
      {
        datetime = DateTime.FromOADate(d);
      }
      catch
      {
      }
      return datetime;
    }
    // release designer components
    protected override void Dispose(bool disposing)
    {
      // Designer components are disposed only on an explicit Dispose, not when called from a
      // finalizer.
      if(disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    // designer layout
    private void InitializeComponent()
    {
      components = new Container();
      ChartArea chartArea1 = new ChartArea();
      Legend legend1 = new Legend();
      Title title1 = new Title();
      DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
      P_Menu = new Panel();
      B_Configure = new Button();
      B_Redraw = new Button();
      P_Submenu = new Panel();
      P_ChartMenu = new Panel();
      P_3D = new Panel();
      NUD_Series3D = new NumericUpDown();
      CHB_Series3D = new CheckBox();
      P_NumEntries = new Panel();
      NUD_SeriesMaxPoints = new NumericUpDown();
      L_SeriesPoints = new Label();
      P_ChartType = new Panel();
      CB_SeriesType = new ComboBox();
      L_SeriesType = new Label();
      P_SeriesKey = new Panel();
      CB_SeriesKeyword = new ComboBox();
      L_SeriesKeyword = new Label();
      P_SeriesColumn = new Panel();
      CB_SeriesColumn = new ComboBox();
      L_SeriesColumn = new Label();
      B_YCalculate = new Button();
      P_YIntervalType = new Panel();
      CB_YIntervalType = new ComboBox();
      label13 = new Label();
      P_YInterval = new Panel();
      NUD_YInterval = new NumericUpDown();
      label12 = new Label();
      P_YMaximum = new Panel();
      CB_YMax = new ComboBox();
      label6 = new Label();
      P_YMinimum = new Panel();
      CB_YMin = new ComboBox();
      label10 = new Label();
      P_YZoom = new Panel();
      CB_YZoom = new ComboBox();
      label4 = new Label();
      P_YKey = new Panel();
      CB_YKeyword = new ComboBox();
      label8 = new Label();
      P_YColumn = new Panel();
      CB_YColumn = new ComboBox();
      label3 = new Label();
      P_Predefined = new Panel();
      CB_Predefined = new ComboBox();
      L_Predefined = new Label();
      TB_Title = new TextBox();
      L_Placeholder = new Label();
      B_Visible = new Button();
      P_Body = new Panel();
      chart = new Chart();
      P_Legend = new Panel();
      DGV_Legend = new DataGridView();
      ColColor = new DataGridViewButtonColumn();
      ColShow = new DataGridViewCheckBoxColumn();
      ColName = new DataGridViewTextBoxColumn();
      toolTip = new ToolTip(components);
      P_Menu.SuspendLayout();
      P_Submenu.SuspendLayout();
      P_ChartMenu.SuspendLayout();
      P_3D.SuspendLayout();
      ((ISupportInitialize)NUD_Series3D).BeginInit();
      P_NumEntries.SuspendLayout();
      ((ISupportInitialize)NUD_SeriesMaxPoints).BeginInit();
      P_ChartType.SuspendLayout();
      P_SeriesKey.SuspendLayout();
      P_SeriesColumn.SuspendLayout();
      P_YIntervalType.SuspendLayout();
      P_YInterval.SuspendLayout();
      ((ISupportInitialize)NUD_YInterval).BeginInit();
      P_YMaximum.SuspendLayout();
      P_YMinimum.SuspendLayout();
      P_YZoom.SuspendLayout();
      P_YKey.SuspendLayout();
      P_YColumn.SuspendLayout();
      P_Predefined.SuspendLayout();
      P_Body.SuspendLayout();
      ((ISupportInitialize)chart).BeginInit();
      P_Legend.SuspendLayout();
      ((ISupportInitialize)DGV_Legend).BeginInit();
      SuspendLayout();
      // P_Menu
      P_Menu.BackColor = Color.Transparent;
      P_Menu.BackgroundImage = Properties.Resources.MenuVerlauf;
      P_Menu.BackgroundImageLayout = ImageLayout.Stretch;
      P_Menu.Controls.Add(B_Configure);
      P_Menu.Controls.Add(B_Redraw);
      P_Menu.Controls.Add(P_Submenu);
      P_Menu.Dock = DockStyle.Top;
      P_Menu.ForeColor = Color.White;
      P_Menu.Location = new Point(0, 0);
      P_Menu.Margin = new Padding(0);
      P_Menu.Name = "P_Menu";
      P_Menu.Size = new Size(1247, 40);
      P_Menu.TabIndex = 45;
      // B_Configure
      B_Configure.Font = new Font("Webdings", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
      B_Configure.ForeColor = Color.Black;
      B_Configure.Location = new Point(83, 5);
      B_Configure.Name = "B_Configure";
      B_Configure.Size = new Size(38, 30);
      B_Configure.TabIndex = 36;
      B_Configure.Text = "@";
      B_Configure.TextAlign = ContentAlignment.MiddleRight;
      toolTip.SetToolTip(B_Configure, "configure graph");
      B_Configure.UseVisualStyleBackColor = true;
      B_Configure.Click += new EventHandler(B_Configure_Click);
      // B_Redraw
      B_Redraw.Font = new Font("Webdings", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
      B_Redraw.ForeColor = Color.Black;
      B_Redraw.Location = new Point(45, 5);
      B_Redraw.Name = "B_Redraw";
      B_Redraw.Size = new Size(38, 30);
      B_Redraw.TabIndex = 35;
      B_Redraw.Text = "\u008F";
      B_Redraw.TextAlign = ContentAlignment.TopLeft;
      toolTip.SetToolTip(B_Redraw, "redraw graph");
      B_Redraw.UseCompatibleTextRendering = true;
      B_Redraw.UseVisualStyleBackColor = true;
      B_Redraw.Click += new EventHandler(B_Redraw_Click);
      // P_Submenu
      P_Submenu.Controls.Add(P_ChartMenu);
      P_Submenu.Controls.Add(TB_Title);
      P_Submenu.Controls.Add(L_Placeholder);
      P_Submenu.Dock = DockStyle.Fill;
      P_Submenu.Location = new Point(0, 0);
      P_Submenu.Name = "P_Submenu";
      P_Submenu.Padding = new Padding(0, 1, 0, 2);
      P_Submenu.Size = new Size(1247, 40);
      P_Submenu.TabIndex = 35;
      // P_ChartMenu
      P_ChartMenu.BackgroundImage = Properties.Resources.MenuVerlauf;
      P_ChartMenu.BackgroundImageLayout = ImageLayout.Stretch;
      P_ChartMenu.Controls.Add(P_3D);
      P_ChartMenu.Controls.Add(P_NumEntries);
      P_ChartMenu.Controls.Add(P_ChartType);
      P_ChartMenu.Controls.Add(P_SeriesKey);
      P_ChartMenu.Controls.Add(P_SeriesColumn);
      P_ChartMenu.Controls.Add(B_YCalculate);
      P_ChartMenu.Controls.Add(P_YIntervalType);
      P_ChartMenu.Controls.Add(P_YInterval);
      P_ChartMenu.Controls.Add(P_YMaximum);
      P_ChartMenu.Controls.Add(P_YMinimum);
      P_ChartMenu.Controls.Add(P_YZoom);
      P_ChartMenu.Controls.Add(P_YKey);
      P_ChartMenu.Controls.Add(P_YColumn);
      P_ChartMenu.Controls.Add(P_Predefined);
      P_ChartMenu.Dock = DockStyle.Fill;
      P_ChartMenu.Location = new Point(124, 1);
      P_ChartMenu.Name = "P_ChartMenu";
      P_ChartMenu.Size = new Size(1123, 37);
      P_ChartMenu.TabIndex = 65;
      P_ChartMenu.Visible = false;
      // P_3D
      P_3D.Controls.Add(NUD_Series3D);
      P_3D.Controls.Add(CHB_Series3D);
      P_3D.Dock = DockStyle.Left;
      P_3D.Location = new Point(1022, 0);
      P_3D.Margin = new Padding(0);
      P_3D.Name = "P_3D";
      P_3D.Size = new Size(80, 37);
      P_3D.TabIndex = 37;
      // NUD_Series3D
      NUD_Series3D.Dock = DockStyle.Fill;
      NUD_Series3D.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      NUD_Series3D.Increment = new decimal(new int[] { 2, 0, 0, 0 });
      NUD_Series3D.Location = new Point(0, 15);
      NUD_Series3D.Maximum = new decimal(new int[] { 179, 0, 0, 0 });
      NUD_Series3D.Minimum = new decimal(new int[] { 179, 0, 0, -2147483648 });
      NUD_Series3D.Name = "NUD_Series3D";
      NUD_Series3D.Size = new Size(80, 23);
      NUD_Series3D.TabIndex = 47;
      toolTip.SetToolTip(NUD_Series3D, "angle for 3d view");
      NUD_Series3D.Value = new decimal(new int[] { 30, 0, 0, 0 });
      NUD_Series3D.ValueChanged += new EventHandler(NUD_Series3D_ValueChanged);
      // CHB_Series3D
      CHB_Series3D.Dock = DockStyle.Top;
      CHB_Series3D.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      CHB_Series3D.ForeColor = Color.Black;
      CHB_Series3D.Location = new Point(0, 0);
      CHB_Series3D.Name = "CHB_Series3D";
      CHB_Series3D.Size = new Size(80, 15);
      CHB_Series3D.TabIndex = 44;
      CHB_Series3D.Text = "3D";
      toolTip.SetToolTip(CHB_Series3D, "3d view");
      CHB_Series3D.UseCompatibleTextRendering = true;
      CHB_Series3D.UseVisualStyleBackColor = true;
      CHB_Series3D.CheckedChanged += new EventHandler(CHB_Series3D_CheckedChanged);
      // P_NumEntries
      P_NumEntries.Controls.Add(NUD_SeriesMaxPoints);
      P_NumEntries.Controls.Add(L_SeriesPoints);
      P_NumEntries.Dock = DockStyle.Left;
      P_NumEntries.Location = new Point(942, 0);
      P_NumEntries.Margin = new Padding(0);
      P_NumEntries.Name = "P_NumEntries";
      P_NumEntries.Size = new Size(80, 37);
      P_NumEntries.TabIndex = 35;
      // NUD_SeriesMaxPoints
      NUD_SeriesMaxPoints.Dock = DockStyle.Fill;
      NUD_SeriesMaxPoints.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      NUD_SeriesMaxPoints.Location = new Point(0, 15);
      NUD_SeriesMaxPoints.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
      NUD_SeriesMaxPoints.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      NUD_SeriesMaxPoints.Name = "NUD_SeriesMaxPoints";
      NUD_SeriesMaxPoints.Size = new Size(80, 23);
      NUD_SeriesMaxPoints.TabIndex = 73;
      toolTip.SetToolTip(NUD_SeriesMaxPoints, "maximal number of data points per series");
      NUD_SeriesMaxPoints.Value = new decimal(new int[] { 10000, 0, 0, 0 });
      NUD_SeriesMaxPoints.ValueChanged += new EventHandler(NUD_SeriesMaxPoints_ValueChanged);
      // L_SeriesPoints
      L_SeriesPoints.Dock = DockStyle.Top;
      L_SeriesPoints.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      L_SeriesPoints.ForeColor = Color.Black;
      L_SeriesPoints.Location = new Point(0, 0);
      L_SeriesPoints.Margin = new Padding(0);
      L_SeriesPoints.Name = "L_SeriesPoints";
      L_SeriesPoints.Size = new Size(80, 15);
      L_SeriesPoints.TabIndex = 7;
      L_SeriesPoints.Text = "MAX POINTS";
      // P_ChartType
      P_ChartType.Controls.Add(CB_SeriesType);
      P_ChartType.Controls.Add(L_SeriesType);
      P_ChartType.Dock = DockStyle.Left;
      P_ChartType.Location = new Point(862, 0);
      P_ChartType.Margin = new Padding(0);
      P_ChartType.Name = "P_ChartType";
      P_ChartType.Size = new Size(80, 37);
      P_ChartType.TabIndex = 36;
      // CB_SeriesType
      CB_SeriesType.Dock = DockStyle.Fill;
      CB_SeriesType.DropDownStyle = ComboBoxStyle.DropDownList;
      CB_SeriesType.DropDownWidth = 100;
      CB_SeriesType.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      CB_SeriesType.Items.AddRange(new object[] { "points", "line", "points + line", "bubbles" });
      CB_SeriesType.Location = new Point(0, 15);
      CB_SeriesType.Margin = new Padding(0);
      CB_SeriesType.MaxLength = 5;
      CB_SeriesType.Name = "CB_SeriesType";
      CB_SeriesType.Size = new Size(80, 23);
      CB_SeriesType.TabIndex = 8;
      CB_SeriesType.SelectedIndexChanged += new EventHandler(CB_SeriesType_SelectedIndexChanged);
      // L_SeriesType
      L_SeriesType.Dock = DockStyle.Top;
      L_SeriesType.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      L_SeriesType.ForeColor = Color.Black;
      L_SeriesType.Location = new Point(0, 0);
      L_SeriesType.Margin = new Padding(0);
      L_SeriesType.Name = "L_SeriesType";
      L_SeriesType.Size = new Size(80, 15);
      L_SeriesType.TabIndex = 7;
      L_SeriesType.Text = "S-TYPE";
      // P_SeriesKey
      P_SeriesKey.Controls.Add(CB_SeriesKeyword);
      P_SeriesKey.Controls.Add(L_SeriesKeyword);
      P_SeriesKey.Dock = DockStyle.Left;
      P_SeriesKey.Location = new Point(782, 0);
      P_SeriesKey.Margin = new Padding(0);
      P_SeriesKey.Name = "P_SeriesKey";
      P_SeriesKey.Size = new Size(80, 37);
      P_SeriesKey.TabIndex = 28;
      // CB_SeriesKeyword
      CB_SeriesKeyword.Dock = DockStyle.Fill;
      CB_SeriesKeyword.DropDownWidth = 100;
      CB_SeriesKeyword.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      CB_SeriesKeyword.FormattingEnabled = true;
      CB_SeriesKeyword.Items.AddRange(new object[] { "all" });
      CB_SeriesKeyword.Location = new Point(0, 15);
      CB_SeriesKeyword.Margin = new Padding(0);
      CB_SeriesKeyword.Name = "CB_SeriesKeyword";
      CB_SeriesKeyword.Size = new Size(80, 23);
      CB_SeriesKeyword.TabIndex = 17;
      toolTip.SetToolTip(CB_SeriesKeyword, "the graphical series keyword allows to setup which series will be extracted from the series column");
      CB_SeriesKeyword.SelectedIndexChanged += new EventHandler(CB_SeriesKeyword_SelectedIndexChanged);
      CB_SeriesKeyword.KeyDown += new KeyEventHandler(CB_SeriesKeyword_KeyDown);
      // L_SeriesKeyword
      L_SeriesKeyword.Dock = DockStyle.Top;
      L_SeriesKeyword.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      L_SeriesKeyword.ForeColor = Color.Black;
      L_SeriesKeyword.Location = new Point(0, 0);
      L_SeriesKeyword.Margin = new Padding(0);
      L_SeriesKeyword.Name = "L_SeriesKeyword";
      L_SeriesKeyword.Size = new Size(80, 15);
      L_SeriesKeyword.TabIndex = 16;
      L_SeriesKeyword.Text = "S-KEYWORD";
      // P_SeriesColumn
      P_SeriesColumn.Controls.Add(CB_SeriesColumn);
      P_SeriesColumn.Controls.Add(L_SeriesColumn);
      P_SeriesColumn.Dock = DockStyle.Left;
      P_SeriesColumn.Location = new Point(702, 0);
      P_SeriesColumn.Margin = new Padding(0);
      P_SeriesColumn.Name = "P_SeriesColumn";
      P_SeriesColumn.Size = new Size(80, 37);
      P_SeriesColumn.TabIndex = 26;
      // CB_SeriesColumn
      CB_SeriesColumn.Dock = DockStyle.Fill;
      CB_SeriesColumn.DropDownStyle = ComboBoxStyle.DropDownList;
      CB_SeriesColumn.DropDownWidth = 100;
      CB_SeriesColumn.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      CB_SeriesColumn.FormattingEnabled = true;
      CB_SeriesColumn.Location = new Point(0, 15);
      CB_SeriesColumn.Margin = new Padding(0);
      CB_SeriesColumn.Name = "CB_SeriesColumn";
      CB_SeriesColumn.Size = new Size(80, 23);
      CB_SeriesColumn.TabIndex = 17;
      toolTip.SetToolTip(CB_SeriesColumn, "which column represents the graphical series");
      CB_SeriesColumn.SelectedIndexChanged += new EventHandler(CB_SeriesColumn_SelectedIndexChanged);
      // L_SeriesColumn
      L_SeriesColumn.Dock = DockStyle.Top;
      L_SeriesColumn.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      L_SeriesColumn.ForeColor = Color.Black;
      L_SeriesColumn.Location = new Point(0, 0);
      L_SeriesColumn.Margin = new Padding(0);
      L_SeriesColumn.Name = "L_SeriesColumn";
      L_SeriesColumn.Size = new Size(80, 15);
      L_SeriesColumn.TabIndex = 16;
      L_SeriesColumn.Text = "SERIES";
      // B_YCalculate
      B_YCalculate.AutoSize = true;
      B_YCalculate.Dock = DockStyle.Left;
      B_YCalculate.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      B_YCalculate.ForeColor = Color.Black;
      B_YCalculate.Location = new Point(620, 0);
      B_YCalculate.Name = "B_YCalculate";
      B_YCalculate.Size = new Size(82, 37);
      B_YCalculate.TabIndex = 69;
      B_YCalculate.Text = "CALCULATE";
      toolTip.SetToolTip(B_YCalculate, "calculates min and max value for y-axis according to existing data points");
      B_YCalculate.UseVisualStyleBackColor = true;
      B_YCalculate.Click += new EventHandler(B_YCalculate_Click);
      // P_YIntervalType
      P_YIntervalType.Controls.Add(CB_YIntervalType);
      P_YIntervalType.Controls.Add(label13);
      P_YIntervalType.Dock = DockStyle.Left;
      P_YIntervalType.Location = new Point(540, 0);
      P_YIntervalType.Margin = new Padding(0);
      P_YIntervalType.Name = "P_YIntervalType";
      P_YIntervalType.Size = new Size(80, 37);
      P_YIntervalType.TabIndex = 71;
      // CB_YIntervalType
      CB_YIntervalType.Dock = DockStyle.Fill;
      CB_YIntervalType.DropDownStyle = ComboBoxStyle.DropDownList;
      CB_YIntervalType.DropDownWidth = 100;
      CB_YIntervalType.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      CB_YIntervalType.FormattingEnabled = true;
      CB_YIntervalType.Items.AddRange(new object[] { "String", "Number", "DateTime|Days", "DateTime|Hours", "DateTime|Minutes" });
      CB_YIntervalType.Location = new Point(0, 15);
      CB_YIntervalType.Margin = new Padding(0);
      CB_YIntervalType.Name = "CB_YIntervalType";
      CB_YIntervalType.Size = new Size(80, 23);
      CB_YIntervalType.TabIndex = 18;
      toolTip.SetToolTip(CB_YIntervalType, "y-axis value type");
      CB_YIntervalType.SelectedIndexChanged += new EventHandler(CB_YIntervalType_SelectedIndexChanged);
      // label13
      label13.Dock = DockStyle.Top;
      label13.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      label13.ForeColor = Color.White;
      label13.Location = new Point(0, 0);
      label13.Margin = new Padding(0);
      label13.Name = "label13";
      label13.Size = new Size(80, 15);
      label13.TabIndex = 16;
      label13.Text = "Y-TYPE";
      // P_YInterval
      P_YInterval.Controls.Add(NUD_YInterval);
      P_YInterval.Controls.Add(label12);
      P_YInterval.Dock = DockStyle.Left;
      P_YInterval.Location = new Point(480, 0);
      P_YInterval.Margin = new Padding(0);
      P_YInterval.Name = "P_YInterval";
      P_YInterval.Size = new Size(60, 37);
      P_YInterval.TabIndex = 70;
      // NUD_YInterval
      NUD_YInterval.Dock = DockStyle.Fill;
      NUD_YInterval.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      NUD_YInterval.Location = new Point(0, 15);
      NUD_YInterval.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
      NUD_YInterval.Name = "NUD_YInterval";
      NUD_YInterval.Size = new Size(60, 23);
      NUD_YInterval.TabIndex = 72;
      toolTip.SetToolTip(NUD_YInterval, "interval beween 2 y-axis raster lines");
      NUD_YInterval.Value = new decimal(new int[] { 5, 0, 0, 0 });
      NUD_YInterval.ValueChanged += new EventHandler(NUD_YInterval_ValueChanged);
      // label12
      label12.Dock = DockStyle.Top;
      label12.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      label12.ForeColor = Color.White;
      label12.Location = new Point(0, 0);
      label12.Margin = new Padding(0);
      label12.Name = "label12";
      label12.Size = new Size(60, 15);
      label12.TabIndex = 16;
      label12.Text = "INTERVAL";
      // P_YMaximum
      P_YMaximum.Controls.Add(CB_YMax);
      P_YMaximum.Controls.Add(label6);
      P_YMaximum.Dock = DockStyle.Left;
      P_YMaximum.Location = new Point(400, 0);
      P_YMaximum.Margin = new Padding(0);
      P_YMaximum.Name = "P_YMaximum";
      P_YMaximum.Size = new Size(80, 37);
      P_YMaximum.TabIndex = 68;
      // CB_YMax
      CB_YMax.Dock = DockStyle.Fill;
      CB_YMax.DropDownWidth = 100;
      CB_YMax.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      CB_YMax.FormattingEnabled = true;
      CB_YMax.Location = new Point(0, 15);
      CB_YMax.Margin = new Padding(0);
      CB_YMax.Name = "CB_YMax";
      CB_YMax.Size = new Size(80, 23);
      CB_YMax.TabIndex = 17;
      toolTip.SetToolTip(CB_YMax, "max y-axis value");
      CB_YMax.KeyDown += new KeyEventHandler(CB_YMax_KeyDown);
      CB_YMax.Leave += new EventHandler(CB_YMax_Leave);
      // label6
      label6.Dock = DockStyle.Top;
      label6.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      label6.ForeColor = Color.White;
      label6.Location = new Point(0, 0);
      label6.Margin = new Padding(0);
      label6.Name = "label6";
      label6.Size = new Size(80, 15);
      label6.TabIndex = 16;
      label6.Text = "MAXIMUM";
      // P_YMinimum
      P_YMinimum.Controls.Add(CB_YMin);
      P_YMinimum.Controls.Add(label10);
      P_YMinimum.Dock = DockStyle.Left;
      P_YMinimum.Location = new Point(320, 0);
      P_YMinimum.Margin = new Padding(0);
      P_YMinimum.Name = "P_YMinimum";
      P_YMinimum.Size = new Size(80, 37);
      P_YMinimum.TabIndex = 69;
      // CB_YMin
      CB_YMin.Dock = DockStyle.Fill;
      CB_YMin.DropDownWidth = 100;
      CB_YMin.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      CB_YMin.FormattingEnabled = true;
      CB_YMin.Location = new Point(0, 15);
      CB_YMin.Margin = new Padding(0);
      CB_YMin.Name = "CB_YMin";
      CB_YMin.Size = new Size(80, 23);
      CB_YMin.TabIndex = 17;
      toolTip.SetToolTip(CB_YMin, "min y-axis value");
      CB_YMin.KeyDown += new KeyEventHandler(CB_YMin_KeyDown);
      CB_YMin.Leave += new EventHandler(CB_YMin_Leave);
      // label10
      label10.Dock = DockStyle.Top;
      label10.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      label10.ForeColor = Color.White;
      label10.Location = new Point(0, 0);
      label10.Margin = new Padding(0);
      label10.Name = "label10";
      label10.Size = new Size(80, 15);
      label10.TabIndex = 16;
      label10.Text = "MINIMUM\r\n";
      // P_YZoom
      P_YZoom.Controls.Add(CB_YZoom);
      P_YZoom.Controls.Add(label4);
      P_YZoom.Dock = DockStyle.Left;
      P_YZoom.Location = new Point(240, 0);
      P_YZoom.Margin = new Padding(0);
      P_YZoom.Name = "P_YZoom";
      P_YZoom.Size = new Size(80, 37);
      P_YZoom.TabIndex = 67;
      // CB_YZoom
      CB_YZoom.Dock = DockStyle.Fill;
      CB_YZoom.DropDownStyle = ComboBoxStyle.DropDownList;
      CB_YZoom.DropDownWidth = 100;
      CB_YZoom.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      CB_YZoom.FormattingEnabled = true;
      CB_YZoom.Items.AddRange(new object[] { "auto", "manual" });
      CB_YZoom.Location = new Point(0, 15);
      CB_YZoom.Margin = new Padding(0);
      CB_YZoom.Name = "CB_YZoom";
      CB_YZoom.Size = new Size(80, 23);
      CB_YZoom.TabIndex = 17;
      toolTip.SetToolTip(CB_YZoom, "zoom for y-axis");
      CB_YZoom.SelectedIndexChanged += new EventHandler(CB_YZoom_SelectedIndexChanged);
      // label4
      label4.Dock = DockStyle.Top;
      label4.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      label4.ForeColor = Color.White;
      label4.Location = new Point(0, 0);
      label4.Margin = new Padding(0);
      label4.Name = "label4";
      label4.Size = new Size(80, 15);
      label4.TabIndex = 16;
      label4.Text = "Y-ZOOM";
      // P_YKey
      P_YKey.Controls.Add(CB_YKeyword);
      P_YKey.Controls.Add(label8);
      P_YKey.Dock = DockStyle.Left;
      P_YKey.Location = new Point(160, 0);
      P_YKey.Margin = new Padding(0);
      P_YKey.Name = "P_YKey";
      P_YKey.Size = new Size(80, 37);
      P_YKey.TabIndex = 29;
      // CB_YKeyword
      CB_YKeyword.Dock = DockStyle.Fill;
      CB_YKeyword.DropDownWidth = 100;
      CB_YKeyword.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      CB_YKeyword.FormattingEnabled = true;
      CB_YKeyword.Items.AddRange(new object[] { "all" });
      CB_YKeyword.Location = new Point(0, 15);
      CB_YKeyword.Margin = new Padding(0);
      CB_YKeyword.Name = "CB_YKeyword";
      CB_YKeyword.Size = new Size(80, 23);
      CB_YKeyword.TabIndex = 17;
      toolTip.SetToolTip(CB_YKeyword, "which keywords to use for y-axis");
      CB_YKeyword.SelectedIndexChanged += new EventHandler(CB_YKeyword_SelectedIndexChanged);
      CB_YKeyword.KeyDown += new KeyEventHandler(CB_YKeyword_KeyDown);
      // label8
      label8.Dock = DockStyle.Top;
      label8.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      label8.ForeColor = Color.White;
      label8.Location = new Point(0, 0);
      label8.Margin = new Padding(0);
      label8.Name = "label8";
      label8.Size = new Size(80, 15);
      label8.TabIndex = 16;
      label8.Text = "Y-KEYWORD";
      // P_YColumn
      P_YColumn.Controls.Add(CB_YColumn);
      P_YColumn.Controls.Add(label3);
      P_YColumn.Dock = DockStyle.Left;
      P_YColumn.Location = new Point(80, 0);
      P_YColumn.Margin = new Padding(0);
      P_YColumn.Name = "P_YColumn";
      P_YColumn.Size = new Size(80, 37);
      P_YColumn.TabIndex = 17;
      // CB_YColumn
      CB_YColumn.Dock = DockStyle.Fill;
      CB_YColumn.DropDownStyle = ComboBoxStyle.DropDownList;
      CB_YColumn.DropDownWidth = 100;
      CB_YColumn.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      CB_YColumn.FormattingEnabled = true;
      CB_YColumn.Location = new Point(0, 15);
      CB_YColumn.Margin = new Padding(0);
      CB_YColumn.Name = "CB_YColumn";
      CB_YColumn.Size = new Size(80, 23);
      CB_YColumn.TabIndex = 17;
      toolTip.SetToolTip(CB_YColumn, "which column to use for y-axis");
      CB_YColumn.SelectedIndexChanged += new EventHandler(CB_YColumn_SelectedIndexChanged);
      // label3
      label3.Dock = DockStyle.Top;
      label3.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      label3.ForeColor = Color.White;
      label3.Location = new Point(0, 0);
      label3.Margin = new Padding(0);
      label3.Name = "label3";
      label3.Size = new Size(80, 15);
      label3.TabIndex = 16;
      label3.Text = "Y-COLUMN";
      // P_Predefined
      P_Predefined.Controls.Add(CB_Predefined);
      P_Predefined.Controls.Add(L_Predefined);
      P_Predefined.Dock = DockStyle.Left;
      P_Predefined.Location = new Point(0, 0);
      P_Predefined.Margin = new Padding(0);
      P_Predefined.Name = "P_Predefined";
      P_Predefined.Size = new Size(80, 37);
      P_Predefined.TabIndex = 37;
      // CB_Predefined
      CB_Predefined.Dock = DockStyle.Fill;
      CB_Predefined.DropDownStyle = ComboBoxStyle.DropDownList;
      CB_Predefined.DropDownWidth = 100;
      CB_Predefined.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      CB_Predefined.Items.AddRange(new object[] { "custom", "error", "push", "rssi", "ssin" });
      CB_Predefined.Location = new Point(0, 15);
      CB_Predefined.Margin = new Padding(0);
      CB_Predefined.MaxLength = 5;
      CB_Predefined.Name = "CB_Predefined";
      CB_Predefined.Size = new Size(80, 23);
      CB_Predefined.TabIndex = 8;
      toolTip.SetToolTip(CB_Predefined, "predefined graphs");
      CB_Predefined.SelectedIndexChanged += new EventHandler(CB_Predefined_SelectedIndexChanged);
      // L_Predefined
      L_Predefined.Dock = DockStyle.Top;
      L_Predefined.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      L_Predefined.ForeColor = Color.White;
      L_Predefined.Location = new Point(0, 0);
      L_Predefined.Margin = new Padding(0);
      L_Predefined.Name = "L_Predefined";
      L_Predefined.Size = new Size(80, 15);
      L_Predefined.TabIndex = 7;
      L_Predefined.Text = "PRESETS";
      // TB_Title
      TB_Title.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      TB_Title.Font = new Font("MS Reference Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      TB_Title.Location = new Point(129, 9);
      TB_Title.Name = "TB_Title";
      TB_Title.Size = new Size(600, 21);
      TB_Title.TabIndex = 45;
      TB_Title.Text = "Titel";
      TB_Title.TextAlign = HorizontalAlignment.Center;
      // L_Placeholder
      L_Placeholder.Dock = DockStyle.Left;
      L_Placeholder.Location = new Point(0, 1);
      L_Placeholder.Name = "L_Placeholder";
      L_Placeholder.Size = new Size(124, 37);
      L_Placeholder.TabIndex = 34;
      // B_Visible
      B_Visible.Font = new Font("Webdings", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
      B_Visible.ForeColor = Color.Black;
      B_Visible.Location = new Point(5, 5);
      B_Visible.Name = "B_Visible";
      B_Visible.Size = new Size(38, 30);
      B_Visible.TabIndex = 32;
      B_Visible.Text = "1";
      B_Visible.TextAlign = ContentAlignment.TopLeft;
      toolTip.SetToolTip(B_Visible, "visibility on/off");
      B_Visible.UseCompatibleTextRendering = true;
      B_Visible.UseVisualStyleBackColor = true;
      B_Visible.Click += new EventHandler(B_Visible_Click);
      // P_Body
      P_Body.BackColor = Color.White;
      P_Body.BackgroundImageLayout = ImageLayout.Stretch;
      P_Body.Controls.Add(chart);
      P_Body.Controls.Add(P_Legend);
      P_Body.Dock = DockStyle.Fill;
      P_Body.Location = new Point(0, 40);
      P_Body.Name = "P_Body";
      P_Body.Size = new Size(1247, 350);
      P_Body.TabIndex = 46;
      // chart
      chart.BackColor = Color.Transparent;
      chartArea1.AxisX.IsLabelAutoFit = false;
      chartArea1.AxisX.LabelStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      chartArea1.AxisX.LabelStyle.Format = "dd.MM.yyyy HH:mm";
      chartArea1.AxisX.MajorGrid.LineColor = Color.DimGray;
      chartArea1.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
      chartArea1.AxisY.IntervalAutoMode = IntervalAutoMode.VariableCount;
      chartArea1.AxisY.MajorGrid.LineColor = Color.DimGray;
      chartArea1.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
      chartArea1.AxisY.Title = "RSSI [dBm]";
      chartArea1.BackColor = Color.Transparent;
      chartArea1.BorderColor = Color.White;
      chartArea1.CursorX.IntervalType = DateTimeIntervalType.Minutes;
      chartArea1.CursorX.IsUserSelectionEnabled = true;
      chartArea1.CursorY.IsUserEnabled = true;
      chartArea1.CursorY.IsUserSelectionEnabled = true;
      chartArea1.InnerPlotPosition.Auto = false;
      chartArea1.InnerPlotPosition.Height = 85F;
      chartArea1.InnerPlotPosition.Width = 90F;
      chartArea1.InnerPlotPosition.X = 10F;
      chartArea1.Name = "ChartArea1";
      chartArea1.Position.Auto = false;
      chartArea1.Position.Height = 92F;
      chartArea1.Position.Width = 96F;
      chartArea1.Position.Y = 8F;
      chart.ChartAreas.Add(chartArea1);
      chart.Dock = DockStyle.Fill;
      legend1.Enabled = false;
      legend1.Name = "Legend1";
      chart.Legends.Add(legend1);
      chart.Location = new Point(0, 0);
      chart.Name = "chart";
      chart.Palette = ChartColorPalette.Bright;
      chart.Size = new Size(1032, 350);
      chart.TabIndex = 46;
      chart.Text = "chart2";
      title1.Font = new Font("MS Reference Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      title1.Name = "Title1";
      title1.Position.Auto = false;
      title1.Position.Height = 7F;
      title1.Position.Width = 94F;
      title1.Position.X = 3F;
      title1.Position.Y = 2F;
      chart.Titles.Add(title1);
      chart.MouseDoubleClick += new MouseEventHandler(chart_MouseDoubleClick);
      chart.MouseMove += new MouseEventHandler(chart_MouseMove);
      // P_Legend
      P_Legend.Controls.Add(DGV_Legend);
      P_Legend.Dock = DockStyle.Right;
      P_Legend.Location = new Point(1032, 0);
      P_Legend.Name = "P_Legend";
      P_Legend.Size = new Size(215, 350);
      P_Legend.TabIndex = 43;
      // DGV_Legend
      DGV_Legend.AllowUserToAddRows = false;
      DGV_Legend.AllowUserToDeleteRows = false;
      DGV_Legend.AllowUserToResizeColumns = false;
      DGV_Legend.AllowUserToResizeRows = false;
      DGV_Legend.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      DGV_Legend.ColumnHeadersVisible = false;
      DGV_Legend.Columns.AddRange(new DataGridViewColumn[] { ColColor, ColShow, ColName });
      DGV_Legend.Location = new Point(0, 28);
      DGV_Legend.MultiSelect = false;
      DGV_Legend.Name = "DGV_Legend";
      DGV_Legend.RowHeadersVisible = false;
      DGV_Legend.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      DGV_Legend.SelectionMode = DataGridViewSelectionMode.CellSelect;
      DGV_Legend.ShowCellErrors = false;
      DGV_Legend.ShowEditingIcon = false;
      DGV_Legend.Size = new Size(178, 159);
      DGV_Legend.TabIndex = 42;
      DGV_Legend.CellContentClick += new DataGridViewCellEventHandler(DGV_Legend_CellContentClick);
      DGV_Legend.CellContentDoubleClick += new DataGridViewCellEventHandler(DGV_Legend_CellContentDoubleClick);
      DGV_Legend.CellEndEdit += new DataGridViewCellEventHandler(DGV_Legend_CellEndEdit);
      DGV_Legend.CurrentCellDirtyStateChanged += new EventHandler(DGV_Legend_CurrentCellDirtyStateChanged);
      // ColColor
      dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      ColColor.DefaultCellStyle = dataGridViewCellStyle1;
      ColColor.FlatStyle = FlatStyle.Flat;
      ColColor.HeaderText = "Color";
      ColColor.Name = "ColColor";
      ColColor.Resizable = DataGridViewTriState.False;
      ColColor.Width = 25;
      // ColShow
      dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle2.NullValue = false;
      ColShow.DefaultCellStyle = dataGridViewCellStyle2;
      ColShow.HeaderText = "Show";
      ColShow.Name = "ColShow";
      ColShow.Resizable = DataGridViewTriState.False;
      ColShow.Width = 25;
      // ColName
      dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      ColName.DefaultCellStyle = dataGridViewCellStyle3;
      ColName.HeaderText = "Name";
      ColName.Name = "ColName";
      ColName.Resizable = DataGridViewTriState.False;
      ColName.SortMode = DataGridViewColumnSortMode.NotSortable;
      // toolTip
      toolTip.AutomaticDelay = 0;
      toolTip.AutoPopDelay = 5000;
      toolTip.InitialDelay = 100;
      toolTip.ReshowDelay = 0;
      toolTip.ShowAlways = true;
      toolTip.UseAnimation = false;
      toolTip.UseFading = false;
      // UCGraph
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(B_Visible);
      Controls.Add(P_Body);
      Controls.Add(P_Menu);
      Name = "UCGraph";
      Size = new Size(1247, 390);
      Leave += new EventHandler(UCGraph_Leave);
      P_Menu.ResumeLayout(false);
      P_Submenu.ResumeLayout(false);
      P_Submenu.PerformLayout();
      P_ChartMenu.ResumeLayout(false);
      P_ChartMenu.PerformLayout();
      P_3D.ResumeLayout(false);
      ((ISupportInitialize)NUD_Series3D).EndInit();
      P_NumEntries.ResumeLayout(false);
      ((ISupportInitialize)NUD_SeriesMaxPoints).EndInit();
      P_ChartType.ResumeLayout(false);
      P_SeriesKey.ResumeLayout(false);
      P_SeriesColumn.ResumeLayout(false);
      P_YIntervalType.ResumeLayout(false);
      P_YInterval.ResumeLayout(false);
      ((ISupportInitialize)NUD_YInterval).EndInit();
      P_YMaximum.ResumeLayout(false);
      P_YMinimum.ResumeLayout(false);
      P_YZoom.ResumeLayout(false);
      P_YKey.ResumeLayout(false);
      P_YColumn.ResumeLayout(false);
      P_Predefined.ResumeLayout(false);
      P_Body.ResumeLayout(false);
      ((ISupportInitialize)chart).EndInit();
      P_Legend.ResumeLayout(false);
      ((ISupportInitialize)DGV_Legend).EndInit();
      ResumeLayout(false);
    }
  }
}
