// Written from its callers (the 051 figure exporters Exp*.cs) because no file of the tree held it.
// The numbers are the bytes GeomFileImporter reads back for each tag (see Sigs).
namespace CircuitDesignPresentor.IO
{
    /// <summary>
    /// Tags the figure exporters write into the geometry blob, ahead of each figure or field.
    /// </summary>
    public enum ExpConst : byte
    {
        // Figure tags: the figure codes of Sigs that the importer maps to its readers.
        CircleF = 2,
        Arc = 3,
        EllipseF = 4,
        PolylineF = 5,
        ImageF = 8,
        RectF = 10,
        BezierSpline = 11,
        /// <summary>A block (compound figure); closed by byte 152.</summary>
        CompoundF = 12,
        PixelCircleF = 14,
        PinF = 15,
        FillCircleF = 16,
        FillPolylineF = 17,
        /// <summary>A plug block; closed by byte 153.</summary>
        OpenCA = 18,
        FillRectF = 20,
        FillEllipseF = 21,

        // Field markers.
        /// <summary>A string follows: Int32 UTF-8 length, then the bytes.</summary>
        String0 = 31,
        /// <summary>A point list follows: Int32 count, then the points.</summary>
        Int = 32,
        /// <summary>A float list follows (dash pattern values): Int32 count, then the floats.</summary>
        String1 = 33,
        /// <summary>The default figures follow, up to byte 151.</summary>
        OpenDFL = 36,
        DefaultLayerF = 37,
        /// <summary>The dash patterns follow: Int32 count, then name and values of each.</summary>
        OpenDPS = 38,
        CircuitGridF = 40,
        /// <summary>The dash pattern name of a figure follows, as a string.</summary>
        String3 = 41,
    }
}
