/*
 * Containers for a project file's data: one holds a tree structure, symbol managers and symbol
 * diagrams, and the other holds a project record and its diagrams. ReplaceIds creates a single
 * old-to-new id map and passes that same instance through the tree, symbol-manager and diagram
 * steps in that order before returning it, so each later step sees entries added by earlier ones.
 */
using System.Collections.Generic;

namespace CircuitDesignPackage.Data
{
    public class FileJsonSymbolProject
    {
        /// <summary>
        /// Both lists start empty, while Cvt stays null until it is assigned.
        /// </summary>
        public FileJsonSymbolProject()
        {
            SymbolMgrs = new List<Manager.SymbolManager>();
            Diagrams = new List<FileSymbolDiagramMem>();
        }

        public Misc.CVTreeStructure Cvt;
        public List<Manager.SymbolManager> SymbolMgrs;

        private List<FileSymbolDiagramMem> Diag;
        public List<FileSymbolDiagramMem> Diagrams
        {
            get { return Diag; }
            set { Diag = value; }
        }

        public Dictionary<string, string> ReplaceIds()
        {
            Dictionary<string, string> idMap = new Dictionary<string, string>();

            AddAndReplaceCvtNodeIds(idMap);

            ReplaceSymbolMgrIds(idMap);

            DiagramIds(idMap);

            return idMap;
        }

        private void AddAndReplaceCvtNodeIds(Dictionary<string, string> IdMap)
        {
            
            if (Cvt == null) return;
        }

        private void ReplaceSymbolMgrIds(Dictionary<string, string> IdMap)
        {
        }

        private void DiagramIds(Dictionary<string, string> IdMap)
        {
        }
    }

    public class FileJsonProject
    {
        /// <summary>
        /// Only Diagrams is created here; Project stays null until it is set.
        /// </summary>
        public FileJsonProject()
        {
            Diagrams = new List<FileDiagramMem>();
        }

        private FileProjectMem _Project;
        public FileProjectMem Project
        {
            get { return _Project; }
            set { _Project = value; }
        }
        private List<FileDiagramMem> _FDiagram;
        public List<FileDiagramMem> Diagrams
        {
            get { return _FDiagram; }
            set { _FDiagram = value; }
        }
    }

}
