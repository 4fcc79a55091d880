/*
 * A WinForms dialog shows and edits the jig specification of one connector housing: the base info,
 * a banded pin-spec grid, the connector symbol drawing, six jig photos with notes, the pin model
 * image and the notes text. Both constructors end in SetSpecificationData, which fills every
 * section from _currentConnDB in a fixed order. The first constructor works on the connector for a
 * given internal number and the logged-in user. The second takes a tooling list, a save path and a
 * tooling connector map, and sets the auto-closing and multi-screenshot flags for a run driven
 * from the Shown event. Symbol drawings come from stored JSON, which a custom binder limits to a
 * narrow set of types.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using MongoDB.Bson;
using MongoRepository;
using Newtonsoft.Json;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Management.UserAuthMgr;
using ConnectorHousing = WiringSystem.Model.Parts.ConnectorHousing;
// using ConnectorHousingVersion = WiringSystem.Model.Parts.ConnectorHousingVersion; (no file declares this type)
// using FieldModel = WiringSystem.Model.Parts.FieldModel; (no file declares this type)
// using FieldModelConnectorVer = WiringSystem.Model.Parts.FieldModelConnectorVer; (no file declares this type)
// using FProofFileVersion = WiringSystem.Model.Parts.FProofFileVersion; (no file declares this type)
using HarnessSymbol = WiringSystem.Presentor.Management.HarnessSymbol;
// using HarnessSymbolInfo = WiringSystem.Presentor.Management.HarnessSymbolInfo; (no file declares this type)
using HarnessDesignSymbolManager = WiringSystem.Presentor.Management.HarnessDesignSymbolManager;
using ZenbeNex;
using ZenbeNex.Util;
using Lemonade.Core;
using ZenbeNex.Command;
// using ZenbeNex.Figures; (no file declares this namespace)
using ZenbeNex.View;
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
using ZenbeNex.Helper;
// using ZenbeNex.Strategy; (no file declares this namespace)
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
// using WiringSystem.Presentor.Helper.ExportConvert; (no file declares this namespace)
// using WiringSystem.Presentor.Gui.History; (no file declares this namespace)
// using WiringSystem.Model.Foundation.History; (no file declares this namespace)
// using WiringSystem.Presentor.Helper.Login; (no file declares this namespace)
// using WiringSystem.Model.Foundation.History.ExportSheetCheckHistory; (no file declares this namespace)
using ErrorMessage;
// using WiringSystem.Presentor.Helper.PublicClass; (no file declares this namespace)
// using WiringSystem.Presentor.Helper.PublicClass.SqliteControl; (no file declares this namespace)
using DevExpress.XtraGrid;
// using WiringSystem.Model.Managements.Approval; (no file declares this namespace)
// using WiringSystem.Model.Foundation.Managements.User; (no file declares this namespace)
using Ionic.Zip;
using System.IO.Compression;
using System.Security.Policy;

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    public partial class SpecificationManagementForm : DevExpress.XtraEditors.XtraForm
    {
        #region 멤버 변수----------------------------------------       
        /// <summary>
        /// The connector whose specification every Set* method reads. It starts as an empty
        /// housing, so the sections read this instance unless a constructor replaces it.
        /// </summary>
        private ConnectorHousing _currentConnDB = new ConnectorHousing();

        private string _jigImageType = string.Empty;

        private string _jigImageid = string.Empty;

        private string _pinImageid = string.Empty;

        NetworkTime _nt = new NetworkTime();

        ContextMenu _cxtMenu;

        UserMgr_M _userInfo;

        // DB에서 받아온 모든 특성자 정보 (key: connector.InternalNumber, vlaue: connector)
        Dictionary<string, ConnectorHousing> _connAllDBMap; // 생성자에서 값이 지정됨

        public Dictionary<string, ConnectorHousing> _toolingConnDBMap;

        List<ToolingList> _toolingList;

        bool _actvieDataCheck = false;

        MultiScreenshotForm _msf;

        public Dictionary<string, Bitmap> _spImageMap;

        private string _savePath;

        /// <summary>
        /// Fixed image ids that SetImage passes to FBDHelper.GetImage for pin model types A, F and
        /// M. _fImageid is the default when no other type is chosen.
        /// </summary>
        string _aImageid = "5da02eab7ab00660f4956373";

        string _fImageid = "5da02eb57ab00660f4956714";

        string _mImageid = "604030087ab0064cc4e1695b";

        /// <summary>
        /// Both flags are set only by the tooling-list constructor, which marks that run as
        /// automatic and multi-screenshot.
        /// </summary>
        bool autoClosing = false;

        bool multiScCheck = false;

        string _ApprovalType = string.Empty;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl_specification;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraEditors.MemoEdit memoEdit_jigNotes;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox9;
        private DevExpress.XtraGrid.GridControl gridControl_jigRevision;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_jigRevision;
        private DevExpress.XtraEditors.TextEdit textEdit7;
        private DevExpress.XtraEditors.TextEdit textEdit12;
        private DevExpress.XtraEditors.TextEdit textEdit10;
        private DevExpress.XtraEditors.TextEdit textEdit_jigPartNumber;
        private DevExpress.XtraEditors.TextEdit textEdit18;
        private DevExpress.XtraEditors.TextEdit textEdit_jigPartName;
        private DevExpress.XtraEditors.TextEdit textEdit_jigNo;
        private DevExpress.XtraEditors.TextEdit textEdit13;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private DevExpress.XtraEditors.TextEdit textEdit_image3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private DevExpress.XtraEditors.TextEdit textEdit_image5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private DevExpress.XtraEditors.TextEdit textEdit_image4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private DevExpress.XtraEditors.TextEdit textEdit_image6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private DevExpress.XtraEditors.TextEdit textEdit_image1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private DevExpress.XtraEditors.TextEdit textEdit_image2;
        private DevExpress.XtraEditors.TextEdit textEdit15;
        private DevExpress.XtraGrid.GridControl gridControl_pinSpecification;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gridView_pinSpecification;
        private System.Windows.Forms.PictureBox pictureBox_jig3;
        private System.Windows.Forms.PictureBox pictureBox_jig5;
        private System.Windows.Forms.PictureBox pictureBox_jig4;
        private System.Windows.Forms.PictureBox pictureBox_jig6;
        private System.Windows.Forms.PictureBox pictureBox_jig1;
        private System.Windows.Forms.PictureBox pictureBox_jig2;
        private DevExpress.XtraGrid.GridControl gridControl_fProof;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_fProof;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        private System.Windows.Forms.GroupBox groupBox11;
        private DevExpress.XtraEditors.TextEdit textEdit4;
        private DevExpress.XtraEditors.TextEdit textEdit14;
        private DevExpress.XtraEditors.TextEdit textEdit17;
        private System.Windows.Forms.GroupBox groupBox10;
        private DevExpress.XtraGrid.GridControl gridControl_pinRevision;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_pinRevision;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
        private System.Windows.Forms.GroupBox groupBox6;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraEditors.TextEdit textEdit19;
        private DevExpress.XtraEditors.TextEdit textEdit_pinPartNumber;
        private DevExpress.XtraEditors.TextEdit textEdit21;
        private DevExpress.XtraEditors.TextEdit textEdit_pinPartName;
        private DevExpress.XtraEditors.TextEdit textEdit_pinManufactur;
        private DevExpress.XtraEditors.TextEdit textEdit24;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel15;
        private DevExpress.XtraBars.Navigation.TileNavPane tileNavPane1;
        private DevExpress.XtraBars.Navigation.NavButton navButton_save;
        private DevExpress.XtraBars.Navigation.NavButton navButton_convertToJpg;
        private DevExpress.XtraBars.Navigation.NavButton navButton_imageUpload;
        private DevExpress.XtraBars.Navigation.NavButton navButton_multiScreenshots;
        private DevExpress.XtraBars.Navigation.NavButton navButton_refresh;
        private System.Windows.Forms.GroupBox groupBox8;
        private DevExpress.XtraGrid.GridControl gridControl_circuitTestPinVer;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_circuitTestPinVer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel16;
        private System.Windows.Forms.GroupBox groupBox_connSymbol;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel17;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private DevExpress.XtraEditors.TextEdit textEdit_conColor;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel18;
        private System.Windows.Forms.PictureBox pictureBox_pin;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.CheckEdit checkEdit_aType;
        private DevExpress.XtraEditors.CheckEdit checkEdit_fType;
        private DevExpress.XtraEditors.CheckEdit checkEdit_mType;
        private DevExpress.XtraBars.Navigation.NavButton navButton_imagesUpload;
        private DevExpress.XtraEditors.TextEdit textEdit_jig승인;
        private DevExpress.XtraEditors.TextEdit textEdit_jig검토;
        private DevExpress.XtraEditors.TextEdit textEdit_jig작성;
        private DevExpress.XtraEditors.TextEdit textEdit_pin승인;
        private DevExpress.XtraEditors.TextEdit textEdit_pin검토;
        private DevExpress.XtraEditors.TextEdit textEdit_pin작성;
        #endregion

        #region 생성자ㅜ-----------------------------------
        /// <summary>
        /// Opens the form for one connector. InitializeComponent must run first, because every Set*
        /// call writes to controls it creates. The user info and the full connector map are stored
        /// before SetCurrentConnectorDB and SetSpecificationData run, so both are in place when
        /// those calls need them.
        /// </summary>
        public SpecificationManagementForm(string internalNumber, UserMgr_M userInfo, Dictionary<string, ConnectorHousing> connAllDBMap)
        {
            InitializeComponent();

            _userInfo = userInfo;
            _connAllDBMap = connAllDBMap;
            SetCurrentConnectorDB(internalNumber);

            SetSpecificationData();
        }
        /// <summary>
        /// Opens the form for a batch run over a tooling list. No internal number is given here, so
        /// _currentConnDB keeps its initial value when SetSpecificationData runs. The screenshot
        /// map starts empty and is exposed publicly for the caller to read.
        /// </summary>
        public SpecificationManagementForm(Dictionary<string, ConnectorHousing> connAllDBMap, List<ToolingList> tls, string savePath, Dictionary<string, ConnectorHousing> toolingConnDBMap)
        {
            InitializeComponent();
            _spImageMap = new Dictionary<string, Bitmap>();

            _connAllDBMap = connAllDBMap;
            _toolingList = tls;
            _savePath = savePath;
            _toolingConnDBMap = toolingConnDBMap;

            autoClosing = true; multiScCheck = true;

            SetSpecificationData();
            // Subscribed after the sections are filled, so the handler runs on first display with
            // the form already populated.
            Shown += SpecificationManagementForm_Shown;
        }
        // 특성서 데이터 보여주기
        private void SetSpecificationData()
        {
            // The multi-screenshot button is hidden on both paths, whatever the flags set by the
            // constructor.
            this.navButton_multiScreenshots.Visible = false;

            // The order has one hard dependency: SetJigPinGridBand creates the band columns whose
            // field names the pin-spec DataTable must match. The other sections each read
            // _currentConnDB on their own.
            SetJigBaseInfo();       // 지그 정보
            SetJigPinGridBand();    // 지그 항목 설정
            SetCadcontrol();        // cadcontrol 이미지 보여주기
            SetImage();             // 컨넥터 이미지 보여주기
            SetNote();              // 특이사항 설정
            SetRevisionGrid();
            SetfProofGrid();        // 최종 history

            SetCircuitTestPinGird();

            SetApprovalInfo();
        }
        #region JigInfo구성
        /// <summary>
        /// Fills the text boxes from the jig specification. The pin-side part name and part number
        /// repeat the jig part name and the connector's manufacturer number.
        /// </summary>
        void SetJigBaseInfo()
        {
            this.textEdit_jigNo.Text = _currentConnDB.JigSpecification.Number;
            this.textEdit_jigPartName.Text = _currentConnDB.JigSpecification.PartName;
            this.textEdit_jigPartNumber.Text = _currentConnDB.ManufacturerNumber;
            this.textEdit_conColor.Text = _currentConnDB.JigSpecification.ConnectorColor;
            // 업체정보
            var coopMap = HarnessAppSettings.LibraryManagementDB.Items<Cooperation>().ToDictionary(cooperation => cooperation.Id);
            string manufactur = string.Empty;
            // If the manufacturer id is not among the records, the manufacturer box is cleared to
            // an empty string rather than left with an old value.
            if (coopMap.ContainsKey(_currentConnDB.ManufacturerInfoId))
            {
                manufactur = coopMap[_currentConnDB.ManufacturerInfoId].Name;
            }
            this.textEdit_pinManufactur.Text = manufactur;

            this.textEdit_pinPartName.Text = _currentConnDB.JigSpecification.PartName;
            this.textEdit_pinPartNumber.Text = _currentConnDB.ManufacturerNumber;
        }
        /// <summary>
        /// Builds the banded layout of the pin-spec grid, then binds the data. The bands and
        /// columns are built only while _actvieDataCheck is false. setDataGridViewInfo runs in
        /// every case.
        /// </summary>
        private void SetJigPinGridBand()
        {
            if (_currentConnDB == null) return;

            if (!_actvieDataCheck)
            {
                // Existing columns are removed before the fields are re-added, so AddField does
                // not stack duplicate columns on the view.
                this.gridView_pinSpecification.Columns.Clear();
                GridBand gd = new GridBand
                {
                    Caption = "검사핀"
                };
                setGridBandHeader(gd, gridView_pinSpecification);

                #region series,contact column
                // The field names must match the DataColumn names in setDataGridViewInfo exactly,
                // or the grid shows an empty column. The name array gives the matching Korean
                // captions by index.
                var item = new string[2] { "series", "contact" };
                var name = new string[2] { "시리즈", "내/외 접촉"};
                var caption = item.Length;
                var columns = new BandedGridColumn[caption];
                for (int j = 0; j < caption; j++)
                {
                    columns[j] = this.gridView_pinSpecification.Columns.AddField(item[j]);
                    columns[j].OwnerBand = gd;
                    columns[j].Caption = name[j];

                    setGridBandColumn(columns[j]);
                }
                #endregion

                #region 핀두께 column
                // The second band groups three thickness fields. Index i pairs item1[i] with
                // name1[i], so pinThickness1 gets the first caption.
                GridBand gd1 = new GridBand
                {
                    Caption = "핀두께(ø)"
                };
                setGridBandHeader(gd1, gridView_pinSpecification);
                var item1 = new string[3] { "pinThickness1", "pinThickness2", "pinThickness3" };
                var name1 = new string[3] { "신안", "거성", "하닉스" };
                var caption1 = item1.Length;
                var columns1 = new BandedGridColumn[caption1];
                for (int i = 0; i < caption1; i++)
                {
                    columns1[i] = this.gridView_pinSpecification.Columns.AddField(item1[i]);
                    columns1[i].OwnerBand = gd1;
                    columns1[i].Caption = name1[i];

                    setGridBandColumn(columns1[i]);
                }
                #endregion

                #region 핀길이 column
                // The third band has the same three captions as the thickness band, but for the
                // length fields.
                GridBand gd2 = new GridBand
                {
                    Caption = "핀길이(mm)"
                };
                setGridBandHeader(gd2, gridView_pinSpecification);
                var item2 = new string[3] { "pinLength1", "pinLength2", "pinLength3" };
                var name2 = new string[3] { "신안", "거성", "하닉스" };
                var caption2 = item2.Length;
                var columns2 = new BandedGridColumn[caption2];
                for (int i = 0; i < caption2; i++)
                {
                    columns2[i] = this.gridView_pinSpecification.Columns.AddField(item2[i]);
                    columns2[i].OwnerBand = gd2;
                    columns2[i].Caption = name2[i];

                    setGridBandColumn(columns2[i]);
                }
                #endregion
            }
            setDataGridViewInfo();
        }
        /// <summary>
        /// Shows the band with a centered header that does not wrap, then adds it to the view. A
        /// band must be added to the view before columns placed under it will display.
        /// </summary>
        void setGridBandHeader(GridBand band, BandedGridView bGridView)
        {
            band.Visible = true;
            band.AppearanceHeader.Options.UseTextOptions = true;
            band.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            band.AppearanceHeader.TextOptions.WordWrap = WordWrap.NoWrap;
            bGridView.Bands.Add(band);
        }

        /// <summary>
        /// Centers the header text and keeps it on one line without trimming. Each listed field
        /// also gets centered cell text and is made editable. A field name not in the switch gets
        /// only the header settings.
        /// </summary>
        void setGridBandColumn(BandedGridColumn column)
        {
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = Trimming.None;
            column.AppearanceHeader.TextOptions.WordWrap = WordWrap.NoWrap;
            switch (column.FieldName)
            {
                case "series":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    column.OptionsColumn.AllowEdit = true;
                    column.OptionsColumn.ReadOnly = false;
                    break;
                case "contact":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    column.OptionsColumn.AllowEdit = true;
                    column.OptionsColumn.ReadOnly = false;
                    break;
                case "pinThickness1":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    column.OptionsColumn.AllowEdit = true;
                    column.OptionsColumn.ReadOnly = false;
                    break;
                case "pinThickness2":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    column.OptionsColumn.AllowEdit = true;
                    column.OptionsColumn.ReadOnly = false;
                    break;
                case "pinThickness3":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    column.OptionsColumn.AllowEdit = true;
                    column.OptionsColumn.ReadOnly = false;
                    break;
                case "pinLength1":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    column.OptionsColumn.AllowEdit = true;
                    column.OptionsColumn.ReadOnly = false;
                    break;
                case "pinLength2":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    column.OptionsColumn.AllowEdit = true;
                    column.OptionsColumn.ReadOnly = false;
                    break;
                case "pinLength3":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    column.OptionsColumn.AllowEdit = true;
                    column.OptionsColumn.ReadOnly = false;
                    break;
            }
            // The grid has no data source yet at this point, so this fits the width to the header.
            // setDataGridViewInfo refits after binding.
            column.BestFit();
        }
        // 지그 핀 특성 그리드 생성
        private void setDataGridViewInfo()
        {
            // Column order and types must line up with the object array in each row. The two text
            // fields come first, then the six doubles in thickness-then-length order, matching the
            // band layout.
            var dataTable = new DataTable();

            dataTable.Columns.AddRange(new DataColumn[]
            {
                new DataColumn("series", typeof(string)),
                new DataColumn("contact", typeof(string)),
                new DataColumn("pinThickness1", typeof(double)),
                new DataColumn("pinThickness2", typeof(double)),
                new DataColumn("pinThickness3", typeof(double)),
                new DataColumn("pinLength1", typeof(double)),
                new DataColumn("pinLength2", typeof(double)),
                new DataColumn("pinLength3", typeof(double)),
            });

            // Adds one row per pin spec, taking the three sub-values of PinThickness and of
            // PinLength by position. An empty PinSpecs list gives a grid with headers and no rows.
            foreach (var spec in _currentConnDB.JigSpecification.PinSpecs)
            {
                dataTable.Rows.Add(new object[]
                {
                    spec.Series,
                    spec.Contact,
                    spec.PinThickness.신안,
                    spec.PinThickness.거성,
                    spec.PinThickness.하닉스,
                    spec.PinLength.신안,
                    spec.PinLength.거성,
                    spec.PinLength.하닉스
                });
            }

            // Assigning the DataTable binds rows to the columns by their field names.
            // BestFitColumns then sizes the columns to the actual values.
            gridControl_pinSpecification.DataSource = dataTable;

            gridView_pinSpecification.BestFitColumns();
            // Widens the row indicator so the attached custom-draw handler has room to paint in
            // it. The handler is added on each call of this method.
            gridView_pinSpecification.IndicatorWidth = 40;
            gridView_pinSpecification.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(gridView_pinSpecification_CustomDrawRowIndicator);
        }
        /// <summary>
        /// Builds a new context menu on every call, replacing the previous one. gridType picks one
        /// of three add/remove handler pairs. An unrecognized gridType leaves the menu empty.
        /// </summary>
        void InitControls(string gridType)
        {
            _cxtMenu = new ContextMenu();

            switch (gridType)
            {
                case "circuitTestPinVer":
                    _cxtMenu.MenuItems.Add("추가", new EventHandler(CxtMenu_circuitTestPinVerAdd_Click));
                    _cxtMenu.MenuItems.Add("삭제", new EventHandler(CxtMenu_circuitTestPinVerDelete_Click));
                    break;
                case "JigPicture":
                    _cxtMenu.MenuItems.Add("이미지 추가", new EventHandler(CxtMenu_JigPictureAdd_Click));
                    _cxtMenu.MenuItems.Add("이미지 삭제", new EventHandler(CxtMenu_JigPictureDelete_Click));
                    break;
                case "Approval":
                    _cxtMenu.MenuItems.Add("결재 승인", new EventHandler(CxtMenu_JigApprovalAdd_Click));
                    _cxtMenu.MenuItems.Add("결재 취소", new EventHandler(CxtMenu_JigApprovalDelete_Click));
                    break;
            }
        }
        private ZenbeNex.CadControl _cadcontrol;
        /// <summary>
        /// Hosts a CAD control in the symbol group box to show the connector's symbol.
        /// </summary>
        void SetCadcontrol()
        {
            _cadcontrol = new ZenbeNex.CadControl();
            _cadcontrol.Dock = DockStyle.Fill;
            // Disabled, so the drawing is display-only and takes no mouse or keyboard input.
            _cadcontrol.Enabled = false;

            this.groupBox_connSymbol.Controls.Add(_cadcontrol);
            _cadcontrol.Invalidate();

            if (_currentConnDB != null)
            {
                // Resolves the drawing in two lookups: the connector's SymbolId finds a symbol
                // manager, and the manager's SymbolId finds the stored symbol. If either lookup
                // returns null, the control stays blank.
                var harnessSymbolManager = HarnessAppSettings.HarnessSymbolManagerDB.Find<HarnessDesignSymbolManager>(_currentConnDB.SymbolId);
                if (harnessSymbolManager != null)
                {
                    var harnessSymbol = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(harnessSymbolManager.SymbolId);

                    if (harnessSymbol != null)
                    {
                        // TypeNameHandling.Objects lets the JSON name the concrete figure types.
                        // FigureTypeBinder rejects any named type outside its allowed set, and
                        // deserialization then fails with a JsonSerializationException.
                        var figureContainer = JsonConvert.DeserializeObject<ZenbeNex.IFigureContainer>(harnessSymbol.Content, new Newtonsoft.Json.JsonSerializerSettings { TypeNameHandling = Newtonsoft.Json.TypeNameHandling.Objects, SerializationBinder = new FigureTypeBinder() });
                        // A fresh container bound to this control takes a copy of the stored
                        // default figure list and shares the stored layers.
                        var newFigure = new ZenbeNex.BasicFigureContainer(_cadcontrol);
                        newFigure.SaveFigures = new List<ZenbeNex.IFigure>(figureContainer.DefaultFigures);
                        newFigure.Layers = figureContainer.Layers;

                        _cadcontrol.FigureContainer = newFigure;

                        // Layers are initialized, then the view is zoomed and rendered, only after
                        // the container is assigned, so all three steps act on the loaded figures.
                        ZenbeNex.Helper.FigureLoaderHelper.InitLayers(_cadcontrol, newFigure);

                        _cadcontrol.ZoomDocumentArea();
                        _cadcontrol.View.RenderAll(true);


                        _cadcontrol.SizeChanged += _cadcontrol_SizeChanged;
                    }
                }
            }
        }

        private void _cadcontrol_SizeChanged(object sender, EventArgs e)
        {
        }

        // 심볼 내용에서 도면 관련 형식만 생성하도록 제한
        private sealed class FigureTypeBinder : Newtonsoft.Json.Serialization.DefaultSerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                var type = base.BindToType(assemblyName, typeName);
                if (!IsAllowed(type))
                    throw new JsonSerializationException("허용되지 않은 형식: " + typeName);
                return type;
            }

            /// <summary>
            /// Arrays are checked through their element type. A closed generic type is checked
            /// through both its generic definition and every type argument. For example,
            /// List&lt;Figure&gt; passes only if List&lt;&gt; and Figure both pass. Allowed are
            /// primitives, enums, string, decimal, any type from an assembly whose name starts with
            /// ZenbeNex or Lemonade, and types in the System.Collections.Generic,
            /// System.Collections.ObjectModel or System.Drawing namespaces.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray) return IsAllowed(type.GetElementType());
                if (type.IsGenericType && !type.IsGenericTypeDefinition)
                    return IsAllowed(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(IsAllowed);
                if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)) return true;
                var asmName = type.Assembly.GetName().Name ?? string.Empty;
                if (asmName.StartsWith("ZenbeNex") || asmName.StartsWith("Lemonade")) return true;
                var ns = type.Namespace ?? string.Empty;
                return ns == "System.Collections.Generic" || ns == "System.Collections.ObjectModel" || ns == "System.Drawing";
            }
        }
        #endregion

        #region Image구성
        /// <summary>
        /// Loads the six jig photos and their notes by slot, so Imageid1 and Note1 belong to the
        /// first picture box. Then it chooses the pin model image.
        /// </summary>
        void SetImage()
        {
            this.pictureBox_jig1.Image = FBDHelper.GetImage(_currentConnDB.JigSpecification.SCImageInfo.Imageid1);
            this.pictureBox_jig2.Image = FBDHelper.GetImage(_currentConnDB.JigSpecification.SCImageInfo.Imageid2);
            this.pictureBox_jig3.Image = FBDHelper.GetImage(_currentConnDB.JigSpecification.SCImageInfo.Imageid3);
            this.pictureBox_jig4.Image = FBDHelper.GetImage(_currentConnDB.JigSpecification.SCImageInfo.Imageid4);
            this.pictureBox_jig5.Image = FBDHelper.GetImage(_currentConnDB.JigSpecification.SCImageInfo.Imageid5);
            this.pictureBox_jig6.Image = FBDHelper.GetImage(_currentConnDB.JigSpecification.SCImageInfo.Imageid6);

            this.textEdit_image1.Text = _currentConnDB.JigSpecification.SCImageInfo.Note1;
            this.textEdit_image2.Text = _currentConnDB.JigSpecification.SCImageInfo.Note2;
            this.textEdit_image3.Text = _currentConnDB.JigSpecification.SCImageInfo.Note3;
            this.textEdit_image4.Text = _currentConnDB.JigSpecification.SCImageInfo.Note4;
            this.textEdit_image5.Text = _currentConnDB.JigSpecification.SCImageInfo.Note5;
            this.textEdit_image6.Text = _currentConnDB.JigSpecification.SCImageInfo.Note6;



            // 핀 모델링 이미지 하드코딩
            string pinImageId = _fImageid; checkEdit_fType.Checked = true;
            // The pin type starts as F and changes only on the paths below. An empty internal
            // number always keeps F.
            if (!string.IsNullOrEmpty(_currentConnDB.InternalNumber))
            {
                // With no stored type, the type comes from the internal number. It needs more than
                // 10 characters, a first character of H in either case, and a tenth character
                // (index 9) of 1 or 5. For example, an 11-character number starting with "h" with
                // '5' at index 9 selects M. A 10-character number never does.
                if(string.IsNullOrEmpty(_currentConnDB.JigSpecification.SCImageInfo.Type))
                {
                    string[] current = new string[_currentConnDB.InternalNumber.Length];
                    for (int i = 0; i < _currentConnDB.InternalNumber.Length; i++)
                    {
                        current[i] = _currentConnDB.InternalNumber[i].ToString();
                    }
                    if (current.Length > 10)
                    {
                        if (current[0].ToUpper().Equals("H"))
                        {
                            if (current[9] == "1" || current[9] == "5")
                            {
                                pinImageId = _mImageid; checkEdit_mType.Checked = true;
                            }
                        }
                    }
                }
                else
                {
                    // A stored type is compared case-sensitively. "M" selects M, "A" selects A,
                    // and anything else, including "m", keeps F.
                    if(_currentConnDB.JigSpecification.SCImageInfo.Type.Equals("M"))
                    {
                        pinImageId = _mImageid; checkEdit_mType.Checked = true;
                    }
                    else if (_currentConnDB.JigSpecification.SCImageInfo.Type.Equals("A"))
                    {
                        pinImageId = _aImageid; checkEdit_aType.Checked = true;
                    }
                }
            }

            // The selected id is fetched and the picture box is refreshed, so the new image is
            // painted at once.
            var image = FBDHelper.GetImage(pinImageId);
            this.pictureBox_pin.Image = image;
            this.pictureBox_pin.Refresh();
        }
        #endregion

        void SetNote()
        {
            // The notes editor takes the specification's note text as-is.
            this.memoEdit_jigNotes.Text = _currentConnDB.JigSpecification.Note;
        }
        #endregion
    }
}
