/*
 * Lists the pins of the selected request's child requests in a grid and lets the user tick which
 * of them link to one chosen pin of that request. Do stores the design, the shared request list,
 * the selected request id and the pin, hooks the grid's value-change event and fills the grid
 * through SetPinMapGridControl. Each tick is recorded in saveInfos as pin number, request id and
 * checked state. The save button runs Save, which orders those records, adds or removes PinMap
 * entries on the selected request, and passes that request to
 * RequestEntityUpdator.EditUnitRequests before the form closes.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.Request;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPresentor.Update;

namespace PanelUI.ProjectMgr
{
    public partial class FrmRequestInfo : DevExpress.XtraEditors.XtraForm
    {
        private ICircuitDesign design;
        private IApp app;
        private EntityManager _requestMgr;
        /// <summary>
        /// Shared list of all requests; building rows, sorting and saving all search it by Id.
        /// </summary>
        private BindingList<GroupRequest> blRequest;
        /// <summary>
        /// Id of the request whose PinRequest list is edited.
        /// </summary>
        private string id;
        /// <summary>
        /// Pin of the selected request that every ticked row links from, stored as FromName in each
        /// PinMap.
        /// </summary>
        public string SelectedPin;

        /// <summary>
        /// Pending edits, each a three-item list of pin number, child request id and checked state;
        /// cleared after a save.
        /// </summary>
        private List<dynamic> saveInfos = new List<dynamic>();

        public FrmRequestInfo()
        {
            InitializeComponent();
            UiInitialize();
        }

        public void UiInitialize()
        {
            // Keeps the current font family but sets row text to 9 points.
            Gv.Appearance.Row.Font = new System.Drawing.Font(Gv.Appearance.Row.Font.FontFamily, 9);
            Gv.Appearance.EvenRow.BackColor = System.Drawing.Color.White;
            Gv.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            Gv.OptionsView.EnableAppearanceEvenRow = true;
            Gv.OptionsView.EnableAppearanceOddRow = true;
            Gv.OptionsView.ShowGroupPanel = false;
            saveBtn.AllowFocus = false;
        }

        public void Do(ICircuitDesign _design, BindingList<GroupRequest> _blRequest, string _id, string _pin)
        {
            // Returns before any field is set, so the grid stays empty when the design or its
            // document is missing.
            if (_design == null || _design.CDocument == null) return;
            design = _design;
            // Also stops when no request manager is found for the design, before the request list
            // and ids are stored.
            _requestMgr = RequestEntityUpdator.FindRequestManager(_design); if (_requestMgr == null) return;

            blRequest = _blRequest;
            id = _id;
            SelectedPin = _pin;

            Gv.CellValueChanging += Gv_CellValueChanging;

            SetPinMapGridControl();
        }

        private void Gv_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Name and Pin Number are read-only and RequestID is hidden, so Use is the only
            // editable column and e.Value is its new bool state.
            var pinNum = Gv.GetRowCellValue(e.RowHandle, "Pin Number").ToString();
            var cellRequest = Gv.GetRowCellValue(e.RowHandle, "RequestID").ToString() ?? string.Empty;

            List<object> items = new List<object>();
            items.Add(pinNum);
            items.Add(cellRequest);
            items.Add((bool)e.Value);

            saveInfos.Add(items);

            // Looks for an earlier record of the same pin and request and overwrites its state, so
            // the latest tick is the one saved.
            var checkReq = saveInfos.FirstOrDefault(item => item[0] == pinNum && ((item[1] == cellRequest)));
            if (checkReq != null)
            {
                checkReq[2] = e.Value;
            }
            else
            {
                saveInfos.Add(items);
            }
        }

        private void SortInfo()
        {
            // Bubble sort by the position of each record's request id in blRequest; records for
            // requests at positions 2, 0 and 1 end up ordered 0, 1, 2, and an id that is not found
            // gets -1 and moves to the front.
            for (int i = 0; i < saveInfos.Count - 1; i++)
            {
                for (int j = 0; j < saveInfos.Count - 1 - i; j++)
                {
                    var tmp1Num = blRequest.ToList().FindIndex(x => x.Id == saveInfos[j][1]);
                    var tmp2Num = blRequest.ToList().FindIndex(x => x.Id == saveInfos[j + 1][1]);
                    if (tmp1Num > tmp2Num)
                    {
                        var tmpData = saveInfos[j];
                        saveInfos[j] = saveInfos[j + 1];
                        saveInfos[j + 1] = tmpData;
                    }
                }
            }
        }

        private void Save()
        {
            var selectedReq = blRequest.FirstOrDefault(x => x.Id == id);

            if (saveInfos.Count != 0)
            {
                SortInfo();

                foreach (var s in saveInfos)
                {
                    PinMap pm = null;
                    var pinNum = s[0].ToString();
                    string cellRequest = s[1].ToString();
                    var checkValue = (bool)s[2];

                    var _child = blRequest.FirstOrDefault(x => x.Id == cellRequest);
                    // PinName maps pin names to ids, so this gives the id of SelectedPin on the
                    // selected request.
                    var pinId = selectedReq.PinName[SelectedPin];

                    // When ticked, builds a link from SelectedPin on the selected request to
                    // pinNum on the child, and adds it only if no link with the same from pin, to
                    // pin and target request is already present.
                    if (checkValue)
                    {
                        pm = new PinMap();
                        pm.FromName = SelectedPin;
                        pm.FromId = pinId;
                        pm.FromRequestId = selectedReq.Id;
                        pm.ToName = pinNum;
                        pm.ToId = _child.PinName[pinNum];
                        pm.ToRequestId = _child.Id;

                        var tmpPmResult = selectedReq.PinRequest.FirstOrDefault(x => (x.FromName == pm.FromName && x.ToName == pm.ToName && x.ToRequestId == pm.ToRequestId));
                        if (tmpPmResult == null)
                            selectedReq.PinRequest.Add(pm);
                        else
                        {
                            tmpPmResult = pm;
                        }
                    }
                    else
                    {
                        // When unticked, drops every link from SelectedPin to this pin of this
                        // child.
                        selectedReq.PinRequest.RemoveAll(x => x.ToRequestId == _child.Id && x.FromName == SelectedPin && x.ToName == pinNum);
                    }
                }

                // Only the selected request is passed on, since it alone holds the edited
                // PinRequest list.
                List<ICircuitEntity> esChangeObjs = new List<ICircuitEntity>();
                esChangeObjs.Add(selectedReq);

                // A loading splash stays open while the update runs.
                DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlLoading));
                CircuitDesignPresentor.Update.RequestEntityUpdator.EditUnitRequests(design, esChangeObjs, null);
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);

                // Starts a fresh list so the same edits are not applied again on a later save.
                saveInfos = new List<dynamic>();
            }
        }

        public void SetPinMapGridControl()
        {
            // RequestID is hidden below; it lets a row be traced back to the child request it
            // belongs to.
            DataTable table = new DataTable();
            DataColumn dataColumnUse = new DataColumn("Use", typeof(bool));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Pin Number", typeof(string));
            table.Columns.Add(dataColumnUse);
            table.Columns.Add("RequestID", typeof(string));

            Gc.DataSource = table;

            Gv.Columns["Name"].OptionsColumn.ReadOnly = true;
            Gv.Columns["Pin Number"].OptionsColumn.ReadOnly = true;


            var selectedReq = blRequest.FirstOrDefault(x => x.Id == id);
            DataTable dt = Gc.DataSource as DataTable;

            Gv.Columns["RequestID"].Visible = false;

            if (selectedReq == null)
            {
                // No request matches id, so a message is shown and the grid keeps no rows.
                MessageBox.Show("SelectNull");
            }
            else
            {
                // Adds one row per pin of each child request listed in ChildIds.
                foreach (var item in selectedReq.ChildIds)
                {
                    var childId = item.Value;
                    var childUr = blRequest.FirstOrDefault(x => x.Id == childId);

                    // 타노드인 하위 노드들
                    foreach (var pin in childUr.PinName)
                    {
                        // Name and pin are joined with '*' and split again; "BusA" and "P1" give
                        // "BusA*P1", which fills Name "BusA" and Pin Number "P1".
                        var pinBoxName = childUr.Name + "*" + pin.Key;
                        var pinBoxValue = false;

                        // A row starts ticked when the selected request already links SelectedPin
                        // to this pin of this child.
                        PinMap isBinding = selectedReq.PinRequest.FirstOrDefault(x => x.ToName == pin.Key && x.FromName == SelectedPin && x.ToRequestId == childUr.Id);
                        if (isBinding != null)
                        {
                            pinBoxValue = true;
                        }

                        bool fromCheck = false;
                        // For a shared child of type 200 that the selected request does not link
                        // to, the pin is left out when any other request already links to it, on
                        // this child or on another request with the same SharedEntityId.
                        if (childUr.Type == 200)
                        {
                            if (childUr.Shared)
                            {
                                if (isBinding == null)
                                {
                                    foreach (var pr in blRequest)
                                    {
                                        if (pr == selectedReq) continue;

                                        var _result1 = pr.PinRequest.FirstOrDefault(x => (x.ToName == pin.Key && (x.ToRequestId == childUr.Id || blRequest.Any(y => y.Id == x.ToRequestId && y.SharedEntityId == childUr.SharedEntityId))));
                                        if (_result1 == null) continue;
                                        // 버스바와 연결된 pr: the filter above takes links to this bus bar
                                        // itself or to another copied bus bar (unit) with its entity.
                                        fromCheck = true;
                                        break;
                                    }
                                    // Skips adding the row for this pin.
                                    if (fromCheck) continue;
                                }
                            }
                        }


                        var newRow = dt.NewRow();
                        newRow["Name"] = pinBoxName.Split('*').First();
                        newRow["Pin Number"] = pinBoxName.Split('*').Last();
                        newRow["Use"] = pinBoxValue;
                        newRow["RequestID"] = childUr.Id;
                        dt.Rows.Add(newRow);
                    }
                }
            }
        }

        /// <summary>
        /// Edits are only written here; closing the form any other way discards them.
        /// </summary>
        private void saveBtn_Click(object sender, EventArgs e)
        {
            Save();

            Close();
        }
    }
}
