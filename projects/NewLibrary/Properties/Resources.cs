// Written for this build because the assembly's Properties/Resources.resx and its generated class
// are not in the tree: the connector panel takes its search and apply buttons' images ("download",
// "save") from NewLibrary.Properties.Resources. tools/BuildLists gives the resource set an empty
// one, so the images are null and the buttons show no picture.
using System.Drawing;
using System.Resources;

namespace NewLibrary.Properties
{
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("NewLibrary.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap download
        {
            get { return (Bitmap)ResourceManager.GetObject("download"); }
        }

        internal static Bitmap save
        {
            get { return (Bitmap)ResourceManager.GetObject("save"); }
        }
    }
}
