/*
 * A dialog that gathers a main circuit, a set of branch wires and an option expression for a joint
 * in the active design, then hands them to a drawing tool. The constructor reads the design's wire
 * map and lists every wire. It then either pre-fills the branch list with splice wires linked to
 * the given circuit or derives a main circuit from that circuit's connectors. Changing the main
 * circuit rebuilds both lists, and double-clicks or the move button shift single names between
 * them. OK turns the branch names and main circuit into joint path info and sets JointTool or
 * SpliceJointTool as the presenter's controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.CreationTool;
// using CircuitDesignPackage.Drawings.Element; (no file declares this namespace)
using CircuitDesignPresentor.Gui;
// using Lemonade.Geometry; (no file declares this namespace)
// using ZenbeNex.Selection; (no file declares this namespace)
namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public class FrmAddJoint : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Host application; every wire lookup and the tool installation go through its
        /// ActiveDesign.
        /// </summary>
        private IApp _app;
        /// <summary>
        /// Main circuit name chosen from connectors in InitCenterStripJoint, and overwritten from
        /// the combo text whenever it changes.
        /// </summary>
        private string _mCircuitName = string.Empty;
        /// <summary>
        /// Circuit passed in by the caller; it drives both the splice-joint lookup and the
        /// center-strip match.
        /// </summary>
        private string _bCircuitName ;
        private bool _optionChk = true;
        /// <summary>
        /// Wire map read once at construction and used by InitSpliceJoint; other methods fetch a
        /// fresh map instead.
        /// </summary>
        private Dictionary<string, CircuitDesignPackage.Report.MFGWireData> _wMap;
        /// <summary>
        /// InitializeComponent must run before InitWires, because the list and combo controls are
        /// created there. The center-strip path runs only when the splice check fails.
        /// </summary>
        public FrmAddJoint(IApp app,string bCircuitName)
        {
            _app = app;
            _bCircuitName = bCircuitName;
            _wMap = MFGHelper.GetWireMap(_app.ActiveDesign);
            InitializeComponent();
            InitWires();
            bool isSpliceJoint = InitSpliceJoint();
           
            if (isSpliceJoint)
            {
                this.Text += " (Splice Joint)";
            }
            else
            {
                InitCenterStripJoint();
                if (!string.IsNullOrEmpty(_bCircuitName))
                    this.Text += " (Center Strip)";
            }
        }
        /// <summary>
        /// Fills the wire list and the main-circuit combo with every wire-map key, clearing both
        /// first so they hold no duplicates.
        /// </summary>
        private void InitWires()
        {
            var wMap = MFGHelper.GetWireMap(_app.ActiveDesign);
            this.listBoxControl_wireList.Items.Clear();
            this.comboBoxEdit_maincircuit.Properties.Items.Clear();
            foreach (var w in wMap)
            {
                this.listBoxControl_wireList.Items.Add(
                    w.Key
                    );
                this.comboBoxEdit_maincircuit.Properties.Items.Add(
                 w.Key
                 );
            }
            
        }
        /// <summary>
        /// Returns true only when linked wires exist and the helper confirms they form a splice
        /// joint. In that case some of them are pre-loaded as branches.
        /// </summary>
        private bool InitSpliceJoint()
        {
            List<string> spliceWires = MFGJointHelper.GetLinkedJointWire_WireList(_app.ActiveDesign, _bCircuitName);
            if (spliceWires.Count == 0)
                return false;
            else if (!MFGJointHelper.isSplicejoint(_app.ActiveDesign, spliceWires))
                return false;
            else
            {
                   
                foreach (var w in spliceWires)
                {
                    // Only wires with no length, or a length containing "(", go to the branch
                    // list; wires with a plain length stay out.
                    if (string.IsNullOrEmpty(_wMap[w].Len)||_wMap[w].Len.Contains("("))
                        this.listBoxControl_branchwireList.Items.Add(w);
                }

                return true;
            }
        }
        /// <summary>
        /// For each wire whose WIRE equals the given circuit, its connector names are checked
        /// against wire-map keys to find a main circuit.
        /// </summary>
        private void InitCenterStripJoint()
        {
            List<string> mMap = new List<string>();
            Dictionary<string,CircuitDesignPackage.Report.MFGWireData> wMap = MFGHelper.GetWireMap(_app.ActiveDesign);
            foreach (var w in wMap)
            {
                if (w.Value.WIRE.Equals(_bCircuitName))
                {
                    string from = w.Value.FROM_CONNECTOR;
                    string to = w.Value.TO_CONNECTOR;
                    // Strips a suffix of at most one character after the last underscore. For
                    // example, "C12_A" has length 5 and its underscore at index 3; 5-3=2<3 gives
                    // "C12". "C12_AB" gives 6-3=3 and is kept.
                    if (from.Contains('_') && from.Length - from.LastIndexOf('_') < 3)
                        from = from.Remove(from.LastIndexOf('_'));
                    if (to.Contains('_') && to.Length - to.LastIndexOf('_') < 3)
                        to = to.Remove(to.LastIndexOf('_'));

                    // FROM takes precedence over TO, and a later matching wire overwrites an
                    // earlier choice.
                    if (wMap.ContainsKey(from))
                        _mCircuitName = from;
                    else if (wMap.ContainsKey(to))
                        _mCircuitName = to;

                    if (!string.IsNullOrEmpty(_mCircuitName))
                        this.comboBoxEdit_maincircuit.Text = _mCircuitName;
                }
                
            }
            if (mMap.Contains(_bCircuitName))
                this.comboBoxEdit_maincircuit.Text = _bCircuitName;
        }

        /// <summary>
        /// Copies the branch list's items, in display order, into a plain string list for
        /// GetJointWirePath.
        /// </summary>
        private List<string> GetBrachWireNameList()
        {
            var items =this.listBoxControl_branchwireList.Items;
            List<string> branchWireNames = new List<string>();

            foreach (string w in items)
            {
                branchWireNames.Add(w);
            }

            return branchWireNames;
        }

        /// <summary>
        /// Rebuilds both lists from scratch. Every key goes into the wire list; wires whose trimmed
        /// FROM or TO connector equals the main circuit are then moved to the branch list. An empty
        /// main circuit leaves the branch list empty.
        /// </summary>
        private void comboBoxEdit_maincircuit_EditValueChanged(object sender, EventArgs e)
        {
            List<string> mMap = new List<string>();
            Dictionary<string, CircuitDesignPackage.Report.MFGWireData> wMap = MFGHelper.GetWireMap(_app.ActiveDesign);

            this.listBoxControl_wireList.Items.Clear();
            this.listBoxControl_branchwireList.Items.Clear();
            _mCircuitName = this.comboBoxEdit_maincircuit.Text;
            foreach (var w in wMap)
            {
                this.listBoxControl_wireList.Items.Add(w.Key);

                if (string.IsNullOrEmpty(_mCircuitName))
                {

                }
                else
                {
                    string from = w.Value.FROM_CONNECTOR;
                    string to = w.Value.TO_CONNECTOR;

                    // Same suffix trimming as in InitCenterStripJoint, e.g. "M1_2" becomes "M1".
                    if (from.Contains('_') && from.Length - from.LastIndexOf('_') < 3) from = from.Remove(from.LastIndexOf('_'));
                    if (to.Contains('_') && to.Length - to.LastIndexOf('_') < 3) to = to.Remove(to.LastIndexOf('_'));
                    // A connector such as "_" or "_A" trims to an empty string, so the untrimmed
                    // name is restored for the comparison.
                    if (from.Length == 0) from = w.Value.FROM_CONNECTOR;
                    if (to.Length == 0) to = w.Value.TO_CONNECTOR;
                    
                    if (from.Equals(_mCircuitName) || to.Equals(_mCircuitName))
                        mMap.Add(w.Value.WIRE);
                }
            }
            // Moves each matched wire out of the wire list if it is there, and adds it to the
            // branch list only once.
            foreach (var w in mMap)
            {
                if (this.listBoxControl_wireList.Items.Contains(w))
                    this.listBoxControl_wireList.Items.Remove(w);
                if (!this.listBoxControl_branchwireList.Items.Contains(w))
                    this.listBoxControl_branchwireList.Items.Add(w);
            }
        }

        /// <summary>
        /// Colours the option text red while the expression check fails and black once it passes,
        /// on every edit.
        /// </summary>
        private void textEdit_option_EditValueChanged(object sender, EventArgs e)
        {
            TextEdit te = sender as TextEdit;
            _optionChk = CircuitDesignPackage.Misc.OptHelper.InvalidOptionExpressionCheck(te.Text);

            if (!_optionChk)
                te.ForeColor = Color.Red;
            else
                te.ForeColor = Color.Black;
        }

        /// <summary>
        /// lb.Text is the clicked list's current item. An empty text means nothing is selected, so
        /// nothing moves.
        /// </summary>
        private void listBoxControl_wireList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListBoxControl lb = sender as ListBoxControl;
            if (!string.IsNullOrEmpty(lb.Text))
            {
                string w = lb.Text;

                this.listBoxControl_wireList.Items.Remove(w);
                this.listBoxControl_branchwireList.Items.Add(w);
            }
        }

        /// <summary>
        /// A non-empty main circuit creates a normal joint tool. With no main circuit, a splice
        /// tool is set only when the joint info has more than one branch wire. A null result from
        /// GetJointWirePath sets no tool and skips the zoom. The button's DialogResult of OK still
        /// closes the dialog when it is shown modally.
        /// </summary>
        private void simpleButton_ok_Click(object sender, EventArgs e)
        {
            string mCircuit = this.comboBoxEdit_maincircuit.Text;
            List<string> branchWireNames = GetBrachWireNameList();
            CreateJointInfo jInfo = 
                MFGHelper.GetJointWirePath( _app.ActiveDesign, branchWireNames, mCircuit, this.textEdit_option.Text);
            if (jInfo != null)
            {
                if (!string.IsNullOrEmpty(mCircuit))
                    _app.ActiveDesign.Presentor.Controller = new JointTool(_app, _app.ActiveDesign, jInfo);
                else if(string.IsNullOrEmpty(mCircuit)&&jInfo.branchWireInfos.Count>1)
                    _app.ActiveDesign.Presentor.Controller = new SpliceJointTool(_app, _app.ActiveDesign, jInfo);
                (_app.ActiveDesign.Presentor as ZenbeNex.CadControl).ZoomDocumentArea();
            }
        }

        /// <summary>
        /// Reverse of the wire-list double-click: returns the selected branch wire to the wire
        /// list.
        /// </summary>
        private void listBoxControl_branchwireList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListBoxControl lb = sender as ListBoxControl;
            if (!string.IsNullOrEmpty(lb.Text))
            {
                string w = lb.Text;

                this.listBoxControl_branchwireList.Items.Remove(w);
                this.listBoxControl_wireList.Items.Add(w);
            }
        }

        /// <summary>
        /// Same move as a wire-list double-click, gated on SelectedItem instead of the text.
        /// </summary>
        private void simpleButton_wireNameMove_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.listBoxControl_wireList.SelectedItem != null)
            {
                var w = this.listBoxControl_wireList.Text;

                this.listBoxControl_wireList.Items.Remove(w);
                this.listBoxControl_branchwireList.Items.Add(w);
            }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases designer components; the base form then disposes its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: three table rows hold the combo and option boxes, the two lists with
        /// the move button, and the OK panel. Most visual settings come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAddJoint));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textEdit_option = new DevExpress.XtraEditors.TextEdit();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxEdit_maincircuit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.simpleButton_wireNameMove = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.listBoxControl_wireList = new DevExpress.XtraEditors.ListBoxControl();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.listBoxControl_branchwireList = new DevExpress.XtraEditors.ListBoxControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton_ok = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_option.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_maincircuit.Properties)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl_wireList)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl_branchwireList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelControl1, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.groupBox2, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.textEdit_option);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // textEdit_option
            // 
            resources.ApplyResources(this.textEdit_option, "textEdit_option");
            this.textEdit_option.Name = "textEdit_option";
            this.textEdit_option.Properties.AccessibleDescription = resources.GetString("textEdit_option.Properties.AccessibleDescription");
            this.textEdit_option.Properties.AccessibleName = resources.GetString("textEdit_option.Properties.AccessibleName");
            this.textEdit_option.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEdit_option.Properties.Appearance.Font")));
            this.textEdit_option.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("textEdit_option.Properties.Appearance.FontSizeDelta")));
            this.textEdit_option.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("textEdit_option.Properties.Appearance.FontStyleDelta")));
            this.textEdit_option.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("textEdit_option.Properties.Appearance.GradientMode")));
            this.textEdit_option.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("textEdit_option.Properties.Appearance.Image")));
            this.textEdit_option.Properties.Appearance.Options.UseFont = true;
            this.textEdit_option.Properties.AutoHeight = ((bool)(resources.GetObject("textEdit_option.Properties.AutoHeight")));
            this.textEdit_option.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.textEdit_option.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEdit_option.Properties.Mask.AutoComplete")));
            this.textEdit_option.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEdit_option.Properties.Mask.BeepOnError")));
            this.textEdit_option.Properties.Mask.EditMask = resources.GetString("textEdit_option.Properties.Mask.EditMask");
            this.textEdit_option.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEdit_option.Properties.Mask.IgnoreMaskBlank")));
            this.textEdit_option.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEdit_option.Properties.Mask.MaskType")));
            this.textEdit_option.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEdit_option.Properties.Mask.PlaceHolder")));
            this.textEdit_option.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEdit_option.Properties.Mask.SaveLiteral")));
            this.textEdit_option.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEdit_option.Properties.Mask.ShowPlaceHolders")));
            this.textEdit_option.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEdit_option.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEdit_option.Properties.NullValuePrompt = resources.GetString("textEdit_option.Properties.NullValuePrompt");
            this.textEdit_option.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEdit_option.Properties.NullValuePromptShowForEmptyValue")));
            this.textEdit_option.EditValueChanged += new System.EventHandler(this.textEdit_option_EditValueChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.comboBoxEdit_maincircuit);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // comboBoxEdit_maincircuit
            // 
            resources.ApplyResources(this.comboBoxEdit_maincircuit, "comboBoxEdit_maincircuit");
            this.comboBoxEdit_maincircuit.Name = "comboBoxEdit_maincircuit";
            this.comboBoxEdit_maincircuit.Properties.AccessibleDescription = resources.GetString("comboBoxEdit_maincircuit.Properties.AccessibleDescription");
            this.comboBoxEdit_maincircuit.Properties.AccessibleName = resources.GetString("comboBoxEdit_maincircuit.Properties.AccessibleName");
            this.comboBoxEdit_maincircuit.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxEdit_maincircuit.Properties.Appearance.Font")));
            this.comboBoxEdit_maincircuit.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("comboBoxEdit_maincircuit.Properties.Appearance.FontSizeDelta")));
            this.comboBoxEdit_maincircuit.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("comboBoxEdit_maincircuit.Properties.Appearance.FontStyleDelta")));
            this.comboBoxEdit_maincircuit.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("comboBoxEdit_maincircuit.Properties.Appearance.GradientMode")));
            this.comboBoxEdit_maincircuit.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("comboBoxEdit_maincircuit.Properties.Appearance.Image")));
            this.comboBoxEdit_maincircuit.Properties.Appearance.Options.UseFont = true;
            this.comboBoxEdit_maincircuit.Properties.AutoComplete = false;
            this.comboBoxEdit_maincircuit.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEdit_maincircuit.Properties.AutoHeight")));
            this.comboBoxEdit_maincircuit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.comboBoxEdit_maincircuit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit_maincircuit.Properties.Buttons"))))});
            this.comboBoxEdit_maincircuit.Properties.NullValuePrompt = resources.GetString("comboBoxEdit_maincircuit.Properties.NullValuePrompt");
            this.comboBoxEdit_maincircuit.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("comboBoxEdit_maincircuit.Properties.NullValuePromptShowForEmptyValue")));
            this.comboBoxEdit_maincircuit.Properties.PopupFormSize = new System.Drawing.Size(0, 20);
            this.comboBoxEdit_maincircuit.EditValueChanged += new System.EventHandler(this.comboBoxEdit_maincircuit_EditValueChanged);
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.simpleButton_wireNameMove);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Name = "panel1";
            // 
            // simpleButton_wireNameMove
            // 
            resources.ApplyResources(this.simpleButton_wireNameMove, "simpleButton_wireNameMove");
            this.simpleButton_wireNameMove.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("simpleButton_wireNameMove.Appearance.Font")));
            this.simpleButton_wireNameMove.Appearance.FontSizeDelta = ((int)(resources.GetObject("simpleButton_wireNameMove.Appearance.FontSizeDelta")));
            this.simpleButton_wireNameMove.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("simpleButton_wireNameMove.Appearance.FontStyleDelta")));
            this.simpleButton_wireNameMove.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("simpleButton_wireNameMove.Appearance.GradientMode")));
            this.simpleButton_wireNameMove.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton_wireNameMove.Appearance.Image")));
            this.simpleButton_wireNameMove.Appearance.Options.UseFont = true;
            this.simpleButton_wireNameMove.Name = "simpleButton_wireNameMove";
            this.simpleButton_wireNameMove.MouseClick += new System.Windows.Forms.MouseEventHandler(this.simpleButton_wireNameMove_MouseClick);
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.listBoxControl_wireList);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // listBoxControl_wireList
            // 
            resources.ApplyResources(this.listBoxControl_wireList, "listBoxControl_wireList");
            this.listBoxControl_wireList.Name = "listBoxControl_wireList";
            this.listBoxControl_wireList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxControl_wireList_MouseDoubleClick);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.listBoxControl_branchwireList);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // listBoxControl_branchwireList
            // 
            resources.ApplyResources(this.listBoxControl_branchwireList, "listBoxControl_branchwireList");
            this.listBoxControl_branchwireList.Name = "listBoxControl_branchwireList";
            this.listBoxControl_branchwireList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxControl_branchwireList_MouseDoubleClick);
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Controls.Add(this.simpleButton_ok);
            this.panelControl1.Name = "panelControl1";
            // 
            // simpleButton_ok
            // 
            resources.ApplyResources(this.simpleButton_ok, "simpleButton_ok");
            this.simpleButton_ok.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("simpleButton_ok.Appearance.Font")));
            this.simpleButton_ok.Appearance.FontSizeDelta = ((int)(resources.GetObject("simpleButton_ok.Appearance.FontSizeDelta")));
            this.simpleButton_ok.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("simpleButton_ok.Appearance.FontStyleDelta")));
            this.simpleButton_ok.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("simpleButton_ok.Appearance.GradientMode")));
            this.simpleButton_ok.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton_ok.Appearance.Image")));
            this.simpleButton_ok.Appearance.Options.UseFont = true;
            this.simpleButton_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButton_ok.Name = "simpleButton_ok";
            this.simpleButton_ok.Click += new System.EventHandler(this.simpleButton_ok_Click);
            // 
            // FrmAddJoint
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmAddJoint";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_option.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_maincircuit.Properties)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl_wireList)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl_branchwireList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Designer-created controls; InitWires and the event handlers read and change the two list
        /// boxes and the combo.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.TextEdit textEdit_option;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_maincircuit;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_wireNameMove;
        private System.Windows.Forms.GroupBox groupBox4;
        private DevExpress.XtraEditors.ListBoxControl listBoxControl_wireList;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraEditors.ListBoxControl listBoxControl_branchwireList;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_ok;
    }
}
