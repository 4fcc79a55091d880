/*
 * Shared constants: a root folder and cache database names, three tree names, tree node depth
 * levels and node image indices.
 */
namespace CommPackage
{
    public class AppMgrNames
    {
        public const string RootFolder = "CADVizor";
        public const string LocalCacheDB = "CacheDB";
        public const string LocalRevisionCacheDB = "RevisionCacheDB";
    }

    public class TreeNames
    {
        public const string LogicTree = "LogicTree";
        public const string MfgTree = "MfgTree";
        public const string SymbolTree = "SymbolTree";
    }

    public class TreeNodeLevels
    {
        //Project Level
        public const int Project = 0;
        /// <summary>
        /// Same value as Project, so level 0 alone cannot tell these nodes apart.
        /// </summary>
        public const int SymbolRootFolder = 0; 

        public const int Folder = 1;
        public const int Diagram = 2;
        public const int HarnessItem = 3;
        public const int Library = 4;
    }

    public class TreeNodeImgIdx
    {
        public const int Project = 0;
        public const int Folder = 1;
        public const int Diagram = 2;
        public const int GreenDiagram = 3;
        /// <summary>
        /// Library's image index 9 differs from its level 4.
        /// </summary>
        public const int Library = 9;
    }
}
