/*
 * Attaches view models to a parent view model and an optional parameter through the DevExpress
 * MVVM support interfaces, and reads the parent back. EnsureModuleViewModel wraps EnsureViewModel
 * for a module that exposes its view model, and notifies the module only when the parent reference
 * actually changed.
 */
using DevExpress.Mvvm;
using CircuitDesignPresentor.Mvc.ViewModel;

namespace CircuitDesignPresentor.Mvc.Helper
{
    public static class ViewModelHelper
    {
        /// <summary>
        /// Returns default(TViewModel) when the object has no parent support; a parent of an
        /// incompatible type makes the explicit cast throw InvalidCastException.
        /// </summary>
        public static TViewModel GetParentViewModel<TViewModel>(object viewModel)
        {
            var supportParentViewModel = viewModel as ISupportParentViewModel;

            return supportParentViewModel != null ? (TViewModel)supportParentViewModel.ParentViewModel : default(TViewModel); 
        }

        public static void EnsureModuleViewModel(object module, object parentViewModel, object parameter = null)
        {
            var supportViewModel = module as ISupportViewModel;

            if (supportViewModel != null)
            {
                // The old parent is captured before EnsureViewModel overwrites it.
                object oldParent = null;
                var svp = supportViewModel.ViewModel as ISupportParentViewModel;

                if (svp != null) oldParent = svp.ParentViewModel;

                EnsureViewModel(supportViewModel.ViewModel, parentViewModel, parameter);

                // Reference comparison, so attaching the same parent again raises no notification.
                if (oldParent != parentViewModel) supportViewModel.ParentViewModelAttached();
            }
        }

        public static void EnsureViewModel(object viewModel, object parentViewModel, object parameter = null)
        {
            var supportParentViewModel = viewModel as ISupportParentViewModel;

            if (supportParentViewModel != null)
                supportParentViewModel.ParentViewModel = parentViewModel;

            var supportParameter = viewModel as ISupportParameter;

            // A null parameter leaves any existing Parameter in place rather than clearing it.
            if (supportParameter != null && parameter != null)
                supportParameter.Parameter = parameter;
        }
    }
}
