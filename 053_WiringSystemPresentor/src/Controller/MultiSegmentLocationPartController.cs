/*
 * Lets the user drag a figure that carries a multi-segment location part assignment, with guide
 * lines drawn from its reference segments. SetRelationControllers looks up the assignment stored
 * under the figure's unique name, then builds one guide line from the centre of each unselected
 * reference segment to the figure's centre. Initialize empties that guide list, so guides appear
 * only when SetRelationControllers runs after it. While dragging, the ghost moves tick by tick and
 * the guide ends follow it. On release, move actions for the figure and its connected annotation
 * texts are queued in the selection service's after-mouse-up list, not run here.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Core;
using Lemonade.Mathmatics;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
// using WiringSystem.Presentor.UIView; (no file declares this namespace)
// using ErrMessage; (no file declares this namespace)

namespace WiringSystem.Presentor.Controller
{
    public class MultiSegmentLocationPartController : BaseHarnessController
    {
        /// <summary>
        /// Assignment found by SetRelationControllers; OnMouseUp writes new reference segments into
        /// it for cable designs.
        /// </summary>
        private MultiSegmentLocationAssignment msla;
        private readonly Brush m_highlightBrush;
        /// <summary>
        /// Guide lines whose first end sits at a reference segment centre and whose second end
        /// tracks the figure or ghost centre.
        /// </summary>
        private readonly List<SegmentFigure> m_guideSegments;
        public const int ENFORCE_BY_SEGMENTCONTROLLER = 1;

        public MultiSegmentLocationPartController(IHarnessDesign design, IFigure figure)
            : base(design, figure)
        {
            m_guideSegments = new List<SegmentFigure>();
            // The shared brush is cast to SolidBrush so its colour can be set to the style's
            // highlight colour.
            m_highlightBrush = GraphicsFactory.GetSolidBrush("HighlightBrushID");
            var sb = m_highlightBrush as SolidBrush;
            Debug.Assert(sb != null, "sb != null");
            sb.Color = GraphicsStyle.HighlightBrushColor;
        }

        public override void SetRelationControllers()
        {
            m_guideSegments.Clear();
            msla = null;
            // Five assignment kinds are looked up under the same unique name, and each lookup runs
            // even when an earlier one matched.
            MultiSegmentLocationAssignment pa_p = m_design.Document.PartAssignments.FindItem<MultiSegmentLocationAssignment>(Figure.UniqueName);
            OptionTapeAssignment pa_ot = m_design.Document.PartAssignments.FindItem<OptionTapeAssignment>(Figure.UniqueName);
            GrommetAssignment pa_g = m_design.Document.PartAssignments.FindItem<GrommetAssignment>(Figure.UniqueName);
            ProtectionAssignment pa_pr = m_design.Document.PartAssignments.FindItem<ProtectionAssignment>(Figure.UniqueName);
            WireProtectionAssignment pa_wp = m_design.Document.PartAssignments.FindItem<WireProtectionAssignment>(Figure.UniqueName);
            // The first non-null result, in the order looked up, becomes msla.
            msla = pa_p ?? pa_ot ?? pa_g ?? pa_pr ?? pa_wp as MultiSegmentLocationAssignment;
            double fbX = Figure.FitBox.CenterX;
            double fbY = Figure.FitBox.CenterY;
            foreach (string item in msla.ReferenceSegments)
            {
                // Guides are built only for reference segments that are not selected.
                if (AppHelper.NotSelected(m_design.Presentor.SelectionService, item))
                {
                    IFigure owner = m_design.GetOwnerTopologyFigure(item);
                    // A reference whose topology owner cannot be found gets no guide and is
                    // skipped.
                    if (owner == null) continue;
                    var seg = AppHelper.GetLineSegment(owner);
                    double segX = seg.CenterX;
                    double segY = seg.CenterY;
                    // The segment centre is the fixed first end, and the figure's fit-box centre
                    // is the second end, which OnMouseMove later moves.
                    m_guideSegments.Add(new SegmentFigure(segX, segY, fbX, fbY));
                }
            }
            SetAssociatedPartController();
        }

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            // Initialize resets the ghost to the figure's boxes and clears the guides before any
            // drag starts.
            Initialize();
            if (IsNotSizeControlling)
            {
                // A body move is armed only when the press hits the figure itself and no resize is
                // in progress.
                if (Figure.HitTest(hitInfo, m_view.ViewHandler))
                {
                    CanBodyMove = true;
                }
            }
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            if (IsNotControllingTriggered) return;
            if (CanBodyMove)
            {
                IFigureMoveOffset moveOffset = m_selService.FigureMoveOffset;
                // The ghost moves by the single tick's movement, without grid snapping, so it
                // accumulates the whole drag.
                m_ghostFigure.Move(moveOffset.OneTickLogicalMovement);
                // 편의상 추가됨. Ghost가 움직일 때마다 guide segment가 Ghost의 Center 점과 따라가도록.
                foreach (var segFigure in m_guideSegments)
                {
                    // Only the second end moves, so each guide stays anchored at its segment and
                    // follows the ghost.
                    segFigure.X2 = m_ghostFigure.FitBox.CenterX;
                    segFigure.Y2 = m_ghostFigure.FitBox.CenterY;
                }
            }
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            if (!CanAddAction) return;
            if (CanBodyMove)
            {
                IFigureMoveOffset moveOffset = m_selService.FigureMoveOffset;
                // The whole drag's total movement is applied to the real figure as one action, run
                // later from AfterMouseUpActions.
                MoveAction mov = new MoveAction((IMovable)Figure, new Vector2D(moveOffset.TotalLogicalMovement));
                Debug.Assert(m_figureContainer != null);
                m_selService.AfterMouseUpActions.Add(mov);
                
                // connected text도 Move 같이 시켜주기 위해서
                Vector2D totalLogicalMovement = m_selService.FigureMoveOffset.TotalLogicalMovement;
                ILayer annoLyr = m_design.GetLayer(HarnessLayerType.Annotation);
                // Connected annotation texts are queued with the same total offset, so they keep
                // their placement relative to the figure.
                MoveConnectedTexts(annoLyr, totalLogicalMovement);

                // 케이블 디자인 일 때는 Offset 지시선이 선로를 찾아가는 경우가 발생
                if (m_design.Category == DesignCategory.Cable.ToString())
                {
                    ILayer segLyr = m_design.GetLayer(HarnessLayerType.Segment);
                    // The ghost's current reference segments replace the assignment's list right
                    // away, rather than through a queued action; only the dictionary keys are
                    // kept.
                    msla.ReferenceSegments = m_ghostFigure.GetReferenceSegments(segLyr.Figures, false).Keys.ToList();
                }
            }
        }

        public override void Redraw(Graphics graphics)
        {
            // The real figure is always drawn highlighted; the ghost and guides are added only
            // during an active drag.
            Figure.HighlightDraw(graphics, m_view.ViewHandler, m_blockPen, m_highlightBrush);
            if (IsControllingTriggered)
            {
                m_ghostFigure.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, m_highlightBrush);
                foreach (var segFigure in m_guideSegments)
                {
                    // A null brush is passed, so guides are drawn with the link pen only.
                    segFigure.HighlightDraw(graphics, m_view.ViewHandler, m_linkPen, null);
                }
            }
        }

        public override void Initialize()
        {
            base.Initialize();
            m_guideSegments.Clear();
            m_ghostFigure.FitBox.Set(Figure.FitBox);
            m_ghostFigure.VisibleBox.Set(Figure.VisibleBox);
        }

        /// <summary>
        /// Associated된 어노의 경우, 1-to-1은 기본 위치에서 이동했을 경우 같이 이동.
        /// 1-to-N는 관계할 수 있도록 지시선이 연결됨.
        /// </summary>
        private void MoveConnectedTexts(ILayer annoLyr, Vector2D moveOffset)
        {
            // For a one-to-one relation, each text id is moved only if it exists on the annotation
            // layer and is not selected.
            if (m_design.RelationContainer.OneToOneRelations.ContainsKey(Figure.UniqueName))
            {
                IOneToOneRelation relation = m_design.RelationContainer.OneToOneRelations[Figure.UniqueName];
                foreach (string id in relation.AnnotationTextIds)
                {
                    IFigure text = annoLyr.FindFigure(id);
                    // multiselction되어 action이 존재하고 있는지 여부 확인하여, 중복된 action이 만들어지지 않도록.
                    if (text != null && AppHelper.NotSelected(m_design.Presentor.SelectionService, id))
                    {
                        m_selService.AfterMouseUpActions.Add(new MoveAction((IMovable)text, new Vector2D(moveOffset)));
                    }
                }
            }

            if (m_design.RelationContainer.OneToManyRelations.ContainsKey(Figure.UniqueName))
            {
                IOneToManyRelation relation = m_design.RelationContainer.OneToManyRelations[Figure.UniqueName];
                // For a one-to-many relation, each unselected connection id is looked up on the
                // annotation layer and queued with the same offset.
                foreach (string id in relation.ConnectionIds)
                {
                    if (AppHelper.NotSelected(m_design.Presentor.SelectionService, id))
                    {
                        IFigure text = annoLyr.FindFigure(id);
                        MoveAction mov = new MoveAction((IMovable)text, new Vector2D(moveOffset));
                        m_selService.AfterMouseUpActions.Add(mov);
                    }
                }
            }
        }
    }
}
