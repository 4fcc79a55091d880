/*
 * Retries a symbol diagram deletion that is recorded in a ".ddsff" file for the symbol id. Do
 * returns true at once when no such file exists. Otherwise it reports the find in the output pane
 * and reads the file as JSON into a FileSymbolDiagramDeletionFault. It then runs
 * SymbolDiagramDeletedHistoryByFault on it. On success the file is deleted and Fault is cleared;
 * on failure the file stays and Fault holds the record.
 */
namespace ProjectSystem {
    using System.IO;
     
    using Lemonade;
    using CircuitDesignPackage.Data;
    using CircuitDesignPresentor;
    using CircuitDesignPackage.Document;
    using DevExpress.XtraEditors;
    using LocalizationPackage;

    using NLog;


    internal class SymbolDiagramDeletedHistory : IProjectAction {
        private readonly IApp _app;
        private readonly string _symbolCatg;
        private readonly string _symbolId;
        /// <summary>
        /// Null until a retry fails; it then holds the record that could not be processed.
        /// </summary>
        private FileSymbolDiagramDeletionFault _fsddf;

        public SymbolDiagramDeletedHistory(IApp app, string symbolCatg, string symbolId) {
            _app = app;
            _symbolCatg = symbolCatg;
            _symbolId = symbolId;     
        }

        public bool Do() { 
            string fileName = string.Empty;
            if (CircuitDesignPresentor.IO.IOHelper.ExistFailFile(_symbolId, ".ddsff", out fileName)) {
                _app.AppendOutputTxt(MenuStrings.strFindUndeletedDiagram);
                return this.DeleteFromFile(fileName);
            }

            return true;
        }

        public FileSymbolDiagramDeletionFault Fault {
            get { return _fsddf; }
        }

        private FileSymbolDiagramDeletionFault CreateFaultObj(ISymbolNode sn) { 
            return new FileSymbolDiagramDeletionFault();
        }

        private bool DeleteFromFile(string fileName) {
            byte[] bytes = File.ReadAllBytes(fileName);
            
            string err = "Deserialize Failed deletion info file";
            FileSymbolDiagramDeletionFault fsddf = CircuitDesignPresentor.IO.IOHelper.DszJsonFromBytes<FileSymbolDiagramDeletionFault>(_app, ref bytes, err);
            // When the read fails, Do returns false, the file stays in place and Fault is
            // unchanged.
            if (fsddf == null)
                return false;

            SymbolDiagramDeletedHistoryByFault sddhbf = new SymbolDiagramDeletedHistoryByFault(_app, fsddf);           
            if (sddhbf.Do()) {
                _fsddf = null;
                // The file is deleted only after success, so a failed retry is found again by the
                // next Do.
                File.Delete(fileName);
                return true;
            } else {
                _fsddf = fsddf;
                return false;
            }
        }
    }
}
