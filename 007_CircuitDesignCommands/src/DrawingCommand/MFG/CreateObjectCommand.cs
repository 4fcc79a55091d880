/*
 * Creates manufacturing entities in two stages. InputData gathers the parameters, by a modal
 * dialog for several types, and clears _pickingChk when the user cancels or the input fails a
 * check. Run then installs a picking controller only if _pickingChk is still set. GetParentType
 * maps the entity type to the kind of target to pick, and PickingTool installs the matching
 * highlight or multi-select tool on the presentor and subscribes to its event. The event handlers
 * build the entity from the picked figures and the info objects filled by InputData, either at
 * once through a creator object or by handing control to a further drawing tool.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.CreationTool.MFG;
using CircuitDesignPresentor.Create.MFG;
using CircuitDesignPresentor.Helper.MFG;
using DevExpress.XtraEditors;
using Lemonade;
using LocalizationPackage;
using ZenbeNex;
using ZenbeNex.Controller;
using CircuitDesignPresentor.Gui.MFG.Component;
using WiringSystem.Document;
using AccessConfigService;
using CommPackage;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignCommands.DrawingCommand.MFG
{
    public class CreateObjectCommand : CircuitCommand
    {
        /// <summary>
        /// _app supplies ActiveDesign for dialogs, focus and connector lookup. The inherited
        /// _design receives the picking controllers.
        /// </summary>
        IApp _app;
        EntityType _type;
        AssignParentType _apt;
        string _colorName;

        // 연결됨 플래그
        bool _pickingChk = true;

        /// <summary>
        /// The info objects start out empty and are filled by InputData, or for _cci by the second
        /// constructor. The collision handlers pass them on to tools and creators.
        /// </summary>
        CreateConnectorInfo _cci = new CreateConnectorInfo();
        CreateTubeInfo _cti = new CreateTubeInfo();
        CreateClipInfo _cpi = new CreateClipInfo();
        CreateETCInfo _cei = new CreateETCInfo();

        public CreateObjectCommand(IApp app, ICircuitDesign design, EntityType type)
            : base(design)
        {
            this._app = app;
            this._type = type;
        }

        /// <summary>
        /// Takes the connector info directly: InputData returns early for MfgConnector, so picking
        /// goes ahead with this _cci and no dialog is shown.
        /// </summary>
        public CreateObjectCommand(IApp app, ICircuitDesign design, CreateConnectorInfo cci)
            : base(design)
        {
            this._app = app;
            this._type = cci.EntityType;
            this._cci = cci;
        }

        public override bool Run()
        {
            InputData();
            // Picking starts only when InputData left the flag set. A cancelled dialog or a failed
            // check leaves the command with no new controller.
            if (_pickingChk)
                PickingTool();

            ((this._app.ActiveDesign.Presentor as ZenbeNex.CadControl)).Select();
            return true;
        }

        void InputData()
        {
            // Clip values are copied from the dialog's clipInfo, and ClipType feeds both
            // SymbolType and RazorType.
            if (this._type.Equals(EntityType.MfgClip))
            {
                FrmAddClip frm = new FrmAddClip(this._app.ActiveDesign);
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    this._pickingChk = false;
                    return;
                }

                this._cpi.SymbolType = frm.clipInfo.ClipType;
                this._cpi.EntityType = EntityType.MfgClip;
                this._cpi.ClipCode = frm.clipInfo.ClipCode;
                this._cpi.Section = frm.clipInfo.SectionCode;
                this._cpi.PartNumber = frm.clipInfo.InternalNumber;
                this._cpi.RazorType = frm.clipInfo.ClipType;
                this._cpi.Option = frm.clipInfo.Option;

            }
            else if (this._type.Equals(EntityType.MfgProtectionTube))
            {
                FrmAddTube frm = new FrmAddTube();
                // On OK, the dialog's whole CreateTubeInfo replaces the default one.
                if (frm.ShowDialog() == DialogResult.OK)
                    this._cti = frm._cti;
                else
                    this._pickingChk = false;
            }
            else if (this._type.Equals(EntityType.MfgMarking))
            {
                FrmAddMarkingTape frm = new FrmAddMarkingTape(this._design);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    this._colorName = frm._colorName;
                }
                else
                    this._pickingChk = false;
            }
            else if (this._type.Equals(EntityType.MfgConnector) || this._type.Equals(EntityType.MfgCross)
                || this._type.Equals(EntityType.MfgMultiCoreTape))
            {
                return;
            }
            else if (this._type.Equals(EntityType.MfgJoint))
            {
                // Picking is disabled whatever ShowDialog returns, so the joint is never followed
                // by a picking tool.
                FrmAddJoint frm = new FrmAddJoint(this._app, string.Empty);
                frm.ShowDialog();
                this._pickingChk = false;
            }
            else if (this._type.Equals(EntityType.MfgETC))
            {
                // ETC creation needs a prior selection that passes three checks in order: not
                // empty, only primitive figures, and no key already in the entity manager. The
                // first failure shows its message and cancels picking.
                var selFigs = this._design.Presentor.SelectionService.SelectionFigures;

                if (selFigs.Count == 0)
                {
                    string msg = this._design.App.Localizer.GetCaption(LocalizationPackage.MenuStrings.STR_PICK_SOMETHING_FIRST);
                    DevExpress.XtraEditors.XtraMessageBox.Show(msg, "Notice", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);

                    this._pickingChk = false;
                    return;
                }
                
                if (!AppHelper.IsPrimitiveFigures(selFigs.Values))
                {
                    string msg = this._design.App.Localizer.GetCaption(LocalizationPackage.MenuStrings.STR_PICK_ONLY_LINES);
                    DevExpress.XtraEditors.XtraMessageBox.Show(msg, "Notice", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);

                    this._pickingChk = false;
                    return;
                }

                // A selected key already present in EntityMgr.Entities fails with the same message
                // as the primitive check.
                foreach(System.Collections.Generic.KeyValuePair<string,IFigure> pair in selFigs) {
                    if (_design.CDocument.EntityMgr.Entities.ContainsKey(pair.Key))
                    {
                        string msg = this._design.App.Localizer.GetCaption(LocalizationPackage.MenuStrings.STR_PICK_ONLY_LINES);
                        DevExpress.XtraEditors.XtraMessageBox.Show(msg, "Notice", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);

                        this._pickingChk = false;
                        return;
                    }
                }

                // The selected figures are stored before the dialog opens, and ETCCreator later
                // receives them through _cei.
                this._cei.selectFigures.AddRange(selFigs.Values);

                FrmAddETC frm = new FrmAddETC();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    this._cei.Type = frm.cb_type.Text;
                    this._cei.Libraryid = frm._subPart.LibraryId;
                    this._cei.PartNumber = frm._subPart.PartNo;
                    this._cei.Manufacturer = frm._subPart.Manufacturer;
                    this._cei.Description = frm._subPart.Description;
                    this._cei.Qty = frm._subPart.Qty;
                    this._cei.Opt = frm._subPart.Opt;
                }
                else
                    this._pickingChk = false;
            }
            else if (this._type.Equals(EntityType.MfgSeperateTape))
            {
                return;
            }
            else if (this._type.Equals(EntityType.MfgNode))
            {
                return;
            }
            else
            {
                // Types not listed above disable picking, so Run installs no tool for them.
                this._pickingChk = false;
            }
        }

        bool PickingTool()
        {
            // The target kind decides which tool is installed and which handler its event reaches.
            // UNKNOWN falls to the default branch and returns false with the controller unchanged.
            this._apt = this.GetParentType(_type);
            switch (this._apt)
            {
                case AssignParentType.NEXUS:
                    bool symbolType = false;
                    // Only connectors ask the node picker for symbol mode.
                    if (this._type.Equals(EntityType.MfgConnector))
                        symbolType = true;
                    HilightPickingTool_MFGNode hp = new HilightPickingTool_MFGNode(this._design, MfgLayerCategory.NEXUS.ToString(), symbolType);
                    _design.Presentor.Controller = hp;
                    hp.CollisionOccured += new HilightPickingTool_MFGNode.CollisionOccurHandler(hp_CollisionOccured);
                    break;

                case AssignParentType.ELECTRIC_BARREL:
                    HilightPickingTool hps = new HilightPickingTool(this._design, MfgLayerCategory.ELECTRIC_BARREL.ToString());
                    this._design.Presentor.Controller = hps;
                    hps.CollisionOccured += new HilightPickingTool.CollisionOccurHandler(hps_CollisionOccured);
                    break;

                case AssignParentType.SELECT_MANY_ELECTRIC_BARREL:
                    // The multi-select tool serves both tubes and multi-core tapes. The picked
                    // barrels arrive in mt_Completed.
                    WiringSystem.Presentor.CreationTool.MultiSelectTool mt = new WiringSystem.Presentor.CreationTool.MultiSelectTool(this._design, MfgLayerCategory.ELECTRIC_BARREL.ToString());
                    this._design.Presentor.Controller = mt;
                    mt.Completed += new WiringSystem.Presentor.CreationTool.MultiSelectTool.CompleteActionHandler(mt_Completed);
                    break;

                case AssignParentType.ELECTRIC_CONNECTOR:
                    HilightPickingTool hpo = new HilightPickingTool(this._design, EntityType.MfgConnector);
                    this._design.Presentor.Controller = hpo;
                    hpo.CollisionOccured += new HilightPickingTool.CollisionOccurHandler(hpo_CollisionOccured);
                    break;

                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 여러개의 선을 다중으로 선택하여 튜브와 멀티코리테입을 생성하는 로직
        /// </summary>
        void mt_Completed()
        {
            // The figures are read from the current controller. If it is no longer the
            // MultiSelectTool, the completion is ignored.
            WiringSystem.Presentor.CreationTool.MultiSelectTool multiSelectTool = this._design.Presentor.Controller as WiringSystem.Presentor.CreationTool.MultiSelectTool;
            if (multiSelectTool == null)
                return;

            System.Collections.Generic.List<IFigure> figs = new System.Collections.Generic.List<IFigure>(multiSelectTool.SelFigures.Values);

            if (this._type == EntityType.MfgProtectionTube)
            {
                // A tube is created only when the tube dialog supplied a part number.
                if (this._cti != null && !string.IsNullOrEmpty(this._cti.PartNumber))
                    new TubeCreator(this._app, figs, this._cti);
            }
            else if (this._type == EntityType.MfgMultiCoreTape)
            {
                // For multi-core tape, the chosen figures pass to BundleTapeTool, which becomes
                // the next controller.
                this._design.Presentor.Controller = new WiringSystem.Presentor.CreationTool.BundleTapeTool(this._app, this._design, figs);
            }
        }

        void hp_CollisionOccured(ZenbeNex.Kernel.ICollisionChecker collCheck)
        {
            if (this._type == EntityType.MfgConnector)
            {
                bool symbolType = true;
                if (!symbolType)
                    return;
                // ConnectorTool is installed only when FindEntityByConnName returns true for the
                // location name and option held in _cci.
                if (MFGHelper.FindEntityByConnName(_app.ActiveDesign, this._cci.connData.LocationName, this._cci.connData.Opt))
                    this._design.Presentor.Controller = new ConnectorTool(this._app, this._design, collCheck.CollisionFigure, this._cci);
            }
            else if (this._type == EntityType.MfgClip)
            {
                // Clip placement continues in AddClipTool with the picked figure and the values
                // from the clip dialog.
                this._design.Presentor.Controller = new AddClipTool(this._design, collCheck.CollisionFigure, this._cpi, this._app);
            }
            else if (this._type == EntityType.MfgMarking)
            {
                new MarkingTapeCreator(this._app, collCheck.CollisionFigure, _colorName);
            }
            else if (this._type == EntityType.MfgCross)
            {
                new CrossTapeCreator(this._app, collCheck.CollisionFigure);
            }

            // For MfgNode, and any type without a branch above, the pick only re-renders the view.
            _design.Presentor.View.RenderAll(true);
        }

        void hpo_CollisionOccured(ZenbeNex.Kernel.ICollisionChecker collCheck)
        {
            if (collCheck.CollisionFigure == null)
                return;

            // For a separating tape, the picked connector goes to ConnectorTool with the info in
            // _cci, under the same name lookup as the connector case.
            if (this._type == EntityType.MfgSeperateTape)
            {
                if (CircuitDesignPresentor.Helper.MFG.MFGHelper.FindEntityByConnName(this._app.ActiveDesign, this._cci.connData.LocationName, this._cci.connData.Opt))
                    this._design.Presentor.Controller = new ConnectorTool(this._app, this._design, collCheck.CollisionFigure, this._cci);
            }

            this._design.Presentor.View.RenderAll(true);
        }

        void hps_CollisionOccured(ZenbeNex.Kernel.ICollisionChecker collCheck)
        {
            if (collCheck.CollisionFigure == null)
                return;

            if (this._type == EntityType.MfgETC)
            {
                // The ETC is created at once on the picked barrel, using the figures and part data
                // gathered in InputData.
                new ETCCreator(this._app, collCheck.CollisionFigure, this._cei);
            }

            this._design.Presentor.View.RenderAll(true);
        }

        /// <summary>
        /// Maps entity types to the kind of target to pick: node-placed items to NEXUS, ETC to a
        /// single barrel, tube and multi-core tape to many barrels, and separating tape to a
        /// connector. Any other type gives UNKNOWN. Example: MfgJoint gives UNKNOWN, and InputData
        /// has already stopped it before picking.
        /// </summary>
        AssignParentType GetParentType(EntityType et)
        {
            AssignParentType apt;
            switch (et)
            {
                case EntityType.MfgConnector:
                case EntityType.MfgClip:
                case EntityType.MfgCross:
                case EntityType.MfgMarking:
                case EntityType.MfgNode:
                    apt = AssignParentType.NEXUS;
                    break;
                case EntityType.MfgETC:
                    apt = AssignParentType.ELECTRIC_BARREL;
                    break;
                case EntityType.MfgProtectionTube:
                case EntityType.MfgMultiCoreTape:
                    apt = AssignParentType.SELECT_MANY_ELECTRIC_BARREL;
                    break;
                case EntityType.MfgSeperateTape:
                    apt = AssignParentType.ELECTRIC_CONNECTOR;
                    break;
                default:
                    apt = AssignParentType.UNKNOWN;
                    break;
            }
            return apt;
        }
        /// <summary>
        /// Returns the selected figure only when exactly one figure is selected, it is primitive
        /// and its Category equals -89. Any other selection gives null.
        /// </summary>
        IFigure GetCandidateExteriorFigure()
        {
            var selFigs = this._design.Presentor.SelectionService.SelectionFigures.Values.ToList();
            if (selFigs.Count != 1)
                return null;
            if (AppHelper.IsPrimitiveFigure(selFigs[0]) == false)
                return null;
            if (selFigs[0].Category != -89)
                return null;
            return selFigs[0];
        }
    }
}
