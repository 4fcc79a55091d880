/*
 * Lists factory cost profiles from the option BOM database in a plant tree and lets the user edit
 * one profile at a time through text fields and five grids. At construction every stored profile
 * is loaded into m_DbDataMap, keyed by Id, and the tree is built from it. Double-clicking or
 * right-clicking a plant sets m_currId and fills the screen from that profile. Each TextChanged
 * and CellValueChanged handler then writes the edit straight back into m_DbDataMap[m_currId], and
 * the context menu adds or removes profiles in the map. Nothing reaches the database until Save,
 * which replaces every stored profile with the map's contents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WiringSystem.Presentor.Gui.Cost_UI;
using WiringSystem.Presentor.OptionBom_CostTeam;
using WiringSystem.Model.Parts;

namespace WiringSystem.Presentor.Gui.CostReal_UI
{
	public partial class CostDbFactoryPanel : UserControl
	{
		public CostDbFactoryPanel()
		{
			InitializeComponent();
			// Runs after InitializeComponent because it binds tl_plant, which must already exist.
			InitDbLoadingAndPlantTree();
		}

		/// <summary>
		/// In-memory working copy of every profile, keyed by profile Id; all edits, additions and
		/// removals land here and are persisted only by SaveDbAllDatas.
		/// </summary>
		Dictionary<string, CostFactoryProfile> m_DbDataMap;
		/// <summary>
		/// Id of the profile shown on screen; an empty or null value makes every edit handler
		/// ignore input.
		/// </summary>
		string m_currId;
		/// <summary>
		/// Builds one tree item per map entry, with its Name taken from the profile's PlantName,
		/// and binds the tree to a List copy of those items.
		/// </summary>
		void InitDbLoadingAndPlantTree()
		{
			m_DbDataMap = GetAllDbPlant();
			TreeItems items = new TreeItems();

			if (m_DbDataMap != null)
			{
				foreach (var item in m_DbDataMap)
				{
					var newitem = new ItemsTreeItem();
					newitem.ID = item.Key;
					newitem.Name = item.Value.PlantName;
					newitem.Category = 0;

					// Whether an equal item is skipped depends on how TreeItems decides Contains.
					if (!items.Contains(newitem))
					{
						items.Add(newitem);
					}
				}
			}

			tl_plant.DataSource = items.ToList();
		}

		/// <summary>
		/// Returns an empty map when the database yields null; Dictionary.Add throws on a repeated
		/// Id, and because this runs in the constructor, the exception would escape construction.
		/// </summary>
		Dictionary<string, CostFactoryProfile> GetAllDbPlant()
		{
			var result = HarnessAppSettings.OptionBomDB.Items<CostFactoryProfile>();
			var map = new Dictionary<string, CostFactoryProfile>();
			if (result == null) return map;

			foreach (var item in result)
			{
				map.Add(item.Id, item);
			}
			return map;
		}

		/// <summary>
		/// Deletes every stored CostFactoryProfile and then recreates them from the map, so the
		/// map's current contents become the full stored set; any exception from either call is
		/// swallowed and reported as false.
		/// </summary>
		bool SaveDbAllDatas()
		{
			try
			{
				HarnessAppSettings.OptionBomDB.DeleteAll<CostFactoryProfile>();
				HarnessAppSettings.OptionBomDB.Creates<CostFactoryProfile>(m_DbDataMap.Values.ToList());
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// An empty id clears all fields and unbinds the grids; otherwise the profile is looked up
		/// by m_currId, not by id, so callers set m_currId first.
		/// </summary>
		void SetScreenBySelectTreeItem(string id)
		{
			if(string.IsNullOrEmpty(id))
			{
				textEdit공장이름.Text = "";
				textEdit연도.Text = "";
				textEdit공장매출액.Text = "";
				textEdit공장인원.Text = "";
				textEdit총매출액_전사.Text = "";
				textEdit공장매출_전사.Text = "";
				textEdit해외판매_전사.Text = "";

				gridControl직접경비.DataSource = null;
				gridControl간접경비.DataSource = null;
				gridControl판관비.DataSource = null;
				gridControl인당인건비실적.DataSource = null;
				gridControl공장세부인원.DataSource = null;
				
				gridView직접경비.RefreshData();
				gridView간접경비.RefreshData();
				gridView판관비.RefreshData();
				gridView인당인건비실적.RefreshData();
				gridView공장세부인원.RefreshData();
				return;
			}

			if (!m_DbDataMap.ContainsKey(m_currId))
			{
				return;
			}

			var profile = m_DbDataMap[m_currId];
			textEdit공장이름.Text = profile.PlantName;
			// Setting Text raises the TextChanged handlers below, which parse the value and write
			// it back into this same profile.
			textEdit연도.Text = profile.Year.ToString();
			textEdit공장매출액.Text = profile.PlantSaleCost.ToString();
			textEdit공장인원.Text = profile.PlantPersonnel.ToString();
			textEdit총매출액_전사.Text = profile.TotalSaleCost.ToString();
			textEdit공장매출_전사.Text = profile.PlantSaleCostByTotal.ToString();
			textEdit해외판매_전사.Text = profile.OverseasSaleCostByTotal.ToString();
			
			// Each grid is unbound before rebinding to a DataTable rebuilt from the profile's
			// stored byte array; BestFitColumns then sizes the columns to the new data.
			gridControl직접경비.DataSource = null;
			gridControl직접경비.DataSource = CostHelper.GetDataTableByByteArr(profile.DirectExpenses);
			gridView직접경비.RefreshData();
			gridView직접경비.BestFitColumns();

			gridControl간접경비.DataSource = null;
			gridControl간접경비.DataSource = CostHelper.GetDataTableByByteArr(profile.IndirectExpenses);
			gridView간접경비.RefreshData();
			gridView간접경비.BestFitColumns();

			gridControl판관비.DataSource = null;
			gridControl판관비.DataSource = CostHelper.GetDataTableByByteArr(profile.SalesAdminExpenses);
			gridView판관비.RefreshData();
			gridView판관비.BestFitColumns();

			gridControl인당인건비실적.DataSource = null;
			gridControl인당인건비실적.DataSource = CostHelper.GetDataTableByByteArr(profile.LaborExpenses);
			gridView인당인건비실적.RefreshData();
			gridView인당인건비실적.BestFitColumns();

			gridControl공장세부인원.DataSource = null;
			gridControl공장세부인원.DataSource = CostHelper.GetDataTableByByteArr(profile.PlantPersonnelDescription);
			gridView공장세부인원.RefreshData();
			gridView공장세부인원.BestFitColumns();
			
		}
		private void tl_plant_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Focuses the node under the cursor; double-clicking empty space gives no record, and
			// the method returns without changing the selection.
			tl_plant.SetFocusedNode(tl_plant.CalcHitInfo(new System.Drawing.Point(e.X, e.Y)).Node);
			var item = (ItemsTreeItem)tl_plant.GetDataRecordByNode(tl_plant.FocusedNode);
			if (item == null) return;
			m_currId = item.ID;
			SetScreenBySelectTreeItem(m_currId);
		}


		#region Tree_MouseDown & Item::Click 이벤트
		/// <summary>
		/// Loads the plant under the cursor and then opens the menu, so the menu appears only when
		/// an existing plant was hit.
		/// </summary>
		private void tl_plant_MouseDown(object sender, MouseEventArgs e) //우클릭했을때,
		{
			if (e.Button != MouseButtons.Right) return;

			tl_plant.SetFocusedNode(tl_plant.CalcHitInfo(new System.Drawing.Point(e.X, e.Y)).Node);
			var item = (ItemsTreeItem)tl_plant.GetDataRecordByNode(tl_plant.FocusedNode);
			if (item == null) return;

			m_currId = item.ID;
			SetScreenBySelectTreeItem(m_currId);

			ContextMenu menu = new ContextMenu();
			MenuItem mItem1 = new MenuItem();
			mItem1.Text = "NewPlant 생성";
			mItem1.Click += mItem1_Click;
			
			menu.MenuItems.Add(mItem1);

			MenuItem mItem2 = new MenuItem();
			mItem2.Text = "Plant 삭제";
			mItem2.Click += mItem2_Click;

			menu.MenuItems.Add(mItem2);
			menu.Show(tl_plant, new System.Drawing.Point(e.X, e.Y));
		}

		/// <summary>
		/// Clears the screen, drops the focused tree node and removes the profile from the map;
		/// m_currId is reset so later field edits are ignored. The database keeps the plant until
		/// Save.
		/// </summary>
		private void mItem2_Click(object sender, EventArgs e)
		{
			if (!m_DbDataMap.ContainsKey(m_currId)) return;

			SetScreenBySelectTreeItem("");
			tl_plant.DeleteSelectedNodes();
			m_DbDataMap.Remove(m_currId);
			m_currId = "";
		}

		/// <summary>
		/// Finds the smallest i, starting at 1, whose "NewPlant" + i is not already a tree item
		/// name; for example, with NewPlant1 and NewPlant2 present, i ends at 3 and the suggested
		/// name is NewPlant3.
		/// </summary>
		private void mItem1_Click(object sender, EventArgs e)
		{
			var items = tl_plant.DataSource as List<ItemsTreeItem>;

			bool bTemp = true;
			int i = 0;
			while (bTemp)
			{
				i++;
				bool findCheck = false;
				foreach (var item in items)
				{
					if (item.Name == "NewPlant" + i.ToString())
					{
						findCheck = true;
						break;
					}
				}
				if (!findCheck) bTemp = false;
			}
			string reName = "NewPlant" + i.ToString();

			CostTextInputForm form = new CostTextInputForm();
			form.Text = "실제원가";
			form.labelControl1.Text = "Pleaes Input Plant Name.";//Pane설명
			form.textEdit1.Text = reName;
			form.textEdit1.SelectAll();
			if (form.ShowDialog() == DialogResult.OK)
			{
				// Cancelling the dialog or leaving it empty keeps the suggested name.
				if (!string.IsNullOrEmpty(form.textEdit1.Text)) reName = form.textEdit1.Text;
			}

			CostFactoryProfile newItem = new CostFactoryProfile();
			newItem.PlantName = reName;
		
			// Each of the five cost tables starts as the empty DataTable of its model class,
			// serialized to the byte form the grids load from.
			var tempModel = new DirectExpenses();
			var data = tempModel.GetDataTable();
			var tempByteArr = CostHelper.GetByteArrByDataTable(data);
			newItem.DirectExpenses = tempByteArr;

			var tempModel2 = new IndirectExpenses();
			var data2 = tempModel2.GetDataTable();
			var tempByteArr2 = CostHelper.GetByteArrByDataTable(data2);
			newItem.IndirectExpenses = tempByteArr2;

			var tempModel3 = new SalesAdminExpenses();
			var data3 = tempModel3.GetDataTable();
			var tempByteArr3 = CostHelper.GetByteArrByDataTable(data3);
			newItem.SalesAdminExpenses = tempByteArr3;

			var tempModel4 = new LaborExpenses();
			var data4 = tempModel4.GetDataTable();
			var tempByteArr4 = CostHelper.GetByteArrByDataTable(data4);
			newItem.LaborExpenses = tempByteArr4;

			var tempModel5 = new PlantPersonnelDescription();
			var data5 = tempModel5.GetDataTable();
			var tempByteArr5 = CostHelper.GetByteArrByDataTable(data5);
			newItem.PlantPersonnelDescription = tempByteArr5;

			// The tree item and the map entry share newItem.Id, which is what lets a later
			// double-click find this profile.
			ItemsTreeItem treeItem = new ItemsTreeItem();
			treeItem.ID = newItem.Id;
			treeItem.Name = newItem.PlantName;
			items.Add(treeItem);
			tl_plant.RefreshDataSource();

			m_DbDataMap.Add(newItem.Id, newItem);
			// The new plant is not selected; the user must double-click it before edits are
			// stored.
			m_currId = "";
			SetScreenBySelectTreeItem("");
		}
		#endregion
	
		#region Node그릴때 Image 변경
		private void tl_plant_GetStateImage(object sender, DevExpress.XtraTreeList.GetStateImageEventArgs e)
		{
			// Every node shows image 0 of PlantimageCollection16, the only image given a key.
			e.NodeImageIndex = 0;
		}
		#endregion
		private void simpleButtonSave_Click(object sender, EventArgs e)
		{
			// Only an explicit No cancels; any other dialog result goes on to save.
			var yesno = new WiringSystem.Presentor.Gui.Cost_UI.YesNoBox("실제원가", "공장별 ProFile 정보를 저장 하시겠습니까?", false);
			if (yesno.ShowDialog() == System.Windows.Forms.DialogResult.No) return;

			bool result = SaveDbAllDatas();
			if (result)
			{
				var mess = new WiringSystem.Presentor.Gui.Cost_UI.MessBox("DB 저장 완료").ShowDialog();
			}
			else
			{
				var mess = new WiringSystem.Presentor.Gui.Cost_UI.MessBox("DB 저장 ERROR!!!").ShowDialog();
			}
		}
		
		/// <summary>
		/// Each field handler skips input while no known profile is selected, then parses the text
		/// into the matching profile property; text that fails to parse is replaced by "ERROR" and
		/// the property keeps its previous value.
		/// </summary>
		private void textEdit연도_TextChanged(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(m_currId)) return;
			if (!m_DbDataMap.ContainsKey(m_currId)) return;

			try
			{
				m_DbDataMap[m_currId].Year = Convert.ToInt32(textEdit연도.Text);
			}
			catch
			{
				textEdit연도.Text = "ERROR";
			}
		}

		private void textEdit공장매출액_TextChanged(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(m_currId)) return;
			if (!m_DbDataMap.ContainsKey(m_currId)) return;
			try
			{
				m_DbDataMap[m_currId].PlantSaleCost = Convert.ToDouble(textEdit공장매출액.Text);
			}
			catch
			{
				textEdit공장매출액.Text = "ERROR";
			}
		}

		private void textEdit공장인원_TextChanged(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(m_currId)) return;
			if (!m_DbDataMap.ContainsKey(m_currId)) return;
			try
			{
				// Personnel is parsed as an integer, so a value such as 12.5 is rejected and
				// becomes "ERROR".
				m_DbDataMap[m_currId].PlantPersonnel = Convert.ToInt32(textEdit공장인원.Text);
			}
			catch
			{
				textEdit공장인원.Text = "ERROR";
			}
		}

		private void textEdit총매출액_TextChanged(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(m_currId)) return;
			if (!m_DbDataMap.ContainsKey(m_currId)) return;
			try
			{
				m_DbDataMap[m_currId].TotalSaleCost = Convert.ToDouble(textEdit총매출액_전사.Text);
			}
			catch
			{
				textEdit총매출액_전사.Text = "ERROR";
			}
		}
		private void textEdit공장매출_전사_TextChanged(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(m_currId)) return;
			if (!m_DbDataMap.ContainsKey(m_currId)) return;
			try
			{
				m_DbDataMap[m_currId].PlantSaleCostByTotal = Convert.ToDouble(textEdit공장매출_전사.Text);
			}
			catch
			{
				textEdit공장매출_전사.Text = "ERROR";
			}
		}
		private void textEdit해외판매_전사_TextChanged(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(m_currId)) return;
			if (!m_DbDataMap.ContainsKey(m_currId)) return;
			try
			{
				m_DbDataMap[m_currId].OverseasSaleCostByTotal = Convert.ToDouble(textEdit해외판매_전사.Text);
			}
			catch
			{
				textEdit해외판매_전사.Text = "ERROR";
			}
		}

		/// <summary>
		/// After any cell edit, the whole bound DataTable is serialized back into the profile, so
		/// the stored bytes always mirror the full grid, not only the edited cell.
		/// </summary>
		private void gridView직접경비_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			if (string.IsNullOrEmpty(m_currId)) return; if (!m_DbDataMap.ContainsKey(m_currId)) return;

			m_DbDataMap[m_currId].DirectExpenses = CostHelper.GetByteArrByDataTable(gridControl직접경비.DataSource as DataTable);

		}

		private void gridView간접경비_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			if (string.IsNullOrEmpty(m_currId)) return; if (!m_DbDataMap.ContainsKey(m_currId)) return;

			// Same write-back as the direct-expense grid, into IndirectExpenses.
			m_DbDataMap[m_currId].IndirectExpenses = CostHelper.GetByteArrByDataTable(gridControl간접경비.DataSource as DataTable);
		}

		private void gridView판관비_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			if (string.IsNullOrEmpty(m_currId)) return; if (!m_DbDataMap.ContainsKey(m_currId)) return;

			// Same write-back, into SalesAdminExpenses.
			m_DbDataMap[m_currId].SalesAdminExpenses = CostHelper.GetByteArrByDataTable(gridControl판관비.DataSource as DataTable);
		}

		private void gridView인당인건비실적_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			if (string.IsNullOrEmpty(m_currId)) return; if (!m_DbDataMap.ContainsKey(m_currId)) return;

			// Same write-back, into LaborExpenses.
			m_DbDataMap[m_currId].LaborExpenses = CostHelper.GetByteArrByDataTable(gridControl인당인건비실적.DataSource as DataTable);
		}

		private void gridView공장세부인원_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			if (string.IsNullOrEmpty(m_currId)) return; if (!m_DbDataMap.ContainsKey(m_currId)) return;

			// Same write-back, into PlantPersonnelDescription.
			m_DbDataMap[m_currId].PlantPersonnelDescription = CostHelper.GetByteArrByDataTable(gridControl공장세부인원.DataSource as DataTable);
		}

	}
}
