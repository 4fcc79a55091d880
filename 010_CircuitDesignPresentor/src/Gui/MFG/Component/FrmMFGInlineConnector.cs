/*
 * Dialog that compares the connections of two inline connectors pin by pin. The constructor
 * collects the names of the node's child entity packs of type -8000 and shows the first two in
 * read-only boxes. It then fetches each one's connector detail rows and lays them side by side,
 * one grid row per pin and index. Enter on the grid or the button clicks Ok, and Escape closes the
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public partial class FrmMFGInlineConnector : DevExpress.XtraEditors.XtraForm
    {

        public FrmMFGInlineConnector(CircuitDesignPackage.Document.ICircuitDesign design, string nodeId)
        {
            InitializeComponent();
            // The wait cursor covers the lookups and the grid build, and it is reset to the
            // default at the end of the constructor.
            Cursor.Current = Cursors.WaitCursor;
            _design = design;

            var inlineSchm = FindQueries.Schm(_design, nodeId);

            List<string> inlines = new List<string>();

            foreach (var child in inlineSchm.ChildIds)
            {
                var schm = FindQueries.Schm(design, child.Key);
                if (schm == null)
                    continue;

                // Entities that are not an EntityPack come out null from the as-cast and are
                // skipped.
                var entityPack = design.CDocument.EntityMgr.Entities[schm.Id] as CircuitDesignPackage.Entity.EntityPack;
                if (entityPack == null)
                    continue;

                if (entityPack.Type != -8000)
                    continue;

                inlines.Add(entityPack.Name);
            }

			// At least two matching children are needed or the indexing throws; any beyond the
			// second are ignored.
			textEdit_inline1.Text = inlines[0];
			textEdit_inline2.Text = inlines[1];

            var resultList = new List<InLineData>();

            var gridList1 = MFGHelper.LogicReportToConnectorDetailGrid(_design, inlines[0]);
            var gridList2 = MFGHelper.LogicReportToConnectorDetailGrid(_design, inlines[1]);

            // Pins are ordered by first appearance in inline 1, followed by pins that appear only
            // in inline 2.
            List<string> AllPins = GetAllPin(gridList1, gridList2);

            foreach (var pin in AllPins)
            {
                var gridList1Pin = GetPinConnData(gridList1, pin);
                var gridList2Pin = GetPinConnData(gridList2, pin);

				// Each pin gets as many rows as its longer side. For example, pin A with two rows
				// in inline 1 and one in inline 2 gives two rows. The second row has only Inline1,
				// Col1 and Sq1 set, and its inline 2 fields keep their defaults.
				int count = gridList1Pin.Count();
				if (count < gridList2Pin.Count())
					count = gridList2Pin.Count();

				for (int i = 0; i < count; i++)
				{
					InLineData data = new InLineData();
					data.Pin = pin;
					if (gridList1Pin.Count - 1 >= i)
					{
						data.Inline1 = gridList1Pin[i].Wire;
						data.Col1 = gridList1Pin[i].Col;
						data.Sq1 = gridList1Pin[i].Sq;
					}
					if (gridList2Pin.Count - 1 >= i)
					{
						data.Inline2 = gridList2Pin[i].Wire;
						data.Col2 = gridList2Pin[i].Col;
						data.Sq2 = gridList2Pin[i].Sq;
					}
					resultList.Add(data);
				}

            }
            gridControl1.DataSource = resultList;
            gridView1.BestFitColumns();
            gridView1.RowStyle += GridView1_RowStyle;
            // Only the Pin column merges, so the repeated values of one pin show as a single cell.
            gridView1.OptionsView.AllowCellMerge = true;

            for (int i = 0; i < gridView1.Columns.Count; ++i)
            {
                gridView1.Columns[i].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                if(gridView1.Columns[i].FieldName=="Pin")
                    gridView1.Columns[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
                else
                gridView1.Columns[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            }
            // These lookups by field name rely on the columns created from the InLineData
            // properties when DataSource was set. The Col and Sq values stay in the data but are
            // hidden.
            gridView1.Columns["Col1"].Visible = false;
            gridView1.Columns["Sq1"].Visible = false;
            gridView1.Columns["Col2"].Visible = false;
            gridView1.Columns["Sq2"].Visible = false;
            // Focus goes to Ok so that Enter confirms at once.
            simpleButtonOk.Select();
            Cursor.Current = Cursors.Default;
        }

        // gridView1에 대한 스타일 인터셉트
        private void GridView1_RowStyle(object sender, RowStyleEventArgs e)
        {
        }

        /// <summary>
        /// Returns the union of non-empty pin names in first-seen order; Contains makes each insert
        /// a linear scan.
        /// </summary>
        private List<string> GetAllPin(List<ConnectorDetailGrid> list1, List<ConnectorDetailGrid> list2)
        {
            List<string> list = new List<string>();
            foreach (var item in list1)
            {
                if (string.IsNullOrEmpty(item.Pin))
                    continue;
                if (!list.Contains(item.Pin))
                    list.Add(item.Pin);
            }
            foreach (var item in list2)
            {
                if (string.IsNullOrEmpty(item.Pin))
                    continue;
                if (!list.Contains(item.Pin))
                    list.Add(item.Pin);
            }
            return list;
        }

        /// <summary>
        /// Matching rows keep their original order, and that order fixes the pairing by index in
        /// the constructor.
        /// </summary>
        private List<ConnectorDetailGrid> GetPinConnData(List<ConnectorDetailGrid> list, string pin)
        {
            List<ConnectorDetailGrid> pinList = new List<ConnectorDetailGrid>();
            foreach (var item in list)
            {
                if (item.Pin == pin)
                    pinList.Add(item);
            }
            return pinList;
        }

        private void simpleButtonOk_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                simpleButtonOk.PerformClick();
            else if(e.KeyCode == Keys.Escape)
                Close();
        }

        private void gridControl1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                simpleButtonOk.PerformClick();
            else if (e.KeyCode == Keys.Escape)
                Close();
        }

        private void gridView1_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            
        }

        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            // Reads the focused row of the grid's focused view; if the row is not an InLineData,
            // the handler ends early. The button's DialogResult of OK is what closes the dialog.
            var view = (DevExpress.XtraGrid.Views.Base.ColumnView)gridControl1.FocusedView;
            var data = view.GetFocusedRow() as InLineData;
            if (data == null)
                return;
        }
    }
}
