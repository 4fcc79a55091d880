/*
 * A DevExpress panel that edits the shared properties of one or more tube assignments picked from
 * a harness design. The constructor loads the assignments by id and fills the material and size
 * lists from the part database. It then merges each property across the selection: a value all
 * assignments agree on is shown, and a differing one shows the variousValue marker, or an
 * indeterminate check box. On OK the input is validated, and for each assignment a chain of
 * undoable actions deletes it and re-creates it with the edited fields, its segment relation, its
 * figure and its annotation texts. All of these are recorded in one Transaction before the view is
 * redrawn.
 */
namespace WiringSystem.Presentor.Gui
{
    using DevExpress.XtraEditors;
    using GuiLabs.Undo;
    using ZenbeNex;
    using ZenbeNex.Command;
    using Lemonade.Core;
    using Lemonade.Core.Action;
    using Lemonade.Mathmatics;
    using MongoRepository;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using WiringSystem.Model.Parts;
    using WiringSystem.Model.PartAssignments;
    using WiringSystem.Model.Topology;
    using WiringSystem.Presentor;
    using WiringSystem.Presentor.CompositeAction;
    using WiringSystem.Presentor.CompositeAction.DeleteAction;
    using WiringSystem.Presentor.Helper;
    using WiringSystem.Presentor.Management;
    using WiringSystem.Presentor.SingleAction;

    public class EditControl_Tube : XtraUserControl
    {
        /// <summary>
        /// Marker for a property whose values differ across the selection; any input still holding
        /// it leaves that property unchanged when OK re-creates the assignments.
        /// </summary>
        private string variousValue = "*다양함*";
        private IContainer components = null;
        private readonly IHarnessDesign m_design;
        /// <summary>
        /// Assignments being edited; after each OK it is replaced by the re-created copies, so a
        /// later OK starts from those.
        /// </summary>
        private List<TubeAssignment> modelList;
        /// <summary>
        /// Part list of the design's parent revision, handed to the option editor dialog.
        /// </summary>
        private readonly IList<PartList> _partList;
        /// <summary>
        /// Set by Option_KeyDown and read by the following KeyPress: true means the keystroke opens
        /// the option editor instead of being typed.
        /// </summary>
        private bool TF_Key;
        /// <summary>
        /// Raised by the length box's Modified event; lets OK apply the typed length even when the
        /// selected lengths differ.
        /// </summary>
        private bool lengthModified;
        private CheckEdit ck_Crimp;
        private CheckEdit ck_Length;
        private CheckEdit ck_NonCombine;
        private ComboBoxEdit tx_Material;
        private ComboBoxEdit tx_Methord;
        private ComboBoxEdit tx_Width;
        private GroupControl groupControl1;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        private LabelControl labelControl4;
        private LabelControl labelControl5;
        private PanelControl panelControl1;
        private TextEdit tx_Lenght;
        private TextEdit tx_Option;
        private SimpleButton OK_Button;
        private LabelControl lb_Name;
        private LabelControl labelControl6;

        /// <summary>
        /// Order matters: InitializeComponent must create the controls before the Modified handler
        /// is attached and the loaders fill them; modelList must exist before LoadTubeLibrary and
        /// initForm walk it. The part list is read last, from the revision repository, by the
        /// design's ParentRevisionId.
        /// </summary>
        public EditControl_Tube(IHarnessDesign design, List<string> figList)
        {
            this.InitializeComponent();
            this.tx_Lenght.Modified += (s, e) => this.lengthModified = true;
            this.m_design = design;
            this.modelList = this.getModel(figList);
            this.LoadTapeLibrary();
            this.LoadTubeLibrary();
            this.initForm();
            var revisionRepository = new MongoRepository<Revision>(HarnessAppSettings.ProjectAddress);
            this._partList = revisionRepository.GetById(m_design.ParentRevisionId).PartList;
        }
        /// <summary>
        /// Resolves each id to a TubeAssignment in the document; ids that match none are skipped,
        /// so the result can be shorter than figList.
        /// </summary>
        private List<TubeAssignment> getModel(List<string> figList)
        {
            List<TubeAssignment> _list = new List<TubeAssignment>();
            foreach (string str in figList)
            {
                TubeAssignment fipackage = this.m_design.Document.PartAssignments.FindItem<TubeAssignment>(str);
                if (fipackage != null)
                    _list.Add(fipackage);
            }
            return _list;
        }
        private void LoadTapeLibrary()
        {
            IList<Tape> tapelib = HarnessAppSettings.PartDB.Parts<Tape>();
            List<string> tMaterials = new List<string>();

            // The Where filter runs lazily while the loop adds codes, so Contains sees codes added
            // earlier in the same pass; each MaterialCode is kept once.
            foreach (Tape tapeinfo in tapelib.Where(tapeinfo => !tMaterials.Contains(tapeinfo.MaterialCode)))
            {
                tMaterials.Add(tapeinfo.MaterialCode);
            }
            tMaterials.Sort();
            foreach (string material in tMaterials)
            {
                this.tx_Material.Properties.Items.Add(material);
            }
        }
        /// <summary>
        /// For each assignment the Tube is found by PartId, or else by the first tube with the same
        /// Alias; assignments that match neither are skipped. Every spec Size is collected once,
        /// sorted numerically and then added as text.
        /// </summary>
        private void LoadTubeLibrary()
        {
            var wList = new List<double>();
            string subType = "";
            foreach (TubeAssignment model in this.modelList)
            {
                Tube tube = HarnessAppSettings.PartDB.FindPart<Tube>(model.PartId);
                if (tube == null)
                {
                    if (HarnessAppSettings.PartDB.Parts<Tube>().Any(tube0 => tube0.Alias == model.Alias))
                        tube = HarnessAppSettings.PartDB.Parts<Tube>().First(tube0 => tube0.Alias == model.Alias);
                    else
                        continue;
                }
                foreach (TubeSpec spec in tube.Specifications)
                {
                    if (!wList.Contains(spec.Size))
                        wList.Add(spec.Size);
                }
                // The first non-empty SubType is remembered; any later different one switches it
                // to the marker. Example: SubTypes A, A, B give A, A, marker, and the material and
                // method boxes are then disabled after a message.
                if (string.IsNullOrEmpty(subType))
                {
                    subType = tube.SubType;
                    continue;
                }
                else
                {
                    if (subType != tube.SubType)
                        subType = variousValue;
                }
            }
            wList.Sort();
            foreach (double wid in wList)
            {
                this.tx_Width.Properties.Items.Add(wid.ToString());
            }
            if (subType.Equals( variousValue))
            {
                XtraMessageBox.Show("여러 종류의 외장재가 선택되었습니다.\n테이핑 조건을 수정할 수 없습니다.");
                tx_Material.Enabled = false;
                tx_Methord.Enabled = false;
            }
        }

        /// <summary>
        /// Each property is folded across all assignments by chkProp/chkSizProp under a fixed key,
        /// then copied into its control. Booleans are compared as their ToString text.
        /// </summary>
        private void initForm()
        {
            Dictionary<string, object> prop = new Dictionary<string, object>();
            foreach (TubeAssignment model in this.modelList)
            {
                prop = chkProp(prop, "txOpt", model.OptionExpression.Content);
                prop = chkSizProp(prop, "txSiz", model);
                prop = chkProp(prop, "txLen", model.Length.ToString());
                prop = chkProp(prop, "txCLen", model.notRoundDown.ToString());
                prop = chkProp(prop, "txCrm", model.IsBeforeClampping.ToString());
                prop = chkProp(prop, "txNon", model.NotCombine.ToString());
                prop = chkProp(prop, "txMat", model.TappingTypeCode);
                prop = chkProp(prop, "txMet", model.TappingMethodCode);
                prop = chkProp(prop, "txNam", model.Description);
            }
            tx_Option.Text = prop["txOpt"].ToString();
            tx_Width.Text = prop["txSiz"].ToString();
            tx_Lenght.Text = prop["txLen"].ToString();
            // A marker makes the check box indeterminate (null), which OK reads as "leave
            // unchanged"; "True" checks it; otherwise EditValue keeps its initial state.
            if (prop["txCLen"].ToString().Equals(this.variousValue))
                ck_Length.EditValue = null;
            else if (prop["txCLen"].ToString().Equals(true.ToString()))
                ck_Length.EditValue = true;
            if (prop["txCrm"].ToString().Equals(this.variousValue))
                ck_Crimp.EditValue = null;
            else if (prop["txCrm"].ToString().Equals(true.ToString()))
                ck_Crimp.EditValue = true;
            if (prop["txNon"].ToString().Equals(this.variousValue))
                ck_NonCombine.EditValue = null;
            else if (prop["txNon"].ToString().Equals(true.ToString()))
                ck_NonCombine.EditValue = true;
            tx_Material.Text = prop["txMat"].ToString();
            tx_Methord.Text = prop["txMet"].ToString();
            lb_Name.Text = prop["txNam"].ToString();
        }

        /// <summary>
        /// Size is shown as Width unless Minimum + Maximum &gt; 0, in which case it becomes
        /// "min~max" in invariant culture, e.g. range 5..8 gives "5~8". A width-only assignment
        /// written by OK has range MinValue..MaxValue, which sums to 0, so its Width is shown.
        /// </summary>
        private Dictionary<string, object> chkSizProp(Dictionary<string, object> prop, string key, TubeAssignment _tub)
        {
            string wid = _tub.Width.ToString();
            if (_tub.WidthRange.Minimum + _tub.WidthRange.Maximum > 0)
            {
                wid = _tub.WidthRange.Minimum.ToString(System.Globalization.CultureInfo.InvariantCulture) + "~" + _tub.WidthRange.Maximum.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            if (prop.ContainsKey(key))
            {
                if (prop[key].ToString() != wid)
                    prop[key] = variousValue;
            }
            else
            {
                prop.Add(key, wid);
            }
            return prop;
        }

        /// <summary>
        /// The first value seen for a key is stored; any later different value replaces it with the
        /// marker. Null is treated as empty, so null and "" count as equal.
        /// </summary>
        private Dictionary<string, object> chkProp(Dictionary<string, object> prop, string key, string value)
        {
            if (value == null) value = string.Empty;
            if (prop.ContainsKey(key))
            {
                if (prop[key].ToString() != value.ToString())
                    prop[key] = variousValue;
            }
            else
            {
                prop.Add(key, value);
            }
            return prop;
        }

        private void Option_KeyDown(object sender, KeyEventArgs e)
        {
            // True for no modifier, Shift, or Ctrl combined with another modifier; only a
            // Ctrl-only combination reaches the text box as normal typing.
            if (ModifierKeys != Keys.Control)
                TF_Key = true;
            else
                TF_Key = false;
        }

        /// <summary>
        /// Swallows the typed character and opens FrmOptionEditor at the text box's lower-right
        /// corner, converted to screen coordinates. On OK the chosen option replaces the text and
        /// the caret moves to its end.
        /// </summary>
        private void Option_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (TF_Key)
            {
                e.Handled = true;
                var bottomRight = new Point(tx_Option.Right, tx_Option.Bottom);
                var screenPoint = PointToScreen(bottomRight);

                var optionEditor = new FrmOptionEditor(this._partList, this.tx_Option.Text, screenPoint);
                optionEditor.ShowDialog();
                if (optionEditor.DialogResult == DialogResult.OK)
                {
                    this.tx_Option.Text = optionEditor._ValidOption;
                    this.tx_Option.SelectionStart = this.tx_Option.Text.Length;
                }
            }
            else
                e.Handled = false;
        }

        private void OK_Button_Click(object sender, EventArgs e)
        {
            string txOpt = this.tx_Option.Text;
            string txWid = this.tx_Width.Text;
            // The numeric mask drops the marker, so differing lengths count as "various" until the user edits the box.
            string txLen = this.lengthModified || this.modelList.Select(t => t.Length).Distinct().Count() < 2 ? this.tx_Lenght.Text : this.variousValue;
            object ckLen = this.ck_Length.EditValue;
            object ckCrp = this.ck_Crimp.EditValue;
            object ckNon = this.ck_NonCombine.EditValue;
            string txMat = this.tx_Material.Text;
            string txMet = this.tx_Methord.Text;
            // The XOR reports an error only when exactly one of material and method is empty; both
            // empty or both filled are accepted.
            if (string.IsNullOrEmpty(txMat) ^ string.IsNullOrEmpty(txMet))
            {
                if (string.IsNullOrEmpty(txMat))
                    XtraMessageBox.Show("테이프 재질을 입력하세요");
                if (string.IsNullOrEmpty(txMet))
                    XtraMessageBox.Show("테이핑 방법을 입력하세요");
            }
            else if (!this.IsValidWidth(txWid))
            {
                XtraMessageBox.Show("Size must be a number or a range such as 5~8.");
            }
            else
            {
                // Validation passed: every delete and re-create action for all selected
                // assignments is recorded inside one Transaction on the design's ActionManager,
                // and then the whole view is redrawn.
                var fromActions = this.reCreateMultiTubeAction(txOpt, txWid, txLen, ckLen, ckCrp, ckNon, txMat, txMet);
                var actionManager = this.m_design.ActionManager;
                using (Transaction.Create(this.m_design.ActionManager))
                {
                    foreach (AbstractAction action in fromActions)
                    {
                        actionManager.RecordAction(action);
                    }
                }
                this.m_design.Presentor.View.RenderAll(true);
            }
        }

        /// <summary>
        /// For each selected assignment this builds the actions that replace it, with the edited
        /// fields applied, and returns them in execution order. It also sets modelList to the new
        /// assignments.
        /// </summary>
        private List<AbstractAction> reCreateMultiTubeAction(string txOpt, string txWid, string txLen, object ckLen, object ckCrp, object ckNon, string txMat, string txMet)
        {
            List<AbstractAction> list = new List<AbstractAction>();
            IList<Segment> segments = this.m_design.Document.Topologies.GetItems<Segment>();
            ILayer annotationLayer = AppHelper.GetLayer(this.m_design, HarnessLayerType.Others);
            IRelationContainer relationContainer = this.m_design.RelationContainer;
            List<TubeAssignment> newModelList = new List<TubeAssignment>();
            IList<Tube> tubeTypes = HarnessAppSettings.PartDB.Parts<Tube>();
            foreach (TubeAssignment oldModel in this.modelList)
            {
                string zoneid = "";
                // Finds the segment whose Assignments hold this assignment's Id; the last match
                // wins, and zoneid stays empty if none matches.
                foreach (Segment segment in segments
                    .SelectMany(segment => 
                        segment.Assignments
                        .Where(assignment => oldModel.Id == assignment.Id), (segment, assignment1) => segment))
                    zoneid = segment.Id;

                string partId = oldModel.PartId;
                if (string.IsNullOrEmpty(partId))
                {
                    var tube = tubeTypes.FirstOrDefault(tube0 => tube0.Alias == oldModel.Alias);
                    partId = (tube != null) ? tube.Id : "";
                }
                IFigure oldFigure = annotationLayer.FindFigure(oldModel.Id);
                IFigure newFigure = oldFigure.Copy();
                // The copy keeps the old Id, so the relations, fixing and figure name all point to
                // the same identity that the deletion actions below remove.
                TubeAssignment m = new TubeAssignment(oldModel) { Id = oldModel.Id, PartId = partId };
                
                // Each field is overwritten only if its input is not the marker; check boxes are
                // applied only when not indeterminate (null).
                if (txOpt != this.variousValue) m.OptionExpression.Content = txOpt;
                if (txWid != this.variousValue)
                {
                    // "5~8" sets Minimum 5, Maximum 8 and Width 0. A plain "6" sets Width 6 and
                    // the full MinValue..MaxValue range, which chkSizProp reads as width-only.
                    // Empty input sets Width 0.
                    if (txWid.Contains("~"))
                    {
                        m.WidthRange.Minimum = Convert.ToDouble(txWid.Split('~')[0]);
                        m.WidthRange.Maximum = Convert.ToDouble(txWid.Split('~')[1]);
                        m.Width = 0;
                    }
                    else
                    {
                        m.Width = string.IsNullOrEmpty(txWid) ? 0 : Convert.ToDouble(txWid);
                        m.WidthRange.Minimum = double.MinValue;
                        m.WidthRange.Maximum = double.MaxValue;
                    }
                }
                if (txLen != this.variousValue) m.Length = string.IsNullOrEmpty(txLen) ? 0 : Convert.ToDouble(txLen);
                if (txMat != this.variousValue) m.TappingTypeCode = txMat;
                if (txMet != this.variousValue) m.TappingMethodCode = txMet;
                if (ckCrp != null) m.IsBeforeClampping = (bool)ckCrp;
                if (ckNon != null) m.NotCombine = (bool)ckNon;
                if (ckLen != null) m.notRoundDown = (bool)ckLen;
                newFigure.UniqueName = m.Id;

                newFigure.Category = -9973;

                string wid = m.Width.ToString();
                if (m.WidthRange.Minimum + m.WidthRange.Maximum > 0)
                {
                    wid = m.WidthRange.Minimum.ToString(System.Globalization.CultureInfo.InvariantCulture) + "~" + m.WidthRange.Maximum.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }

                // Six annotation parts in order: size, crimp flag, length, option, "-" plus the
                // taping type and method codes, and the non-combine flag. Only index 3 (the
                // option) gets its own text figure.
                List<string> lis = new List<string> {
                    wid,
                    m.IsBeforeClampping ? "%" : "x", 
                    m.Length.ToString(),
                    m.OptionExpression.Content,
                    m.TappingTypeCode == "" ? "" : "-" + m.TappingTypeCode + m.TappingMethodCode,
                    m.NotCombine ? "★" : ""
                };

                PartAdditionInfo paInfo = new PartAdditionInfo
                {
                    OwnerId = zoneid,
                    AssignmentItem = m,
                    AssignmentFigure = newFigure
                };

                // The deletion actions for the old assignment are queued ahead of every action
                // that re-creates it under the same Id.
                TubeDeletion tubeDeletion = new TubeDeletion(this.m_design, oldModel.Id);
                list.AddRange( tubeDeletion.ExecutionItems);

                // Creation order: assignment, its relation to the owning segment, its fixing on
                // that segment, then its figure on the Others layer.
                list.Add(new CreatePartAssignmentAction(this.m_design, m));
                string parentsID = paInfo.OwnerId;
                OneToOneRelation reation = new OneToOneRelation(m.Id) { ParentRelationId = parentsID };
                list.Add(new CreateOneToOneRelation(relationContainer, reation));
                int fixingidx = paInfo.AssignmentItem.Category;

                Segment tgSegment = this.m_design.Document.Topologies.FindItem<Segment>(parentsID);
                var assignInfo = new AssignmentInfo(m.Id, fixingidx);

                var action = new AddFixingOnTopologyAction(tgSegment, assignInfo);
                list.Add(action);

                var createFigure = new CreateFigureOnLayerAction(newFigure, annotationLayer, this.m_design.Presentor.SelectionService);
                list.Add(createFigure);
                this.m_design.Presentor.View.AddVisibleFigure(newFigure, 3);
                TextFigure[] annotation = new TextFigure[6];
                List<string> anTexts = new List<string>();
                StringBuilder expSb = new StringBuilder();

                // Empty parts are skipped. The option text is placed to the right of the tube
                // figure, centred on its top edge. The other parts are joined into one expression,
                // e.g. "6", "x", "120", "-TA" give "6x120-TA".
                for (int i = 0; i < lis.Count; i++)
                {
                    if (string.IsNullOrEmpty(lis[i]))
                    continue;

                    if (i == 3)
                    {
                        annotation[i] = AnnoTextCreator.Option(this.m_design, new PointD(0,0), lis[i]);
                        Vector2D po = new Vector2D(newFigure.FitBox.Right - annotation[i].FitBox.Left, newFigure.FitBox.Top - annotation[i].FitBox.CenterY);
                        annotation[i].Move(po);
                        this.AddTextConcernExecutionItems(list, paInfo.AssignmentItem.Id, annotation[i]);
                        anTexts.Add(annotation[i].UniqueName);
                    }
                    else
                    {
                        expSb.Append(lis[i]);
                    }                    
                }
                var exTxtFigure = AnnoTextCreator.Expression(this.m_design, new PointD(0, 0), expSb.ToString());

                // Moves the expression text so it is centred horizontally under the tube figure's
                // bottom edge.
                Vector2D vector = new Vector2D(newFigure.FitBox.CenterX - exTxtFigure.FitBox.CenterX, newFigure.FitBox.Bottom - exTxtFigure.FitBox.Top);
                exTxtFigure.Move(vector);
                this.AddTextConcernExecutionItems(list, paInfo.AssignmentItem.Id, exTxtFigure);
                anTexts.Add(exTxtFigure.UniqueName);
                // Both text figures are attached to the assignment's relation, so they are tied to
                // this assignment.
                reation.AddAnnotations(anTexts);
                newModelList.Add(m);
            }
            this.modelList = newModelList;
            return list;
        }

        /// <summary>
        /// Adds the actions for one annotation text: a relation making the text a child of the
        /// assignment id, and the text figure's creation on the Annotation layer. The figure is
        /// also added to the visible view at once.
        /// </summary>
        private void AddTextConcernExecutionItems(List<AbstractAction> actions, string parentsID, IFigure txtFigure)
        {
            OneToOneRelation relation = new OneToOneRelation(txtFigure.UniqueName) { ParentRelationId = parentsID };
            actions.Add(new CreateOneToOneRelation(this.m_design.RelationContainer, relation));
            ILayer annotationLayer = AppHelper.GetLayer(this.m_design, HarnessLayerType.Annotation);
            actions.Add(new CreateFigureOnLayerAction(txtFigure, annotationLayer, this.m_design.Presentor.SelectionService));
            this.m_design.Presentor.View.AddVisibleFigure(txtFigure, 5);
        }
        /// <summary>
        /// Empty input and the marker pass, since both mean "no width" or "unchanged". Otherwise
        /// every '~'-separated piece must parse as a double: "5~8" passes, while "5~" and "abc"
        /// fail.
        /// </summary>
        private bool IsValidWidth(string txWid)
        {
            if (string.IsNullOrEmpty(txWid) || txWid == this.variousValue)
                return true;
            string[] parts = txWid.Split('~');
            return parts.All(p => { double v; return double.TryParse(p, out v); });
        }
        /// <summary>
        /// Enter in any field wired to this handler submits the panel through the OK button.
        /// </summary>
        private void propertyForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode ==  Keys.Return)
            {
                this.OK_Button.PerformClick();
            }
        }
        /// <summary>
        /// Disposes the designer's component container, if any, before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires events: the option box gets its own key handlers, and every
        /// other editor submits on Enter. The method combo is preset with an empty entry plus fixed
        /// codes.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new  PanelControl();
            this.labelControl1 = new  LabelControl();
            this.lb_Name = new  LabelControl();
            this.labelControl6 = new  LabelControl();
            this.labelControl3 = new  LabelControl();
            this.tx_Option = new TextEdit();
            this.tx_Width = new ComboBoxEdit();
            this.ck_Length = new CheckEdit();
            this.ck_Crimp = new CheckEdit();
            this.ck_NonCombine = new CheckEdit();
            this.tx_Lenght = new TextEdit();
            this.groupControl1 = new GroupControl();
            this.labelControl4 = new  LabelControl();
            this.labelControl2 = new  LabelControl();
            this.tx_Methord = new ComboBoxEdit();
            this.tx_Material = new ComboBoxEdit();
            this.labelControl5 = new  LabelControl();
            this.OK_Button = new SimpleButton();
            this.panelControl1.BeginInit();
            this.panelControl1.SuspendLayout();
            this.tx_Option.Properties.BeginInit();
            this.tx_Width.Properties.BeginInit();
            this.ck_Length.Properties.BeginInit();
            this.ck_Crimp.Properties.BeginInit();
            this.ck_NonCombine.Properties.BeginInit();
            this.tx_Lenght.Properties.BeginInit();
            this.groupControl1.BeginInit();
            this.groupControl1.SuspendLayout();
            this.tx_Methord.Properties.BeginInit();
            this.tx_Material.Properties.BeginInit();
            base.SuspendLayout();
            this.panelControl1.Appearance.BackColor = Color.LightGray;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.lb_Name);
            this.panelControl1.Controls.Add(labelControl6);
            this.panelControl1.Dock = DockStyle.Top;
            this.panelControl1.Location = new Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(300, 0x35);
            this.panelControl1.TabIndex = 2;
            this.labelControl1.Appearance.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.labelControl1.Location = new Point(3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(0x1f, 0x10);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Tube";
            this.lb_Name.Appearance.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lb_Name.Location = new Point(0x60, 0x19);
            this.lb_Name.Name = "lb_Name";
            this.lb_Name.Size = new Size(0x42, 0x10);
            this.lb_Name.TabIndex = 11;
            this.lb_Name.Text = "Tube Name";
            this.labelControl6.Location = new Point(7, 0x19);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new Size(0x40, 14);
            this.labelControl6.TabIndex = 11;
            this.labelControl6.Text = "Tube Name";
            this.labelControl3.Location = new Point(7, 0x3e);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new Size(0x25, 14);
            this.labelControl3.TabIndex = 11;
            this.labelControl3.Text = "Option";
            this.tx_Option.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.tx_Option.Location = new Point(0x60, 0x3b);
            this.tx_Option.Name = "tx_Option";
            this.tx_Option.Size = new Size(0xc5, 20);
            this.tx_Option.TabIndex = 1;
            this.tx_Option.KeyDown += new KeyEventHandler(this.Option_KeyDown);
            this.tx_Option.KeyPress += new KeyPressEventHandler(this.Option_KeyPress);
            this.tx_Width.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.tx_Width.Location = new Point(0x60, 0x55);
            this.tx_Width.Name = "tx_Width";
            this.tx_Width.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tx_Width.Size = new Size(0xc5, 20);
            this.tx_Width.TabIndex = 2;
            this.tx_Width.KeyDown += new KeyEventHandler(this.propertyForm_KeyDown);
            this.ck_Length.Location = new Point(7, 0x6f);
            this.ck_Length.Name = "ck_Length";
            this.ck_Length.Properties.Caption = "Length";
            this.ck_Length.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ck_Length.Size = new Size(0x6a, 0x13);
            this.ck_Length.TabIndex = 0;
            this.ck_Length.TabStop = false;
            this.ck_Length.KeyDown += new KeyEventHandler(this.propertyForm_KeyDown);
            this.ck_Crimp.Location = new Point(7, 0x8a);
            this.ck_Crimp.Name = "ck_Crimp";
            this.ck_Crimp.Properties.Caption = "Crimp";
            this.ck_Crimp.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ck_Crimp.Size = new Size(0x6a, 0x13);
            this.ck_Crimp.TabIndex = 0;
            this.ck_Crimp.TabStop = false;
            this.ck_Crimp.KeyDown += new KeyEventHandler(this.propertyForm_KeyDown);
            this.ck_NonCombine.Location = new Point(7, 0xa3);
            this.ck_NonCombine.Name = "ck_NonCombine";
            this.ck_NonCombine.Properties.Caption = "Non-Combine";
            this.ck_NonCombine.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ck_NonCombine.Size = new Size(0x6a, 0x13);
            this.ck_NonCombine.TabIndex = 0;
            this.ck_NonCombine.TabStop = false;
            this.ck_NonCombine.KeyDown += new KeyEventHandler(this.propertyForm_KeyDown);
            this.tx_Lenght.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.tx_Lenght.Location = new Point(0x77, 0x6f);
            this.tx_Lenght.Name = "tx_Lenght";
            this.tx_Lenght.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.tx_Lenght.Size = new Size(0xae, 20);
            this.tx_Lenght.TabIndex = 3;
            this.tx_Lenght.KeyDown += new KeyEventHandler(this.propertyForm_KeyDown);
            this.groupControl1.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.groupControl1.Controls.Add(this.labelControl4);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.tx_Methord);
            this.groupControl1.Controls.Add(this.tx_Material);
            this.groupControl1.Location = new Point(7, 0xbc);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new Size(0x11e, 0x59);
            this.groupControl1.TabIndex = 15;
            this.groupControl1.Text = "Taping";
            this.labelControl4.Location = new Point(5, 0x3e);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new Size(0x2e, 14);
            this.labelControl4.TabIndex = 2;
            this.labelControl4.Text = "Methord";
            this.labelControl2.Location = new Point(5, 0x24);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(0x29, 14);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Material";
            this.tx_Methord.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.tx_Methord.Location = new Point(0x52, 0x3b);
            this.tx_Methord.Name = "tx_Methord";
            this.tx_Methord.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tx_Methord.Properties.Items.AddRange(new object[] {"", "A", "B", "C", "M"});
            this.tx_Methord.Size = new Size(199, 20);
            this.tx_Methord.TabIndex = 5;
            this.tx_Methord.KeyDown += new KeyEventHandler(this.propertyForm_KeyDown);
            this.tx_Material.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.tx_Material.Location = new Point(0x52, 0x21);
            this.tx_Material.Name = "tx_Material";
            this.tx_Material.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tx_Material.Size = new Size(199, 20);
            this.tx_Material.TabIndex = 4;
            this.tx_Material.KeyDown += new KeyEventHandler(this.propertyForm_KeyDown);
            this.labelControl5.Location = new Point(7, 0x58);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new Size(0x15, 14);
            this.labelControl5.TabIndex = 11;
            this.labelControl5.Text = "Size";
            this.OK_Button.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.OK_Button.Location = new Point(7, 0x120);
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.Size = new Size(0x11e, 0x1b);
            this.OK_Button.TabIndex = 6;
            this.OK_Button.Text = "OK";
            this.OK_Button.Click += new EventHandler(this.OK_Button_Click);
            base.AutoScaleDimensions = new SizeF(7f, 14f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.BorderStyle = BorderStyle.FixedSingle;
            base.Controls.Add(this.OK_Button);
            base.Controls.Add(this.groupControl1);
            base.Controls.Add(this.ck_NonCombine);
            base.Controls.Add(this.ck_Crimp);
            base.Controls.Add(this.ck_Length);
            base.Controls.Add(this.labelControl5);
            base.Controls.Add(this.labelControl3);
            base.Controls.Add(this.tx_Lenght);
            base.Controls.Add(this.tx_Option);
            base.Controls.Add(this.panelControl1);
            base.Controls.Add(this.tx_Width);
            base.Name = "EditControl_Tube";
            base.Size = new Size(300, 0x247);
            base.KeyDown += new KeyEventHandler(this.propertyForm_KeyDown);
            this.panelControl1.EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.tx_Option.Properties.EndInit();
            this.tx_Width.Properties.EndInit();
            this.ck_Length.Properties.EndInit();
            this.ck_Crimp.Properties.EndInit();
            this.ck_NonCombine.Properties.EndInit();
            this.tx_Lenght.Properties.EndInit();
            this.groupControl1.EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.tx_Methord.Properties.EndInit();
            this.tx_Material.Properties.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
