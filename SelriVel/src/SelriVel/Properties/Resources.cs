using System.Drawing;

namespace SelriVel.Properties
{
    /// <summary>
    /// Images embedded in the assembly. no_preview_available is a blank placeholder.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap no_preview_available
        {
            get { return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("SelriVel.Properties.no_preview_available.png")); }
        }
    }
}
