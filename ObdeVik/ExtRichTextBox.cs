/*
 * Extension methods on a WinForms RichTextBox for stepping through occurrences of a search word,
 * colouring hits, resetting colours, and parsing semicolon-separated lines into row dictionaries.
 * The three search methods share one index that the caller keeps between calls. MarkNextSearch
 * moves that index forward past each hit. MarkPrevSearch moves it backward by searching a reversed
 * copy of the text. UnmarkLastSearch re-colours the hit that lies just before it. The colour
 * fields are static, so every box uses the same colours. HighlightText rewrites the RTF directly:
 * ChangeColortable first writes a colour table into the builder, and the word is then wrapped in
 * highlight codes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;

namespace ObdeVik
{
  public static class ExtRichTextBox
  {
    /// <summary>
    /// Expects the index as MarkNextSearch leaves it, one past the start of the last hit. It steps
    /// back one and searches forward from there, so it finds that same hit again and paints it with
    /// colorSelect. The index is passed by value and stays unchanged. Zero or less does nothing.
    /// </summary>
    public static void UnmarkLastSearch(this RichTextBox rtb, string suchwort, int wortIndex)
    {
      if (rtb == null) return;
      if (wortIndex > 0)
      {
        wortIndex--;
        // Example: a hit at 4 leaves the index at 5, so the search starts at 4 and finds the same
        // hit.
        wortIndex = rtb.Text.IndexOf(suchwort, wortIndex);
        if (wortIndex >= 0)
        {
          if (suchwort == null) return;
          rtb.Select(wortIndex, suchwort.Length);
          rtb.SelectionBackColor = colorSelect;
        }
      }
    }
    /// <summary>
    /// Shared colours: colorSelect is used by UnmarkLastSearch, colorSingleSelect for the current
    /// hit, and colorDeselect by ClearSelectionColors.
    /// </summary>
    public static Color colorSelect = Color.Yellow;
    public static Color colorSingleSelect = Color.Red;
    public static Color colorDeselect = Color.White;

    /// <summary>
    /// Suche nach Wort (angefangen bei Anfang Richtext)
    /// </summary>
    public static void MarkNextSearch(this RichTextBox rtb, string suchwort, ref int wortIndex,
      bool doReplace = false, string replace = "")
    {
      // A negative index means the last search missed. It blocks further searching until the
      // caller resets it, for example to 0.
      if (rtb == null || suchwort == null) return;
      if (wortIndex >= 0)
      {
        // On a miss IndexOf gives -1, which is stored and rejected by the check above on the next
        // call.
        wortIndex = rtb.Text.IndexOf(suchwort, wortIndex);
        if (wortIndex >= 0)
        {
          rtb.Select(wortIndex, suchwort.Length);
          // When replacing, the match is overwritten and the replacement is selected, so the
          // colour covers the new text rather than the old length.
          if (doReplace)
          {
            rtb.SelectedText = replace;
            if (replace != null) rtb.Select(wortIndex, replace.Length);
          }
          rtb.SelectionBackColor = colorSingleSelect;
          rtb.ScrollToCaret();
          // The next search starts one character after the hit's start, so overlapping hits are
          // found. For example, 'aa' in 'aaa' is found at 0 and then at 1.
          wortIndex = wortIndex + 1;
        }
      }
    }

    /// <summary>
    /// Suche nach Wort (angefangen bei Ende Richtext)
    /// </summary>
    public static void MarkPrevSearch(this RichTextBox rtb, string suchwort, ref int wortIndex)
    {
      // Reversing both the text and the word lets a forward IndexOf find the nearest occurrence
      // that ends at or before wortIndex.
      if (rtb == null || suchwort == null) return;
      char[] textChars = rtb.Text.ToCharArray();
      Array.Reverse(textChars);
      string reversedText = new string(textChars);

      char[] wordChars = suchwort.ToCharArray();
      Array.Reverse(wordChars);
      string reversedWord = new string(wordChars);

      // Maps the index into the reversed text. With a text length of 10, an index of 10 gives 0.
      // An index of 0 or less gives a value not below the length, and nothing happens.
      int wert = reversedText.Length - wortIndex;
      if (wert < reversedText.Length)
      {
        int foundAt = reversedText.IndexOf(reversedWord, wert);
        if (foundAt >= 0)
        {
          // Converts back to a start position. For 'abcab' with 'ab' and index 5: wert is 0, the
          // reversed text is 'bacba', and 'ba' is found at 0, so the index becomes 5-0-2=3. On the
          // next call wert is 2, the hit is found at 3, and the index becomes 0.
          wortIndex = reversedText.Length - foundAt - suchwort.Length;
          if (wortIndex >= 0)
          {
            rtb.Select(wortIndex, suchwort.Length);
            rtb.SelectionBackColor = colorSingleSelect;
            rtb.ScrollToCaret();
          }
        }
        else
        {
          // After a miss the index goes to the text length, so the next call starts again from the
          // end.
          wortIndex = rtb.Text.Length;
        }
      }
    }
    /// <summary>
    /// Textbox results to Dictionary startetting at specified line
    /// </summary>
    /// <param name="rtb"></param>
    /// <param name="startLineIdx">Line to start at, Header</param>
    /// <param name="endLineIdx">First empty Line or introduction to another Group</param>
    public static Dictionary<int, Dictionary<string, string>> ToDictionary(this RichTextBox rtb, int startLineIdx, out int endLineIdx)
    {
      Dictionary<int, Dictionary<string, string>> res = new Dictionary<int, Dictionary<string, string>>();
      endLineIdx = 0;

      // The line at startLineIdx is the header. Each later line becomes one dictionary mapping
      // header name to cell. endLineIdx stays 0 when nothing can be parsed, becomes the line count
      // when the end is reached, and otherwise is the stopping line.
      if (rtb == null) return res;
      int iMaxLine = rtb.Lines.Count();
      if (iMaxLine <= startLineIdx) return res;

      string[] Header = rtb.Lines[startLineIdx].Split(';');
      int iHeads = Header.Count();
      endLineIdx = iMaxLine;
      int i;
      for (int row = startLineIdx + 1; row < iMaxLine; row++)
      {
        string[] line = rtb.Lines[row].Split(';');
        int iRowCount = line.Count();
        // min 2 columns ++
        if (iRowCount > 0)
        {
          // stop at empty Line or Line beginning with index
          if (line[0].ToLower() == "index" || iRowCount == 1)
          {
            endLineIdx = row;
            break;
          }

          Dictionary<string, string> data = new Dictionary<string, string>();
          // Missing trailing cells become empty strings and cells beyond the header are dropped.
          // Empty or repeated header names are skipped, so the first column with a name wins. For
          // example, header 'a;b;c' with line '1;2' gives a=1, b=2, c=''.
          for (i = 0; i < iHeads; i++)
          {
            if (i < iRowCount)
            {
              if (!string.IsNullOrEmpty(Header[i]) && !data.Keys.Contains(Header[i]))
                data.Add(Header[i], line[i]);
            }
            else
            {
              if (!string.IsNullOrEmpty(Header[i]) && !data.Keys.Contains(Header[i]))
                data.Add(Header[i], "");
            }
          }
          // Keys are 0, 1, 2 and so on, in the order the rows are read.
          res.Add(res.Keys.Count, data);
        }
      }
      return res;
    }

    public static void ClearSelectionColors(this RichTextBox myRtb)
    {
      // Resets the background and text colour of the whole text, then leaves nothing selected.
      if (myRtb == null) return;
      myRtb.SelectAll();
      myRtb.SelectionBackColor = colorDeselect;
      myRtb.SelectionColor = Color.Black;
      myRtb.DeselectAll();
    }

    public static void HighlightXmlLike(this RichTextBox myRtb)
    {
    }
    public static void StopSelection(this RichTextBox myRtb)
    {
      // Collapses the selection to the start, so the colours set here apply to the insertion
      // point.
      if (myRtb == null) return;
      myRtb.SelectionStart = 0;
      myRtb.SelectionLength = 0;
      myRtb.SelectionColor = Color.Black;
      myRtb.SelectionBackColor = Color.White;
    }
    private static void ChangeColortable(this RichTextBox myRtb, ref StringBuilder sb, Color color)
    {
      // The table lists black, white and the given colour after the empty default entry. Positions
      // come from myRtb.Rtf while edits go to sb, so sb must still equal that RTF, as
      // HighlightText ensures. When a second line break exists and 'viewkind' comes after it, the
      // text from the first line break up to the second is removed first. The new table is then
      // inserted at the same place.
      if (myRtb == null) return;
      string fargetbl = @"{\colortbl ;" + @"\red0" + @"\green0" + @"\blue0;" + @"\red255" + @"\green255" + @"\blue255;" + @"\red" + color.R + @"\green" + color.G + @"\blue" + color.B + @";}" + "\r\n";
      int rtfMarkerBeginn = myRtb.Rtf.IndexOf("\r\n");
      int rtfMarkerZweiter;
      if (rtfMarkerBeginn >= 0)
      {
        rtfMarkerZweiter = myRtb.Rtf.IndexOf("\r\n", (rtfMarkerBeginn + 1));
        //loeschen, wenn vorhanden
        if (myRtb.Rtf.IndexOf("viewkind") > rtfMarkerZweiter && rtfMarkerZweiter != -1)
        {
          sb.Remove(rtfMarkerBeginn, (rtfMarkerZweiter - rtfMarkerBeginn));
        }
        sb.Insert(rtfMarkerBeginn, fargetbl);
      }
    }
    /// <summary>
    /// Markieren von Text (z.B. aktuell gesetzter Zeilen)
    /// </summary>
    public static void HighlightText(this RichTextBox myRtb, string word, Color color, bool backColor = false)
    {
      // An empty word does nothing. Layout is suspended while the RTF is rebuilt and assigned
      // back.
      if (myRtb == null || string.IsNullOrEmpty(word)) return;
      myRtb.SuspendLayout();

      StringBuilder sb = new StringBuilder(myRtb.Rtf);
      ChangeColortable(myRtb, ref sb, color);

      // Wraps every occurrence of word in the text from the first \pard on, past the font and
      // colour tables; control words there are matched first and kept. \highlight3 refers to
      // entry 3 of the table written above, and \highlight0 ends the highlight.
      string rtf = sb.ToString();
      // If there is no \pard, Max turns -1 into 0 and the whole RTF is searched.
      int body = Math.Max(0, rtf.IndexOf(@"\pard"));
      // For example, the word 'par' is not wrapped inside the control word '\par', because the
      // first alternative takes that match.
      myRtb.Rtf = rtf.Substring(0, body) + Regex.Replace(rtf.Substring(body), @"(\\[a-zA-Z]+-?\d* ?|\\'..|\\.)|" + Regex.Escape(word),
        m => m.Groups[1].Success ? m.Value : @"\highlight3 " + m.Value + @"\highlight0 ");

      // Afterwards the selection is collapsed to the start and the colours are reset.
      myRtb.StopSelection();
      myRtb.ResumeLayout();
    }
  }
}
