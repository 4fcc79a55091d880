// Written from its callers because no file of the tree held it: WiringSystem.Presentor's
// ConvertHelper (053 Helper/ConvertHelper.cs) takes a Lemonade.Drawing.Color and reads its R, G, B
// and A channels to make a PDF colour.
namespace Lemonade.Drawing
{
    /// <summary>
    /// A colour of the drawing kernel as four 8-bit channels: red, green, blue and alpha (255 is opaque).
    /// </summary>
    public struct Color
    {
        public Color(byte r, byte g, byte b, byte a = 255)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public byte R { get; }

        public byte G { get; }

        public byte B { get; }

        public byte A { get; }
    }
}
