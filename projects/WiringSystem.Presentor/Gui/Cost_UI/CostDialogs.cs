// Written from their callers because no file of the tree held them: the small dialogs of the cost
// screens, with the controls their callers set and read, named as the callers name them.
// Layout in code; captions plain English (the callers set their own window texts).
//   SelectYearForm            CostRateSettingPanel: picks one entry (a revision, a wire price) out of
//                             the list bound to gridControl1; the caller reads gridView1's focused row.
//   InsertYearForm, InsertOrderNumberForm
//                             CostRateSettingPanel: one name typed in textEdit1 (a year, a wire price,
//                             a revision).
//   SaveCostReportForm        CostReportPanel: report name, user, description, info path and the
//                             part number list of a report saved to the database.
//   SaveCostReportToExcelForm CostReportPanel: which sheets the Excel export writes.
//   SelectProjectForm         CostReportPanel: the project a report without a design is saved under
//                             (m_selectedProjectNode, its path in labelControlPath).
//   CostRealMatForm           CostReportPanel: the material cost table with the purchase prices from
//                             SAP beside it (the info record table), under the exchange-rate header.
//   CostTextInputForm         CostDbFactoryPanel, RealCostMainPanel: one value typed in textEdit1 under
//                             the prompt the caller puts in labelControl1 (a plant name, a rate).
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Nodes;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Gui.Cost_UI
{
    /// <summary>OK / Cancel below a content area.</summary>
    public class CostDialogBase : XtraForm
    {
        /// <summary>
        /// Subclasses put their own controls in this panel. It fills everything above the button
        /// strip.
        /// </summary>
        protected readonly Panel m_content;

        /// <summary>
        /// The OK button has no DialogResult of its own: it closes the dialog with OK only when
        /// Accept returns true, so a subclass keeps the dialog open by returning false. Cancel
        /// closes through its DialogResult, without calling Accept.
        /// </summary>
        public CostDialogBase()
        {
            m_content = new Panel { Dock = DockStyle.Fill, Padding = new Padding(8) };
            var ok = new SimpleButton { Text = "OK", Width = 80 };
            ok.Click += (s, e) => { if (Accept()) { DialogResult = DialogResult.OK; Close(); } };
            var cancel = new SimpleButton { Text = "Cancel", Width = 80, DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            // With RightToLeft flow, the first control added sits rightmost, so Cancel ends up to
            // the right of OK.
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            // m_content is docked Fill and added before the Bottom strip. WinForms docks the
            // later-added strip first, so the content panel gets the remaining area.
            Controls.Add(m_content);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 120);
        }

        /// <summary>
        /// Runs when OK is clicked; returning true lets the dialog close with OK. The base version
        /// always accepts.
        /// </summary>
        protected virtual bool Accept() => true;

        /// <summary>
        /// Builds a read-only grid with no group panel. Its single GridView is both the main view
        /// and the only entry in its view collection. The view is handed back through out so
        /// callers can hook its events and read its rows.
        /// </summary>
        protected static GridControl NewGrid(out GridView view)
        {
            var grid = new GridControl { Dock = DockStyle.Fill };
            view = new GridView();
            grid.MainView = view;
            grid.ViewCollection.Add(view);
            view.GridControl = grid;
            view.OptionsBehavior.Editable = false;
            view.OptionsView.ShowGroupPanel = false;
            return grid;
        }
    }

    public class SelectYearForm : CostDialogBase
    {
        public GridControl gridControl1;
        public GridView gridView1;

        public SelectYearForm()
        {
            gridControl1 = NewGrid(out gridView1);
            // A double click closes with OK directly and skips Accept.
            gridView1.DoubleClick += (s, e) => { DialogResult = DialogResult.OK; Close(); };
            m_content.Controls.Add(gridControl1);
            Text = "Select";
            ClientSize = new Size(260, 300);
        }

        /// <summary>
        /// The OK button is refused while no row has focus, for example when the bound list is
        /// empty. So after OK from the button, the caller always finds a focused row in gridView1.
        /// </summary>
        protected override bool Accept() => gridView1.GetFocusedRow() != null;
    }

    public class InsertYearForm : CostDialogBase
    {
        public TextEdit textEdit1;

        public InsertYearForm()
        {
            // Both controls dock Top. The label, added later, is docked first, so it sits above
            // the text box.
            textEdit1 = new TextEdit { Dock = DockStyle.Top };
            m_content.Controls.Add(textEdit1);
            m_content.Controls.Add(new LabelControl { Text = "Name", Dock = DockStyle.Top, Height = 22 });
            Text = "Add";
        }
    }

    /// <summary>
    /// The same single-text dialog under another title; callers still read textEdit1.
    /// </summary>
    public class InsertOrderNumberForm : InsertYearForm
    {
        public InsertOrderNumberForm()
        {
            Text = "Add Revision";
        }
    }

    public class CostTextInputForm : CostDialogBase
    {
        public LabelControl labelControl1;
        public TextEdit textEdit1;

        public CostTextInputForm()
        {
            // As in InsertYearForm, the later-added label is docked first and so lands above the
            // text box. The caller replaces its text with its own prompt.
            textEdit1 = new TextEdit { Dock = DockStyle.Top };
            labelControl1 = new LabelControl { Text = "Value", Dock = DockStyle.Top, Height = 22 };
            m_content.Controls.Add(textEdit1);
            m_content.Controls.Add(labelControl1);
            Text = "Input";
        }
    }

    public class SaveCostReportForm : CostDialogBase
    {
        public TextEdit textEditInfo;
        public TextEdit textEditName;
        public TextEdit textEditUser;
        public MemoEdit textEditDescription;
        public ComboBoxEdit comboBoxEditPnList;

        public SaveCostReportForm()
        {
            // Captions go in a fixed 100-pixel first column, and the editors take the rest of the
            // width.
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            // Each Row call adds a caption and then an editor, filling one table row in order:
            // Drawing, Name, User, Part numbers, Description.
            textEditInfo = Row(table, "Drawing", new TextEdit());
            // The drawing path is shown to the user but cannot be edited here.
            textEditInfo.Properties.ReadOnly = true;
            textEditName = Row(table, "Name", new TextEdit());
            textEditUser = Row(table, "User", new TextEdit());
            comboBoxEditPnList = Row(table, "Part numbers", new ComboBoxEdit());
            textEditDescription = Row(table, "Description", new MemoEdit { Height = 70 });
            m_content.Controls.Add(table);
            Text = "Save Cost Report";
            ClientSize = new Size(460, 250);
        }

        /// <summary>
        /// Returns the control typed as passed in, so the fields can be assigned without a cast.
        /// The control is docked Fill so it spans its cell.
        /// </summary>
        private static T Row<T>(TableLayoutPanel table, string caption, T control) where T : Control
        {
            control.Dock = DockStyle.Fill;
            table.Controls.Add(new LabelControl { Text = caption, Dock = DockStyle.Fill });
            table.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// Only the report name is checked. User, description and the part number choice may stay
        /// empty.
        /// </summary>
        protected override bool Accept()
        {
            if (!string.IsNullOrWhiteSpace(textEditName.Text)) return true;
            XtraMessageBox.Show("Enter a name for the report.");
            return false;
        }
    }

    public class SaveCostReportToExcelForm : CostDialogBase
    {
        public CheckEdit checkEditDesign;
        public CheckEdit checkEditPartnumberTable;
        public CheckEdit checkEditWireBom;
        public CheckEdit checkEditHsgBom;
        public CheckEdit checkEditCover;
        public CheckEdit checkEditMaterialCost;
        public CheckEdit checkEditProcessingCost;
        public CheckEdit checkEditPNCost;

        public SaveCostReportToExcelForm()
        {
            // The TopDown flow stacks the check boxes in one column. Check sets no Checked state,
            // so every sheet starts unticked until the caller sets it.
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            checkEditDesign = Check(flow, "Design image");
            checkEditPartnumberTable = Check(flow, "Part number table");
            checkEditWireBom = Check(flow, "Wire BOM");
            checkEditHsgBom = Check(flow, "Housing BOM");
            checkEditCover = Check(flow, "Cover");
            checkEditMaterialCost = Check(flow, "Material cost");
            checkEditProcessingCost = Check(flow, "Processing cost");
            checkEditPNCost = Check(flow, "Price reference");
            m_content.Controls.Add(flow);
            Text = "Export to Excel";
            ClientSize = new Size(260, 300);
        }

        private static CheckEdit Check(FlowLayoutPanel flow, string caption)
        {
            var c = new CheckEdit { Text = caption, Width = 220 };
            flow.Controls.Add(c);
            return c;
        }
    }

    public class SelectProjectForm : ProjectTreePickerForm
    {
        public ProjectTreeItem m_selectedProjectNode;
        public LabelControl labelControlPath;

        /// <summary>
        /// The path label is added to m_right, a panel of the base form.
        /// </summary>
        public SelectProjectForm() : base(null, "Select Project")
        {
            labelControlPath = new LabelControl { Dock = DockStyle.Top, Height = 40 };
            m_right.Controls.Add(labelControlPath);
            // The label follows the focused node as the user moves through the tree.
            tl_Project.FocusedNodeChanged += (s, e) => ShowPath();
        }

        /// <summary>
        /// Walks from the focused node up to the root, inserting each name at the front so the path
        /// reads root first. For example, node C under B under A gives "A/B/C". Nodes whose record
        /// is not a ProjectTreeItem are skipped, and with no focused node the label becomes empty.
        /// </summary>
        private void ShowPath()
        {
            TreeListNode node = tl_Project.FocusedNode;
            var names = new List<string>();
            for (var n = node; n != null; n = n.ParentNode)
            {
                var item = tl_Project.GetDataRecordByNode(n) as ProjectTreeItem;
                if (item != null) names.Insert(0, item.Name);
            }
            labelControlPath.Text = string.Join("/", names);
        }

        protected override bool Accept()
        {
            // A focused node whose record is not a ProjectTreeItem counts as no selection and
            // keeps the dialog open.
            m_selectedProjectNode = tl_Project.FocusedNode == null ? null : tl_Project.GetDataRecordByNode(tl_Project.FocusedNode) as ProjectTreeItem;
            // The label is refreshed so that labelControlPath matches the stored node when the
            // caller reads it.
            if (m_selectedProjectNode != null) { ShowPath(); return true; }
            XtraMessageBox.Show("Select a project node.");
            return false;
        }
    }

    /// <summary>
    /// This form does not derive from CostDialogBase: it has no OK or Cancel buttons and only shows
    /// the tables.
    /// </summary>
    public class CostRealMatForm : XtraForm
    {
        /// <summary>
        /// materialCost goes on the first tab and sapInfoRecords on the second. headerInfo is shown
        /// above the tabs, and the sample part numbers and options are listed below them.
        /// </summary>
        public CostRealMatForm(List<PartList> samplePnList, List<string> optionList, DataTable materialCost, DataTable sapInfoRecords, string headerInfo)
        {
            var header = new LabelControl { Dock = DockStyle.Top, Height = 24, Text = headerInfo };
            var tabs = new TabControl { Dock = DockStyle.Fill };
            GridView matView, sapView;
            var matGrid = CostDialogBase_Grid(out matView);
            matGrid.DataSource = materialCost;
            var sapGrid = CostDialogBase_Grid(out sapView);
            sapGrid.DataSource = sapInfoRecords;
            var matPage = new TabPage("Material cost");
            matPage.Controls.Add(matGrid);
            var sapPage = new TabPage("SAP purchase prices");
            sapPage.Controls.Add(sapGrid);
            tabs.TabPages.Add(matPage);
            tabs.TabPages.Add(sapPage);
            // Null lists show as empty, and null entries in samplePnList are skipped. For example,
            // options "A" and "B" give "Options: A, B".
            var info = new LabelControl { Dock = DockStyle.Bottom, Height = 22,
                Text = "Sample part numbers: " + string.Join(", ", (samplePnList ?? new List<PartList>()).Where(p => p != null).Select(p => p.PartNumber))
                     + "   Options: " + string.Join(", ", optionList ?? new List<string>()) };
            // The Fill tab control is added first, so the Top header and Bottom info line are
            // docked before it and keep their heights.
            Controls.Add(tabs);
            Controls.Add(header);
            Controls.Add(info);
            Text = "Material Cost with Purchase Prices";
            ClientSize = new Size(1100, 650);
            StartPosition = FormStartPosition.CenterScreen;
            // Columns are fitted after the data sources are set, so the widths follow the loaded
            // values.
            matView.BestFitColumns();
            sapView.BestFitColumns();
        }

        /// <summary>
        /// A copy of CostDialogBase.NewGrid. That method is protected, and this class is not
        /// derived from CostDialogBase, so it cannot call it.
        /// </summary>
        private static GridControl CostDialogBase_Grid(out GridView view)
        {
            var grid = new GridControl { Dock = DockStyle.Fill };
            view = new GridView();
            grid.MainView = view;
            grid.ViewCollection.Add(view);
            view.GridControl = grid;
            view.OptionsBehavior.Editable = false;
            view.OptionsView.ShowGroupPanel = false;
            return grid;
        }
    }
}
