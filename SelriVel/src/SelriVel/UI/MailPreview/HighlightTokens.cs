using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Tarro.Windows.Forms;

namespace SelriVel.UI.MailPreview
{
    /// <summary>
    /// Holds one search term with its highlight colour and matching options, and paints the terms
    /// into a rich text box.
    /// </summary>
    [Serializable]
    public class HighlightTokens
    {
        #region HighlightTokens

        #region Members
        const string CLASS_NAME = "HighlightTokens";

        public string value;
        public System.Drawing.Color objColor;

        /// <summary>
        /// Optional Member to find the search asked for value is a regex or not !
        /// </summary>
        public RegularExpressionTemplate objRegexTemplate = RegularExpressionTemplate.None;
        /// <summary>
        /// Defaults to a general search when the four-argument constructor is not used.
        /// </summary>
        public SearchMode objSearchMode = SearchMode.GeneralSearch;

        //Highlight colors in this order for each match
        public System.Drawing.Color[] colorHighlightSequence = new Color[] { Color.Yellow, Color.LightGreen, Color.Orange, Color.LightCyan };


        #endregion

        #region c'tors
        public HighlightTokens() { }
        /// <summary>
        /// Leaves the regex template as None and the search mode as GeneralSearch.
        /// </summary>
        public HighlightTokens(string p_strValue, System.Drawing.Color p_objColor)
        {
            this.value = p_strValue;
            this.objColor = p_objColor;
        }
        public HighlightTokens(string p_strValue, System.Drawing.Color p_objColor, RegularExpressionTemplate p_RegexTemplate, SearchMode p_SearchMode)
        {
            this.value = p_strValue;
            this.objColor = p_objColor;
            this.objRegexTemplate = p_RegexTemplate;
            this.objSearchMode = p_SearchMode;
        }
        #endregion

        #region HighLightRichTextBox

        /// <summary>
        /// To find the search value in the RTF/Single view.
        /// </summary>
        /// <param name="p_objRichTextBox"></param>
        /// <param name="p_Value"></param>
        /// <param name="tokens"></param>
        /// <param name="blIsRTFScript"></param>
        public void HighLightRichTextBox(ref Tarro.Windows.Forms.RichTextBox p_objRichTextBox, string p_Value, HighlightTokens[] tokens, bool blIsRTFScript)
        {
            //Highlight tokens in the received text after binding it into the rich text box.
            try
            {
                //Disable draw while highlighting to have better performance, otherwise will lead to some flickering
                p_objRichTextBox.Visible = false;

                if (blIsRTFScript)
                    p_objRichTextBox.Rtf = p_Value;
                else
                    p_objRichTextBox.Text = p_Value;

                int m_iIdx = 0;

                p_objRichTextBox.DeselectAll();
                //Scroll to the start of the passage
                p_objRichTextBox.ScrollToStart();

                // Without tokens the text is only bound and any old back colour is cleared.
                if (tokens != null && tokens.Length > 0)
                {
                    if (blIsRTFScript)
                        p_objRichTextBox.Rtf = p_Value;
                    else
                    {
                        //To remove the key words that break the standard analyzer.... http://lucene.apache.org/core/3_6_1/queryparsersyntax.html#Escaping
                        string strTxt = removeSpecialChars_forStandardAnalyzer(p_Value);
                        // Matching runs on the stripped text, so a term holding one of the removed
                        // characters cannot match here.
                        p_objRichTextBox.Text = strTxt;
                    }

                    //To Highlight all passages
                    List<SelectionIndex> l = new List<SelectionIndex>();

                    // Tokens are matched in array order, and each match is collected into the same
                    // selection list.
                    for (int iIndex = 0; iIndex < tokens.Length; iIndex++)
                    {
                        // Only surrounding double quotes are removed, so a quoted phrase is
                        // matched as plain text.
                        string value = tokens[iIndex].value.Trim('"');

                        // The test is case-insensitive, but the term passed to Highlight keeps its
                        // own case.
                        string objText = p_objRichTextBox.Text.ToLower().Trim(' ');

                        // A null token value throws before this point, and the catch below then
                        // skips all later tokens.
                        if (objText.Contains(value.ToLower().Trim(' ')))
                        {
                            //loop the highlight colors to give an eye capturing experiance
                            if (m_iIdx >= this.colorHighlightSequence.Length)
                                m_iIdx = 0;

                            p_objRichTextBox.Highlight(value, tokens[iIndex].objColor, false, false, ref l, true);
                        }
                    }

                    // The original text is bound again so the special characters return, and the
                    // collected selections are reapplied over it.
                    if (blIsRTFScript == true)
                    {
                        p_objRichTextBox.SelectionBackColor = Color.White;
                        p_objRichTextBox.ClearBackColor(true);
                        p_objRichTextBox.Rtf = p_Value;

                        p_objRichTextBox.Highlight(l);
                    }
                    else if (blIsRTFScript == false)
                    {
                        p_objRichTextBox.SelectionBackColor = Color.White;
                        p_objRichTextBox.ClearBackColor(true);
                        p_objRichTextBox.Text = p_Value;

                        p_objRichTextBox.Highlight(l);
                    }

                    l = null;
                }
                else
                {
                    p_objRichTextBox.ClearBackColor(true);
                }

                //The following will refresh the object to view the highlighted text.
                p_objRichTextBox.Visible = true;
            }
            catch (Exception objException)
            {
                //Logged the message into a log file , for re tracing it out.
                MessageClass.m_objLogFile.LogError(CLASS_NAME, "HighLightRichTextBox", objException);
                p_objRichTextBox.Visible = true;
            }
        }


        #region Removal of special Key words that are associatedw with Lucenenet ...
        #region removeSpecialChars_forStandardAnalyzer
        /// <summary>
        /// Replaces each special character with a space instead of dropping it, so the length and
        /// offsets match the original text, for example "a+b" becomes "a b".
        /// </summary>
        private string removeSpecialChars_forStandardAnalyzer(string p_stringToAdd)
        {
            string m_stringToAdd = string.Empty;
            char[] strSpecialChars_stdAnalyzer = { '\\', '+', '-', '!', '(', ')', ':', '^', '[', ']', '{', '}', '~', '*', '?', '#', '.' };
            try
            {
                m_stringToAdd = p_stringToAdd;
                foreach (char item in strSpecialChars_stdAnalyzer)
                {
                    try
                    {
                        m_stringToAdd = m_stringToAdd.Replace(item, ' ');
                    }
                    catch (Exception) { }
                }
            }
            catch (Exception objException)
            {
                MessageClass.m_objLogFile.LogError(CLASS_NAME, "removeSpecialChars_forStandardAnalyzer", objException);
            }
            finally
            {
                // This only clears the local reference and does not change the result.
                strSpecialChars_stdAnalyzer = null;
            }
            return m_stringToAdd;
        }
        #endregion
        #endregion

        #endregion

        #endregion
    }
}
