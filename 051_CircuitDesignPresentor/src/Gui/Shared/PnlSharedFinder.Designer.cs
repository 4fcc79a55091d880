using System;
using System.ComponentModel;
// using Lemonade.CadSytemInterface; (no file declares this namespace)
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;
using CircuitDesignPackage;
using DevExpress.XtraTreeList;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Connectivity;
using DevExpress.Data;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Data;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.Gui.Shared
{
    [Localizable(true)]
    public class PnlSharedFinder : XtraUserControl
    {
        private readonly ICircuitDesign _design;
        #region <<Localizer

        private string _entId;
        private EntityType _cet;
        
        private Localization.MenuLocalizer _lcz;

        #endregion

        private DevExpress.XtraGrid.GridControl _gc;
        private DevExpress.XtraGrid.Views.Grid.GridView _gv;
        private System.ComponentModel.IContainer components = null;

        public PnlSharedFinder(ICircuitDesign design)
        {
            _design = design;
            _lcz = _design.App.Localizer;

            InitializeComponent();

            this._gv.MouseMove += gv_MouseMove;
            this._gv.MouseDown += gv_MouseDown;

        }

        public void SetDesignNameMap(string entityId, EntityType cet)
        {
            var dic = new Dictionary<string, string>();
            var shareConnMgr = _design.Project.ShareConnMgrFromMemory;

            var shareConn = shareConnMgr.Find<ShareConn>(entityId);

            if (shareConn == null) return;

            _entId = entityId;
            _cet = cet;
            
            foreach (var d in shareConn.UsedSchemCountPerDesignMap)
            {
                // 중복된 디자인은 추가하지 않음.
                if (dic.ContainsKey(d.Key)) continue; 

                var name = this._design.Project.DesignName(d.Key);

                dic.Add(d.Key, name);    
            }

            var dt = new DataTable();
            dt.Columns.Add(new DataColumn { Caption = "ID", ColumnName = "ID" });
            dt.Columns.Add(new DataColumn { Caption = _lcz.GetCaption(LocalizationPackage.MenuStrings.Product_Detail_Info), ColumnName = _lcz.GetCaption(LocalizationPackage.MenuStrings.Function_Name) });

            foreach (var kvp in dic)
            {
                var row = dt.NewRow();
                row[0] = kvp.Key;
                row[1] = kvp.Value;

                dt.Rows.Add(row);
            }

            _gc.DataSource = dt;

            _gv.Columns[0].Visible = false;
            _gv.Columns[1].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

            _gv.OptionsBehavior.Editable = false;
            _gv.BestFitColumns();
        }


        void gv_MouseMove(object sender, MouseEventArgs e)
        {
            var link = GetHitInfo(e.Location);
            
            if (string.IsNullOrEmpty(link))
            {
                this._gc.Cursor = Cursors.Default;
            }
            else
            {
                this._gc.Cursor = Cursors.Hand;
            }
        }

        void gv_MouseDown(object sender, MouseEventArgs e)
        {
            var link = GetHitInfo(e.Location);
            if (string.IsNullOrEmpty(link)) return;

            if (string.IsNullOrEmpty(_entId)) return;

            _design.App.ShowLinkData(link, new List<string> { _entId }, (int)_cet, false, false, false);
        }

        private string GetHitInfo(Point p)
        {
            GridHitInfo hi = _gv.CalcHitInfo(p);
            if (hi.InRowCell && hi.Column.FieldName.Equals(_lcz.GetCaption(LocalizationPackage.MenuStrings.Function_Name)))
            {
                int rowHandle = hi.RowHandle;
                return _gv.GetRowCellValue(rowHandle, "ID").ToString();
            }
            return null;
        }


        #region  Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlSharedFinder));
            this._gc = new DevExpress.XtraGrid.GridControl();
            this._gv = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this._gc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gv)).BeginInit();
            this.SuspendLayout();
            // 
            // _gc
            // 
            resources.ApplyResources(this._gc, "_gc");
            this._gc.MainView = this._gv;
            this._gc.Name = "_gc";
            this._gc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gv});
            // 
            // _gv
            // 
            this._gv.GridControl = this._gc;
            this._gv.Name = "_gv";
            this._gv.OptionsFind.ShowClearButton = false;
            this._gv.OptionsFind.ShowCloseButton = false;
            this._gv.OptionsFind.ShowFindButton = false;
            this._gv.OptionsView.ShowGroupPanel = false;
            // 
            // PnlSharedFinder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._gc);
            this.Name = "PnlSharedFinder";
            ((System.ComponentModel.ISupportInitialize)(this._gc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gv)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
