/*
 * Fills two grids from a design's wire list: one row per wire end that has a connector, holding
 * its end length and sub-material, and one row per wire holding its added length, grouped into
 * numbered cases by connector pair. Do binds a design, rebuilds the grids only when the design Id
 * changes, and then focuses the row of a single selected connector figure. Focusing a row redraws
 * the lower CAD preview: either a connector symbol with a ring around the focused wire's text, or
 * the connectivity layer with that wire's path in red. Cell edits, the sub-material dialog and the
 * tab header buttons write values back into the wire records, update the document's wire list
 * manager and send it over the network. Every handler reads the _design field that Do sets, and
 * most of them return early while it is null.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.MFG; (no file declares this namespace)
// using CircuitDesignPackage.Part; (no file declares this namespace)
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Gui.MFG.Component;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Network;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraTab.Buttons;
using DevExpress.XtraTab.ViewInfo;
using DialogUI;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Action;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using Microsoft.WindowsAPICodePack.Shell;
using MongoDB.Bson;
using NetDataAccess;
using NetDataPkg;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Path = System.IO.Path;

namespace CircuitDesignPresentor.Gui.PropertyM
{
	public partial class PnlGeneralMFG : DevExpress.XtraEditors.XtraUserControl, IPropertyPnl
	{
		/// <summary>
		/// Design currently shown. Do compares its Id with the incoming design's Id to decide
		/// whether the grids must be rebuilt.
		/// </summary>
		private ICircuitDesign _design = null;
		/// <summary>
		/// Connector of the last focused end-length row. GridView1_FocusedRowChanged compares
		/// against it so that the preview zooms to fit only when the connector changes.
		/// </summary>
		private string _selConnector = string.Empty;

		public PnlGeneralMFG()
		{
			InitializeComponent();

			// These handlers are attached after InitializeComponent because the grids and the tab
			// control only exist once it has run.
			gridView1.FocusedRowChanged += GridView1_FocusedRowChanged;
			gridView1.CellValueChanged += GridView1_CellValueChanged;
			gridControl1.MouseClick += GridControl1_MouseClick;
			gridView2.FocusedRowChanged += GridView2_FocusedRowChanged;
			gridView2.CellValueChanged += GridView2_CellValueChanged;
			gridControl2.MouseClick += GridControl2_MouseClick;

			// Runs alongside the designer-attached xtraTabControl1_SelectedPageChanged_1: this one
			// resets the remembered connector, and the other one toggles the header buttons.
			xtraTabControl1.SelectedPageChanged += XtraTabControl1_SelectedPageChanged;
		}

		/// <summary>
		/// Returns false only for a null design and true otherwise. figures must not be null,
		/// because its Values are read on every call.
		/// </summary>
		public bool Do(ICircuitDesign design, Dictionary<string, IFigure> figures)
		{
			if (design == null)
				return false;

			// Stays empty when no design was shown before. The grids are rebuilt when the Id
			// differs, and a repeated call with the same design keeps the existing rows and focus.
			string oldDesignID = string.Empty;
			if (_design != null)
				oldDesignID = _design.Id;

			// This is set before the reload, because the focused-row change that the rebinding
			// raises, SelectGridRow and the other handlers read this field.
			_design = design;

			if (oldDesignID != design.Id)
				SetGridControlData(design);

			// Runs on every call, even when the grids were not rebuilt, so the selection in the
			// drawing and the grid focus stay in step.
			SelectGridRow(figures.Values.ToList());

			return true;
		}

		public void Clear()
		{
			
		}

		/// <summary>
		/// Always reports no pending changes, because edits reach the document through SaveECD_DB
		/// as they are made. Clear and Save have nothing to do for the same reason.
		/// </summary>
		public bool IsChanged()
		{
			return false;
		}

		public void Save()
		{
			
		}

		/// <summary>
		/// Builds both row lists from a fresh wire-list query and binds them. Columns come from the
		/// bound types' properties and are then styled by FieldName.
		/// </summary>
		private void SetGridControlData(ICircuitDesign design)
		{
			if (design == null)
				return;

			IEnumerable<MFGWireData> wireDatas = ReportQueries.FindWireList<MFGWireData>(design);
			IEnumerable<MFGConnectorData> connDatas = ReportQueries.FindConnectorList<MFGConnectorData>(design);

			MFGHelper.SetJointConnectorList(wireDatas.ToList(), connDatas.ToList());

			List<EndLengthData> endLengthList = new List<EndLengthData>();
			List<AddLengthData> addLengthList = new List<AddLengthData>();
			// Example: wire W1 from J1 pin 3 to J2 pin 5 yields end rows (J1, 3, F_adj, F_submat)
			// and (J2, 5, T_adj, T_submat), plus one add-length row. A wire with no connectors
			// yields no end rows but still gets an add-length row.
			foreach (MFGWireData wireData in wireDatas)
			{
				if (!string.IsNullOrEmpty(wireData.FROM_CONNECTOR))
				{
					EndLengthData endData = new EndLengthData();
					endData.Wire = wireData.WIRE;
					endData.Connector = wireData.FROM_CONNECTOR;
					endData.Pin = wireData.PIN_ID1;
					endData.EndLen = wireData.F_adj;
					endData.SubMat = wireData.F_submat;

					endLengthList.Add(endData);
				}

				if (!string.IsNullOrEmpty(wireData.TO_CONNECTOR))
				{
					EndLengthData endData = new EndLengthData();
					endData.Wire = wireData.WIRE;
					endData.Connector = wireData.TO_CONNECTOR;
					endData.Pin = wireData.PIN_ID2;
					endData.EndLen = wireData.T_adj;
					endData.SubMat = wireData.T_submat;

					endLengthList.Add(endData);
				}

				addLengthList.Add(new AddLengthData()
				{
					Wire = wireData.WIRE,
					F_Conn = wireData.FROM_CONNECTOR,
					T_Conn = wireData.TO_CONNECTOR,
					AddLen = wireData.AddLen,
				});
			}

			// Orders rows by connector name, then by pin as integers, so pin "10" follows "9". If
			// either pin fails integer conversion, the throw falls back to plain string comparison
			// of the pins.
			endLengthList.Sort((EndLengthData p1, EndLengthData p2) => 
			{
				if (p1.Connector != p2.Connector)
				{
					return p1.Connector.CompareTo(p2.Connector);
				}
				else
				{
					try
					{
						return Convert.ToInt32(p1.Pin).CompareTo(Convert.ToInt32(p2.Pin));
					}
					catch
					{
						return p1.Pin.CompareTo(p2.Pin);
					}
				}
			});
			
			gridControl1.DataSource = endLengthList;

			gridView1.BestFitColumns();
			// EndLen is the only column editable in place. SubMat is read-only here but can be
			// changed through the dialog opened by a left click. All other columns are shaded
			// grey.
			for (int i = 0; i < gridView1.Columns.Count; i++)
			{
				gridView1.Columns[i].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

				if (gridView1.Columns[i].FieldName == "EndLen")
				{
					gridView1.Columns[i].OptionsColumn.AllowEdit = true;
				}
				else if (gridView1.Columns[i].FieldName == "SubMat")
				{
					gridView1.Columns[i].OptionsColumn.AllowEdit = false;
				}
				else
				{
					gridView1.Columns[i].OptionsColumn.AllowEdit = false;
					gridView1.Columns[i].AppearanceCell.BackColor = Color.LightGray;
				}
			}

			// Gives each row still lacking a case the next number, zero-padded to three digits (1
			// → "001", 12 → "012", 1000 stays "1000"). Later rows joining the same two connectors,
			// in either direction, reuse that number. Example: pairs (J1,J2), (J3,J4), (J2,J1) get
			// 001, 002, 001.
			int num = 0;
			for (int i = 0; i < addLengthList.Count(); i++)
			{
				if (!string.IsNullOrEmpty(addLengthList[i].Case))
					continue;

				++num;
				string strnum = num.ToString();
				if (strnum.Length == 1)
					strnum = "00" + strnum;
				else if (strnum.Length == 2)
					strnum = "0" + strnum;

				addLengthList[i].Case = strnum;

				for (int j = i + 1; j < addLengthList.Count(); j++)
				{
					if (!string.IsNullOrEmpty(addLengthList[j].Case))
						continue;

					if ((addLengthList[j].F_Conn == addLengthList[i].F_Conn && addLengthList[j].T_Conn == addLengthList[i].T_Conn)
						|| (addLengthList[j].F_Conn == addLengthList[i].T_Conn && addLengthList[j].T_Conn == addLengthList[i].F_Conn))
					{
						addLengthList[j].Case = addLengthList[i].Case;
					}
				}
			}
			
			gridControl2.DataSource = addLengthList;

			gridView2.BestFitColumns();
			// AddLen is the only editable column in the add-length grid. The others are shaded
			// grey.
			for (int i = 0; i < gridView2.Columns.Count; i++)
			{
				gridView2.Columns[i].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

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
		/// Writes one edited end row, one edited add-length row, or both into the design's wire
		/// records. It then pushes the whole wire list locally and over the network. It returns
		/// false without sending anything when no record value differs from the edited row, and
		/// true once the update message has been sent.
		/// </summary>
		private bool SaveECD_DB(EndLengthData endData, AddLengthData addData)
		{
			if (_design == null)
				return false;

			// Queried fresh on each call. The records modified below are the ones handed to
			// WireListMgr.Update.
			IEnumerable<MFGWireData> wireDatas = ReportQueries.FindWireList<MFGWireData>(_design);
			bool change = false;
			if (endData != null)
			{
				foreach (MFGWireData wireData in wireDatas)
				{
					// An end row matches the FROM side by connector and PIN_ID1, or the TO side by
					// connector and PIN_ID2. The loop stops at the first matching record whose
					// values differ; matching records that already hold the same values are passed
					// over.
					if (endData.Connector == wireData.FROM_CONNECTOR && endData.Pin == wireData.PIN_ID1)
					{
						if ((wireData.F_adj != endData.EndLen) || wireData.F_submat != endData.SubMat)
						{
							wireData.F_adj = endData.EndLen;
							wireData.F_submat = endData.SubMat;

							change = true;

							break;
						}
					}

					if (endData.Connector == wireData.TO_CONNECTOR && endData.Pin == wireData.PIN_ID2)
					{
						if ((wireData.T_adj != endData.EndLen) || wireData.T_submat != endData.SubMat)
						{
							wireData.T_adj = endData.EndLen;
							wireData.T_submat = endData.SubMat;

							change = true;

							break;
						}
					}
				}
			}

			if (addData != null)
			{
				// Unlike end rows, every record carrying the same WIRE id receives the new AddLen,
				// and records with an empty WIRE are skipped.
				foreach (MFGWireData wireData in wireDatas)
				{
					if (string.IsNullOrEmpty(wireData.WIRE))
						continue;

					if (addData.Wire != wireData.WIRE)
						continue;

					if (wireData.AddLen != addData.AddLen)
					{
						wireData.AddLen = addData.AddLen;
						change = true;
					}
				}
			}

			if (!change)
				return false;

			Cursor.Current = Cursors.WaitCursor;

			// The local wire list manager is updated first, and then its content is sent as an
			// update to the Document collection under the current user and domain.
			_design.CDocument.WireListMgr.Update(wireDatas);

			string user = AccessConfigService.AccessConfiguration.User;
			string domain = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
			
			NetMessage msgMongo = new NetMessage(user);
			Design internalDocument = _design.CDocument;
			NetObjAdder.AddUpdateContent<ReportManager>(msgMongo, domain, CollectionNames.Document, internalDocument.WireListMgr);
			MessageSender sender = new MessageSender(msgMongo);
			NetMessage msg = sender.Send(true);
			bool success = NetObjBool.ProperMsg(msg, true);

			// Only end-length edits redraw the connector table figures, and only for the edited
			// row's connector.
			if(endData != null)
				MFGHelper.ChangeConnTableFigures(_design.App, new List<string>() { endData.Connector }, false, true, true, true);

			Cursor.Current = Cursors.Default;

			return true;
		}
		
		/// <summary>
		/// With clear set, empties AddLen on every listed row. Otherwise it asks
		/// InsertWireAddLenDialog for either an absolute length (type 1) or a percentage of the
		/// wire length (type 2). If the dialog is cancelled, type stays 0, no row value is replaced
		/// and nothing is saved.
		/// </summary>
		private bool SetAddLengthList(List<AddLengthData> addDataList, bool clear)
		{
			if (_design == null)
				return false;

			int abs = 0;
			int percent = 0;
			int type = 0;

			if (!clear)
			{
				InsertWireAddLenDialog frmSet = new InsertWireAddLenDialog();
				if (frmSet.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					abs = frmSet.Abs_Len;
					percent = frmSet.Percnt_Len;
					type = frmSet._type;
				}
			}

			IEnumerable<MFGWireData> wireDatas = ReportQueries.FindWireList<MFGWireData>(_design);
			bool change = false;
			foreach (AddLengthData addData in addDataList)
			{
				foreach (MFGWireData wireData in wireDatas)
				{
					if (string.IsNullOrEmpty(wireData.WIRE))
						continue;

					if (addData.Wire != wireData.WIRE)
						continue;

					if (clear)
						addData.AddLen = string.Empty;
					else
					{
						// Wires whose Len is empty or contains "(" are left alone, so their
						// previous AddLen is kept.
						if (string.IsNullOrEmpty(wireData.Len))
							continue;

						if (wireData.Len.Contains("("))
							continue;

						if (type == 1)
							addData.AddLen = abs.ToString();
						// Percentage example: Len "1,234" (thousands separators allowed) at 5%
						// gives 1234 * 5 / 100f = 61.7, which rounds to "62".
						if (type == 2)
							addData.AddLen = Math.Round(int.Parse(wireData.Len, System.Globalization.NumberStyles.AllowThousands) * percent / 100f).ToString();
					}

					if (wireData.AddLen != addData.AddLen)
					{
						wireData.AddLen = addData.AddLen;
						change = true;
					}
				}
			}

			// The list is rebound and refreshed even when nothing changed, so cleared or
			// calculated values show at once.
			gridControl2.DataSource = addDataList;
			gridView2.RefreshData();

			if (!change)
				return false;

			Cursor.Current = Cursors.WaitCursor;

			_design.CDocument.WireListMgr.Update(wireDatas);

			string user = AccessConfigService.AccessConfiguration.User;
			string domain = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);

			NetMessage msgMongo = new NetMessage(user);
			Design internalDocument = _design.CDocument;
			NetObjAdder.AddUpdateContent<ReportManager>(msgMongo, domain, CollectionNames.Document, internalDocument.WireListMgr);
			MessageSender sender = new MessageSender(msgMongo);
			NetMessage msg = sender.Send(true);
			bool success = NetObjBool.ProperMsg(msg, true);
			
			Cursor.Current = Cursors.Default;

			return true;
		}

		/// <summary>
		/// Clearing the connector makes the next focused end-length row count as a new connector,
		/// so the preview zooms to fit after a tab switch.
		/// </summary>
		private void XtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			_selConnector = string.Empty;
		}

		private void GridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			GridView view = sender as GridView;

			object obj = gridView1.GetFocusedRow();
			if (obj == null)
				return;

			EndLengthData data = obj as EndLengthData;
			if (data == null)
				return;

			// A value that MFGHelper.StringToDouble reads as 0, such as a typed 0, is stored as
			// empty before saving.
			if (MFGHelper.StringToDouble(data.EndLen) == 0)
				data.EndLen = string.Empty;


			SaveECD_DB(data, null);
		}

		/// <summary>
		/// Acts only when exactly one figure is selected and its Category is -8000. It looks up the
		/// figure's EntityPack and focuses the first row whose Connector equals the pack name,
		/// using the list index as the row handle. Because the list is sorted, that row is the
		/// connector's lowest pin. Changing focus raises GridView1_FocusedRowChanged, which redraws
		/// the preview.
		/// </summary>
		private void SelectGridRow(List<IFigure> figures)
		{
			if (figures == null)
				return;

			if (figures.Count != 1)
				return;

			if (figures[0].Category != -8000)
				return;

			EntityPack pack = _design.CDocument.EntityMgr.Entities[figures[0].UniqueName] as EntityPack;
			List<EndLengthData> connList = gridControl1.DataSource as List<EndLengthData>;
			if (connList == null)
				return;

			for (int i = 0; i < connList.Count; i++)
			{
				if (connList[i].Connector != pack.Name)
					continue;

				gridView1.FocusedRowHandle = i;
				gridView1.SelectRow(i);
				break;
			}
		}

		/// <summary>
		/// A right click offers a one-item menu that runs MenuClick_ConnView. Any other button goes
		/// to LibraryConnectionPopUp, which acts only when the focused column is SubMat.
		/// </summary>
		private void GridControl1_MouseClick(object sender, MouseEventArgs e)
		{
			if (_design == null)
				return;

			// 우클릭 이벤트.
			if (e.Button == MouseButtons.Right)
			{
				DXPopupMenu commonPopupMenu = new DXPopupMenu();
				commonPopupMenu.Items.Add(new DXMenuItem("커넥터 찾기", MenuClick_ConnView)
				{
					Enabled = true,
				});

				DevExpress.Utils.Menu.MenuManagerHelper.ShowMenu(commonPopupMenu, null, null, gridControl1, e.Location);
			}
			// 라이브러리 조회, 수정. 좌클릭
			else
			{
				LibraryConnectionPopUp();
			}
		}
		
		/// <summary>
		/// Finds the focused row's connector in the schematic layer and zooms the main view onto
		/// that figure. A message box is shown when no connector symbol exists for that name.
		/// </summary>
		private void MenuClick_ConnView(object sender, EventArgs e)
		{
			if (_design == null)
				return;

			EndLengthData connData = GetConnRowData();
			if (connData == null)
				return;

			SchmConn conn = MFGHelper.GetConnectorSchmByConnectorName(_design, connData.Connector, "");
			if (conn == null)
			{
				XtraMessageBox.Show("커넥터가 없습니다.");
				return;
			}

			ILayer layer = AppHelper.GetLayer(_design, MfgLayerCategory.Schematic);
			IFigure figure = layer.FindFigure(conn.Id);
			if (figure == null)
				return;
			
			var cmd = new ZoomToFiguresAction(_design.Presentor.View, new List<IFigure>() { figure }, 4);
			cmd.Run();
		}

		/// <summary>
		/// Returns null when the focused row of gridControl1 is not an EndLengthData.
		/// </summary>
		private EndLengthData GetConnRowData()
		{
			ColumnView cv = (ColumnView)gridControl1.FocusedView;
			var row = cv.GetFocusedRow();
			EndLengthData selData = row as EndLengthData;
			if (selData == null)
				return null;

			return selData;
		}

		private void GridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			if (_design == null)
				return;

			GridView view = sender as GridView;

			object obj = gridView1.GetFocusedRow();
			if (obj == null)
				return;

			EndLengthData data = obj as EndLengthData;
			if (data == null)
				return;

			// True when the focused row belongs to the same connector as before. In that case the
			// preview is redrawn but the current zoom is kept.
			bool isReloadFigure = true;
			if (_selConnector != data.Connector)
				isReloadFigure = false;

			FigureChange_gricontrol1(data);
			_selConnector = data.Connector;
			if (!string.IsNullOrEmpty(data.Wire))
			{
				//커넥터 심볼에 표시한 표시자 지우기
				IFigure prevSignFigure = null;
				foreach (IFigure fig in cadControl_propertyCad.FigureContainer.AllFigures)
				{
					if (fig.Tag == null)
						continue;

					EllipseFigure ellipse = fig as EllipseFigure;
					if (ellipse == null)
						continue;

					if (ellipse.Tag.ToString() != "SelectCircuit")
						continue;

					prevSignFigure = fig;
					break;
				}
				if (prevSignFigure != null)
					cadControl_propertyCad.FigureContainer.DeleteFigure(prevSignFigure);

				//커넥터 심볼에 표시자 추가
				IFigure circuitSignFigure = null;
				foreach (IFigure fig in cadControl_propertyCad.FigureContainer.AllFigures)
				{
					CompoundFigure compound = fig as CompoundFigure;
					if (compound == null)
						continue;

					List<IFigure> findFigList = new List<IFigure>();
					MFGHelper.GetCircuitTextFigure_Recusive(findFigList, fig, new List<string>() { data.Wire });
					if(findFigList.Count > 0)
					{
						TextFigure circuitTextFigure = findFigList[0] as TextFigure;
						if (circuitTextFigure == null)
							continue;

						// The ring is 1.5 times the text's half extents. Example: a text box 40
						// wide and 10 high gives radii 30 and 7.5 around its centre.
						double halfX = circuitTextFigure.VisibleBox.HalfWidth * 1.5;
						double halfY = circuitTextFigure.VisibleBox.HalfHeight * 1.5;
						EllipseFigure addFigure = new EllipseFigure(circuitTextFigure.VisibleBox.CenterX, circuitTextFigure.VisibleBox.CenterY, halfX, halfY);
						addFigure.StrokeThickness = 5;
						addFigure.StrokeColor = Color.FromArgb(200, Color.Lime);
						addFigure.Tag = "SelectCircuit";
						circuitSignFigure = addFigure;
						break;
					}
				}
				if (circuitSignFigure != null)
					cadControl_propertyCad.FigureContainer.AddFigure(circuitSignFigure);
			}

			cadControl_propertyCad.View.RenderAll(true);
			if (!isReloadFigure)
				cadControl_propertyCad.ZoomDocumentArea();
		}

		/// <summary>
		/// Rebuilds the preview from scratch. It looks up the connector row in
		/// MFGGuiHelper.Tree_GC_Conn by LocationName and draws its symbol through WireColorViewer
		/// using the full wire list.
		/// </summary>
		private void FigureChange_gricontrol1(EndLengthData data)
		{
			CreateConnectorInfo info = new CreateConnectorInfo();

			BindingList<ConnectorDataGrid> connDatas = MFGGuiHelper.Tree_GC_Conn.DataSource as BindingList<ConnectorDataGrid>;
			foreach (ConnectorDataGrid connData in connDatas)
			{
				if (connData.LocationName == data.Connector)
				{
					info.connData = connData;
					break;
				}
			}

			info.WireDatas = ReportQueries.FindWireList<MFGWireData>(_design).ToList();

			WireColorViewer viewSource = new WireColorViewer(_design, MFGMemCachedLib.LibColor, true, false);
			List<string> viewWireID = new List<string>();
			CompoundFigure screenDrawFigures = viewSource.CreateConnectorSymbol(info, _design.Presentor.View.ViewHandler, ref viewWireID);

			cadControl_propertyCad.FigureContainer.Clear();

			// When no symbol can be built, a white placeholder text is drawn instead. Joint-wire
			// connectors get their own message.
			if (screenDrawFigures == null)
			{
				string text = "Library not found.";
				if (MFGHelper.IsJointWireByConnName(_design, data.Connector))
					text = "It's a joint wire.";
				TextFigure errorLib = new TextFigure(text, new PointD(0, 0), 10);
				errorLib.FillColor = Color.White;
				FigureItemUtil.SetTextBoundBoxes(errorLib, _design.Presentor.View.ViewHandler as ViewHandler);
				screenDrawFigures = new CompoundFigure(new List<IFigure>() { errorLib });
				screenDrawFigures.SetBoundBoxes();
			}
			cadControl_propertyCad.FigureContainer.AddFigure(screenDrawFigures);
		}

		private void LibraryConnectionPopUp()
		{
			if (_design == null)
				return;
						
			object obj = gridView1.GetFocusedRow();
			if (obj == null)
				return;

			EndLengthData data = obj as EndLengthData;
			if (data == null)
				return;

			// Only the SubMat column opens the dialog. The row is saved only when the dialog
			// returns OK with a value that differs from the current one.
			if (gridView1.FocusedColumn.FieldName != "SubMat")
				return;

			FrmAddCircuitSubMat frmSuj = new FrmAddCircuitSubMat(data.Connector, data.Wire, data.SubMat);
			if (frmSuj.ShowDialog(this) == DialogResult.OK)
			{
				if (data.SubMat != frmSuj._result)
				{
					data.SubMat = frmSuj._result;
					gridView1.BestFitColumns();

					SaveECD_DB(data, null);
				}
			}
		}


		/// AddLength View ////////////////////////////////////////////////////////////////////////////////////////////////////////

		private void GridView2_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			GridView view = sender as GridView;

			object obj = gridView2.GetFocusedRow();
			if (obj == null)
				return;

			AddLengthData data = obj as AddLengthData;
			if (data == null)
				return;

			// A zero value becomes empty. The save then goes through the add-length path, which
			// updates every record that has this wire id.
			if (MFGHelper.StringToDouble(data.AddLen) == 0)
				data.AddLen = string.Empty;

			
			SaveECD_DB(null, data);
		}
	
		/// <summary>
		/// Only a right click is handled here, and it offers a one-item menu that runs
		/// MenuClick_WirePath.
		/// </summary>
		private void GridControl2_MouseClick(object sender, MouseEventArgs e)
		{
			if (_design == null)
				return;

			// 우클릭 이벤트.
			if (e.Button == MouseButtons.Right)
			{
				DXPopupMenu wirePathPopupMenu = new DXPopupMenu();
				wirePathPopupMenu.Items.Add(new DXMenuItem("회로경로 보기", MenuClick_WirePath)
				{
					Enabled = true,
				});

				DevExpress.Utils.Menu.MenuManagerHelper.ShowMenu(wirePathPopupMenu, null, null, gridControl2, e.Location);
			}
		}
		
		private void MenuClick_WirePath(object sender, EventArgs e)
		{
			if (_design == null)
				return;

			AddLengthData addData = GetAddLenRowData();
			if (addData == null)
				return;

			// Shows the focused row's wire path in the main view through MFGHelper.
			MFGHelper.ViewWirePath(_design, addData.Wire);
		}

		private AddLengthData GetAddLenRowData()
		{
			ColumnView cv = (ColumnView)gridControl2.FocusedView;
			var row = cv.GetFocusedRow();
			AddLengthData selData = row as AddLengthData;
			if (selData == null)
				return null;

			return selData;
		}

		private void GridView2_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			if (_design == null)
				return;

			GridView view = sender as GridView;

			object obj = gridView2.GetFocusedRow();
			if (obj == null)
				return;

			AddLengthData data = obj as AddLengthData;
			if (data == null)
				return;

			FigureChange_gricontrol2(data);

			cadControl_propertyCad.View.RenderAll(true);
			// Always zooms to fit, because FigureChange_gricontrol2 replaces the whole preview
			// with the connectivity layer.
			cadControl_propertyCad.ZoomDocumentArea();
		}

		/// <summary>
		/// Clears the preview and copies every figure of the connectivity layer in white. It then
		/// overlays copies of the first list from GetWirePath in translucent red at thickness 5.
		/// When no path is found, only the white copies remain.
		/// </summary>
		private void FigureChange_gricontrol2(AddLengthData data)
		{
			if (_design == null || data == null)
				return;

			cadControl_propertyCad.FigureContainer.Clear();

			ILayer connectivity = AppHelper.GetLayer(_design, MfgLayerCategory.Connectivity);
			if (connectivity == null)
				return;

			foreach (IFigure fig in connectivity.Figures)
			{
				if (fig == null)
					continue;

				IFigure copyFig = fig.Copy();
				copyFig.StrokeColor = Color.White;
				cadControl_propertyCad.FigureContainer.AddFigure(copyFig);
			}

			Triple<List<IFigure>, List<IFigure>, List<IFigure>> wirePath = MFGHelper.GetWirePath(_design, data.Wire);
			if (wirePath == null)
				return;
			if (wirePath.FirstItem == null)
				return;
			
			foreach (IFigure wire in wirePath.FirstItem)
			{
				IFigure copyFigWire = wire.Copy();
				copyFigWire.StrokeColor = Color.FromArgb(150, Color.Red);
				copyFigWire.StrokeThickness = 5;

				cadControl_propertyCad.FigureContainer.AddFigure(copyFigWire);
			}
		}

		private void xtraTabControl1_SelectedPageChanged_1(object sender, TabPageChangedEventArgs e)
		{
			// The two header buttons, set up in the designer at indices 0 and 1, are enabled only
			// while the page titled "AddLen" is selected.
			if (e.Page.Text == "AddLen")
			{
				xtraTabControl1.CustomHeaderButtons[0].Enabled = true;
				xtraTabControl1.CustomHeaderButtons[1].Enabled = true;
			}
			else
			{
				xtraTabControl1.CustomHeaderButtons[0].Enabled = false;
				xtraTabControl1.CustomHeaderButtons[1].Enabled = false;
			}
		}

		private void xtraTabControl1_CustomHeaderButtonClick(object sender, CustomHeaderButtonEventArgs e)
		{
			GridView view = sender as GridView;

			// Works on the list bound to the add-length grid, so results apply to the rows on
			// screen. An empty or missing list does nothing. The button caption decides between
			// calculating and clearing.
			List<AddLengthData> addDatas = gridView2.DataSource as List<AddLengthData>;
			if (addDatas == null || addDatas.Count == 0)
				return;

			if (e.Button.Caption == "AddLen")
				SetAddLengthList(addDatas, false);
			else if (e.Button.Caption == "ClearAddLength")
                SetAddLengthList(addDatas, true);
		}
	}
}
