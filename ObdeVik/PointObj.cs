/*
 * Turns one database row into a chart point with numeric x and y, their source strings, and a
 * legend text that names its series. One constructor reads keep-alive log rows and derives y from
 * radio technology and signal strength. The other picks the x, y and legend columns by name and
 * can pull values out of key/value text by key. IsValid becomes true only after a complete parse,
 * so every early exit leaves an object marked unusable.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;

namespace ObdeVik
{
    public class PointObj
    {
        public enum AxisType { Int, Double, DateTime, String };
        public enum PointType { undefined, keepAlive };
        public PointType pointType;
        public bool IsValid;
        /// <summary>
        /// x and y are the plotted values. For time axes, the chart code reads x back with
        /// DateTime.FromOADate.
        /// </summary>
        public double x, y;
        public string sX, sY;
        public long id;
        /// <summary>
        /// The chart bubble grouping uses this field to tally points per time bucket.
        /// </summary>
        public int count;
        /// <summary>
        /// sLegendText names the series a point belongs to. The chart code compares it with series
        /// legend texts.
        /// </summary>
        public string timestamp, audittime, sLegendText, message;
        public string timestamp2, timestamp3;

        private void InitMember()
        {
            // Each constructor starts here, so strings are empty rather than null and IsValid
            // starts false.
            x = 0;
            y = 0;
            sX = "";
            sY = "";
            id = 0;
            count = 0;
            timestamp = "";
            audittime = "";
            sLegendText = "";
            message = "";
            pointType = PointType.undefined;
            IsValid = false;
        }

        public PointObj(DataRow row, PointType pt)
        {
            InitMember();
            pointType = pt;
            switch(pt)
            {
                case PointType.keepAlive:
                    // Only rows whose event id is "System.Alive" are parsed. Other rows keep their
                    // defaults and stay invalid.
                    if (row.Field<string>((int)colLog.eventid) == "System.Alive")
                    {
                        id = row.Field<Int64>((int)colLog.id);
                        timestamp = row.Field<string>((int)colLog.timestamp);
                        audittime = row.Field<string>((int)colLog.audittime);
                        message = row.Field<string>((int)colLog.message);

                        x = audittime.AsDouble();
                        sX = audittime;
                        Dictionary<string, string> d = message.ToDictionary();
                        // Without an rssi entry, the point keeps its id, times and x but stays
                        // invalid.
                        if (!d.ContainsKey("rssi"))
                            break;
                        string rat = d.GetValue("rat");
                        int RATfactor = 0;
                        int rssi = d.GetIntValue("rssi");
                        // GPRS counts 1, UMTS and the other listed names count 2, LTE counts 3,
                        // and anything else counts 0.
                        if (rat.StartsWith("GPRS"))
                            RATfactor = 1;
                        else if (rat.StartsWith("LTE"))
                            RATfactor = 3;
                        else if (rat.StartsWith("UMTS") || rat.StartsWith("EGPRS") || rat.StartsWith("HSDPA") || rat.StartsWith("HSDPA/HSUPA"))
                            RATfactor = 2;
                        else
                            RATfactor = 0;
                        // y puts each technology in its own unit band and adds the rssi in
                        // hundredths: LTE with rssi 25 gives 3 + 1 + 0.25 = 4.25. An unknown
                        // technology with rssi 0 gives 0 instead of 1.
                        y = (RATfactor == 0 && rssi == 0) ? 0 : RATfactor + 1 + (double)rssi / 100;
                        sY = rssi.ToString();
                        sLegendText = "SSiN";

                        IsValid = true;
                    }
                    break;
                default:
                    break;
            }
        }

        public PointObj(DataRow row, bool isLog, string colX, string colY, string colS, string keyX, string keyY, string keyS, string typeX, string typeY)
        {
            InitMember();

            // Init ID
            id = row.Field<Int64>(0);

            // isLog picks the log or the meter column mapping. Only log rows also fill timestamp,
            // audittime and message.
            int idxX, idxY, idxS;
            if (isLog)
            {
                timestamp = row.Field<string>((int)colLog.timestamp);
                audittime = row.Field<string>((int)colLog.audittime);
                message = row.Field<string>((int)colLog.message);
                
                idxX = (int)SQLiteDatabase.GetColLog(colX);
                idxY = (int)SQLiteDatabase.GetColLog(colY);
                idxS = (int)SQLiteDatabase.GetColLog(colS);
            }
            else
            {
                idxX = (int)SQLiteDatabase.GetColMeter(colX);
                idxY = (int)SQLiteDatabase.GetColMeter(colY);
                idxS = (int)SQLiteDatabase.GetColMeter(colS);
            }

            string content;
            // Init X
            if (keyX == "all")
            {
                // The key "all" takes the whole field. Any other key reads that entry from the
                // field's key/value text.
                sX = row.Field<string>(idxX);
                SetValueByType(sX, ref x, typeX);
            }
            else
            {
                Dictionary<string, string> dic = row.Field<string>(idxX).ToDictionary();
                sX = dic.GetValue(keyX);
                SetValueByType(sX, ref x, typeX);
            }

            // Init Y
            content = row.Field<string>(idxY);
            if (keyY == "all")
            {
                sY = content;
                SetValueByType(sY, ref y, typeY);
            }
            else
            {
                // If the Y text does not contain keyY, the constructor ends with the point
                // invalid.
                if (content.Contains(keyY))
                {
                    // When Y and the series share one column, keyY is used as the series key;
                    // otherwise the series column is read with keyS. Y always comes from the Y
                    // column.
                    string series = idxY == idxS ? content : row.Field<string>(idxS);
                    string seriesKey = idxY == idxS ? keyY : keyS;
                    if (seriesKey == "all")
                    {
                        Dictionary<string, string> dic = content.ToDictionary();
                        // When the content yields no entries, the whole content is used as the Y
                        // string.
                        sY = dic.Count > 0 ? dic.GetValue(keyY) : content;
                        sLegendText = series;
                        SetValueByType(sY, ref y, typeY);
                    }
                    else
                    {
                        // The series text must contain the series key, or the point is rejected.
                        if (series.Contains(seriesKey))
                        {
                            Dictionary<string, string> dic = content.ToDictionary();
                            if (dic.Count > 0)
                            {
                                sY = dic.GetValue(keyY);
                            }
                            else
                            {
                                sY = content;
                            }
                            sLegendText = sY;
                            SetValueByType(sY, ref y, typeY);
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                else
                {
                    return;
                }
            }

            // Init LegendText
            if (keyS == "all")
            {
                // The key "all" uses the whole series field as the legend.
                sLegendText = row.Field<string>(idxS);
            }
            else
            {
                string fld = row.Field<string>(idxS);
                Dictionary<string, string> dic = fld.ToDictionary();
                // Legend lookup falls back in this order: the key's value in the field's key/value
                // text, then keyS itself when the field equals or merely contains it. Otherwise
                // the point stays invalid.
                if(dic.ContainsKey(keyS)) 
                    sLegendText = dic.GetValue(keyS);
                else if(fld == keyS) 
                    sLegendText = keyS;
                else if (fld.Contains(keyS))
                    sLegendText = keyS;
                else
                    return;
            }

            IsValid = true;
        }

        private void SetValueByType(string value, ref double axis, string type)
        {
            // Any type other than "Number" or "DateTime" is parsed as a number as well.
            if (type == "Number")
                SetDoubleValue(value, ref axis);
            else if (type == "DateTime")
                SetDateTimeValue(value, ref axis);
            else
                SetDoubleValue(value, ref axis);
        }
        private void SetIntValue(string s, ref double v)
        {
            int i = 0;
            foreach (string st in s.Split(' '))
            {
                // The first space-separated token that parses as an int wins, so "12 kWh" gives
                // 12. If no token parses, i ends at 0, because a failed TryParse sets it to 0.
                if (int.TryParse(st, out i))
                    break;
            }
            v = (double)i;
        }
        private void SetDoubleValue(string s, ref double v)
        {
            double d;
            // Parsing uses the current culture, and text that does not parse gives 0.
            if (double.TryParse(s, out d))
                v = d;
            else
                v = 0;
        }
        private void SetDateTimeValue(string s, ref double v)
        {
            v = s.AsDouble();
        }
        private void SetStringValue(string s, ref double v)
        {
            // A string value gets no numeric value, so the axis value becomes 0.
            v = 0;
        }

    }
}
