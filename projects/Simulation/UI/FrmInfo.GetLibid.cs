// GetLibid, which the analysis window calls and no copy of FrmInfo holds, written from its callers.
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;

namespace Simulation.UI
{
    public partial class FrmInfo
    {
        /// <summary>
        /// The library id an entity was placed from, which keys its document in the library
        /// collections; "" when the entity carries none.
        /// </summary>
        private string GetLibid(ICircuitEntity entity)
        {
            EntityPack ep = entity as EntityPack;
            if (ep == null || ep.LibraryId == null) return "";
            return ep.LibraryId;
        }
    }
}
