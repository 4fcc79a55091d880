// Written from its callers (010 ExpDefaultLayer.cs) because no file of the tree held it. The
// numbers are the bytes the 051 twin of that writer puts at the same places (ExpConst.DefaultLayerF,
// the closing byte 151 and ExpConst.String0), which GeomFileImporter reads back.
namespace CircuitDesignPresentor.IO
{
    /// <summary>
    /// Markers around a default layer in the geometry blob.
    /// </summary>
    public enum GeomFileTitleType : byte
    {
        /// <summary>A default layer starts; its figure records follow.</summary>
        Layer = 37,
        /// <summary>A string follows: Int32 UTF-8 length, then the bytes.</summary>
        Name = 31,
        /// <summary>Closes the figure records of the layer.</summary>
        Split = 151,
    }
}
