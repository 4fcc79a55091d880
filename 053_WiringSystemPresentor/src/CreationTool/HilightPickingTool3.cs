/*
 * Lets the user pick a figure from a single harness layer, optionally drawing an arrow from the
 * hovered figure to its parent figure. Hover and click run a collision checker limited to that
 * layer, and Redraw highlights the last hit. A left-click hit raises CollisionOccured with the
 * checker, while a miss does nothing here. The four constructors differ only in whether a custom
 * title, a custom pen and an assembly connection dictionary are supplied; without the dictionary
 * no parent arrow is drawn. The layer's enum name feeds the default title and the prompt text.
 */
namespace WiringSystem.Presentor.CreationTool {
    using System.Windows.Forms;
    using System.Linq;
    using System.Drawing;
    using ZenbeNex;
    using ZenbeNex.Controller;
    using ZenbeNex.Kernel;
    using ZenbeNex.View;
    using Lemonade.Mathmatics;
    using System.Collections.Generic;
    using ZenbeNex.Util;
    using WiringSystem.Presentor.Helper;

    public class HilightPickingTool3 : IController {
        readonly IHarnessDesign m_design;
        private PointD m_movePoint;
        readonly Pen m_hilightPen;
        readonly ICollisionChecker m_collCheck;
        /// <summary>
        /// Enum name of the checked layer; for Segment the overlay shows "Segment Selection mode"
        /// when no title is given, and "Select Segment" in every case.
        /// </summary>
        readonly string m_selectItem;
        //title form으로 부터 받은 text, null이면 Selection mode는 표시하지 않음.
        readonly string strTitle;

        public delegate void CollisionOccurHandler(ICollisionChecker collCheck);
        public event CollisionOccurHandler CollisionOccured;

        /// <summary>
        /// Keyed by figure UniqueName; when the hovered figure has an entry, Redraw draws an arrow
        /// to the figure named by its ParentID on the Others layer. Only the last constructor sets
        /// it.
        /// </summary>
        Dictionary<string, WiringSystem.Presentor.Management.AssyConnection> _acDic = null;
        #region public 메서드

        /// <summary>
        /// Leaves the title null, so the overlay uses the layer-based default, and uses the 200-red
        /// highlight pen.
        /// </summary>
        public HilightPickingTool3(IHarnessDesign design, HarnessLayerType collCheckLayer) {
            m_design = design;
            m_movePoint = new PointD(0, 0);
            //꼭 layer 이름과 일치해야 함
            m_selectItem = collCheckLayer.ToString();
            m_hilightPen = WiringSystem.Presentor.Helper.PenSettingHelper.HilightPen_200Red10Round();
            //CollisionChecker2는 CollisionChecker와 달리 하나의 Layer에 대해서만 충돌 감지를 수행함
            //즉, from wire로 node를 선택 할 때 wire layer만 체크하면 됨.
            m_collCheck = new CollisionChecker2(design.Presentor.View, design.Presentor.SelectionService, AppHelper.GetLayer(design, collCheckLayer), null);
        }
        public HilightPickingTool3(IHarnessDesign design, HarnessLayerType collCheckLayer, string gTitle) {
            m_design = design;
            strTitle = gTitle;
            m_movePoint = new PointD(0, 0);
            //꼭 layer 이름과 일치해야 함
            m_selectItem = collCheckLayer.ToString();
            m_hilightPen = WiringSystem.Presentor.Helper.PenSettingHelper.HilightPen_200Red10Round();
            //CollisionChecker2는 CollisionChecker와 달리 하나의 Layer에 대해서만 충돌 감지를 수행함
            //즉, from wire로 node를 선택 할 때 wire layer만 체크하면 됨.
            m_collCheck = new CollisionChecker2(design.Presentor.View, design.Presentor.SelectionService, AppHelper.GetLayer(design, collCheckLayer), null);
        }
        /// <summary>
        /// Uses the caller's pen instead of the default red highlight pen for both the hit figure
        /// and the parent arrow.
        /// </summary>
        public HilightPickingTool3(IHarnessDesign design, HarnessLayerType collCheckLayer, Pen hilightPen, string gTitle) {
            m_design = design;
            strTitle = gTitle;
            m_movePoint = new PointD(0, 0);
            //꼭 layer 이름과 일치해야 함
            m_selectItem = collCheckLayer.ToString();
            m_hilightPen = hilightPen;
            //CollisionChecker2는 CollisionChecker와 달리 하나의 Layer에 대해서만 충돌 감지를 수행함
            //즉, from wire로 node를 선택 할 때 wire layer만 체크하면 됨.
            m_collCheck = new CollisionChecker2(design.Presentor.View, design.Presentor.SelectionService, AppHelper.GetLayer(design, collCheckLayer), null);
        }

        public HilightPickingTool3(IHarnessDesign design,
            HarnessLayerType collCheckLayer, Pen hilightPen, string gTitle ,Dictionary<string, WiringSystem.Presentor.Management.AssyConnection> acDic) {
                m_design = design;
                strTitle = gTitle;
                m_movePoint = new PointD(0, 0);
                //꼭 layer 이름과 일치해야 함
                m_selectItem = collCheckLayer.ToString();
                m_hilightPen = hilightPen;
                _acDic = acDic;
                //CollisionChecker2는 CollisionChecker와 달리 하나의 Layer에 대해서만 충돌 감지를 수행함
                //즉, from wire로 node를 선택 할 때 wire layer만 체크하면 됨.
                m_collCheck = new CollisionChecker2(design.Presentor.View, design.Presentor.SelectionService, AppHelper.GetLayer(design, collCheckLayer), null);
        }

        #endregion

        #region IController 멤버

        public void OnMouseDown(MouseEventArgs e) {
            //마우스 눌려진 상태에서 드래그하면 LControl_Scroll 메서드에 의해 이벤트 처리하지 않도록 설계
            if (e.Button != MouseButtons.Left) return;

            PointD pd = new PointD(0, 0);
            ViewUtil.ConvertToCadCoord(m_design.Presentor.View, e.Location, ref pd);
            m_design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            m_collCheck.Execute(pd);
            //충돌 감지 후 콜백 함수 호출함, selection mode 해제는 cd tool에서 수행
            if (m_collCheck.Success) {
                if (this.CollisionOccured != null)
                    this.CollisionOccured(m_collCheck);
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

                if (_acDic != null) {
                    //cwire일때
                    if (_acDic.ContainsKey(m_collCheck.CollisionFigure.UniqueName)) {
                        var parentID = _acDic[m_collCheck.CollisionFigure.UniqueName].ParentID;
                        var layer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
                        // The parent is searched only on the Others layer; if it is not there,
                        // neither the orange highlight nor the arrow is drawn.
                        var figure = layer.FindFigure(parentID);
                        if (figure != null) {
                            var pen = PenSettingHelper.HilightPen_255Orange5Round();
                            figure.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, pen, null);

                            // Line from the hovered figure's center to the parent's center; X2, Y2
                            // is the parent end, where the arrowhead goes.
                            SegmentFigure seg = new SegmentFigure(
                                  new PointD(m_collCheck.CollisionFigure.FitBox.CenterX, m_collCheck.CollisionFigure.FitBox.CenterY),
                                  new PointD(figure.FitBox.CenterX, figure.FitBox.CenterY));

                            var angle = GeometryUtil.GetAngle(seg.X1, seg.Y1, seg.X2, seg.Y2);

                            List<PointD> points = new List<PointD>();
                            points.Add(new PointD(seg.X2, seg.Y2));
                            // The head is built pointing along +x, with its tip at the parent
                            // center and its base 8 world units back with a half-width of 2: a tip
                            // at (100, 50) gives base corners (92, 52) and (92, 48).
                            points.Add(new PointD(seg.X2 - 8 , seg.Y2 + 2));
                            points.Add(new PointD(seg.X2 - 8 , seg.Y2 - 2));

                            var triangle = new FillPolylineFigure(points.ToArray(), Color.White) { StrokeColor = Color.White, FillColor = Color.White, IsClosed = true };
                            
                            var poly = triangle as FillPolylineFigure;
                            // Rotating about the tip by the line's angle turns the head to lie
                            // along the line; bound boxes are then recomputed for the rotated
                            // points.
                            poly = poly.RotateAt(angle, new PointD(seg.X2, seg.Y2)) as FillPolylineFigure;
                            poly.SetBoundBoxes();

                            seg.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_hilightPen, null);
                            poly.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_hilightPen, null);
                        }
                    }
                }
            }

            graphics.ScaleTransform(15, 15);
            var type = (strTitle == null) ? (m_selectItem + " Selection mode") : strTitle;
            var font = GraphicsFactory.GetFont("Arial");
            graphics.DrawString(type, font, Brushes.White, 0, 0);

            var mention = "Select " + m_selectItem;
            graphics.DrawString(mention, font, Brushes.Yellow, 0, 1.2F);

            var cancel = "Cancel : ESC";
            graphics.DrawString(cancel, font, Brushes.White, 0, 2.4F);

            graphics.ResetTransform();
        }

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
