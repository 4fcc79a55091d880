/*
 * Builds the undoable steps that lay out up to four tape materials on a segment: a base tape and
 * tapes 1 to 3. ExecutionItems counts the filled material fields, then calls CreateTapeMaterial
 * for each one in order, with a y value that drops by 7 per material drawn. Each call makes a
 * material figure on the ExteriorMaterial layer, a tube assignment, a relation to the segment and
 * a fixing entry. Tapes 1 to 3 also get a material label and an option label. While the list is
 * being built, tapping names and annotation ids are written straight into the segment's
 * PartProperties, outside any returned action.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GuiLabs.Undo;
using ZenbeNex;
using Lemonade.Mathmatics;
using ZenbeNex.Command;
// using ZenbeNex.Command.Policy; (no file declares this namespace)
using ZenbeNex.CompoundCommand;
// using ZenbeNex.CompoundCommand.Policy; (no file declares this namespace)
using Lemonade.Core;
using Lemonade.Core.Action;
// using ZenbeNex.Figures.Splines; (no file declares this namespace)
// using ZenbeNex.Figures.Geometries; (no file declares this namespace)
using System.Windows.Forms;
// using ZenbeNex.Detail; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
using WiringSystem.Model.Parts;
using WiringSystem.Model;
using WiringSystem.Model.Topology;
// using WiringSystem.Model.Circuits; (no file declares this namespace)
using WiringSystem.Model.PartAssignments;
// using WiringSystem.Presentor.Serialize; (no file declares this namespace)
using WiringSystem.Presentor.SingleAction;
// using WiringSystem.Presentor.Details; (no file declares this namespace)
// using WiringSystem.Presentor.Models; (no file declares this namespace)
using WiringSystem.Presentor.Controller.CompositeAction;
using WiringSystem.Model.Foundation;
using ZenbeNex.Kernel;

namespace WiringSystem.Presentor.CompositeAction
{
    public class FBDTubeCreation : CompositeAction
    {
        /// <summary>
        /// Its segment's PartProperties are written here, and its segment id selects the relations
        /// scanned for bundle calibration.
        /// </summary>
        private readonly SegmentCreationInfo m_sci;
        /// <summary>
        /// Holds the layout fields, the segment figure used to place labels, and the segment that
        /// the relation and fixing entry point to.
        /// </summary>
        private FBDTubeCreationInfo m_ftc; 
        /// <summary>
        /// Supplies the option texts for tapes 1 to 3, the label colour and the settings passed to
        /// Create2.
        /// </summary>
        private Gui.FBD_UI.LayoutUIInfo m_layoutInfo;

        public FBDTubeCreation(IHarnessDesign design, FBDTubeCreationInfo ftc, 
            SegmentCreationInfo sci, Gui.FBD_UI.LayoutUIInfo layoutinfo) : base(design)
        {
            this.m_ftc = ftc;
            this.m_sci = sci;
            m_layoutInfo = layoutinfo;
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> actionList = new List<AbstractAction>();

                //segment 하위에 튜브가 몇개가 존재하는지 표현한다. 이를 ytuple에서 빼줌
                int matCount = 0;

                #region 텍스트 슬리브가 없는경우를 고려해 기존 else 조건문 없앰
                // matCount counts every filled field, including a base tape of "A" or "B" that is
                // later not drawn. It drives the label offsets in CreateTapeMaterial.
                if (!string.IsNullOrEmpty(m_ftc.LayoutInfo.BaseTape)) matCount++;
                if (!string.IsNullOrEmpty(m_ftc.LayoutInfo.Tape1Material)) matCount++;
                if (!string.IsNullOrEmpty(m_ftc.LayoutInfo.Tape2Material)) matCount++;
                if (!string.IsNullOrEmpty(m_ftc.LayoutInfo.Tape3Material)) matCount++;
                #endregion 

                double yValue = 0;  //material들의 y 값 레이아웃

                #region BaseTape 일 경우 그림  생성 , 텍스트슬리브가 없는경우 조건문 추가함
                if (!string.IsNullOrEmpty(m_ftc.LayoutInfo.BaseTape))
                {
                    // A lone base tape is always drawn. With more materials it is skipped when its
                    // text is exactly "A" or "B", and yValue then stays at 0 for the next
                    // material.
                    if (matCount == 1)
                    {
                        List<AbstractAction> tmList = CreateTapeMaterial
                            (m_ftc.LayoutInfo.BaseTape, HarnessTags.BaseTape, string.Empty, yValue, matCount);
                        // A null result (a base tape whose method letter appears more than once)
                        // adds nothing, yet yValue still drops by 7.
                        if (tmList != null)
                            actionList.AddRange(tmList);
                        // yValue is passed by value, so only these decrements move later
                        // materials; changes made inside CreateTapeMaterial stay local.
                        yValue = yValue - 7;
                    }
                    else if (matCount > 1)
                    {
                        //200841 basetape의 text가 A와 B일수 없기때문 text가 없는 상황만 공백 출력 
                        if (!m_ftc.LayoutInfo.BaseTape.Equals("A") && !m_ftc.LayoutInfo.BaseTape.Equals("B"))
                        {
                            List<AbstractAction> tmList = CreateTapeMaterial
                                    (m_ftc.LayoutInfo.BaseTape, HarnessTags.BaseTape, string.Empty, yValue, matCount);
                            if (tmList != null)
                                actionList.AddRange(tmList);
                            yValue = yValue - 7;
                        }
                    }
                }
                #endregion

                if (!string.IsNullOrEmpty(m_ftc.LayoutInfo.Tape1Material))
                {
                    List<AbstractAction> tmList = CreateTapeMaterial
                        (m_ftc.LayoutInfo.Tape1Material, HarnessTags.Tape1mat, m_layoutInfo.Option1, yValue, matCount);
                    if (tmList != null)
                        actionList.AddRange(tmList);
                    yValue = yValue - 7;
                }

                if (!string.IsNullOrEmpty(m_ftc.LayoutInfo.Tape2Material))
                {
                    List<AbstractAction> tmList = CreateTapeMaterial
                        (m_ftc.LayoutInfo.Tape2Material, HarnessTags.Tape2mat, m_layoutInfo.Option2, yValue, matCount);
                    if (tmList != null)
                        actionList.AddRange(tmList);
                    yValue = yValue - 7;
                }

                if (!string.IsNullOrEmpty(m_ftc.LayoutInfo.Tape3Material))
                {
                    List<AbstractAction> tmList = CreateTapeMaterial
                        (m_ftc.LayoutInfo.Tape3Material, HarnessTags.Tape3mat, m_layoutInfo.Option3, yValue, matCount);
                    if (tmList != null)
                        actionList.AddRange(tmList);
                    yValue = yValue - 7;
                }
                return actionList;
            }
        }

        /// <summary>
        /// Handles one material. It finds a calibration value from the segment's bundle label and
        /// asks FBDHelper for the material figure. It then records tapping data on the segment,
        /// creates the tube assignment and labels, and finally queues the figure, its segment
        /// relation and the fixing entry.
        /// </summary>
        private List<AbstractAction> CreateTapeMaterial(string tapeMaterial, string tapeMatType, string option, double yValue, int matCount)
        {
            List<AbstractAction> actionList = new List<AbstractAction>();

            ILayer layerOthers = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            ILayer layerLine = AppHelper.GetLayer(m_design, HarnessLayerType.ExteriorMaterial);
            ILayer layerAnnotation = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);

            // All one-to-one relations in the design. Only those whose ParentRelationId is m_sci's
            // segment id are examined.
            IDictionary<string, IOneToOneRelation> names = m_design.RelationContainer.OneToOneRelations;

            #region Tube property에 부여할 텍스트 ID
            string tappingMatAtextID = "";
            string tappingMatOtextID = "";
            #endregion

            bool addProperty = true;

            // Index into Segment.PartProperties: 1, 2 or 3 for the three tapes, and 0 for the base
            // tape.
            int tType = 0;

            //밴드 표현을 위해 mat과 text를 검색하여 캘리브레이션 적용 할 value 구하기
            double calvalue = 7;

            if (tapeMatType.Equals(HarnessTags.Tape1mat))
                tType = 1;
            else if (tapeMatType.Equals(HarnessTags.Tape2mat))
                tType = 2;
            else if (tapeMatType.Equals(HarnessTags.Tape3mat))
                tType = 3;

            foreach (KeyValuePair<string, IOneToOneRelation> relation in names)
            {
                //relation list 검색구간
                if (relation.Value.ParentRelationId.Equals(m_sci.Segment.Id))
                {
                    // Relations are keyed by the child figure's name. Only TextFigures on the
                    // Annotation layer that have a Tag are considered.
                    TextFigure sgFigure = layerAnnotation.FindFigure(relation.Key) as TextFigure;

                    if (sgFigure == null ||  sgFigure.Tag ==null)
                    {
                        continue;
                    }

                    //mat 에 tag가 카테고리에도 있지 않고 어노테이션 타입도 아니므로 카테고리로만 판단하거나 
                    //타입을 리계산해야함
                    if(sgFigure.Tag.ToString().Equals("BundleInfo"))
                    {
                        if(sgFigure.FillColor.Name.Equals("ffff0000"))
                        {
                            string bundleY =sgFigure.Text;
                            if(!string.IsNullOrEmpty(bundleY))
                                calvalue =FBDHelper.GetCalibrationValue(Convert.ToDouble(bundleY));
                        }
                    }
                }
            }

            // A null figure ends this material with an empty list and no segment changes.
            IFigure tf = FBDHelper.GetLayOutMaterialFigure(tapeMaterial, m_ftc, tapeMatType, yValue,calvalue);
            if (tf == null)
                return new List<AbstractAction>();

            if(tapeMatType.Equals(HarnessTags.BaseTape))    //base tape일 경우
            {
                // The first of A, B or C found is the tapping method, and the text before it is
                // the material name. "X1A" gives material X1 with method A, and plain "A" sets
                // only the method. A is tested first, so "BA" gives material B with method A, and
                // any text after the letter is not stored.
                if (tapeMaterial.Contains("A"))
                {
                    string[] sArray = tapeMaterial.Split('A');

                    // A letter that appears more than once splits into three or more parts, so
                    // null is returned before any property is written.
                    if (sArray.Length != 2)
                        return null;   //A or B가 2개 이상임

                    if (!string.IsNullOrEmpty(sArray[0]))
                    {
                        m_sci.Segment.PartProperties[tType].TappingMaterial.Name = sArray[0];
                        m_sci.Segment.PartProperties[tType].TappingMethod.Name = "A";
                    }

                    if (string.IsNullOrEmpty(sArray[0]))
                    {
                        m_sci.Segment.PartProperties[tType].TappingMethod.Name = "A";
                    }
                }
                else if (tapeMaterial.Contains("B"))
                {
                    string[] sArray = tapeMaterial.Split('B');

                    if (sArray.Length != 2)
                        return null;   //A or B가 2개 이상임

                    if (!string.IsNullOrEmpty(sArray[0]))
                    {
                        m_sci.Segment.PartProperties[tType].TappingMaterial.Name = sArray[0];
                        m_sci.Segment.PartProperties[tType].TappingMethod.Name = "B";
                    }

                    if (string.IsNullOrEmpty(sArray[0]))
                    {
                        m_sci.Segment.PartProperties[tType].TappingMethod.Name = "B";
                    }
                }
                else if (tapeMaterial.Contains("C"))
                {
                    string[] sArray = tapeMaterial.Split('C');

                    if (sArray.Length != 2)
                        return null;   //A or B가 2개 이상임

                    if (!string.IsNullOrEmpty(sArray[0]))
                    {
                        m_sci.Segment.PartProperties[tType].TappingMaterial.Name = sArray[0];
                        m_sci.Segment.PartProperties[tType].TappingMethod.Name = "C";
                    }

                    if (string.IsNullOrEmpty(sArray[0]))
                    {
                        m_sci.Segment.PartProperties[tType].TappingMethod.Name = "C";
                    }
                }
            }

            // Every material figure gets the tube category and the tapping-material tag, whatever
            // its type.
            tf.Category = (int)ItemCategory.TubeAssignment;
            tf.Tag = HarnessTags.TappingMaterial;

            if (addProperty)
            {
                // TappingTypeCode is a fixed literal. OptionExpression starts empty and is filled
                // only when the option label is made.
                TubeAssignment newTube = new TubeAssignment
                {
                    Category = (int)ItemCategory.TubeAssignment,
                    Name = tapeMaterial,
                    OptionExpression = new OptionExpression(),
                    Length = m_ftc.LayoutInfo.LayoutLength,
                    TappingTypeCode = "추후 결정",
                };
                actionList.Add(new CreatePartAssignmentAction(m_design, newTube));

                // The figure shares the tube assignment's Id, so its relations and fixing entry
                // point to the assignment.
                tf.UniqueName = newTube.Id;

                if (tapeMatType.Equals(HarnessTags.BaseTape))
                {
                    // A base tape's annotation id is its own figure, and it gets no text labels.
                    m_sci.Segment.PartProperties[tType].TappingMaterial.AnnotationId = tf.UniqueName;
                }

                else
                {
                    double tappingOffset = 0;

                    // Without a base tape, the labels move a further 7 down through tappingOffset.
                    if (string.IsNullOrEmpty(m_ftc.LayoutInfo.BaseTape))
                    {
                        tappingOffset = -7;


                    }

                    int gap = 1;

                    //200821 basetape 유무와 관련한 offset 수정
                    if (matCount == 1)
                    {
                        if (string.IsNullOrEmpty(m_ftc.LayoutInfo.BaseTape))
                        {

                            // With one material and no base tape, this is tape 1; its label lands
                            // at -1.5 - 7 = -8.5.
                            yValue = -1.5;
                        }
                    }

                    if (matCount == 2)
                    {
                        //2개 일때는 -7.5=직선역할
                        if (string.IsNullOrEmpty(m_ftc.LayoutInfo.BaseTape))
                        {
                            if (yValue == -7)
                                yValue = yValue + gap;
                        }
                        // Without a base tape, tape 1 arrives at 0 and ends at -8.5, or -15.5
                        // after the offset. Tape 2 arrives at -7, becomes -6 and ends at -21.5.
                        // With a drawn base tape, tape 1 arrives at -7 and ends at -15.5 with no
                        // offset.
                        yValue = yValue - 8.5;
                    }

                    if (matCount == 3)
                    {
                        // These checks run in sequence on the already changed value, so -7, -14
                        // and -21 become -6, -12 and -18, and each is matched only once.
                        if (yValue == -7)
                            yValue = yValue + gap;

                        if (yValue == -14)
                            yValue = yValue + (gap * 2);

                        if (yValue == -21)
                            yValue = yValue + (gap * 3);

                        if (!string.IsNullOrEmpty(m_ftc.LayoutInfo.BaseTape))
                        {
                            if (yValue == -14)
                                yValue = yValue + gap;
                        }
                        // Example with a drawn base tape: tape 1 arrives at -7, becomes -6 and
                        // ends at -21.5; tape 2 arrives at -14, becomes -12 and ends at -27.5.
                        yValue = yValue - 15.5;
                    }

                    if (matCount == 4)
                    {
                        if (yValue == -7)
                            yValue = yValue + gap;

                        if (yValue == -14)
                            yValue = yValue + (gap * 2);

                        if (yValue == -21)
                            yValue = yValue + (gap * 3);

                        // With the base tape drawn, tapes 1 to 3 arrive at -7, -14 and -21, become
                        // -6, -12 and -18, and end at -28.5, -34.5 and -40.5.
                        yValue = yValue - 22.5;
                    }
                    #region Tapping material text 붙이기
                    // The label position is relative to the segment figure, which is cast to
                    // ILineSegment. yValue plus tappingOffset gives the vertical offset.
                    SegmentOnTextCreator sotc = 
                        new SegmentOnTextCreator(m_design, m_ftc.SegmentFigure as ILineSegment,
                        tapeMaterial, HarnessTags.TappingMaterial, new PointD(0, yValue + tappingOffset));

                    // When Create2 returns null, neither label is made and no annotation ids are
                    // recorded, so the segment relation carries no annotations.
                    TextFigure textF = sotc.Create2(m_layoutInfo, tapeMatType );

                    if (textF != null)
                    {
                        textF.FillColor = m_layoutInfo.Color;

                        textF.Category = (int)ItemCategory.Annotation;
                        textF.Tag = HarnessTags.TappingMaterialAnnotation;

                        tappingMatAtextID = textF.UniqueName;
                        m_sci.Segment.PartProperties[tType].TappingMaterial.AnnotationId = tappingMatAtextID;

                        CreateFigureOnLayerAction cot = new CreateFigureOnLayerAction(textF, layerAnnotation, m_design.Presentor.SelectionService);
                        actionList.Add(cot);
                        OneToOneRelation  otor = new OneToOneRelation(textF.UniqueName, tf.UniqueName, "");
                        actionList.Add(new CreateOneToOneRelation(m_design.RelationContainer, otor));


                        SegmentOnTextCreator sotc1 = new SegmentOnTextCreator(m_design, m_ftc.SegmentFigure as ILineSegment, 
                            option, 
                            HarnessTags.TappingMaterialOption, new PointD(0, yValue + tappingOffset));
                        // The option label is offset by half the material label's width plus 1;
                        // for example, a width of 6 gives 4.
                        TextFigure textF1 = sotc1.Create3(textF.FitBox.Width/2+1);
                        if (textF1 != null)
                        {
                            textF1.FillColor = Color.Yellow;


                            textF1.Category = (int)ItemCategory.Annotation;
                            textF1.Tag = HarnessTags.TappingMaterialOption;

                            tappingMatOtextID = textF1.UniqueName;

                            newTube.OptionExpression.AnnotationId = textF1.UniqueName;
                            newTube.OptionExpression.Content =option;

                            CreateFigureOnLayerAction cot1 = new CreateFigureOnLayerAction(textF1, layerAnnotation, m_design.Presentor.SelectionService);
                            actionList.Add(cot1);
                            OneToOneRelation otor1 = new OneToOneRelation(textF1.UniqueName, tf.UniqueName, "");
                            actionList.Add(new CreateOneToOneRelation(m_design.RelationContainer, otor1));
                        }
                    }
                    #endregion
                }
            }

            // The material figure's creation is queued after any label actions and their relations
            // to it.
            CreateFigureOnLayerAction cof = new CreateFigureOnLayerAction(tf, layerLine, m_design.Presentor.SelectionService);
            actionList.Add(cof);

            // Relation from the material figure to m_ftc's segment, with the label ids attached as
            // annotations when the labels were made.
            OneToOneRelation OTOr = new OneToOneRelation(tf.UniqueName, m_ftc.Segment.Id, "");
            if (!string.IsNullOrEmpty(tappingMatAtextID))
                OTOr.AddAnnotation(tappingMatAtextID);
            if (!string.IsNullOrEmpty(tappingMatOtextID))
                OTOr.AddAnnotation(tappingMatOtextID);


            actionList.Add(new CreateOneToOneRelation(m_design.RelationContainer, OTOr));

            //Fixing assignment information related to Segment
            if (m_ftc.Segment != null)
            {
                // The fixing entry on the segment records the figure's name and the tube category.
                AddFixingOnTopologyAction addFAction = new AddFixingOnTopologyAction(m_ftc.Segment, new AssignmentInfo(tf.UniqueName, tf.Category));
                actionList.Add(addFAction);
            }

            return actionList;
        }

    }
}
