namespace WiringSystem.Presentor.Management
{
    using Npgsql;

    // using Lemonade.Main; (no file declares this namespace)
    // using Lemonade.Widget.TreeView; (no file declares this namespace)
    // using Lemonade.Utilities.Database; (no file declares this namespace)
    using WiringSystem.Presentor.Management.UserAuthMgr;    


    /// <summary>
    // 유저의 상태 값을 나타낸다. LOGIN 했는지, LOGOUT 했는지를 나타낸다.
    /// </summary>
    public enum UserStatus : int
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

    #region M4 추가 코드

    /// <summary>
    /// This ModuleCount is in a different namespace from the one in UserAuthMgr, and its values
    /// differ, e.g. CostCnt is 3 here and 4 there.
    /// </summary>
    public enum ModuleCount
    {
        CONNECT = 0,
        HarnessDesignCnt = 1,
        LibraryCnt = 2,
        CostCnt = 3,
        SubCnt = 4,
    }

    #endregion
}
