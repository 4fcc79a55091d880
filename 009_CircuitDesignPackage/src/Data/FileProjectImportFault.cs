/*
 * Groups project-level string identifiers with two lists: pin-number ids and nested
 * FileDiagramImportFault records. The constructor creates both lists, so a new instance can take
 * additions at once. The scalar ids stay null until a caller sets them.
 */
using System;
using System.Collections.Generic;

namespace CircuitDesignPackage.Data
{
    public class FileProjectImportFault
    {
        private string metaDataId;
        private string sharedConnMgrId;
        private string sharedEntityMgrId;
        private string objectCreationMgrId;
        private string optionMgrId;
        private string harnessCodeMgrId;
        private List<String> pinNumMgrIds;
        private List<FileDiagramImportFault> designFaults;

        /// <summary>
        /// Only this constructor makes the lists non-null. The public setters let a caller replace
        /// either list, including with null.
        /// </summary>
        public FileProjectImportFault()
        {
            PinNumMgrIds = new List<string>();
            DesignFaults = new List<FileDiagramImportFault>();
        }

        public string MetaDataId { get { return metaDataId; } set { metaDataId = value; } }
        public string SharedConnMgrId { get { return sharedConnMgrId; } set { sharedConnMgrId = value; } }
        public string SharedEntityMgrId { get { return sharedEntityMgrId; } set { sharedEntityMgrId = value; } }
        public string ObjectCreationMgrId { get { return objectCreationMgrId; } set { objectCreationMgrId = value; } }
        public string OptionMgrId { get { return optionMgrId; } set { optionMgrId = value; } }
        public string HarnessCodeMgrId { get { return harnessCodeMgrId; } set { harnessCodeMgrId = value; } }
        /// <summary>
        /// The getter returns the stored list itself, so adding to or removing from the result
        /// changes this object's contents.
        /// </summary>
        public List<String> PinNumMgrIds { get { return pinNumMgrIds; } set { pinNumMgrIds = value; } }
        public List<FileDiagramImportFault> DesignFaults { get { return designFaults; } set { designFaults = value; } }
    }
}
