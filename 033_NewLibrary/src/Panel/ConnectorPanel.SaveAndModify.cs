/*
 * Handles the editing side of the connector panel: it switches the symbol view pane, saves,
 * creates and deletes connectors with their cavities, records each edit as a DetailInfo in _dis,
 * applies bulk cavity edits, switches to read-only mode and builds the connector list's context
 * menu. Grid edits reach _currentConnector and _currentCavity through ConnectorModifyCheck, which
 * compares them against the stored copies in _connectorMap and _cavityMap, or through ModifyConn.
 * Save then sends whatever those two objects hold in one NetMessage. _saveChk on this panel and on
 * subitemPnl tracks pending edits and is cleared by Save.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Network;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraSplashScreen;
using Lemonade;
using ZenbeNex;
// using ZenbeNex.CreatedFigure; (no file declares this namespace)
using ZenbeNex.Helper;
// using Lemonade.Helper; (no file declares this namespace)
using MongoAccess;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using NetDataAccess;
using NetDataPkg;
using NetDataPkg.NewLibData;
using NewLibrary.Helper;
using RevisionManager = NewLibrary.Helper.RevisionManager;
using NewLibrary.Panel.SubPanel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace NewLibrary.Panel
{
    public partial class ConnectorPanel : UserControl
    {
        /// <summary>
        /// Loads the symbol figures for the navigation page being opened into the CadControl that
        /// belongs to that page. Nothing happens unless _symbolMap has an entry for the current
        /// connector's Id.
        /// </summary>
        private void navigationPane1_SelectedPageChanging(object sender, DevExpress.XtraBars.Navigation.SelectedPageChangingEventArgs e)
        {
            if (!_symbolMap.ContainsKey(_currentConnector.Id))
                return;
            // The page caption picks both the view type and the target control. A caption other
            // than Front, Side or Top keeps the Front defaults.
            string caption = e.Page.Caption;
            SymbolViewType type = SymbolViewType.Front;
            CadControl targetCC = CC_FrontView;

            if (caption == "Front")
            {
                type = SymbolViewType.Front;
                targetCC = CC_FrontView;
            }
            else if (caption == "Side")
            {
                type = SymbolViewType.Side;
                targetCC = CC_SideView;
            }
            else if (caption == "Top")
            {
                type = SymbolViewType.Top;
                targetCC = CC_TopView;
            }

            BasicFigureContainer bfc;
            // A container already cached in _currentSymbol under this caption takes priority.
            // Otherwise the main symbol id for the view type is taken from the connector's symbol
            // manager and its container is fetched over the network, and that result is not cached
            // here.
            if (!_currentSymbol.ContainsKey(caption))
            {
                var symbolManager = _symbolMap[_currentConnector.Id];
                var symbolId = symbolManager.GetMainSymbolId(type);
                bfc = CircuitDesignPresentor.Network.NetObjGetter.GetSymbolFcBySymbolId(symbolId);
            }
            else
            {
                bfc = _currentSymbol[caption];
            }
            // A null container leaves the target control showing whatever it already had.
            if (bfc != null)
            {
                // A fresh container bound to the target control is built instead of reusing the
                // source one. SaveFigures gets a new list holding the source's DefaultFigures, and
                // Layers is shared with the source. Layers must be initialised before zooming and
                // rendering so the figures draw on their layers.
                var tempBfc = new BasicFigureContainer(targetCC);
                tempBfc.SaveFigures = new List<IFigure>(bfc.DefaultFigures);
                tempBfc.Layers = bfc.Layers;
                targetCC.FigureContainer = tempBfc;
                FigureLoaderHelper.InitLayers(targetCC, tempBfc);
                targetCC.ZoomDocumentArea();
                targetCC.View.RenderAll(true);
            }
        }

        /// <summary>
        /// Persists the current connector and cavity as two save documents in a single message.
        /// </summary>
        private void Save()
        {
            Connector tempConn = _currentConnector;
            Cavity tempCav = _currentCavity;
           
            NetMessage netMessage = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetObjAdder.AddSaveDoc<Connector>(netMessage, _dbName, CollectionNames.Connector, _currentConnector);
            NetObjAdder.AddSaveDoc<Cavity>(netMessage, _dbName, CollectionNames.Cavity, _currentCavity);
            bool isComplete = false;
            NetObjUtil.Send(netMessage, false, out isComplete);
            // Only on a completed send are the maps updated with the saved objects and the current
            // references replaced with empty instances. On failure the edited objects stay
            // current, so the user can retry.
            if (isComplete)
            {
                _connectorMap[_currentConnector.Id] = _currentConnector;
                _cavityMap[_currentCavity.Id] = _currentCavity;

                //for Add GridList
                _currentConnector = new Connector();
                _currentCavity = new Cavity();
            }
            // Both pending-edit flags are cleared whether or not the send completed.
            _saveChk = false;
            subitemPnl._saveChk = false;

            // The focused row handle is restored after the list is rebuilt. It is a position
            // rather than an id, so if the rebuilt list orders rows differently the focus lands on
            // whichever connector now sits there.
            var index = gv_connectorlist.FocusedRowHandle;
            UpdateConnectorList();
            gv_connectorlist.FocusedRowHandle = index;

            gv_cavityList.BestFitColumns();

            // Pair handling runs after the list refresh and receives whether the pair was changed
            // during this edit.
            PairConnection(this._pairConnector.IsPairChanged);

            if (isComplete)
                XtraMessageBox.Show("Saved");
        }

        /// <summary>
        /// Compares the edited grid state with the stored connector and cavity, appends one
        /// DetailInfo to _dis per difference and copies each new value into _currentConnector or
        /// _currentCavity. A connector with an empty Id returns at once, with nothing compared.
        /// </summary>
        private void ConnectorModifyCheck()
        {
            if (string.IsNullOrEmpty(_currentConnector.Id))
                return;
            // Builds a Connector from the key/value rows of the main info grid. It is compared
            // property by property against _currentConnector, which still holds the values before
            // the edit.
            Connector conn = ConvertDataRowToConnector(); //수정된 conn

            PropertyInfo[] fields = typeof(Connector).GetProperties();
            // Properties named here are skipped by the comparison, so edits to them are neither
            // recorded nor copied by this loop.
            var ignoreProp = new List<string>
            {
                
                "SubitemIds", "Id", "CavityId", "RevisionId","Color","Id", "Type"
            };
            foreach (PropertyInfo f in fields)
            {
                if (ignoreProp.Contains(f.Name))
                {
                    continue;
                }
                object before = f.GetValue(_currentConnector); //수정전 conn의 f 값
                object after = f.GetValue(conn); // 수정한 conn의 f 값
                // Pair is resolved specially. When the pair connector was changed, a non-empty
                // grid value is replaced by the chosen connector's RecConnId. When it was not
                // changed, after is forced equal to the current Pair, so no Pair change is ever
                // recorded.
                if (f.Name == "Pair")
                {
                    if (_pairConnector.IsPairChanged)
                    {
                        if (!string.IsNullOrEmpty(after?.ToString()))
                            after = _pairConnector.RecConnId;
                    }
                    else
                    {
                        after = _currentConnector.Pair;
                    }
                }
                // object.Equals compares boxed numbers by value and strings by content. Values are
                // recorded as text, with a null value written as the word "null".
                if (!Equals(before, after))  // object >> addtostring
                {
                    DetailInfo dInfo = new DetailInfo()
                    {
                        Action = "Modify",
                        Type = "Conn-" + f.Name,
                        BeforeData = before?.ToString() ?? ("null"),
                        AfterData = after?.ToString() ?? ("null"),
                    };
                    // For Pair, a null before value stays null rather than "null", and the after
                    // text is the chosen connector's part number, not its id.
                    if (f.Name == "Pair")
                    {
                        dInfo.BeforeData = before?.ToString() ?? (null);
                        dInfo.AfterData = _pairConnector.RecConnPartNum;
                    }
                    _dis.Add(dInfo);
                    // Writing after into _currentConnector makes it the edited state, so from here
                    // the old value exists only in the recorded DetailInfo.
                    f.SetValue(_currentConnector, after);
                }

            }

            // 캐비티는 status 변화 가능성 없으므로 status 변경될 가능성 없음
            gv_cavityList.CloseEditor();
            // Ends any open cell editor and commits the current row so the binding list below
            // includes an edit still in progress.
            gv_cavityList.UpdateCurrentRow();
            BindingList<CavityDataGrid> bindingCavityList = gc_cavityList.DataSource as BindingList<CavityDataGrid>;
            if (bindingCavityList.Count != 0)
            {
                // Rebuilds grid rows from the stored CavityDetails in _cavityMap, so the
                // comparison is against saved data rather than the working copy. Each row is built
                // with an empty string as the fourth constructor argument and the stored BlankId
                // as the fifth.
                BindingList<CavityDataGrid> oldBindingCavityList = new BindingList<CavityDataGrid>();
                foreach (var c in _cavityMap[_currentCavity.Id].CavityDetails)
                {
                    string blankId = "";
                    CavityDataGrid cav = new CavityDataGrid(c.Number, c.WaterproofType, c.TerminalDirection, blankId,c.BlankId);
                    oldBindingCavityList.Add(cav);
                }

                // Rows are matched by position, which requires grid row i and CavityDetails[i] to
                // describe the same cavity and the stored list to be at least as long as the grid.
                // BlankId, WP_Type and Direction are each checked separately, so one row can add
                // up to three records.
                for (int i = 0; i < bindingCavityList.Count; i++)
                {
                    if (bindingCavityList[i].BlankId != oldBindingCavityList[i].BlankId)
                    {
                        var detailRev = new DetailInfo();
                        detailRev.Action = "Modify";
                        detailRev.Type = "Cavity " + bindingCavityList[i].Number + " - Blank";
                        detailRev.BeforeData = oldBindingCavityList[i].Blank;
                        detailRev.AfterData = bindingCavityList[i].Blank;

                        _dis.Add(detailRev);

                        _currentCavity.CavityDetails[i].BlankId = bindingCavityList[i].BlankId;
                    }
                    if (bindingCavityList[i].WP_Type != oldBindingCavityList[i].WP_Type)
                    {
                        var detailRev = new DetailInfo();
                        detailRev.Action = "Modify";
                        detailRev.Type = "Cavity " + bindingCavityList[i].Number + "- WP_Type";
                        detailRev.BeforeData = oldBindingCavityList[i].WP_Type;
                        detailRev.AfterData = bindingCavityList[i].WP_Type;

                        _dis.Add(detailRev);

                        _currentCavity.CavityDetails[i].WaterproofType = bindingCavityList[i].WP_Type;
                    }
                    if (bindingCavityList[i].Direction != oldBindingCavityList[i].Direction)
                    {
                        var detailRev = new DetailInfo();
                        detailRev.Action = "Modify";
                        detailRev.Type = "Cavity " + bindingCavityList[i].Number + "- Direction";
                        detailRev.BeforeData = oldBindingCavityList[i].Direction;
                        detailRev.AfterData = bindingCavityList[i].Direction;

                        _dis.Add(detailRev);
                        _currentCavity.CavityDetails[i].TerminalDirection = bindingCavityList[i].Direction;
                    }
                }
            }

            // Diffs the terminal and seal id lists of each cavity, stored against edited. The
            // order of ids in a list is its priority, and that order is recorded as well.
            List<CavityDetail> oldCavityDetails = _cavityMap[_currentCavity.Id].CavityDetails;  //수정전 CavityDetail
            List<CavityDetail> newCavityDetails = _currentCavity.CavityDetails;                 // 수정 후 CavityDetail
            foreach (CavityDetail oldCavityDetail in oldCavityDetails)
            {
                // Cavity numbers are 1-based and are used as indexes into the edited list, so
                // Number 3 reads newCavityDetails[2]. Numbers must therefore run from 1 without
                // gaps.
                int cavityIndex = oldCavityDetail.Number - 1;

                // The loop runs to the longer list so that ids past the end of either list are
                // still visited. Take old [A,B] and new [B,C,D]. At i=0, B moved, so Modify B
                // Priority_2→Priority_1, and A is gone, so Delete A. At i=1, C is new, so Add C.
                // At i=2, D is new, so Add D, and reading old[2] then throws and ends that
                // position.
                int count = Math.Max(oldCavityDetail.TerminalIds.Count, newCavityDetails[cavityIndex].TerminalIds.Count);
                int newIdx;
                // Any exception at a position, such as reading past the end of the stored list or
                // an id missing from _terminalMap, is swallowed. The rest of that position is
                // skipped and the loop moves on to the next index.
                for (int i = 0; i < count; i++)
                    try
                    {
                        if (i < newCavityDetails[cavityIndex].TerminalIds.Count)
                        {
                            string newTerminalId = newCavityDetails[cavityIndex].TerminalIds[i];

                            // add 신규 추가시
                            if (!oldCavityDetails[cavityIndex].TerminalIds.Contains(newTerminalId))
                            {
                                var detailRev = new DetailInfo();
                                detailRev.Action = "Add";
                                detailRev.Type = "Cavity " + (cavityIndex + 1) + " -Terminal";
                                detailRev.BeforeData = "";
                                // An added terminal is described as part number, then minimum and
                                // maximum cross-section area, separated by slashes.
                                detailRev.AfterData = _terminalMap[newTerminalId].PartNumber + "/" + _terminalMap[newTerminalId].CrossSectionAreaRange.Minimum + "/" + _terminalMap[newTerminalId].CrossSectionAreaRange.Maximum;

                                _dis.Add(detailRev);
                            }
                            else //modify Priority_n
                            {
                                // An id present in both lists but at a different index is reported
                                // as a priority move. The priorities are 1-based positions: the
                                // old one comes from IndexOf in the stored list, the new one from
                                // i.
                                if (oldCavityDetails[cavityIndex].TerminalIds[i] != newTerminalId)
                                {
                                    int oldIdx = oldCavityDetails[cavityIndex].TerminalIds.IndexOf(newTerminalId) + 1;
                                    newIdx = i + 1;

                                    var detailRev = new DetailInfo();
                                    detailRev.Action = "Modify";
                                    detailRev.Type = "Cavity " + (cavityIndex + 1) + " -Terminal";
                                    detailRev.BeforeData = _terminalMap[newTerminalId].PartNumber + "/Priority_" + oldIdx.ToString();
                                    detailRev.AfterData = _terminalMap[newTerminalId].PartNumber + "/Priority_" + newIdx.ToString();

                                    _dis.Add(detailRev);
                                }
                            }
                        }

                        // delete 리비젼
                        string oldTerminalId = oldCavityDetails[cavityIndex].TerminalIds[i];
                        // The stored id at this position is reported as deleted when it no longer
                        // appears anywhere in the edited list. A terminal that only changed
                        // position is not reported here.
                        if (!newCavityDetails[cavityIndex].TerminalIds.Contains(oldTerminalId))
                        {
                            var detailRev = new DetailInfo();
                            detailRev.Action = "Delete";
                            detailRev.Type = "Cavity " + (cavityIndex + 1) + " -Terminal";
                            detailRev.BeforeData = _terminalMap[oldTerminalId].PartNumber + "/" + _terminalMap[oldTerminalId].CrossSectionAreaRange.Minimum + "/" + _terminalMap[oldTerminalId].CrossSectionAreaRange.Maximum;
                            detailRev.AfterData = "";
                            _dis.Add(detailRev);
                        }

                    }
                    catch
                    {

                    }
                ////////////////////////////////////////////for Seal/////////////////////////////////
                count = Math.Max(oldCavityDetail.SealIds.Count, newCavityDetails[oldCavityDetail.Number - 1].SealIds.Count);
                // Seals follow the same add, priority-move and delete rules as terminals. They use
                // _sealMap and the outside diameter range in place of the cross-section range, and
                // exceptions are swallowed in the same way.
                for (int i = 0; i < count; i++)
                    try
                    {
                        if (i < newCavityDetails[cavityIndex].SealIds.Count)
                        {
                            string newSealId = newCavityDetails[cavityIndex].SealIds[i];
                            if (!oldCavityDetails[cavityIndex].SealIds.Contains(newSealId))
                            {
                                var detailRev = new DetailInfo();
                                detailRev.Action = "Add";
                                detailRev.Type = "Cavity " + (cavityIndex + 1) + " -Seal";
                                detailRev.BeforeData = "";
                                detailRev.AfterData = _sealMap[newSealId].PartNumber + "/" +_sealMap[newSealId].OutsideDiameterRange.Minimum + "/" + _sealMap[newSealId].OutsideDiameterRange.Maximum;

                                _dis.Add(detailRev);
                            }
                            else //modify Priority_n
                            {
                                if (oldCavityDetails[cavityIndex].SealIds[i] != newSealId)
                                {
                                    int oldIdx = oldCavityDetails[cavityIndex].SealIds.IndexOf(newSealId) + 1;
                                    newIdx = i + 1;

                                    var detailRev = new DetailInfo();
                                    detailRev.Action = "Modify";
                                    detailRev.Type = "Cavity " + (cavityIndex + 1) + " -Seal";
                                    detailRev.BeforeData = _sealMap[newSealId].PartNumber + "/Priority_" + oldIdx.ToString();
                                    detailRev.AfterData = _sealMap[newSealId].PartNumber + "/Priority_" + newIdx.ToString();

                                    _dis.Add(detailRev);
                                }
                            }
                        }

                        string oldSealId = oldCavityDetails[cavityIndex].SealIds[i];
                        if (!newCavityDetails[cavityIndex].SealIds.Contains(oldSealId))
                        {
                            var detailRev = new DetailInfo();
                            detailRev.Action = "Delete";
                            detailRev.Type = "Cavity " + (cavityIndex + 1) + " -Seal";
                            detailRev.BeforeData = _sealMap[oldSealId].PartNumber +"/"+ _sealMap[oldSealId].OutsideDiameterRange.Minimum + "/" + _sealMap[oldSealId].OutsideDiameterRange.Maximum;
                            detailRev.AfterData = "";
                            _dis.Add(detailRev);
                        }

                    }
                    catch
                    {

                    }
            }

            
            if (subitemPnl != null)
            {
                

                // Subitem differences are computed only when the subitem panel has flagged pending
                // edits.
                if (subitemPnl._saveChk)
                {
                    // Grid items whose Id is missing from the connector's SubitemIds are reported
                    // as added, and stored ids missing from the grid are reported as deleted. A
                    // deleted item's part number is taken from _subItemMap and written to
                    // AfterData, with BeforeData left empty.
                    BindingList<SubitemGrid> list = subitemPnl.gv_subitem.DataSource as BindingList<SubitemGrid>;
                    List<string> oldSubs = _currentConnector.SubitemIds;
                    foreach (var item in list) //add
                        if (!oldSubs.Contains(item.Id)) //신규 항목
                        {
                            DetailInfo subDetail = new DetailInfo();
                            subDetail.Action = "Add";
                            subDetail.Type = "Subitem";
                            subDetail.BeforeData = "";
                            subDetail.AfterData = item.PartNumber;
                            _dis.Add(subDetail);
                        }
                    foreach (var dbItem in oldSubs) //del
                        if (!list.Any(item => item.Id == dbItem))
                        {
                            DetailInfo subDetail = new DetailInfo();
                            subDetail.Action = "Delete";
                            subDetail.Type = "Subitem";
                            subDetail.BeforeData = "";
                            subDetail.AfterData = _subItemMap[dbItem].PartNumber;
                            _dis.Add(subDetail);
                        }

                    // SubitemIds is replaced with the grid's ids in grid order, and _saveChk is
                    // raised so a later Save sends them.
                    List<string> newItemsId = list.Select(item => item.Id).ToList();
                    _currentConnector.SubitemIds = newItemsId;


                    _saveChk = true; //term때문에 추가해줌
                }
            }

            

            
        }

        /// <summary>
        /// Sets one member of _currentConnector by name through reflection, going over the instance
        /// fields of both Connector and Part. Auto-property backing fields are named like
        /// "&lt;Weight&gt;k__BackingField", which the replacements turn into "Weight" so that col
        /// can be a property name.
        /// </summary>
        private void ModifyConn(string col, string val)
        {
            var connFields = typeof(Connector).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).ToList();
            var partFields = typeof(Part).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).ToList();
            var fields = new List<FieldInfo>();
            fields.AddRange(connFields);
            fields.AddRange(partFields);

            foreach (FieldInfo f in fields)
            {
                string fName = f.Name.Replace("<", "").Replace(">k__BackingField", "");
                // Weight is parsed to double. Any other matching field receives the raw string, so
                // col should name a string-typed member. Setting a Part field on _currentConnector
                // requires the connector to be a Part.
                if (fName == col)
                {
                    if (fName == "Weight")
                        f.SetValue(_currentConnector, Convert.ToDouble(val));
                    else
                        f.SetValue(_currentConnector, val);
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, then deletes the focused connector, its cavity and its
        /// created-part document in one message.
        /// </summary>
        public void DeleteConnector() //폴더 생각x
        {
            DialogResult dr = XtraMessageBox.Show("Delete selected connector ?", "Confirm operation", MessageBoxButtons.YesNo);

            if (dr == DialogResult.Yes)
            {
                // Any splash form already open is closed before the progress form is shown, so
                // only one is open at a time.
                if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(); SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading));
                NetMessage netMessage = new NetMessage(AccessConfigService.AccessConfiguration.User);
                

                // Only RevisionId is fetched from the database. It is the key used for the
                // created-part document deleted below.
                var fields = Fields.Include("RevisionId");
                int index = gv_connectorlist.FocusedRowHandle;
                LibConnectorDataGrid currentConnenctorData =
                    gv_connectorlist.GetFocusedRow() as LibConnectorDataGrid;
                var conn = NetObjGetter.FindDocument<Connector>(_dbName, CollectionNames.Connector, currentConnenctorData.Id, fields);
                var revId = conn.RevisionId;

                // The cavity id comes from the locally cached connector in _connectorMap, not from
                // the database copy.
                Connector delConnector = _connectorMap[currentConnenctorData.Id];

                NetObjAdder.AddDeleteDoc(netMessage, _dbName, CollectionNames.Connector, delConnector.Id);
                NetObjAdder.AddDeleteDoc(netMessage, _dbName, CollectionNames.Cavity, delConnector.CavityId);
                NetObjAdder.AddDeleteDoc(netMessage, _dbName, CollectionNames.CreatedPart, revId);

                bool isComplete = false;
                NetObjUtil.Send(netMessage, false, out isComplete);

                // The grid row and map entries are removed only after a completed send. The
                // closing "deleted." message is shown either way.
                gv_connectorlist.RefreshData();
                if (isComplete)
                {
                    gv_connectorlist.DeleteRow(index);
                    _connectorMap.Remove(currentConnenctorData.Id);
                    _cavityMap.Remove(currentConnenctorData.Id);
                }
                if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
                XtraMessageBox.Show("deleted.");
            }
        }

        /// <summary>
        /// Saves a new connector and cavity together. On success it writes a creation revision,
        /// registers both objects in the maps and focuses the new row.
        /// </summary>
        public void CreateConnector(Connector newConn, Cavity newCav)
        {
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(); SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading));
            NetMessage netMessage = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetObjAdder.AddSaveDoc<Connector>(netMessage, _dbName, CollectionNames.Connector, newConn);
            NetObjAdder.AddSaveDoc<Cavity>(netMessage, _dbName, CollectionNames.Cavity, newCav);
            bool isComplete = false;
            NetObjUtil.Send(netMessage, false, out isComplete);
            if (isComplete)
            {

                //갱신됨
                _dis = new List<DetailInfo>();
                DetailInfo revItem = RevisionManager.RevisionItemCreate(CollectionNames.Connector.ToString());
                if (revItem != null) _dis.Add(revItem);
                RevisionManager.TotalRevisionSave(newConn, _dis, _dbName, CollectionNames.Connector);


                // Dictionary.Add throws if the id is already in the map, so the ids must be new.
                _connectorMap.Add(newConn.Id, newConn);
                _cavityMap.Add(newCav.Id, newCav);

                UpdateConnectorList();
                BindingList<LibConnectorDataGrid> bindingConnectorList = gv_connectorlist.DataSource as BindingList<LibConnectorDataGrid>;
                if (bindingConnectorList != null)
                {
                    var conns = bindingConnectorList.ToList();
                    // The new connector's index in the binding list is turned into a row handle
                    // through GetRowHandle, so the focus still lands on it when the grid is sorted
                    // or grouped. The "Created." message is shown whether or not the send
                    // completed.
                    var index = conns.FindIndex(w => w.Id == newConn.Id);
                    if (index >= 0)
                    {
                        gv_connectorlist.FocusedRowHandle = gv_connectorlist.GetRowHandle(index);
                    }
                }
            }
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            XtraMessageBox.Show("Created.");
        }

       

        /// <summary>
        /// Writes the same waterproof type, direction, blank part number and blank id into every
        /// selected cavity row. Only the grid changes here; ConnectorModifyCheck later finds these
        /// values by comparing the grid against the stored cavity and copies them into
        /// _currentCavity.
        /// </summary>
        private void ModifyCavity(string wpType, string direction, string blankPN,string blankId)
        {
            int[] rowList = gv_cavityList.GetSelectedRows();
            foreach (int row in rowList)
            {
                gv_cavityList.SetRowCellValue(row, "WP_Type", wpType);
                gv_cavityList.SetRowCellValue(row, "Direction", direction);
                gv_cavityList.SetRowCellValue(row, "Blank", blankPN);
                gv_cavityList.SetRowCellValue(row, "BlankId", blankId);
            }
            _saveChk = true;
        }



        /// <summary>
        /// Reads the main info grid as a two-column table, with a property name in column 0 and its
        /// value in column 1, and copies each value onto a new Connector. The focused row handle is
        /// only a guard, since every row of the table is read.
        /// </summary>
        private Connector ConvertDataRowToConnector()
        {
            Connector tempConn = new Connector();
            if (gv_maininfo.DataSource is DataView dataView && (gv_maininfo.FocusedRowHandle >= 0))
            {
                DataRowCollection columns = dataView.Table.Rows;
                PropertyInfo[] properties = typeof(Connector).GetProperties();
                foreach (DataRow row in columns)
                {
                    string key = row[0].ToString();
                    object value = row[1];

                    // 속성 찾기
                    var prop = properties.FirstOrDefault(p => p.Name.Equals(key, StringComparison.OrdinalIgnoreCase));
                    if (prop != null && prop.CanWrite)
                    {
                        // 타입 변환 처리
                        if (value == DBNull.Value)
                        {
                            value = null;
                        }
                        else
                        {
                            if (prop.PropertyType == typeof(int))
                                value = Convert.ToInt32(value);
                            else if (prop.PropertyType == typeof(double))
                                value = Convert.ToDouble(value);
                            else if (prop.PropertyType == typeof(bool))
                                value = Convert.ToBoolean(value);
                            else if (prop.PropertyType == typeof(string))
                                value = value.ToString();
                        }

                        // 속성 설정
                        prop.SetValue(tempConn, value);
                    }
                }
            }
            else
            {
                // When the source is not a DataView or no row is focused, the returned Connector
                // has only default values.
                Console.WriteLine("DataSource가 유효한 DataView가 아닙니다.");
            }

            return tempConn;
        }

        /// <summary>
        /// Makes all five grids read-only and detaches their context menu handlers so no menu
        /// appears, then puts the subitem panel into the same mode. Removing a handler that is not
        /// attached does nothing, so a second call is harmless.
        /// </summary>
        public void ViewerMode()
        {
            gv_connectorlist.OptionsBehavior.Editable = false;
            gv_maininfo.OptionsBehavior.Editable = false;
            gv_cavityList.OptionsBehavior.Editable = false;
            gv_terminalList.OptionsBehavior.Editable = false;
            gv_sealList.OptionsBehavior.Editable = false;
            gv_connectorlist.PopupMenuShowing -= gv_connectorlist_PopupMenuShowing;
            gv_cavityList.PopupMenuShowing -= gv_cavityList_PopupMenuShowing;
            gv_terminalList.PopupMenuShowing -= gv_PopupMenuShowing;
            gv_sealList.PopupMenuShowing -= gv_PopupMenuShowing;
            subitemPnl.ViewerMode();
        }

        /// <summary>
        /// Replaces the connector list's row menu with connector actions. Menus of other kinds are
        /// left unchanged.
        /// </summary>
        private void gv_connectorlist_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            GridView view = sender as GridView;
            if (e.Menu != null && e.MenuType.Equals(GridMenuType.Row))
            {
                e.Menu.Items.Clear();
                int rowHandle = e.HitInfo.RowHandle;

                // Each item keeps the grid and hit row in its Tag. Items are enabled only when the
                // hit position is a data or group row.
                DXMenuItem itemNewConn = new DXMenuItem("New Connector", new EventHandler(OnControlAdded))
                {
                    Tag = new RowInfo(view, rowHandle),
                    Enabled = view.IsDataRow(rowHandle) || view.IsGroupRow(rowHandle)
                };

                DXMenuItem itemDelConn = new DXMenuItem("Delete Connector", new EventHandler(OnDeleteRowClick))
                {
                    Tag = new RowInfo(view, rowHandle),
                    Enabled = view.IsDataRow(rowHandle) || view.IsGroupRow(rowHandle)
                };

                DXMenuItem itemDisableConn = new DXMenuItem("Disable Connector", new EventHandler(OnStatusEdit))
                {
                    Tag = new RowInfo(view, rowHandle),
                    Enabled = view.IsDataRow(rowHandle) || view.IsGroupRow(rowHandle)
                };

                DXMenuItem itemEnableConn = new DXMenuItem("Enable Connector", new EventHandler(OnStatusEdit))
                {
                    Tag = new RowInfo(view, rowHandle),
                    Enabled = view.IsDataRow(rowHandle) || view.IsGroupRow(rowHandle)
                };
                // New Connector is always offered. Delete and the status toggle appear only when
                // the focused row, not necessarily the row under the cursor, is a connector row.
                e.Menu.Items.Add(itemNewConn);

                LibConnectorDataGrid currentConnenctorData =
                    gv_connectorlist.GetFocusedRow() as LibConnectorDataGrid;
                if (currentConnenctorData != null)
                {
                    e.Menu.Items.Add(itemDelConn);
                    // A status of "live" in any letter case offers Disable, and any other status
                    // offers Enable. Both items share the same OnStatusEdit handler.
                    if (currentConnenctorData.Status.ToLower() == "live")
                        e.Menu.Items.Add(itemDisableConn);
                    else
                        e.Menu.Items.Add(itemEnableConn);
                }

            }
        }

    }
}
