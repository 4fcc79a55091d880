// Stand-in for WW.Drawing of WoutWare CadLib (not the real library): a 32-bit ARGB colour value,
// written from the calls this project makes.
namespace WW.Drawing
{
    public struct ArgbColor
    {
        private readonly int argb;

        public ArgbColor(int argb)
        {
            this.argb = argb;
        }

        public static ArgbColor FromRgb(byte r, byte g, byte b)
        {
            return new ArgbColor(unchecked((int)0xFF000000) | (r << 16) | (g << 8) | b);
        }

        public static ArgbColor FromArgb(int argb)
        {
            return new ArgbColor(argb);
        }

        public int Argb { get { return argb; } }
        public byte A { get { return (byte)((argb >> 24) & 0xFF); } }
        public byte R { get { return (byte)((argb >> 16) & 0xFF); } }
        public byte G { get { return (byte)((argb >> 8) & 0xFF); } }
        public byte B { get { return (byte)(argb & 0xFF); } }

        public System.Drawing.Color ToColor()
        {
            return System.Drawing.Color.FromArgb(argb);
        }

        public override string ToString()
        {
            return "#" + argb.ToString("X8");
        }
    }
}

namespace WW.Drawing.Printing { internal static class NamespacePlaceholder { } }
namespace WW.Drawing.WPF { internal static class NamespacePlaceholder { } }
namespace WW.Drawing.Interop { internal static class NamespacePlaceholder { } }
namespace WW.Drawing.GDI { internal static class NamespacePlaceholder { } }
namespace WW.GDI { internal static class NamespacePlaceholder { } }
namespace WW.Text { internal static class NamespacePlaceholder { } }
namespace WW.CodeDom { internal static class NamespacePlaceholder { } }
namespace WW.Collections { internal static class NamespacePlaceholder { } }
namespace WW.Cad.Drawing.GDI { internal static class NamespacePlaceholder { } }
namespace WW.Cad.Drawing.Win { internal static class NamespacePlaceholder { } }
namespace WW.Cad.Drawing.DirectX { internal static class NamespacePlaceholder { } }
namespace WW.Cad.Util { internal static class NamespacePlaceholder { } }
namespace WW.Cad.Geometry { internal static class NamespacePlaceholder { } }
namespace WW.Cad.Geom { internal static class NamespacePlaceholder { } }
namespace WW.Cad.Model.Objects.Annotations { internal static class NamespacePlaceholder { } }
namespace WW.Cad.Tools { internal static class NamespacePlaceholder { } }
namespace WW.Cad.Model.Concerns { internal static class NamespacePlaceholder { } }
namespace WW.Cad.Interface.Generic { internal static class NamespacePlaceholder { } }
namespace WW.Cad.IO.ProtoDrawingRuntime { internal static class NamespacePlaceholder { } }
namespace WW.Cad.Exceptions { internal static class NamespacePlaceholder { } }
namespace WW.Cad.Converters { internal static class NamespacePlaceholder { } }
