// Written for this build because the assembly's Resources.resx and its designer code are not in
// the tree: the images the presentor's code takes from Properties.Resources (the logic report
// panel's check boxes, 051 PnlLogicReport), drawn here instead of read from the missing file; the
// MFG wire-connection window's menu images (Gui/MFG/Component/FrmMFGWireConnection) come from an
// empty resource set that tools/BuildLists gives it, so its menu items show without them.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;

namespace CircuitDesignPresentor.Properties
{
    internal static partial class Resources
    {
        /// <summary>A 36-pixel green box with a tick: a checked report kind.</summary>
        internal static Bitmap check_green_36
        {
            get { return CheckBox(true); }
        }

        /// <summary>A 36-pixel green box, empty: an unchecked report kind.</summary>
        internal static Bitmap uncheck_green_36
        {
            get { return CheckBox(false); }
        }

        private static Bitmap CheckBox(bool ticked)
        {
            Bitmap bmp = new Bitmap(36, 36);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Pen pen = new Pen(Color.ForestGreen, 3))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(Color.Transparent);
                g.DrawRectangle(pen, 4, 4, 27, 27);
                if (ticked) g.DrawLines(pen, new[] { new Point(10, 18), new Point(16, 25), new Point(27, 11) });
            }
            return bmp;
        }

        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("CircuitDesignPresentor.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap delete
        {
            get { return (Bitmap)ResourceManager.GetObject("delete"); }
        }

        internal static Bitmap u2750
        {
            get { return (Bitmap)ResourceManager.GetObject("u2750"); }
        }
    }
}
