// Written from their callers because no file of the tree held them: two dialogs of the man-hour
// screens. Layout in code; captions plain English.
//   ManHourSelectPartNumber  ManHour_MainForm's "edit part numbers": the project tree it is given
//                            (as ManHourAirBagSelectForm shows it, a project chosen in the combo box
//                            reloads it); a double click on a revision lists its part numbers with
//                            a check box each, the ones already in the list ticked. OK gives
//                            m_SelectedParList: the list passed in, less the unticked part numbers of
//                            the shown revision, plus its newly ticked ones (new entries carry the
//                            project, item and revision; kept entries keep their plan figures).
//   AddPlaceForm             mh_Automation_Library's "add plant": a subsidiary (chosen or typed) in
//                            comboBoxEditS and the plant name in comboBoxEditP; a plant the
//                            subsidiary already has is refused.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using MongoRepository;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Management.UserAuthMgr;
using WiringSystem.Presentor.Tool;

namespace WiringSystem.Presentor.Gui
{
    public class ManHourSelectPartNumber : XtraForm
    {
        private readonly object pTreeData;
        /// <summary>
        /// The caller's part list, never changed here: ShowRevision reads it to tick the part
        /// numbers already chosen, and Accept copies it into a new list. A null argument becomes an
        /// empty list, so both can enumerate it.
        /// </summary>
        private readonly IList<ManHourPartList> m_currentList;
        private ComboBox btnEditSelProject;
        private TreeList tl_Project;
        private TreeListColumn colName;
        private ListView m_partList;
        private LabelControl m_revisionLabel;
        private SimpleButton m_ok;
        private SimpleButton m_cancel;
        /// <summary>
        /// The revision last shown by a double click. It stays null until one is shown, and while
        /// it is null Accept returns a copy of the passed list unchanged.
        /// </summary>
        private ProjectTreeItem m_revision;
        /// <summary>
        /// Names that ShowRevision finds for the shown revision. Every new entry Accept adds copies
        /// them, and they stay empty when a lookup finds nothing.
        /// </summary>
        private string m_projectName = "";
        private string m_itemName = "";

        /// <summary>The part list after the dialog closed with OK.</summary>
        public IList<ManHourPartList> m_SelectedParList;

        public ManHourSelectPartNumber(object treeData, IList<ManHourPartList> parList)
        {
            pTreeData = treeData;
            m_currentList = parList ?? new List<ManHourPartList>();
            // InitializeComponent has to run before the tree is bound, because it creates
            // tl_Project and the combo box.
            InitializeComponent();
            tl_Project.DataSource = pTreeData;
            // Focuses the first node so the tree opens with a selection. An empty data source has
            // no first node, so nothing is focused.
            if (tl_Project.Nodes.FirstNode != null) tl_Project.FocusedNode = tl_Project.Nodes.FirstNode;
            MainFormTreeInit.InitDataProject(btnEditSelProject);
        }

        private void tl_Project_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The double click acts on the node under the pointer, not on the focused one. It then
            // focuses that node so the tree shows which revision is listed.
            TreeListHitInfo hi = tl_Project.CalcHitInfo(new Point(e.X, e.Y));
            TreeListNode node = hi != null ? hi.Node : null;
            if (node == null) return;
            tl_Project.SetFocusedNode(node);
            var item = tl_Project.GetDataRecordByNode(node) as ProjectTreeItem;
            // Only nodes whose Type is the Revision category open a part list. Every other node is
            // ignored.
            if (item == null || item.Type != ProjectCategory.Revision.ToString()) return;
            ShowRevision(item);
        }

        private void ShowRevision(ProjectTreeItem revItem)
        {
            // The revision is read from the project store by the tree item's ID. If it is not
            // found, the previous revision, label and list stay as they were.
            Revision rev = new MongoRepository<Revision>(HarnessAppSettings.ProjectAddress).GetById(revItem.ID);
            if (rev == null) return;
            m_revision = revItem;
            // Walks up the parents: the item (SectionItem), its step, its model year, then the
            // project. Any missing link leaves the names above it empty, so a missing step gives
            // the label " / itemName / revName".
            SectionItem section = HarnessAppSettings.ProjectDB.Find<SectionItem>(si => si.Id.Equals(revItem.ParentID));
            m_itemName = section != null ? section.Name : "";
            m_projectName = "";
            if (section != null)
            {
                ProjectStep step = HarnessAppSettings.ProjectDB.Find<ProjectStep>(st => st.Id.Equals(section.ParentStepId));
                ProjectModelYear year = step == null ? null : HarnessAppSettings.ProjectDB.Find<ProjectModelYear>(my => my.Id.Equals(step.ParentModelYearId));
                Project project = year == null ? null : HarnessAppSettings.ProjectDB.Find<Project>(p => p.Id.Equals(year.ParentProjectId));
                if (project != null) m_projectName = project.Name;
            }
            m_revisionLabel.Text = m_projectName + " / " + m_itemName + " / " + revItem.Name;

            // Part numbers of the caller's list with this revision's RevId start ticked. The set
            // is rebuilt from m_currentList each time, so ticks made on a revision shown earlier
            // do not carry over to another revision. Only the shown revision reaches Accept.
            var chosen = new HashSet<string>(m_currentList.Where(p => p.RevId == revItem.ID).Select(p => p.PartNumber));
            m_partList.BeginUpdate();
            m_partList.Items.Clear();
            foreach (PartList pn in rev.PartList ?? new List<PartList>())
            {
                // Empty part numbers get no row. The Tag keeps the PartList row, but Accept reads
                // only the row text.
                if (string.IsNullOrEmpty(pn.PartNumber)) continue;
                m_partList.Items.Add(new ListViewItem(pn.PartNumber) { Checked = chosen.Contains(pn.PartNumber), Tag = pn });
            }
            m_partList.EndUpdate();
        }

        private void Accept()
        {
            // Works on a copy, so entries of other revisions pass through untouched.
            var result = new List<ManHourPartList>(m_currentList);
            if (m_revision != null)
            {
                var ticked = m_partList.Items.Cast<ListViewItem>().Where(i => i.Checked).Select(i => i.Text).ToList();
                // Drops this revision's entries whose part numbers are no longer ticked. With
                // entries A and B for the revision and B and C ticked, A is removed, B is kept
                // with its figures and C is added below.
                result.RemoveAll(p => p.RevId == m_revision.ID && !ticked.Contains(p.PartNumber));
                foreach (string partNumber in ticked)
                {
                    // Part numbers already present for this revision are skipped, so kept entries
                    // are not duplicated.
                    if (result.Any(p => p.RevId == m_revision.ID && p.PartNumber == partNumber)) continue;
                    result.Add(new ManHourPartList
                    {
                        Project = m_projectName,
                        Item = m_itemName,
                        RevNo = m_revision.Name,
                        RevId = m_revision.ID,
                        PartNumber = partNumber,
                        Checked = true
                    });
                }
            }
            m_SelectedParList = result;
            // The OK button has no DialogResult of its own, so Accept sets it. Cancel closes
            // through its DialogResult and CancelButton.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// With docking, the control added last is placed first at its edge. The bottom buttons and
        /// the left panel therefore take their space before the right panel fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            btnEditSelProject = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            btnEditSelProject.SelectedIndexChanged += (s, e) =>
                MainFormTreeInit.InitDataProject(tl_Project, Model.DesignCategory.MAIN.ToString(), null, btnEditSelProject.Text, 5);
            tl_Project = new TreeList { Dock = DockStyle.Fill, KeyFieldName = "ID", ParentFieldName = "ParentID" };
            colName = new TreeListColumn { Caption = "Name", FieldName = "Name", Visible = true, VisibleIndex = 0 };
            tl_Project.Columns.Add(colName);
            tl_Project.OptionsBehavior.Editable = false;
            tl_Project.OptionsView.ShowColumns = false;
            tl_Project.MouseDoubleClick += tl_Project_MouseDoubleClick;
            tl_Project.KeyDown += (s, e) => FindHelper.ProjectTree_KeyDown(s, e);
            var left = new Panel { Dock = DockStyle.Left, Width = 260 };
            left.Controls.Add(tl_Project);
            left.Controls.Add(btnEditSelProject);

            m_revisionLabel = new LabelControl { Dock = DockStyle.Top, Height = 24, Text = "Double-click a revision" };
            m_partList = new ListView { Dock = DockStyle.Fill, View = View.Details, CheckBoxes = true, FullRowSelect = true };
            m_partList.Columns.Add("Part number", 240);
            var right = new Panel { Dock = DockStyle.Fill };
            right.Controls.Add(m_partList);
            right.Controls.Add(m_revisionLabel);

            m_ok = new SimpleButton { Text = "OK", Width = 80 };
            m_ok.Click += (s, e) => Accept();
            m_cancel = new SimpleButton { Text = "Cancel", Width = 80, DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            buttons.Controls.AddRange(new Control[] { m_cancel, m_ok });

            Controls.Add(right);
            Controls.Add(left);
            Controls.Add(buttons);
            CancelButton = m_cancel;
            Text = "Select Part Numbers";
            ClientSize = new Size(620, 500);
            StartPosition = FormStartPosition.CenterParent;
        }
    }

    public class AddPlaceForm : XtraForm
    {
        /// <summary>
        /// Maps each subsidiary name to its plant names, as passed in. It is read only to fill the
        /// subsidiary list and to refuse a duplicate plant. A null argument becomes an empty
        /// dictionary, so every subsidiary then counts as new.
        /// </summary>
        private readonly Dictionary<string, List<string>> m_places;
        /// <summary>
        /// Public so the caller can read the trimmed subsidiary and plant after OK. The subsidiary
        /// may be typed, so it need not be one of the listed keys.
        /// </summary>
        public ComboBoxEdit comboBoxEditS;
        public ComboBoxEdit comboBoxEditP;

        public AddPlaceForm(Dictionary<string, List<string>> subsidiaryDic)
        {
            m_places = subsidiaryDic ?? new Dictionary<string, List<string>>();
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            comboBoxEditS = new ComboBoxEdit { Dock = DockStyle.Fill };
            // Subsidiaries are listed sorted by name. The plant box starts empty and is not filled
            // from the chosen subsidiary.
            foreach (var s in m_places.Keys.OrderBy(k => k)) comboBoxEditS.Properties.Items.Add(s);
            comboBoxEditP = new ComboBoxEdit { Dock = DockStyle.Fill };
            table.Controls.Add(new LabelControl { Text = "Subsidiary", Dock = DockStyle.Fill });
            table.Controls.Add(comboBoxEditS);
            table.Controls.Add(new LabelControl { Text = "Plant", Dock = DockStyle.Fill });
            table.Controls.Add(comboBoxEditP);
            var ok = new SimpleButton { Text = "OK", Width = 80 };
            ok.Click += (s, e) => Accept();
            var cancel = new SimpleButton { Text = "Cancel", Width = 80, DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(table);
            Controls.Add(buttons);
            // Enter runs the same Accept as a click on OK.
            AcceptButton = ok;
            CancelButton = cancel;
            Text = "Add Plant";
            ClientSize = new Size(320, 130);
            StartPosition = FormStartPosition.CenterParent;
        }

        private void Accept()
        {
            // Both values are trimmed, so whitespace-only input counts as empty and " A " is
            // compared as "A".
            string subsidiary = comboBoxEditS.Text.Trim();
            string plant = comboBoxEditP.Text.Trim();
            if (subsidiary.Length == 0 || plant.Length == 0)
            {
                XtraMessageBox.Show("Enter the subsidiary and the plant.");
                return;
            }
            // A new subsidiary always passes. The plant test uses the list's exact string match:
            // with subsidiary S holding P1, "P1" is refused but "p1" is accepted.
            if (m_places.ContainsKey(subsidiary) && m_places[subsidiary].Contains(plant))
            {
                XtraMessageBox.Show("The subsidiary already has this plant.");
                return;
            }
            // Writes the trimmed values back, so the caller reads them from the public boxes.
            // m_places itself is not changed here.
            comboBoxEditS.Text = subsidiary;
            comboBoxEditP.Text = plant;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
