/*
 * Shows one module panel inside a container that fills the control, and a DevExpress POCO view
 * model decides which module that is. The constructor builds the controls first, then creates the
 * view model and attaches its handlers, and only then asks it to select a fixed interface type
 * together with the app object. Module controls the view model adds are parented into the
 * container, removed ones are detached, and a finished transition gives the control focus.
 * StartTransition and EndTransition run DevExpress transition animations over the container when
 * allowed and effective, while saving and restoring the layout do nothing.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevExpress.Utils;

using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Document.Helper; (no file declares this namespace)

// using PythonScriptSupport; (no file declares this namespace)
using ProjectSystem;
// using doSupport; (no file declares this namespace)
using CircuitDesignPresentor.Mvc;
using CircuitDesignPresentor.Mvc.ViewModel;

namespace CircuitDesignMain.Gui.Editor.Library.UC.CommunalUC
{
    public class ucPartdata : BaseControl, IMainModule, ISupportModuleLayout, ISupportTransitions
    {
        private DevExpress.Utils.Animation.TransitionManager transitionManager1;
        private DevExpress.XtraEditors.XtraUserControl menuContainer;
        AboveApp _app;
        private MainViewModel viewModel;
        /// <summary>
        /// Set to true in the constructor; while false, both transition methods return without
        /// animating.
        /// </summary>
        private bool allowTransition;
        /// <summary>
        /// Records the last argument passed to StartTransition, even when transitions are not
        /// allowed.
        /// </summary>
        private bool transitionEffective;

        /// <summary>
        /// Filled by SetInterfaceType and passed to the view model's SelectModule during InitUI.
        /// </summary>
        private InterfaceType _tag;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.transitionManager1 = new DevExpress.Utils.Animation.TransitionManager();
            this.menuContainer = new DevExpress.XtraEditors.XtraUserControl();
            this.SuspendLayout();
            // 
            // menuContainer
            // 
            this.menuContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuContainer.Location = new System.Drawing.Point(0, 0);
            this.menuContainer.Name = "menuContainer";
            this.menuContainer.Size = new System.Drawing.Size(1000, 700);
            this.menuContainer.TabIndex = 2;
            // 
            // ucPartdata
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.menuContainer);
            this.Name = "ucPartdata";
            this.Size = new System.Drawing.Size(1000, 700);
            this.ResumeLayout(false);

        }

        public ucPartdata(AboveApp app)
        {
            // Must run first, because the handlers and InitUI work with menuContainer.
            InitializeComponent();

            _app = app;

            this.allowTransition = true;
            this.transitionEffective = false;

            // The view model has to exist, with its handlers attached, before InitUI selects a
            // module.
            InitViewModel();
            InitUI();
        }
        private void InitViewModel()
        {
            // ViewModelSource.Create builds the DevExpress POCO proxy from the lambda and hands
            // this control to the view model.
            viewModel = DevExpress.Mvvm.POCO.ViewModelSource.Create(() => new MainViewModel(this));
            viewModel.ModuleAdded += new EventHandler(viewModel_ModuleAdded);
            viewModel.ModuleRemoved += new EventHandler(viewModel_ModuleRemoved);
            viewModel.ModuleTransitionCompleted += new EventHandler(viewModel_ModuleTransitionCompleted);
        }
        private void InitUI()
        {
            SetInterfaceType();

            viewModel.SelectModule(_tag, _app);
        }

        private void viewModel_ModuleAdded(object sender, EventArgs e)
        {
            Control control = sender as Control;
            // Setting Size to the container's ClientSize before parenting makes the module fit at
            // once, and Dock Fill keeps it sized afterwards.
            control.Dock = DockStyle.Fill;
            control.Size = menuContainer.ClientSize;
            control.Parent = menuContainer;
            control.BackColor = Color.Transparent;
            this.menuContainer.BackColor = Color.Transparent;
        }
        private void viewModel_ModuleRemoved(object sender, EventArgs e)
        {
            Control control = sender as Control;
            // Clearing Parent takes the control out of menuContainer.Controls without disposing
            // it.
            control.Parent = null;
        }
        private void viewModel_ModuleTransitionCompleted(object sender, EventArgs e)
        {
            Control control = sender as Control;
            control.Focus();
        }
        
        private void SetInterfaceType()
        {
            _tag = InterfaceType.ucRecentPartdata; // the library-item module: the part-data module of this folder (ucRecentPartdata), as the view model names it
        }
        #region Transitions
        public void StartTransition(bool effective)
        {
            this.transitionEffective = effective;
            
            if(!this.allowTransition) return;
            if(effective)
                this.transitionManager1.StartTransition(this.menuContainer);
        }
        public void EndTransition(bool effective)
        {
            
            // Ends only when the call is effective and transitions are allowed, mirroring the
            // condition in StartTransition.
            if(!effective || !this.allowTransition) return;
            this.transitionManager1.EndTransition();
        }
        #endregion
        #region Layouts

        /// <summary>
        /// Layout persistence is a no-op, and neither stream is read or written.
        /// </summary>
        public void SaveLayoutToStream(MemoryStream ms)
        {
        }
        public void RestoreLayoutFromStream(MemoryStream ms)
        {
        }

        #endregion




    }
}
