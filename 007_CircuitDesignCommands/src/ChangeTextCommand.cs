/*
 * Replaces text figures with new versions built by a caller-supplied delegate and records the swap
 * in one undoable transaction. For each original figure the delegate produces the replacement. Its
 * bound boxes are measured against the current view handler, and an AlignBoxTextFigure is shifted
 * again by a vector computed from its align box, rotation and align category. A ChangeFigureAction
 * carrying a ControllerMaintainAction is prepared for each pair, but a list returned by the
 * optional annotation delegate is recorded instead. Text figure controllers found on the way are
 * updated after recording, then the whole view is redrawn.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Kernel;
using CircuitDesignPackage.Document;
using DevExpress.XtraEditors;
using CircuitDesignPresentor.CreationTool;
using GuiLabs.Undo;
using CircuitDesignPresentor.Action;
using CircuitDesignPackage;
// using Lemonade.Geometry; (no file declares this namespace)
using ZenbeNex.Controller;
using CircuitDesignPresentor.CompositeAction;
using Lemonade.Mathmatics;
using ZenbeNex.View;

namespace CircuitDesignCommands
{
    public class ChangeTextCommand : CircuitCommand
    {
        #region Field Variables
        readonly List<IFigure> _otfs;  // origin text figures
        /// <summary>
        /// Receives an original figure and returns its replacement. Returning null leaves that
        /// figure as it is and adds no action for it.
        /// </summary>
        public delegate IFigure ChangeTxtFigure(IFigure orgTf);
        ChangeTxtFigure _changeTxtDele;

        /// <summary>
        /// Optional source of annotation-model actions. When it is set and returns a non-null list,
        /// that list fully replaces the default ChangeFigureActions.
        /// </summary>
        public delegate List<AbstractAction> AnnoModelActions();
        AnnoModelActions _AnnoActionDele;
        #endregion


        #region Constructor
        public ChangeTextCommand(ICircuitDesign design, List<IFigure> tfs,
            ChangeTxtFigure deleChangeTxt, AnnoModelActions deleAnnoAction = null)
            : base(design)
        {
            _otfs = tfs;            
            _changeTxtDele = deleChangeTxt;
            _AnnoActionDele = deleAnnoAction;
        }

        #endregion End Of Constructor


        #region Method
        public override bool Run()
        {
            if(_design == null) return false;
            // The replacement delegate is mandatory, so its absence throws, while a missing design
            // only makes Run return false.
            if(_changeTxtDele == null) throw new ArgumentNullException("_changeTxtDele");
            
            List<AbstractAction> actions = new List<AbstractAction>();
            List<AbstractAction> defaultActions = new List<AbstractAction>();
            List<ZenbeNex.Controller.TextFigureController> textFCs = new List<ZenbeNex.Controller.TextFigureController>();

            ISelectionService ss = _design.Presentor.SelectionService;
            IFigureContainer fc = _design.Presentor.FigureContainer;
            IViewHandler vh = _design.Presentor.View.ViewHandler;

            foreach (IFigure orgTf in _otfs)
            {                
                // The layer handed to ChangeFigureAction is resolved from the original figure's
                // layer category, before the replacement is built.
                string layerCategory = AppHelper.GetLayerCategory(orgTf);
                ILayer layer = AppHelper.GetLayer(_design, layerCategory);

                IFigure newTf = _changeTxtDele(orgTf);
                
                // Annochange 보다 먼저 텍스트 Figure의 Bound 박스를 그린다.
                if (newTf == null) continue;

                var radtxtR = FigureItemUtil.GetTextBoundBox((newTf as IText), vh);
                newTf.SetBoundBoxes(radtxtR);

                // 각도 문자위 한번 더 이동한다.
                AlignBoxTextFigure abtf = newTf as AlignBoxTextFigure;
                if (abtf != null)
                {
                    double x1 = abtf.AlignBoxX1;
                    double y1 = abtf.AlignBoxY1;
                    double x2 = abtf.AlignBoxX2;
                    double y2 = abtf.AlignBoxY2;
                    double anglef = abtf.RotationAngle;
                    int alignCategory = abtf.AlignCategory;
                    Vector2D movevec = FigureItemUtil.GetAlignBoxTextMoveVector(newTf as IText, 
                                                                                    vh, 
                                                                                    x1, 
                                                                                    y1, 
                                                                                    x2, 
                                                                                    y2, 
                                                                                    anglef, 
                                                                                    alignCategory);
                    abtf.MoveSelfOnly(movevec);
                }

                // The controller is looked up by the original figure's unique name. Only
                // TextFigureController instances are kept for the later Update, but the controller
                // of any type goes into the ControllerMaintainAction.
                ZenbeNex.Controller.IFigureController orgFc = AppHelper.Controller(_design, orgTf.UniqueName);
                ZenbeNex.Controller.TextFigureController newFc = orgFc as ZenbeNex.Controller.TextFigureController;
                
                if (newFc != null) textFCs.Add(newFc);

                {
                    defaultActions.Add(new ChangeFigureAction(orgTf, newTf, layer, ss, fc)
                    {
                        ControllerMaintainAction = new ControllerMaintainAction(ss, orgFc, orgTf, newTf)
                    });
                }
            }

            // Annotation 모델에서 Annocahnge 처리.
            List<AbstractAction> annoActions = _AnnoActionDele == null ? null : _AnnoActionDele();
            // The default actions are used only when the annotation delegate is absent or returns
            // null. An empty list from the delegate therefore records nothing.
            actions.AddRange(annoActions ?? defaultActions);

            // 아래 Do 구문에서 TextFigures의 Bound 그릴 기준 Image 가 만들어 진다고 본다.
            using (Transaction transaction = Transaction.Create(_design.ActionManager))
            {
                ActionManager am = _design.ActionManager;
                foreach (AbstractAction action in actions)
                {
                    am.RecordAction(action);
                }
            }

            // Controllers are updated only after every action has been recorded and the
            // transaction disposed.
            foreach (var textFC in textFCs)
            {
                textFC.Update();
            }

            _design.Presentor.View.RenderAll(true);

            // Returns true whenever the design exists, even if every figure was skipped and no
            // action was recorded.
            return true;
        }
        #endregion        
    }    
}
