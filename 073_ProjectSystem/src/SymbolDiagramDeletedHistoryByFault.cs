/*
 * A project action whose Do ignores the stored app and fault and always reports success without
 * doing anything.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;

namespace ProjectSystem
{
    class SymbolDiagramDeletedHistoryByFault : IProjectAction
    {
        private readonly IApp _app;
        private FileSymbolDiagramDeletionFault _fsddf;
        public SymbolDiagramDeletedHistoryByFault(IApp app, FileSymbolDiagramDeletionFault fsddf)
        {
            _app = app;
            _fsddf = fsddf;
        }

        public bool Do()
        {
            return true;
        }
    }
}
