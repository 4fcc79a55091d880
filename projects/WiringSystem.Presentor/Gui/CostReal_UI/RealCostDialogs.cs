// Written for this build from its callers because no file of the tree held them: the frame and the
// small pickers of the real cost screens (RealCostMainPanel, RealCostResultPanel), with the controls
// and results their callers touch. Layout in code; captions plain English (callers set the titles).
//   RealCostEmptyForm            hosts one panel: with OK / Cancel below it for an input dialog, alone
//                                for the report window.
//   TestGridForm                 a window showing one table; the project button empties it and uses it
//                                as the frame of SelectProjectPanel.
//   SelectProjectPanel           the project tree; OK (or a double click) gives the project of the node
//                                picked in m_selectedProjectNode and closes its window.
//   SelectRealCostComboBoxPanel  one value picked in comboBoxEdit1 (the caller fills it).
//   RealCostGridPanel            gridControl1 / gridView1 under a row of buttons: the base of the input
//                                panels and report sheets.
//   InputYearAndCountPanel       the production plan: 연도 and 생산수량 per row (m_dt), years added and
//                                removed with the buttons.
//   SelectFactoryPanel           the plant profiles stored in the option BOM store; the rows selected
//                                (else the focused one) are m_selPlantList.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using WiringSystem.Model;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.OptionBom_CostTeam;
using WiringSystem.Presentor.Tool;

namespace WiringSystem.Presentor.Gui.CostReal_UI
{
    public class RealCostEmptyForm : XtraForm
    {
        public RealCostEmptyForm(Control panel, string title, bool withButtons)
        {
            SuspendLayout();
            panel.Dock = DockStyle.Fill;
            Controls.Add(panel);
            int buttonsHeight = 0;
            if (withButtons)
            {
                var ok = new SimpleButton { Name = "simpleButtonOk", Text = "OK", Width = 80 };
                ok.Click += (s, e) => { ValidateChildren(); DialogResult = DialogResult.OK; Close(); };
                var cancel = new SimpleButton { Name = "simpleButtonCancel", Text = "Cancel", Width = 80, DialogResult = DialogResult.Cancel };
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
                buttons.Controls.AddRange(new Control[] { cancel, ok });
                Controls.Add(buttons);
                CancelButton = cancel;
                buttonsHeight = buttons.Height;
            }
            ClientSize = new Size(panel.Width, panel.Height + buttonsHeight);
            Name = "RealCostEmptyForm";
            Text = title;
            ResumeLayout(false);
        }
    }

    public class TestGridForm : XtraForm
    {
        public TestGridForm(DataTable dt)
        {
            var grid = new GridControl { Dock = DockStyle.Fill, Name = "gridControl1" };
            var view = new GridView { Name = "gridView1" };
            grid.MainView = view;
            grid.ViewCollection.Add(view);
            view.GridControl = grid;
            view.OptionsBehavior.Editable = false;
            grid.DataSource = dt;
            Controls.Add(grid);
            Name = "TestGridForm";
        }
    }

    public class SelectProjectPanel : UserControl
    {
        public ProjectTreeItem m_selectedProjectNode;
        public TreeList tl_Project;

        public SelectProjectPanel()
        {
            tl_Project = new TreeList { Dock = DockStyle.Fill, Name = "tl_Project", KeyFieldName = "ID", ParentFieldName = "ParentID" };
            tl_Project.Columns.Add(new TreeListColumn { Caption = "Name", FieldName = "Name", Visible = true, VisibleIndex = 0 });
            tl_Project.OptionsBehavior.Editable = false;
            tl_Project.DoubleClick += (s, e) => Close(DialogResult.OK);
            var ok = new SimpleButton { Name = "simpleButtonOk", Text = "OK", Width = 80 };
            ok.Click += (s, e) => Close(DialogResult.OK);
            var cancel = new SimpleButton { Name = "simpleButtonCancel", Text = "Cancel", Width = 80 };
            cancel.Click += (s, e) => Close(DialogResult.Cancel);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(tl_Project);
            Controls.Add(buttons);
            Size = new Size(300, 500);
            MainFormTreeInit.InitDataProject(tl_Project, DesignCategory.MAIN.ToString(), null);
        }

        /// <summary>OK takes the project (the root) of the focused node.</summary>
        private void Close(DialogResult result)
        {
            if (result == DialogResult.OK)
            {
                TreeListNode node = tl_Project.FocusedNode;
                while (node != null && node.ParentNode != null) node = node.ParentNode;
                m_selectedProjectNode = node == null ? null : tl_Project.GetDataRecordByNode(node) as ProjectTreeItem;
            }
            Form form = FindForm();
            form.DialogResult = result;
            form.Close();
        }
    }

    public class SelectRealCostComboBoxPanel : UserControl
    {
        public ComboBoxEdit comboBoxEdit1;

        public SelectRealCostComboBoxPanel()
        {
            comboBoxEdit1 = new ComboBoxEdit { Dock = DockStyle.Top, Name = "comboBoxEdit1" };
            comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            Controls.Add(comboBoxEdit1);
            Padding = new Padding(8);
            Size = new Size(260, 50);
        }
    }

    public class RealCostGridPanel : UserControl
    {
        public GridControl gridControl1;
        public GridView gridView1;
        protected readonly FlowLayoutPanel m_tools;

        public RealCostGridPanel()
        {
            gridControl1 = new GridControl { Dock = DockStyle.Fill, Name = "gridControl1" };
            gridView1 = new GridView { Name = "gridView1" };
            gridControl1.MainView = gridView1;
            gridControl1.ViewCollection.Add(gridView1);
            gridView1.GridControl = gridControl1;
            gridView1.OptionsView.ShowGroupPanel = false;
            m_tools = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34, Visible = false };
            Controls.Add(gridControl1);
            Controls.Add(m_tools);
            Size = new Size(600, 380);
        }

        protected Control AddTool(Control tool)
        {
            m_tools.Controls.Add(tool);
            m_tools.Visible = true;
            return tool;
        }

        protected SimpleButton AddTool(string text, EventHandler click)
        {
            var button = new SimpleButton { Name = "simpleButton" + text.Replace(" ", ""), Text = text, Width = 110 };
            button.Click += click;
            AddTool(button);
            return button;
        }

        /// <summary>Shows the source; only the columns named can be edited.</summary>
        protected void Bind(object source, params string[] editable)
        {
            gridControl1.DataSource = source;
            gridView1.OptionsBehavior.Editable = editable.Length > 0;
            foreach (GridColumn column in gridView1.Columns) column.OptionsColumn.AllowEdit = editable.Contains(column.FieldName);
            gridView1.BestFitColumns();
        }

        /// <summary>A table of text columns, then the number columns.</summary>
        protected static DataTable Table(string[] texts, params string[] numbers)
        {
            var dt = new DataTable();
            foreach (string c in texts) dt.Columns.Add(c);
            foreach (string c in numbers) dt.Columns.Add(c, typeof(double));
            return dt;
        }

        /// <summary>The rows of a production plan (연도, 생산수량) that name a year.</summary>
        internal static IEnumerable<(string 연도, double 수량)> Years(DataTable yearAndCount)
        {
            if (yearAndCount == null) yield break;
            foreach (DataRow row in yearAndCount.Rows)
            {
                string year = row["연도"].ToString();
                if (year != "") yield return (year, Num(row["생산수량"]));
            }
        }

        internal static double Num(object value) => CostHelper.ObjToDouble(value);
    }

    public class InputYearAndCountPanel : RealCostGridPanel
    {
        public DataTable m_dt => gridControl1.DataSource as DataTable;

        public InputYearAndCountPanel()
        {
            Bind(Table(new[] { "연도", "생산수량" }), "연도", "생산수량");
            AddTool("Add year", (s, e) =>
            {
                DataTable dt = m_dt;
                string last = dt.Rows.Count == 0 ? "" : dt.Rows[dt.Rows.Count - 1]["연도"].ToString();
                dt.Rows.Add(last == "" ? DateTime.Now.Year + 2 : (int)Num(last) + 1, 0);
                gridView1.RefreshData();
            });
            AddTool("Remove year", (s, e) =>
            {
                DataRow row = gridView1.GetFocusedDataRow();
                if (row == null) return;
                row.Table.Rows.Remove(row);
                gridView1.RefreshData();
            });
        }
    }

    public class SelectFactoryPanel : RealCostGridPanel
    {
        private readonly IList<CostFactoryProfile> m_profiles;

        public IList<CostFactoryProfile> m_selPlantList
        {
            get
            {
                int[] rows = gridView1.GetSelectedRows();
                if (rows.Length == 0 && gridView1.IsValidRowHandle(gridView1.FocusedRowHandle)) rows = new[] { gridView1.FocusedRowHandle };
                return rows.Select(r => m_profiles[gridView1.GetDataSourceRowIndex(r)]).ToList();
            }
        }

        public SelectFactoryPanel()
        {
            m_profiles = HarnessAppSettings.OptionBomDB.Items<CostFactoryProfile>();
            DataTable dt = Table(new[] { "ID", "공장" }, "연도", "공장매출액", "공장인원", "총매출액");
            foreach (CostFactoryProfile p in m_profiles) dt.Rows.Add(p.Id, p.PlantName, p.Year, p.PlantSaleCost, p.PlantPersonnel, p.TotalSaleCost);
            gridView1.OptionsSelection.MultiSelect = true;
            Bind(dt);
        }
    }
}
