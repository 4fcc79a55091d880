/*
 * Opens saved wire, housing and cost reports from the option BOM database as docked tabs. Each
 * report kind has two methods. A ViewAll method shows a loading panel while its picker form is
 * built, then shows the picker as a modal dialog; its grid tab or folder tab yields a key record.
 * A LoadByDbId method fetches the key and value records that share that id, converts the stored
 * dates to local time, uncompresses and deserializes the JSON payloads, and adds a report panel to
 * the shared tabbed view. The constructor arguments go to every picker and panel. The cost report
 * also reads the public route info and codeColorMap fields at load time.
 */
namespace WiringSystem.Presentor.OptionBom_CostTeam
{
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    using DevExpress.XtraBars.Docking;
    using DevExpress.XtraBars.Docking2010.Views;
    using DevExpress.XtraBars.Docking2010.Views.Tabbed;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraSplashScreen;
    using DevExpress.Utils;

    using Newtonsoft.Json;
    using WiringSystem.Presentor.Gui;
    using WiringSystem.Presentor.Gui.Cost_UI;
    using WiringSystem.Presentor.Management;
    using WiringSystem.Presentor.OptionBom;
    using WiringSystem.Model.Parts;
    using Ionic.Zip;

    public class LoadOptionBom
    {
        /// <summary>
        /// The project tree given to each picker form's constructor.
        /// </summary>
        private TreeList tl_Project;
        /// <summary>
        /// Public and not set by the constructor. It is passed only to the cost report panel, as it
        /// stands when LoadCostReportByDbId runs.
        /// </summary>
        public DockPanel RouteInfoDockPanel;
        public ListView RouteInfoListView;
        /// <summary>
        /// The colour map from the constructor. It is passed to the wire and housing report panels.
        /// </summary>
        private Dictionary<string, int> m_codeColorMap;
        /// <summary>
        /// Public and separate from m_codeColorMap. The constructor does not set it, and only the
        /// cost report panel receives it.
        /// </summary>
        public Dictionary<string, int> codeColorMap;
        /// <summary>
        /// A shared reference to the caller's design list, handed to every report panel.
        /// </summary>
        private List<IHarnessDesign> m_designs;
        /// <summary>
        /// Each loaded report is added here as a document. The view is also passed into the panels.
        /// </summary>
        private TabbedView m_tabbedView;
        private string m_userName;

        /// <summary>
        /// Stores the caller's references without copying them. Later changes the caller makes to
        /// the map, the list or the view are therefore visible to panels built afterwards.
        /// </summary>
        public LoadOptionBom(TreeList tl_P, Dictionary<string, int> codeColorMap, List<IHarnessDesign> designs, TabbedView tabbedView, string userName)
        {
            tl_Project = tl_P;
            m_codeColorMap = codeColorMap;
            m_designs = designs;
            m_tabbedView = tabbedView;
            m_userName = userName;
        }

        /// <summary>
        /// Delegates to CostHelper.UnCompress. It turns a stored byte payload into the JSON text
        /// that the deserialization calls below read.
        /// </summary>
        private string UnCompress(byte[] byteData)
        {
            return CostHelper.UnCompress(byteData);
        }

        #region Wire Option BOM

        /// <summary>
        /// Only an OK dialog result with a key record that has a non-empty Id and DesignID leads to
        /// a load. Cancel, no selection or a row of another type returns quietly.
        /// </summary>
        public void ViewAllWireOptionBomDb()
        {
            // 프로그레스바
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            // Any open loading panel is closed first, so only one is shown at a time. This panel
            // covers only the construction of the picker form and is closed before ShowDialog, so
            // it does not sit over the modal picker.
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Loading WIRE BOM Data in DB..");

            LoadWireOptionBomForm frm = new LoadWireOptionBomForm(tl_Project, m_userName);

            SplashScreenManager.CloseForm();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The selected tab decides where the key comes from: the grid's focused row or the
                // folder tab's selected item. Any other tab does nothing.
                if (frm.tabControl1.SelectedTab == frm.tabPageGrid)
                {
                    object obj = frm.gridView1.GetFocusedRow();
                    if (obj == null) return;

                    // The as-cast gives null for a focused row of any other type, which ends the
                    // method.
                    WireOptionDbKeyData keyData = obj as WireOptionDbKeyData;
                    if (keyData == null) return;
                    if (string.IsNullOrEmpty(keyData.Id)) return;
                    // DesignID must be present even though only Id is passed on, so a record
                    // without a design is never opened.
                    if (string.IsNullOrEmpty(keyData.DesignID)) return;

                    LoadWireOptionBomByDbId(keyData.Id);
                }
                else if (frm.tabControl1.SelectedTab == frm.tabPageFolder)
                {
                    // Read from the picker's field after the dialog has closed.
                    WireOptionDbKeyData keyData = frm.m_selectedFolderItem;
                    if (keyData == null) return;
                    if (string.IsNullOrEmpty(keyData.Id)) return;
                    if (string.IsNullOrEmpty(keyData.DesignID)) return;

                    LoadWireOptionBomByDbId(keyData.Id);
                }
            }
        }

        /// <summary>
        /// The key record (name, user, description, dates) and the value record (compressed JSON
        /// payloads) are separate documents looked up with the same id. An empty id returns before
        /// any loading panel is shown.
        /// </summary>
        public void LoadWireOptionBomByDbId(string dbId)
        {
            if (string.IsNullOrEmpty(dbId)) return;

            // 프로그레스바
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Loading WIRE BOM Report..");


            // Key Data와 Value Data 로드
            WireOptionDbKeyData keyData = HarnessAppSettings.OptionBomDB.Find<WireOptionDbKeyData>(dbId);
            // If either record is missing, the method returns before any panel is built.
            if (keyData == null) return;
            WireOptionDbValueData valueData = HarnessAppSettings.OptionBomDB.Find<WireOptionDbValueData>(dbId);
            if (valueData == null) return;

            // 저장된 DateTime을 클라이언트가 설정한 Time Zone으로 변환
            keyData.SavedDate = keyData.SavedDate.ToLocalTime();
            // ToLocalTime treats a Kind of Unspecified as UTC and leaves Local values unchanged.
            // The fetched key object is changed in memory only, and the panel receives the
            // converted values.
            keyData.CreationDate = keyData.CreationDate.ToLocalTime();

            // 각종 Json 파일 압축 해제
            List<WireOptionBomItem> wireItemlist = JsonConvert.DeserializeObject<List<WireOptionBomItem>>(UnCompress(valueData.WireItemListDoc), new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None });
            List<List<HsgItem>> hsgItemListOfWire = JsonConvert.DeserializeObject<List<List<HsgItem>>>(UnCompress(valueData.HsgItemListOfWireDoc), new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None });
            List<WireList> missingWireList = JsonConvert.DeserializeObject<List<WireList>>(UnCompress(valueData.MissingCircuitListDoc), new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None });

            // 와이어 옵션 리포트 패널 생성
            OptionWireListPannel optionWireBomForm = new OptionWireListPannel(m_codeColorMap,
                                                                              keyData.Name,
                                                                              keyData.User,
                                                                              keyData.Description,
                                                                              m_designs,
                                                                              m_tabbedView,
                                                                              keyData.DesignID,
                                                                              keyData.SavedDate,
                                                                              keyData.CreationDate,
                                                                              keyData.ProgramTime,
                                                                              wireItemlist,
                                                                              hsgItemListOfWire,
                                                                              missingWireList);
            // Fill docking makes the panel take the whole document area of its tab.
            optionWireBomForm.Dock = DockStyle.Fill;

            // BeginUpdate and EndUpdate group adding the document and setting its caption and tag
            // into one layout update.
            m_tabbedView.BeginUpdate();
            BaseDocument doc = m_tabbedView.AddDocument(optionWireBomForm);
            doc.Caption = keyData.Name;
            // The tag joins a kind prefix with the design id. For example, DesignID "D7" gives
            // "[WIRE]D7", so wire and housing reports of the same design get different tags.
            doc.Tag = "[WIRE]" + keyData.DesignID;
            m_tabbedView.EndUpdate();

            SplashScreenManager.CloseForm();
        }

        #endregion

        #region HSG Option BOM

        /// <summary>
        /// Follows the same steps as ViewAllWireOptionBomDb, using the housing picker and
        /// HsgOptionDbKeyData. The same OK, type, Id and DesignID checks apply to both tabs.
        /// </summary>
        public void ViewAllHsgOptionBomDb()
        {
            // 프로그레스바
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Loading HSG BOM Data in DB..");

            LoadHsgOptionBomForm frm = new LoadHsgOptionBomForm(tl_Project, m_userName);

            SplashScreenManager.CloseForm();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (frm.tabControl1.SelectedTab == frm.tabPageGrid)
                {
                    object obj = frm.gridView1.GetFocusedRow();
                    if (obj == null) return;

                    HsgOptionDbKeyData keyData = obj as HsgOptionDbKeyData;
                    if (keyData == null) return;
                    if (string.IsNullOrEmpty(keyData.Id)) return;
                    if (string.IsNullOrEmpty(keyData.DesignID)) return;

                    LoadHsgOptionBomByDbId(keyData.Id);
                }
                else if (frm.tabControl1.SelectedTab == frm.tabPageFolder)
                {
                    HsgOptionDbKeyData keyData = frm.m_selectedFolderItem;
                    if (keyData == null) return;
                    if (string.IsNullOrEmpty(keyData.Id)) return;
                    if (string.IsNullOrEmpty(keyData.DesignID)) return;

                    LoadHsgOptionBomByDbId(keyData.Id);
                }
            }
        }

        /// <summary>
        /// Follows the same steps as LoadWireOptionBomByDbId, using the housing key and value
        /// records. The value record carries five compressed payloads instead of three.
        /// </summary>
        public void LoadHsgOptionBomByDbId(string dbId)
        {
            if (string.IsNullOrEmpty(dbId)) return;

            // 프로그레스바
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Loading HSG BOM Report..");


            // Key Data와 Value Data 로드
            HsgOptionDbKeyData keyData = HarnessAppSettings.OptionBomDB.Find<HsgOptionDbKeyData>(dbId);
            if (keyData == null) return;
            HsgOptionDbValueData valueData = HarnessAppSettings.OptionBomDB.Find<HsgOptionDbValueData>(dbId);
            if (valueData == null) return;

            // 저장된 DateTime을 클라이언트가 설정한 Time Zone으로 변환
            keyData.SavedDate = keyData.SavedDate.ToLocalTime();
            keyData.CreationDate = keyData.CreationDate.ToLocalTime();

            // 각종 Json 파일 압축 해제
            List<HsgOptionBomItem> hsgItemlist = JsonConvert.DeserializeObject<List<HsgOptionBomItem>>(UnCompress(valueData.HsgListDoc), new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None });

            // The per-housing wire and segment lists are dictionaries keyed by int. JSON object
            // keys are strings, and Json.NET converts them back to int while deserializing.
            Dictionary<int, List<WireOptionBomItem>> wireListOnHsg = JsonConvert.DeserializeObject<Dictionary<int, List<WireOptionBomItem>>>(UnCompress(valueData.WireListOnHsgItemDoc), new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None });
            Dictionary<int, List<SegmentItem>> segListOnHsg = JsonConvert.DeserializeObject<Dictionary<int, List<SegmentItem>>>(UnCompress(valueData.SegListOnHsgItemDoc), new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None });

            List<WireList> missingWireList = JsonConvert.DeserializeObject<List<WireList>>(UnCompress(valueData.MissingCircuitListDoc), new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None });

            // The error map keeps string keys, each mapped to an HsgBomErrorItem.
            Dictionary<string, HsgBomErrorItem> errorMap = JsonConvert.DeserializeObject<Dictionary<string, HsgBomErrorItem>>(UnCompress(valueData.ErrorMapDoc), new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None });

            // 하우징 옵션 리포트 패널 생성
            OptionHsgListPannel optionHsgBomForm = new OptionHsgListPannel(m_codeColorMap,
                                                                           keyData.Name,
                                                                           keyData.User,
                                                                           keyData.Description,
                                                                           m_designs,
                                                                           m_tabbedView,
                                                                           keyData.DesignID,
                                                                           keyData.SavedDate,
                                                                           keyData.CreationDate,
                                                                           keyData.ProgramTime,
                                                                           hsgItemlist,
                                                                           wireListOnHsg,
                                                                           segListOnHsg,
                                                                           missingWireList,
                                                                           errorMap); 
            optionHsgBomForm.Dock = DockStyle.Fill;

            m_tabbedView.BeginUpdate();
            BaseDocument doc = m_tabbedView.AddDocument(optionHsgBomForm);
            doc.Caption = keyData.Name;
            // Uses the housing prefix, so DesignID "D7" gives "[HSG]D7".
            doc.Tag = "[HSG]" + keyData.DesignID;
            m_tabbedView.EndUpdate();

            SplashScreenManager.CloseForm();
        }
        #endregion

        #region Cost Report

        /// <summary>
        /// Uses the same picker pattern with the cost report picker and CostReportDbKeyData.
        /// </summary>
        public void ViewAllCostReportDb()
        {
            // 프로그레스바
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Loading Cost Report in DB..");

            LoadCostReportForm frm = new LoadCostReportForm(tl_Project, m_userName);

            SplashScreenManager.CloseForm();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (frm.tabControl1.SelectedTab == frm.tabPageGrid)
                {
                    object obj = frm.gridView1.GetFocusedRow();
                    if (obj == null) return;

                    CostReportDbKeyData keyData = obj as CostReportDbKeyData;
                    if (keyData == null) return;
                    // The grid path requires only a non-empty Id here. The folder path below also
                    // requires a DesignID.
                    if (string.IsNullOrEmpty(keyData.Id)) return;

                    LoadCostReportByDbId(keyData.Id);
                }
                else if (frm.tabControl1.SelectedTab == frm.tabPageFolder)
                {
                    CostReportDbKeyData keyData = frm.m_selectedFolderItem;
                    if (keyData == null) return;
                    if (string.IsNullOrEmpty(keyData.Id)) return;
                    if (string.IsNullOrEmpty(keyData.DesignID)) return;

                    LoadCostReportByDbId(keyData.Id);
                }
            }
        }

        /// <summary>
        /// For cost reports only SavedDate is converted to local time. The key record's other
        /// fields, including the strRev and rate strings, are passed to the panel as stored.
        /// </summary>
        public void LoadCostReportByDbId(string dbId)
        {
            if (string.IsNullOrEmpty(dbId)) return;

            // 프로그레스바
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Loading Cost Report..");


            // Key Data와 Value Data 로드
            CostReportDbKeyData keyData = HarnessAppSettings.OptionBomDB.Find<CostReportDbKeyData>(dbId);
            if (keyData == null) return;
            CostReportDbValueData valueData = HarnessAppSettings.OptionBomDB.Find<CostReportDbValueData>(dbId);
            if (valueData == null) return;

            // 저장된 DateTime을 클라이언트가 설정한 Time Zone으로 변환
            keyData.SavedDate = keyData.SavedDate.ToLocalTime();

            // 디자인 이미지 변환
            Image image = null;
            // Any exception from the image conversion is swallowed and image stays null, so the
            // report still opens, just without a picture. The later image as Bitmap cast also
            // gives null for an Image that is not a Bitmap.
            try
            {
                image = Lemonade.ImageUtil.ByteArrayToImage(valueData.DesignImage);
            }
            catch
            {
            }

            // 각종 Json 파일 압축 해제
            DataTable pnTable = JsonConvert.DeserializeObject<DataTable>(UnCompress(valueData.PnTable), new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None });
            List<WireOptionBomItem> wireItemlist = JsonConvert.DeserializeObject<List<WireOptionBomItem>>(UnCompress(valueData.WireBom), new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None });
            List<HsgOptionBomItem> hsgItemlist = JsonConvert.DeserializeObject<List<HsgOptionBomItem>>(UnCompress(valueData.HsgBom), new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None });
            DataTable coverCostTable = JsonConvert.DeserializeObject<DataTable>(UnCompress(valueData.CoverCost), new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None });
            DataTable matCostTable = JsonConvert.DeserializeObject<DataTable>(UnCompress(valueData.MatCost), new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None });
            DataTable proTable = JsonConvert.DeserializeObject<DataTable>(UnCompress(valueData.ProCost), new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None });
            DataTable pnMatDataTable = JsonConvert.DeserializeObject<DataTable>(UnCompress(valueData.PnCost), new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None });
            Dictionary<string, List<string>> proCodeMap = JsonConvert.DeserializeObject<Dictionary<string, List<string>>>(UnCompress(valueData.proCodeMap), new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None });

            // 코스트 리포트 패널 생성
            CostReportPanelByDB CostReportForm = new CostReportPanelByDB(m_userName,
                                                                         keyData.DesignID,
                                                                         keyData.Info,
                                                                         keyData.Name,
                                                                         keyData.User,
                                                                         keyData.Description,
                                                                         keyData.SavedDate,
                                                                         keyData.PnList,
                                                                         keyData.strRev,
                                                                         keyData.strWageRate,
                                                                         keyData.strRates,
                                                                         keyData.strWireCost,
                                                                         keyData.strType,
                                                                         keyData.strLineType,
                                                                         image as Bitmap,
                                                                         pnTable,
                                                                         wireItemlist,
                                                                         hsgItemlist,
                                                                         coverCostTable,
                                                                         matCostTable,
                                                                         proTable,
                                                                         pnMatDataTable,
                                                                         proCodeMap,
                                                                         m_designs, m_tabbedView, RouteInfoDockPanel, RouteInfoListView, codeColorMap);
            CostReportForm.Dock = DockStyle.Fill;

            m_tabbedView.BeginUpdate();
            BaseDocument doc = m_tabbedView.AddDocument(CostReportForm);
            doc.Caption = "Cost Report";
            // The caption and tag are fixed and not tied to the design, so every cost report tab
            // reads Cost Report and carries the same tag.
            doc.Tag = "[CostReport]";
            m_tabbedView.EndUpdate();
                
            SplashScreenManager.CloseForm();
        }
        #endregion  // Cost Report

    }
}
