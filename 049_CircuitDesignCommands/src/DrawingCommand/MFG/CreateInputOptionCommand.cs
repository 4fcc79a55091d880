/*
 * Asks the user for an option expression in a dialog, then replaces the presenter's controller
 * with a multi-select tool and, when the selection completes, attaches that expression to each
 * selected figure's entity. For each eligible figure, the handler copies the schematic
 * connectivity record and the entity, sets OptionExpression on the copy, and creates a yellow text
 * label at the figure's top-right corner. The label's connectivity record is linked as a child of
 * the copied record. All creations and updates are gathered in one EntityOperationInfo and applied
 * together by MfgComponentCreation, after which the view is redrawn. FrmInputOption must run
 * before mt_Completed, because the handler reads _option and the controller that FrmInputOption
 * installed; Run itself does no work.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPresentor;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.Helper;
using Lemonade;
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
    public class CreateInputOptionCommand : CircuitCommand
    {
        #region 변수
        /// <summary>
        /// Carries the dialog text from FrmInputOption to mt_Completed; it stays empty until a
        /// dialog is confirmed with OK.
        /// </summary>
        private string _option = string.Empty;
        #endregion

        #region 생성자 & 소멸자
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="design">넷리스트 문서 관리자</param>
        public CreateInputOptionCommand(ICircuitDesign design)
            : base(design)
        { }
        #endregion

        #region Override
        /// <summary>
        /// Reports success without doing anything; the option workflow starts only through
        /// FrmInputOption.
        /// </summary>
        public override bool Run()
        {
            return true;
        }

        /// <summary>
        /// Input Option 창에서 Input 기입 한 후에 Main View에서 Figure 선택시 Option 값이 생기도록 하는 Method.
        /// </summary>
        #region FrmInputOption()
     
        public void FrmInputOption()
        {
            
            // Without a design there is no presenter to host the selection tool, so no dialog is
            // shown.
            if (_design == null)
                return;

            FrmInputOption frmInputOption = new FrmInputOption(_design);

            //1. Options 입력 받기
            if (frmInputOption.ShowDialog() == DialogResult.OK)
            {
                // Captured before the tool is installed so the completion handler always sees the
                // confirmed value.
                _option = frmInputOption.te_OptionBox.Text;
                //2. 선택한 Figure Option 텍스트 출력
                MultiSelectTool controller = new MultiSelectTool(_design);
                // From here on, view interaction goes to the multi-select tool; on Cancel the
                // existing controller is left as it was.
                _design.Presentor.Controller = controller;

                // The handler is subscribed only on the OK path, so a cancelled dialog never leads
                // to mt_Completed.
                controller.Completed += new MultiSelectTool.CompleteActionHandler(mt_Completed);
            }
        }
        private void mt_Completed()
        {
            // Reads whatever controller is current rather than a stored reference; if another
            // controller has replaced the tool, the cast gives null and nothing changes.
            MultiSelectTool controller = _design.Presentor.Controller as MultiSelectTool;
            if (controller == null) return;
            else if (controller.SelFigures.Count() == 0) return;

            // Every new label is placed on the PartOption layer, while its Category and
            // connectivity Type are OptionText.
            string layerId = MfgLayerCategory.PartOption.ToString();
            // Collects every change from the loop so they are applied in a single
            // MfgComponentCreation call.
            EntityOperationInfo entInfo = new EntityOperationInfo();
            // Iterates over a copy of the selected figures rather than the controller's
            // collection.
            List<IFigure> selFigures = new List<IFigure>(controller.SelFigures.Values);
            foreach (IFigure figure in selFigures)
            {
                // Existing option labels (tagged by this handler) and figures tagged "TapeMatMet"
                // are skipped, so selecting a label does not give the label a label of its own.
                string tag = figure.Tag as string;
                if (!string.IsNullOrEmpty(tag) && tag.Equals("OptionExpression"))
                {
                    continue;
                }
                if (!string.IsNullOrEmpty(tag) && tag.Equals("TapeMatMet"))
                {
                    continue;
                }
                // A SegmentLength figure is not the entity itself; the option goes to its parent
                // figure, and only when that parent is a WhtBundle.
                if (figure.Tag != null && figure.Tag.Equals("SegmentLength"))
                {
                    IFigure parentFigure = CircuitFindHelper.FindParentFigure(_design, figure);
                    if (parentFigure == null)
                    {
                        continue;
                    }

                    //WhtBundle 외 제외	
                    if (!parentFigure.Category.Equals((int)MfgLayerCategory.WhtBundle))
                    {
                        continue;
                    }
                    // The connectivity record is found by the segment figure's own name, while the
                    // entity is found by the parent figure's name.
                    SchmConn fromSchmConn = FindQueries.Schm(_design, figure.UniqueName);
                    // The untouched record and its copy form the old/new pair passed to
                    // UpdateSchemCvties.
                    SchmConn toSchmConn = new SchmConn(fromSchmConn);
                    WhtBundle entity = FindQueries.EntityById<WhtBundle>(_design, parentFigure.UniqueName);
                    WhtBundle newEntity = new WhtBundle(entity);
                    newEntity.OptionExpression = _option;
                    TextFigure textFigure = new TextFigure(_option, new PointD(), 1.0);
                    textFigure.FillColor = Color.Yellow;

                    // Places the label's bottom-left at the figure's top-right: with figure
                    // Right=100, Top=50 and label Left=0, Bottom=-2, the move is (100, 52).
                    textFigure.Move(new Vector2D(figure.FitBox.Right - textFigure.FitBox.Left, figure.FitBox.Top - textFigure.FitBox.Bottom));
                    textFigure.Category = (int)MfgLayerCategory.OptionText;
                    // This tag is what the check at the top of the loop uses to skip labels in
                    // later runs.
                    textFigure.Tag = "OptionExpression";
                    // Bounding boxes are refreshed after the move so they match the label's final
                    // position.
                    textFigure.SetBoundBoxes();

                    SchmConn textSchmConn = new SchmConn();
                    textSchmConn.Id = textFigure.UniqueName;
                    textSchmConn.Type = (int)MfgLayerCategory.OptionText;
                    // The parent/child link is set in both directions: ParentId on the label's
                    // record and AddChildId on the updated copy.
                    textSchmConn.ParentId = toSchmConn.Id;
                    entInfo.CreateSchemCvties.Add(textSchmConn);
                    toSchmConn.AddChildId(textSchmConn.Id);

                    entInfo.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(fromSchmConn, toSchmConn));
                    entInfo.UpdateModels.Add(new Pair<ICircuitEntity, ICircuitEntity>(entity, newEntity));
                    entInfo.CreateFigures.Add(new Pair<IFigure, string>(textFigure, layerId));
                }
                else
                {
                    // Every other figure is treated as a Whpa whose entity and connectivity record
                    // share the figure's own name.
                    SchmConn fromSchmConn = FindQueries.Schm(_design, figure.UniqueName);
                    SchmConn toSchmConn = new SchmConn(fromSchmConn);
                    Whpa entity = FindQueries.EntityById<Whpa>(_design, figure.UniqueName);
                    Whpa newEntity = new Whpa(entity);
                    newEntity.OptionExpression = _option;


                    //텍스트 프리뷰 보여주기
                    TextFigure textFigure = new TextFigure(_option, new PointD(), 1.0);


                    textFigure.FillColor = Color.Yellow;

                    textFigure.Move(new Vector2D(figure.FitBox.Right - textFigure.FitBox.Left, figure.FitBox.Top - textFigure.FitBox.Bottom));
                    textFigure.Category = (int)MfgLayerCategory.OptionText;
                    textFigure.Tag = "OptionExpression";
                    textFigure.SetBoundBoxes();

                    SchmConn textSchmConn = new SchmConn();
                    textSchmConn.Id = textFigure.UniqueName;
                    textSchmConn.Type = (int)MfgLayerCategory.OptionText;
                    textSchmConn.ParentId = toSchmConn.Id;
                    entInfo.CreateSchemCvties.Add(textSchmConn);
                    toSchmConn.AddChildId(textSchmConn.Id);

                    entInfo.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(fromSchmConn, toSchmConn));
                    entInfo.UpdateModels.Add(new Pair<ICircuitEntity, ICircuitEntity>(entity, newEntity));
                    entInfo.CreateFigures.Add(new Pair<IFigure, string>(textFigure, layerId));
                }

            }
            // Attached to the operation so the object tree is refreshed as part of the same
            // creation step.
            UpdateTreeAction ut = new UpdateTreeAction(_design, true, false, false);
            entInfo.AddedObjectTreeNodeActions.Add(ut);
            MfgComponentCreation componentCreation = new MfgComponentCreation(_design, entInfo);
            // Applies all gathered changes at once; it still runs, with empty lists, when every
            // figure was skipped.
            componentCreation.Execute();

            // Restores normal selection before the full redraw that shows the new labels.
            _design.Presentor.View.RestoreSelectionMode();
            _design.Presentor.View.RenderAll(true);
        }

        #endregion
        #endregion
    }
}
