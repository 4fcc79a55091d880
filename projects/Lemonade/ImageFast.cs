// Written from its callers because no file of the tree held it: WiringSystem.Presentor's FBDHelper and
// SpecificationManagementForm load the pictures of a folder with ImageFast.FromFile, in loops over
// many files.
using System.Drawing;
using System.IO;

namespace Lemonade
{
    /// <summary>
    /// Loads images quickly: the image data is not validated when it is read, and the file is not
    /// kept open (the image is read from a copy of the file in memory).
    /// </summary>
    public static class ImageFast
    {
        public static Image FromFile(string filename)
        {
            var data = new MemoryStream(File.ReadAllBytes(filename));
            return Image.FromStream(data, false, false);
        }
    }
}
