/*
 * Exposes settable Data and a read-only ViewModel, plus hooks for parent attach, initialization
 * and view-model setup.
 */
namespace CircuitDesignPresentor.Mvc.ViewModel
{
    public interface ISupportViewModel
    {
        object Data { set; get; }

        object ViewModel { get; }

        void ParentViewModelAttached();

        void Init();

        void SetViewModel();
    }
}
