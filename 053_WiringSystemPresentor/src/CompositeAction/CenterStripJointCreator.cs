/*
 * Builds the undoable action list that places a strip split joint on a topology item. It creates
 * the part assignment, a slot, a cavity and a contact point, one compound figure and its
 * annotation texts, plus the relations and fixing that tie them to the owner. ExecutionItems
 * builds the whole list and sets mJointFigure. For each named circuit reference it then calls
 * AddSubJointCircuit, which reads mJointFigure's name to link that circuit's stacked texts to the
 * joint. The Get*Text helpers place a text on one of the symbol creator's pivot boundaries, and
 * every text is rotated about the click point by the angle of the given line segment.
 */
using DevExpress.XtraTreeList.StyleFormatConditions;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Core;
using Lemonade.Core.Action;
// using Lemonade.CrossCutting.Interface; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using MongoDB.Bson;
using System;
using System.Collections.Generic;
using System.Linq;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
// using WiringSystem.Model.Routing; (no file declares this namespace)
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;

namespace WiringSystem.Presentor.CompositeAction
{
    /// <summary>
    /// T is the topology item type that FindItem looks up by the owner id when the fixing is added.
    /// </summary>
    public class CenterStripJointCreator<T> : CompositeAction
        where T : TopologyItem
    {
        private readonly PartAdditionInfo m_pai;
        private readonly ISymbolCreator m_symbolCreator;
        /// <summary>
        /// Set inside ExecutionItems before any AddSubJointCircuit call, which reads its UniqueName
        /// for the circuit-to-joint relations.
        /// </summary>
        private CompoundFigure mJointFigure;
        /// <summary>
        /// Copied into a list at construction, so later changes to the caller's sequence do not
        /// change which circuits get annotated.
        /// </summary>
        private readonly List<CircuitReference> m_circuitRefs;
        /// <summary>
        /// May be null. In that case every rotation uses angle 0.
        /// </summary>
        private readonly ILineSegment m_ls;
        /// <summary>
        /// Pivot for every rotation of the joint symbol and its texts, so they all turn together as
        /// one rigid group.
        /// </summary>
        private readonly PointD m_clickPoint;

        public CenterStripJointCreator(IHarnessDesign design, PartAdditionInfo pai, ISymbolCreator sc, IEnumerable<CircuitReference> ciruitRefs, ILineSegment ls, PointD clickPoint)
            : base(design)
        {
            m_pai = pai;
            m_symbolCreator = sc;
            m_circuitRefs = new List<CircuitReference>(ciruitRefs);
            m_ls = ls;
            m_clickPoint = clickPoint;
        }

        public override IEnumerable<GuiLabs.Undo.AbstractAction> ExecutionItems
        {
            get
            {
                // The joint compound figure goes on the Others layer. Option, circuit, adjustment,
                // terminal and material texts go on the Annotation layer.
                ILayer otherLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
                ILayer annoLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);

                // Same object as strAssignment below, so it is non-null wherever it is used inside
                // that branch.
                var strip = m_pai.AssignmentItem as StripSplitJointAssignment;
                var list = new List<GuiLabs.Undo.AbstractAction>();
                // Always queued first. For an assignment that is not a ConnectorAssignment, it is
                // the only action returned.
                list.Add(new CreatePartAssignmentAction(m_design, m_pai.AssignmentItem));

                ISelectionService selService = m_design.Presentor.SelectionService;

                // Determine Rotation Angle of Figure with Line Segment which split joint equip.
                double figRotAngle = 0.0;
                // The angle comes from the segment's end points. Without a segment the joint stays
                // unrotated.
                if (m_ls != null)
                {
                    figRotAngle = SegmentOnTextCreator.GetTextRotationAngleOnSegment(m_ls.X1, m_ls.Y1, m_ls.X2, m_ls.Y2);
                }

                //New : Symbol이 맞을 경우
                var conAssignment = m_pai.AssignmentItem as ConnectorAssignment;
                if (conAssignment != null)
                {
                    var slot = new SlotAssignment();

                    // The slot id is added to the connector directly, not through an action. Each
                    // read of this property adds another new slot.
                    conAssignment.SlotAssignments.Add(slot.Id);
                    list.Add(new CreateConnectivityModelAction(m_design, slot));


                    var strAssignment = conAssignment as StripSplitJointAssignment;

                    if (strAssignment != null)
                    {
                        // The cavity and the contact point store each other's ids. The cavity is
                        // always named "1", so a strip joint gets exactly one cavity.
                        var contactPoint = new ContactPoint();
                        var cavity = new CavityAssignment()
                        {
                            ContactPoint = contactPoint.Id,
                            Name = "1"
                        };

                        contactPoint.CavityAssignment = cavity.Id;
                        list.Add(new AddCavityOnSlotAction(cavity, slot));
                        list.Add(new CreateConnectivityModelAction(m_design, cavity));
                        list.Add(new CreateConnectivityModelAction(m_design, contactPoint));


                        IFigure jointFigure;
                        jointFigure = m_symbolCreator.Create();

                        // Rotated before its pivot and identity are copied onto the new compound
                        // figure further down.
                        jointFigure = jointFigure.RotateAt(figRotAngle, m_clickPoint);

                        // Named by the assignment id, so the relation queued below links this
                        // figure to the same id.
                        jointFigure.UniqueName = strAssignment.Id;
                        jointFigure.Category = strAssignment.Category;

                        IRectangle2D bound;
                        // Boundaries are used by index: 2 holds the main circuit and the circuit
                        // column, 3 and 4 the left and right lengths, 5 shrink tube/USM/materials,
                        // 6 the option text, and 7 USM when a shrink tube text exists.
                        bound = m_symbolCreator.PivotBoundaries[2];

                        //Main Circuit Name in the Center of Split Joint
                        TextFigure MainCircuit;
                        // The text is always created at the origin. The move and rotation below
                        // happen only when the main circuit name is not empty.
                        MainCircuit = AnnoTextCreator.JointCircuitName(m_design, new PointD(0, 0), strAssignment.MainCircuit);

                        // Centring example: with the bound centre at (50,20) and the text centre
                        // at (10,5), the text moves by (40,15).
                        if(strAssignment.MainCircuit != "")
                        {
                            //find bound, bound rotate
                            double dX = bound.CenterX - MainCircuit.FitBox.CenterX;
                            double dY = bound.CenterY - MainCircuit.FitBox.CenterY;
                            MainCircuit.Move(new Vector2D(dX, dY));

                            //cw rotation
                            MainCircuit = MainCircuit.RotateAt(figRotAngle, m_clickPoint) as TextFigure;
                        }




                        // Position of Left Length Text
                        TextFigure leftText;
                        // The "0" format rounds each length to a whole number, so 12.6 is shown as
                        // "13".
                        leftText = GetLengthText(m_symbolCreator.PivotBoundaries[3], strAssignment.LeftJointInfo.Length.Component.ToString("0"), figRotAngle);

                        // Position of Right Length Text
                        TextFigure rightText;
                        rightText = GetLengthText(m_symbolCreator.PivotBoundaries[4], strAssignment.RightJointInfo.Length.Component.ToString("0"), figRotAngle);



                        // Position of Shrink Tube Text

                        IFigure shrinkTubeText = null;

                            // No shrink tube text is made for a null or empty code, or for "none"
                            // in any letter case, because ToUpper is compared with "NONE".
                            if (!string.IsNullOrEmpty(conAssignment.ShrinkTubeCode))
                        {
                             if (conAssignment.ShrinkTubeCode.ToUpper() != "NONE") // text wiith "None" use does not inpu
                             {
                                 shrinkTubeText = GetShrinkTubeText(m_symbolCreator.PivotBoundaries[5], conAssignment.ShrinkTubeCode, figRotAngle);
                             }
                        }


                        // Position of USM text
                        IFigure usmText = null;
                        // USM takes boundary 5 when that slot is free. If a shrink tube text
                        // already sits there, USM moves to boundary 7.
                        if (strip.IsUltraSonicMelting)
                        {
                            usmText = GetUSMText(shrinkTubeText == null ? m_symbolCreator.PivotBoundaries[5] : m_symbolCreator.PivotBoundaries[7], "USM", figRotAngle);
                        }


                        // Position of Material Texts
                        var MaterialList = new List<IFigure>();
                        // All materials start from boundary 5. The index i makes GetMaterialText
                        // shift each one by one text height.
                        for (int i = 0; i < strip.MaterialList.Count; i++)
                        {
                            MaterialList.Add(GetMaterialText(m_symbolCreator.PivotBoundaries[5], strip.MaterialList[i], figRotAngle, i));
                        }


                        // Collecting all the parts for Split joint
                        var figures = new List<IFigure>();

                        // Only a CompoundFigure's children are flattened into the group. A symbol
                        // of any other type contributes no figures here.
                        var footPrint = jointFigure as CompoundFigure;

                        if (footPrint != null) figures.AddRange(footPrint.Figures);
                        if (MainCircuit != null) figures.Add(MainCircuit);
                        figures.Add(leftText);
                        figures.Add(rightText);
                        if (usmText != null) figures.Add(usmText);
                        if (shrinkTubeText != null) figures.Add(shrinkTubeText);
                        figures.AddRange(MaterialList);

                        mJointFigure = new CompoundFigure(figures)
                        {
                            UniqueName = jointFigure.UniqueName,
                            Category = jointFigure.Category,
                            Tag = jointFigure.Tag,
                        };


                        //To set the SplitJoint pivot, it should set with previous pivot.
                        //Because the selectionService.selectedFigure pivot is changed to new pivot(edit mode in selectiontool.cs)
                        var jointFigureInfo = jointFigure as CompoundFigure;
                        // Pivot values come from the rotated symbol, not from the bounds of the
                        // larger merged group.
                        mJointFigure.PivotX = jointFigureInfo.PivotX;
                        mJointFigure.PivotY = jointFigureInfo.PivotY;


                        var createFigureAction = new CreateFigureOnLayerAction(mJointFigure, otherLayer, selService);
                        list.Add(createFigureAction);

                        // The figure is shown in the view at once, apart from the queued creation
                        // action.
                        m_design.Presentor.View.AddVisibleFigure(mJointFigure, 3);


                        //[중요] 컴파운드 Figure가 다른 CreateFigureOnLayerAction에서 생성된 컴파운드의 child를 갖게 되므로 주의 필요

                        var container = m_design.RelationContainer;
                        // The relation makes the assignment a child of the owner. The option
                        // text's name is added to it further down, after its action is queued.
                        var ownerId = m_pai.OwnerId;
                        var relation = new OneToOneRelation(m_pai.AssignmentItem.Id)
                        {
                            ParentRelationId = ownerId
                        };

                        list.Add(new CreateOneToOneRelation(container, relation));

                        var assemblyCategory = m_pai.AssignmentItem.Category;
                        // Looks up the owning topology item of type T, so the fixing is recorded
                        // on the item the part was added to.
                        var top = m_design.Document.Topologies.FindItem<T>(m_pai.OwnerId);
                        var addFixingAction = new AddFixingOnTopologyAction(top, new AssignmentInfo(m_pai.AssignmentItem.Id, assemblyCategory));
                        list.Add(addFixingAction); // 내부에서 Fixing 정보를 입력한다.

                        // An option text is created and related to the assignment only when the
                        // option expression has content.
                        if (!string.IsNullOrEmpty(m_pai.AssignmentItem.OptionExpression.Content))
                        {
                            var optionText = OptionText(m_symbolCreator.PivotBoundaries[6], m_pai.AssignmentItem.OptionExpression.Content, figRotAngle);
                            list.Add(new CreateFigureOnLayerAction(optionText, annoLayer, selService));
                            list.Add(OneToOneRelationCreation(optionText.UniqueName, m_pai.AssignmentItem.Id));
                            relation.AddAnnotation(optionText.UniqueName);
                        }


                        //CircuitName
                        var leftOrRight = "";
                        // Left and right circuit names stack separately, each list starting one
                        // text height from the bottom of boundary 2.
                        double leftMoveTerr = 0;
                        double rightMoveTerr = 0;

                        // Example: with a grid step of 10, textHeight is 4.5. The left circuits
                        // then sit at Bottom - 4.5, Bottom - 9, and so on.
                        double textHeight = m_design.SheetInformation.GridStepX * 0.45;
                        PointD subTextPosition = new PointD();


                        // Circuit references with a null or empty name are skipped entirely.
                        foreach (var circuit in m_circuitRefs.Where(t => !string.IsNullOrEmpty(t.CircuitName)))
                        {
                            // A name found in both joint infos ends up placed as "right". A name
                            // found in neither keeps the previous side and position, which start
                            // as "" and the default point.
                            if (strip.LeftJointInfo.CircuitNames.Any(cir => cir.Equals(circuit.CircuitName)))
                            {
                                leftOrRight = "left";
                                leftMoveTerr = leftMoveTerr + textHeight;
                                subTextPosition = new PointD(bound.CenterX, bound.Bottom - leftMoveTerr);
                            }

                            if (strip.RightJointInfo.CircuitNames.Any(cir => cir.Equals(circuit.CircuitName)))
                            {
                                leftOrRight = "right";
                                rightMoveTerr = rightMoveTerr + textHeight;
                                subTextPosition = new PointD(bound.CenterX, bound.Bottom - rightMoveTerr);
                            }

                            // Every circuit shares the one contact point created above, so all
                            // their ids collect on it.
                            var subCircuitRef = new SubJointPlaceInfo()
                            {
                                ContactPoint = contactPoint,
                                CircuitRef = circuit,
                                TextPosition = subTextPosition,
                                TextHeight = textHeight,
                                RotateAngle = figRotAngle
                            };

                            AddSubJointCircuit(list, subCircuitRef, leftOrRight);
                        }
                    }
                }

                return list;
            }
        }



       /// <summary>
       /// Needs mJointFigure to be set already. When arrow is "left" the name is right-aligned to
       /// TextPosition; any other value leaves it where JointCircuitName placed it.
       /// </summary>
       private void AddSubJointCircuit(List<GuiLabs.Undo.AbstractAction> executionItems, SubJointPlaceInfo sjp, string arrow) 
        {
            if (!string.IsNullOrEmpty(sjp.CircuitRef.CircuitName))
            {
                // The contact point records the circuit id directly, not through an undo action.
                sjp.ContactPoint.CircuitReferencesID.Add(sjp.CircuitRef.Id);
                var jointCirAnno = AnnoTextCreator.JointCircuitName(m_design, sjp.TextPosition, sjp.CircuitRef.CircuitName);

                if (arrow == "left")
                {
                    // Only the horizontal position changes: the text's right edge lands on
                    // TextPosition.X, so left-side names extend away from the centre.
                    double dX = sjp.TextPosition.X - jointCirAnno.FitBox.Right;
                    double dY = 0;

                    jointCirAnno.Move(new Vector2D(dX, dY));
                }

                // Rotation about the click point keeps the circuit names aligned with the rotated
                // joint symbol.
                jointCirAnno = jointCirAnno.RotateAt(sjp.RotateAngle, m_clickPoint) as TextFigure;

                // Named by the circuit reference id. The adjustment, terminal and material
                // relations use this name as their parent.
                jointCirAnno.UniqueName = sjp.CircuitRef.Id;
                jointCirAnno.Category = -9981;
                m_design.Presentor.View.AddVisibleFigure(jointCirAnno, 5);

                var annoLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
                var jointCirAnnoCreation = new CreateFigureOnLayerAction(jointCirAnno, annoLayer, m_design.Presentor.SelectionService);
                executionItems.Add(jointCirAnnoCreation);

                var circuitCreation = new CreateConnectivityModelAction(m_design, sjp.CircuitRef);
                executionItems.Add(circuitCreation);

                // Links the circuit name to the joint figure, so the name is tied to the joint's
                // compound figure.
                executionItems.Add(OneToOneRelationCreation(jointCirAnno.UniqueName, mJointFigure.UniqueName));

                //Display Adjustment and Shied Strip Length
                var rotatedFigure = jointCirAnno.RotateAt(-jointCirAnno.RotationAngle, new PointD(jointCirAnno.FitBox.CenterX, jointCirAnno.FitBox.CenterY));
                // rotatedFigure is the name turned back to zero angle about its own centre. The
                // sub texts are laid out against it, then each is rotated by the name's angle
                // about the same centre.
                rotatedFigure.SetTextBoundBoxes(m_design.Presentor.View.ViewHandler);            // 글자를 D3DLL을 통해 구하기 위해 MeasureString에서 구한 정확한 수치로 STextKernel 영역을 재설정한다.
                rotatedFigure.SetBoundBoxes();

                // Shield strip length alone never produces this text, because it is appended only
                // when strip or adjustment length is non-zero.
                if (sjp.CircuitRef.StripLength != 0 || sjp.CircuitRef.AdjustmentLength != 0)
                {
                    string adjustment = "";
                    // Positive adjustments get an explicit "+". Examples: adjustment 5, strip 8,
                    // shield 3 gives "+5/8/r3"; adjustment 0, strip 8 gives "/8"; adjustment -2
                    // alone gives "-2".
                    if (sjp.CircuitRef.AdjustmentLength != 0)
                        adjustment = sjp.CircuitRef.AdjustmentLength > 0 ? "+" + sjp.CircuitRef.AdjustmentLength.ToString() : sjp.CircuitRef.AdjustmentLength.ToString();

                    if (sjp.CircuitRef.StripLength != 0)
                        adjustment = adjustment + "/" + sjp.CircuitRef.StripLength.ToString();
                    if (sjp.CircuitRef.ShieldStripLength != 0)
                        adjustment = adjustment + "/r" + sjp.CircuitRef.ShieldStripLength.ToString();
                    var strCirAnno = AnnoTextCreator.CircuitAdjLengh(m_design, new PointD(0, 0), adjustment);

                    // The adjustment text's left edge meets the name's right edge, and their tops
                    // align, in the unrotated frame.
                    var textMove = new Vector2D(rotatedFigure.FitBox.Right - strCirAnno.FitBox.Left,
                                                rotatedFigure.FitBox.Top - strCirAnno.FitBox.Top);

                    strCirAnno.Move(textMove);
                    // Turned by the name's angle about the name's centre, so it keeps its place
                    // beside the name.
                    var adjFigure = strCirAnno.RotateAt(jointCirAnno.RotationAngle, new PointD(jointCirAnno.FitBox.CenterX, jointCirAnno.FitBox.CenterY));
                    adjFigure.SetTextBoundBoxes(m_design.Presentor.View.ViewHandler);            // 글자를 D3DLL을 통해 구하기 위해 MeasureString에서 구한 정확한 수치로 STextKernel 영역을 재설정한다.
                    adjFigure.SetBoundBoxes();

                    var creation = new CreateFigureOnLayerAction(adjFigure, annoLayer, m_design.Presentor.SelectionService);
                    executionItems.Add(creation);
                    // Parented to the circuit name, not to the joint figure.
                    executionItems.Add(OneToOneRelationCreation(adjFigure.UniqueName, jointCirAnno.UniqueName));
                }



                //Display Terminal and Submaterial in the CircuitRef
                double textY = -1;

                //terminal
                foreach (var ter in sjp.CircuitRef.Terminals)
                {
                    // Empty terminal entries are skipped without advancing textY, so they leave no
                    // gap in the column.
                    if (String.IsNullOrEmpty(ter))
                    {
                        continue;
                    }

                    var terText = AnnoTextCreator.CircuitTerminal(m_design, new PointD(0, 0), ter);
                    // textY starts at -1 and grows by each placed text's height. Terminals and
                    // then materials therefore form one centred column offset from the name's
                    // bottom.
                    var terMove = new Vector2D(rotatedFigure.FitBox.CenterX - terText.FitBox.CenterX,
                                                rotatedFigure.FitBox.Bottom - (terText.FitBox.Top + textY));
                    terText.Move(terMove);
                    var terFinal = terText.RotateAt(jointCirAnno.RotationAngle, new PointD(jointCirAnno.FitBox.CenterX, jointCirAnno.FitBox.CenterY));
                    terFinal.SetTextBoundBoxes(m_design.Presentor.View.ViewHandler);            // 글자를 D3DLL을 통해 구하기 위해 MeasureString에서 구한 정확한 수치로 STextKernel 영역을 재설정한다.
                    terFinal.SetBoundBoxes();

                    var terCreartion = new CreateFigureOnLayerAction(terFinal, annoLayer, m_design.Presentor.SelectionService);

                    executionItems.Add(terCreartion);
                    executionItems.Add(OneToOneRelationCreation(terFinal.UniqueName, jointCirAnno.UniqueName));
                    // Uses terText's height, which is measured before rotation, so the spacing is
                    // the same at any angle.
                    textY = textY + terText.Height;
                }

                
                // Materials continue the same textY offset as the terminals, so they follow after
                // the last terminal.
                foreach (var mat in sjp.CircuitRef.Materials)
                {
                    if (String.IsNullOrEmpty(mat))
                    {
                        continue;
                    }

                    var subText = AnnoTextCreator.CircuitSubMaterial(m_design, new PointD(0, 0), mat);
                    var subMove = new Vector2D(rotatedFigure.FitBox.CenterX - subText.FitBox.CenterX,
                                                rotatedFigure.FitBox.Bottom - (subText.FitBox.Top + textY));
                    subText.Move(subMove);
                    var subFinal = subText.RotateAt(jointCirAnno.RotationAngle, new PointD(jointCirAnno.FitBox.CenterX, jointCirAnno.FitBox.CenterY));
                    subFinal.SetTextBoundBoxes(m_design.Presentor.View.ViewHandler);            // 글자를 D3DLL을 통해 구하기 위해 MeasureString에서 구한 정확한 수치로 STextKernel 영역을 재설정한다.
                    subFinal.SetBoundBoxes();

                    var terCreartion = new CreateFigureOnLayerAction(subFinal, annoLayer, m_design.Presentor.SelectionService);

                    executionItems.Add(terCreartion);
                    executionItems.Add(OneToOneRelationCreation(subFinal.UniqueName, jointCirAnno.UniqueName));
                    // Each material line pushes the next one by its own height, just as terminal
                    // lines do.
                    textY = textY + subText.Height;
                }
            }
        }

        /// <summary>
        /// Creates the text at the bound's lower-left corner, moves it so both centres coincide,
        /// then rotates it with the joint.
        /// </summary>
        private TextFigure GetLengthText(IRectangle2D bound, string text,double rotAngle)
        {
            TextFigure textFig; // Text는 StringTable 에서 확인하여 처리
            textFig = AnnoTextCreator.JointPosition(m_design, new PointD(bound.Left, bound.Bottom), text);

            double dX = bound.CenterX - textFig.FitBox.CenterX;
            double dY = bound.CenterY - textFig.FitBox.CenterY;

            textFig.Move(new Vector2D(dX, dY));

            //cw rotation
            textFig = textFig.RotateAt(rotAngle, m_clickPoint) as TextFigure;

            return textFig;
        }

        /// <summary>
        /// Same centre-then-rotate placement as GetLengthText, using the USM text style.
        /// </summary>
        private TextFigure GetUSMText(IRectangle2D bound, string text, double rotAngle)
        {
            TextFigure textFig;

            //움직일 off set text 준비
            textFig = AnnoTextCreator.JointUSM(m_design, new PointD(bound.Left, bound.Bottom), text);

            double dX = bound.CenterX - textFig.FitBox.CenterX;
            double dY = bound.CenterY - textFig.FitBox.CenterY;

            textFig.Move(new Vector2D(dX, dY));

            //cw rotation
            textFig = textFig.RotateAt(rotAngle, m_clickPoint) as TextFigure;

            return textFig;

        }


        /// <summary>
        /// Same centre-then-rotate placement as GetLengthText, using the shrink tube text style.
        /// </summary>
        private TextFigure GetShrinkTubeText(IRectangle2D bound, string text,double rotAngle)
        {
            TextFigure textFig;

            //움직일 off set text 준비
            textFig = AnnoTextCreator.ShirinkTube(m_design, new PointD(bound.Left, bound.Bottom), text);

            double dX = bound.CenterX - textFig.FitBox.CenterX;
            double dY = bound.CenterY - textFig.FitBox.CenterY;

            textFig.Move(new Vector2D(dX, dY));

            //cw rotation
            textFig = textFig.RotateAt(rotAngle, m_clickPoint) as TextFigure;

            return textFig;

        }

        /// <summary>
        /// Unlike the centred helpers, the text is anchored by its left edge and top rather than by
        /// its centre.
        /// </summary>
        private TextFigure GetMaterialText(IRectangle2D bound, string text, double rotAngle, int i)
        {
            TextFigure textFig;

            //움직일 off set text 준비
            textFig = AnnoTextCreator.ShirinkTube(m_design, new PointD(0, 0), text);

            // The text's left edge meets the bound's right edge, so materials appear beside the
            // boundary rather than inside it.
            double dX = bound.Right - textFig.FitBox.Left;
            // Each index moves the top down by one text height: with height 4, index 2 is offset
            // by 8 from bound.Y.
            double dY = bound.Y - (textFig.FitBox.Top + textFig.FitBox.Height * i);

            textFig.Move(new Vector2D(dX, dY));

            //cw rotation
            textFig = textFig.RotateAt(rotAngle, m_clickPoint) as TextFigure;

            return textFig;
        }

        /// <summary>
        /// Aligns the text's FitBox X and Y with the bound's X and Y rather than centring it, then
        /// rotates it with the joint.
        /// </summary>
        private TextFigure OptionText(IRectangle2D bound, string text,double rotAngle)
        {
            TextFigure textFig;

            //움직일 off set text 준비
            textFig = AnnoTextCreator.Option(m_design, new PointD(0, 0), text);
            double dX = bound.X - textFig.FitBox.X;
            double dY = bound.Y - textFig.FitBox.Y;
            textFig.Move(new Vector2D(dX, dY));

            //cw rotation
            textFig = textFig.RotateAt(rotAngle, m_clickPoint) as TextFigure;

            return textFig;
        }

        /// <summary>
        /// Builds a relation making childId a child of ownerId in the design's relation container,
        /// wrapped as an undoable action.
        /// </summary>
        private GuiLabs.Undo.AbstractAction OneToOneRelationCreation(string childId, string ownerId)
        {
            var relation = new OneToOneRelation(childId) { ParentRelationId = ownerId };
            return new CreateOneToOneRelation(m_design.RelationContainer, relation);
        }

        /// <summary>
        /// Groups the placement inputs for one circuit's annotations. ExecutionItems overwrites
        /// every default set by the constructor.
        /// </summary>
        private class SubJointPlaceInfo
        {
            public SubJointPlaceInfo() 
            {
                ContactPoint = new ContactPoint();
                CircuitRef = new CircuitReference();
                TextPosition = new PointD();
                TextHeight = 0;
                RotateAngle = 0;
            }
            public ContactPoint ContactPoint { get; set; }
            public CircuitReference CircuitRef { get; set; }
            public PointD TextPosition { get; set; }
            public double TextHeight { get; set; }
            public double RotateAngle { get; set; }
        }
    }
}
