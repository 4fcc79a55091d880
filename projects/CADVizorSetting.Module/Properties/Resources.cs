// Written for this build because the project's Properties/Resources.resx and its generated class
// are not in the tree: the setting panels take their button images ("Open", "Save", "New",
// "Delete", "Note") from CADvizorSettingTest.Properties.Resources.ResourceManager (the assembly's
// name in the first commit). tools/BuildLists gives the resource set an empty one, so the images
// are null and the buttons show their captions only.
using System.Resources;

namespace CADvizorSettingTest.Properties
{
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("CADvizorSettingTest.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }
    }
}
