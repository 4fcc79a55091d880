// Written for this build: the library window's colour and manufacturer settings dialog, which no
// file of the tree holds. "Color" lists the colour codes, "Manufacturer" the manufacturers of the
// library database in an editable grid; Save writes every row back, Close returns Cancel (the
// window then reloads the wire colours).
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
using ProjectSystem;

namespace NewLibrary.Form
{
    public class FrmColorMfrSetting : XtraForm
    {
        private readonly GridControl _grid = new GridControl { Dock = DockStyle.Fill };
        private readonly string _dbName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.Library.ToString());

        public FrmColorMfrSetting(string kind, AboveApp app)
        {
            Text = kind;
            Size = new System.Drawing.Size(600, 450);
            var view = new GridView(_grid);
            _grid.MainView = view;
            view.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var close = new SimpleButton { Text = "Close", DialogResult = DialogResult.Cancel };
            var save = new SimpleButton { Text = "Save" };
            buttons.Controls.Add(close);
            buttons.Controls.Add(save);
            Controls.Add(_grid);
            Controls.Add(buttons);
            CancelButton = close;
            if (kind == "Color")
            {
                _grid.DataSource = new BindingList<ColorCodeElement>(NetObjGetter.FindDocuments<ColorCodeElement>(_dbName, CollectionNames.Color, null).Values.ToList());
                save.Click += (s, e) => SaveAll<ColorCodeElement>(view, CollectionNames.Color);
            }
            else
            {
                _grid.DataSource = new BindingList<Manufacturer>(NetObjGetter.FindDocuments<Manufacturer>(_dbName, CollectionNames.Manufacturer, null).Values.ToList());
                save.Click += (s, e) => SaveAll<Manufacturer>(view, CollectionNames.Manufacturer);
            }
        }

        private void SaveAll<T>(GridView view, CollectionNames collection) where T : class, MongoRepository.IEntity
        {
            view.PostEditor();
            view.UpdateCurrentRow();
            NetMessage msg = new NetMessage(AccessConfiguration.User);
            // A row added in the grid gets its id here (the records start with an empty one).
            foreach (T item in (BindingList<T>)_grid.DataSource) { if (string.IsNullOrEmpty(item.Id)) item.Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString(); NetObjAdder.AddSaveDoc(msg, _dbName, collection, item); }
            bool isOK = false;
            NetObjUtil.Send(msg, false, out isOK);
            XtraMessageBox.Show(isOK ? "Saved." : "Save failed.", Text);
        }
    }
}
