/*
 * Shows a checklist of part numbers from a harness design revision. For the checked parts it
 * builds design output and then arranges wire-sequence data. The caller fills the list with
 * AddSelectItem or AddPartNumberList before the form loads. Both wire-sequence buttons first call
 * GetpnList, which generates each checked part's output in parallel and writes it into the output
 * dictionary given to the constructor. They then hide the form and use that dictionary to fill
 * outPutArrangeWASData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using Lemonade;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Gui
{
    public class DefaultPartNumberSelectForm : XtraForm
    {
        private readonly IHarnessDesign m_currDesign;
        private readonly Revision m_currRevision;
        private PanelControl panelControl1;
        private SimpleButton button_reload;
        private PanelControl panelControl2;
        public CheckedListBoxControl PN_CheckListBox;
        private LabelControl label_parts;
        private LabelControl label_sel;
        private LabelControl label_selected;
        public SimpleButton Btn_ExtractBom;
        private ImageList imageList1;
        private SimpleButton button_selectAll;
        private SimpleButton button_save;
        public SimpleButton Btn_cdiagram;
        public SimpleButton Btn_batt;
        public SimpleButton Btn_miniWireSquence;
        public SimpleButton Btn_V_Drawings;
        public SimpleButton Btn_BigWireSquence;
        public List<string> tmpPartNumber { get; set; }
        public List<PartList> pnList { get; set; }
        /// <summary>
        /// Keyed by part number. The constructor replaces this instance with the dictionary it
        /// receives, so entries that GetpnList writes go into the caller's object.
        /// </summary>
        private Dictionary<string, Pair<RemoveFigureContainer, PartNumberDesingOutput>> m_outputDesigns = new Dictionary<string, Pair<RemoveFigureContainer, PartNumberDesingOutput>>();
        private readonly TabbedView TabView = new TabbedView();
        private readonly TreeList tl_circuit = new TreeList();
        private IContainer components = null;

        /// <summary>
        /// Only this constructor sets the design, revision and output dictionary, and GetpnList
        /// reads m_currRevision.PartList.
        /// </summary>
        public DefaultPartNumberSelectForm(IHarnessDesign Design, Revision Revision, Dictionary<string, Pair<RemoveFigureContainer, PartNumberDesingOutput>> OutputDesigns, bool isDesignChange, TabbedView tabbview, TreeList tl_circuit)
        {
            InitializeComponent();

            m_currDesign = Design;
            m_currRevision = Revision;
            m_outputDesigns = OutputDesigns;
            this.TabView = tabbview;
            this.tl_circuit = tl_circuit;
        }

        public DefaultPartNumberSelectForm()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Runs on a worker thread from Parallel.For. It gets the circuit names to exclude for this
        /// part, generates the part's design with the shared lookup maps, records the removed-part
        /// ids on a new output and stores the pair at idx. Each call writes only its own slot of
        /// OutPutContainer.
        /// </summary>
        private void ParallelBody(PartList PartNumber, int idx, Dictionary<string, int> circuitPerCircuitPointsMap, Dictionary<string, List<string>> parentHangOnAnnoMap, Dictionary<string, List<Pair<string, Type>>> perSlotParts, Pair<RemoveFigureContainer, PartNumberDesingOutput>[] OutPutContainer)
        {
            var exceptNames = BOMHelper.ExceptCircuitNamesOnPartNumber(m_currRevision, PartNumber);
            var output = new PartNumberDesingOutput(m_currDesign.Id, m_currRevision.Id);
            var created = new PartDesignGenerator(null, m_currDesign, PartNumber, output.Id, circuitPerCircuitPointsMap, parentHangOnAnnoMap, exceptNames, perSlotParts);
            // Create returns a pair: the first item is the figure container stored next to the
            // output, and the second holds the removed-part ids set on the output.
            var resCreated = created.Create();
            var resRemoveIDsToContainerOfRemoveFigureContainers = resCreated.FirstItem;
            var resRemovePartIdsContainer = resCreated.SecondItem;
            output.SetRemoveIds(resRemovePartIdsContainer);
            OutPutContainer[idx] = new Pair<RemoveFigureContainer, PartNumberDesingOutput>(resRemoveIDsToContainerOfRemoveFigureContainers, output);
        }

        private void PartNumberSelectFormLoad(object sender, EventArgs e)
        {
            // Read once at load, and reloading does not refresh it.
            label_parts.Text = "Parts : " + PN_CheckListBox.ItemCount;

        }

        public void AddSelectItem(PartList pnl)
        {
            // The item value is the part number string, checked at first when Selected is true.
            // GetpnList and the wire-sequence handlers later match checked items by their ToString
            // text.
            PN_CheckListBox.Items.Add(pnl.PartNumber, pnl.Selected);
        }

        public void AddPartNumberList(string partNumber)
        {
            PN_CheckListBox.Items.Add(partNumber);
        }

        private void PN_CheckListBox_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            // Refreshes the selected count on each check change.
            label_sel.Text = "Selected : " + PN_CheckListBox.CheckedItemsCount;
        }

        private void button_selectAll_Click(object sender, EventArgs e)
        {
            PN_CheckListBox.CheckAll();
        }

        private void button_reload_Click(object sender, EventArgs e)
        {
            // With a design, rebuilds the list from the revision fetched through FindHelper, not
            // from m_currRevision, and restores each part's Selected state. Without a design, it
            // only clears every check.
            if (m_currDesign != null)
            {
                PN_CheckListBox.Items.Clear();
                var rev = FindHelper.GetDbRevisionModelByIHarnessDesign(m_currDesign, null);
                foreach (var pn in rev.PartList)
                {
                    AddSelectItem(pn);
                }
            }
            else
            {
                for (int i = 0; i < PN_CheckListBox.Items.Count; i++)
                    PN_CheckListBox.SetItemChecked(i, false);
            }
        }

        public List<string> jgpPnList { get; set; }

        private void miniwireSquenceClick(object sender, EventArgs e)
        {
            // Rebuilds output for every checked part first; parts whose output could not be built
            // have no entry and are skipped below.
            GetpnList();
            List<string> items = new List<string>();
            Dictionary<string, List<WireSequenceDATA>> rtn_SDatas = new Dictionary<string, List<WireSequenceDATA>>();

            // The form is hidden on every path, including when the messages below are shown.
            Hide();
            foreach (var item in PN_CheckListBox.CheckedItems)
            {
                items.Add(item.ToString());
            }
            if (items.Count == 0)
            {
                XtraMessageBox.Show("PartNumber를 선택해 주시기 바랍니다.");
            }
            else
            {
                // An empty dictionary shows a message and leaves outPutArrangeWASData at its
                // previous value.
                if (m_outputDesigns.Count != 0)
                {
                    foreach (string pnItem in items)
                    {
                        Pair<RemoveFigureContainer, PartNumberDesingOutput> result;
                        if (!m_outputDesigns.TryGetValue(pnItem, out result)) continue;
                        // Fetched for each item. A null revision returns at once, drops the
                        // sequences already arranged in this click and leaves outPutArrangeWASData
                        // unchanged.
                        var revision = HarnessProjectHelper.GetRevision(m_currDesign);
                        if (revision == null) return;
                        var wsa = new WiringSequenceInfoArrange(m_currDesign, revision, result, pnItem);
                        // Keyed by the checked text. Calling miniArrange is the only difference
                        // from bigwireSquenceClick, which calls BigArrange.
                        rtn_SDatas.Add(pnItem, wsa.miniArrange());
                    }
                }
                else
                {
                    XtraMessageBox.Show("추출 도면 정보가 없습니다.");
                    return;
                }
                // Replaced as a whole, so parts skipped above have no key in the new dictionary.
                outPutArrangeWASData = rtn_SDatas;
            }
        }
        /// <summary>
        /// Same flow as miniwireSquenceClick, but arranges with BigArrange.
        /// </summary>
        private void bigwireSquenceClick(object sender, EventArgs e)
        {
            GetpnList();
            List<string> items = new List<string>();
            Dictionary<string, List<WireSequenceDATA>> rtn_SDatas = new Dictionary<string, List<WireSequenceDATA>>();

            Hide();
            foreach (var item in PN_CheckListBox.CheckedItems)
            {
                items.Add(item.ToString());
            }
            if (items.Count == 0)
            {
                XtraMessageBox.Show("PartNumber를 선택해 주시기 바랍니다.");
            }
            else
            {
                if (m_outputDesigns.Count != 0)
                {
                    foreach (string pnItem in items)
                    {
                        Pair<RemoveFigureContainer, PartNumberDesingOutput> result;
                        if (!m_outputDesigns.TryGetValue(pnItem, out result)) continue;
                        var revision = HarnessProjectHelper.GetRevision(m_currDesign);
                        if (revision == null) return;
                        var wsa = new WiringSequenceInfoArrange(m_currDesign, revision, result, pnItem);
                        rtn_SDatas.Add(pnItem, wsa.BigArrange());
                    }
                }
                else
                {
                    XtraMessageBox.Show("추출 도면 정보가 없습니다.");
                    return;
                }
                outPutArrangeWASData = rtn_SDatas;
            }
        }
        /// <summary>
        /// Set only by the two wire-sequence handlers, and only when they reach the end; the
        /// default is null.
        /// </summary>
        public Dictionary<string, List<WireSequenceDATA>> outPutArrangeWASData { get; set; }
        public bool v_DrawingJudgment { get; set; }



        /// <summary>
        /// 선택된 파트넘버의 선택된 배선도면을 가져오는 메서드
        /// </summary>
        private void GetpnList()
        {
            var checkedItemsCount = PN_CheckListBox.CheckedItemsCount;

            // Indexed like CheckedItems, so each parallel result can be matched back to its part
            // number by position afterwards.
            var containerResult = new Pair<RemoveFigureContainer, PartNumberDesingOutput>[checkedItemsCount];
            pnList = new List<PartList>();
            // Design-wide lookup maps are built once here and passed to every parallel body, so
            // they are not rebuilt for each part.
            var circuitPerCircuitPointsMap = BOMHelper.CircuitPerCircuitContactPointsMap(m_currDesign);

            // checkedParts[i] is the revision part whose number equals the i-th checked item, or
            // null when none does.
            var checkedParts = new PartList[checkedItemsCount];
            for (int i = 0; i < checkedItemsCount; i++)
            {
                var checkedPn = PN_CheckListBox.CheckedItems[i].ToString();
                checkedParts[i] = m_currRevision.PartList.FirstOrDefault(p => p.PartNumber == checkedPn);
                if (checkedParts[i] != null)
                {
                    pnList.Add(checkedParts[i]);
                }
            }
            var parentHangOnAnnoMap = BOMHelper.ParentHangOnAnnotationsMap(m_currDesign);
            // One worker per processor. For example, with 8 processors and 20 checked parts, at
            // most 8 bodies run at once.
            var po = new ParallelOptions { MaxDegreeOfParallelism = Environment.ProcessorCount };
            var folderPerSlots = BOMHelper.GetPerSlotAttachedParts(m_currDesign);
            try
            {
                // A checked item with no matching revision part is skipped, and its slot stays
                // null.
                Parallel.For(0, checkedItemsCount, po,
                    i => { if (checkedParts[i] != null) ParallelBody(checkedParts[i], i, circuitPerCircuitPointsMap, parentHangOnAnnoMap, folderPerSlots, containerResult); });

            }
            catch (AggregateException e1)
            {
                // A failing part is only logged. Parallel.For stops starting new iterations after
                // an exception, so the slots of failed and unstarted parts stay null and are
                // handled below.
                System.Diagnostics.Debug.WriteLine(e1.Message);
            }

            // The old entry of every checked part is removed first, so a part whose rebuild gave
            // null ends with no entry instead of a stale one. For example, with A and B checked
            // and B failing, only A's new output remains.
            for (int i = 0; i < checkedItemsCount; i++)
            {
                if (m_outputDesigns.ContainsKey(PN_CheckListBox.CheckedItems[i].ToString()))
                {
                    m_outputDesigns.Remove(PN_CheckListBox.CheckedItems[i].ToString());
                }
                if (containerResult[i] == null) continue;
                m_outputDesigns.Add(PN_CheckListBox.CheckedItems[i].ToString(), containerResult[i]);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: three image buttons and two labels in the top panel, six action buttons
        /// in the bottom panel, and the list box filling the space between. Click handlers are
        /// attached only to reload, select-all and the two wire-sequence buttons; the other Btn_
        /// fields and button_save get no handler here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DefaultPartNumberSelectForm));
            this.panelControl1 = new PanelControl();
            this.Btn_V_Drawings = new SimpleButton();
            this.Btn_cdiagram = new SimpleButton();
            this.Btn_ExtractBom = new SimpleButton();
            this.Btn_BigWireSquence = new SimpleButton();
            this.Btn_batt = new SimpleButton();
            this.Btn_miniWireSquence = new SimpleButton();
            this.button_reload = new SimpleButton();
            this.imageList1 = new ImageList();
            this.panelControl2 = new PanelControl();
            this.label_sel = new LabelControl();
            this.button_selectAll = new SimpleButton();
            this.button_save = new SimpleButton();
            this.label_parts = new LabelControl();
            this.label_selected = new LabelControl();
            this.PN_CheckListBox = new CheckedListBoxControl();
            ((ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((ISupportInitialize)(this.PN_CheckListBox)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.Btn_V_Drawings);
            this.panelControl1.Controls.Add(this.Btn_cdiagram);
            this.panelControl1.Controls.Add(this.Btn_ExtractBom);
            this.panelControl1.Controls.Add(this.Btn_BigWireSquence);
            this.panelControl1.Controls.Add(this.Btn_batt);
            this.panelControl1.Controls.Add(this.Btn_miniWireSquence);
            this.panelControl1.Dock = DockStyle.Bottom;
            this.panelControl1.Location = new Point(0, 362);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(479, 57);
            this.panelControl1.TabIndex = 0;
            // 
            // Btn_V_Drawings
            // 
            this.Btn_V_Drawings.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Btn_V_Drawings.Location = new Point(12, 15);
            this.Btn_V_Drawings.Name = "V_Drawings";
            this.Btn_V_Drawings.Size = new Size(100, 30);
            this.Btn_V_Drawings.TabIndex = 2;
            this.Btn_V_Drawings.Text = "View Drawings";
            // 
            // Btn_cdiagram
            // 
            this.Btn_cdiagram.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Btn_cdiagram.Location = new Point(367, 15);
            this.Btn_cdiagram.Name = "cdiagram";
            this.Btn_cdiagram.Size = new Size(100, 30);
            this.Btn_cdiagram.TabIndex = 1;
            this.Btn_cdiagram.Text = "Crimp Diagram";
            // 
            // Btn_ExtractBom
            // 
            this.Btn_ExtractBom.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Btn_ExtractBom.Location = new Point(261, 15);
            this.Btn_ExtractBom.Name = "Btn_ExtractBom";
            this.Btn_ExtractBom.Size = new Size(100, 30);
            this.Btn_ExtractBom.TabIndex = 0;
            this.Btn_ExtractBom.Text = "Extract Bom";
            // 
            // Btn_BigWireSquence
            // 
            this.Btn_BigWireSquence.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Btn_BigWireSquence.Location = new Point(261, 15);
            this.Btn_BigWireSquence.Name = "Btn_BigWireSquence";
            this.Btn_BigWireSquence.Size = new Size(100, 30);
            this.Btn_BigWireSquence.TabIndex = 1;
            this.Btn_BigWireSquence.Text = "수순서(대그룹)";
            this.Btn_BigWireSquence.Click += new EventHandler(this.bigwireSquenceClick);
            // 
            // Btn_batt
            // 
            this.Btn_batt.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Btn_batt.Location = new Point(367, 15);
            this.Btn_batt.Name = "battbutton";
            this.Btn_batt.Size = new Size(100, 30);
            this.Btn_batt.TabIndex = 1;
            this.Btn_batt.Text = "Create Batt";
            // 
            // Btn_miniWireSquence
            // 
            this.Btn_miniWireSquence.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Btn_miniWireSquence.Location = new Point(367, 15);
            this.Btn_miniWireSquence.Name = "WireSquence";
            this.Btn_miniWireSquence.Size = new Size(100, 30);
            this.Btn_miniWireSquence.TabIndex = 1;
            this.Btn_miniWireSquence.Text = "수순서(소그룹)";
            this.Btn_miniWireSquence.Click += new EventHandler(this.miniwireSquenceClick);
            // 
            // button_reload
            // 
            this.button_reload.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button_reload.Appearance.BackColor = Color.Transparent;
            this.button_reload.Appearance.BackColor2 = Color.Transparent;
            this.button_reload.Appearance.BorderColor = Color.Transparent;
            this.button_reload.Appearance.Options.UseBackColor = true;
            this.button_reload.Appearance.Options.UseBorderColor = true;
            this.button_reload.ButtonStyle = BorderStyles.NoBorder;
            this.button_reload.ImageIndex = 2;
            this.button_reload.ImageList = this.imageList1;
            this.button_reload.ImageLocation = ImageLocation.MiddleCenter;
            this.button_reload.Location = new Point(438, 14);
            this.button_reload.Margin = new Padding(0);
            this.button_reload.Name = "button_reload";
            this.button_reload.Size = new Size(32, 32);
            this.button_reload.TabIndex = 0;
            this.button_reload.Click += new EventHandler(this.button_reload_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "flag_p.png");
            this.imageList1.Images.SetKeyName(1, "order_l.png");
            this.imageList1.Images.SetKeyName(2, "refresh_g.png");
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.label_sel);
            this.panelControl2.Controls.Add(this.button_selectAll);
            this.panelControl2.Controls.Add(this.button_save);
            this.panelControl2.Controls.Add(this.button_reload);
            this.panelControl2.Controls.Add(this.label_parts);
            this.panelControl2.Dock = DockStyle.Top;
            this.panelControl2.Location = new Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new Size(479, 56);
            this.panelControl2.TabIndex = 1;
            // 
            // label_sel
            // 
            this.label_sel.Location = new Point(12, 32);
            this.label_sel.Name = "label_sel";
            this.label_sel.Size = new Size(60, 14);
            this.label_sel.TabIndex = 0;
            this.label_sel.Text = "Selected : ";
            // 
            // button_selectAll
            // 
            this.button_selectAll.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button_selectAll.Appearance.BackColor = Color.Transparent;
            this.button_selectAll.Appearance.BackColor2 = Color.Transparent;
            this.button_selectAll.Appearance.BorderColor = Color.Transparent;
            this.button_selectAll.Appearance.Options.UseBackColor = true;
            this.button_selectAll.Appearance.Options.UseBorderColor = true;
            this.button_selectAll.ButtonStyle = BorderStyles.NoBorder;
            this.button_selectAll.ImageIndex = 1;
            this.button_selectAll.ImageList = this.imageList1;
            this.button_selectAll.ImageLocation = ImageLocation.MiddleCenter;
            this.button_selectAll.Location = new Point(356, 14);
            this.button_selectAll.Margin = new Padding(0);
            this.button_selectAll.Name = "button_selectAll";
            this.button_selectAll.Size = new Size(32, 32);
            this.button_selectAll.TabIndex = 0;
            this.button_selectAll.Click += new EventHandler(this.button_selectAll_Click);
            // 
            // button_save
            // 
            this.button_save.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button_save.Appearance.BackColor = Color.Transparent;
            this.button_save.Appearance.BackColor2 = Color.Transparent;
            this.button_save.Appearance.BorderColor = Color.Transparent;
            this.button_save.Appearance.Options.UseBackColor = true;
            this.button_save.Appearance.Options.UseBorderColor = true;
            this.button_save.ButtonStyle = BorderStyles.NoBorder;
            this.button_save.ImageIndex = 0;
            this.button_save.ImageList = this.imageList1;
            this.button_save.ImageLocation = ImageLocation.MiddleCenter;
            this.button_save.Location = new Point(397, 14);
            this.button_save.Margin = new Padding(0);
            this.button_save.Name = "button_save";
            this.button_save.Size = new Size(32, 32);
            this.button_save.TabIndex = 0;
            // 
            // label_parts
            // 
            this.label_parts.Location = new Point(12, 12);
            this.label_parts.Name = "label_parts";
            this.label_parts.Size = new Size(39, 14);
            this.label_parts.TabIndex = 0;
            this.label_parts.Text = "Parts : ";
            // 
            // label_selected
            // 
            this.label_selected.Location = new Point(0, 0);
            this.label_selected.Name = "label_selected";
            this.label_selected.Size = new Size(0, 14);
            this.label_selected.TabIndex = 0;
            // 
            // PN_CheckListBox
            // 
            this.PN_CheckListBox.BorderStyle = BorderStyles.NoBorder;
            this.PN_CheckListBox.Dock = DockStyle.Fill;
            this.PN_CheckListBox.Location = new Point(0, 56);
            this.PN_CheckListBox.MultiColumn = true;
            this.PN_CheckListBox.Name = "PN_CheckListBox";
            this.PN_CheckListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.PN_CheckListBox.Size = new Size(479, 306);
            this.PN_CheckListBox.TabIndex = 2;
            this.PN_CheckListBox.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.PN_CheckListBox_ItemCheck);
            // 
            // DefaultPartNumberSelectForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(479, 419);
            this.Controls.Add(this.PN_CheckListBox);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Name = "PartNumberSelectForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Select PartNumber ...";
            this.Load += new EventHandler(this.PartNumberSelectFormLoad);
            ((ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((ISupportInitialize)(this.PN_CheckListBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
