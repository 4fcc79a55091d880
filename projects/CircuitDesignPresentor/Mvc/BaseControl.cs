// Written from its subclasses because no file of the tree holds it: the setting modules
// (006_/028_ PnlUserMgr, PnlSettingMgr, PnlPluginMgr, PnlLicenseMgr) and the part editors of
// CircuitDesignMain (PnlPartMgr, PnlPartStandardInfo, PnlWireStandardInfo, ucPartdata,
// ucRecentPartdata) derive from it, override the members below and call Data and BottomPanel.
// MainViewModel's ModuleActivator creates these modules, gives them Data and calls Init.
using System.Windows.Forms;
using CircuitDesignPresentor.Mvc.Helper;
using CircuitDesignPresentor.Mvc.ViewModel;
using DevExpress.XtraEditors;

namespace CircuitDesignPresentor.Mvc
{
    /// <summary>
    /// A module shown by a main module (an IMainModule host): it receives its data from the host's
    /// view model and puts its command buttons on the host's bottom button strip.
    /// </summary>
    public class BaseControl : XtraUserControl, ISupportViewModel
    {
        /// <summary>What the host hands the module, mostly the application (IApp).</summary>
        public object Data { get; set; }

        public object ViewModel { get; protected set; }

        /// <summary>
        /// The button strip of the host this module is shown in: the first BottomButtonPanel among
        /// the children of the module's containers, or null while the module has no parent.
        /// </summary>
        public BottomButtonPanel BottomPanel
        {
            get
            {
                for (Control c = Parent; c != null; c = c.Parent)
                    foreach (Control child in c.Controls)
                        if (child is BottomButtonPanel) return (BottomButtonPanel)child;
                return null;
            }
        }

        public virtual void ParentViewModelAttached() { }

        /// <summary>Called once Data is set; modules read their application from Data here.</summary>
        public virtual void Init() { }

        public virtual void SetViewModel() { }

        /// <summary>Called by the host when the module has been shown; modules set their buttons here.</summary>
        public virtual void OnTransitionCompleted() { }

        #region part editors

        /// <summary>The tree node id of the last field CheckInputData found wrong; GuideErrorLocation
        /// focuses that node and clears it (008 PnlPartStandardInfo, PnlWireStandardInfo).</summary>
        protected string customValue;

        /// <summary>True when the application (Data) holds no library record to edit: the part
        /// editors leave a command then ("no base data: return", PnlPartMgr and the standard-info
        /// panels).</summary>
        protected bool Exception()
        {
            var library = (Data as CircuitDesignPackage.Document.IApp)?.LibraryManager;
            return library == null || library.Data == null || library.Data.LibBase == null;
        }

        /// <summary>A new, empty list of the parts of the shown type that the part input panels keep
        /// for the linked-library popup and the duplicate check (008 PnlPartStandardInfo,
        /// PnlWireStandardInfo): Id (the primary key, for Rows.Find), then the CommonCol columns
        /// Obsolete, SerialNo and PartNo, in the order PnlPartStandardInfo adds its rows.</summary>
        protected System.Data.DataTable DataTable()
        {
            var table = new System.Data.DataTable();
            var id = table.Columns.Add("Id", typeof(string));
            table.Columns.Add(CircuitDesignPackage.Data.CommonCol.Obsolete, typeof(object));
            table.Columns.Add(CircuitDesignPackage.Data.CommonCol.SerialNo, typeof(string));
            table.Columns.Add(CircuitDesignPackage.Data.CommonCol.PartNo, typeof(string));
            table.PrimaryKey = new[] { id };
            return table;
        }

        public virtual void InitViewInfo() { }

        public virtual void InitLibraryInfo() { }

        public virtual void SetLibraryInfo() { }

        public virtual void SetFocus() { Focus(); }

        /// <summary>Reads the editor's fields into the data; false when they can't be read.</summary>
        public virtual bool SetDataFromUserInterface() { return true; }

        /// <summary>Checks the data read from the editor; false when it is not complete.</summary>
        public virtual bool CheckInputData() { return true; }

        /// <summary>Moves the cursor to the field CheckInputData found wrong.</summary>
        public virtual void GuideErrorLocation() { }

        /// <summary>Brings the data list (control) up to date after the action ("Save", "Del").</summary>
        public virtual void RealtimeUpdateData(string action, Control control) { }

        #endregion
    }
}
