/*
 * Holds the ids gathered while importing a project: its metadata id, the project-level manager
 * ids, the pin number manager ids and one FileDiagramImportFault per design.
 */
using System.Collections.Generic;

namespace CircuitDesignPackage.Data
{
    public class FileProjectImportFault
    {
        /// <summary>
        /// Only the lists are created here; every string id stays null until it is set.
        /// </summary>
        public FileProjectImportFault()
        {
            PinNumMgrIds = new List<string>();
            DesignFaults = new List<FileDiagramImportFault>();
        }
        public string MetaDataId { get; set; }

        #region Managers
        public string SharedConnMgrId { get; set; }
        public string SharedEntityMgrId { get; set; }
        public string ObjectCreationMgrId { get; set; }
        public string OptionMgrId { get; set; }
        public string HarnessCodeMgrId { get; set; }
        public List<string> PinNumMgrIds { get; set; }
        #endregion

        public List<FileDiagramImportFault> DesignFaults { get; set; }
    }
}
