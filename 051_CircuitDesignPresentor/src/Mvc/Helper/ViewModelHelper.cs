/*
 * Helpers that link a view model to its parent view model and an optional parameter through the
 * DevExpress MVVM interfaces. EnsureModuleViewModel calls EnsureViewModel on a module's view model
 * and signals the module only when the parent reference actually changes.
 */
namespace CircuitDesignPresentor.Mvc.Helper {
    using DevExpress.Mvvm;
    using DevExpress.Mvvm.POCO;
    using CircuitDesignPresentor.Mvc.ViewModel;
    #region ViewModel Helpers
    public static class ViewModelHelper {
        public static TViewModel GetParentViewModel<TViewModel>(object viewModel)
        {
            var parent = viewModel as ISupportParentViewModel;
            if (parent != null)
                return (TViewModel)parent.ParentViewModel;
            return default(TViewModel);
        }
        /// <summary>
        /// 确定或附加MVVM对象，创建一个新的，不同对象
        /// </summary>
        public static void EnsureModuleViewModel(object module, object parentViewModel, object parameter = null) {
            ISupportViewModel moduleViewModel = module as ISupportViewModel;
            if (moduleViewModel != null) {
                // The old parent is captured before EnsureViewModel overwrites it, since only this
                // makes the change check below possible.
                object currentParentViewModel = null;
                if (moduleViewModel.ViewModel is ISupportParentViewModel)

                    currentParentViewModel = ((ISupportParentViewModel)moduleViewModel.ViewModel).ParentViewModel;
                EnsureViewModel(moduleViewModel.ViewModel, parentViewModel, parameter);
                // This is a reference comparison. Attaching the same parent again does not call
                // ParentViewModelAttached, while any different parent, including null, does.
                if (currentParentViewModel != parentViewModel)
                    moduleViewModel.ParentViewModelAttached();
            }
        }
        /// <summary>
        /// 确定或附加MVVM中唯一对象
        /// </summary>
        public static void EnsureViewModel(object viewModel, object parentViewModel, object parameter = null) {
            ISupportParentViewModel parentSupport = viewModel as ISupportParentViewModel;
            // View models without parent support are left unchanged.
            if (parentSupport != null)
                parentSupport.ParentViewModel = parentViewModel;
            ISupportParameter parameterSupport = viewModel as ISupportParameter;
            // A null parameter leaves any existing Parameter in place instead of clearing it.
            if (parameterSupport != null && parameter != null)
                parameterSupport.Parameter = parameter;
        }        
    }
    #endregion
}
