/*
 * Holds a project and its diagrams in private properties; the constructor creates only the empty
 * diagram list and leaves Project null.
 */
using System.Collections.Generic;

namespace CircuitDesignPackage.Data
{
    public class ImportProjectData
    {
        #region

        private FileProjectMem Project { get; set; }
        private List<FileDiagramMem> Designs { get; set; }

        #endregion

        public ImportProjectData()
        {
            Designs = new List<FileDiagramMem>();
        }
    }
}
