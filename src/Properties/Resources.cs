namespace Freeze.Properties
{
    using System.Drawing;

    /// <summary>
    /// The plug-in's embedded images. Freeze.png is a blank placeholder until the icon's art is made.
    /// </summary>
    internal class Resources
    {
        internal static Bitmap Freeze => new Bitmap(typeof(Resources), "Freeze.png");
    }
}
