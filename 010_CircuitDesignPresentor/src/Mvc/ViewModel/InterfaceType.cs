/*
 * Identifies the panels and user controls a module can be, with Unknown first as value zero.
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
        PnlPartMgr,
        PnlPartStandardInfo,
        PnlWireStandardInfo,
        ucRecentPartdata,
        ucRevisionPartdata,
    }
}
