// Written for this build: the list of one kind of part that the library window's Terminal, Seal,
// ETC and Wire tabs show (no file of the tree holds those panels). It keeps the parts of one
// collection of the library database in a map, shows them in an editable grid, and saves, creates
// and deletes them the way DevicePanel does: one save or delete message, then the revision.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AccessConfigService;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NetDataAccess;
using NetDataPkg;
using NetDataPkg.NewLibData;
using NewLibrary.Helper;

namespace NewLibrary.Panel
{
    /// <summary>
    /// An editable grid over every document of one library collection, kept in Map by id and shown
    /// through a BindingList built from that map. RefreshData reloads both and hides the Id and
    /// RevisionId columns. The focused row sets CurrentId, and any cell edit sets Modified. Save,
    /// Create and Delete each send one NetMessage through Send and update Map and the list only
    /// when the send reports success. Create also records a creation revision, and Delete also
    /// removes the part's revision document.
    /// </summary>
    public class LibraryPartGrid<T> : GridControl where T : Part
    {
        private readonly string _dbName;
        private readonly CollectionNames _collection;
        private readonly string _kind;
        public readonly GridView View;
        /// <summary>
        /// RefreshData replaces this dictionary with a new one, so callers holding the old
        /// dictionary keep its old contents.
        /// </summary>
        public Dictionary<string, T> Map = new Dictionary<string, T>();
        public string CurrentId = "";
        public bool Modified;

        public LibraryPartGrid(string kind, CollectionNames collection)
        {
            _kind = kind;
            _collection = collection;
            _dbName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.Library.ToString());
            View = new GridView(this);
            MainView = View;
            Dock = DockStyle.Fill;
            View.OptionsView.ShowAutoFilterRow = true;
            // Rows that are not a T leave CurrentId unchanged when focused.
            View.FocusedRowChanged += (s, e) => { if (View.GetRow(e.FocusedRowHandle) is T p) CurrentId = p.Id; };
            View.CellValueChanged += (s, e) => Modified = true;
            RefreshData();
        }

        public void RefreshData()
        {
            // A null result becomes an empty map, so the grid shows no rows instead of failing.
            Map = NetObjGetter.FindDocuments<T>(_dbName, _collection, null) ?? new Dictionary<string, T>();
            // The list is built from a snapshot of Map's values; the two stay in step only where
            // Save, Create and Delete update both.
            DataSource = new BindingList<T>(Map.Values.ToList());
            // Defaults to the first entry in the dictionary's enumeration order, or to "" when the
            // map is empty.
            CurrentId = Map.Count != 0 ? Map.First().Key : "";
            if (View.Columns["Id"] != null) View.Columns["Id"].Visible = false;
            if (View.Columns["RevisionId"] != null) View.Columns["RevisionId"].Visible = false;
        }

        /// <summary>
        /// Builds one message for the current user, lets the caller add its requests, sends it and
        /// returns the success flag that NetObjUtil.Send reports.
        /// </summary>
        private bool Send(System.Action<NetMessage> add)
        {
            NetMessage msg = new NetMessage(AccessConfiguration.User);
            add(msg);
            bool isOK = false;
            NetObjUtil.Send(msg, false, out isOK);
            return isOK;
        }

        public void Save()
        {
            // The open cell editor is posted and the row committed first, so a value still being
            // typed becomes part of the saved object.
            View.PostEditor();
            View.UpdateCurrentRow();
            T part = View.GetFocusedRow() as T;
            if (part == null) return;
            if (XtraMessageBox.Show("Save selected " + _kind + "?", "Confirm operation", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            // If the send fails, nothing changes and Modified stays set.
            if (!Send(m => NetObjAdder.AddSaveDoc(m, _dbName, _collection, part))) return;
            // The list already holds this same object, so only Map is updated; Modified is cleared
            // even if other rows were edited as well.
            Map[part.Id] = part;
            Modified = false;
        }

        public void Create(T part)
        {
            // Creation asks for no confirmation; if the save fails, no revision is written and the
            // part is not added to the grid.
            if (!Send(m => NetObjAdder.AddSaveDoc(m, _dbName, _collection, part))) return;
            var dis = new List<DetailInfo>();
            // A null revision item is skipped, so TotalRevisionSave may receive an empty list.
            DetailInfo di = RevisionManager.RevisionItemCreate(_kind);
            if (di != null) dis.Add(di);
            RevisionManager.TotalRevisionSave(part, dis, _dbName, _collection);
            Map[part.Id] = part;
            var ds = (BindingList<T>)DataSource;
            ds.Add(part);
            // The list index is mapped to a row handle, so the new part gets focus even when
            // sorting or filtering shows rows in a different order.
            View.FocusedRowHandle = View.GetRowHandle(ds.IndexOf(part));
            CurrentId = part.Id;
        }

        public void Delete()
        {
            T part = View.GetFocusedRow() as T;
            if (part == null) return;
            if (XtraMessageBox.Show("Delete selected " + _kind + " ?", "Confirm operation", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            if (!Send(m =>
            {
                NetObjAdder.AddDeleteDoc(m, _dbName, _collection, part.Id);
                // Both deletions travel in one message, and the revision deletion is left out when
                // the part has no RevisionId.
                if (!string.IsNullOrEmpty(part.RevisionId)) NetObjAdder.AddDeleteDoc(m, _dbName, CollectionNames.Revision, part.RevisionId);
            })) return;
            ((BindingList<T>)DataSource).Remove(part);
            // The part leaves the list and Map only after a successful send.
            Map.Remove(part.Id);
        }

        /// <summary>
        /// Only switches editing off; nothing in this class switches it back on.
        /// </summary>
        public void ViewerMode() => View.OptionsBehavior.Editable = false;
    }
}
