/*
 * Bundles a symbol document with a byte array of packed geometry; the empty constructor leaves
 * both null.
 */
using CircuitDesignPackage.Document;

namespace CircuitDesignPackage.Data
{
    public class FileSymbolDiagramMem
    {
        #region Properties
        public SymbolDocument Document { get; set; }
        public byte[] PackedGeometry { get; set; }
        #endregion

        #region Constructor
        public FileSymbolDiagramMem()
        {

        }
        #endregion
    }
}
