/*
 * Starts placement of a manufacturing part chosen by EntityType. Run first gathers part data in
 * InputData, usually through a dialog. If still allowed, it then calls PickingTool, which installs
 * a picking or selection tool on the presenter. The tool's event handlers pass the picked figure
 * or figures to a creator object or a further tool. The _pickingChk flag links the two stages:
 * branches that cancel, open a modeless form, handle everything in a modal dialog, or install
 * their own tool clear it, so PickingTool is skipped. GetParentType chooses the picking mode, and
 * the handlers read the data stored earlier in _cci, _cpi, _cei and _colorName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPresentor;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Geometry.Mathmatics; (no file declares this namespace)
// using Lemonade.Geometry.BooleanOperation; (no file declares this namespace)
// using Lemonade.Geometry.Exception; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)
using GuiLabs.Undo;
// using CircuitDesignPresentor.Database.MFG; (no file declares this namespace)
using CircuitDesignPresentor.CreationTool.MFG;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Gui.MFG.Component;
// using WiringSystem.Helpers; (no file declares this namespace)
using WiringSystem.Presentor.CreationTool;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create.MFG;
using static CircuitDesignPackage.AppHelper;
// using static CircuitDesignCommands.CommandHelper; (no file declares this type)
// using static CircuitDesignPackage.Entity.MFG.Connector; (no file declares this type)
using DevExpress.XtraEditors;
using LocalizationPackage;
// using CircuitDesignPackage.Validation; (no file declares this namespace)

namespace CircuitDesignCommands.DrawingCommand.MFG
{
    public class CreateObjectCommand : CircuitCommand
    {
        /// <summary>
        /// Used to reach the active design and is passed on to the creators and tools.
        /// </summary>
        private IApp _app;
        private EntityType _type;
        /// <summary>
        /// Set by PickingTool from GetParentType; it records which picking mode was installed.
        /// </summary>
        private AssignParentType _apt;
        /// <summary>
        /// Filled only by the marking tape dialog and read when a MarkingTapeCreator is built.
        /// </summary>
        private string _colorName;
        /// <summary>
        /// Starts true; InputData clears it whenever picking should not follow.
        /// </summary>
        private bool _pickingChk = true;

        #region 생성자
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="design">넷리스트 문서 관리자</param>
        public CreateObjectCommand(IApp app, ICircuitDesign design, EntityType type)
            : base(design)
        {
            _app = app;
            _type = type;
        }

        /// <summary>
        /// Takes the entity type from the connector info and keeps that info in place of the empty
        /// default, for ConnectorTool in the collision handlers.
        /// </summary>
        public CreateObjectCommand(IApp app, ICircuitDesign design, CreateConnectorInfo cci)
            : base(design)
        {
            _app = app;
            _type = cci.EntityType;
            _cci = cci;
        }
        #endregion

        public override bool Run()
        {
            InputData();
            // Skipped when InputData cleared the flag, for example after a cancelled dialog or
            // when a form already handles creation.
            if (_pickingChk)
                PickingTool();

            // 클릭 후 Select할 수 있도록 함.
            ((_app.ActiveDesign.Presentor as CadControl)).Select();
            return true;
        }


        #region Definition variables

        /// <summary>
        /// These info objects start empty for each command; InputData fills _cpi for Clip and _cei
        /// for ETC.
        /// </summary>
        CreateConnectorInfo _cci = new CreateConnectorInfo();
        CreateTubeInfo _cti = new CreateTubeInfo();
        CreateClipInfo _cpi = new CreateClipInfo();
        CreateETCInfo _cei = new CreateETCInfo();
        CreateJigInfo _cji = new CreateJigInfo(); 
        #endregion

        #region InputData() : Use For PartForm
        private void InputData()
        {
            if (_type.Equals(EntityType.Clip))
            {
                FrmAddClip frmClip = new FrmAddClip(_app.ActiveDesign);

                // On OK the clip data is copied into _cpi; any other result stops picking.
                if (frmClip.ShowDialog() == DialogResult.OK)
                {
                    _cpi.SymbolType = frmClip.clipInfo.ClipType;
                    _cpi.EntityType = EntityType.Clip;
                    _cpi.ClipCode = frmClip.clipInfo.ClipCode;
                    _cpi.Section = frmClip.clipInfo.SectionCode;
                    _cpi.PartNumber = frmClip.clipInfo.InternalNumber;
                    _cpi.RazorType = frmClip.clipInfo.ClipType;
                    _cpi.Option = frmClip.clipInfo.Option;
                }
                else
                    _pickingChk = false;
            }
            else if (_type.Equals(EntityType.BundleTube))
            {
                // Open forms are matched by Name; if a tube form already exists it is brought
                // forward instead of opening a second one.
                foreach (Form openForm in Application.OpenForms)
                {
                    if (openForm.Name == "FrmAddTube") // 인스턴스가 있는지 먼저 체크 
                    {
                        openForm.Activate();
                        _pickingChk = false;
                        return;
                    }
                }

                FrmAddTube frmTube = new FrmAddTube(_app, _design); 
                // The form is modeless and stays on top; tube creation continues there, so picking
                // is off on both paths.
                frmTube.TopMost = true; 
                frmTube.Show(); 
                _pickingChk = false;
            }
            else if (_type.Equals(EntityType.Tape))
            {
                foreach (Form openForm in Application.OpenForms)
                {
                    if (openForm.Name == "FrmAddTape") // 인스턴스가 있는지 먼저 체크 
                    {
                        openForm.Activate();
                        _pickingChk = false;
                        return;
                    }
                }

                // Same single-instance handling as the tube form, applied to the tape form.
                FrmAddTape frmAddTape = new FrmAddTape(_app, _design);
                frmAddTape.TopMost = true; 
                frmAddTape.Show(); 
                _pickingChk = false;
            }
            else if (_type.Equals(EntityType.MarkingTape))
            {
                FrmAddMarkingTape frmAddMarkingTape = new FrmAddMarkingTape(_design);
                // Only the chosen color is kept; any result other than OK stops picking.
                if (frmAddMarkingTape.ShowDialog() == DialogResult.OK)
                    _colorName = frmAddMarkingTape._colorName;
                else
                    _pickingChk = false;
            }
            else if(_type.Equals(EntityType.CrossTape) 
                || _type.Equals(EntityType.Connector) 
                || _type.Equals(EntityType.BundleTape))
            {

            }
            else if (_type.Equals(EntityType.Joint))
            {
                FrmAddJoint frmJnt = new FrmAddJoint(_app, string.Empty);
                // The joint dialog does all the work; picking is turned off whatever the dialog
                // returns.
                frmJnt.ShowDialog();
                _pickingChk = false;
            }
            else if (_type.Equals(EntityType.ETC))
            {
                // ETC needs an existing selection in which every figure passes IsPrimitiveFigures
                // and none is already registered as an entity.
                var selFigures = _design.Presentor.SelectionService.SelectionFigures;
                if (selFigures.Count == 0)
                {
                    string message = _design.App.Localizer.GetCaption(MenuStrings.SelETCView);
                    XtraMessageBox.Show(message, "Notice",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    _pickingChk = false;
                }
                else if (!IsPrimitiveFigures(selFigures.Values))
                {
                    string message = _design.App.Localizer.GetCaption(MenuStrings.ErrorSelETC);
                    XtraMessageBox.Show(message, "Notice",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    _pickingChk = false;
                }
                else
                {
                    foreach (KeyValuePair<string, IFigure> kv in selFigures)
                    {
                        // A figure whose name is already a key in the entity manager is rejected;
                        // with two selected figures where one is already an entity, the error is
                        // shown and picking stops.
                        if (_design.CDocument.EntityMgr.Entities.ContainsKey(kv.Key))
                        {
                            string message = _design.App.Localizer.GetCaption(MenuStrings.ErrorSelETC);
                            XtraMessageBox.Show(message, "Notice",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand);
                            _pickingChk = false;
                            return;
                        }
                    }
                    // The selection is stored in _cei before the dialog, so ETCCreator later
                    // receives these figures together with the picked symbol.
                    _cei.selectFigures.AddRange(selFigures.Values);
                    FrmAddETC frmAdd = new FrmAddETC();
                    // If the dialog is cancelled, picking does not start.
                    if (frmAdd.ShowDialog() == DialogResult.OK)
                    {
                        // Part data from the dialog's chosen subpart is copied into _cei for use
                        // in hps_CollisionOccured.
                        _cei.Type = frmAdd.cb_type.Text;
                        _cei.Libraryid = frmAdd._subPart.LibraryId;
                        _cei.PartNumber = frmAdd._subPart.PartNo;
                        _cei.Manufacturer = frmAdd._subPart.Manufacturer;
                        _cei.Description = frmAdd._subPart.Description;
                        _cei.Qty = frmAdd._subPart.Qty;
                        _cei.Opt = frmAdd._subPart.Opt; 
                    }
                    else
                        _pickingChk = false;
                }
            }
            else if (_type.Equals(EntityType.OverlapTape))
            {
            }
            else if (_type.Equals(EntityType.SubJig))
            {
            }
            else if (_type.Equals(EntityType.Jig))
            {
                foreach (Form openForm in Application.OpenForms)
                {
                    if (openForm.Name == "FrmAddJig") // 인스턴스가 있는지 먼저 체크 
                    {
                        openForm.Activate();
                        _pickingChk = false;
                        return;
                    }
                }

                // The jig form is opened on its own without a selection; the MultiSelectJig path
                // below passes selected figures instead.
                FrmAddJig _frmAdd = new FrmAddJig(_app, _design);
                _frmAdd.TopMost = true; 
                _frmAdd.Show(); 
                _pickingChk = false;
            }
            else if (_type.Equals(EntityType.MultiSelectJig))
            {
                // MultiSelectJig installs its own selection tool here, and mjt_Completed continues
                // the work, so PickingTool is skipped.
                MultiSelectJigTool mst = new MultiSelectJigTool(_design);
                _design.Presentor.Controller = mst;

                mst.Completed += new MultiSelectJigTool.CompleteActionHandler(mjt_Completed);
                _pickingChk = false;
            }
            else
                _pickingChk = false;
        }

        #endregion

        #region Choose PickingTool with enter Entity Type Information
        /// <summary>
        /// Returns false without installing a tool when the type maps to None; Run does not check
        /// the result.
        /// </summary>
        private bool PickingTool()
        {
            _apt = GetParentType(_type);

            switch (_apt)
            {
                case AssignParentType.Wire:
                    bool chk = false;
                    // The third argument of the node picking tool is true only for Connector.
                    if (_type.Equals(EntityType.Connector))
                        chk = true;
                    // The node layer the topology's nodes are drawn on (the 007 copy picks nodes too).
                    HilightPickingTool_MFGNode hp = new HilightPickingTool_MFGNode(_design
                        , MfgLayerCategory.Node.ToString()
                        , chk);
                    _design.Presentor.Controller = hp;


                    // A pick on a node is handled by hp_CollisionOccured according to _type.
                    hp.CollisionOccured += new HilightPickingTool_MFGNode.CollisionOccurHandler(hp_CollisionOccured);
                    break;
                case AssignParentType.BundleTube:
                    // BundleTube mode selects several figures on the Wht layer and continues in
                    // mt_Completed.
                    MultiSelectTool mst = new MultiSelectTool(_design, MfgLayerCategory.Wht.ToString());
                    _design.Presentor.Controller = mst;
                    mst.Completed += new MultiSelectTool.CompleteActionHandler(mt_Completed);
                    break;
                case AssignParentType.PartSymbol:
                    // PartSymbol mode highlights figures on the Wht layer; a pick is handled by
                    // hps_CollisionOccured.
                    HilightPickingTool hps = new HilightPickingTool(_design, MfgLayerCategory.Wht.ToString());
                    _design.Presentor.Controller = hps;

                    hps.CollisionOccured += new HilightPickingTool.CollisionOccurHandler(hps_CollisionOccured);
                    break;
                case AssignParentType.ObjectSymbol:
                    // ObjectSymbol mode picks by EntityType.Connector instead of by layer.
                    HilightPickingTool hpo = new HilightPickingTool(_design, EntityType.Connector);
                    _design.Presentor.Controller = hpo;

                    hpo.CollisionOccured += new HilightPickingTool.CollisionOccurHandler(hpo_CollisionOccured);
                    break;
                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// BundleTube Creat할 수 있게 FigureList 내보내기
        /// </summary>
        private void mt_Completed()
        {
            // Reads the current controller; if it is no longer a MultiSelectTool, nothing is
            // created.
            MultiSelectTool controller = _design.Presentor.Controller as MultiSelectTool;
            if (controller == null) return;

            List<IFigure> figureList = new List<IFigure>(controller.SelFigures.Values);

            if (_type == EntityType.BundleTube)
            {
                // A tube is built only when _cti has a part number; the TubeCreator instance is
                // not kept.
                if (_cti != null
                    && !string.IsNullOrEmpty(_cti.PartNumber))
                {
                    new TubeCreator(_app, figureList, _cti);
                }
            }
            else if(_type == EntityType.BundleTape)
            {
                // BundleTape replaces the selection tool with a BundleTapeTool that receives the
                // selected figures.
                _design.Presentor.Controller = new BundleTapeTool(_app, _design, figureList);
            }

        }


        /// <summary>
        /// Jig MustiSelect Tool을 사용해 Figure를 List형태로 불러옴.
        /// </summary>
        private void mjt_Completed()
        {
            // Same current-controller check as mt_Completed, but for the jig selection tool.
            MultiSelectJigTool controller = _design.Presentor.Controller as MultiSelectJigTool;
            if (controller == null) return;

            List<IFigure> figureList = new List<IFigure>(controller.SelFigures.Values);
            // If a jig form is already open, it is only activated and the new selection is not
            // passed to it.
            foreach (Form openForm in Application.OpenForms)
            {
                if (openForm.Name == "FrmAddJig") // 인스턴스가 있는지 먼저 체크 
                {
                    openForm.Activate();
                    _pickingChk = false;
                    return;
                }
            }

            // A new modeless jig form receives the selected figures.
            FrmAddJig _frmAdd = new FrmAddJig(_app, _design, figureList);
                _frmAdd.TopMost = true; 
                _frmAdd.Show(); 
                _pickingChk = false;
        }
        #endregion

        #region CollisionOccur Event

        /// <summary>
        /// Conn 적용.....
        /// </summary>
        /// <param name="collCheck"></param>
        private void hp_CollisionOccured(ICollisionChecker collCheck)
        {
            // Dispatches on _type; the figure the tool collided with becomes the target of the
            // next tool or creator.
            if (_type == EntityType.Connector)
            {
                bool chk = true;             //true까지 먼저 체크
                if (!chk)
                    return;

                //DB에 있는 Connector 정보 Table에 입력된 Connector가 있는지 확인(같은 ConnectorName, Option)
                if (MFGHelper.FindEntityByConnName(_app.ActiveDesign, _cci.connData.LocationName, _cci.connData.Opt))
                    _design.Presentor.Controller = new ConnectorTool(_app, _design, collCheck.CollisionFigure, _cci);
            }
            else if (_type == EntityType.Clip)
            {
                // The clip tool replaces the current controller and receives the clip data from
                // _cpi.
                _design.Presentor.Controller = new AddClipTool(_design, collCheck.CollisionFigure, _cpi, _app);
            }
            else if (_type == EntityType.MarkingTape)
            {
                // The creator is built from the picked figure and the color; the instance is not
                // stored.
                MarkingTapeCreator _mfc = new MarkingTapeCreator(_app, collCheck.CollisionFigure, _colorName);
            }
            else if (_type == EntityType.CrossTape)
            {
                CrossTapeCreator _mfc = new CrossTapeCreator(_app, collCheck.CollisionFigure);
            }

            // Redraws after any branch, including when nothing was created.
            _design.Presentor.View.RenderAll(true);
        }


        /// <param name="collCheck"></param>
        private void hpo_CollisionOccured(ICollisionChecker collCheck)
        {
            // A pick with no figure is ignored and nothing is redrawn.
            if (collCheck.CollisionFigure == null)
                return;

            // OverlapTape uses the same connector lookup and tool as in hp_CollisionOccured, with
            // the data in _cci.
            if (_type.Equals(EntityType.OverlapTape))
            {
                //DB에 있는 Connector 정보 Table에 입력된 Connector가 있는지 확인(같은 ConnectorName, Option)
                if (MFGHelper.FindEntityByConnName(_app.ActiveDesign, _cci.connData.LocationName, _cci.connData.Opt))
                    _design.Presentor.Controller = new ConnectorTool(_app, _design, collCheck.CollisionFigure, _cci);
            }

            _design.Presentor.View.RenderAll(true);
        }


        private void hps_CollisionOccured(ICollisionChecker collCheck)
        {
            if (collCheck.CollisionFigure == null)
                return;

            // Builds the ETC part from the figure picked on the Wht layer and the data in _cei,
            // including the figures selected before the dialog.
            if (_type.Equals(EntityType.ETC))
                new ETCCreator(_app, collCheck.CollisionFigure, _cei);

            _design.Presentor.View.RenderAll(true);
        }
        #endregion

        #region GetParentType(EntityType et)
        /// <summary>
        /// Maps each entity type to a picking mode; for example Clip gives Wire and ETC gives
        /// PartSymbol, while types not listed, such as Tape or Joint, give None.
        /// </summary>
        private AssignParentType GetParentType(EntityType et)
        {
            switch (et)
            {
                case EntityType.BundleTube:
                case EntityType.BundleTape:
                    return AssignParentType.BundleTube;
                case EntityType.Clip:
                case EntityType.Connector:
                case EntityType.SubJig:
                case EntityType.Jig:
                case EntityType.MultiSelectJig:
                case EntityType.MarkingTape:
                case EntityType.CrossTape:
                    return AssignParentType.Wire;
                case EntityType.ETC:
                    return AssignParentType.PartSymbol;
                case EntityType.OverlapTape:
                    return AssignParentType.ObjectSymbol;
                default:
                    return AssignParentType.None;
            }
        }
        #endregion

        #region GetCandidateExteriorFigure
        /// <summary>
        /// 선택된 Figure가 하나뿐이고 Exterior인 경우 해당 Figure를 반환함.
        /// </summary>
        private IFigure GetCandidateExteriorFigure()
        {
            // Returns the selected figure only when exactly one is selected, it passes
            // IsPrimitiveFigure, and its Category is Exterior; with two selected figures the
            // result is null.
            List<IFigure> selFigureList = new List<IFigure>(_design.Presentor.SelectionService.SelectionFigures.Values);
            if (selFigureList.Count != 1)
                return null;
            if (IsPrimitiveFigure(selFigureList[0]) == false)
                return null;

            if (selFigureList[0].Category != (int)DrawingLayerCategory.Exterior)
                return null;

            return selFigureList[0];
        }
        #endregion
    }
}
