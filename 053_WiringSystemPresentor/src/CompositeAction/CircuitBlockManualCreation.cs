/*
 * Builds the undoable steps that place a circuit on a connector cavity: a new CircuitReference
 * model, its text label and the figures tied to that label. The getter first queues an update that
 * stores the circuit id on the cavity's contact point. It then queues, as the inputs call for
 * them, an option text, a terminal color block and an insertion-direction arrow. Next comes either
 * a plain color block or a red check box plus color block, chosen by whether the cavity already
 * has circuits, and last the circuit model, the label figure and the relation from label to
 * cavity. The circuit id doubles as the label's unique name, so every relation made to the label
 * is keyed by that id.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;
using WiringSystem.Model.Connectivity;
using DevExpress.XtraTreeList;
using WiringSystem.Model.Parts;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;
using ZenbeNex.Command;
using Lemonade.Core;
using Lemonade.Core.Action;
using Lemonade.Mathmatics;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;
using WiringSystem.Model;
using System.Drawing;
using WiringSystem.Presentor.CompositeAction;


namespace WiringSystem.Presentor.CompositeAction
{
    public class CircuitBlockManualCreation : CompositeAction
    {
        #region Variables

        private TreeList m_circuitTreeList;
        private CavityAssignment m_cavityM;
        private IFigure m_cavityF;
        private ConnectorHousing m_connDb;

        private Dictionary<string, string> _wireListMap;

        private string m_circuitName;
        private string m_circuitOption;
        /// <summary>
        /// May be rewritten in ExecutionItems, "*" to "G" and "@" to "V"; the field itself changes,
        /// so a later read sees the mapped value.
        /// </summary>
        private string m_plateMaterial;
        private string m_circuitColor;
        private double m_circuitCSA;
        #endregion

        #region Constructor

        public CircuitBlockManualCreation(IHarnessDesign design, TreeList tl, CavityAssignment cavityM, IFigure cavityF, string circuitName,
            string circuitOption, string plateMaterial, string circuitColor, double circuitCSA, ConnectorHousing connDb, Dictionary<string, string> wireListMap)
            : base(design)
        {
            m_design = design;
            m_circuitTreeList = tl;
            m_cavityM = cavityM;
            m_cavityF = cavityF;
            m_circuitOption = circuitOption;
            m_circuitName = circuitName;
            m_plateMaterial = plateMaterial;
            m_circuitColor = circuitColor;
            m_circuitCSA = circuitCSA;
            m_connDb = connDb;
            _wireListMap = wireListMap;
        }
        #endregion

        #region Methods

        public override System.Collections.Generic.IEnumerable<GuiLabs.Undo.AbstractAction> ExecutionItems
        {
            get
            {
                System.Collections.Generic.List<GuiLabs.Undo.AbstractAction> exeActions = new System.Collections.Generic.List<GuiLabs.Undo.AbstractAction>();
                var layerAnno = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
                var layerOthers = AppHelper.GetLayer(m_design, HarnessLayerType.Others);

                bool isShowCavityNumber = false;
                // A cavity name that is not a number never shows the cavity number; numeric names
                // above 9 show the cavity number in the label.
                int cavityNumber;
                if (!string.IsNullOrEmpty(m_cavityM.Name) && int.TryParse(m_cavityM.Name, out cavityNumber) && cavityNumber > 9)
                    isShowCavityNumber = true;
                //============生成CircuitReference Model
                if (m_plateMaterial == "*")
                    m_plateMaterial = "G";
                // With the check above, this turns the two marker values into the materials that
                // get a terminal color block further down.
                if (m_plateMaterial == "@")
                    m_plateMaterial = "V";
                // The model's Id is read right after this to name the label, and its option
                // annotation id is filled in before the model creation is queued.
                CircuitReference circuitRef = new CircuitReference()
                {
                    Category = -9981,
                    CircuitName = m_circuitName,
                    OptionExpression = { Content = m_circuitOption },
                    PlateMaterial = m_plateMaterial
                };

                // Offset computed from other uses of the same circuit name on this connector's
                // internal number, and passed to the label placement.
                Lemonade.Mathmatics.Vector2D offset = FBDHelper.GetVector2DBySameCircuitName(m_design, m_circuitName, m_connDb.InternalNumber);

                var circuitTxt = FBDHelper.CreateCircuitTextFigure(m_design, m_cavityF, m_circuitName, isShowCavityNumber, offset);
                // Because the label shares the circuit id, relations pointing to
                // circuitTxt.UniqueName point to the circuit id.
                circuitTxt.UniqueName = circuitRef.Id;

                var contactPt = m_design.Document.Connectivities.FindItem<ContactPoint>(m_cavityM.ContactPoint);
                // The first queued step is this update that stores the circuit id on the cavity's
                // contact point.
                var act = new WiringSystem.Presentor.SingleAction.AddCircuitIdinContactPointAction(contactPt, circuitRef.Id); //cavity model update
                exeActions.Add(act);

                // An empty option gives no option text, and the model's option expression keeps no
                // annotation id.
                if (!string.IsNullOrEmpty(m_circuitOption))
                {
                    var circuitOption = WiringSystem.Presentor.Helper.FBDHelper.CreateCircuitOptionTextFigure(m_design, circuitTxt, m_circuitOption);
                    circuitOption.Tag = WiringSystem.Presentor.Helper.HarnessTags.CircuitOptionText;
                    circuitRef.OptionExpression.AnnotationId = circuitOption.UniqueName;
                    var actAddOption = new CreateFigureOnLayerAction(circuitOption, layerAnno, m_design.Presentor.SelectionService);
                    exeActions.Add(actAddOption);
                    // The parent relation id ties this relation to the circuit, as with the check
                    // box relation below.
                    var addOptionRelationAction = new CreateOneToOneRelation(m_design.RelationContainer, new OneToOneRelation(circuitOption.UniqueName, circuitTxt.UniqueName) { ParentRelationId = circuitRef.Id });
                    exeActions.Add(addOptionRelationAction);
                }

                //Insert Terminal Color Block
                if (circuitRef.PlateMaterial == "G" || circuitRef.PlateMaterial == "V")
                {
                    // Reached for "G" and "V", including values mapped from "*" and "@"; other
                    // materials get no terminal color block.
                    var colorBlock = WiringSystem.Presentor.Helper.FBDHelper.CreateTerminalColorBlock(m_design ,circuitTxt, circuitRef.PlateMaterial);
                    var actAddBlock = new CreateFigureOnLayerAction(colorBlock, layerAnno, m_design.Presentor.SelectionService);
                    exeActions.Add(actAddBlock);
                    var addBlockRelationAction = new CreateOneToOneRelation(m_design.RelationContainer, new OneToOneRelation(colorBlock.UniqueName, circuitTxt.UniqueName));
                    exeActions.Add(addBlockRelationAction);
                }

                //生成Connector多余的插入方向
                var insertFig = GetTerminalInsertFigure(circuitTxt);
                // Null means an arrow already exists, the cavity name is not numeric, the cavity
                // figure is missing, or no known direction was found.
                if (insertFig != null)
                {
                    var createAction = new CreateFigureOnLayerAction(insertFig, layerOthers, m_design.Presentor.SelectionService);
                    exeActions.Add(createAction);
                    var addRelationAction = new CreateOneToOneRelation(m_design.RelationContainer, new OneToOneRelation(insertFig.UniqueName, circuitTxt.UniqueName));
                    exeActions.Add(addRelationAction);
                }

                //Yellow Block
                bool showYellowBlock = false;
                // The two branches below are exclusive: no existing circuits give a plain color
                // block, one or more give a check box plus a color block.
                var circuitsMap = WiringSystem.Presentor.Helper.FindHelper.GetCircuitModelMapByCavityModel(m_design, m_cavityM);
                if (circuitsMap.Count == 0)
                {
                    // The last argument is true here and false in the branch with existing
                    // circuits; that is the only difference between the two color block calls.
                    var circuitCap = WiringSystem.Presentor.Helper.FBDHelper.GetColorBlock(m_circuitColor, m_circuitCSA, circuitTxt, m_cavityF, true);
                    circuitCap.Tag = WiringSystem.Presentor.Helper.HarnessTags.CircuitBlock;
                    var createCap = new CreateFigureOnLayerAction(circuitCap, layerOthers, m_design.Presentor.SelectionService);
                    exeActions.Add(createCap);
                    var addCapRelationAction = new CreateOneToOneRelation(m_design.RelationContainer, new OneToOneRelation(circuitCap.UniqueName, circuitTxt.UniqueName));
                    exeActions.Add(addCapRelationAction);
                }
                if (circuitsMap.Count > 0)
                {
                    List<IFigure> cFigs = new List<IFigure>();
 
                    // Red number text showing the cavity name, placed relative to the label.
                    var numberTxt = WiringSystem.Presentor.Helper.FBDHelper.CreateCircuitNumberTextFigure(m_design, circuitTxt, m_cavityM.Name);
                    numberTxt.StrokeColor = Color.Red;
                    cFigs.Add(numberTxt);

                    List<IFigure> figs = new List<IFigure>();
                    figs.Add(circuitTxt);
                    figs.Add(numberTxt);
                    // This compound is used only for its FitBox; the rectangle traces the joint
                    // box of label and number text, corners taken bottom-left, bottom-right,
                    // top-right, top-left.
                    var com = new CompoundFigure(figs);

                    var cs = new PointD[]{new PointD(com.FitBox.Left, com.FitBox.Bottom), 
                                          new PointD(com.FitBox.Right, com.FitBox.Bottom), 
                                          new PointD(com.FitBox.Right, com.FitBox.Top), 
                                          new PointD(com.FitBox.Left, com.FitBox.Top)
                         };
                    var rectangle = new PolylineFigure(cs, true);
                    rectangle.StrokeColor = Color.Red;
                    rectangle.SetBoundBoxes();
                    cFigs.Add(rectangle);
                    // The check box holds the number text and the rectangle but not the label,
                    // which is created on its own further down.
                    var checkBoxCom = new CompoundFigure(cFigs);
                    checkBoxCom.SetBoundBoxes();
                    checkBoxCom.Tag = HarnessTags.dtCheckBox;
                    var createCheckBox = new CreateFigureOnLayerAction(checkBoxCom, layerOthers, m_design.Presentor.SelectionService);
                    exeActions.Add(createCheckBox);
                    var addCheckBoxRelationAction = new CreateOneToOneRelation(m_design.RelationContainer, new OneToOneRelation(checkBoxCom.UniqueName, circuitTxt.UniqueName) { ParentRelationId = circuitRef.Id});
                    exeActions.Add(addCheckBoxRelationAction);
                    //生成黄色区块
                    var circuitCap = WiringSystem.Presentor.Helper.FBDHelper.GetColorBlock(m_circuitColor, m_circuitCSA, circuitTxt, m_cavityF, false);
                    circuitCap.Tag = WiringSystem.Presentor.Helper.HarnessTags.CircuitBlock;
                    var createCap = new CreateFigureOnLayerAction(circuitCap, layerOthers, m_design.Presentor.SelectionService);
                    exeActions.Add(createCap);
                    var addCapRelationAction = new CreateOneToOneRelation(m_design.RelationContainer, new OneToOneRelation(circuitCap.UniqueName, circuitTxt.UniqueName));
                    exeActions.Add(addCapRelationAction);
                }
                /////// Circuit Model
                var createModelAct = new CreateConnectivityModelAction(m_design, circuitRef);
                // Queued after the option annotation id was set, so the model is created with it.
                exeActions.Add(createModelAct);

                /////// Circuit figure
                var createAction3 = new ZenbeNex.Command.CreateFigureOnLayerAction(circuitTxt, layerAnno, m_design.Presentor.SelectionService);
                // The label is queued after the figures and relations that refer to it.
                exeActions.Add(createAction3);

                // Links the label to the cavity figure, not to the cavity model.
                var addRelationAction2 = new CreateOneToOneRelation(m_design.RelationContainer, new OneToOneRelation(circuitTxt.UniqueName, m_cavityF.UniqueName));
                exeActions.Add(addRelationAction2);

                return exeActions;
            }

        }

        /// <summary>
        /// Returns a new arrow figure for the cavity's terminal insertion direction from the
        /// connector data, or null when none applies.
        /// </summary>
        private IFigure GetTerminalInsertFigure(TextFigure circuitTxt)
        {
            //检查是否存在Connector改变插入方向的辅助箭头
            var figs = FindHelper.GetChildFigureListByParentId(m_design, m_cavityM.Id);
            // A child of the cavity tagged as a terminal direction means an arrow is already
            // present, so none is made.
            foreach (var f in figs)
            {
                if (f.Tag == null)
                    continue;
                if (f.Tag.ToString() == HarnessTags.TerminalDirection)
                    return null;
            }
            // A cavity name that is not a number gives no arrow.
            int cavityName = 0;
            // A null name skips this check and leaves cavityName at 0, so entries for cavity 0 are
            // matched; an empty or non-numeric name returns null.
            if (m_cavityM.Name != null && !int.TryParse(m_cavityM.Name, out cavityName))
                return null;
            // Looked up by the cavity model's id in the figure container, independent of
            // m_cavityF.
            var cavityF = m_design.Presentor.FigureContainer.FindFigure(m_cavityM.Id);
            if (cavityF == null)
                return null;
            string direction = "";
            // The first entry with a matching cavity number wins; spaces are removed and only the
            // first character is kept, e.g. " Up" becomes "U".
            foreach (var d in m_connDb.TerminalInsertionDirection)
            {
                if (d.CavityNumber == cavityName)
                {
                    direction = d.Direction.Replace(" ", "");
                    if (!string.IsNullOrEmpty(direction))
                    {
                        direction = direction[0].ToString();
                    }
                    break;
                }
            }
            // "U", "D", "L" and "R" map to 1 to 4; any other letter, including lower case, leaves
            // 0 and gives no arrow.
            int lineType = 0;
            if (direction == "U")
                lineType = 1;
            else if (direction == "D")
                lineType = 2;
            else if (direction == "L")
                lineType = 3;
            else if (direction == "R")
                lineType = 4;
            if (lineType != 0)
            {
                // Arrow width is 7% of the grid step X, e.g. grid step 10 gives 0.7.
                double width = m_design.SheetInformation.GridStepX * 0.07;
                var insertFig = FBDHelper.GetTerminalInsertDirection(lineType, width, cavityF);
                if (insertFig == null)
                    return null;
                else
                    return insertFig;
            }
            else
            {
                return null;
            }

        }
        #endregion
    }
}
