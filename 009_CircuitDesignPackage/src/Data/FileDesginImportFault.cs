/*
 * Carries seven string identifiers in public auto-properties with no logic or checks, so each
 * stays null until set and any value, empty or repeated, is kept as given.
 */
using System.Windows.Forms;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Manager.List;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Localization;

using LocalizationPackage;

namespace CircuitDesignPackage.Data
{
    public class FileDesginImportFault
    {
        public string MetaDataId { get; set; }
        public string EntityMgrId { get; set; }
        public string ConnectionMgrId { get; set; }
        public string SchmMgrId { get; set; }
        public string UsageMgrId { get; set; }
        public string SheetId { get; set; }
        public string GeomDataId { get; set; }
    }
}
