/*
 * Exposes data and a view model, plus hooks for setup and for parent view model attachment.
 */
namespace CircuitDesignPresentor.Mvc.ViewModel
{
    public interface ISupportViewModel
    {
        object Data { get; set; }
        object ViewModel { get; }

        void ParentViewModelAttached();

        void Init();
        void SetViewModel();
    }
}
