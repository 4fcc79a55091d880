/*
 * Builds the undoable step list for placing a clip part on a topology item. The list holds the
 * part assignment, its relation and fixing on the owner item, a copied and rotated figure, and
 * text labels for the clip's section, code, part number and option expression. ExecutionItems
 * assembles all of it from the PartAdditionInfo and the constructor arguments each time it is
 * read. GetClipText creates one label at the origin and shifts it next to the placed figure's
 * bounding box. Each label is linked twice: its name is added as an annotation on the
 * assignment-to-owner relation, and it gets its own one-to-one relation whose parent is the
 * assignment Id.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Core;
using Lemonade.Core.Action;
// using Lemonade.CtrlLibrary; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using WiringSystem.Model;
// using WiringSystem.Model.Interface; (no file declares this namespace)
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;
// using Lemonade.Relation; (no file declares this namespace)

#endregion

namespace WiringSystem.Presentor.CompositeAction
{
    /// <summary>
    ///     Clip零件放置操作。用于放置clip、或放置支架clip跟固定点绑定
    /// </summary>
    public class PartAdditionOnClip<T> : CompositeAction where T : TopologyItem
    {
        #region Fields

        /// <summary>
        /// Supplies the assignment item, its template figure and the owner topology item id; it is
        /// read afresh on every ExecutionItems call.
        /// </summary>
        private readonly PartAdditionInfo _mPai;

        // 支架clip放置时的support图元
        private readonly IFigure _mNodeFigure;

        // topology中图的角度
        private readonly double _mAngle;

        /// <summary>
        /// Reference point on the template figure; when set, the copied figure is shifted so this
        /// point lands on the node figure's center. The constructor always replaces this
        /// initializer.
        /// </summary>
        private PointD _mOp = new PointD();

        #endregion

        #region Constructors

        /// <summary>
        /// angle becomes the copied figure's rotation and drives label placement; selNodeFigure is
        /// read only when oPoint differs from a default PointD.
        /// </summary>
        public PartAdditionOnClip(IHarnessDesign design, PartAdditionInfo pai, IFigure selNodeFigure, double angle,
            PointD oPoint)
            : base(design)
        {
            _mPai = pai;
            _mNodeFigure = selNodeFigure;
            _mAngle = angle;
            _mOp = oPoint;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Every read builds new actions and a new figure copy and adds that copy to the view, so
        /// two reads yield two separate sets.
        /// </summary>
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                var items = new List<AbstractAction>();

                var assignment = _mPai.AssignmentItem;
                // The assignment creation is listed first, ahead of the relations and figures that
                // refer to its Id.
                items.Add(new CreatePartAssignmentAction(m_design, assignment));

                // Create partassignment with relation in document
                var container = m_design.RelationContainer;

                var ownerTopologyItemId = _mPai.OwnerId;

                // Links the assignment to its owner topology item. Label names are added to this
                // same object further down, after it has already been handed to
                // CreateOneToOneRelation.
                var ootorAction =
                    new OneToOneRelation(assignment.Id) {ParentRelationId = ownerTopologyItemId};

                items.Add(new CreateOneToOneRelation(container, ootorAction));

                var category = _mPai.AssignmentItem.Category;

                // T fixes which kind of topology item the owner id is looked up as.
                var ownerTopologyItem =
                    m_design.Document.Topologies.FindItem<T>(ownerTopologyItemId);

              
                #region assignment with owner relation in document.
                var assignmentsInfo = new AssignmentInfo(assignment.Id, category);
                var fixingAction = new AddFixingOnTopologyAction(ownerTopologyItem, assignmentsInfo);
                items.Add(fixingAction);

                // Create partAssignmentFigure
                var newFigure = _mPai.AssignmentFigure.Copy();
                // Naming the figure after the assignment Id is what ties the drawing to the
                // assignment record.
                newFigure.UniqueName = assignment.Id;
                newFigure.Category = category;
                newFigure.RotationAngle = _mAngle;

                // Worked example: _mOp (10,20) and a node center of (110,70) give a move of
                // (100,50), which puts the reference point on the node center.
                if (_mOp!=new PointD())
                {
                    newFigure.Move(new Vector2D(_mNodeFigure.FitBox.CenterX - _mOp.X, _mNodeFigure.FitBox.CenterY - _mOp.Y));
                }

                var layer2Create = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
                var action = new CreateFigureOnLayerAction(newFigure, layer2Create, m_design.Presentor.SelectionService);
                items.Add(action);

                // The figure is added to the view while the list is being built, before any listed
                // action runs; the 3 is passed through unchanged.
                m_design.Presentor.View.AddVisibleFigure(newFigure, 3);
                #endregion

                #region Create clip annotation and have relations in document.

                // The assignment must be a ClipAssignment with a non-null OptionExpression,
                // because its fields are read below without checks.
                var thisClip = _mPai.AssignmentItem as ClipAssignment;

                var annoLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
                var figCtrl = m_design.Presentor.SelectionService;
                OneToOneRelation ootorAnoRelation;

                // A non-empty Section yields two labels, A on the top edge and B on the bottom
                // edge. Each label goes through the same four steps: it is made, annotated on the
                // owner relation, placed on the annotation layer and related to the assignment Id.
                if (!string.IsNullOrEmpty(thisClip.Section))
                {
                    var textSectionA = GetClipText(newFigure.FitBox, thisClip.Section, HarnessTags.ClipSectionA,
                        _mAngle, thisClip.RazorType);

                    ootorAction.AddAnnotation(textSectionA.UniqueName);
                    items.Add(new CreateFigureOnLayerAction(textSectionA, annoLayer, figCtrl));

                    ootorAnoRelation = new OneToOneRelation(textSectionA.UniqueName)
                    {
                        ParentRelationId = _mPai.AssignmentItem.Id
                    };
                    items.Add(new CreateOneToOneRelation(container, ootorAnoRelation));
                    var textSectionB = GetClipText(newFigure.FitBox, thisClip.Section, HarnessTags.ClipSectionB,
                        _mAngle, thisClip.RazorType);

                    ootorAction.AddAnnotation(textSectionB.UniqueName);
                    items.Add(new CreateFigureOnLayerAction(textSectionB, annoLayer, figCtrl));

                    ootorAnoRelation = new OneToOneRelation(textSectionB.UniqueName)
                    {
                        ParentRelationId = _mPai.AssignmentItem.Id
                    };
                    items.Add(new CreateOneToOneRelation(container, ootorAnoRelation));
                }

                if (!string.IsNullOrEmpty(thisClip.ClipCode))
                {
                    var textClipCode = GetClipText(newFigure.FitBox, thisClip.ClipCode, HarnessTags.ClipCode,
                        _mAngle, thisClip.RazorType);

                    ootorAction.AddAnnotation(textClipCode.UniqueName);
                    items.Add(new CreateFigureOnLayerAction(textClipCode, annoLayer, figCtrl));

                    ootorAnoRelation = new OneToOneRelation(textClipCode.UniqueName)
                    {
                        ParentRelationId = _mPai.AssignmentItem.Id
                    };

                    items.Add(new CreateOneToOneRelation(container, ootorAnoRelation));
                }

                if (!string.IsNullOrEmpty(thisClip.PartNumber))
                {
                    var textClipPartNumber = GetClipText(newFigure.FitBox, thisClip.PartNumber, HarnessTags.PartNumber,
                        _mAngle, thisClip.RazorType);
                    ootorAction.AddAnnotation(textClipPartNumber.UniqueName);
                    items.Add(new CreateFigureOnLayerAction(textClipPartNumber, annoLayer, figCtrl));

                    ootorAnoRelation = new OneToOneRelation(textClipPartNumber.UniqueName)
                    {
                        ParentRelationId = _mPai.AssignmentItem.Id
                    };
                    items.Add(new CreateOneToOneRelation(container, ootorAnoRelation));
                }

               
                // Content is checked like the other fields, so an empty expression adds no label.
                if (!string.IsNullOrEmpty(thisClip.OptionExpression.Content))
                {
                    var textClipOptExp = GetClipText(newFigure.FitBox, thisClip.OptionExpression.Content,
                        HarnessTags.OptionExpression, _mAngle, thisClip.RazorType);
                    ootorAction.AddAnnotation(textClipOptExp.UniqueName);
                    items.Add(new CreateFigureOnLayerAction(textClipOptExp, annoLayer, figCtrl));

                    ootorAnoRelation = new OneToOneRelation(textClipOptExp.UniqueName)
                    {
                        ParentRelationId = _mPai.AssignmentItem.Id
                    };
                    items.Add(new CreateOneToOneRelation(container, ootorAnoRelation));
                }

               
                #endregion

                return items;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Creates the text at the origin, then moves it by the gap between an anchor point on the
        /// text and one on bound. It returns null for empty text and an empty TextFigure for a tag
        /// it does not handle.
        /// </summary>
        private TextFigure GetClipText(IRectangle2D bound, string text, string tag, double rotAngle, string razortype)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            var tFigure = new TextFigure();
            var tRotated = new TextFigure();
            var trvector = new Vector2D();

            if (tag == HarnessTags.ClipSectionA || tag == HarnessTags.ClipSectionB)
            {
                if (tag == HarnessTags.ClipSectionA)
                {
                    tFigure = AnnoTextCreator.ClipSectionA(m_design, new PointD(0.0, 0.0), text);
                    // The vertical layout applies only when rotAngle is exactly 90 or 270 and
                    // razortype contains SECTION; angles such as 180 or -90 use the default
                    // offsets of 2.
                    double toptemp = (rotAngle == 90 || rotAngle == 270) && razortype.Contains("SECTION")
                        ? tFigure.FitBox.Top - tFigure.Height
                        : tFigure.FitBox.Top - 2;
                    double lefttemp = (rotAngle == 90 || rotAngle == 270) && razortype.Contains("SECTION")
                        ? razortype.Contains("_B")
                            ? tFigure.FitBox.CenterX - (tFigure.FitBox.Width + 2)
                            : tFigure.FitBox.CenterX + tFigure.FitBox.Width
                        : tFigure.FitBox.CenterX - 2;

                    // Example at rotAngle 0: FitBox CenterX 5 and Top 10 give lefttemp 3 and
                    // toptemp 8. With bound Right 100 and Top 50 the move is (97,42), so the text
                    // center ends at x 102 and its top at 52. The two _B razortypes anchor on
                    // bound.Left instead.
                    trvector = (razortype == "SECTION_CLIP_B") || (razortype == "SECTION_CLIP_HORI_B")
                        ? new Vector2D(bound.Left - lefttemp, bound.Top - toptemp)
                        : new Vector2D(bound.Right - lefttemp, bound.Top - toptemp);
                    tFigure.Move(trvector);
                }
                else if (tag == HarnessTags.ClipSectionB)
                {
                    tFigure = AnnoTextCreator.ClipSectionB(m_design, new PointD(0.0, 0.0), text);
                    // Mirrors section A on the bottom edge: in the default branch the text bottom
                    // ends at bound.Bottom minus 2.
                    double toptemp = (rotAngle == 90 || rotAngle == 270) && razortype.Contains("SECTION")
                        ? tFigure.FitBox.Bottom + tFigure.Height
                        : tFigure.FitBox.Bottom + 2;
                    double lefttemp = (rotAngle == 90 || rotAngle == 270) && razortype.Contains("SECTION")
                        ? razortype.Contains("_B")
                            ? tFigure.FitBox.CenterX - (tFigure.FitBox.Width + 2)
                            : tFigure.FitBox.CenterX + tFigure.FitBox.Width
                        : tFigure.FitBox.CenterX - 2;

                    trvector = (razortype == "SECTION_CLIP_B") || (razortype == "SECTION_CLIP_HORI_B")
                        ? new Vector2D(bound.Left - lefttemp, bound.Bottom - toptemp)
                        : new Vector2D(bound.Right - lefttemp, bound.Bottom - toptemp);
                    tFigure.Move(trvector);
                }

                // Rotating about the clip center carries the label around with the rotated clip.
                // The second rotation, about the label's own center, undoes the turn, so the text
                // keeps its original orientation at the new position.
                tRotated = (TextFigure)tFigure.RotateAt(rotAngle, new PointD(bound.CenterX, bound.CenterY));
                return
                    (TextFigure)
                    tRotated.RotateAt(-rotAngle,
                        new PointD(tRotated.FitBox.CenterX, tRotated.FitBox.CenterY));
            }
            


            if (tag == HarnessTags.OptionExpression)
            {
                tFigure = AnnoTextCreator.Option(m_design, new PointD(0.0, 0.0), text);

                // The text's left edge lands at bound.Right plus 3, and its bottom on bound.Top.
                trvector = new Vector2D(bound.Right - (tFigure.FitBox.Left - 3), bound.Top - tFigure.FitBox.Bottom);
                tFigure.Move(trvector);
            }

            if (tag == HarnessTags.ClipCode)
            {
                tFigure = AnnoTextCreator.ClipCode(m_design, new PointD(0.0, 0.0), text);

                // Centers the code horizontally on bound. Its bottom sits on bound.Top, or at
                // bound.Top plus 3 in the vertical SECTION case.
                trvector = (rotAngle == 90 || rotAngle == 270) && razortype.Contains("SECTION")
                    ? new Vector2D(bound.CenterX - tFigure.FitBox.CenterX, bound.Top - (tFigure.FitBox.Bottom - 3))
                    : new Vector2D(bound.CenterX - tFigure.FitBox.CenterX, bound.Top - tFigure.FitBox.Bottom);

                tFigure.Move(trvector);
            }

            if (tag == HarnessTags.PartNumber)
            {
                tFigure = AnnoTextCreator.PartNumber(m_design, new PointD(0.0, 0.0), text);

                // Centers the part number horizontally on bound. Its top lands on bound.Bottom, or
                // at bound.Bottom minus 3 in the vertical SECTION case.
                trvector = (rotAngle == 90 || rotAngle == 270) && razortype.Contains("SECTION")
                    ? new Vector2D(bound.CenterX - tFigure.FitBox.CenterX, bound.Bottom - (tFigure.FitBox.Top + 3))
                    : new Vector2D(bound.CenterX - tFigure.FitBox.CenterX, bound.Bottom - tFigure.FitBox.Top);

                tFigure.Move(trvector);
            }

            // Only section labels pass through the rotation step; option, code and part-number
            // labels are placed against bound exactly as computed above.
            return tFigure;
        }

        #endregion
    }
}
