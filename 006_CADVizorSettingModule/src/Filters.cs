#region using

// using CADvizorSetting; (no file declares this namespace)
// using CADVizorSetting.UI.Dialog; (no file declares this namespace)
// using SettingUI.Dialog; (no file declares this namespace)
// using SettingUI.Pages; (no file declares this namespace)

#endregion

namespace CADVizorSetting.Module
{
    /// <summary>
    /// 필터 타입
    /// </summary>
    public static class Filters
    {
        /// <summary>
        /// 권한
        /// </summary>
        public static string Role = "role";
        /// <summary>
        /// 사용자
        /// </summary>
        public static string User = "user";
        /// <summary>
        /// 사용자 그룹
        /// </summary>
        public static string UserGroup = "userGroup";
    }
}
