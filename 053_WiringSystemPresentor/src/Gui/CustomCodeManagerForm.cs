/*
 * Loads the stored project custom codes into five editable grids, one per category, and saves the
 * edited grids back in one pass. The constructor creates the binding lists and then calls
 * intiCustomCode, which reads every ProjectCustomCode, sorts the rows by Name and routes each by
 * its Category string into one list bound to a grid. A right-click on a grid records that grid in
 * CurrGridControl; the context menu handlers then add, delete or check rows in that grid's focused
 * view. Save first runs ListCheck for each category, then maps every list back with its category
 * and replaces the stored collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using MongoRepository;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Gui
{
    public partial class CustomCodeManagerForm : XtraForm
    {
        /// <summary>
        /// Each list backs one grid. On save, a row's category comes from the list that holds it,
        /// not from the row's own Category value.
        /// </summary>
        private readonly BindingList<CodeTable> _clientList;
        private readonly BindingList<CodeTable> _projectList;
        private readonly BindingList<CodeTable> _modelYearList;
        private readonly BindingList<CodeTable> _stepList;
        private readonly BindingList<CodeTable> _sectionitemList;
        /// <summary>
        /// Holds the grid that was last right-clicked. The add, delete and check menu items act on
        /// this grid's focused view.
        /// </summary>
        private DevExpress.XtraGrid.GridControl CurrGridControl;

        public CustomCodeManagerForm()
        {
            InitializeComponent();

            _clientList = new BindingList<CodeTable>();
            _projectList = new BindingList<CodeTable>();
            _modelYearList = new BindingList<CodeTable>();
            _stepList = new BindingList<CodeTable>();
            _sectionitemList = new BindingList<CodeTable>();

            // Rows added through the grid get empty strings for Name and Code rather than null, so
            // the Equals calls in ListCheck can run on them.
            _clientList.AddingNew += _AddingNew;
            _projectList.AddingNew += _AddingNew;
            _modelYearList.AddingNew += _AddingNew;
            _stepList.AddingNew += _AddingNew;
            _sectionitemList.AddingNew += _AddingNew;

            InitBindingProperties(_clientList);
            InitBindingProperties(_projectList);
            InitBindingProperties(_modelYearList);
            InitBindingProperties(_stepList);
            InitBindingProperties(_sectionitemList);

            CurrGridControl = new DevExpress.XtraGrid.GridControl();
            // Must come after InitializeComponent and after the lists are created, because it
            // assigns the lists to the designer's grids as data sources.
            intiCustomCode();

        }

        private void _AddingNew(object sender, AddingNewEventArgs e)
        {
            e.NewObject = new CodeTable { Name = "", Code = "" };
        }

        private void InitBindingProperties(BindingList<CodeTable> cr)
        {

            cr.AllowNew = true;
            cr.AllowRemove = true;
            cr.RaiseListChangedEvents = true;
            cr.AllowEdit = true;
        }
        private void intiCustomCode()
        {
            var projectCustomCodes = HarnessAppSettings.ProjectDB.Items<ProjectCustomCode>();
            var allCustomCodes = projectCustomCodes.Select
                (
                    code =>
                    new CodeTable
                        {
                            Category = code.Category,
                            Name = code.Name,
                            Code = code.CustomCode
                    }
                ).ToList();

            // Sorting happens before the duplicate filter below, so when two records share a name,
            // only the one that sorts first is kept. List.Sort is not stable, so which of two
            // equal names comes first is not fixed.
            allCustomCodes.Sort(codeSort);
            foreach (var code in allCustomCodes)
            {
                // The stored category "Model" fills the Project grid. A record whose category
                // matches none of the five strings is dropped.
                if (code.Category.Equals("Model"))
                {
                    if (_projectList.Any(cd => cd.Name.Equals(code.Name))) continue;
                    _projectList.Add(code);
                }
                else if (code.Category.Equals("ModelYear"))
                {
                    if (_modelYearList.Any(cd => cd.Name.Equals(code.Name))) continue;
                    _modelYearList.Add(code);
                }
                else if (code.Category.Equals("SectionItem"))
                {
                    if (_sectionitemList.Any(cd => cd.Name.Equals(code.Name))) continue;
                    _sectionitemList.Add(code);
                }
                else if (code.Category.Equals("Step"))
                {
                    if (_stepList.Any(cd => cd.Name.Equals(code.Name))) continue;
                    _stepList.Add(code);
                }
                else if (code.Category.Equals("Client"))
                {
                    if (_clientList.Any(cd => cd.Name.Equals(code.Name))) continue;
                    _clientList.Add(code);
                }

            }


            // The data sources must be set before gridColumnSet runs, because that method looks up
            // the Category and Code columns, which the grid creates from the bound CodeTable
            // properties.
            gridControlClient.DataSource = _clientList;
            gridControlProject.DataSource = _projectList;
            gridControlModelYear.DataSource = _modelYearList;
            gridControlStep.DataSource = _stepList;
            gridControlSectionItem.DataSource = _sectionitemList;

            gridColumnSet(gridViewClitent);
            gridColumnSet(gridViewProject);
            gridColumnSet(gridViewModelYear);
            gridColumnSet(gridViewStep);
            gridColumnSet(gridViewSectionItem);
        }

        /// <summary>
        /// Hides the Category column and gives Code an editor that turns input into upper case and
        /// caps it at two characters. For example, typing "ab" shows "AB", and a third character is
        /// refused.
        /// </summary>
        private void gridColumnSet(DevExpress.XtraGrid.Views.Grid.GridView gridView)
        {
            ((DevExpress.XtraGrid.Columns.GridColumn)(gridView.Columns["Category"])).Visible = false;
            ((DevExpress.XtraGrid.Columns.GridColumn)(gridView.Columns["Code"])).ColumnEdit = repositoryItemCustomCode;
            gridView.BestFitColumns();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Duplicate names or empty codes raise a message and stop the save below.
            if (!checkbindingList()) return;

            var classList = new List<ProjectCustomCode>();

            classList.AddRange(getCustomCodeList(_clientList, "Client"));
            classList.AddRange(getCustomCodeList(_projectList, "Model"));
            classList.AddRange(getCustomCodeList(_modelYearList, "ModelYear"));
            classList.AddRange(getCustomCodeList(_stepList, "Step"));
            classList.AddRange(getCustomCodeList(_sectionitemList, "SectionItem"));

            var repos = new MongoRepository<ProjectCustomCode>(HarnessAppSettings.ProjectAddress);

            // The whole stored collection is replaced. A row with an empty name and empty code
            // passes ListCheck and is saved, and at most one such row per category can pass,
            // because two empty names count as duplicates.
            repos.DeleteAll();
            repos.Add(classList);

            XtraMessageBox.Show("Custom code 저장완료.");
        }

        /// <summary>
        /// Categories are checked in a fixed order: Client, Model, ModelYear, Step, SectionItem.
        /// The check stops at the first category that fails, so only one message is shown.
        /// </summary>
        private bool checkbindingList()
        {
                if (ListCheck(_clientList, "Client") == false) return false;
                if (ListCheck(_projectList, "Model") == false) return false;
                if (ListCheck(_modelYearList, "ModelYear") == false) return false;
                if (ListCheck(_stepList, "Step") == false) return false;
                return ListCheck(_sectionitemList, "SectionItem");
        }

        /// <summary>
        /// For each row, counts the rows with the same Name and reports the first row whose count
        /// is above 1. For example, the names A, B, A in Client give the message "Client-A…". Rows
        /// with a name but no code are checked only after the duplicate check passes.
        /// </summary>
        private static bool ListCheck(IEnumerable<CodeTable> classList, string category)
        {

            foreach (var code in classList.Select(code => new { code,
                Cnt = classList.Count(co => co.Name.Equals(code.Name)) }).
                Where(a => a.Cnt > 1).
                Select(a => a.code))
            {
                XtraMessageBox.Show(category + "-" + code.Name + "이 중복되었습니다.");
                return false;
            }

            foreach (var list in classList.Where(list => !string.IsNullOrEmpty(list.Name)).Where(list => string.IsNullOrEmpty(list.Code)))
            {
                XtraMessageBox.Show(category + "-" + list.Name + "의 CustomCode를 입력하세요.");
                // Only the first row missing a code is reported; returning false stops the later
                // categories from being checked.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Every row is stamped with the category passed in, whatever its own Category value holds.
        /// </summary>
        private IEnumerable<ProjectCustomCode> getCustomCodeList(IEnumerable<CodeTable> bindingList, string category)
        {

            return bindingList.Select(
                row => new ProjectCustomCode
                    {
                        Category = category,
                        Name = row.Name,
                        CustomCode = row.Code
                    }
                ).ToList();
        }

        /// <summary>
        /// A new context menu is built on each right-click and shown at the click point. Any other
        /// mouse button leaves CurrGridControl unchanged.
        /// </summary>
        private void gridControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (!(e.Button == MouseButtons.Right))
                return;

            CurrGridControl = (DevExpress.XtraGrid.GridControl)sender;
            if (CurrGridControl == null) return;

            // The same menu instance is also attached to the cell editor in gridView1_ShownEditor.
            // Until the first right-click it is null.
            m_cxtMenu = new ContextMenu();
            m_cxtMenu.MenuItems.Add("CustomCode 추가", CxtMenu_AddRow_Click);
            m_cxtMenu.MenuItems.Add("CustomCode 삭제", CxtMenu_DeleteRow_Click);
            m_cxtMenu.MenuItems.Add("-");
            m_cxtMenu.MenuItems.Add("CustomCode 체크", CxtMenu_CheckData_Click);
            m_cxtMenu.Show(CurrGridControl, new System.Drawing.Point(e.X, e.Y));
        }

        private void CxtMenu_AddRow_Click(object sender, EventArgs e)
        {
            var gv = ((DevExpress.XtraGrid.Views.Grid.GridView)(CurrGridControl.FocusedView));
            gv.AddNewRow();
        }

        private void CxtMenu_DeleteRow_Click(object sender, EventArgs e)
        {
            var gv = ((DevExpress.XtraGrid.Views.Grid.GridView)(CurrGridControl.FocusedView));
            // Deleting the row through the view also removes it from the bound list, so the next
            // save drops it.
            gv.DeleteRow(gv.FocusedRowHandle);
        }

        private void CxtMenu_CheckData_Click(object sender, EventArgs e)
        {
            var gv = ((DevExpress.XtraGrid.Views.Grid.GridView)(CurrGridControl.FocusedView));
            // The case labels must match the designer's view Name strings exactly, including
            // "gridViewClitent". The result of ListCheck is not used here; only its message is
            // shown.
            switch (gv.Name)
            {
                case "gridViewProject":
                    ListCheck(_projectList, "Model");
                    break;
                case "gridViewModelYear":
                    ListCheck(_modelYearList, "ModelYear");
                    break;
                case "gridViewStep":
                    ListCheck(_stepList, "Step");
                    break;
                case "gridViewSectionItem":
                    ListCheck(_sectionitemList, "SectionItem");
                    break;
                case "gridViewClitent":
                    ListCheck(_clientList, "Client");
                    break;
                default:
                    break;
            }
            
        }

        ContextMenu m_cxtMenu;
        void gridView1_ShownEditor(object sender, EventArgs e)
        {
            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            // Makes a right-click inside an open cell editor show the menu built by the last grid
            // right-click.
            view.ActiveEditor.ContextMenu = m_cxtMenu;
        }

        /// <summary>
        /// One grid row. The constructor sets all three strings to empty so that new rows never
        /// start out null.
        /// </summary>
        private class CodeTable
        {
            public CodeTable()
            {
                Category = "";
                Name = "";
                Code = "";
            }
            public string Category { get; set; }
            public string Name { get; set; }
            public string Code { get; set; }
        }

        /// <summary>
        /// Orders rows by Name using string.CompareTo, which compares by the current culture.
        /// </summary>
        private static int codeSort(CodeTable x, CodeTable y)
        {
            var a = x.Name;
            var b = y.Name;
            return a.CompareTo(b);
        }
    }
}
