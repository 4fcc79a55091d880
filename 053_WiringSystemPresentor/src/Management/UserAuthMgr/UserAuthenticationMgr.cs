namespace WiringSystem.Presentor.Management.UserAuthMgr
{
    // using Lemonade.Utilities.Database; (no file declares this namespace)
    using Npgsql;

    using System.Windows.Forms;

    /// <summary>
    /// Same numbering as UserStatus: 0 is logged out and 1 is logged in.
    /// </summary>
    public enum LoginStatus : int
    {
        /// <summary>
        /// LOGOUT 한 상태.
        /// </summary>
        LogOut = 0,
        /// <summary>
        /// LOGIN 한 상태.
        /// </summary>
        LogIn
    }

    /// <summary>
    /// Values differ from the ModuleCount in WiringSystem.Presentor.Management; qualify the name
    /// when both namespaces are imported.
    /// </summary>
    public enum ModuleCount
    {
        CONNECT = 0,
        HarnessDesignCnt = 1,
        LibraryCnt = 2,
        SymbolCnt = 3,
        CostCnt = 4,
        SubCnt = 5,
        TopologyCnt = 6,
        LogicCnt = 7,
        DsvCnt = 8,
        RnlCnt = 9,
        FbdCnt = 10,
        ViewerCnt = 11,
        RemoteServer = 12
    }    
}
