/*
 * Dialog for naming a circuit on one cavity of a connector. Construction finds the connector's
 * entity and figure on the Component layer, builds a map from each cavity label to its wires and
 * wire specs, and loads the project's option names. Choosing a cavity fills the name and library
 * boxes from that map. Typing a name writes it back into the cavity's first entry and exposes only
 * that cavity through _selectCi. The caller sets Connector, CircuitName and CircuitOption before
 * showing the form and reads CircuitName and CircuitOption back after OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using ZenbeNex;
using ZenbeNex.Kernel;

using CircuitDesignPackage;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;

using AccessConfigService;
using NetDataPkg;
// using NetDataPkg.Szr; (no file declares this namespace)

using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Gui.Editor;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public partial class FrmAddCircuit : XtraForm
    {
        /// <summary>
        /// Component-category layer of the design; every figure lookup for connector, cavity, wire
        /// and spec text goes through it.
        /// </summary>
        private ILayer _lyr;
        private ICircuitDesign _design;
        private SchmConn _connSchm;

        /// <summary>
        /// Created in Init only when the connector figure is a CompoundFigure, otherwise stays
        /// null.
        /// </summary>
        public CircuitGrid _circuitGrid;

        /// <summary>
        /// _ci holds every cavity of the connector; after a name is typed, _selectCi holds only the
        /// edited cavity, sharing the same list object as _ci.
        /// </summary>
        public ConnectorInfo _ci { get; set; }
        public ConnectorInfo _selectCi { get; set; }

        public string Connector { get; set; }
        public string ConnectorOption { get; set; }
        public string CavityNumber { get; set; }
        public string CircuitName { get; set; }
        public string CircuitOption { get; set; }

        /// <summary>
        /// Stays null if SetOptions returns early, and is passed as is to FrmOptionEditor.
        /// </summary>
        private List<string> _options;
        /// <summary>
        /// Set on each KeyDown in te_Option: true when Ctrl is not held, so the following KeyPress
        /// opens the option editor instead of typing.
        /// </summary>
        private bool TF_Key;

        /// <summary>
        /// Maps cavity label text to the cavity figure's UniqueName; only the first figure with a
        /// given label is recorded, and the handlers ignore labels missing here.
        /// </summary>
        private Dictionary<string, string> CavityInfo;

        public FrmAddCircuit(ICircuitDesign design, SchmConn connSchm)
        {
            InitializeComponent();

            // Must be resolved before Init, which reads _lyr.
            _lyr = AppHelper.GetLayer(design, MfgLayerCategory.Component.ToString());

            _design = design;
            _connSchm = connSchm;

            //Manage the Cavity Number
            CavityInfo = new Dictionary<string, string>();

            Init();
            SetOptions();
        }

        private void Init()
        {
            // Set up the Connector Name
            if (_connSchm == null)
                return;

            // Any of these early returns leaves _ci and _selectCi null, and the cavity handlers
            // then read _ci.CavityMap.
            WhpaNodeAttachment connEnt = FindQueries.EntityById<WhpaNodeAttachment>(_design, _connSchm.Id);
            if (connEnt == null)
                return;

            IFigure connFig = _lyr.FindFigure(_connSchm.Id);
            if (connFig == null)
                return;

            _ci = new ConnectorInfo();
            _ci.Name = connEnt.Name;
            _ci.ConnFig = connFig;
            _ci.ConnEnt = connEnt;
            _ci.ConnSchm = _connSchm;
            _ci.CavityMap = new Dictionary<string, List<CavityInfo>>();

            _selectCi = new ConnectorInfo();
            _selectCi.Name = connEnt.Name;
            _selectCi.ConnFig = connFig;
            _selectCi.ConnEnt = connEnt;
            _selectCi.ConnSchm = _connSchm;
            _selectCi.CavityMap = new Dictionary<string, List<CavityInfo>>();

            CompoundFigure connComFig = connFig as CompoundFigure;
            // A non-compound figure returns before the grid is built, the combo selection is reset
            // and te_Option_KeyDown is attached.
            if (connComFig == null)
                return;

            List<TextFigure> cavityList = EditHelper.GetCavityFs(_design, _connSchm.Id);
            foreach (TextFigure cavityFigure in cavityList)
            {
                IText cavityText = cavityFigure as IText;
                if (cavityText == null)
                    continue;
                // The label is added before the duplicate check, so a repeated label appears twice
                // in the drop-down but maps only once.
                this.cb_cavity.Properties.Items.Add(cavityText.Text);

                if (CavityInfo.ContainsKey(cavityText.Text))
                    continue;

                string key = cavityText.Text;
                CavityInfo.Add(cavityText.Text, cavityFigure.UniqueName);
                _ci.CavityMap.Add(key, new List<CavityInfo>());

                List<CavityInfo> cavityInfoList = _ci.CavityMap[key];

                SchmConn cavitySchm = FindQueries.Schm(_design, cavityFigure.UniqueName);

                CavityInfo childInfo = new CavityInfo();
                childInfo.CavityFig = cavityFigure as IFigure;
                childInfo.Pin = cavityText.Text;
                childInfo.Id = cavityFigure.UniqueName;

                //取出端子後方的線材array
                if (cavitySchm.ExistChilds)
                {
                    //若有線材, 取得線材Texts
                    foreach (string connKey in cavitySchm.ChildIds.Keys)
                    {
                        childInfo = new CavityInfo();
                        childInfo.CavityFig = cavityFigure as IFigure;
                        childInfo.Pin = cavityText.Text;
                        childInfo.Id = cavityFigure.UniqueName;

                        // Each child of the wire resolves to a text figure, and those texts are
                        // joined with '/'.
                        SchmConn wire = FindQueries.Schm(_design, connKey);

                        if (wire.ExistChilds)
                        {
                            string wireSpec = string.Empty;
                            foreach (string wireKey in wire.ChildIds.Keys)
                            {
                                string cabelId = wire.ChildIds[wireKey];
                                SchmConn cable = FindQueries.Schm(_design, wireKey);

                                //取出線材的線材規格
                                IFigure schmFig = _lyr.FindFigure(cable.Id);
                                IText schmText = schmFig as IText;
                                wireSpec += schmText.Text + "/";
                            }

                            if (!string.IsNullOrEmpty(wireSpec))
                            {
                                // For child texts "0.5" and "RED" the loop gives "0.5/RED/" and
                                // the trim leaves "0.5/RED"; a wire without children leaves
                                // WireSpec unset.
                                childInfo.WireSpec = wireSpec.TrimEnd(new char[] { '/' });
                            }
                        }

                        SchmConn schm = FindQueries.Schm(_design, connKey);
                        IFigure baseFig = _lyr.FindFigure(connKey);
                        // Wire takes the text of the wire's own figure on the layer.
                        childInfo.Wire = (baseFig as IText).Text;

                        // A separate childInfo instance is added per wire, so each entry keeps
                        // its own wire's Wire and WireSpec values.
                        cavityInfoList.Add(childInfo);
                    }

                }
                else
                {
                    // A cavity without wires still gets one entry with no Wire, so selecting it
                    // clears both boxes.
                    cavityInfoList.Add(childInfo);
                }
            }

            // The grid lives inside the popup container, so PopUpLibEdit's drop-down shows it at
            // 510 by 300.
            _circuitGrid = new CircuitGrid(this.PopUpLibCtrl);
            this.PopUpLibCtrl.Controls.Add(_circuitGrid);
            this.PopUpLibCtrl.Height = 300;
            this.PopUpLibCtrl.Width = 510;



            //用來造出, 建完下拉式的時候, 不會有預設值.
            cb_cavity.SelectedIndex = -1;

            // Attached on top of text_Option_KeyDown from the designer, so Enter in te_Option
            // reaches both handlers.
            te_Option.KeyDown += te_Option_KeyDown;
        }

        /// <summary>
        /// Every entry in the list overwrites the boxes in turn, so the last one wins: wires W1
        /// then W2 show W2 and its spec, and a last entry with no wire clears both boxes.
        /// </summary>
        private void cb_cavity_SelectedIndexChanged(object sender, EventArgs e)
        {
            string key = this.cb_cavity.Text;

            if (!CavityInfo.ContainsKey(key))
                return;

            if (!_ci.CavityMap.ContainsKey(key))
                return;

            foreach (CavityInfo cviy in _ci.CavityMap[key])
            {
                if (!string.IsNullOrEmpty(cviy.Wire))
                {
                    this.te_CircuitName.Text = cviy.Wire;
                    this.PopUpLibEdit.Text = cviy.WireSpec;
                }
                else
                {
                    this.te_CircuitName.Text = string.Empty;
                    this.PopUpLibEdit.Text = string.Empty;
                }
            }
        }
         
        /// <summary>
        /// Runs on every key release, so the first entry of the cavity always holds the current box
        /// text and is marked as a connector pin.
        /// </summary>
        private void te_CircuitName_KeyUp(object sender, KeyEventArgs e)
        {
            string key = this.cb_cavity.Text;

            if (!CavityInfo.ContainsKey(key))
                return;

            if (!_ci.CavityMap.ContainsKey(key))
                return;

            string cavId = CavityInfo[key];

            List<CavityInfo> cviyList = _ci.CavityMap[key];
            cviyList[0].Wire = te_CircuitName.Text;
            cviyList[0].WireType = WirePositionType.ConnectorPin;

            // Rebuilt on each key so _selectCi carries only the cavity being edited; the list is
            // the same object kept in _ci.CavityMap.
            _selectCi.CavityMap = new Dictionary<string, List<CavityInfo>>();
            _selectCi.CavityMap.Add(key, cviyList);
        }

        private void SetOptions()
        {
            // Walks design, project, then option manager; a missing link returns with _options
            // still null.
            DesignDB baseDesign = NetObjGetter.FindOneDocument<DesignDB>(NetDataPkg.Tables.Document, _design.Id, AccessConfigService.AccessConfiguration.ActiveModule);
            if (baseDesign == null) return;

            ProjectDB project = NetObjGetter.FindOneDocument<ProjectDB>(NetDataPkg.Tables.Document, baseDesign.ProjectId, CommPackage.Apps.Net.ToString());
            if (project == null) return;

            string id = project.OptionMgrId;
            if (string.IsNullOrEmpty(id)) return;

            bool netError;
            EntityManager optionMgr = NetObjGetter.FindOneDocumentWithError<EntityManager>(NetDataPkg.Tables.EntityManager, id, AccessConfigService.AccessConfiguration.ActiveModule, out netError);

            // A network error also returns before _options is assigned.
            if (netError) return;
            Dictionary<string, EntityManager> dctEm = new Dictionary<string, EntityManager>();

            // When the manager is not found, dctEm stays empty and the else branch gives an empty
            // option list.
            if (optionMgr != null)
                dctEm[id] = optionMgr;

            if (dctEm.ContainsKey(id))
            {
                EntityManager em = dctEm[id];
                this._options = new List<string>();
                if (em != null)
                    this._options.AddRange(em.Entities.Keys);

            }
            else
                this._options = new List<string>();
        }

        /// <summary>
        /// Overwrites te_CircuitName with CircuitName, so the caller must set these properties
        /// before the form loads.
        /// </summary>
        private void FrmAddCircuit_Load(object sender, EventArgs e)
        {
            this.lb_ConnectorTxt.Text = Connector;
            this.te_CircuitName.Text = CircuitName;
            this.te_Option.Text = CircuitOption;
        }

        //當控制鍵有返回時的動作                
        private void te_Option_KeyDown(object sender, KeyEventArgs e)
        {            
            // Enter with an empty circuit name does nothing.
            if (e.KeyCode == Keys.Return)
            {
                if (this.te_CircuitName.Text != "")
                {
                    this.btn_OK.PerformClick();
                }
            }
        }

        /// <summary>
        /// Shared by the form, the OK button and the name box. PerformClick runs btn_OK_Click, and
        /// btn_OK carries DialogResult.OK from the designer. Escape disposes the form without
        /// copying the values back.
        /// </summary>
        private void InputComplete_Event(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && !string.IsNullOrEmpty(this.te_CircuitName.Text))
            {
                this.btn_OK.PerformClick();
            }

            if (e.KeyCode == Keys.Escape)
            {
                this.Dispose();
            }
        }

        /// <summary>
        /// The caller reads these properties after the dialog closes with OK.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            CircuitName = this.te_CircuitName.Text;
            CircuitOption = this.te_Option.Text;
        }

        //當按下Ctrl時的動作        
        private void text_Option_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && this.te_CircuitName.Text != "")
                this.btn_OK.PerformClick();

            // ModifierKeys is read while the key goes down, so the KeyPress that follows knows
            // whether Ctrl was held.
            TF_Key = ModifierKeys != Keys.Control;
        }        

        private void text_Option_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Without Ctrl the typed character is dropped and FrmOptionEditor opens with the
            // option list and the current text; with Ctrl the character is typed normally.
            if (TF_Key)
            {
                e.Handled = true;

                Point tmpPt = new Point(te_Option.Right, te_Option.Bottom);
                Point xy = PointToScreen(tmpPt);

                FrmOptionEditor FEdt = new FrmOptionEditor(_options, te_Option.Text, xy);
                if (FEdt.ShowDialog() == DialogResult.OK)
                {
                    te_Option.Text = FEdt._ValidOption;
                    // Moves the caret to the end of the chosen option.
                    te_Option.SelectionStart = (te_Option.Text).Length;
                }
            }
            else
                e.Handled = false;
        }                

    }
}
