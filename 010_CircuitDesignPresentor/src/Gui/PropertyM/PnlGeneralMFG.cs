/*
 * Edits each wire's EndLen, SubMat and AddLen values for a circuit design in two tabbed grids that
 * sit above a CAD preview. Do stores the design, rebuilds both grids only when the design id
 * changes, and then focuses the end-length row of a single selected connector figure. Focusing a
 * row redraws the preview. The first grid shows the connector symbol with the wire's label ringed,
 * and the second shows the title figures plus the wire's path. Every edit goes through SaveECD_DB,
 * which writes changed values into the wire list, sends an update query to the data server and,
 * for end edits, refreshes the connector table figures.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lemonade;
using ZenbeNex;
using CircuitDesignPackage.Document;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPackage.Report;
using DevExpress.XtraGrid.Views.Base;
using CircuitDesignPresentor.DB.MessageProcesser;
using ZenbeNex.View;
using CircuitDesignPresentor.Helper;
using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using ZenbeNex.Action;
using Lemonade.Mathmatics;
using ZenbeNex.Kernel;
using CircuitDesignPresentor.Network;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    /// <summary>
    /// 
    /// END_LEN/ADD_LEN Editor
    /// 
    /// 편집된 값은 WIRELIST table에 넣는다.
    /// 
    /// </summary>

    public class PnlGeneralMFG : DevExpress.XtraEditors.XtraUserControl , IPropertyPnl
    {
        private GridControl gridControl1;
        private GridView gridView1;

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private ZenbeNex.CadControl cadControl_propertyCad;

        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private GridControl gridControl2;
        private GridView gridView2;
        /// <summary>
        /// Design last passed to Do. It stays null until then, and the event paths that use it
        /// return early while it is null.
        /// </summary>
        private ICircuitDesign _design = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 현 PC에서 선택된 커넥터 
        /// </summary>
        private string _selConnector = string.Empty;

        /// <summary>
        /// Disposes only the designer container. The grids and the CAD control are child controls,
        /// so base.Dispose releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds a vertical split. The tab control holding both grids is on top and the CAD
        /// preview is below. Panel2 is fixed, so resizing the control changes the grid area, not
        /// the preview height. Both grids use cell selection and hide the group panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.cadControl_propertyCad = new ZenbeNex.CadControl();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(403, 322);
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 7);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(74, 14);
            this.labelControl1.TabIndex = 9;
            this.labelControl1.Text = "Detail Setting";
            // 
            // cadControl_propertyCad
            // 
            this.cadControl_propertyCad.ApplySkipBlocksWhileCameraControlled = false;
            this.cadControl_propertyCad.BackColor = System.Drawing.Color.Black;
            this.cadControl_propertyCad.CanDrawHitTestBitmap = true;
            this.cadControl_propertyCad.CrossHairColor = System.Drawing.Color.WhiteSmoke;
            this.cadControl_propertyCad.CrossHairStyle = ZenbeNex.CrossHairStyle.Full;
            this.cadControl_propertyCad.CursorShown = true;
            this.cadControl_propertyCad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cadControl_propertyCad.Id = null;
            this.cadControl_propertyCad.Location = new System.Drawing.Point(0, 0);
            this.cadControl_propertyCad.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.cadControl_propertyCad.Name = "cadControl_propertyCad";
            this.cadControl_propertyCad.ShowGravitySnapbox = false;
            this.cadControl_propertyCad.Size = new System.Drawing.Size(409, 236);
            this.cadControl_propertyCad.SizeControlTriggered = false;
            this.cadControl_propertyCad.SurfaceColor = System.Drawing.Color.Black;
            this.cadControl_propertyCad.TabIndex = 10;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(3, 27);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.xtraTabControl1);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.cadControl_propertyCad);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(413, 596);
            this.splitContainerControl1.SplitterPosition = 236;
            this.splitContainerControl1.TabIndex = 11;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(409, 351);
            this.xtraTabControl1.TabIndex = 8;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.gridControl1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(403, 322);
            this.xtraTabPage1.Text = "EndLen / SubMat";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.gridControl2);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(403, 322);
            this.xtraTabPage2.Text = "AddLen";
            // 
            // gridControl2
            // 
            this.gridControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl2.Location = new System.Drawing.Point(0, 0);
            this.gridControl2.MainView = this.gridView2;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.Size = new System.Drawing.Size(403, 322);
            this.gridControl2.TabIndex = 2;
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridControl2;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridView2.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridView2.OptionsView.ColumnAutoWidth = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            // 
            // PnlGeneralMFG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.labelControl1);
            this.Name = "PnlMFGGeneral";
            this.Size = new System.Drawing.Size(419, 626);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Both grids get the same three hooks: focus redraws the preview, a value change saves,
        /// and a click opens a menu or dialog. A tab switch empties _selConnector, so the next
        /// focused row in the first grid zooms the preview out to the whole drawing.
        /// </summary>
        public PnlGeneralMFG()
        {
            InitializeComponent();
           
            gridView1.FocusedRowChanged += new FocusedRowChangedEventHandler(GridView1_FocusedRowChanged);
            gridView1.CellValueChanged += new CellValueChangedEventHandler(GridView1_CellValueChanged);
            gridControl1.MouseClick += new MouseEventHandler(GridControl1_MouseClick);

            gridView2.FocusedRowChanged += new FocusedRowChangedEventHandler(GridView2_FocusedRowChanged);
            gridView2.CellValueChanged += new CellValueChangedEventHandler(GridView2_CellValueChanged);
            gridControl2.MouseClick += new MouseEventHandler(GridControl2_MouseClick);

            xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(XtraTabControl1_SelectedPageChanged);
        }

        #region IPropertyPnl 멤버

        /// <summary>
        /// Returns false only for a null design and true otherwise. Passing the same design again
        /// keeps the current grid rows and only re-runs the selection sync, so two calls with one
        /// design rebuild the grids once.
        /// </summary>
        public bool Do(CircuitDesignPackage.Document.ICircuitDesign design, System.Collections.Generic.Dictionary<string, ZenbeNex.IFigure> figures)
        {
            if (design == null) return false;

            string preID = string.Empty;
            // Captured before _design is overwritten, so the id comparison below can tell whether
            // a different design has arrived.
            if (_design != null) preID = _design.Id;

            // Must be set before the grids are rebound, whose focused-row change previews from
            // _design, and before SelectGridRow, which reads _design.CDocument.
            _design = design;

            // The comparison is by Id only. A different design object that carries the same id
            // does not rebuild the grids.
            if (preID != design.Id) SetGridControlData(design);

            //선택된 Figure는 Grid를 선택한다.
            SelectGridRow(figures.Values.ToList());

            return true;
        }

        /// <summary>
        /// Does nothing. Grid contents stay until Do receives a design with another id.
        /// </summary>
        public void Clear()
        {
        }

        /// <summary>
        /// Always false. Edits are written as they are made, through SaveECD_DB from the cell and
        /// dialog handlers, so nothing is held back for Save.
        /// </summary>
        public bool IsChanged()
        {
            return false;
        }

        public void Save()
        {

        }

        #endregion


        #region "Grid"

        /// <summary>
        /// 
        /// END_LEN/ADD_LEN DataSet Set
        /// 
        /// </summary>
        /// <param name="design"></param>
        private void SetGridControlData(ICircuitDesign design)
        {
            // Leaves both grids bound to their previous lists.
            if (design == null) return;

            IEnumerable<MFGWireData> wires = ReportQueries.FindWireList<MFGWireData>(design);
            IEnumerable<MFGConnectorData> connectors = ReportQueries.FindConnectorList<MFGConnectorData>(design);

            MFGHelper.SetJointConnectorList(wires.ToList(), connectors.ToList());

            //1. Endlen Data
            List<EndLengthData> endDatas = new List<EndLengthData>();

            //2. Addlen Data
            List<AddLengthData> addDatas = new List<AddLengthData>();

            
            EndLengthData _data;
                
            // Each wire yields one end row for each end that has a non-empty connector, so it
            // yields zero to two rows, plus exactly one add-length row. For example, wire W1 from
            // C1 pin 3 to C2 pin 5 gives end rows (W1, C1, 3) and (W1, C2, 5) and one add row (W1,
            // C1, C2).
            foreach (MFGWireData _wire in wires)
            {
                // The from end pairs FROM_CONNECTOR with PIN_ID1 and the F_ fields, and the to end
                // pairs TO_CONNECTOR with PIN_ID2 and the T_ fields. SaveECD_DB matches edits back
                // using the same pairing.
                if (!string.IsNullOrEmpty(_wire.FROM_CONNECTOR))
                {
                    _data = new EndLengthData();
                    _data.Wire = _wire.WIRE;
                    _data.Connector = _wire.FROM_CONNECTOR;
                    _data.Pin = _wire.PIN_ID1;
                    _data.EndLen = _wire.F_adj;
                    _data.SubMat = _wire.F_submat;
                    endDatas.Add(_data);
                }

                if (!string.IsNullOrEmpty(_wire.TO_CONNECTOR))
                {
                    _data = new EndLengthData();
                    _data.Wire = _wire.WIRE;
                    _data.Connector = _wire.TO_CONNECTOR;
                    _data.Pin = _wire.PIN_ID2;
                    _data.EndLen = _wire.T_adj;
                    _data.SubMat = _wire.T_submat;
                    endDatas.Add(_data);
                }

                // Added even when both connectors are empty. Case is left unset here and assigned
                // by the grouping loop below.
                addDatas.Add(new AddLengthData()
                    {
                        Wire = _wire.WIRE,
                        F_Conn = _wire.FROM_CONNECTOR,
                        T_Conn = _wire.TO_CONNECTOR,
                        AddLen = _wire.AddLen
                    });
            }

            // Orders the rows by connector name, then by pin. Connector is never null here because
            // rows are only made for non-empty connectors.
            endDatas.Sort((p1, p2) =>
            {
                if (p1.Connector != p2.Connector)
                {
                    return p1.Connector.CompareTo(p2.Connector);
                }
                else
                {
                    try
                    {
                        // Numeric pins order by value, so pin "9" comes before "10" on the same
                        // connector.
                        return Convert.ToInt32(p1.Pin).CompareTo(Convert.ToInt32(p2.Pin));
                    }
                    catch
                    {
                        // If either pin fails to convert, for example "A1" against "9", the two
                        // pins are compared as strings instead.
                        return p1.Pin.CompareTo(p2.Pin);
                    }
                }
            });

            // Bound as a plain List, which lets SelectGridRow cast DataSource back to
            // List<EndLengthData>. The columns come from the row type, and BestFitColumns sizes
            // them to the loaded text.
            gridControl1.DataSource = endDatas;
            gridView1.BestFitColumns();

            // EndLen is the only column that can be typed into. Every other column is read-only.
            for (int i = 0; i < gridView1.Columns.Count; i++)
            {
                gridView1.Columns[i].AppearanceCell.TextOptions.HAlignment
                  = DevExpress.Utils.HorzAlignment.Center;

                if (gridView1.Columns[i].FieldName == "EndLen")
                {
                    gridView1.Columns[i].OptionsColumn.AllowEdit = true;
                }
                else if (gridView1.Columns[i].FieldName == "SubMat")
                {
                    // Read-only but not greyed. Its value changes through the dialog that
                    // LibraryConnectionPopUp opens when this column is clicked.
                    gridView1.Columns[i].OptionsColumn.AllowEdit = false;
                }
                else
                {
                    gridView1.Columns[i].OptionsColumn.AllowEdit = false;
                    gridView1.Columns[i].AppearanceCell.BackColor = Color.LightGray;
                }
            }

            //추가길이 List를 추가하기 전에 Case를 넣어보자.
            int count = 0;

            string number ;

            // Gives every connector pair a three-digit case number in order of first appearance,
            // treating the pair as unordered. For example, rows (C1,C2), (C3,C4), (C2,C1) get 001,
            // 002, 001.
            for (int i = 0; i < addDatas.Count(); i++)
            {
                // A row already tagged by an earlier group is skipped, so count only advances once
                // per new pair.
                if (!string.IsNullOrEmpty(addDatas[i].Case))
                {
                    continue;
                }

                count++;
                number = count.ToString();
                // Pads to three digits: 7 becomes "007" and 42 becomes "042". A value of 1000 or
                // more is left unpadded.
                if ((number).Length == 1) number = "00" + number;
                else if (number.Length == 2) number = "0" + number;

                addDatas[i].Case = number;

                // Only rows after i can join its group, because earlier untagged rows would
                // already have started their own group.
                for (int j = i + 1; j < addDatas.Count(); j++)
                {
                    if (!string.IsNullOrEmpty(addDatas[j].Case)) { continue; }
                    else
                    {
                        // && binds tighter than ||, so a row matches when its ends are equal in
                        // the same direction or swapped.
                        if (addDatas[j].F_Conn == addDatas[i].F_Conn && addDatas[j].T_Conn == addDatas[i].T_Conn
                           || addDatas[j].F_Conn == addDatas[i].T_Conn && addDatas[j].T_Conn == addDatas[i].F_Conn)
                        {
                            addDatas[j].Case = addDatas[i].Case;
                        }
                    }
                }
            }

            // Bound after the case numbers are filled in, so the Case column shows them
            // immediately.
            gridControl2.DataSource = addDatas;
            gridView2.BestFitColumns();


            for (int i = 0; i < gridView2.Columns.Count; i++)
            {
                gridView2.Columns[i].AppearanceCell.TextOptions.HAlignment
                 = DevExpress.Utils.HorzAlignment.Center;

                // Only AddLen can be edited. Wire, both connectors and Case are read-only and
                // greyed.
                if (gridView2.Columns[i].FieldName == "AddLen")
                {
                    gridView2.Columns[i].OptionsColumn.AllowEdit = true;
                }
                else
                {
                    gridView2.Columns[i].OptionsColumn.AllowEdit = false;
                    gridView2.Columns[i].AppearanceCell.BackColor = Color.LightGray;
                }
            }
        }

        /// <summary>
        /// 
        /// DB에 END_LEN, ADD_LEN 을 추가한다.
        /// 
        /// 1. WIRELIST DB에 End_len, SubMat 을 추가
        /// 
        /// 2. WIRELIST DB에 ADD_LEN 을 추가
        /// 
        /// </summary>
        /// <param name="endData"></param>
        /// <param name="addData"></param>
        /// <returns></returns>
        private bool SaveECD_DB(EndLengthData endData, AddLengthData addData)
        {
            // Without a design there is no wire list to update.
            if (_design == null) return false;

            // Set only when an incoming value differs from the stored one. It gates both the local
            // update and the server request.
            bool isChanged = false;

            //wirelist DB에서 Wire를 Search한다.
            IEnumerable<MFGWireData> wires = ReportQueries.FindWireList<MFGWireData>(_design);

            // 정보 변경시 
            if (endData != null)
            {
                // End edits are matched by connector plus pin, not by wire name.
                foreach (MFGWireData _wire in wires)
                {
                    // When an end matches and differs, it is updated and the search stops. When a
                    // matching end already holds the same values, it is passed over and the search
                    // goes on.
                    if (endData.Connector == _wire.FROM_CONNECTOR && endData.Pin == _wire.PIN_ID1)
                    {
                        //변경된것이 있다면
                        if (_wire.F_adj != endData.EndLen || _wire.F_submat != endData.SubMat)
                        {
                            _wire.F_adj = endData.EndLen;
                            _wire.F_submat = endData.SubMat;

                            isChanged = true;
                            break;
                        }
                    }

                    // The same test runs against the to end. A wire whose from end matched without
                    // a change can still be updated here.
                    if (endData.Connector == _wire.TO_CONNECTOR && endData.Pin == _wire.PIN_ID2)
                    {
                        //변경된것이 있다면
                        if (_wire.T_adj != endData.EndLen || _wire.T_submat != endData.SubMat)
                        {
                            _wire.T_adj = endData.EndLen;
                            _wire.T_submat = endData.SubMat;
                            isChanged = true;
                            break;
                        }
                    }
                }

            }


            //정보 변경시
            if (addData != null)
            {

                // Add-length edits are matched by wire name, and every wire carrying that name
                // takes the new value.
                foreach (MFGWireData _wire in wires)
                {

                    // Wires without a name are skipped, so they are never matched.
                    if (string.IsNullOrEmpty(_wire.WIRE))
                    {
                        continue;
                    }
                    else
                    {
                        if (addData.Wire != _wire.WIRE)
                        {
                            continue;
                        }
                        else
                        {
                            if (_wire.AddLen != addData.AddLen)
                            {
                                _wire.AddLen = addData.AddLen;
                                isChanged = true;
                            }
                        }
                    }
                }
            }

            // Nothing is written or sent when no value differs, for example when the same EndLen
            // is entered again.
            if (!isChanged) return false;

            // The wait cursor covers the local update and the blocking server round trip, and is
            // reset just before returning.
            Cursor.Current = Cursors.WaitCursor;

            //WireListDB 업데이트
            _design.CDocument.WireListMgr.Update(wires);

            //데이터서버에 서버 갱신을 요청
            string currModule = AccessConfigService.AccessConfiguration.ActiveModule;
            // The message carries the configured user and active module.
            NetDataAccess.NetMessage netMessage = new NetDataAccess.NetMessage(AccessConfigService.AccessConfiguration.User, currModule);
            NetDataAccess.NetQuery query = NetDataAccess.NetQuery.UpdateQuery();
            Design document = _design.CDocument;

            // Queues the wire list manager's data as an update of the wire list table in the query
            // sent below.
            NetObjAdder.AddUpdate<ReportManager>(document.WireListMgr, NetDataPkg.Tables.WireLilst, query);

            netMessage.Queries.Add(query);
            MessageSender messageSender = new MessageSender(netMessage);
            // Sends the message and waits for the reply.
            NetDataAccess.NetMessage recvMessage = messageSender.Send(true);

            bool ret = NetObjBool.ProperMsg(recvMessage, true);


            //끝단길이 업데이트와 Add Length의 차이점
            //끝단길이가 Change 된 부분을 Update
            if (endData != null)
                MFGHelper.ChangeConnTableFigures(_design.App, new List<string>() { endData.Connector }, false, true, true, true);

            Cursor.Current = Cursors.Default;
            // Reports true whenever a local value changed. All three callers ignore the result.
            return true;
        }

        #region "Event"

        /// <summary>
        /// 
        /// Tab 변경시 선택된 커넥터를 초기화한다.
        /// 
        /// 2015.03.24
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void XtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Emptying it makes the next connector seen in the first grid count as new, so that
            // focus change zooms the preview to the whole drawing.
            _selConnector = string.Empty;
        }


        /// <summary>
        /// Works on the focused row rather than on e's row handle, so it relies on the edited cell
        /// being in the focused row.
        /// </summary>
        void GridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            GridView view = sender as GridView;

            object obj = gridView1.GetFocusedRow();

            if (obj == null) return;

            EndLengthData data = obj as EndLengthData;

            if (data == null) return;

            //숫자로 변할수 있는지 체크해보자.
            if(MFGHelper.StringToDouble(data.EndLen)==0)  data.EndLen = string.Empty;

            // By this point an EndLen for which StringToDouble returns 0 has been replaced by an
            // empty string, and the empty value is what gets saved.
            SaveECD_DB(data, null);
        }

        #endregion

        /// <summary>
        /// 
        /// 현 Selet된 Figure의 Connector(Figure)에 해당하는 Grid Row를 선택한다.
        /// 
        /// 2014.11.27
        /// 
        /// 만약 연결선 및 관련도 기능이 차량턴이는 유저가 Circuit도를 보고 Grid를 보는일이 많아서,
        /// 
        /// MFG Report에도 동작하여 편의성을 높이도록 한다.
        /// 
        /// </summary>
        /// <param name="figures"></param>
        private void SelectGridRow(List<IFigure> figures)
        {
            // Acts only when exactly one figure is selected and its Category is -8000. Other
            // selections leave the grid focus unchanged.
            if (figures == null) return;
            if (figures.Count != 1) return;
            if (figures[0].Category != -8000) return;


            // The figure's UniqueName is the key into the entity manager, and the entity's Name is
            // compared with the Connector column.
            EntityPack entity = _design.CDocument.EntityMgr.Entities[figures[0].UniqueName] as EntityPack;

            List<EndLengthData> targetDatas = gridControl1.DataSource as List<EndLengthData>;
            if (targetDatas == null) return;

            // Rows are sorted by connector and then pin, so the first match is the connector's
            // lowest pin. For connector C5 with pins 1, 2 and 10, the pin 1 row is focused.
            // Changing the focus also fires GridView1_FocusedRowChanged, which redraws the
            // preview.
            for (int i = 0; i < targetDatas.Count; i++)
            {
                if (targetDatas[i].Connector != entity.Name) continue;
                else
                {
                    gridView1.FocusedRowHandle = i;
                    gridView1.SelectRow(i);
                    break;
                }
            }
        }

        /// <summary>
        /// 
        /// Connector GridControl Mouse Click - RightClick Menu Click  - 커넥터 도면 및 정보  Event
        /// 
        /// 2015.03.23
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridControl1_MouseClick(object sender, MouseEventArgs e)
        {
            if (_design == null) return;

            // A right click opens a one-item menu at the click point. Any other button goes to the
            // SubMat dialog, which does nothing unless the focused column is SubMat.
            if (e.Button == MouseButtons.Right)
            {
                DevExpress.Utils.Menu.DXPopupMenu popMenu = new DevExpress.Utils.Menu.DXPopupMenu();
                popMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("커넥터 찾기", this.MenuClick_ConnView)
                {
                    Enabled = true
                });

                DevExpress.Utils.Menu.MenuManagerHelper.ShowMenu(popMenu, null, null, this.gridControl1, e.Location);
            }
            else
            {
                LibraryConnectionPopUp();
            }
        }

        /// <summary>
        /// Looks up the connector's schematic object by name, then looks for its figure in the
        /// MFG_SCHM layer by the schematic object's Id. Then it zooms the main design view, not the
        /// preview, onto that figure with factor 4.0.
        /// </summary>
        private void MenuClick_ConnView(object sender, EventArgs e)
        {
            if (_design == null) return;

            EndLengthData connData = GetConnRowData();
            if (connData == null) return;

            SchmConn conYSchm = MFGHelper.GetConnectorSchmByConnectorName(_design, connData.Connector, "");

            // Only a missing schematic object shows a message. A missing figure returns silently.
            if (conYSchm == null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("커넥터가 없습니다.");
                return;
            }

            ILayer mfgSchm = AppHelper.GetLayer(_design, MfgLayerCategory.MFG_SCHM);     // 커넥터 Schm
            IFigure cFig = mfgSchm.FindFigure(conYSchm.Id);
            if (cFig == null) return;

            ZoomToFiguresAction action = new ZoomToFiguresAction(
                _design.Presentor.View, new List<IFigure>() { cFig }, 4.0d);
            action.Run();
        }



        /// <summary>
        /// Reads whichever view currently has focus in the first grid and returns its focused row,
        /// or null when that row is not an EndLengthData.
        /// </summary>
        private EndLengthData GetConnRowData()
        {
            ColumnView _view = (ColumnView)gridControl1.FocusedView;

            EndLengthData connData = _view.GetFocusedRow() as EndLengthData;

            if (connData == null) return null;

            return connData;
        }


        /// <summary>
        /// 
        /// Wire FocusedRow가  Change 될때 일어나는 이벤트 처리
        /// 
        /// 2015.03.23
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Redraws the preview for the focused end row. It rebuilds the connector symbol, rings
            // the row's wire label, and zooms out only when the connector has changed.
            if (_design == null) return;

            GridView view = sender as GridView;

            object obj = gridView1.GetFocusedRow();

            if (obj == null) return;

            EndLengthData data = obj as EndLengthData;

            if (data == null) return;

           
            //Connector가 Change된 경우에만 전체 도면 영역으로 Zoom 한다.
            bool isZoomToSelectArea = true;

            // Moving from C1 pin 2 to C1 pin 3 keeps the current zoom. Moving to C2 pin 1 sets the
            // flag to false, so the preview is zoomed to its whole drawing at the end.
            if (_selConnector != data.Connector) isZoomToSelectArea = false;


            // Figure Change
            FigureChange_gricontrol1(data);

            // Stored after the comparison above, so the next focus change compares against this
            // row's connector.
            _selConnector = data.Connector;


            //////////////커넥터 도면대 에 Wire 도면 원하이라이트.. 하자//////////
           

            if(!string.IsNullOrEmpty(data.Wire))
            {
                // Looks for the first ellipse tagged "SelectCircuit" and deletes it, so at most
                // one ring is on screen.
                IFigure highLightFigure = null;
                foreach(IFigure figu in cadControl_propertyCad.FigureContainer.AllFigures)
                {
                    if(figu.Tag==null)
                        continue;

                    EllipseFigure fig = figu as EllipseFigure;
                    if(fig == null)
                        continue;

                    if(fig.Tag.ToString() != "SelectCircuit")
                        continue;

                    highLightFigure = figu;
                    break;
                }

                 if(highLightFigure !=null)
                    cadControl_propertyCad.FigureContainer.DeleteFigure(highLightFigure);


                 IFigure addFigure = null;

                 // Searches each compound figure in the preview for a text figure matching the
                 // wire name. Only the first hit is ringed, and the loop then stops.
                 foreach(IFigure figu in cadControl_propertyCad.FigureContainer.AllFigures)
                 {
                     CompoundFigure comFigure = figu as CompoundFigure;
                     if(comFigure == null)
                         continue;

                     List<IFigure> textFigures = new List<IFigure>();

                     MFGHelper.GetCircuitTextFigure_Recusive(textFigures, figu , new List<string>(){data.Wire});

                     if(textFigures.Count == 0)
                         continue;

                     TextFigure textfigure = textFigures[0] as TextFigure;
                     if(textfigure == null)
                         continue;



                    // The values passed are 1.5 times the label box's half width and half height.
                    // A 20 by 6 box gives 15 and 4.5, centred on the label.
                    double width = textfigure.VisibleBox.HalfWidth*1.5;
                    double height = textfigure.VisibleBox.HalfHeight*1.5;

                    EllipseFigure figure = new EllipseFigure(
                        textfigure.VisibleBox.CenterX,
                        textfigure.VisibleBox.CenterY,
                        width,
                        height

                     );
                       
                    figure.StrokeThickness = 5;
                    figure.StrokeColor = Color.FromArgb(200, Color.Lime);;

                    // This tag is what the deletion step above looks for on the next focus change.
                    figure.Tag = "SelectCircuit";
                    addFigure = figure;

                    break;
                }

                 if (addFigure != null) cadControl_propertyCad.FigureContainer.AddFigure(addFigure);
              }

            // Renders after the figures change. ZoomDocumentArea follows only when the connector
            // differs from the previous row's.
            cadControl_propertyCad.View.RenderAll(true);

            if (!isZoomToSelectArea) cadControl_propertyCad.ZoomDocumentArea();

        }


        /// <summary>
        /// 
        /// Figure Change gri
        /// 
        /// 2015.03.24
        /// 
        /// </summary>
        /// <param name="data"></param>
        private void FigureChange_gricontrol1(EndLengthData data)
        {
            // Takes the connector row from MFGGuiHelper.Tree_GC_Conn whose LocationName equals the
            // row's connector. With no match, connData stays unset. The info also carries every
            // wire in the design.
            CreateConnectorInfo _info = new CreateConnectorInfo();

            BindingList<ConnectorDataGrid> connList =
                MFGGuiHelper.Tree_GC_Conn.DataSource as BindingList<ConnectorDataGrid>;
            foreach (ConnectorDataGrid conlist in connList)
            {
                if (conlist.LocationName == data.Connector)
                {
                    _info.connData = conlist;
                    break;
                }
            }

            // 전체 Wire 정보
            _info.WireDatas = ReportQueries.FindWireList<MFGWireData>(_design).ToList();

            WireColorViewer wireColorViewer = new WireColorViewer(_design, MFGMemCachedLib.LibColor);

            CompoundFigure compoundFigure = wireColorViewer.CreateConnectorSymbol(_info, _design.Presentor.View.ViewHandler);

            // The preview is emptied before the new symbol is added, which also removes any
            // earlier ring or wire-path figures.
            cadControl_propertyCad.FigureContainer.Clear();

          

            // With no symbol, a placeholder text is shown instead. It reads "It's a joint wire."
            // when MFGHelper says the connector is a joint wire, and "Library not found."
            // otherwise.
            if (compoundFigure == null)
            {
                string text = "Library not found.";
                if (MFGHelper.IsJointWireByConnName(_design, data.Connector)) text = "It's a joint wire.";

                // 텍스트 넣어주자. 
                TextFigure textfigure = new TextFigure(text, new PointD(0.0, 0.0), 10);
                textfigure.FillColor = Color.White;
                // Bound boxes are set on the text first, so that SetBoundBoxes on the wrapping
                // compound figure has an extent to use.
                FigureItemUtil.SetTextBoundBoxes(textfigure, _design.Presentor.View.ViewHandler as ViewHandler);

                compoundFigure = new CompoundFigure(new List<IFigure>() { textfigure });
                compoundFigure.SetBoundBoxes();
            }

            cadControl_propertyCad.FigureContainer.AddFigure(compoundFigure);
        }

        /// <summary>
        /// Opens the SubMat dialog only when the focused cell is in the SubMat column. It passes
        /// the row's connector, wire and current SubMat.
        /// </summary>
        private void LibraryConnectionPopUp()
        {
            if (_design == null) return;

            object obj = gridView1.GetFocusedRow();

            if (obj == null) return;

            EndLengthData data = obj as EndLengthData;

            if (data == null) return;

            if (gridView1.FocusedColumn.FieldName != "SubMat") return;

            MFG.Component.FrmAddCircuitSubMat frm = new MFG.Component.FrmAddCircuitSubMat(data.Connector, data.Wire, data.SubMat);
            // Cancel, or OK with an unchanged result, leaves the row and the database untouched.
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                if (data.SubMat != frm._result)
                {
                    data.SubMat = frm._result;
                    // Columns are refit because the new SubMat text may be longer. The row is then
                    // saved through the end-length path.
                    gridView1.BestFitColumns();
                    SaveECD_DB(data, null);
                }
            }


        }


        /// <summary>
        /// 
        /// gridView2 Event
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void GridView2_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Same flow as the first grid's handler. It uses the focused row, blanks an AddLen for
            // which StringToDouble returns 0, and saves.
            GridView view = sender as GridView;
            object obj = gridView2.GetFocusedRow();

            if (obj == null) return;

            AddLengthData data = obj as AddLengthData;

            if (data == null) return;

            if(MFGHelper.StringToDouble(data.AddLen)==0)  data.AddLen = string.Empty;


            // Passing null for endData runs only the wire-name match in SaveECD_DB and skips the
            // connector figure refresh.
            SaveECD_DB(null, data);
        }

        /// <summary>
        /// 
        /// Addlength GridControl MouseClick  Event
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void GridControl2_MouseClick(object sender, MouseEventArgs e)
        {

            // Only a right click acts, opening a one-item menu at the click point. Other buttons
            // do nothing in this grid.
            if (_design == null) return;

            if (e.Button == MouseButtons.Right)
            {
                DevExpress.Utils.Menu.DXPopupMenu popMenu = new DevExpress.Utils.Menu.DXPopupMenu();
                popMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("회로경로 보기", this.MenuClick_WirePath)
                {
                    Enabled = true
                });

                DevExpress.Utils.Menu.MenuManagerHelper.ShowMenu(popMenu, null, null, this.gridControl2, e.Location);
            }
        }


        /// <summary>
        /// Hands the focused row's wire name to MFGHelper.ViewWirePath.
        /// </summary>
        private void MenuClick_WirePath(object sender, EventArgs e)
        {
            if (_design == null) return;

            AddLengthData wireData = GetAddLenRowData();

            if (wireData == null) return;


            MFGHelper.ViewWirePath(_design, wireData.Wire);
        }

        /// <summary>
        /// Mirrors GetConnRowData for the second grid.
        /// </summary>
        private AddLengthData GetAddLenRowData()
        {
            ColumnView _view = (ColumnView)gridControl2.FocusedView;
            AddLengthData addData = _view.GetFocusedRow() as AddLengthData;

            if (addData == null) return null;

            return addData;
        }



        /// <summary>
        /// 
        /// Wire FocusedRow가  Change 될때 일어나는 이벤트 처리
        /// 
        /// 2015.03.24
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView2_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Unlike the first grid, every focus change here zooms the preview out to the whole
            // drawing.
            if (_design == null) return;

            GridView view = sender as GridView;

            object obj = gridView2.GetFocusedRow();
            if (obj == null) return;

            AddLengthData data = obj as AddLengthData;
            if (data == null) return;

            FigureChange_gricontrol2(data);

            cadControl_propertyCad.View.RenderAll(true);

            cadControl_propertyCad.ZoomDocumentArea();
            
        }

        /// <summary>
        /// 
        /// Addlength Figure chnage event
        /// 
        /// </summary>
        /// <param name="data"></param>
        private void FigureChange_gricontrol2(AddLengthData data)
        {
            // The preview is cleared first. It stays empty when the MFG_TITLE layer is missing,
            // and holds only the title copies when no wire path comes back.
            if (_design == null || data == null) return;

            cadControl_propertyCad.FigureContainer.Clear();

            ILayer schmTitle = AppHelper.GetLayer(_design, MfgLayerCategory.MFG_TITLE);     // 와이어 title
            if (schmTitle == null) return;

            // Each title figure is added as a Copy() with a white stroke.
            foreach (IFigure copyfig in schmTitle.Figures)
            {
                IFigure figure = copyfig;
                if (figure == null)
                    continue;



                IFigure nFigure = figure.Copy();

                nFigure.StrokeColor = Color.White;
                cadControl_propertyCad.FigureContainer.AddFigure(nFigure);
            }

            // Only the first list of the returned triple is drawn. Its figures are copied with a
            // red stroke of alpha 150 and thickness 5.
            Triple<List<IFigure>, List<IFigure>, List<IFigure>> _result = MFGHelper.GetWirePath(_design, data.Wire);

            if (_result == null) return;
            if (_result.FirstItem == null) return;

            foreach (IFigure figure in _result.FirstItem)
            {

                IFigure nFigure = figure.Copy();
                nFigure.StrokeColor = Color.FromArgb(150, Color.Red);
                nFigure.StrokeThickness = 5;

                cadControl_propertyCad.FigureContainer.AddFigure(nFigure);
            }

           
        }
        #endregion

    }
}
