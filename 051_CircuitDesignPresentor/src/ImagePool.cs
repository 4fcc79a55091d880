/*
 * Holds one shared DevExpress ImageCollection that any code can set.
 */
using ZenbeNex;
using Lemonade;
using CircuitDesignPackage;
using DevExpress.Utils;


namespace CircuitDesignPresentor
{
    public static class ImagePool
    {
        public static ImageCollection Collection { get; set; }
    }
}
