// Written from their callers because no file of the tree held them: the revision pickers of the BOM
// screens. They show the project tree they are given, as SelectRevCompareForm does (a
// project chosen in the combo box reloads it, a Design node stands for its revision), and return what
// was picked. Layout in code; captions plain English.
//   SelectRevFullBOMForm  IntegratedBOM: the revisions whose full BOMs are merged; a double click (or
//                         Add) puts the focused revision in the list, selectRevIDs after OK.
//   SelectPtnCompareForm  ConversionResultForm: a before and an after part number, each chosen from
//                         the part list of a revision: beforeRevID/beforePartNumber,
//                         afterRevID/afterPartNumber, shown as "step/item/revision/part number" in
//                         textEditBefore and textEditAfter.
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
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Management.UserAuthMgr;
using WiringSystem.Presentor.Tool;

namespace WiringSystem.Presentor.Gui
{
    /// <summary>A dialog with the project tree on the left and OK / Cancel below.</summary>
    public class ProjectTreePickerForm : XtraForm
    {
        /// <summary>
        /// Built by the base constructor and shared with the derived forms. Those forms put their
        /// own controls into m_right, the panel that fills the right side.
        /// </summary>
        protected ComboBox btnEditSelProject;
        protected TreeList tl_Project;
        protected Panel m_right;
        protected SimpleButton m_ok;
        protected SimpleButton m_cancel;

        protected ProjectTreePickerForm(object treeData, string title)
        {
            btnEditSelProject = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            // Choosing a project in the combo box runs the same tree loader as the man-hour
            // part-number dialog.
            btnEditSelProject.SelectedIndexChanged += (s, e) =>
                MainFormTreeInit.InitDataProject(tl_Project, Model.DesignCategory.MAIN.ToString(), null, btnEditSelProject.Text, 5);
            tl_Project = new TreeList { Dock = DockStyle.Fill, KeyFieldName = "ID", ParentFieldName = "ParentID" };
            tl_Project.Columns.Add(new TreeListColumn { Caption = "Name", FieldName = "Name", Visible = true, VisibleIndex = 0 });
            tl_Project.OptionsBehavior.Editable = false;
            tl_Project.OptionsView.ShowColumns = false;
            tl_Project.KeyDown += (s, e) => FindHelper.ProjectTree_KeyDown(s, e);
            // A double click on any node focuses it and passes FocusedRevision's result to
            // OnRevisionPicked. That result is null for nodes that are neither a revision nor a
            // design under one.
            tl_Project.MouseDoubleClick += (s, e) =>
            {
                TreeListHitInfo hi = tl_Project.CalcHitInfo(new Point(e.X, e.Y));
                if (hi == null || hi.Node == null) return;
                tl_Project.SetFocusedNode(hi.Node);
                OnRevisionPicked(FocusedRevision());
            };
            var left = new Panel { Dock = DockStyle.Left, Width = 280 };
            left.Controls.Add(tl_Project);
            left.Controls.Add(btnEditSelProject);
            m_right = new Panel { Dock = DockStyle.Fill, Padding = new Padding(6) };
            m_ok = new SimpleButton { Text = "OK", Width = 80 };
            // OK closes only when Accept returns true, so a derived form can show a message and
            // keep the dialog open. Cancel closes through its own DialogResult.
            m_ok.Click += (s, e) => { if (Accept()) { DialogResult = DialogResult.OK; Close(); } };
            m_cancel = new SimpleButton { Text = "Cancel", Width = 80, DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            buttons.Controls.AddRange(new Control[] { m_cancel, m_ok });
            // The fill panel is added first and the button row last, so the buttons and the left
            // panel dock to their edges and m_right takes the rest.
            Controls.Add(m_right);
            Controls.Add(left);
            Controls.Add(buttons);
            CancelButton = m_cancel;
            Text = title;
            ClientSize = new Size(720, 500);
            StartPosition = FormStartPosition.CenterParent;

            // OnRevisionPicked and Accept are only reached from events, never from this
            // constructor. This matters because the derived fields, such as m_list, are assigned
            // only after this constructor returns.
            tl_Project.DataSource = treeData;
            MainFormTreeInit.InitDataProject(btnEditSelProject);
        }

        /// <summary>The focused revision (a Design node gives its revision), or null.</summary>
        protected ProjectTreeItem FocusedRevision()
        {
            // A Design node is mapped to its parent node's record, so picking a design under a
            // revision gives that revision. Any other type, or a design whose parent is not a
            // revision, gives null.
            TreeListNode node = tl_Project.FocusedNode;
            var data = node == null ? null : tl_Project.GetDataRecordByNode(node) as ProjectTreeItem;
            if (data == null) return null;
            if (data.Type == ProjectCategory.Design.ToString() && node.ParentNode != null)
                data = tl_Project.GetDataRecordByNode(node.ParentNode) as ProjectTreeItem;
            return data != null && data.Type == ProjectCategory.Revision.ToString() ? data : null;
        }

        /// <summary>"step/item/revision" of a revision of the tree.</summary>
        protected static string RevisionPath(ProjectTreeItem rev)
        {
            // Looks up the item and its step by id, and a missing one leaves its part empty: a
            // missing step gives "/itemName/revName". The revision name comes from the tree item
            // itself.
            SectionItem item = HarnessAppSettings.ProjectDB.Find<SectionItem>(si => si.Id.Equals(rev.ParentID));
            ProjectStep step = item == null ? null : HarnessAppSettings.ProjectDB.Find<ProjectStep>(ps => ps.Id.Equals(item.ParentStepId));
            return (step != null ? step.Name : "") + "/" + (item != null ? item.Name : "") + "/" + rev.Name;
        }

        /// <summary>
        /// Receives the picked revision, which may be null. The base version ignores it.
        /// </summary>
        protected virtual void OnRevisionPicked(ProjectTreeItem rev) { }

        /// <summary>
        /// Decides whether OK may close the dialog. The base version always allows it.
        /// </summary>
        protected virtual bool Accept() => true;
    }

    public class SelectRevFullBOMForm : ProjectTreePickerForm
    {
        /// <summary>
        /// One row per chosen revision: the text is RevisionPath and the Tag is the revision ID.
        /// </summary>
        private readonly ListView m_list;
        /// <summary>
        /// Empty until OK succeeds. After OK it holds the IDs in the order they were added.
        /// </summary>
        public IEnumerable<string> selectRevIDs = new List<string>();

        public SelectRevFullBOMForm(object treeData) : base(treeData, "Select Revisions")
        {
            m_list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            m_list.Columns.Add("Revision", 380);
            var add = new SimpleButton { Text = "Add", Width = 80 };
            add.Click += (s, e) => OnRevisionPicked(FocusedRevision());
            var remove = new SimpleButton { Text = "Remove", Width = 80 };
            remove.Click += (s, e) => { foreach (ListViewItem i in m_list.SelectedItems) m_list.Items.Remove(i); };
            var tools = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            tools.Controls.AddRange(new Control[] { add, remove });
            m_right.Controls.Add(m_list);
            m_right.Controls.Add(tools);
        }

        protected override void OnRevisionPicked(ProjectTreeItem rev)
        {
            if (rev == null) return;
            // A revision already listed, with the same ID in a Tag, is not added again, so Add and
            // double click can be repeated.
            if (m_list.Items.Cast<ListViewItem>().Any(i => (string)i.Tag == rev.ID)) return;
            m_list.Items.Add(new ListViewItem(RevisionPath(rev)) { Tag = rev.ID });
        }

        protected override bool Accept()
        {
            var ids = m_list.Items.Cast<ListViewItem>().Select(i => (string)i.Tag).ToList();
            // An empty list keeps the dialog open, so selectRevIDs is never empty after OK.
            if (ids.Count == 0)
            {
                XtraMessageBox.Show("Add at least one revision.");
                return false;
            }
            selectRevIDs = ids;
            return true;
        }
    }

    public class SelectPtnCompareForm : ProjectTreePickerForm
    {
        private readonly UserMgr_M m_user;
        /// <summary>
        /// Lists the part numbers of the revision last picked. The box also accepts typing, and
        /// SetSide takes whatever text it holds.
        /// </summary>
        private readonly ComboBoxEdit m_partNumbers;
        /// <summary>
        /// The revision whose part numbers are listed. SetSide pairs it with the chosen part
        /// number.
        /// </summary>
        private ProjectTreeItem m_revision;
        public TextEdit textEditBefore;
        public TextEdit textEditAfter;
        /// <summary>
        /// Filled only by SetSide, which always sets an id together with its part number. Both
        /// sides may come from the same revision.
        /// </summary>
        public string beforeRevID = "";
        public string beforePartNumber = "";
        public string afterRevID = "";
        public string afterPartNumber = "";

        /// <summary>
        /// conversion only chooses the caption. The dialog behaves the same either way.
        /// </summary>
        public SelectPtnCompareForm(object treeData, UserMgr_M user, bool conversion)
            : base(treeData, conversion ? "Select Part Numbers for Conversion" : "Select Part Numbers to Compare")
        {
            m_user = user;
            m_partNumbers = new ComboBoxEdit { Dock = DockStyle.Top };
            var revLabel = new LabelControl { Dock = DockStyle.Top, Height = 22, Text = "Double-click a revision, then pick a part number" };
            textEditBefore = new TextEdit { Dock = DockStyle.Top };
            textEditBefore.Properties.ReadOnly = true;
            textEditAfter = new TextEdit { Dock = DockStyle.Top };
            textEditAfter.Properties.ReadOnly = true;
            var setBefore = new SimpleButton { Text = "Set as before", Width = 110 };
            setBefore.Click += (s, e) => SetSide(true);
            var setAfter = new SimpleButton { Text = "Set as after", Width = 110 };
            setAfter.Click += (s, e) => SetSide(false);
            var sides = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            sides.Controls.AddRange(new Control[] { setBefore, setAfter });
            // Docked to the top in reverse order of appearance.
            m_right.Controls.Add(textEditAfter);
            m_right.Controls.Add(new LabelControl { Dock = DockStyle.Top, Height = 20, Text = "After" });
            m_right.Controls.Add(textEditBefore);
            m_right.Controls.Add(new LabelControl { Dock = DockStyle.Top, Height = 20, Text = "Before" });
            m_right.Controls.Add(sides);
            m_right.Controls.Add(m_partNumbers);
            m_right.Controls.Add(revLabel);
        }

        protected override void OnRevisionPicked(ProjectTreeItem rev)
        {
            if (rev == null) return;
            // A revision not found in the store leaves the previous list and m_revision as they
            // were.
            Revision revision = new MongoRepository<Revision>(HarnessAppSettings.ProjectAddress).GetById(rev.ID);
            if (revision == null) return;
            m_revision = rev;
            m_partNumbers.Properties.Items.Clear();
            foreach (PartList pn in revision.PartList ?? new List<PartList>())
                if (!string.IsNullOrEmpty(pn.PartNumber)) m_partNumbers.Properties.Items.Add(pn.PartNumber);
            // Preselects the first part number. When the revision has none, the box is cleared, so
            // SetSide refuses it.
            m_partNumbers.Text = m_partNumbers.Properties.Items.Count > 0 ? m_partNumbers.Properties.Items[0].ToString() : "";
        }

        private void SetSide(bool before)
        {
            // Needs a picked revision and a non-empty part number.
            if (m_revision == null || string.IsNullOrEmpty(m_partNumbers.Text))
            {
                XtraMessageBox.Show("Double-click a revision and pick a part number first.");
                return;
            }
            // Step S1, item I, revision R2 and part number P give "S1/I/R2/P".
            string text = RevisionPath(m_revision) + "/" + m_partNumbers.Text;
            // Setting a side again overwrites it and leaves the other side as it was.
            if (before) { beforeRevID = m_revision.ID; beforePartNumber = m_partNumbers.Text; textEditBefore.Text = text; }
            else { afterRevID = m_revision.ID; afterPartNumber = m_partNumbers.Text; textEditAfter.Text = text; }
        }

        protected override bool Accept()
        {
            // Only the ids are tested. SetSide never sets an id without a non-empty part number,
            // so this check covers both.
            if (string.IsNullOrEmpty(beforeRevID) || string.IsNullOrEmpty(afterRevID))
            {
                XtraMessageBox.Show("Set both the before and the after part number.");
                return false;
            }
            return true;
        }
    }
}
