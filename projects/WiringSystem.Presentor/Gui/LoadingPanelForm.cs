// Written from its callers because no file of the tree held it: the wait form that
// SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true) shows while BOM, man-hour,
// cost and conversion work runs; callers then set its caption and description through
// SplashScreenManager.Default.SetWaitFormCaption / SetWaitFormDescription.
using DevExpress.XtraWaitForm;

namespace WiringSystem.Presentor.Gui
{
    public partial class LoadingPanelForm : WaitForm
    {
        public LoadingPanelForm()
        {
            SetCaption("Please Wait");
            SetDescription("Loading ...");
        }
    }
}
