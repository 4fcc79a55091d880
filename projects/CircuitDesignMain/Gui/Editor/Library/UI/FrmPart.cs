// Written from its callers because no file of the tree holds it: the part form the
// 008 library editor opens to insert or update one part (MainFormEvent.RowUpdate/RowPaste:
// new FrmPart(app), placed and shown over the editor; ucNew.GetForm finds it by the name "FrmPart").
// It is the main module MainViewModel names ("...Library.UI.FrmPart": its modules are in the .Mvc
// namespace) and shows PnlPartMgr, which saves the part and closes the form through
// LibraryManager.Gui.Customview. Layout in code.
using System;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignMain.Gui.Editor.Library.UI.Mvc;
using CircuitDesignPresentor.Mvc;
using CircuitDesignPresentor.Mvc.ViewModel;
using DevExpress.XtraEditors;
using ProjectSystem;

namespace CircuitDesignMain.Gui.Editor.Library.UI
{
    public class FrmPart : XtraForm, IMainModule
    {
        private readonly AboveApp _app;
        private readonly MainViewModel viewModel;
        private XtraUserControl menuContainer;

        public FrmPart(AboveApp app)
        {
            InitializeComponent();
            _app = app;
            _app.LibraryManager.Gui.Customview = this;

            viewModel = DevExpress.Mvvm.POCO.ViewModelSource.Create(() => new MainViewModel(this));
            viewModel.ModuleAdded += viewModel_ModuleAdded;
            viewModel.ModuleRemoved += (s, e) => { var c = s as Control; if (c != null) c.Parent = null; };
            viewModel.SelectModule(InterfaceType.PnlPartMgr, _app);
            // The manager shows the input panel of the part's type (PnlPartStandardInfo or PnlWireStandardInfo);
            // the form then fills that panel from the part, as the manager refreshes it after a paste (SetViewModel).
            var mgr = PartMgr;
            if (mgr == null) return;
            mgr.SetViewModel();
            var input = InputPanel(mgr);
            if (input != null) input.SetViewModel();
        }

        /// <summary>The input module the manager shows (the BaseControl inside it).</summary>
        private static BaseControl InputPanel(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                var found = c as BaseControl ?? InputPanel(c);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>The part manager shown in this form.</summary>
        public PnlPartMgr PartMgr
        {
            get { return viewModel.SelectedModule as PnlPartMgr; }
        }

        private void viewModel_ModuleAdded(object sender, EventArgs e)
        {
            var c = sender as Control;
            if (c == null) return;
            c.Dock = DockStyle.Fill;
            c.Parent = menuContainer;
        }

        private void FrmPart_FormClosed(object sender, FormClosedEventArgs e)
        {
            // As ui_CollectedPartdata does: no reference to a closed window stays behind.
            if (_app.LibraryManager.Gui.Customview == this) _app.LibraryManager.Gui.Customview = null;
        }

        public void StartTransition(bool effective) { }

        public void EndTransition(bool effective) { }

        private void InitializeComponent()
        {
            this.menuContainer = new XtraUserControl();
            this.SuspendLayout();
            this.menuContainer.Dock = DockStyle.Fill;
            this.menuContainer.Name = "menuContainer";
            this.ClientSize = new Size(1000, 720);
            this.Controls.Add(this.menuContainer);
            this.Name = "FrmPart";
            this.Text = "Part";
            this.StartPosition = FormStartPosition.Manual;
            this.FormClosed += new FormClosedEventHandler(this.FrmPart_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
