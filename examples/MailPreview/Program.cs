using System;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelriVel.UI.MailPreview;

namespace MailPreviewExample
{
    /// <summary>
    /// Shows a text file with each search term highlighted, each in the next colour of the
    /// sequence: MailPreview.exe &lt;text file&gt; &lt;term&gt;...
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Tarro.Windows.Forms.RichTextBox box = new Tarro.Windows.Forms.RichTextBox { Dock = DockStyle.Fill };
            Form form = new Form { Text = "Mail Preview - " + args[0], Width = 640, Height = 480 };
            form.Controls.Add(box);
            HighlightTokens highlighter = new HighlightTokens();
            Color[] colors = highlighter.colorHighlightSequence;
            HighlightTokens[] tokens = args.Skip(1).Select((term, i) => new HighlightTokens(term, colors[i % colors.Length])).ToArray();
            form.Load += (sender, e) => highlighter.HighLightRichTextBox(ref box, File.ReadAllText(args[0]), tokens, false);
            Application.Run(form);
        }
    }
}
