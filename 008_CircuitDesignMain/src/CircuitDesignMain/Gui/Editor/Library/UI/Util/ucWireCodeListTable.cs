/*
 * Shows a table of wire codes in a read-only grid and passes upload, save, add and insert actions
 * to whatever subscribes to its events. The constructor creates the controller with a reference to
 * this control, builds the grid from the stored wire code document, then styles every column. The
 * button methods raise events carrying the grid's DataTable, or the grid itself. SetGrid sets
 * _isCreate to true only when no stored document is found. SaveWireCodeList passes that flag to
 * its handler and then clears it. UpdateWireCodeListToGrid rebinds the grid to a table supplied
 * from outside.
 */
using CommPackage;
using NetDataPkg;
using DevExpress.XtraEditors;
using System.Data;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using System.Windows.Forms;
using CircuitDesignPackage;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CircuitDesignPackage.Data;
using Localization;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Network;
using CircuitDesignMain.Gui.Editor.Library.UI.Util.Controller;
using CircuitDesignPackage.Document;
// using NetDataPkg.LibBaseData.Code; (no file declares this namespace)

namespace CircuitDesignMain.Gui.Editor.Library.UI.Util
{ 
    /// <summary>
    /// 파일경로  : CircuitDesignLibraryMain/CircuitDesignLibraryMain/Gui/Editor/Library/UI/Util/ucWireCodeListTable.cs
    /// 설명      : 심볼 속성
    /// 작성일    : 2015-10-15
    /// 변경이력  : 
    ///             1. Library 다국어 처리 2016-10-19
    /// </summary>
    public partial class ucWireCodeListTable : XtraUserControl
    {
        #region 이벤트

        /// <summary>
        /// Each event below is raised only when it has at least one subscriber. With none, the
        /// matching public method does nothing.
        /// </summary>
        public delegate void UploadWireCodeListHandler();
        public event UploadWireCodeListHandler UploadWireCodeListEvent;

        /// <summary>
        /// isCreate is true when no stored wire code document existed at the time the grid was
        /// built.
        /// </summary>
        public delegate void SaveWireCodeListHandler(DataTable dt, bool isCreate);
        public event SaveWireCodeListHandler SaveWireCodeListEvent;

        public delegate void InsertWireDataHandler(DataTable dt);
        public event InsertWireDataHandler InsertWireDataEvent;

        /// <summary>
        /// The grid control and view are handed over so the subscriber can change the grid
        /// directly.
        /// </summary>
        public delegate void AddWireCodeHandler(GridControl gc, GridView gv);
        public event AddWireCodeHandler AddWireCodeEvent;

        #endregion

        #region 버튼 이벤트

        /// <summary>
        /// 데이터 업로드
        /// </summary>
        public void UploadWireCodeList()
        {
            if (UploadWireCodeListEvent != null)
            {
                UploadWireCodeListEvent();
            }
        }

        /// <summary>
        /// 데이터 저장
        /// </summary>
        public void SaveWireCodeList()
        {
            if (SaveWireCodeListEvent != null)
            {
                // The as cast yields null if the grid is bound to something other than a
                // DataTable. The flag is cleared only after the handler returns, so a second save
                // reports false; if the handler throws, the flag stays true.
                SaveWireCodeListEvent(Gc.DataSource as DataTable, _isCreate);
                _isCreate = false;
            }
        }

        /// <summary>
        /// 와이어 코드 삽입
        /// </summary>
        public void AddWireCode()
        {
            if (AddWireCodeEvent != null)
            {
                AddWireCodeEvent(Gc, Gv);
            }
        }

        /// <summary>
        /// 라이브러리 DB에 와이어 코드 삽입
        /// </summary>
        public void InsertWireDataToLibraryDB()
        {
            if (InsertWireDataEvent != null)
            {
                InsertWireDataEvent(Gc.DataSource as DataTable);
            }
        }

        /// <summary>
        /// 그리드의 DataSource 갱신
        /// </summary>        
        /// <param name="dt">추가된 데이터테이블</param>
        /// <param name="IsAdd">추가 여부</param>
        public void UpdateWireCodeListToGrid(DataTable dt, bool IsAdd)
        {
            // When IsAdd is false nothing happens and the grid keeps its current source.
            if (IsAdd)
            {
                Gc.BeginUpdate();
                try
                {
                    // The source is cleared before the new table is assigned. BeginUpdate and
                    // EndUpdate sit in try/finally so the grid is unlocked even if binding throws.
                    Gc.DataSource = null;
                    Gc.DataSource = dt;
                }
                finally
                {
                    Gc.EndUpdate();
                }
            }
        }

        #endregion

        #region 생성자
        public ucWireCodeListTable(IApp app)
        {
            // Order matters: SetAttr styles the columns that SetGrid creates by binding the table,
            // so it must run after SetGrid.
            InitializeComponent();

            // 앱
            _app = app;
            
            // 로컬라이저
            _loc = LocalizerUtil.GetMenuLocalizer();

            // 컨트롤러
            _controller = new WireCodeTableController(_app, this);

            // 그리드 셋팅
            SetGrid();

            // 속성 셋팅
            SetAttr();
        }

        #endregion

        #region 멤버변수

        /// <summary>
        /// 앱
        /// </summary>
        private IApp _app;

        /// <summary>
        /// 로컬라이저
        /// </summary>
        private MenuLocalizer _loc;

        /// <summary>
        /// 컨트롤러
        /// </summary>
        private WireCodeTableController _controller;

        /// <summary>
        /// 생성 여부
        /// </summary>
        private bool _isCreate;

        #endregion

        #region 그리드 셋팅

        /// <summary>
        /// 그리드 셋팅
        /// </summary>
        private void SetGrid()
        {
            DataTable dt = DataTable();
            if (dt == null)
                return;
            
            // _isCreate defaults to true and becomes false only if the stored document is found.
            _isCreate = true;
            
            // The wire code document is looked up by its id WireCodeId, where the wire code table saves it.
            WireCodeInfo Info = NetObjGetter.FindDocument<WireCodeInfo>
                                (DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.ProjectManagement.ToString()), CollectionNames.SzSmallDoc, "WireCodeId");
            if(Info!=null)
            {
                _isCreate = false;

                if(Info.WireCodes!=null)
                {
                    // Each stored WireCode becomes one row, in list order. The column names must
                    // match those created in DataTable().
                    foreach (WireCode item in Info.WireCodes)
                    {
                        DataRow dtRow = dt.NewRow();
                        dtRow[CodeCol.WireCode] = item.Code;
                        dtRow[CommonCol.Description] = item.Desc;
                        dtRow[CommonCol.Unit] = item.Unit;
                        dtRow[CommonCol.Material] = item.Material;
                        dtRow[CommonCol.CSA] = item.CSA;
                        dtRow[CommonCol.Color] = item.Color;
                        dtRow[CommonCol.MinOutSideDiameter] = item.MinOutSideDiameter;
                        dtRow[CommonCol.MaxOutSideDiameter] = item.MaxOutSideDiameter;

                        dt.Rows.Add(dtRow);
                    }
                }
                
                
            }
            
            Gc.BeginUpdate();
            try
            {
                // 뷰 컬럼 리스트 제거
                Gv.Columns.Clear();

                Gc.DataSource = null;
                Gc.DataSource = dt;

                // 그리드 셀 사너비 정렬 , 컬럼명에 따라 넓이가 결정될 수 있습니다.
                Gv.BestFitColumns();
            }
            finally
            {
                Gc.EndUpdate();
            }
        }

        #endregion


        #region 그리드 속성 셋팅

        /// <summary>
        /// 그리드 속성 셋팅
        /// </summary>
        private void SetAttr()
        {

            // With no views there are no columns to style.
            if (Gc.Views.Count == 0)
                return;

            // Master
            foreach (var column in Gv.Columns)
            {
                GridColumn gcol = column as GridColumn;
                // A column whose field name is RowId is hidden. Every other column stays visible.
                if (gcol.FieldName == "RowId")
                    gcol.Visible = false;
                
                gcol.AppearanceHeader.Options.UseTextOptions = true;
                gcol.AppearanceHeader.Options.UseFont = true;
                gcol.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                gcol.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
                
                // Setting ReadOnly and clearing AllowEdit on every column means the grid cannot
                // change the table's values.
                gcol.OptionsColumn.ReadOnly = true;
                gcol.OptionsColumn.AllowEdit = false;

                // 그리드 셀 사너비 정렬 , 컬럼명에 따라 넓이가 결정될 수 있습니다.
                gcol.BestFit();

            }
        }

        private DataTable DataTable()
        {
            // Eight columns are created, in this order. SetGrid fills them by the same names, so a
            // column added here needs a matching assignment there.
            DataTable DT = new DataTable
            {
                Columns = { 
                        CodeCol.WireCode, 
                        CommonCol.Description,  
                        CommonCol.Unit, 
                        CommonCol.Material,
                        CommonCol.CSA,
                        CommonCol.Color,
                        CommonCol.MinOutSideDiameter,
                        CommonCol.MaxOutSideDiameter
                    }
            };

            return DT;
        }

        #endregion
    }
}
