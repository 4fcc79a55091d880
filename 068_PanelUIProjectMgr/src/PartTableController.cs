/*
 * Connects a part-number grid panel to a diagram's part-number manager on the server. The
 * constructor subscribes to the panel's save, update, delete and upload events. The save, update
 * and delete handlers each load the diagram by id, get its EntityManager through
 * PartNumberManager, change the PartNumber entities in it from DataTable or DataRow values, and
 * send the whole manager back in one NetObjUtil.Send call. Grid rows become PartNumber objects
 * through GetPartNumber or CreatePartNumber, which read option columns as booleans. The upload
 * handler only fills the grid from an Excel file and sends nothing itself.
 */
namespace PanelUI.ProjectMgr
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using CircuitDesignPackage;
    using CircuitDesignPackage.Data;
    using CircuitDesignPackage.Document;
    using CircuitDesignPackage.Manager.List;
    using CircuitDesignPresentor.Helper;
    using CircuitDesignPresentor.Network;
    using CommPackage;
    using LocalizationPackage;
    using NetDataAccess;
    using NetDataPkg;
    using PartNumber = CircuitDesignPackage.Manager.List.PartNumber;

    public class PartTableController
    {
        private PnlPartNumberTable _partListTbl;
        private IApp _app;

        private NetMessage _nm;

        private Dictionary<string, string> _checkPartNumber;

        /// <summary>
        /// With a null panel no events are wired and _partListTbl stays null, so none of the grid
        /// handlers below are reached through the panel.
        /// </summary>
        public PartTableController(IApp app, PnlPartNumberTable partListTbl)
        {
            this._app = app;
            this._nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            this._checkPartNumber = new Dictionary<string, string>();

            if (partListTbl != null)
            {
                this._partListTbl = partListTbl;
                this._partListTbl.SavePartNumberEvent += partPanel_SavePartNumberEvent;
                this._partListTbl.UpdatePartNumberEvent += partPanel_UpdatePartNumberEvent;
                this._partListTbl.DeletePartNumberEvent += partPanel_DeletePartNumberEvent;
                this._partListTbl.UploadPartNumberEvent += partPanel_UploadPartNumberEvent;
            }
        }

        /// <summary>
        /// Builds one PartNumber per row that has a part number, and skips rows whose PartNo cell
        /// is empty or DBNull. Every column except PartNo, Description, OldPartNo and RowId is an
        /// option keyed by its column name. For example, with extra columns OptA holding true and
        /// OptB holding DBNull, the result is Options {OptA: true, OptB: false}.
        /// </summary>
        private IList<PartNumber> GetPartNumber(DataTable dt)
        {
            var pnLst = new List<PartNumber>();

            foreach (var gridRow in dt.Rows)
            {
                var dr = gridRow as DataRow;

                if (string.IsNullOrEmpty(dr[PartCol.PartNo].ToString()))
                    continue;

                var pn = new PartNumber
                                  {
                                      PartNo = dr[PartCol.PartNo].ToString(),
                                      Description = dr[PartCol.Description].ToString()
                                  };

                var options = new Dictionary<string, bool>();

                foreach (var gridCol in dt.Columns.Cast<object>().Select(gridCol => gridCol as DataColumn))
                {
                    if (gridCol.ColumnName != PartCol.PartNo && gridCol.ColumnName != PartCol.Description && gridCol.ColumnName != "OldPartNo" && gridCol.ColumnName != "RowId")
                    {
                        // 옵션 데이터
                        var opt = dr[gridCol.ColumnName].ToString() != "" && (bool)dr[gridCol.ColumnName];

                        options.Add(gridCol.ColumnName, opt);
                    }
                }

                pn.Options = options;
                pnLst.Add(pn);
            }

            return pnLst;
        }

        /// <summary>
        /// Merges the whole grid into the manager. Existing part numbers get only their Options
        /// replaced, and their descriptions stay as they were. Unknown part numbers are added as
        /// new entities. Rows missing from the grid are not removed here.
        /// </summary>
        private void partPanel_SavePartNumberEvent(string diagramId, DataTable dt)
        {
            // A grid never bound to a table has nothing to save.
            if (string.IsNullOrEmpty(diagramId) || dt == null) return;
            var diagram = NetObjGetter.FindOneDocument<DesignDB>(Tables.Diagram, diagramId, AccessConfigService.AccessConfiguration.ActiveModule);
            if (diagram == null) return;

            // 저장 때마다 서버로 보낼 값
            var pnMgr = this.GetPartNumber(dt);

            // partnumbermanager가 없다면 생성해서 넣어준다.
            var partNumberMgr = this.PartNumberManager(diagram);
            if (partNumberMgr == null) return;

            foreach (var pn in pnMgr)
            {
                // The entity is matched by PartNo text, not by Id, and only the first match is
                // updated.
                if (partNumberMgr.Entities.Values.Any(e => (e as PartNumber).PartNo == pn.PartNo))
                {
                    ICircuitEntity singlePn = partNumberMgr.Entities.Values.Where(e => (e as PartNumber).PartNo == pn.PartNo).First();
                    (singlePn as PartNumber).Options = pn.Options;
                    partNumberMgr.Add(singlePn);
                }
                else // 새로 생성하는 경우 여기에 들어 온다.
                {
                    var pnObj = new PartNumber(pn.PartNo, pn.Description, pn.Options);

                    partNumberMgr.Add(pnObj);
                }
            }

            // The whole manager is sent at once, not just the changed entries. A success line goes
            // to the output pane only if ProperMsg accepts the reply.
            var updateInfos = new List<NetUpdateInfo> { new NetUpdateInfo(partNumberMgr, Tables.PartNumberMgr) };
            var msg = NetObjUtil.Send(true, null, updateInfos);

            if (NetObjBool.ProperMsg(msg))
            {
                this._app.AppendOutputTxt(MenuStrings.ID_PART_SUCCESSFULLY_SAVED);
            }
        }

        /// <summary>
        /// Applies one edited row. OldPartNo holds the part number the row had when it was last
        /// synced, so a rename can find and replace the old entity.
        /// </summary>
        private void partPanel_UpdatePartNumberEvent(string diagramId, int rowId, DataRow dr, List<CircuitDesignPackage.Foundation.Option> options, bool IsAdd)
        {
            if (string.IsNullOrEmpty(diagramId))
                return;

            var diagram = NetObjGetter.FindOneDocument<DesignDB>(Tables.Diagram, diagramId, AccessConfigService.AccessConfiguration.ActiveModule);
            if (diagram == null) return;

            // Both cells are read as text; an empty or DBNull cell gives an empty string.
            var pn = dr[PartCol.PartNo].ToString();
            var description = dr[PartCol.Description].ToString();

            if (string.IsNullOrEmpty(pn))
            {
                this._app.AppendOutputTxt(MenuStrings.ID_PART_NUMBER_CANONNOT_BE_BLANK);
                return;
            }

            var partNumberMgr = this.PartNumberManager(diagram);
            if (partNumberMgr == null) return;

            // 추가했던 pn을 저장할 때 options은 null이 안된다.
            var changePn = this.CreatePartNumber(dr, options);

            var oldpn = dr["OldPartNo"].ToString();

            // A row with no OldPartNo returns here without changing the manager or sending
            // anything.
            if (string.IsNullOrEmpty(oldpn))
                return;


            //Part Number가 컬럼에서 와서 새로 변경되는경우
            var pns1 = partNumberMgr.Entities.Where(e => (e.Value as PartNumber).PartNo == oldpn); // 기존 값이 있었다면 해당 옵션은 그대로 두고 PN만 바꾸어 주고
            if (pns1 != null)
            {
                if (pns1.Count() != 0)
                {
                    // The match is read before Rmv. After the removal the deferred query would no
                    // longer find it.
                    var chgpn = pns1.First().Value as PartNumber;
                    changePn.Options = chgpn.Options;
                    partNumberMgr.Rmv(chgpn.Id);
                }
            }

            partNumberMgr.Add(changePn);
            // Moving the new number into OldPartNo lets the next edit of this row find the entity
            // just added.
            dr["OldPartNo"] = pn;

            var updateInfos = new List<NetUpdateInfo> { new NetUpdateInfo(partNumberMgr, Tables.PartNumberMgr) };
            var msg = NetObjUtil.Send(true, null, updateInfos);
            // The grid is refreshed only when the server accepts the send, so a failed send leaves
            // the grid row as it was.
            if (NetObjBool.ProperMsg(msg))
                _partListTbl.UpdatePartNumberToGrid(pn, description, rowId, IsAdd);
        }

        private void partPanel_DeletePartNumberEvent(string diagramId, List<string> partNumbers)
        {
            if (string.IsNullOrEmpty(diagramId)) return;
            var diagram = NetObjGetter.FindOneDocument<DesignDB>(Tables.Diagram, diagramId, AccessConfigService.AccessConfiguration.ActiveModule);
            if (diagram == null) return;

            if (partNumbers == null) return;

            if (partNumbers.Count == 0) return;

            // partnumbermanager가 없다면 생성해서 넣어준다.
            var partNumberMgr = this.PartNumberManager(diagram);
            if (partNumberMgr == null) return;

            // Each name removes only its first matching entity. Names with no match are skipped,
            // and the manager is sent once after the loop.
            foreach (var pn in partNumbers)
            {
                var pns = partNumberMgr.Entities.Where(e => (e.Value as PartNumber).PartNo == pn);

                if (pns == null || !pns.Any())
                    continue;
                var pnk = pns.First().Key;
                partNumberMgr.Rmv(pnk);
            }

            var updateInfos = new List<NetUpdateInfo> { new NetUpdateInfo(partNumberMgr, Tables.PartNumberMgr) };
            var msg = NetObjUtil.Send(true, null, updateInfos);

            if (NetObjBool.ProperMsg(msg))
            {
            }
        }

        private void partPanel_UploadPartNumberEvent()
        {
            var filePath = this.ShowOpenExcelDialog("Select PartnumberList");
            if (string.IsNullOrEmpty(filePath))
                return;

            // excel 업로드 부분
            var pnLst = ExcelUploader.UploadExcelAboutPartNumber(filePath);

            if (pnLst == null)
                return;

            // The parsed list only fills the grid, and the server copy of the manager is untouched
            // here.
            this._partListTbl.UploadPartNumbertoTGrid(pnLst);
        }

        /// <summary>
        /// Looks up the diagram under the CircuitDiagram module rather than the active module. A
        /// pasted row replaces an entity only when its new PartNumber's Id is already a key in the
        /// manager, and other rows are ignored.
        /// </summary>
        private void partPanel_PastePartNumberEvent(string diagramId, DataTable dt)
        {
            if (string.IsNullOrEmpty(diagramId)) return;
            var diagram = NetObjGetter.FindOneDocument<DesignDB>(Tables.Diagram, diagramId, Apps.CircuitDiagram.ToString());
            if (diagram == null) return;

            var rows = dt.Rows.Count;
            if (rows == 0) return;

            // partnumbermanager가 없다면 생성해서 넣어준다.
            var partNumberMgr = this.PartNumberManager(diagram);
            if (partNumberMgr == null) return;

            for (var row = 0; row < rows; row++)
            {
                var dr = dt.Rows[row];
                // Called without options, so every pasted entity gets an empty Options dictionary.
                var pn = this.CreatePartNumber(dr);
                var pnName = pn.PartNo;

                if (partNumberMgr.Entities.ContainsKey(pn.Id))
                {
                    partNumberMgr.Rmv(pn.Id);
                    partNumberMgr.Add(pn);
                }
            }

            var updateInfos = new List<NetUpdateInfo> { new NetUpdateInfo(partNumberMgr, Tables.PartNumberMgr) };
            var msg = NetObjUtil.Send(true, null, updateInfos);

            if (NetObjBool.ProperMsg(msg))
            {
            }
        }

        private void partPanel_RefreshPartNumberEvent(string diagramId)
        {
            this.SetPartNumber(diagramId);
        }

        /// <summary>
        /// Loads the project stored under diagramId and shows its manager's part numbers in the
        /// grid. An empty PartNumberMgrId leaves the grid untouched.
        /// </summary>
        private void SetPartNumber(string diagramId)
        {
            ProjectDB project = NetObjGetter.FindOneDocument<ProjectDB>(Tables.Diagram, diagramId, AccessConfigService.AccessConfiguration.ActiveModule);
            if (project == null)
                return;

            var partManageId = project.PartNumberMgrId;
            
            if (!string.IsNullOrEmpty(partManageId))
            {
                var partNumberMgr = NetObjGetter.FindOneDocument<EntityManager>(Tables.PartNumberMgr, partManageId, AccessConfigService.AccessConfiguration.ActiveModule);
                if (partNumberMgr == null)
                {
                    // A manager id with no stored document gets an empty manager saved under that
                    // id, and the grid is cleared to match.
                    partNumberMgr = new EntityManager { Id = partManageId };
                    _partListTbl.SetPartNumbersToGrid(new List<PartNumber>());
                    NetObjUtil.SendSaveSzDoc(DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule),
                        CollectionNames.EntityManager, partNumberMgr, diagramId);
                }
                else
                {
                    var pns = partNumberMgr.Convert<PartNumber>();
                    _partListTbl.SetPartNumbersToGrid(pns);
                }
            }
        }

        /// <summary>
        /// Returns the diagram's manager. When none is stored, the diagram itself is sent first,
        /// and only after that succeeds is a new empty manager with the diagram's PartNumberMgrId
        /// returned. That new manager exists only in memory until the caller sends it.
        /// </summary>
        private EntityManager PartNumberManager(DesignDB diagram)
        {
            // partnumbermanager가 없다면 생성해서 넣어준다.
            var partManageId = diagram.PartNumberMgrId;
            var pnMgr = NetObjGetter.FindOneDocument<EntityManager>(Tables.PartNumberMgr, partManageId, AccessConfigService.AccessConfiguration.ActiveModule);

            if (pnMgr == null)
            {
                // PartNumberManager의 생성시 PartNumber를 그려야하므로 Diagram편집에서 처리함.
                var updateInfos = new List<NetUpdateInfo> { new NetUpdateInfo(diagram, Tables.Diagram) };
                var msg = NetObjUtil.Send(true, null, updateInfos);

                if (NetObjBool.ProperMsg(msg))
                    pnMgr = new EntityManager { Id = partManageId };
            }

            // This can still be null when the diagram send fails; callers then return without
            // sending.
            return pnMgr;
        }

        /// <summary>
        /// Reads the part number and description as text. Each option's value comes from the row
        /// column named by its Id, so every option Id must be a column in the row, and
        /// Convert.ToBoolean must accept its value, such as true or "True". A repeated option Id
        /// makes Dictionary.Add throw.
        /// </summary>
        private PartNumber CreatePartNumber(DataRow dr, List<CircuitDesignPackage.Foundation.Option> options = null)
        {
            var pn = dr[PartCol.PartNo].ToString();
            var description = dr[PartCol.Description].ToString();

            var circuitPn = new PartNumber(pn, description);

            var newOptions = new Dictionary<string, bool>();

            if (options != null)
            {
                foreach (CircuitDesignPackage.Foundation.Option opt in options)
                {
                    var option = dr[opt.Id];

                    newOptions.Add(opt.Id, Convert.ToBoolean(option));
                }
            }

            circuitPn.Options = newOptions;

            return circuitPn;
        }

        /// <summary>
        /// Returns the chosen path, or an empty string when the dialog is cancelled, which the
        /// upload handler treats as nothing to do.
        /// </summary>
        private string ShowOpenExcelDialog(string title)
        {
            var fileName = "";

            var dlg = new OpenFileDialog { Filter = "Excel통합문서|*.xls;*.xlsx|Excel(*.xls)|*.xls|Excel(*.xlsx)|*.xlsx", Title = title };

            if (dlg.ShowDialog() == DialogResult.OK)
            {

                fileName = dlg.FileName;

                return fileName;
            }

            return string.Empty;
        }
    }
}
