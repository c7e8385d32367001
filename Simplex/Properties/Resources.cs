// Placeholder for missing art: the component's 24x24 icon did not come with the code, so
// CurlVector is a blank 24x24 image. It is made only when read (only Grasshopper's UI reads the
// icon), since System.Drawing's Bitmap cannot be made on Linux.
using System.Drawing;

namespace CurlNoise.Properties
{
internal static class Resources
{
    internal static Bitmap CurlVector
    {
        get { return new Bitmap(24, 24); }
    }
}
}
