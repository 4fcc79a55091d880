/*
 * Drives the dragging of one figure in the harness view. A press on the figure arms a body move.
 * Each mouse move shifts a ghost copy by the selection service's per-tick offset. Release does not
 * move the figure itself: it queues a MoveAction with the total offset on the selection service's
 * after-mouse-up list. SetRelationControllers switches to free movement and can set up a guide
 * line from the parent figure's center to this figure. Initialize clears both flags, so
 * SetRelationControllers only takes effect when it runs after the Initialize call in OnMouseDown.
 */
using System.Drawing;
using System.Windows.Forms;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using Lemonade.Core;
// using WiringSystem.Model.Figure; (no file declares this namespace)
// using WiringSystem.Model.Operation; (no file declares this namespace)
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.Controller
{
	public class AssociatedPartController : BaseHarnessController, ISlaveMoveController
	{
		readonly Brush m_highlightBrush;
	    

        public AssociatedPartController(IHarnessDesign design, IFigure figure) : base(design, figure)
		{
			// The color is set through the SolidBrush cast, so the brush registered under this id
			// is expected to be a SolidBrush.
			m_highlightBrush = GraphicsFactory.GetSolidBrush("HighlightBrushID");
			var sb = m_highlightBrush as SolidBrush;
			System.Diagnostics.Debug.Assert(sb != null, "sb != null");
			sb.Color = GraphicsStyle.HighlightBrushColor;

            // Both features start off and stay off until SetRelationControllers turns them on.
            CanShowGuideLine = false;
            CanSelfMove = false;
        }

        public override void SetRelationControllers()
        {
            // With CanSelfMove true, OnMouseMove and OnMouseUp use the plain logical movement
            // instead of the grid movement.
            CanSelfMove = true;

            IRelationContainer rc = m_design.RelationContainer;
            // Relations are keyed by this figure's unique name, and the parent relation id names
            // the owning figure used for the guide line.
            IOneToOneRelation rel = rc.OneToOneRelations[Figure.UniqueName];
            string id = rel.ParentRelationId;
            if (AppHelper.NotSelected(m_selService, id)) //선택 시 선택된 객체를 GuideLine으로 표시
            {
                CanShowGuideLine = true;
                IFigure f = AppHelper.GetOwnerAssociatedPartFigure(m_design, id, 0);
                System.Diagnostics.Debug.Assert(f != null);

                // The guide starts at the parent's center and ends at this figure's center;
                // OnMouseMove later moves only the end point.
                m_guideSegment.X1 = f.FitBox.CenterX;
                m_guideSegment.Y1 = f.FitBox.CenterY;
                m_guideSegment.X2 = Figure.FitBox.CenterX;
                m_guideSegment.Y2 = Figure.FitBox.CenterY;
            }
        }

		public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
		{
            Initialize();

			//AssociatePartController는 AssociatePart 자체의 이동 제어만 함.
			if (IsNotSizeControlling)
			{
				// A body move is armed only when the press actually hits the figure, so a press
				// elsewhere leaves CanBodyMove false and mouse moves do nothing.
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
			if (IsNotControllingTriggered)
			{
				return;
			}
			if (CanBodyMove)
			{
				var offset = m_selService.FigureMoveOffset;
				// Move is incremental, so the ghost accumulates one tick per call and ends up
				// displaced by the whole drag.
				m_ghostFigure.Move(CanSelfMove ? offset.OneTickLogicalMovement : offset.OneTickGridLogicalMovement);
                if (CanShowGuideLine)
                {
                    m_guideSegment.X2 = m_ghostFigure.FitBox.CenterX;
                    m_guideSegment.Y2 = m_ghostFigure.FitBox.CenterY;
                }
			}
		}

		public override void OnMouseUp(MouseEventArgs e)
		{
			if (CanAddAction)
			{
				var offset = m_selService.FigureMoveOffset;
				// The total movement since the press is used here, not the last tick, so the
				// action moves the real figure by the same amount the ghost travelled.
				var vector2D = CanSelfMove ? offset.TotalLogicalMovement : offset.TotalGridLogicalMovement;
				var act = new MoveAction(Figure, new Vector2D(vector2D));
				System.Diagnostics.Debug.Assert(m_figureContainer != null);
				// The action is only queued here; the selection service runs it after the mouse
				// up, which keeps it out of the per-controller flow.
				m_selService.AfterMouseUpActions.Add(act);
			}
		}

		public override void Redraw(Graphics graphics)
		{
			// The figure is always highlighted, while the ghost and guide are drawn only during an
			// active drag.
			Figure.HighlightDraw(graphics, m_view.ViewHandler, m_blockPen, m_highlightBrush);

			if (IsControllingTriggered)
			{
                m_ghostFigure.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, m_highlightBrush);
                if (CanShowGuideLine)
                {
                    m_guideSegment.HighlightDraw(graphics, m_view.ViewHandler, m_linkPen, null);
                }
			}
		}

        public override void Initialize()
        {
            base.Initialize();
            m_guideSegment.X1 = 0.0;
            m_guideSegment.Y1 = 0.0;
            m_guideSegment.X2 = 0.0;
            m_guideSegment.Y2 = 0.0;
            // Copying both boxes makes each drag start the ghost at the figure's current place
            // instead of where the previous drag left it.
            m_ghostFigure.FitBox.Set(Figure.FitBox);
            m_ghostFigure.VisibleBox.Set(Figure.VisibleBox);

            CanShowGuideLine = false;
            CanSelfMove = false;
        }

        public bool CanShowGuideLine { get; set; }
        public bool CanSelfMove { get; set; }


    }
}
