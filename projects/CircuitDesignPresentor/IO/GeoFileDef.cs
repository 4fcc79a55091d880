// Written from its callers (010 ExpRect.cs, ExpCircuitGridLayer.cs) because no file of the tree held
// it. The numbers are the bytes the 051 twins of those writers put at the same places
// (ExpConst.RectF, ExpConst.CircuitGridF, ExpConst.String0), which GeomFileImporter reads back.
namespace CircuitDesignPresentor.IO
{
    /// <summary>
    /// Tags of the geometry blob written ahead of a figure, a layer or a field.
    /// </summary>
    public enum GeoFileDef : byte
    {
        /// <summary>A name string follows: Int32 UTF-8 length, then the bytes.</summary>
        LayerGridName = 31,
        /// <summary>A rectangle figure: x1, y1, x2, y2.</summary>
        ObjRect = 10,
        /// <summary>A circuit grid layer.</summary>
        ObjCircuitGridLayer = 40,
    }
}
