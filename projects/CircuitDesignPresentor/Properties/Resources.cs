// Written for this build because the assembly's Properties/Resources.resx and its generated class
// are not in the tree: the wire connection form (Gui/MFG/Component/FrmMFGWireConnection) and the
// logic report panel (Gui/Report/PnlLogicReport) take their menu and check-box images from it.
// tools/BuildLists gives the resource set an empty one, so the images are null and the menus and
// check boxes show without them.
using System.Drawing;
using System.Resources;

namespace CircuitDesignPresentor.Properties
{
    internal class Resources
    {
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

        internal static Bitmap check_green_36
        {
            get { return (Bitmap)ResourceManager.GetObject("check_green_36"); }
        }

        internal static Bitmap uncheck_green_36
        {
            get { return (Bitmap)ResourceManager.GetObject("uncheck_green_36"); }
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
