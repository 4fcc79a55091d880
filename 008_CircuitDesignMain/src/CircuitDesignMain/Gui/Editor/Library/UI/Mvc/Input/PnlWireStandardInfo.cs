/*
 * Edits one wire or cable library entry held in _app.LibraryManager.Data. The text editors on the
 * right show and write back its main fields, a PnlShapeInfo on the left shows its symbols and
 * images, and detailTree lists its remaining properties. Init must run first because it takes the
 * app, localizer and library manager from Data; SetViewModel and InitLibraryInfo then copy the
 * shared LibraryInfo into the controls through InitDataToUserInterface. On save,
 * SetDataFromUserInterface parses the editors back into that object, and CheckInputData runs
 * checks that stop at the first failure, each setting an error marker or showing a message.
 * SetLibraryInfo builds id lookups from the library grid that feed the pick-a-library popup and
 * the duplicate check, and RealtimeUpdateData keeps those lookups and the grid in step after a
 * save or delete.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using ProjectSystem;

using Localization;

using LocalizationPackage;

using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Mvc;
using CircuitDesignMain.Gui.Library.Event;
using CircuitDesignPackage.Library;
using NetDataPkg;
using NetDataPkg.LibBaseData;
using Gui.Library.UI;
using Gui.Library.Event;
using CircuitDesignPresentor.Helper.Library;
using CircuitDesignMain.Gui.Editor.Library.UC;

namespace CircuitDesignMain.Gui.Editor.Library.UI.Mvc.Input
{
	// Wire 형식의 Data 값에 대한 상세 정보를 나타내는 User Control.
    public partial class PnlWireStandardInfo : CircuitDesignPresentor.Mvc.BaseControl
    {
        #region :: Field Area ::

		/// <summary>
		/// Set only in Init, from Data; the members below reach LibraryManager, AuthMgr and the
		/// localizer through it.
		/// </summary>
		private AboveApp _app = null;
        private MenuLocalizer _loc = null;

		/// <summary>
		/// Rows of id, obsolete, serial number and part number built by SetLibraryInfo; it is the
		/// popup list's source, and Rows.Find in RealtimeUpdateData throws unless this table has a
		/// primary key.
		/// </summary>
		private DataTable _dataTable = null;
		/// <summary>
		/// Maps each id to part number followed by serial number, e.g. part P100 with serial A
		/// gives P100A; CheckDuplicatedData compares the current entry against these values.
		/// </summary>
		private Dictionary<string, string> _datas = null;

		// 라이브러리 선택.
		PnlSimpleLibrary _psl = null;
		// Shape 선택.
		PnlShapeInfo _psi = null;

		#endregion

		#region :: Constructors and Destructor ::

		/// <summary>
		/// Builds the designer controls, puts the shape panel in the first cell of layoutPanel and
		/// wires the library popup; the detail tree is placed later in Init because its Manager
		/// needs the app.
		/// </summary>
		public PnlWireStandardInfo()
		{
			InitializeComponent();

            #region :: Initialize Shape Control ::

			// The shape panel takes cell (0,0), and the designer has already put dataLayout at
			// (0,1) below it.
			_psi = new PnlShapeInfo();
			this.layoutPanel.Controls.Add(_psi, 0, 0);
			_psi.Dock = DockStyle.Fill;

            #endregion
            
			// Set PopUp Control
			_psl = new PnlSimpleLibrary(this.popupCtrl_SimpleLibrary);
            // PnlSimpleLibrary is handed the popup container; the edit shows that container,
            // QueryPopUp refills it just before it opens, and Closed loads whichever entry was
            // picked.
            this.popupEdit_SimpleLibrary.Properties.PopupControl = this.popupCtrl_SimpleLibrary;
			this.popupEdit_SimpleLibrary.QueryPopUp += popupEdit_SimpleLibrary_QueryPopUp;
			this.popupEdit_SimpleLibrary.Closed += popupEdit_SimpleLibrary_Closed;

			// Event
			this.cb_SubType.SelectedIndexChanged += cb_SubType_SelectedIndexChanged;
        }

		#endregion

		#region :: Initialize User Interface ::

		/// <summary>
		/// Returns quietly when Data is unset, leaving _app null; otherwise the detail tree goes
		/// into column 1 of totalLayoutPanel, beside layoutPanel in column 0.
		/// </summary>
		public override void Init()
		{
			if (Data == null) return;

			_app = this.Data as AboveApp;
            _loc = _app.Localizer;
			
			this.totalLayoutPanel.Controls.Add(this.detailTree, 1, 0);
			this.detailTree.Manager = _app.LibraryManager;
			this.detailTree.Dock = DockStyle.Fill;

			// Runs only after _app is set, because the sub-type list and caption colours depend on
			// the entry's Type.
			this.InitUserInterface();
		}

		// Wire의 상세화면(우측컨트롤)의 데이터 표기
		public override void SetViewModel()
		{
            // The base call runs first, then the controls are refilled from the current
            // LibraryManager.Data.
            base.SetViewModel();
			this.InitDataToUserInterface();
		}

        // Shpae 화면(좌측컨트롤)의 상태 초기화
		public override void InitViewInfo()
		{
			_psi.InitRadioGroup();
		}

		// Wire의 Popup화면의 값 초기화
		public override void InitLibraryInfo()
		{
			// 라이브러리 팝업 우상단 텍스트박스의 초기화
			this.popupEdit_SimpleLibrary.Text = "X";

			// 선택된 Wire Id를 표시하기 위한 변수 초기화
			_psl.SelectId = string.Empty;

			// 신규모드 확인(왼쪽리스트(Library)에서 작성했다면 True 아니면 False)
			bool isNew = _app.LibraryManager.Data.IsNew;

			// 타입 저장
			string type = _app.LibraryManager.Data.LibBase.Type;

			// 기존값 치환
			_app.LibraryManager.Data = new LibraryInfo(_app.LibraryManager.Data.CopyId);
			// The new LibraryInfo starts from the old CopyId only, so IsNew and the type saved
			// above must be restored onto it; ChangeType false keeps InitDataToUserInterface from
			// clearing the popup text a second time.
			_app.LibraryManager.Data.ChangeType = false;
			_app.LibraryManager.Data.IsNew = isNew;

			// 만들어진값을 치환한 값에 넣어줌(리턴인수AND자동인수)
			_app.LibraryManager.Data.SetId();
			_app.LibraryManager.Data.SetType(type);

			// The controls are refilled from the replacement object, so every editor shows the
			// emptied entry.
			this.InitDataToUserInterface();
		}

        // Wire의 상세화면(우측컨트롤)의 첫 번째 컨트롤에 포커스 설정
		public override void SetFocus()
		{
			this.dataLayout.FocusHelper.FocusFirst();
		}

		#endregion

		#region :: Set Data From User Interface ::

		// 사용자 입력값을 검사하는 메서드.
		public override bool CheckInputData()
		{
			// 기본 데이터가 존재하지 않을 경우 빠져나감.
			if (Exception()) return false;
			// An entry without an Id is rejected before any error marker is cleared or any message
			// is shown.
			if (string.IsNullOrEmpty(this._app.LibraryManager.Data.LibBase.Id)) return false;
            
			// 에러 메시지 초기화.
			this.errProvider.ClearErrors();

			// 필수사항에 대한 Null Data 여부.
			bool isNull = CheckNullData();
			// Each Check method returns true when it passes, so the chain goes on only while the
			// result is true and stops at the first failing check.
			if (!isNull) return false;

			// 중복값 여부.
			bool isDuplicated = CheckDuplicatedData();
			if (!isDuplicated) return false;

            // 변경된 값 확인.
            bool isChanged = CheckChangedData();
            // CheckChangedData returns false when nothing differs from the stored record, so
            // saving an unchanged entry stops here after its message.
            if (!isChanged) return false;

            // 유효성 검사.
			bool isValid = CheckValidData();
			// CheckValidData may ask the user to confirm a zero cost; cancelling ends the save
			// here.
			if (!isValid) return false;

			// This colour check uses EtcData.Color, the value written by SetDataFromUserInterface
			// or te_Color_EditValueChanged, while CheckValidData checked the editor text.
			Dictionary<string, ColorCodeElement> colorMap = DBCommand.GetColorMap("Abbreviation");
			string type = _app.LibraryManager.Data.LibBase.Type;
			string color = _app.LibraryManager.Data.EtcData.Color;
			bool existColor = BoolQueries.IsExistColor(type, color, colorMap);
			if (!existColor)
			{
				XtraMessageBox.Show(_loc.GetCaption((int)MenuStrings.ColorWrong));
				return false;
			}

			// 추가 검증
			if(!this.ValidateInputValue())
			{
                // ValidateInputValue also leaves in customValue the detail-tree node that failed,
                // for GuideErrorLocation to focus later.
                XtraMessageBox.Show(_loc.GetCaption((int)MenuStrings.TempAndSQError));
				return false;
			}

			// 초기 데이타인지 여부
			bool isNewPhysicalData = _app.LibraryManager.Data.PhysicalData.Valid();
			// The physical, electrical and other data blocks are checked in that order, each with
			// its own message when its Valid() fails.
			if(!isNewPhysicalData)
			{
				XtraMessageBox.Show(_loc.GetCaption((int)MenuStrings.NoInputPhysicalData));
				return false;
			}

			// 초기 데이타인지 여부
			bool isNewElectricalData = _app.LibraryManager.Data.ElectricalData.Valid();
			if(!isNewElectricalData)
			{
				XtraMessageBox.Show(_loc.GetCaption((int)MenuStrings.NoInputElectricalData));
				return false;
			}

			// 초기 데이타인지 여부
			bool isNewEtcData = _app.LibraryManager.Data.EtcData.Valid();
			if(!isNewEtcData)
			{
				XtraMessageBox.Show(_loc.GetCaption((int)MenuStrings.NoInputEtcData));
				return false;
			}

			// ######################################################
			// 체크
			// ######################################################
			{
				// Cavity 설계 수량이 Cavity 유효 값의 수보다 작을 경우 메시지 출력.
				int cavityDataCount = _app.LibraryManager.Data.CavityDatas == null ? 0 : _app.LibraryManager.Data.CavityDatas.Count;
				// The cavity count must be at least the number of cavity entries, with a null list
				// counting as 0; e.g. CavityNum 2 with 3 cavity entries fails.
				if (_app.LibraryManager.Data.EtcData.CavityNum < cavityDataCount)
				{
					XtraMessageBox.Show(_loc.GetCaption((int)MenuStrings.LackOfCavityNum));
					return false;
				}

				// Diameter, SQ, Cavity 작을 경우 메시지 출력.
				if (_app.LibraryManager.Data.CavityDatas != null)
				{
					// Stops at the first non-null cavity whose Valid() fails; null entries are
					// skipped, and an empty list leaves isCavityValid true.
					bool isCavityValid = true;
					foreach (var item in _app.LibraryManager.Data.CavityDatas)
					{
						if (item == null) continue;
						isCavityValid = item.Valid();
						if (!isCavityValid) break;
					}
					
					if (!isCavityValid)
					{
						XtraMessageBox.Show(_loc.GetCaption((int)MenuStrings.InputAllowDiameterError));
						return false;
					}
				}
			}
			// ######################################################

			return true;
		}

		// 화면의 값을 입력용 객체에 설정하는 메서드
		public override bool SetDataFromUserInterface()
		{
			if (Exception()) return false;

			double csa = 0d;
			// CSA passes if it parses, or if it is blank while AWG has text, in which case csa
			// stays 0; e.g. CSA blank with AWG 18 stores CSA 0, while CSA abc fails.
			bool csaResult = double.TryParse(this.te_CSA.Text, out csa) ||
				(string.IsNullOrEmpty(this.te_CSA.Text) && !string.IsNullOrEmpty(this.te_AWG.Text));
			if (!csaResult)
			{
				this.errProvider.SetError(this.te_CSA, _loc.GetCaption((int)MenuStrings.NullData));
				return false;
			}

			double odia = 0d;
			// The diameters and cost must parse as numbers, so a blank field fails here and marks
			// that editor.
			bool odiaResult = double.TryParse(this.te_OutSideDiameter.Text, out odia);
			if (!odiaResult)
			{
				this.errProvider.SetError(this.te_OutSideDiameter, _loc.GetCaption((int)MenuStrings.NullData));
				return false;
			}

			double idia = 0d;
			bool idiaResult = double.TryParse(this.te_InSideDiameter.Text, out idia);
			if (!idiaResult)
			{
				this.errProvider.SetError(this.te_InSideDiameter, _loc.GetCaption((int)MenuStrings.NullData));
				return false;
			}

			double cost = 0d;
			bool costResult = double.TryParse(this.te_Cost.Text, out cost);
			if (!costResult)
			{
				this.errProvider.SetError(this.te_Cost, _loc.GetCaption((int)MenuStrings.NullData));
				return false;
			}

			// 입력값을 변경해서 데이터를 바인딩시킬 객체에 넣어준다.
			// 물성 - Wire 는 직접 수기로
			_app.LibraryManager.Data.EtcData.Material = this.te_Material.Text;
			// Editor values go into the shared LibraryInfo only after every parse has succeeded,
			// so a parse failure leaves the object unchanged by this method.
			_app.LibraryManager.Data.PhysicalData.CSA = csa;
			_app.LibraryManager.Data.PhysicalData.AWG = this.te_AWG.Text;
			_app.LibraryManager.Data.EtcData.Color = this.te_Color.Text;
			_app.LibraryManager.Data.LibBase.PARTNo = this.te_PartNo.Text;
			_app.LibraryManager.Data.LibBase.Manufacturer = this.te_Manufacturer.Text;
			_app.LibraryManager.Data.PhysicalData.OutsideDiameter = odia;
			_app.LibraryManager.Data.PhysicalData.Diameter = idia;
			_app.LibraryManager.Data.LibBase.Description = this.te_Description.Text;
			_app.LibraryManager.Data.LibBase.Cost = cost;
			_app.LibraryManager.Data.LibBase.SubType = this.cb_SubType.Text;
			_app.LibraryManager.Data.LibBase.Location = this.te_Location.Text;
			// An Indeterminate check state changes nothing and keeps the previous Obsolete value.
			if (this.ce_Obsolete.CheckState == CheckState.Checked)
				_app.LibraryManager.Data.LibBase.Obsolete = true;
			else if (this.ce_Obsolete.CheckState == CheckState.Unchecked)
				_app.LibraryManager.Data.LibBase.Obsolete = false;
			
            // Refresh and PostEditor commit any open cell edit in the tree before
            // MainFormEvent.GetTreeData is handed the tree and the entry.
            this.detailTree.Refresh();
			this.detailTree.PostEditor();
			MainFormEvent.GetTreeData(this.detailTree, _app.LibraryManager.Data, _app.LibraryManager.Data.LibBase.Type);

			return true;
		}

		#endregion

		#region :: Refresh or Realtime Update Data ::

		// 라이브러리 화면을 초기화하는 메서드.
        public override void SetLibraryInfo()
		{
			if (Exception()) return;
			
			// Both lookups are rebuilt from scratch on each call, so the Refresh button picks up
			// the grid's current rows.
			_dataTable = DataTable();
			_datas = new Dictionary<string, string>();
			
			// 타입 확인
			string type = _app.LibraryManager.Data.LibBase.Type;

			// 라이브러리 정보
			var ctrl = _app.LibraryManager.Gui.Dataview as ucNew;
			// Reads the grid behind the library list view, which is cast to ucNew and whose
			// DataSource is cast to a DataTable.
			DataTable dataTable = ctrl.GridCtrl.DataSource as DataTable;
			int max = dataTable.Rows.Count;
			for (int i = 0; i < max; i++)
			{
				DataRow gRow = dataTable.Rows[i];
                string id = gRow["Id"].ToString();
				string obsolete = gRow[CommonCol.Obsolete].ToString();
				string partNo = gRow[CommonCol.PartNo].ToString();
				// Grids without a SerialNo column give an empty serial, so the lookup text is the
				// part number alone.
				string serialNo = string.Empty;
				if (gRow.Table.Columns.Contains(CommonCol.SerialNo))
					serialNo = gRow[CommonCol.SerialNo].ToString();

				// 중복값 예외처리.
				if (_datas.ContainsKey(id)) continue;
				// Only the first row for an id is kept; the ContainsKey skip above stops
				// Dictionary.Add from throwing on a repeated id.
				_dataTable.Rows.Add(new object[]{ id, obsolete, serialNo, partNo });
				_datas.Add(id, partNo + serialNo);
			}
		}

        // Setup 상태에서 PopUp 창에서 저장된 사항을 적용시키기 위한 메서드
		public override void RealtimeUpdateData(string action, Control control)
		{
			if (Exception()) return;
			if (_dataTable == null) return;
			if (_datas == null) return;

			// Values are read from the entry just saved or deleted, before any grid work.
			string id = _app.LibraryManager.Data.LibBase.Id;
			bool isNew = _app.LibraryManager.Data.IsNew;
			string type = _app.LibraryManager.Data.LibBase.Type;
			bool obsolete = _app.LibraryManager.Data.LibBase.Obsolete;
			string partNo = _app.LibraryManager.Data.LibBase.PARTNo;
			string serialNo = _app.LibraryManager.Data.LibBase.SerialNo;

            // A missing id gives null, which decides between adding and updating on Save.
            DataRow findRow = _dataTable.Rows.Find(id);
            if (action == "Save")
			{
				// Save adds a row for an id not yet listed or updates obsolete, part and serial on
				// the existing one, then sets the dictionary text to part plus serial.
				if (findRow == null)  //라이브러리 미등록시 Row추가
				{
					_dataTable.Rows.Add(new object[] { id, obsolete, serialNo, partNo });
				}
				else if (findRow != null) //라이브러리 등록시 값 체크(update)
				{
					findRow[CommonCol.Obsolete] = obsolete;
					findRow[CommonCol.PartNo] = partNo;
					findRow[CommonCol.SerialNo] = serialNo;
				}
				if (_datas.ContainsKey(id)) _datas[id] = partNo + serialNo;
				else _datas.Add(id, partNo + serialNo);
			}
			else if (action == "Del")
			{
				// Del removes the id from both lookups, and an id not present is ignored; any
				// other action string leaves both unchanged.
				if (findRow != null)  
				{
					_dataTable.Rows.Remove(findRow);
				}
				if (_datas.ContainsKey(id)) _datas.Remove(id);
			}
			
			// The lookups above are updated either way; the grid of the passed control is updated
			// only when a control is given.
			if (control == null) return;

			ucNew view = control as ucNew;
			var gridControl = view.GridCtrl;
			var gridView = view.GridView;
			DataTable gridTable = gridControl.DataSource as DataTable;

			DataRow row;
			if (isNew)
			{
				// 마지막 행을 삭제한다.(신규패턴화비용 등록을 위하여 무조건 마지막 행 선택.)
				row = null;
				// If the grid's only row has an empty part number, that row is detached and
				// refilled with the saved entry; otherwise a new row is appended, e.g. an empty
				// grid or a grid of three rows both take NewRow.
				if (gridTable.Rows.Count == 1)
				{
					row = gridTable.Rows[0];
					var nData = gridTable.Rows[0][CommonCol.PartNo];
					if (string.IsNullOrEmpty(nData.ToString()))
						gridTable.Rows.Remove(row);
					else
						row = gridTable.NewRow();
				}
				else
				{
					row = gridTable.NewRow();
				}
				
				// 행 데이터 세팅
				bool isSet = LibrarySetter.SetDataRow(_app.LibraryManager.Data, row);
				// If LibrarySetter cannot fill the row, nothing is added; in the single-empty-row
				// case that row has already been removed.
				if (!isSet) return;

				gridTable.Rows.Add(row);
				gridControl.DataSource = gridTable;
				
				DevExpress.XtraGrid.Views.Grid.GridView gView = gridControl.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
				if (gView == null) return;

				// The added row is last in the table, so its handle is selected and focused.
				int handle = gView.GetRowHandle(gridTable.Rows.Count - 1);
				gView.ClearSelection();
				gView.SelectRow(handle);
				gView.FocusedRowHandle = handle;

				(gridControl.MainView as DevExpress.XtraGrid.Views.Grid.GridView).FocusedRowHandle = handle;
			}
			else
			{
				// For an existing entry the grid table is keyed by Id so Find can locate the saved
				// row; the view then reloads its detail, revision and shape data for the focused
				// row.
				gridTable.PrimaryKey = new DataColumn[] { gridTable.Columns["Id"] };
				row = gridTable.Rows.Find(id);
				LibrarySetter.SetDataRow(_app.LibraryManager.Data, row);

				view.SetData(gridView.FocusedRowHandle);
				view.SetRevisionData(gridView.FocusedRowHandle);
                view.SetShapeData(gridView.FocusedRowHandle, true);
			}
		}

		#endregion

		#region :: Initialize Function ::

		// 초기화하는 메서드
		private void InitUserInterface()
		{
			// Both helpers read the entry's Type; among the members of this class, only Init calls
			// this, so SetViewModel does not redo the sub-type list or colours.
			this.SetSubTypeComboBox();
			this.SetRequiredInputColor();
		}

		// Data 값에 초기값을 입력하는 메서드.
		private void InitDataToUserInterface()
		{
			if (Exception()) return;

			#region :: 저장된 화면 정보를 불러와 표시한다.

			// UI Auth 정보 확인.
			bool readOnly = _app.AuthMgr.EnabledByAuth("Edit Data Library");
			_psi.SetAvailableByAuth(readOnly, false);

            // The shape panel is reset and given the app, id and type before InitSymbol, then
            // receives symbol and image ids only when the entry has them.
            _psi.DataInitialization();
            _psi.App = this._app;
            _psi.Id = this._app.LibraryManager.Data.LibBase.Id;
            _psi.Type = this._app.LibraryManager.Data.LibBase.Type;
            _psi.InitSymbol();

			// A null Shape or null id lists leaves the shape panel as DataInitialization and
			// InitSymbol left it.
			if (this._app.LibraryManager.Data.Shape != null)
			{
				if (this._app.LibraryManager.Data.Shape.SymbolIds != null)
				{
					_psi.SymbolIds = this._app.LibraryManager.Data.Shape.SymbolIds;
					_psi.SetSymbolTrackBar();
				}

				if (this._app.LibraryManager.Data.Shape.ImageMap != null)
				{
					_psi.ImageMap = this._app.LibraryManager.Data.Shape.ImageMap;
					_psi.ImageIds = this._app.LibraryManager.Data.Shape.ImageIds;
					_psi.SetImageTrackBar();
				}
			}

			#endregion

			// 초기화값 설정
			bool isChangeType = _app.LibraryManager.Data.ChangeType;
			LibraryBasis lib = _app.LibraryManager.Data.LibBase;
			PhysicalData phy = _app.LibraryManager.Data.PhysicalData;
			ElectricalData elec = _app.LibraryManager.Data.ElectricalData;
			ETCData etc = _app.LibraryManager.Data.EtcData;
			string id = lib.Id;
			string type = lib.Type;

			// Physical
			this.te_Material.Text = etc.Material;
			// Numbers are shown with ToString in the current culture, the same culture
			// double.TryParse uses when SetDataFromUserInterface reads them back.
			this.te_CSA.Text = phy.CSA.ToString();
			this.te_AWG.Text = phy.AWG;

			// ETC
			this.te_Color.Text = etc.Color;

			// Library
			this.te_PartNo.Text = lib.PARTNo;
			this.te_Manufacturer.Text = lib.Manufacturer;
			this.te_OutSideDiameter.Text = phy.OutsideDiameter.ToString();
			this.te_InSideDiameter.Text = phy.Diameter.ToString();
			this.te_Description.Text = lib.Description;
			this.te_Cost.Text = lib.Cost.ToString();
			// An empty sub-type selects the first list item; Cable entries get that list from
			// WireSpecialType in SetSubTypeComboBox.
			if (string.IsNullOrEmpty(lib.SubType))
				this.cb_SubType.SelectedIndex = 0;
			else
				this.cb_SubType.Text = lib.SubType;
			this.te_Location.Text = lib.Location;
			// Obsolete maps to Checked or Unchecked, never Indeterminate.
			if (_app.LibraryManager.Data.LibBase.Obsolete)
				this.ce_Obsolete.CheckState = CheckState.Checked;
			else if(!_app.LibraryManager.Data.LibBase.Obsolete)
				this.ce_Obsolete.CheckState = CheckState.Unchecked;
			this.te_Rev.Text = lib.Rev;
			
			// After a type change the popup text and the picked id are reset as in
			// InitLibraryInfo.
			if (isChangeType)
			{
				this.popupEdit_SimpleLibrary.Text = "X";
				_psl.SelectId = string.Empty;
			}

			// DataSource is cleared first, and each handler is removed before it is added, so
			// repeated calls leave one subscription of each from this method.
			this.detailTree.DataSource = null;
			BindingList<PropertyData> gData = PropertyTreeData.GetTreeListData(_app.LibraryManager.Data, type, true);
			// 초기화
			this.detailTree.ShowingEditor -= this.detailTree_ShowingEditor;
			this.detailTree.CustomNodeCellEdit -= this.detailTree_CustomNodeCellEdit;
			this.detailTree.MouseClick -= PropertyTreeEvent.treeList_MouseClick;
			// 设置
			this.detailTree.ShowingEditor += this.detailTree_ShowingEditor;
			this.detailTree.CustomNodeCellEdit += this.detailTree_CustomNodeCellEdit;
			this.detailTree.MouseClick += PropertyTreeEvent.treeList_MouseClick;

			this.detailTree.DataSource = gData;
			if (this.detailTree.Columns["Properties"] != null)
				this.detailTree.Columns["Properties"].OptionsColumn.AllowEdit = false;
			// Tag holds id and type joined by a comma, e.g. W001,Wire;
			// detailTree_CustomNodeCellEdit splits it and reads the second part.
			this.detailTree.Tag = id + "," + type;
			// Focus starts on the node whose ID field is PhysicalSize, in the Value column.
			this.detailTree.FocusedNode = this.detailTree.FindNodeByFieldValue("ID", "PhysicalSize");
			this.detailTree.FocusedColumn = this.detailTree.Columns["Value"];

			this.detailTree.RefreshDataSource();
			this.detailTree.Refresh();
			this.detailTree.ExpandAll();
		}

		// 서브타입을 변경하는 메서드.
		private void SetSubTypeComboBox()
		{
			// Disabled for every type except Cable, which gets one item per WireSpecialType value;
			// the items are cleared first so repeated calls do not duplicate them.
			this.cb_SubType.Enabled = false;
			string type = _app.LibraryManager.Data.LibBase.Type;

			// 서브타입 편조생성.
			if (type == "Cable")
			{
				// 필수입력값 처리
				this.cb_SubType.Enabled = true;
				this.cb_SubType.Properties.Items.Clear();
				foreach (var item in Enum.GetValues(typeof(WireSpecialType)))
				{
					this.cb_SubType.Properties.Items.Add(item.ToString());
				}
			}
		}
		
		// 색상을 변경하는 메서드
		private void SetRequiredInputColor()
		{
			string type = _app.LibraryManager.Data.LibBase.Type;

			// Red captions mark the fields treated as required: Material, Color and CSA by
			// default, and Sub type only for Cable.
			this.lci_Material.AppearanceItemCaption.ForeColor = Color.Red;
			this.lci_Color.AppearanceItemCaption.ForeColor = Color.Red;
			this.lci_CSA.AppearanceItemCaption.ForeColor = Color.Red;
			this.lci_SubType.AppearanceItemCaption.ForeColor = Color.Black;

			if (type == "Cable")
			{
				// 필수입력값 처리
				this.lci_Material.AppearanceItemCaption.ForeColor = Color.Black;
				this.lci_Color.AppearanceItemCaption.ForeColor = Color.Black;
				this.lci_CSA.AppearanceItemCaption.ForeColor = Color.Black;
				this.lci_SubType.AppearanceItemCaption.ForeColor = Color.Red;
			}
		}

		private void SetSpecialCase()
		{
		}

		// PopUp을 화면에 표시하는 메서드.
		private void OpenPopUp(PopupContainerEdit editor)
		{
			// Nothing is shown until SetLibraryInfo has built _dataTable.
			if (_dataTable == null) return;

			editor.Properties.ShowPopupCloseButton = false;
			editor.Properties.PopupFormSize = new Size(400, 600);
			editor.Properties.PopupFormMinSize = new Size(400, 600);

			PopupContainerControl pop = this.popupCtrl_SimpleLibrary;
			// The container is emptied and _psl is re-added on each opening, after being handed
			// the current table and an empty list.
			pop.Controls.Clear();

			_psl.SetDataTable(_dataTable, new List<string>());
			_psl.SetDataInGridControl();
			_psl.Dock = DockStyle.Fill;

			pop.Controls.Add(_psl);
		}

		#endregion
		
		#region :: User Function ::

		// 필수값을 체크하는 메서드
        private bool CheckNullData()
		{
            // Both the stored value and the editor text must be non-empty, so a field typed but
            // not yet written back, or written back and then erased, fails.
            string partNo = _app.LibraryManager.Data.LibBase.PARTNo;
			string material = _app.LibraryManager.Data.EtcData.Material;
			string color = _app.LibraryManager.Data.EtcData.Color;
			double csa = _app.LibraryManager.Data.PhysicalData.CSA;
			string type = _app.LibraryManager.Data.LibBase.Type;

			if (string.IsNullOrEmpty(partNo) || string.IsNullOrEmpty(this.te_PartNo.Text))
			{
				this.errProvider.SetError(this.te_PartNo, _loc.GetCaption((int)MenuStrings.NullData));
				return false;
			}

			// Only Wire entries require Material, CSA or AWG, and Color; other types need only a
			// part number.
			if (type == "Wire")
			{
				// Material 항목
				if (string.IsNullOrEmpty(material) || string.IsNullOrEmpty(this.te_Material.Text))
				{
					this.errProvider.SetError(this.te_Material, _loc.GetCaption((int)MenuStrings.Material));
					return false;
				}

				// CSA or AWG 항목
				if (string.IsNullOrEmpty(this.te_CSA.Text) && string.IsNullOrEmpty(this.te_AWG.Text))
				{
					this.errProvider.SetError(this.te_CSA, _loc.GetCaption((int)MenuStrings.CSA_AWGCheck));
					return false;
				}

				// The text check above catches two blank fields; this one catches a stored CSA of
				// 0 without AWG, e.g. te_CSA 0 and an empty te_AWG.
				if (csa == 0d && string.IsNullOrEmpty(this.te_AWG.Text))
				{
					this.errProvider.SetError(this.te_CSA, _loc.GetCaption((int)MenuStrings.CSA_AWGCheck));
					return false;
				}

				// Color 항목
				if (string.IsNullOrEmpty(color) || string.IsNullOrEmpty(this.te_Color.Text))
				{
					this.errProvider.SetError(this.te_Color, _loc.GetCaption((int)MenuStrings.WireColor));
					return false;
				}
			}
			return true;
		}

		// 중복값을 체크하는 메서드
		private bool CheckDuplicatedData()
		{
			// BoolQueries decides duplication from the id-to-part-plus-serial map built by
			// SetLibraryInfo, and a true result marks te_PartNo.
			bool isDuplicated = BoolQueries.DuplicatedLibraryData(_datas, _app.LibraryManager.Data.LibBase);
			if (isDuplicated)
			{
				this.errProvider.SetError(this.te_PartNo, _loc.GetCaption((int)MenuStrings.DuplicationCheck));
				return false;
			}

			return true;
		}

		// 변경된 값을 체크하는 메서드
		private bool CheckChangedData()
		{
			string id = _app.LibraryManager.Data.LibBase.Id;
			string type = _app.LibraryManager.Data.LibBase.Type;

			// No stored record for this id and type means a new entry, which counts as changed.
			LibraryInfo origin = DBCommand.GetAllDataById(id, type);
			if (origin == null) return true;
            
            // 이미지값 동일한지 검증.
            bool imagesEqual = false;
            
            {
                // imagesEqual becomes true whenever the image lists differ: no local images while
                // the store has some, a different count, or a local id the store lacks; e.g.
                // stored a,b and local a,c set it.
                List<string> imageIds = DBCommand.GetImageIds(id);
                if (this._app.LibraryManager.Data.Shape == null || this._app.LibraryManager.Data.Shape.ImageIds == null)
                {
                    if (imageIds.Count > 0) imagesEqual = true;
                }
                else
                {
                    if (!(imageIds.Count == this._app.LibraryManager.Data.Shape.ImageIds.Count)) imagesEqual = true;
                    foreach (string imageId in this._app.LibraryManager.Data.Shape.ImageIds)
                    {
                        if(!imageIds.Contains(imageId)) imagesEqual = true;
                    }
                }
            }

			// Reports no change only when the stored record is Equal to the entry and imagesEqual
			// stayed false.
			if (origin.Equal(_app.LibraryManager.Data) &&
                !imagesEqual)
			{
				XtraMessageBox.Show(_loc.GetCaption((int)MenuStrings.UpDateCheck));
				return false;
			}

			return true;
		}

		// 유효한 값을 체크하는 메서드.
		private bool CheckValidData()
		{
			double cost = _app.LibraryManager.Data.LibBase.Cost;
			// A zero cost asks for confirmation, and only OK continues; a negative cost is then
			// rejected with an error on te_Cost.
			if (cost == 0d)
			{
				string message = _loc.GetCaption((int)MenuStrings.WarningSave);
				DialogResult dr = XtraMessageBox.Show(message, string.Empty, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				if (dr != DialogResult.OK) return false;
			}

			if (cost < 0d)
			{
				this.errProvider.SetError(this.te_Cost, _loc.GetCaption((int)MenuStrings.cost_error));
				return false;
			}

			// **************************************************
			Dictionary<string, ColorCodeElement> colorMap = DBCommand.GetColorMap("Abbreviation");
			string type = _app.LibraryManager.Data.LibBase.Type;
			// Here the colour check uses the editor text and marks te_Color; CheckInputData
			// repeats it against EtcData.Color.
			bool existColor = BoolQueries.IsExistColor(type, this.te_Color.Text, colorMap);
			if (!existColor)
			{
				this.errProvider.SetError(this.te_Color, _loc.GetCaption((int)MenuStrings.ColorWrong));
				return false;
			}
			// **************************************************

			return true;
		}

		// 입력 값을 검증하는 메서드
		private bool ValidateInputValue()
		{
			// Every min/max pair is checked without stopping, so when several fail customValue
			// names the last one found; e.g. inverted temperatures and inverted CSA limits leave
			// PhysicalMaxCSA.
			bool result = true;
			if (_app.LibraryManager.Data.PhysicalData.AllowableLowTemp > _app.LibraryManager.Data.PhysicalData.AllowableHighTemp)
			{
				result = false;
				this.customValue = "PhysicalAllowableHighTemp";
			}

			if (_app.LibraryManager.Data.PhysicalData.SQ_L > _app.LibraryManager.Data.PhysicalData.SQ_H)
			{
				result = false;
				this.customValue = "PhysicalSQ_H";
			}

			if (_app.LibraryManager.Data.PhysicalData.MinOutSideDiameter > _app.LibraryManager.Data.PhysicalData.MaxOutSideDiameter)
			{
				result = false;
				this.customValue = "PhysicalMaxOutSideDiameter";
			}

			if (_app.LibraryManager.Data.PhysicalData.MinCSA > _app.LibraryManager.Data.PhysicalData.MaxCSA)
			{
				result = false;
				this.customValue = "PhysicalMaxCSA";
			}

			if (_app.LibraryManager.Data.CavityDatas != null)
			{
				foreach (var item in _app.LibraryManager.Data.CavityDatas)
				{
					if (item == null) continue;
					if (item.AllowLowDiameter > item.AllowHighDiameter)
					{
						result = false;
						// The cavity number is built into the node ID, e.g. cavity 2 gives
						// Cavity2cavityAllowHighDiameter.
						this.customValue = "Cavity" + item.CavityNo + "cavityAllowHighDiameter";
					}
				}
			}

			return result;
		}

		// Error 발생시
		public override void GuideErrorLocation()
		{
			// Uses the node ID left in customValue by ValidateInputValue and clears it afterwards,
			// so the guide is shown once per failure.
			if (customValue == null) return;

			var targetRow = this.detailTree.FindNodeByFieldValue("ID", customValue);
			// If no node matches, customValue is left as it is.
			if (targetRow == null) return;

			string message = string.Empty;
			// Cavity ids are matched by substring because the cavity number varies; an id matching
			// none of these leaves the message empty.
			if (customValue.ToString() == "PhysicalAllowableHighTemp") message = this._loc.GetCaption((int)MenuStrings.AllowableLowTemp_Error);
			else if (customValue.ToString() == "PhysicalSQ_H") message = this._loc.GetCaption((int)MenuStrings.SQ_Error);
			else if (customValue.ToString() == "PhysicalMaxOutSideDiameter") message = this._loc.GetCaption((int)MenuStrings.MinOutSideDiameter_Error);
			else if (customValue.ToString() == "PhysicalMaxCSA") message = this._loc.GetCaption((int)MenuStrings.MinCSA_Error);
			else if (customValue.ToString().Contains("cavityAllowHighDiameter")) message = this._loc.GetCaption((int)MenuStrings.AllowableLowDiameter_Error);

			this.detailTree.SetFocusedNode(targetRow);
			this.detailTree.SetColumnError(this.detailTree.Columns["Value"], message);

			customValue = null;
		}

		#endregion
		
		#region :: Realtime Event Method ::

		// 서브타입 변경 Event
		private void cb_SubType_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.SetSpecialCase();
		}

		// PopUp 창에 라이브러리 화면을 표시시키는 메서드.
		private void popupEdit_SimpleLibrary_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Refills the popup container just before the popup opens.
			PopupContainerEdit editor = sender as PopupContainerEdit;
			this.OpenPopUp(editor);
		}

		// 창이 닫힐 때 Data 값을 업로드.
		private void popupEdit_SimpleLibrary_Closed(object sender, ClosedEventArgs e)
		{
			if (Exception()) return;

			// A picked id replaces the whole entry with the stored record for that id and the
			// current type, marked as not new, so a later save takes the existing-entry branch of
			// RealtimeUpdateData.
			if (!string.IsNullOrEmpty(_psl.SelectId))
			{
				// 타입 확인
				string type = _app.LibraryManager.Data.LibBase.Type;
				// 참고타입에 따른 가져오기
				_app.LibraryManager.Data = DBCommand.GetAllDataById(_psl.SelectId, type);
				_app.LibraryManager.Data.ChangeType = false;
				_app.LibraryManager.Data.IsNew = false;

				this.InitDataToUserInterface();
			}
		}

		private void popupEdit_SimpleLibrary_Properties_ButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			// Buttons are told apart by Tag: Clear starts a blank entry and Refresh rebuilds the
			// lookups, and each closes an open popup.
			object tag = e.Button.Tag;
			if (tag == null) return;

			if (tag.ToString() == "Clear")
			{
				// 신규버튼
				this.InitLibraryInfo();
				if (this.popupEdit_SimpleLibrary.IsPopupOpen)
					this.popupEdit_SimpleLibrary.ClosePopup();
			}

			if (tag.ToString() == "Refresh")
			{
				// 검색버튼
				this.SetLibraryInfo();

				if (this.popupEdit_SimpleLibrary.IsPopupOpen)
					this.popupEdit_SimpleLibrary.ClosePopup();
			}
		}

		// 팝업창을 열기 위한 키.
		private void popupEdit_SimpleLibrary_KeyUp(object sender, KeyEventArgs e)
		{
			// Space fills the popup container and then opens the popup directly.
			if (e.KeyData == Keys.Space)
			{
				PopupContainerEdit editor = this.popupEdit_SimpleLibrary;
				this.OpenPopUp(editor);

				editor.ShowPopup();
			}
		}

		private void te_Color_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			ButtonEdit editor = (ButtonEdit)sender;
			EditorButton button = e.Button;
			object tag = button.Tag;
			if (tag == null) return;

			// Add appends each chosen colour code to the current text instead of replacing it,
			// e.g. R followed by a choice of W gives RW, and then moves the caret to the end.
			if (tag.ToString() == "Add")
			{
				// 색상 버튼
				bool enabled = _app.AuthMgr.EnabledByAuth("Edit Data Library");
				ui_ColorSetting ucs = new ui_ColorSetting(enabled);
				// The dialog is placed over Customview when there is one, otherwise over
				// MainScreen.
				Control tmp = _app.LibraryManager.Gui.MainScreen;
				if (_app.LibraryManager.Gui.Customview != null) tmp = _app.LibraryManager.Gui.Customview;

				// Color만 선택하며, 수기입력 
				ucs.SetButtonVisible(true);
				ucs.SetLocation(tmp);
				if (ucs.ShowDialog() != DialogResult.OK) return;

				foreach (var color in ucs.SelColors)
					this.te_Color.Text += color;

				this.te_Color.Select(this.te_Color.Text.Length, 0);
			}
			else if (tag.ToString() == "Clear")
			{
				// 색상 클리어 버튼
				this.te_Color.Text = string.Empty;
			}
		}

		private void detailTree_ShowingEditor(object sender, CancelEventArgs e)
		{
			TreeList tree = sender as TreeList;
			if (tree == null) return;
			if (tree.FocusedNode == null) return;

			// Nodes without a Properties value keep the tree's default editing behaviour.
			object tag = tree.FocusedNode.GetValue("Properties");
			if (tag == null) return;

			// Editing is allowed by default and cancelled for group headers and for fields owned
			// elsewhere; for Wire and Cable, Material and Color change only through te_Material
			// and te_Color.
			e.Cancel = false;

			string target = tag.ToString();

			// Cavities, Pins 목록 수정 불가
			if(target == CommonCol.PropertyPhysical ||
				target == CommonCol.PropertyElectrical ||
				target == CommonCol.PropertyEtc ||
				target == CommonCol.PropertyCavities ||
				target == CommonCol.PropertyPins ||
				target == CommonCol.PropertySubPart ||
				target == CommonCol.PropertySubPartNo ||
				target == CommonCol.PropertyPartType ||
				target == CommonCol.Cavity ||
				target == CommonCol.CavityNo ||
				target == CommonCol.OutsideDiameter ||
				target == CommonCol.Diameter ||
				target == CommonCol.Pin ||
				target == CommonCol.PinNo ||
				target == CommonCol.Type ||
				target == CommonCol.PartNo ||
				target == CommonCol.CSA ||
				target == CommonCol.SQ ||
				target == CommonCol.AWG ||
				target == CommonCol.WaterProof)
			{
				e.Cancel = true;
			}

			// Wire, Cable 일 경우 Material, Color 목록 수정 불가
			if(_app.LibraryManager.Data.LibBase.Type == "Wire" || _app.LibraryManager.Data.LibBase.Type == "Cable")
			{
				if(target == CommonCol.Material || target == CommonCol.Color)
					e.Cancel = true;
			}
		}

		// Default 값 설정하는 메서드
		private void detailTree_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
		{
			TreeList tree = sender as TreeList;
			if (tree == null) return;
			// Only Value cells get custom editors, and the node's first column value names the
			// property.
			if (e.Column.FieldName != "Value") return;

			object item = e.Node.GetValue(0);
			if (item == null) return;

			string ownItem = item.ToString();
			if (ownItem == CommonCol.Unit)
			{
				var repositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
				repositoryItemComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
				repositoryItemComboBox.Items.Add(string.Empty);
				
				// Unit choices depend on the type in tree.Tag: Wire gets M and mm, any other type
				// gets EA and Kg, and with no Tag only the blank choice exists.
				if (tree.Tag != null)
				{
					string[] tags = tree.Tag.ToString().Split(new char[] { ',' });
					if (tags[1] == "Wire")
					{
						repositoryItemComboBox.Items.Add("M");
						repositoryItemComboBox.Items.Add("mm");
					}
					else
					{
						repositoryItemComboBox.Items.Add("EA");
						repositoryItemComboBox.Items.Add("Kg");	
					}	
				}

				e.RepositoryItem = repositoryItemComboBox;
			}

			if (ownItem == CommonCol.Plate)
			{
				var repositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
				repositoryItemComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
				repositoryItemComboBox.Items.Add(string.Empty);
				repositoryItemComboBox.Items.Add("*");
				repositoryItemComboBox.Items.Add("@");
				repositoryItemComboBox.Items.Add("B");
				repositoryItemComboBox.Items.Add("U");

				e.RepositoryItem = repositoryItemComboBox;
			}

			if (ownItem == CommonCol.SealType)
			{
				var repositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
				// Changing the seal type recalculates the waterproof value through
				// ppcb_SelectedIndexChanged.
				repositoryItemComboBox.SelectedIndexChanged += ppcb_SelectedIndexChanged;
				repositoryItemComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
				repositoryItemComboBox.Items.Add(string.Empty);
				repositoryItemComboBox.Items.Add("W");
				repositoryItemComboBox.Items.Add("P");

				e.RepositoryItem = repositoryItemComboBox;
			}

			if (ownItem == CommonCol.Size ||
				ownItem == CommonCol.Weight ||
				ownItem == CommonCol.LowTempRange ||
				ownItem == CommonCol.HighTempRange ||
				ownItem == CommonCol.LowHumidityRange ||
				ownItem == CommonCol.HighHumidityRange ||
				ownItem == CommonCol.WaterProofCapability ||
				ownItem == CommonCol.Thickness ||
				ownItem == CommonCol.Width ||
				ownItem == CommonCol.Height ||
				ownItem == CommonCol.Depth ||
				ownItem == CommonCol.SpecificWeight ||
				ownItem == CommonCol.InsulatedThickness ||
				ownItem == CommonCol.CurrentRating ||
				ownItem == CommonCol.ContactResisTance ||
				ownItem == CommonCol.InsulationResistance ||
				ownItem == CommonCol.DieletricStriength ||
				ownItem == CommonCol.RatedVoltage ||
				ownItem == CommonCol.VoltageDrop ||
				ownItem == CommonCol.ConductorResistance ||
				ownItem == CommonCol.AllowableCurrent ||
				ownItem == CommonCol.Watt ||
				ownItem == CommonCol.AllowHighDiameter ||
				ownItem == CommonCol.AllowLowDiameter ||
				ownItem == CommonCol.InsertionForce ||
				ownItem == CommonCol.InsertionSound ||
				ownItem == CommonCol.SQ ||
				ownItem == CommonCol.SQ_L ||
				ownItem == CommonCol.SQ_H ||
				ownItem == CommonCol.JCSA ||
				ownItem == CommonCol.MaxDiameter ||
				ownItem == CommonCol.StandardLength ||
				ownItem == CommonCol.MinOutSideDiameter ||
				ownItem == CommonCol.MaxOutSideDiameter ||
				ownItem == CommonCol.MinCSA ||
				ownItem == CommonCol.MaxCSA ||
				ownItem == CommonCol.Strip)
			{
				// Numeric properties get a numeric mask editor named after the property.
				var item_mask = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
				item_mask.Mask.MaskType = MaskType.Numeric;
				item_mask.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				item_mask.Mask.EditMask = "############0.#########0";
				item_mask.Mask.UseMaskAsDisplayFormat = true;
				item_mask.Name = ownItem;
				e.RepositoryItem = item_mask;
			}
		}

		// WaterProof 값을 변경하는 메서드.
		private void ppcb_SelectedIndexChanged(object sender, EventArgs e)
		{
			PropertyTreeEvent.SetWaterproof(this.detailTree);
		}

		// Material Value 변경시
		private void te_Material_EditValueChanged(object sender, EventArgs e)
		{
            // Writes the text straight into the entry and redraws the detail tree so its rows show
            // the new value.
            this._app.LibraryManager.Data.EtcData.Material = this.te_Material.Text;
            this.detailTree.Refresh(this._app.LibraryManager.Data);
		}

		// CSA Value 변경시
		private void te_CSA_EditValueChanged(object sender, EventArgs e)
		{
            double csa = 0d;
            // Text that does not parse leaves the stored CSA as it was; SetDataFromUserInterface
            // later decides whether a blank CSA is allowed.
            bool result = double.TryParse(this.te_CSA.Text, out csa);
            if (result == true)
            {
                this._app.LibraryManager.Data.PhysicalData.CSA = csa;
                this.detailTree.Refresh(this._app.LibraryManager.Data);
            }
		}

		// AWG Value 변경시
		private void te_AWG_EditValueChanged(object sender, EventArgs e)
		{
			// AWG is stored as text on every change, including an empty value.
			this._app.LibraryManager.Data.PhysicalData.AWG = this.te_AWG.Text; 
            this.detailTree.Refresh(this._app.LibraryManager.Data);

		}

		// Color Value 변경시
		private void te_Color_EditValueChanged(object sender, EventArgs e)
		{
			// Also runs when the colour dialog appends codes or Clear empties the text, since both
			// change the editor's value.
			this._app.LibraryManager.Data.EtcData.Color = this.te_Color.Text; 
            this.detailTree.Refresh(this._app.LibraryManager.Data);

		}

		#endregion
	}
}
