using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WiringSystem.Presentor.Tool;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Management;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Helper;
using Lemonade;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using WiringSystem.Presentor.Bom;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraSplashScreen;

namespace WiringSystem.Presentor
{
	/// <summary>
	///   커넥터 실장입력용 Full bom
	/// </summary>
	public partial class SupplyFullBOM : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		///   와이어리스트
		/// </summary>
		private IList<WireList> wirelist;

		/// <summary>
		///   파트리스트
		/// </summary>
		private IList<PartList> partlist;

		/// <summary>
		///   커넥터 외형리스트
		/// </summary>
		private IList<ConnGrid> connlist;


		/// <summary>
		///   커넥터라이브러리
		/// </summary>
		private IList<ConnectorHousing> connLib;

		private DevExpress.XtraGrid.GridControl mPopUpGridcontrol = null;

		private DevExpress.XtraGrid.Views.Grid.GridView mPopUpGridView;

		private RepositoryItemPopupContainerEdit repPopupContainerEdit = null;


		/// <summary>
		///   '/' 구성인지 '-' 구성인지 판단하여 World Address를 정한다
		/// </summary>
		private bool m_bySlash;


		public SupplyFullBOM(string designID)
		{
			InitializeComponent();
			label_Step1.Text = " ";
			label_Step2.Text = " ";
			wirelist = new List<WireList>();
			partlist = new List<PartList>();

			// Decided once per design. Every wire list parsed in this form uses this setting.
			m_bySlash = HarnessProjectHelper.GetWireCodeBySlash(designID);

			LoadLibrary();
		}


		/// <summary>
		///   라이브러리로드
		/// </summary>
		private void LoadLibrary()
		{
			// The library is loaded once, in the constructor. Both the popup rows and the
			// automatic matching in getDWG_Click use this list.
			connLib = HarnessAppSettings.PartDB.Parts<ConnectorHousing>();

			var binding = new BindingList<ConnGrid>();
			foreach (ConnectorHousing connHousing in connLib)
			{
				var connGrid = new ConnGrid
				{
					PartId = connHousing.Id,
					InternalNumber = connHousing.InternalNumber,
					ManufacturerNumber = connHousing.ManufacturerNumber,
					Series = connHousing.Series,
					Description = connHousing.Description
				};
				binding.Add(connGrid);
			}

			// If the library is loaded again, the old popup grid and the repository item are
			// removed before new ones are built.
			if (mPopUpGridcontrol != null)
			{
				gridControlConnList.RepositoryItems.Clear();
				mPopUpGridcontrol.Dispose();
				mPopUpGridcontrol = null;
			}

			repPopupContainerEdit = new RepositoryItemPopupContainerEdit();
			mPopUpGridcontrol = new DevExpress.XtraGrid.GridControl();
			mPopUpGridView = new DevExpress.XtraGrid.Views.Grid.GridView(mPopUpGridcontrol);
			mPopUpGridView.BeginInit();
			mPopUpGridView.GridControl = mPopUpGridcontrol;
			mPopUpGridcontrol.MainView = mPopUpGridView;
			mPopUpGridcontrol.ViewCollection.Add(mPopUpGridView);
			mPopUpGridcontrol.Dock = DockStyle.Fill;
			{
				mPopUpGridView.OptionsFind.AlwaysVisible = true;
				mPopUpGridView.OptionsFind.ShowClearButton = false;
				mPopUpGridView.OptionsFind.ShowCloseButton = false;
				mPopUpGridView.OptionsFind.ShowFindButton = false;
				mPopUpGridView.OptionsView.ShowGroupPanel = false;
				mPopUpGridView.ShowingEditor += mPopUpGridView_ShowingEditor;
				mPopUpGridView.KeyUp += mPopUpGridView_KeyUp;
				mPopUpGridView.DoubleClick += mPopUpGridView_DoubleClick;
			}
			mPopUpGridView.EndInit();
			mPopUpGridView.Columns.Clear();

			// The popup grid is bound to copies of the library entries, so picks from it never
			// change connLib.
			mPopUpGridcontrol.DataSource = binding;

			PopupContainerControl popUpContainer = new PopupContainerControl() { Size = new Size(600, 200) };
			popUpContainer.Controls.Add(mPopUpGridcontrol);
			repPopupContainerEdit.PopupControl = popUpContainer;
			repPopupContainerEdit.Popup += repPopupContainerEdit_Popup;
			gridControlConnList.RepositoryItems.Add(repPopupContainerEdit);
		}

		void repPopupContainerEdit_Popup(object sender, EventArgs e)
		{
			// The popup columns are generated from the ConnGrid properties, so these names always
			// exist. Location is never filled for library rows, so it is hidden along with the id
			// and series.
			mPopUpGridView.Columns["PartId"].Visible = false;
			mPopUpGridView.Columns["Series"].Visible = false;
			mPopUpGridView.Columns["Location"].Visible = false;
			mPopUpGridView.RefreshData();
			mPopUpGridView.BestFitColumns();
		}

		/// <summary> 그리드 컨트롤의 EditMode 진입을 방지. KeyEvent Check 사용 </summary>
		void mPopUpGridView_ShowingEditor(object sender, CancelEventArgs e)
		{
			// Cancelling every editor keeps the popup grid read-only. A row is picked only with
			// Enter or a double click.
			e.Cancel = true;
		}

		void mPopUpGridView_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Return) return;
			int handle = mPopUpGridView.FocusedRowHandle;
			recordGridView(handle);
		}

		private void mPopUpGridView_DoubleClick(object sender, EventArgs e)
		{
			int handle = mPopUpGridView.FocusedRowHandle;
			recordGridView(handle);
		}

		/// <summary>
		///   EcdUpload 버튼
		/// </summary>
		private void uploadECD_Click(object sender, EventArgs e)
		{
			ExcelUtil ei = new ExcelUtil();
			string excelfilename = ei.ShowOpenExcelDialog("Select ECD File");
			if (string.IsNullOrEmpty(excelfilename)) return;

			// Any wait form still open is closed first, before a new one is shown.
			if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
			SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
			SplashScreenManager.Default.SetWaitFormDescription("ECD 업로드...");

			// The ECD workbook supplies both the wire list and the part list. The same slash
			// setting is used to read the wire list and to check it.
			IList<WireList> list = DesignDataExcelInput.GetWireListData(excelfilename, m_bySlash, true);
			wirelist = DesignDataExcelInput.WireListTableCheck(list, false, m_bySlash);
			partlist = DesignDataExcelInput.GetPartListData(excelfilename, true);

			ViewWireList.Enabled = (wirelist != null);
			ViewPartList.Enabled = (partlist != null);
			// The export stays off after an upload because the grid holds only unmatched locations
			// until the symbol analysis runs.
			saveXls.Enabled = false;

			if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();

			connlist = getConnList(wirelist);
			dataGridSet();

			XtraMessageBox.Show("업로드 완료");
			stepMark();
		}

		/// <summary>
		///   WireListUpload 버튼
		/// </summary>
		private void uploadWireList_Click(object sender, EventArgs e)
		{
			ExcelUtil ei = new ExcelUtil();
			string excelfilename = ei.ShowOpenExcelDialog("Select WireList");
			if (string.IsNullOrEmpty(excelfilename)) return;

			if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
			SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
			SplashScreenManager.Default.SetWaitFormDescription("WireList 업로드...");

			IList<WireList> list = DesignDataExcelInput.GetWireListData(excelfilename, m_bySlash, true);
			wirelist = DesignDataExcelInput.WireListTableCheck(list, false, m_bySlash);

			ViewWireList.Enabled = (wirelist != null);
			saveXls.Enabled = false;

			if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();

			connlist = getConnList(wirelist);
			dataGridSet();

			XtraMessageBox.Show("업로드 완료");
			stepMark();
		}

		/// <summary>
		///   PartListUpload 버튼
		/// </summary>
		private void uploadPartList_Click(object sender, EventArgs e)
		{
			ExcelUtil ei = new ExcelUtil();
			string excelfilename = ei.ShowOpenExcelDialog("Select PartnumberList");
			if (string.IsNullOrEmpty(excelfilename)) return;

			if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
			SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
			SplashScreenManager.Default.SetWaitFormDescription("PartList 업로드...");

			// Loading only a part list leaves the connector grid as it is. The grid depends on the
			// wire list alone.
			partlist = DesignDataExcelInput.GetPartListData(excelfilename, true);

			ViewPartList.Enabled = (partlist != null);

			SplashScreenManager.CloseForm();

			XtraMessageBox.Show("업로드 완료");
			stepMark();
		}

		/// <summary>
		///   WireList 확인 버튼
		/// </summary>
		private void ViewWireList_Click(object sender, EventArgs e)
		{
			WireListTable wlTable = new WireListTable(null, wirelist, "", false, null);
			wlTable.Show();
		}

		/// <summary>
		///   PartList 확인 버튼
		/// </summary>
		private void ViewPartList_Click(object sender, EventArgs e)
		{
			PartListTable wlTable = new PartListTable(null, partlist, "", false, null);
			wlTable.Show();
		}


		/// <summary>
		///   심볼분석 버튼
		/// </summary>
		private void getDWG_Click(object sender, EventArgs e)
		{
			// The grid is rebuilt from the wire list before the drawing is read. Any selections
			// made earlier in the popup are discarded, even if the user cancels the file dialog.
			connlist = getConnList(wirelist);
			dataGridSet();

			bool bFound = false;
			int notfound = 0;
			int symbolerror = 0;

			OpenFileDialog fileOpen = new OpenFileDialog();
			fileOpen.Filter = "AutoCad files (*.dxf, *.dwg)|*.dxf;*.dwg";
			fileOpen.FilterIndex = 1;

			if (fileOpen.ShowDialog() == DialogResult.OK)
			{
				if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
				SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
				SplashScreenManager.Default.SetWaitFormDescription("심볼정보 추출중....");

				Dictionary<string, Pair<string, string>> locationAndPartNumberMap =
						FBDHelper.GetLocationAndHousingCodeMap(wirelist, fileOpen.FileName);

				foreach (ConnGrid cg in connlist)
				{
					// A location that the drawing does not contain is counted as a symbol error,
					// kept apart from the unregistered count so the message can report both.
					if (!locationAndPartNumberMap.ContainsKey(cg.Location))
					{
						symbolerror++;
						continue;
					}

					Pair<string, string> mcSeries = locationAndPartNumberMap[cg.Location];

					// A location that is present in the drawing map but has a null value is
					// skipped. It is counted neither as a symbol error nor as not found, and it
					// keeps its empty match.
					if (mcSeries == null)
					{
						continue;
					}

					cg.Series = mcSeries.FirstItem;
					cg.ManufacturerNumber = mcSeries.SecondItem;

					// Reset for every row so that a match on the previous connector is not carried
					// over.
					bFound = false;

					if (cg.Location.Contains("EARTH"))
					{
						// For EARTH locations only the six characters after the first two are
						// compared. The library entry must contain them and have SubType "Earth".
						// Example: "AB123456" gives "123456". A ManufacturerNumber shorter than
						// 8 characters is not compared.
						string manu6 = (cg.ManufacturerNumber != null && cg.ManufacturerNumber.Length >= 8)
								? cg.ManufacturerNumber.Substring(2, 6) : null;
						if (manu6 != null)
						{
							foreach (ConnectorHousing library in connLib)
							{
								if (library.ManufacturerNumber.Contains(manu6) && library.SubType.Equals("Earth"))
								{
									cg.PartId = library.Id;
									cg.InternalNumber = library.InternalNumber;
									cg.Description = library.Description;
									bFound = true;
									break;
								}
							}
						}
					}
					else
					{
						foreach (ConnectorHousing library in connLib)
						{
							if (library.ManufacturerNumber.Equals(cg.ManufacturerNumber))
							{
								cg.PartId = library.Id;
								cg.InternalNumber = library.InternalNumber;
								cg.Description = library.Description;
								bFound = true;
								break;
							}
						}

						if (!bFound)
						{
							// Fallback when there is no exact match. A leading "MG" or "0-" is
							// stripped ("MG1234" becomes "1234"), or an 8-character number gets a
							// dash in the middle ("12345678" becomes "1234-5678"). The result must
							// still equal a library number exactly.
							string revise = "";
							if (cg.ManufacturerNumber != null &&
									(cg.ManufacturerNumber.StartsWith("MG", StringComparison.Ordinal) ||
									cg.ManufacturerNumber.StartsWith("0-", StringComparison.Ordinal)))
							{
								revise = cg.ManufacturerNumber.Substring(2, cg.ManufacturerNumber.Length - 2);
							}
							else if (cg.ManufacturerNumber != null && cg.ManufacturerNumber.Length == 8)
							{
								revise = cg.ManufacturerNumber.Substring(0, 4) + "-" + cg.ManufacturerNumber.Substring(4, 4);
							}

							if (!string.IsNullOrEmpty(revise))
							{
								foreach (ConnectorHousing library in connLib)
								{
									if (library.ManufacturerNumber.Equals(revise))
									{
										cg.PartId = library.Id;
										cg.InternalNumber = library.InternalNumber;
										cg.Description = library.Description;
										bFound = true;
										break;
									}
								}
							}
						}
					}

					if (!bFound) notfound++;
				}

				if ((notfound + symbolerror) > 0)
				{
					// The total is reported first, followed by the separate counts of unregistered
					// connectors and symbol errors.
					string message = (notfound + symbolerror) + "개의 커넥터를 찾지 못했습니다.";

					if (notfound > 0) message += "\n 미등록 : " + notfound + "개";
					if (symbolerror > 0) message += "\n 심볼오류 : " + symbolerror + "개";

					XtraMessageBox.Show(message);
				}
				else
				{
					XtraMessageBox.Show("심볼분석 완료");
				}

				gridViewConnList.RefreshData();
				gridViewConnList.BestFitColumns();
				// The export is enabled only after the symbol analysis has filled in the matches.
				saveXls.Enabled = true;

				SplashScreenManager.CloseForm();
			}

			stepMark();
		}

		/// <summary>
		///   XLS저장
		/// </summary>
		private void saveXLS_Click(object sender, EventArgs e)
		{
			// Default file name offered in the save dialog. The grid is exported with its current
			// column settings, so the hidden PartId column is left out.
			string filename = "CONNECTORLIST";
			SaveFileDialog saveFileDialog1 = new SaveFileDialog()
			{
				Filter = "Excel files (*.xlsx)|*.xlsx",
				FileName = filename
			};
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				gridViewConnList.ExportToXlsx(saveFileDialog1.FileName);

		}

		/// <summary>
		///   Supply Full BOM
		/// </summary>
		private void supplyFBom_Click(object sender, EventArgs e)
		{
			if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();

			SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
			SplashScreenManager.Default.SetWaitFormCaption("자재수급용 FullBOM");
			SplashScreenManager.Default.SetWaitFormDescription("커넥터 Load...");
			int noncon = 0;
			// Rows are read back from the grid, not from connlist, so that manual corrections are
			// included.
			IList<ConnGrid> cglist = getConnGrid(out noncon);

			SplashScreenManager.CloseForm();

			if (noncon > 0)
			{
				DialogResult dr = XtraMessageBox.Show(this,noncon + "개의 커넥터가 등록되지 않았습니다. \n계속 진행하시겠습니까?",
						"미등록 커넥터", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				if (dr == System.Windows.Forms.DialogResult.No) return;
			}

			if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
			SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
			SplashScreenManager.Default.SetWaitFormCaption("자재수급용 FullBOM");
			SplashScreenManager.Default.SetWaitFormDescription("생성중...");

			// The connector rows read from the grid and the full library are both passed in, so
			// unregistered rows reach the generator as well.
			SupplyFullBomData sfbd = SupplyFullBOMGenerator.GetSupplyFullBOM(partlist, wirelist, cglist, connLib);

			SplashScreenManager.CloseForm();

			IntegratedBOM sfb = new IntegratedBOM(sfbd, null);
			sfb.Show();
		}

		/// <summary>
		///   와이어리스트에서 Connector 추출
		/// </summary>
		private IList<ConnGrid> getConnList(IList<WireList> wirelist)
		{
			List<ConnGrid> cgList = new List<ConnGrid>();

			// One row is created per location returned for the wire list, with only Location
			// filled. The match fields stay empty until the symbol analysis runs.
			List<string> connList = FindHelper.GetRemoveRepeatConnectorData(wirelist);
			foreach (string conn in connList)
			{
				ConnGrid cg = new ConnGrid
				{
					Location = conn
				};

				cgList.Add(cg);
			}
			return cgList;
		}

		/// <summary>
		///   그리드에서 Gonnectorlist 추출
		/// </summary>
		private IList<ConnGrid> getConnGrid(out int nonRegCon)
		{
			nonRegCon = 0;
			List<ConnGrid> connGrid = new List<ConnGrid>();
			int gridrowcount = gridViewConnList.RowCount;
			for (int i = 0; i < gridrowcount; i++)
			{
				ConnGrid conn = new ConnGrid
				{
					PartId = Convert.ToString(gridViewConnList.GetRowCellValue(i, "PartId")),
					InternalNumber = Convert.ToString(gridViewConnList.GetRowCellValue(i, "InternalNumber")),
					ManufacturerNumber = Convert.ToString(gridViewConnList.GetRowCellValue(i, "ManufacturerNumber")),
					Series = Convert.ToString(gridViewConnList.GetRowCellValue(i, "Series")),
					Description = Convert.ToString(gridViewConnList.GetRowCellValue(i, "Description")),
					Location = Convert.ToString(gridViewConnList.GetRowCellValue(i, "Location"))
				};
				// An empty PartId marks a connector with no library housing. The caller asks for
				// confirmation before building the BOM with it.
				if (string.IsNullOrEmpty(conn.PartId)) nonRegCon++;
				connGrid.Add(conn);
			}
			return connGrid;
		}

		/// <summary>
		///   그리드 셋팅
		/// </summary>
		private void dataGridSet()
		{
			gridViewConnList.Columns.Clear();
			// Columns are cleared first so that binding regenerates them from ConnGrid. Each one
			// is then styled by setGridColumn.
			gridControlConnList.DataSource = connlist;

			int colcount = gridViewConnList.Columns.Count;
			GridColumn[] gridcolumn = new GridColumn[colcount];

			for (var i = 0; i < colcount; i++)
			{
				gridcolumn[i] = gridViewConnList.Columns[i];

				setGridColumn(gridcolumn[i]);
			}
			gridViewConnList.BestFitColumns();
		}

		/// <summary>
		///   그리드 하위셋팅
		/// </summary>
		private void setGridColumn(GridColumn column)
		{
			column.Visible = true;
			column.AppearanceHeader.Options.UseTextOptions = true;
			column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			column.AppearanceHeader.TextOptions.Trimming = Trimming.None;
			column.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;

			column.OptionsColumn.AllowEdit = false;

			switch (column.FieldName)
			{
				case "PartId":
					// PartId stays bound but hidden, because getConnGrid and stepMark read it to
					// tell registered rows from unregistered ones.
					column.Visible = false;
					break;

				case "InternalNumber":
					column.OptionsColumn.AllowEdit = true;
					// InternalNumber is the only editable column, and its editor is the library
					// popup. That makes the popup the only way to correct a match by hand.
					column.ColumnEdit = repPopupContainerEdit;
					break;

				default:
					break;
			}
			column.BestFit();
		}

		private void recordGridView(int handle)
		{
			if (handle < 0) return;
			ConnGrid cgUpdate = new ConnGrid
			{
				PartId = Convert.ToString(mPopUpGridView.GetRowCellValue(handle, "PartId")),
				InternalNumber = Convert.ToString(mPopUpGridView.GetRowCellValue(handle, "InternalNumber")),
				ManufacturerNumber = Convert.ToString(mPopUpGridView.GetRowCellValue(handle, "ManufacturerNumber")),
				Description = Convert.ToString(mPopUpGridView.GetRowCellValue(handle, "Description")),
				Series = Convert.ToString(mPopUpGridView.GetRowCellValue(handle, "Series"))
			};

			// 선택된 Row의 PopupContainerEdit 실제값 내리기
			PopupContainerEdit pce = (gridViewConnList.ActiveEditor as PopupContainerEdit);
			if (pce != null)
			{
				pce.ClosePopup();
			}

			// The picked library row is written into the focused row of the connector grid. That
			// includes the hidden PartId, which decides whether the connector counts as
			// registered.
			int rowHandle = gridViewConnList.FocusedRowHandle;
			// Location is left as it is, so the wire list position keeps its new housing.
			gridViewConnList.SetRowCellValue(rowHandle, gridViewConnList.Columns["PartId"], cgUpdate.PartId);
			gridViewConnList.SetRowCellValue(rowHandle, gridViewConnList.Columns["InternalNumber"], cgUpdate.InternalNumber);
			gridViewConnList.SetRowCellValue(rowHandle, gridViewConnList.Columns["ManufacturerNumber"], cgUpdate.ManufacturerNumber);
			gridViewConnList.SetRowCellValue(rowHandle, gridViewConnList.Columns["Description"], cgUpdate.Description);
			gridViewConnList.SetRowCellValue(rowHandle, gridViewConnList.Columns["Series"], cgUpdate.Series);

			gridViewConnList.RefreshData();

			stepMark();
		}

		private void stepMark()
		{
			// Step 1 is marked when both lists have rows. Step 2 is marked when, in addition, no
			// grid row lacks a PartId. An empty grid gives zero unregistered rows and so also
			// marks step 2.
			if (wirelist == null || partlist == null) return;
			if (wirelist.Count > 0 && partlist.Count > 0)
			{
				label_Step1.Text = "▶";
				int nonreg;
				IList<ConnGrid> cglist = getConnGrid(out nonreg);
				label_Step2.Text = (nonreg == 0) ? "▶" : " ";
			}
			else
			{
				label_Step1.Text = " ";
				label_Step2.Text = " ";
			}
		}
	}
	/// <summary>
	///   커넥터 리스트
	/// </summary>
#if DUPLICATE_COPY // ConnGrid builds from 053_WiringSystemPresentor/src/ConnGrid.cs
	public class ConnGrid
	{
		/// <summary>
		///   커넥터 품번 (Wrie List 위치)
		/// </summary>
		public string Location { get; set; }

		/// <summary>
		///   커넥터 하우징 품번 (ID)
		/// </summary>
		public string PartId { get; set; }

		/// <summary>
		///   커넥터 하우징 품번
		/// </summary>
		public string ManufacturerNumber { get; set; }

		/// <summary>
		///   커넥터 하우징 내부 품번
		/// </summary>
		public string InternalNumber { get; set; }

		/// <summary>
		///   커넥터 하우징 시리즈
		/// </summary>
		public string Series { get; set; }

		/// <summary>
		///   설명
		/// </summary>
		public string Description { get; set; }
	}
#endif
}
