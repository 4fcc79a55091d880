/*
 * Saves a module layout into a MemoryStream and restores it from one.
 */
using System.IO;

namespace CircuitDesignPresentor.Mvc.ViewModel
{
    public interface ISupportModuleLayout
    {
        void SaveLayoutToStream(MemoryStream ms);

        void RestoreLayoutFromStream(MemoryStream ms);
    }
}
