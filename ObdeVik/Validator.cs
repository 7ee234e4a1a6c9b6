/*
 * Extension methods that check a control's text as the user edits it, colour it black or red, and
 * roll back rejected edits. Both CheckValue overloads read Text and SelectionStart through
 * dynamic, so the control must expose those members at run time. The last accepted text is kept in
 * the control's AccessibleDescription, which each accepted edit overwrites and a rejected edit
 * restores. FormatIPAdress rewrites a complete IPv4 address with padded or unpadded octets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ObdeVik
{
    public static class Validator
    {
        /// <summary>
        /// Text whose first character is this one is left unchecked and unformatted by all three
        /// methods.
        /// </summary>
        public static char IgnoreChar = '$';

        public static string IPV4 = @"\b(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b";

        /// <summary>
        /// These patterns anchor only at the end; the callers enforce the start by requiring the
        /// match to equal the whole text.
        /// </summary>
        public static string ABC09 = "[a-zA-Z0-9]+$";
        public static string ABC09_SPACEMINUS = "[-a-zA-Z0-9\\s]+$";
        public static string ABC09_SPACEMINUSUNDERSCORE = "[_a-zA-Z0-9\\s-]+$";
        public static string ABC09_SPACEMINUSUNDERSCOREDOPPELPUNKT = "[:_a-zA-Z0-9\\s-]+$";
        public static string NUM09 = "[0-9]+$";

        public static void CheckValue(this Control con, byte rangeMin, byte rangeMax, List<byte> except = null)
        {
            dynamic dyn = con;
            string text = dyn.Text;
            int start = dyn.SelectionStart;
            // Steps back from the caret to the character just typed: for text "ab" with the caret
            // at 2, this gives index 1, which is 'b'.
            if (text.Length >= start && start != 0) start--;

            var key = '\0';
            if (!text.IsNullOrEmpty()) key = text[start];

            if (text.StartsWith(IgnoreChar.ToString())) return;

            var keyByte = (byte)key;
            // Only the typed character is checked, not the whole text; empty text gives '\0',
            // which passes only when rangeMin is 0.
            var ok = key >= rangeMin && key <= rangeMax;
            // A non-empty exclusion list rejects its characters inside the range as well.
            if (!except.IsNullOrEmpty()) ok = ok && !except.Contains(keyByte);

            con.ForeColor = ok ? Color.Black : Color.Red;

            if (ok) con.AccessibleDescription = text;
            if (!ok && !text.IsNullOrEmpty())
            {
                // Rejected input is replaced by the last accepted text, and the caret is placed at
                // the position of the rejected character.
                con.Text = con.AccessibleDescription;
                dyn.SelectionStart = start;
            }
        }

        public static void CheckValue(this Control con, string regexPattern)
        {
            dynamic dyn = con;
            string text = dyn.Text;
            int start = dyn.SelectionStart;
            if (text.Length >= start && start != 0) start--;

            var key = '\0';
            if (!text.IsNullOrEmpty() && start >= 0 && start < text.Length) key = text[start];

            if (text.StartsWith(IgnoreChar.ToString())) return;

            var match = Regex.Match(text, regexPattern);
            // Regex.Match returns the first match, so this is true only when that match covers the
            // text from start to end.
            var ok = match.Value == text;

            con.ForeColor = ok ? Color.Black : Color.Red;

            if (ok) con.AccessibleDescription = text;
            if (!ok && !text.IsNullOrEmpty())
            {
                // For IPV4, failing text whose last typed key is a digit or dot stays red instead
                // of being reverted, so a partly typed address such as "192.16" can still be
                // completed.
                if (regexPattern != IPV4 || !char.IsDigit(key) && key != '.')
                {
                    con.Text = con.AccessibleDescription;
                    dyn.SelectionStart = start;
                }
            }
        }

        public static void FormatIPAdress(this TextBox tb, bool addleadingZero = true)
        {
            if (tb.TextLength == tb.MaxLength || tb.Text.StartsWith(IgnoreChar.ToString())) return;

            int startOriginal = tb.SelectionStart;
            var getOriginail = tb.TextLength;

            var match = Regex.Match(tb.Text, IPV4);
            var ok = match.Value == tb.Text;
            if (ok)
            {
                string[] split = tb.Text.SplitNo(".");
                if (split.Length >= 4)
                {
                    if (addleadingZero)
                    {
                        split[0] = string.Format("{0:D3}", split[0].AsInt());
                        split[1] = string.Format("{0:D3}", split[1].AsInt());
                        split[2] = string.Format("{0:D3}", split[2].AsInt());
                        split[3] = string.Format("{0:D3}", split[3].AsInt());
                    }
                    else
                    {
                        split[0] = split[0].AsInt().ToString();
                        split[1] = split[1].AsInt().ToString();
                        split[2] = split[2].AsInt().ToString();
                        split[3] = split[3].AsInt().ToString();
                    }

                    tb.Text = split[0] + "." + split[1] + "." + split[2] + "." + split[3];
                }

                // The caret moves by the length change: in that example the length grows from 8 to
                // 15, so a caret at 8 moves to 15.
                int l = tb.TextLength - getOriginail;
                if (startOriginal + l >= 0) tb.SelectionStart = startOriginal + l;
            }
        }
    }
}
