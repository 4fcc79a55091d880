// Stand-in for DevExpress.XtraBars.Docking2010.Views.IBaseViewController (not the real library):
// the controller interface through which the symbol editor activates a tab; the stand-in's
// BaseViewController answers it.
namespace DevExpress.XtraBars.Docking2010.Views
{
    public interface IBaseViewController
    {
        bool Activate(BaseDocument document);
    }

    public partial class BaseViewController : IBaseViewController
    {
    }
}
