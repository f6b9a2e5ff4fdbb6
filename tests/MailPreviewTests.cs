/*
 * Checks that highlighting puts the given text into the box unchanged and leaves it visible, with
 * real tokens, no tokens or a default token. Also checks that the no-preview image bytes start
 * with the PNG signature.
 */
using System.Drawing;
using System.Linq;
using SelriVel.UI.MailPreview;
using Xunit;

namespace Tests
{
    public class MailPreviewTests
    {
        [Fact]
        public void HighlightingLeavesTheTextBoundAndTheBoxVisible()
        {
            Tarro.Windows.Forms.RichTextBox box = new Tarro.Windows.Forms.RichTextBox();
            HighlightTokens[] tokens = { new HighlightTokens("a", Color.Yellow), new HighlightTokens("c", Color.LightGreen) };

            // The box is passed by ref, and the same instance is reused across all three calls.
            new HighlightTokens().HighLightRichTextBox(ref box, "a+b (c)", tokens, false);
            Assert.Equal("a+b (c)", box.Text);
            Assert.True(box.Visible);

            new HighlightTokens().HighLightRichTextBox(ref box, "plain text", new HighlightTokens[0], false);
            Assert.Equal("plain text", box.Text);

            new HighlightTokens().HighLightRichTextBox(ref box, "a+b", new[] { new HighlightTokens() }, false);
            Assert.True(box.Visible);
        }

        [Fact]
        public void NoPreviewAvailableBytesArePng()
        {
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, MessageClass.NoPreviewAvailableBytes.Take(4));
        }
    }
}
