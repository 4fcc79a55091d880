/*
 * Connects a wire-list grid panel to the database and to Excel import. The constructor subscribes
 * to the panel's save and upload events. Upload lets the user pick an Excel file, turns it into a
 * DataTable and puts it in the panel's grid. Save reads the grid's table back, turns each row that
 * has a wire value into WireData, and sends those wires under the diagram's wire-list manager in a
 * single update. The manager is looked up by the id stored on the diagram; if it is not found, the
 * diagram is resent and a new manager is made with that same id.
 */
using Localization;
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using NetDataAccess;
using NetDataPkg;
using static PanelUI.ProjectMgr.PnlWireListTable;
using System.Data;
// using Lemonade.CadSytemInterface; (no file declares this namespace)
// using CircuitDesignPackage.Caadx_Class; (no file declares this namespace)
using CircuitDesignPackage;
using CircuitDesignPackage.Report;

namespace PanelUI.ProjectMgr
{
    public class WireTableController
    {
        private PnlWireListTable _wirePanel;
        private IApp _app;
        private MenuLocalizer _lz;
        private NetMessage _nm;
        /// <summary>
        /// Each controller built for a panel adds its own handlers, so two controllers on one panel
        /// would run every save and upload twice.
        /// </summary>
        public WireTableController(IApp app, PnlWireListTable wirePnl)
        {
            _app = app;
            _lz = LocalizerUtil.GetMenuLocalizer();
            _nm = new NetMessage(AccessConfigService.AccessConfiguration.User);

            _wirePanel = wirePnl;
            _wirePanel.SaveWireListEvent += new PnlWireListTable.SaveWireListHandler(wirePanel_SaveWireListEvent);
            _wirePanel.UploadWireListEvent += new PnlWireListTable.UploadWireListHandler(wirePanel_UploadWireListEvent);
        }

        private void wirePanel_SaveWireListEvent(string diagramId, DataTable dt)
        {
            // A missing diagram id, a grid never bound to a table, or a diagram not found in the
            // database ends the save silently, with no message in the output window.
            if (String.IsNullOrEmpty(diagramId) || dt == null)
                return;

            //Diagram을 DB에서 찾는다.
            DesignDB diagram = NetObjGetter.FindOneDocument<DesignDB>(Tables.CablePartDiagram, diagramId, AccessConfigService.AccessConfiguration.ActiveModule);
            if (diagram == null)
                return;

            
            // Rows with an empty Wire cell are dropped here, so a table of 10 rows with 2 blank
            // Wire cells gives 8 wires.
            IList<WireData> wireDatas = GetWireData(dt);

            //Diagram의 WireListMgrId로 WireListManager를 만든다.
            EntityManager existingManager = WireManager(diagram);
            if (existingManager == null)
                return;

            // Only the id of the found manager is carried over, so the update holds just the wires
            // read from the grid now and not the wires the stored manager already held.
            EntityManager wireManager = new EntityManager()
            {
                Id = existingManager.Id,
            };
            
            // Each row is copied with a fresh id from Generator.NewId, so saving the same grid
            // twice gives every wire a different id each time.
            foreach (WireData wire in wireDatas)
            {
                //DB저장을 위한 wireData 복제
                WireData wireInfo = new WireData()
                {
                    Id = Generator.NewId(),
                    HARN = wire.HARN,
                    WIRE = wire.WIRE,
                    SQUA = wire.SQUA,
                    COL = wire.COL,
                    MAT = wire.MAT,
                    FROM_CONNECTOR = wire.FROM_CONNECTOR,
                    PIN_ID1 = wire.PIN_ID1,
                    T1 = wire.T1,
                    TO_CONNECTOR = wire.TO_CONNECTOR,
                    PIN_ID2 = wire.PIN_ID2,
                    T2 = wire.T2,
                    APPCODE = wire.APPCODE,
                    Pair = wire.Pair,
                    WireType = wire.WireType,
                    FROM_CONN_LIBID = wire.FROM_CONN_LIBID,
                    TO_CONN_LIBID = wire.TO_CONN_LIBID
                };

                wireManager.Add(wireInfo);
            }

            List<NetUpdateInfo> updates = new List<NetUpdateInfo>();
            updates.Add(new NetUpdateInfo(wireManager, Tables.EntityManager));
            // The manager and all of its wires are sent together as a single update, and the
            // output window is only written to when the server accepts the update.
            NetMessage msg = NetObjUtil.Send(true, null, updates, null);
            if (NetObjBool.ProperMsg(msg))
                _app.AppendOutputTxt(MenuStrings.WireListSaved);
        }

        //저장한 엑셀파일의 데이터를 Form위에 출력한다.
        private void wirePanel_UploadWireListEvent()
        {
            // A cancelled dialog gives an empty string, which is still passed to the uploader;
            // only a null table stops the grid update.
            string filename = ShowOpenExcelDialog("Select WireList");

            DataTable dt = CircuitDesignPresentor.Helper.ExcelUploader.UploadExcelAboutWireList(filename);
            if (dt == null)
                return;

            _wirePanel.UpdateWireListToGrid(dt, true);
        }

        //Excel에서 DataTable로 변환한 DataTable을 WireData로 변경시켜주기
        private IList<WireData> GetWireData(DataTable dt)
        {
            List<WireData> data = new List<WireData>();
            // DataTable.Rows enumerates as object, hence the cast to DataRow on the next line.
            foreach (var rowData in dt.Rows)
            {
                DataRow dr = rowData as DataRow;
                // A DBNull cell also gives an empty string from ToString, so null Wire cells are
                // skipped too; a table without a Wire column throws here.
                if (String.IsNullOrEmpty(dr["Wire"].ToString()))
                    continue;

                // Grid column names differ from the field names: Color fills COL, Option fills
                // APPCODE, and FromConnId and ToConnId fill the connector library ids.
                WireData wire = new WireData()
                {
                    HARN = dr["Harn"].ToString(),
                    WIRE = dr["Wire"].ToString(),
                    SQUA = dr["Squa"].ToString(),
                    COL = dr["Color"].ToString(),
                    MAT = dr["Mat"].ToString(),
                    FROM_CONNECTOR = dr["FromConnector"].ToString(),
                    PIN_ID1 = dr["Pin1"].ToString(),
                    T1 = dr["T1"].ToString(),
                    TO_CONNECTOR = dr["ToConnector"].ToString(),
                    PIN_ID2 = dr["Pin2"].ToString(),
                    T2 = dr["T2"].ToString(),
                    APPCODE = dr["Option"].ToString(),
                    Pair = dr["Pair"].ToString(),
                    WireType = dr["WireType"].ToString(),
                    FROM_CONN_LIBID = dr["FromConnId"].ToString(),
                    TO_CONN_LIBID = dr["ToConnId"].ToString()
                };
                data.Add(wire);
            }

            return data;

        }

        /// <summary>
        /// Returns null when no manager has the diagram's id and the diagram update is rejected;
        /// the save handler then stops.
        /// </summary>
        private EntityManager WireManager(DesignDB diagram)
        {
            //Diagram에 있는 WireManager ID를 확인한다.
            string EMId = diagram.WireListMgrId;
            
            //Id로 DB에서 확인한다.
            EntityManager wireMgr = NetObjGetter.FindOneDocument<EntityManager>(Tables.EntityManager, EMId, AccessConfigService.AccessConfiguration.ActiveModule);

            //DB에 없으면 Diagram을 DB에 갱신하고 같은 ID의 WireListManager를 만든다.
            if (wireMgr == null)
            {
                // The diagram is sent before the manager is made. The new manager exists only in
                // memory here and reaches the database through the caller's later update under the
                // same id.
                List<NetUpdateInfo> update = new List<NetUpdateInfo>();
                update.Add(new NetUpdateInfo(diagram, Tables.CablePartDiagram));
                NetMessage msg = NetObjUtil.Send(true, null, update, null);
                if (NetObjBool.ProperMsg(msg))
                    wireMgr = new EntityManager() { Id = EMId };
            }

            return wireMgr;
        }


        //Excel관련
        private string ShowOpenExcelDialog(string title)
        {
            string filePath = "";
            OpenFileDialog FD = new OpenFileDialog()
            {
                Filter = "Excel통합문서|*.xls;*.xlsx|Excel(*.xls)|*.xls|Excel(*.xlsx)|*.xlsx",
                Title = title
            };

            // The path is returned only on OK; any other dialog result gives an empty string.
            if (FD.ShowDialog() == DialogResult.OK)
            {
                filePath = FD.FileName;

                return filePath;
            }

            else
                return string.Empty;
        }

    }
}
