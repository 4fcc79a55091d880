/*
 * Provides a property panel for editing one or more clip assignments of a harness design at once,
 * and applies the edits by deleting each clip and adding it back. The constructor resolves the
 * given ids to clip assignments. It fills the four fields with their shared values, or with the
 * variousValue marker where the clips differ. It also loads the internal-number picker grid from
 * the part map. On OK, reCreateMultiClipAction builds delete-then-add actions for every clip,
 * records them in one undo transaction, and redraws the view. Enter in any field acts as OK.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Core;
using Lemonade.Mathmatics;
using MongoRepository;
using Newtonsoft.Json;
using WiringSystem.Model;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.CompositeAction.DeleteAction;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Library_UI_UserControl;
using WiringSystem.Presentor.Management;

#endregion

namespace WiringSystem.Presentor.Gui {
	public class EditControl_Clip : UserControl {
		private readonly IHarnessDesign m_design;
	    /// <summary>
	    /// Clips being edited. After each OK it is replaced with the rebuilt copies, so a second OK
	    /// works on the current items.
	    /// </summary>
	    private List<ClipAssignment> modelList;
		private readonly IList<PartList> _partList;
		private Dictionary<string, EtcPart> _etcMap;
		/// <summary>
		/// Set on every KeyDown in the option box and read by the KeyPress that follows. It is
		/// false only when Control is the sole modifier.
		/// </summary>
		private bool TF_Key;

		private PanelControl panelControl1;
		private LabelControl labelControl1;
		private LabelControl labelControl3;
		private TextEdit tx_SectionCode;
		private LabelControl labelControl2;
		private TextEdit tx_ClipCode;
		private LabelControl labelControl4;
		private LabelControl labelControl5;
		private SimpleButton OK_Button;
		private TextEdit tx_Option;
		private PopupContainerEdit tx_InternalNumber;
		private PopupContainerControl popUpETC;
		private DevExpress.XtraGrid.GridControl gridETCControl;
		private GridView gridETCView;

	    /// <summary>
	    /// Marker shown in a field when the selected clips disagree on it. Any field still holding
	    /// it on OK is left unchanged on each clip.
	    /// </summary>
	    private string variousValue = "*다양함*";
	    private ArrayList etcList = new ArrayList();

		private System.ComponentModel.IContainer components = null;


		public EditControl_Clip(IHarnessDesign design, List<string> figList, Dictionary<string, EtcPart> etcMap) {
			// Must run first: initForm and InitPopup write to controls created here.
			InitializeComponent();
			m_design = design;

		    modelList = getModel(figList);
			_etcMap = etcMap;
			initForm();
			InitPopup();

            //Custom Part List
            MongoRepository<Revision> revisions = new MongoRepository<Revision>(HarnessAppSettings.ProjectAddress);
            string _id = m_design.ParentRevisionId;
		    // Part list of the parent revision, read from the project repository. It is only
		    // passed to the option editor dialog.
		    _partList = revisions.GetById(_id).PartList;
		}


        //fig to model
        private List<ClipAssignment> getModel(List<string> figList) {
            List<ClipAssignment> resultList = new List<ClipAssignment>();
            foreach( var guid in figList) {
                // Ids with no clip assignment are skipped, so the list can be shorter than
                // figList.
                ClipAssignment obj = m_design.Document.PartAssignments.FindItem<ClipAssignment>(guid);
                if (obj != null) resultList.Add(obj);
            }
            return resultList;
        }

        /// <summary>
        /// modelList must hold at least one clip, or the dictionary lookups below throw
        /// KeyNotFoundException because no key was ever added.
        /// </summary>
        private void initForm() {
            bool ckSec = true;

            Dictionary<string, object> tempProp = new Dictionary<string, object>();

		    foreach (ClipAssignment obj in modelList) {
		        tempProp = chkProp(tempProp, "txOpt", obj.OptionExpression.Content);
		        tempProp = chkProp(tempProp, "txInt", obj.PartNumber);
		        tempProp = chkProp(tempProp, "txSec", obj.Section);
		        tempProp = chkProp(tempProp, "txClp", obj.ClipCode);

		        // One clip with no section disables the section box. OK then sends the marker, so
		        // no clip's section is changed.
		        if (string.IsNullOrEmpty(obj.Section)) ckSec = false;
		    }

		    tx_Option.Text = tempProp["txOpt"].ToString();
            tx_InternalNumber.Text = tempProp["txInt"].ToString();
            tx_SectionCode.Text = tempProp["txSec"].ToString();
            tx_SectionCode.Enabled = ckSec;
            tx_ClipCode.Text = tempProp["txClp"].ToString();
		}

        /// <summary>
        /// Merges one clip's value into the summary. The first value is stored, with null as an
        /// empty string. A later value whose string form differs turns the entry into the marker
        /// for good. For example, part numbers "A1", "A1", "B2" give "A1", then "A1", then the
        /// marker.
        /// </summary>
        private Dictionary<string, object> chkProp(Dictionary<string, object> prop , string key, object value) {
            if (prop.ContainsKey(key)) {
                if (prop[key].ToString() != Convert.ToString(value))
                    prop[key] = variousValue;
            } else {
                prop.Add(key, value ?? "");
            }
            return prop;
        }

        private void InitPopup() {
			// Shown in the find box while the rows are built, and cleared when loading ends.
			gridETCView.FindFilterText = "Library Loading...";

            etcList = new ArrayList();
			foreach (EtcPart obj in _etcMap.Values) {
                etcList.Add(new ETCGridMaster(obj.Id, obj.InternalNumber, obj.ManufacturerNumber,
					obj.OEMNumber, obj.TypeIdentity, obj.Description, obj.MaterialType, obj.Unit));
			}
			gridETCControl.DataSource = etcList;

			// These names must match ETCGridMaster's properties. Only InternalNumber and
			// Description stay visible, and both are read-only.
			gridETCView.Columns["Id"].Visible = false;
			gridETCView.Columns["InternalNumber"].OptionsColumn.ReadOnly = true;
			gridETCView.Columns["ManufacturerNumber"].Visible = false;
			gridETCView.Columns["OEMNumber"].Visible = false;
			gridETCView.Columns["Type"].Visible = false;
			gridETCView.Columns["Description"].OptionsColumn.ReadOnly = true;
			gridETCView.Columns["MaterialType"].Visible = false;
			gridETCView.Columns["Unit"].Visible = false;
			gridETCView.BestFitColumns();

			gridETCView.FindFilterText = "";
		}

        private void gridETCView_KeyDown(object sender, KeyEventArgs e) {
            if( e.KeyCode == Keys.Return) {
                var _colview = (ColumnView)gridETCControl.FocusedView;
                // Enter copies the focused row's internal number into the editor and closes the
                // popup.
                var itemInfo = _colview.GetFocusedRow() as ETCGridMaster;
                if (itemInfo == null) return;
			    tx_InternalNumber.Text = itemInfo.InternalNumber;
				tx_InternalNumber.ClosePopup();
            }
        }

        private void gridETCView_MouseDown(object sender, MouseEventArgs e) {
            // Only a click that hits a row picks a part. Clicks on headers or the find panel fall
            // through.
            GridHitInfo hi = gridETCView.CalcHitInfo(e.X, e.Y);
            if (hi.InRow == false) return;

            ETCGridMaster itemInfo = gridETCView.GetRow(hi.RowHandle) as ETCGridMaster;
            if (itemInfo == null) return;
            tx_InternalNumber.Text = itemInfo.InternalNumber;
			tx_InternalNumber.ClosePopup();
        }

        private void tx_InternalNumber_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
			string internalNumber = tx_InternalNumber.Text;
			// Opens the popup already filtered by whatever is typed in the editor.
			gridETCView.FindFilterText = internalNumber;
		}

    

        private void Option_KeyDown(object sender, KeyEventArgs e) {
            // Any key other than a Control-only combination routes the next character to the
            // option editor dialog instead of the text box.
            TF_Key = (ModifierKeys == Keys.Control) ? false : true;
        }

        private void Option_KeyPress(object sender, KeyPressEventArgs e) {
            if (TF_Key) {
                // The typed character is swallowed. Free text never reaches tx_Option; only the
                // dialog's validated option is written.
                e.Handled = true;

                // Bottom-right corner of tx_Option, turned into screen coordinates so the dialog
                // opens just below the box.
                Point point = new Point(tx_Option.Right, tx_Option.Bottom);
                Point screenPoint = this.PointToScreen(point);
                var frmOptionEditor = new FrmOptionEditor(_partList, tx_Option.Text, screenPoint);
                frmOptionEditor.ShowDialog();

                if (frmOptionEditor.DialogResult == DialogResult.OK) {
                    tx_Option.Text = frmOptionEditor._ValidOption;
                    tx_Option.SelectionStart = tx_Option.Text.Length;
                }
            }
            else e.Handled = false;
        }

        private void OK_Button_Click(object sender, EventArgs e) {
            string txOpt = tx_Option.Text;
            string txInt = tx_InternalNumber.Text;
            string txSec = tx_SectionCode.Text;
            string txClp = tx_ClipCode.Text;

            if (string.IsNullOrEmpty(txInt)) {
                XtraMessageBox.Show("Internal Number를 입력하세요");
                return;
            }
            if (tx_SectionCode.Enabled && string.IsNullOrEmpty(txSec)) {
                XtraMessageBox.Show("Section Code를 입력하세요");
                return;
            }
            // A disabled section box means the sections differ or some are empty, so the marker
            // keeps every clip's section as it is.
            if (!tx_SectionCode.Enabled) txSec = variousValue;

            List<AbstractAction> actionList = reCreateMultiClipAction(txOpt, txInt, txSec, txClp);

            ActionManager manager = m_design.ActionManager;
            // All delete and add actions are recorded inside one transaction, so a single undo
            // reverts the whole multi-clip edit.
            using (Transaction.Create(m_design.ActionManager)) {
                foreach (var action in actionList) {
                    manager.RecordAction(action);
                }
            }
            m_design.Presentor.View.RenderAll(true);
        }

        //Multi - clip
		private List<AbstractAction> reCreateMultiClipAction(string txOpt, string txInt, string txSec, string txClp) {
            List<AbstractAction> actionItems = new List<AbstractAction>();

		    IList<Node> nodes = m_design.Document.Topologies.GetItems<Node>();
            ILayer nodeLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Node);
            ILayer otherLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            IRelationContainer relation = m_design.RelationContainer;

		    double rotation = 0.0;
            List<ClipAssignment> list = new List<ClipAssignment>();

            foreach (ClipAssignment model in modelList) {
                string ownerNodeID = "";

                //find nodeID
                foreach (Node node in nodes) {
                    foreach (AssignmentInfo info in node.Assignments) {
                        if (info.Id.Equals(model.Id)) {
                            ownerNodeID = node.Id;
                            break;
                        }
                    }
                }

                //find IFigure
                IFigure fig = otherLayer.FindFigure(model.Id);
                // The old figure's rotation is carried over to the new one.
                rotation = fig.RotationAngle;

                //Data Reconstruction

                ClipAssignment newModel = new ClipAssignment(model) {Id = model.Id};
                if (txOpt != variousValue) newModel.OptionExpression.Content = txOpt;
                if (txInt != variousValue) newModel.PartNumber = txInt;
                if (txSec != variousValue) newModel.Section = txSec;
                if (txClp != variousValue) newModel.ClipCode = txClp;

                // The figure is rebuilt from the stored symbol: the RazorType names a symbol
                // manager, whose SymbolId selects a symbol whose JSON holds the default figures.
                // TypeNameHandling.Objects restores the concrete figure types.
                var bsymbolmanager = HarnessAppSettings.HarnessSymbolManagerDB.Find<HarnessDesignSymbolManager>(ch => ch.Name.Equals(newModel.RazorType));
                var symbol = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(ch => ch.Id.Equals(bsymbolmanager.SymbolId));
                var container = JsonConvert.DeserializeObject<IFigureContainer>(symbol.Content, new JsonSerializerSettings() { TypeNameHandling = TypeNameHandling.Objects });
                var cn = new CompoundFigure(new List<IFigure>(container.DefaultFigures));
                cn.UniqueName = newModel.Id;           //set id
                cn.Category = (int)HarnessCategory.ClipPart;
                var newmodelFigure = cn;

				var paInfo = new PartAdditionInfo {
                    OwnerId = ownerNodeID,
                    AssignmentItem = newModel,
                    AssignmentFigure = newmodelFigure,
                };

                //REMOVE
                ClipDeletion deletion = new ClipDeletion(m_design, model.Id);
                actionItems.AddRange(deletion.ExecutionItems);


                //Append

                PointD centerpoint = GetClipCenterPoint(paInfo.AssignmentFigure);
                PointD placementPoint = GetPlacementPoint(m_design, paInfo);

			    // Shifts the clip's center onto the owner's center. For example, center (10,5) and
			    // placement (40,25) give a move of (30,20).
			    Vector2D vector2D = new Vector2D(placementPoint.X - centerpoint.X, placementPoint.Y - centerpoint.Y);
                paInfo.AssignmentFigure.Move(vector2D);

                PointD placementpoint = new PointD(placementPoint);
                FixPointFigureMover mover = new FixPointFigureMover(paInfo.AssignmentFigure, placementPoint, placementpoint);
                // Scales by 3 and then rotates, both about the placement point, so the clip stays
                // centered on the node.
                IFigure transformedfig = paInfo.AssignmentFigure.ScaleAt(3, placementpoint);
                IFigure rotatedFig = transformedfig.RotateAt(rotation, placementPoint);

                paInfo.AssignmentFigure = rotatedFig;
                // The mover was built with the unscaled figure, so it is pointed at the final
                // rotated one.
                mover.Figure = rotatedFig;


                //CLIP 추가
                IFigure ownerfig = nodeLayer.FindFigure(ownerNodeID);
                PartAdditionOnClip<Node> partAdd = new PartAdditionOnClip<Node>(m_design, paInfo, ownerfig, rotation, default(PointD));
                actionItems.AddRange(partAdd.ExecutionItems);


                list.Add(newModel);
            }
            // Holds the rebuilt models even though the actions have not yet been recorded.
            modelList = list;

            return actionItems;
        }


	    /// <summary>
	    /// For a compound figure, the center of its first circle is used. Otherwise, or when it has
	    /// no circles, the bounding-box center is used.
	    /// </summary>
	    private static PointD GetClipCenterPoint(IFigure clipFigure) {
	        CompoundFigure compoundFigure = clipFigure as CompoundFigure;
	        if (compoundFigure == null)
	            return new PointD(clipFigure.FitBox.CenterX, clipFigure.FitBox.CenterY);

	        foreach (ICircle circle in compoundFigure.Figures.OfType<ICircle>()) {
	            return new PointD(circle.CenterX, circle.CenterY);
	        }

	        return new PointD(clipFigure.FitBox.CenterX, clipFigure.FitBox.CenterY);
	    }


        private static PointD GetPlacementPoint(IHarnessDesign design, PartAdditionInfo pai) {
			ILayer nodeLayer = AppHelper.GetLayer(design, HarnessLayerType.Node);
			IFigure ownerfig = nodeLayer.FindFigure(pai.OwnerId);

			//Owner가 NodeSymbol 혹은 Branch 이기 때문에
			ICircle circle = ownerfig as ICircle;
			// A circular owner gives its exact center. Any other owner gives its bounding-box
			// center.
			return circle != null ? new PointD(circle.CenterX, circle.CenterY) : new PointD(ownerfig.FitBox.CenterX, ownerfig.FitBox.CenterY);
		}

        //EnterKeyMove
        private void propertyForm_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                // Wired to the text boxes and the control itself, so Enter in any field submits
                // the form.
                OK_Button.PerformClick();
            }
        }

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout, makes popUpETC the drop-down of tx_InternalNumber, limits the section
		/// to one upper-case character, and wires the key, mouse and click handlers used above.
		/// </summary>
		private void InitializeComponent() {
			this.panelControl1 = new PanelControl();
			this.labelControl1 = new LabelControl();
			this.labelControl3 = new LabelControl();
			this.tx_SectionCode = new TextEdit();
			this.labelControl2 = new LabelControl();
			this.tx_ClipCode = new TextEdit();
			this.labelControl4 = new LabelControl();
			this.labelControl5 = new LabelControl();
			this.OK_Button = new SimpleButton();
			this.tx_Option = new TextEdit();
			this.tx_InternalNumber = new PopupContainerEdit();
			this.popUpETC = new PopupContainerControl();
			this.gridETCControl = new DevExpress.XtraGrid.GridControl();
			this.gridETCView = new GridView();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tx_SectionCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tx_ClipCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tx_Option.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tx_InternalNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popUpETC)).BeginInit();
			this.popUpETC.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridETCControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridETCView)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.Appearance.BackColor = Color.LightGray;
			this.panelControl1.Appearance.Options.UseBackColor = true;
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.labelControl1);
			this.panelControl1.Dock = DockStyle.Top;
			this.panelControl1.Location = new Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new Size(300, 27);
			this.panelControl1.TabIndex = 2;
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.labelControl1.Location = new Point(3, 3);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new Size(105, 16);
			this.labelControl1.TabIndex = 1;
			this.labelControl1.Text = "Clip / BandCable";
			// 
			// labelControl3
			// 
			this.labelControl3.Location = new Point(7, 62);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new Size(89, 14);
			this.labelControl3.TabIndex = 13;
			this.labelControl3.Text = "Internal Number";
			// 
			// tx_SectionCode
			// 
			this.tx_SectionCode.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.tx_SectionCode.Location = new Point(107, 85);
			this.tx_SectionCode.Name = "tx_SectionCode";
			this.tx_SectionCode.Properties.CharacterCasing = CharacterCasing.Upper;
			this.tx_SectionCode.Properties.MaxLength = 1;
			this.tx_SectionCode.Size = new Size(186, 20);
			this.tx_SectionCode.TabIndex = 3;
			this.tx_SectionCode.KeyDown += new KeyEventHandler(this.propertyForm_KeyDown);
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new Point(7, 88);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new Size(41, 14);
			this.labelControl2.TabIndex = 13;
			this.labelControl2.Text = "Section";
			// 
			// tx_ClipCode
			// 
			this.tx_ClipCode.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.tx_ClipCode.Location = new Point(107, 111);
			this.tx_ClipCode.Name = "tx_ClipCode";
			this.tx_ClipCode.Properties.CharacterCasing = CharacterCasing.Upper;
			this.tx_ClipCode.Size = new Size(186, 20);
			this.tx_ClipCode.TabIndex = 4;
			this.tx_ClipCode.KeyDown += new KeyEventHandler(this.propertyForm_KeyDown);
			// 
			// labelControl4
			// 
			this.labelControl4.Location = new Point(7, 114);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new Size(50, 14);
			this.labelControl4.TabIndex = 13;
			this.labelControl4.Text = "Clip Code";
			// 
			// labelControl5
			// 
			this.labelControl5.Location = new Point(7, 36);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new Size(37, 14);
			this.labelControl5.TabIndex = 13;
			this.labelControl5.Text = "Option";
			// 
			// OK_Button
			// 
			this.OK_Button.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.OK_Button.Location = new Point(7, 143);
			this.OK_Button.Name = "OK_Button";
			this.OK_Button.Size = new Size(286, 27);
			this.OK_Button.TabIndex = 5;
			this.OK_Button.Text = "OK";
			this.OK_Button.Click += new EventHandler(this.OK_Button_Click);
			// 
			// tx_Option
			// 
			this.tx_Option.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.tx_Option.Location = new Point(107, 33);
			this.tx_Option.Name = "tx_Option";
			this.tx_Option.Properties.CharacterCasing = CharacterCasing.Upper;
			this.tx_Option.Size = new Size(186, 20);
			this.tx_Option.TabIndex = 1;
			this.tx_Option.KeyDown += new KeyEventHandler(this.Option_KeyDown);
			this.tx_Option.KeyPress += new KeyPressEventHandler(this.Option_KeyPress);
			// 
			// tx_InternalNumber
			// 
			this.tx_InternalNumber.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.tx_InternalNumber.Location = new Point(107, 59);
			this.tx_InternalNumber.Name = "tx_InternalNumber";
			this.tx_InternalNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.tx_InternalNumber.Properties.CharacterCasing = CharacterCasing.Upper;
			this.tx_InternalNumber.Properties.PopupControl = this.popUpETC;
			this.tx_InternalNumber.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.tx_InternalNumber.Size = new Size(186, 20);
			this.tx_InternalNumber.TabIndex = 2;
			this.tx_InternalNumber.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tx_InternalNumber_ButtonClick);
			this.tx_InternalNumber.KeyDown += new KeyEventHandler(this.propertyForm_KeyDown);
			// 
			// popUpETC
			// 
			this.popUpETC.Controls.Add(this.gridETCControl);
			this.popUpETC.Location = new Point(7, 176);
			this.popUpETC.Name = "popUpETC";
			this.popUpETC.Size = new Size(286, 184);
			this.popUpETC.TabIndex = 82;
			// 
			// gridETCControl
			// 
			this.gridETCControl.Dock = DockStyle.Fill;
			this.gridETCControl.Location = new Point(0, 0);
			this.gridETCControl.MainView = this.gridETCView;
			this.gridETCControl.Name = "gridETCControl";
			this.gridETCControl.Size = new Size(286, 184);
			this.gridETCControl.TabIndex = 7;
			this.gridETCControl.ViewCollection.AddRange(new BaseView[] {
				this.gridETCView});
			// 
			// gridETCView
			// 
			this.gridETCView.AppearancePrint.FilterPanel.BackColor = Color.White;
			this.gridETCView.AppearancePrint.FilterPanel.BackColor2 = Color.White;
			this.gridETCView.AppearancePrint.FilterPanel.Options.UseBackColor = true;
			this.gridETCView.GridControl = this.gridETCControl;
			this.gridETCView.Name = "gridETCView";
			this.gridETCView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
			this.gridETCView.OptionsFind.AlwaysVisible = true;
			this.gridETCView.OptionsFind.FindDelay = 100;
			this.gridETCView.OptionsFind.ShowClearButton = false;
			this.gridETCView.OptionsFind.ShowCloseButton = false;
			this.gridETCView.OptionsFind.ShowFindButton = false;
			this.gridETCView.OptionsSelection.MultiSelect = true;
			this.gridETCView.OptionsView.ShowGroupPanel = false;
			this.gridETCView.KeyDown += new KeyEventHandler(this.gridETCView_KeyDown);
			this.gridETCView.MouseDown += new MouseEventHandler(this.gridETCView_MouseDown);
			// 
			// EditControl_Clip
			// 
			this.AutoScaleDimensions = new SizeF(7F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BorderStyle = BorderStyle.FixedSingle;
			this.Controls.Add(this.popUpETC);
			this.Controls.Add(this.OK_Button);
			this.Controls.Add(this.labelControl5);
			this.Controls.Add(this.labelControl4);
			this.Controls.Add(this.labelControl2);
			this.Controls.Add(this.labelControl3);
			this.Controls.Add(this.tx_ClipCode);
			this.Controls.Add(this.tx_SectionCode);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.tx_Option);
			this.Controls.Add(this.tx_InternalNumber);
			this.Name = "EditControl_Clip";
			this.Size = new Size(300, 583);
			this.KeyDown += new KeyEventHandler(this.propertyForm_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tx_SectionCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tx_ClipCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tx_Option.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tx_InternalNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popUpETC)).EndInit();
			this.popUpETC.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridETCControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridETCView)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
