// Stand-in for the Tarro.Windows.Forms rich text box, outside code that is not to be had here:
// the WinForms RichTextBox with the highlighting members the mail preview calls.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Tarro.Windows.Forms
{
    /// <summary>
    /// A highlighted range of the text and its back colour.
    /// </summary>
    public class SelectionIndex
    {
        public int Start;
        public int Length;
        public Color Color;

        public SelectionIndex(int p_iStart, int p_iLength, Color p_objColor)
        {
            Start = p_iStart;
            Length = p_iLength;
            Color = p_objColor;
        }
    }

    public class RichTextBox : System.Windows.Forms.RichTextBox
    {
        public void ScrollToStart()
        {
            Select(0, 0);
            ScrollToCaret();
        }

        /// <summary>
        /// Takes the back colour off the whole text, then deselects it when p_blDeselect is set.
        /// </summary>
        public void ClearBackColor(bool p_blDeselect)
        {
            SelectAll();
            SelectionBackColor = BackColor;
            if (p_blDeselect)
                DeselectAll();
        }

        /// <summary>
        /// Colours the back of every occurrence of p_strText and adds each to p_objSelections,
        /// then deselects when p_blDeselect is set. A whole word has no letter or digit beside it.
        /// </summary>
        public void Highlight(string p_strText, Color p_objColor, bool p_blMatchCase, bool p_blWholeWord, ref List<SelectionIndex> p_objSelections, bool p_blDeselect)
        {
            StringComparison v_objComparison = p_blMatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            string v_strText = Text;
            for (int i = v_strText.IndexOf(p_strText, v_objComparison); i >= 0 && p_strText.Length > 0; i = v_strText.IndexOf(p_strText, i + p_strText.Length, v_objComparison))
            {
                int v_iEnd = i + p_strText.Length;
                if (p_blWholeWord && ((i > 0 && char.IsLetterOrDigit(v_strText[i - 1])) || (v_iEnd < v_strText.Length && char.IsLetterOrDigit(v_strText[v_iEnd]))))
                    continue;
                Select(i, p_strText.Length);
                SelectionBackColor = p_objColor;
                p_objSelections.Add(new SelectionIndex(i, p_strText.Length, p_objColor));
            }
            if (p_blDeselect)
                DeselectAll();
        }

        /// <summary>
        /// Colours the back of each range again.
        /// </summary>
        public void Highlight(List<SelectionIndex> p_objSelections)
        {
            foreach (SelectionIndex v_objSelection in p_objSelections)
            {
                Select(v_objSelection.Start, v_objSelection.Length);
                SelectionBackColor = v_objSelection.Color;
            }
        }
    }
}
