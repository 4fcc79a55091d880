/*
 * Identifies module kinds for the module services. Unknown comes first, so it is the default
 * value, 0, of an uninitialized InterfaceType.
 */
namespace CircuitDesignPresentor.Mvc.ViewModel
{
    public enum InterfaceType
    {
        Unknown,

        PnlStatisticsMgr,

        PnlUserMgr,

        PnlSettingMgr,

        PnlLanguageMgr,

        PnlPluginMgr,

        PnlLicenseMgr,

        PnlSecurityMgr,

        PnlPartMgr,

        PnlPartStandardInfo,

        PnlWireStandardInfo,

        ucRecentPartdata,//최근 파츠

        ucRevisionPartdata//리비전 업데이트 파츠
    }
}
