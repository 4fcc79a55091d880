/*
 * Holds one DevExpress image collection for the whole process behind a static property; it is null
 * until something assigns it.
 */
namespace CircuitDesignPresentor
{
    using DevExpress.Utils;

    public static class ImagePool
    {
        static ImageCollection _imageCollection;

        public static ImageCollection Collection
        {
            get { return _imageCollection; }
            set { _imageCollection = value; }
        }
    }
}
