/*
 * Reads the embedded Freeze.png into a new Bitmap on every access.
 */
namespace Freeze.Properties
{
    using System.Drawing;

    internal class Resources
    {
        internal static Bitmap Freeze => new Bitmap(typeof(Resources), "Freeze.png");
    }
}
