/*
 * Holds the app and a deletion fault record read from a ".ddsff" file. Do returns true without
 * reading either field, so SymbolDiagramDeletedHistory treats every record as handled and deletes
 * its file.
 */
namespace ProjectSystem {
    using Lemonade;
    using CircuitDesignPackage.Data;
    using CircuitDesignPackage.Document;
    using NLog;
    
    using CircuitDesignPackage;
    using DevExpress.XtraEditors;
    using System.Windows.Forms;
    
    internal class SymbolDiagramDeletedHistoryByFault : IProjectAction {

        private readonly IApp _app;
        private FileSymbolDiagramDeletionFault _fsddf;

        public SymbolDiagramDeletedHistoryByFault(IApp app, FileSymbolDiagramDeletionFault fsddf) {
            _app = app;
            _fsddf = fsddf; 
        }

        public bool Do() { 
            return true;
        } 
    }
}
