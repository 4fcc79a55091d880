namespace CommPackage
{
    /// <summary>
    /// Tree names
    /// </summary>
    public class TreeNames
    {
        /// <summary>
        /// logic tree name
        /// </summary>
        public const string LogicTree = "LogicTree";
        /// <summary>
        /// mfg tree name
        /// </summary>
        public const string MfgTree = "MfgTree";
        /// <summary>
        /// symbol tree name
        /// </summary>
        public const string SymbolTree = "SymbolTree";
    }

    /// <summary>
    /// node level name
    /// </summary>
    public class TreeNodeLevels
    {
        /// <summary>
        /// project level
        /// </summary>
        public const int Project = 0;
        /// <summary>
        /// symbol root folder level
        /// </summary>
        public const int SymbolRootFolder = 0;
        /// <summary>
        /// folder level
        /// </summary>
        public const int Folder = 1;
        /// <summary>
        /// diagram level
        /// </summary>
        public const int Diagram = 2;
        /// <summary>
        /// Harness level
        /// </summary>
        public const int HarnessItem = 3;
        /// <summary>
        /// library level
        /// </summary>
        public const int Library = 4;
    }

    /// <summary>
    /// node image index
    /// </summary>
    public class TreeNodeImgIdx
    {
        /// <summary>
        /// project image index
        /// </summary>
        public const int Project = 0;
        /// <summary>
        /// folder image index
        /// </summary>
        public const int Folder = 1;
        /// <summary>
        /// diagram image index
        /// </summary>
        public const int Diagram = 2;
        /// <summary>
        /// green diagram image index
        /// </summary>
        public const int GreenDiagram = 3;
        /// <summary>
        /// library object image index
        /// </summary>
        public const int Library = 9;
    }

    /// <summary>
    /// 静态名称集合
    /// </summary>
    public class AppMgrNames
    {
        /// <summary>
        /// 本地根目录名
        /// </summary>
        public const string RootFolder = "CADVizor";

        /// <summary>
        /// 数据库名
        /// </summary>
        public const string LocalCacheDB = "CacheDB";

        /// <summary>
        /// 修订缓存数据库名
        /// </summary>
        public const string LocalRevisionCacheDB = "RevisionCacheDB";
    }
}
