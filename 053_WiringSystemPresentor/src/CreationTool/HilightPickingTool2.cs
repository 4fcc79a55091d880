/*
 * Lets the user pick one of a given set of figures by hovering and left-clicking. Every mouse move
 * runs the shared collision checker at the cursor and asks for a dynamic repaint. Redraw
 * highlights whatever the checker last hit, so the highlight follows the cursor. A left click
 * repeats the check at the click point and either raises CollisionOccured with the checker or, on
 * a miss, restores the view's selection mode.
 */
namespace WiringSystem.Presentor.CreationTool {
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using ZenbeNex;
    using ZenbeNex.Controller;
    using ZenbeNex.Kernel;
    using ZenbeNex.View;
    using Lemonade.Mathmatics;

    public class HilightPickingTool2 : IController {
        readonly IHarnessDesign m_design;
        private PointD m_movePoint;
        readonly Pen m_hilightPen;
        readonly ICollisionChecker m_collCheck;

        public delegate void CollisionOccurHandler(ICollisionChecker collCheck);
        public event CollisionOccurHandler CollisionOccured;

        #region public 메서드

        public HilightPickingTool2(IHarnessDesign design, IList<IFigure> figures) {
            m_design = design;
            m_movePoint = new PointD(0, 0);
            m_hilightPen = WiringSystem.Presentor.Helper.PenSettingHelper.HilightPen_200Red10Round();
            // The checker receives the supplied figure list; its single result is shared by hover,
            // click and Redraw.
            m_collCheck = new CollisionCheckerAll(design.Presentor.View, design.Presentor.SelectionService, null, figures);
        }
                
        #endregion

        #region IController 멤버

        public void OnMouseDown(MouseEventArgs e) {
            //마우스 눌려진 상태에서 드래그하면 LControl_Scroll 메서드에 의해 이벤트 처리하지 않도록 설계
            if (e.Button != MouseButtons.Left) return;

            PointD pd = new PointD(0, 0);
            // The mouse pixel is converted to CAD coordinates, and hit-test info is set up from
            // the same pixel location before the check runs.
            ViewUtil.ConvertToCadCoord(m_design.Presentor.View, e.Location, ref pd);
            m_design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            m_collCheck.Execute(pd);
            //충돌 감지 후 콜백 함수 호출함
            if (m_collCheck.Success) {
                // Handlers receive the checker itself and read the hit figure from it.
                if(CollisionOccured!=null)
                    this.CollisionOccured(m_collCheck);
            }
            else {
                m_design.Presentor.View.RestoreSelectionMode();
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e) {
            return;
        }

        public void OnMouseMove(MouseEventArgs e) {
            ViewUtil.ConvertToCadCoord(m_design.Presentor.View, e.Location, ref m_movePoint);
            m_design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            m_collCheck.Execute(m_movePoint);
            m_design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e) {
            return;
        }

        public void OnKeyDown(KeyEventArgs e) {
            return;
        }

        public void Update() {
            return;
        }

        public void Redraw(Graphics graphics) {
            if (m_collCheck.Success) { //충돌한게 있다면 highlight 표시함 
                m_collCheck.CollisionFigure.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_hilightPen, null);
            }

            // The three text lines sit at scaled offsets 0, 1.2 and 2.4, i.e. 0, 18 and 36 after
            // the factor of 15.
            graphics.ScaleTransform(15, 15);

            var type = "Change object relationship";
            var font = GraphicsFactory.GetFont("Arial");
            graphics.DrawString(type, font, Brushes.White, 0, 0);

            var mention = "Select node, grommet, protector or SlotAssignment";
            graphics.DrawString(mention, font, Brushes.Yellow, 0, 1.2F);

            var cancel = "Cancel : ESC";
            graphics.DrawString(cancel, font, Brushes.White, 0, 2.4F);

            graphics.ResetTransform();
        }
        
        /// <summary>
        /// Exposes the same checker instance, so its Success and CollisionFigure reflect the last
        /// move or click.
        /// </summary>
        public ICollisionChecker CollisionChecker {
            get {
                return m_collCheck;
            }
        }

        /// <summary>
        /// 그리기작업은 objMgr로 위임함
        /// </summary>
        public bool CanDraw {
            get {
                return true;
            }
        }

        #endregion
    }
}
