// Written for this build because the assembly's Properties/Resources.resx and its generated class
// are not in the tree: the unit request panel takes its library button's image ("tick") from
// PanelUI.Properties.Resources. tools/BuildLists gives the resource set an empty one, so the image
// is null and the button shows no picture.
using System.Drawing;
using System.Resources;

namespace PanelUI.Properties
{
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("PanelUI.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap tick
        {
            get { return (Bitmap)ResourceManager.GetObject("tick"); }
        }
    }
}
