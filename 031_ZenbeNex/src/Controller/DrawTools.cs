/*
 * Supplies shared drawing support for the CAD view's tools. ArcHighlightDrawer overlays an arc, in
 * screen pixels, with an arrowed sweep indicator, radius lines to both end points and a
 * sweep-angle label. BaseDrawTool holds the common state of draw tools: view, figure container,
 * selection service, pens and brushes, snapped start and end points, and a click counter. Derived
 * tools override CanDraw, MakeFigure and Initialize. On each mouse move, ProcessMove queries the
 * snap controller, lets the tool rebuild its preview, updates the follow text and asks the view to
 * repaint. Finished figures are added to the view and recorded as undoable creation actions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using ZenbeNex.Util;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// 도형을 드로잉하는 기능 클래스.
    /// </summary>
    public class ArcHighlightDrawer
    {
        private readonly ArcFigure m_arc;
        private readonly Pen m_pen;
        private readonly SolidBrush m_brush;

        /// <summary>
        /// The pen and brush come from GraphicsFactory under fixed keys, and the pen's width, dash
        /// style and colour are written onto that object here.
        /// </summary>
        public ArcHighlightDrawer(ArcFigure arc, Color stokeColor)
        {
            m_arc = arc;
            // 강조 기능을 위한 pen(자원)..

            m_pen = GraphicsFactory.GetPen("ArcHighlightDrawer");
            m_pen.Width = 1.0f;
            m_pen.DashStyle = DashStyle.Solid;
            m_pen.Color = stokeColor;

            m_brush = GraphicsFactory.GetSolidBrush("ArcHighlightDrawerBrush");
        }

        /// <summary>
        /// 강조 그리기를 처리하는 멤버 함수.
        /// </summary>
        /// <param name="gfx"></param>
        /// <param name="vh"></param>
        public void Draw(Graphics gfx, IViewHandler vh)
        {
            // The arc drawer supplies the arc's pixel size and its start and sweep angles. If
            // either pixel side is under 21, the whole highlight is skipped, so very small arcs
            // get no overlay.
            ArcDrawer arcDrawer = DrawingConverter.GetArcDrawer(m_arc, vh);
            if (arcDrawer.Width < 21 || arcDrawer.Height < 21)
                return;

            // The arrow caps apply only to the sweep indicator; they are switched back to NoAnchor
            // before the radius lines are drawn.
            m_pen.CustomStartCap = GraphicsFactory.CustomArrowCap;
            m_pen.CustomEndCap = GraphicsFactory.CustomArrowCap;
            float cx = (float)vh.XPositionToPixel(m_arc.CenterX);
            float cy = (float)vh.YPositionToPixel(m_arc.CenterY);

            PointD point = m_arc.StartPoint;
            float sx = (float)vh.XPositionToPixel(point.X);
            float sy = (float)vh.YPositionToPixel(point.Y);

            point = m_arc.EndPoint;
            float ex = (float)vh.XPositionToPixel(point.X);
            float ey = (float)vh.YPositionToPixel(point.Y);

            // highlight 를 그린다..
            float wDistance = Math.Abs(ex - cx);
            // The indicator radius is 10% of the horizontal pixel distance from centre to end
            // point. For example, an end point 150 px right of the centre gives radius 15 and
            // diameter 30.
            float arcMinDist = wDistance * 0.1f;
            float arcValue = arcMinDist * 2;
            // The indicator is drawn only when the diameter exceeds 8, meaning the end point lies
            // more than 40 px horizontally from the centre.
            if (arcValue > 8)
            {
                // Sweeps above 70 degrees get a small arc around the centre. Narrower sweeps get a
                // straight chord instead.
                if (arcDrawer.SweepAngle > 70.0f)
                {
                    gfx.DrawArc(m_pen, cx - arcMinDist, cy - arcMinDist, arcValue, arcValue,
                                arcDrawer.StartAngle, arcDrawer.SweepAngle);
                }
                else
                {
                    // This ratio reduces to arcValue / arcDrawer.Width. For example, width 200 and
                    // diameter 30 give 0.15.
                    float ratio = (arcDrawer.Width - (arcDrawer.Width - arcValue)) / arcDrawer.Width;
                    // The centre-to-start and centre-to-end vectors are scaled by the ratio, then
                    // shifted back by the centre. The chord therefore joins points at that
                    // fraction along the two radius lines.
                    float xx1 = (sx - cx) * ratio;
                    float yy1 = (sy - cy) * ratio;
                    float xx2 = (ex - cx) * ratio;
                    float yy2 = (ey - cy) * ratio;

                    xx1 = cx + xx1;
                    yy1 = cy + yy1;
                    xx2 = cx + xx2;
                    yy2 = cy + yy2;
                    gfx.DrawLine(m_pen, xx1, yy1, xx2, yy2);
                }
            }

            m_pen.StartCap = LineCap.NoAnchor;
            m_pen.EndCap = LineCap.NoAnchor;
            // Radius lines are drawn whenever the size check passes, even when the sweep indicator
            // was skipped.
            gfx.DrawLine(m_pen, cx, cy, sx, sy);
            gfx.DrawLine(m_pen, cx, cy, ex, ey);

            // Under ScaleTransform(15) followed by a prepended TranslateTransform, the translation
            // is multiplied by 15. Dividing by 15 therefore puts the label at (cx, cy + 10) in
            // pixels. For example, cx 300 and cy 200 give 20 and 14, which map back to (300, 210).
            float xxxx = cx / 15.0f;
            float yyyy = (cy + 10.0f) / 15.0f;

            Font degreesFont = GraphicsFactory.GetFont("Arial");
            // The label brush takes the pen colour, so text and lines match.
            m_brush.Color = m_pen.Color;
            gfx.ScaleTransform(15.0f, 15.0f);
            gfx.TranslateTransform(xxxx, yyyy);
            // The custom format wraps one-decimal rounding in literal symbols, so a sweep of
            // 45.678 prints as ∠45.7˚. The text is drawn 15 times larger because of the scale
            // transform.
            gfx.DrawString(
                m_arc.SweepAngle.ToString("∠0.0˚"), 
                degreesFont,
                m_brush, 
                0, 0);
            // This returns the Graphics to the identity transform, so later drawing is not scaled,
            // and it does not restore any transform set before this call.
            gfx.ResetTransform();
        }
    }

    /// <summary>
    /// BaseDrawTool.
    /// 도형을 드로잉하는 기능에서 가장 베이스가 되는 클래스.
    /// </summary>
    public abstract class BaseDrawTool
    {
        protected IFigureContainer m_figureCtner;
        protected ISelectionService m_selService;
        protected IView m_view;
        protected ISnapController m_snapController;
        protected Pen m_defaultPen;
        protected Pen m_textPen;
        protected SolidBrush m_textBrush;
        protected bool m_isDisposed;
        protected Color m_strokeColor;

        /// <summary>
        /// Follow-text box shown next to the cursor. It is null unless a derived tool creates one,
        /// and DestroyBasicFollowText removes and disposes it.
        /// </summary>
        protected System.Windows.Forms.TextBox m_textBox;
        protected TextFigure m_distanceTxtFigure;
        /// <summary>
        /// Start and end points are filled in place by SnapUtil through ref arguments: the start
        /// point on clicks, the end point on mouse moves.
        /// </summary>
        protected PointD m_startPoint = PointD.Empty;
        protected PointD m_endPoint = PointD.Empty;
        /// <summary>
        /// UpdateFollowingText moves the text box only when this counter is 0 or more, that is,
        /// after at least one click.
        /// </summary>
        protected int m_clickCounter = -1;   // 최초 버튼 클릭 전은 -1이다.
        /// <summary>
        /// Null when the view is not a CadControl.
        /// </summary>
        protected CadControl m_activeCadcontrol;
        #region Construction

        //************************************************************
        // Method Name : BaseDrawTool
        // Description : 도형을 드로잉하는 컨트롤러의 기본 클래스 생성자.
        //************************************************************
        protected BaseDrawTool(ISelectionService selSvc, IFigureContainer ctner, IView view, Color strokeColor)
        {
            m_selService = selSvc;
            m_figureCtner = ctner;
            m_view = view;

            //Default Pen
            var ctrl = m_view as Control;
            string resId = GraphicsHelper.GetResourceId(ctrl, "DrawToolID");
            // When the view is a WinForms Control, the preview pen uses the complementary colour
            // of its background. Otherwise it uses the style default. Both branches set width 1.2.
            if (ctrl != null)
            {
                var bgColor = ctrl.BackColor;
                m_defaultPen = GraphicsFactory.GetPen(resId);
                m_defaultPen.Color = GraphicsHelper.GetComplementaryColor(bgColor);
                m_defaultPen.Width = 1.2f;
            }
            else
            {
                m_defaultPen = GraphicsFactory.GetPen(resId);
                m_defaultPen.Color = GraphicsStyle.DrawFigurePenColor;   //Color.Lime;
                m_defaultPen.Width = 1.2f;
            }

            m_strokeColor = strokeColor;

            // Stored once at construction, whereas the snap helpers below look the controller up
            // again on every call.
            m_snapController = (m_view as ICadPresentor).SnapController;

            m_activeCadcontrol = m_view as CadControl;

            #region text pen,brush..

            m_textBrush = GraphicsFactory.GetSolidBrush("Txt Dimension Brush");

            // Text is drawn in the reverse of the view's surface colour.
            m_textBrush.Color = DrawUtil.ReverseColor(view.SurfaceColor);
            m_textPen = GraphicsFactory.GetPen("Txt Dimension Pen");
            m_textPen.Color = Color.Cyan;
            m_textPen.Width = 1.0f;
            #endregion
        }
        #endregion

        /// <summary>
        /// Without a stroke colour, created figures get the reverse of the view's surface colour.
        /// </summary>
        protected BaseDrawTool(ISelectionService selSvc, IFigureContainer ctner, IView view)
            : this(selSvc, ctner, view, DrawUtil.ReverseColor(view.SurfaceColor))
        {         
        }

        #region Public Methods

        /// <summary>
        /// 드로잉이 필요한 지를 판단하는 Flag.
        /// </summary>
        public virtual bool CanDraw
        {
            // The base class never draws. Derived tools return true once they have enough input
            // for a preview.
            get { return false; }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// 현재 좌표에서 스냅이 가능한 지 검사 처리하는 함수.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        protected bool CheckSnap(int x, int y)
        {
            // Runs the controller's Check at this pixel and reports whether a snap point was
            // found. Returns false when no snap controller is available.
            ISnapController snapController = GetSnapController();
            if (snapController == null)
                return false;

            snapController.Check(new Point(x, y));
            return snapController.ExistSnapPoint;
        }

        protected void InitClickCounter()
        {
            m_clickCounter = -1;
        }

        protected void IncreaseClickCounter()
        {
            m_clickCounter++;
        }

        /// <summary>
        /// 도형을 그린 후 - 도형생성 명령전달 처리하는 함수.
        /// </summary>
        /// <param name="figure"></param>
        protected void CreateFigureAction(IFigure figure)
        {
            // The stroke colour is set before the figure is shown. The creation is then recorded
            // with the action manager, so it can be undone.
            figure.StrokeColor = m_strokeColor;
            //------------------------------------------------
            // 도형을 추가시킨 후 - Refresh 까지 수행한다.
            // 도형을 생성한 후 - 도형을 현재의 IActionManager에 Command 전달..
            //------------------------------------------------
            m_view.AddVisibleFigure(figure);
            m_figureCtner.ActionManager.RecordAction(
                    new CreateFigureAction(figure, m_figureCtner, m_selService)
                );
        }

        protected void CreateFiguresAction(IEnumerable<IFigure> fs)
        {
            ActionManager actionM = m_figureCtner.ActionManager;
            // All figures are recorded inside one transaction of the action manager, so the batch
            // is grouped. The using block ends the transaction even if an exception is thrown
            // mid-loop.
            using (actionM.CreateTransaction())
            {
                foreach(IFigure f in fs)
                {
                    f.StrokeColor = m_strokeColor;

                    m_view.AddVisibleFigure(f);
                    actionM.RecordAction(
                            new CreateFigureAction(f, m_figureCtner, m_selService)
                        );
                }
            }            
        }

        /// <summary>
        /// 도형 그리기 변수 초기화를 처리하는 멤버 함수.
        /// </summary>
        protected virtual void Initialize()
        {            
        }

        protected virtual void MakeFigure(Point mouseLocation, bool endAction = false)
        {   
        }

        protected void SetCursor(string cursorName, byte[] resource)
        {
            // The cursor is left unchanged when the view is not a CadControl, when the gravity
            // snap box is shown, or when a crosshair style is active.
            var cadView = m_view as CadControl;
            if (cadView == null)
                return;
            if (m_view == null) return;
            if (cadView.ShowGravitySnapbox) return;
            if (cadView.CrossHairStyle != CrossHairStyle.None) return;

            // Each cursor is loaded from its byte array once and then reused by name from
            // GraphicsFactory.
            if (!GraphicsFactory.ExistCursor(cursorName))
            {
                GraphicsFactory.AddCursor(cursorName, new System.IO.MemoryStream(resource));
            }
            m_view.CurrentCursor = GraphicsFactory.GetCursor(cursorName);
        }
        #endregion

        /// <summary>
        /// 마우스 움직임을 처리하는 함수.
        /// </summary>
        /// <param name="p"></param>
        protected void ProcessMove(Point p)
        {
            // Snap results are taken before the preview is rebuilt. bCanSnap decides whether
            // follow text updates when nothing is being drawn, and ccanSnap feeds the repaint
            // decision.
            bool bCanSnap = CheckSnap(p.X, p.Y);
            bool ccanSnap = CanSnap();
            #region 마우스 이동에 따른 라인 또는 원 갱신
            //---------------------------------
            // 마우스에 따른 라인 또는 원 갱신
            //---------------------------------
            PrepareGeomWhenMouseMove(p);

            //스냅 컨트롤러 초기화(마우스 커서가 스냅 포인트 영역에 있는 지 확인)
            InitSnapController(p.X, p.Y);
            // The category is read after InitSnapController has processed the current mouse
            // position.
            SnapPointCategory snapCategory = SnapCatg();

            #endregion

            #region 매회 Update해줘야 하는 Follow text(도형을 그리기 위한 마우스가 이동될 때 가이드가 되는 텍스트값을 갱신해줌)를 Update한다.
            //-------------------------------------------------
            // 도형을 갱신하기 전 마우스 이동에 따른 Follow text를 
            // UI 컨트롤에 갱신시켜준다.
            //-------------------------------------------------
            // 도형을 그리고 있을 때..
            bool needToUpdateText = false;
            // Follow text updates while a figure is being drawn, or when a snap point exists and
            // its category is ToCoordPoint.
            if (CanDraw || (bCanSnap && snapCategory == SnapPointCategory.ToCoordPoint))
            {
                needToUpdateText = true;
                UpdateFollowingText(p);
            }

            // 그리기가 필요한 상황이 아니더라도 스냅(뷰포인트 좌측 상단)텍스트는 마우스 위치에 따라 변경되도록..하기위함.
            ISnapController snapCtner = GetSnapController();
            // When the text was not updated above, it still follows the cursor for snap points of
            // the ToUpLeftSnapPoint category.
            if (!needToUpdateText && snapCtner != null)
            {
                //ignore gravity box snap.
                if (snapCtner.ExistSnapPoint &&
                    snapCategory == SnapPointCategory.ToUpLeftSnapPoint)
                {
                    UpdateFollowingText(p);
                }
            }

            //------------------------------------------------
            // Draw tool 그리기 또는 스냅이 가능한 상황임이 확실하면
            // UI 컨트롤을 갱신시켜준다.
            //------------------------------------------------
            bool canDrawToView = (CanDraw || ShowGravityBox) | ccanSnap;
            // The dynamic view is repainted only when drawing, showing the gravity box, or when
            // snapping is possible. Idle moves with nothing to show cause no repaint.
            if (canDrawToView)
                m_view.UpdateDynamicView();
            #endregion
        }

        /// <summary>
        /// 텍스트(UI 컨트롤)를 갱신할 때 호출되는 해당 부분은 구현될 것 - client-side.
        /// </summary>
        /// <param name="p"></param>
        protected virtual void UpdateFollowingText(Point p)
        {
            // Places the box 20 px right of the cursor, only when a box exists and at least one
            // click has happened.
            if (m_textBox != null && m_clickCounter >= 0)
            {
                m_textBox.Location = new Point(p.X + 20, p.Y);
                m_textBox.Focus();
                m_textBox.Refresh();
            }
        }

        /// <summary>
        /// 마우스 이동시 벡터 또는 원을 그릴 준비 부분..
        /// </summary>
        /// <param name="p"></param>
        protected virtual void PrepareGeomWhenMouseMove(Point p)
        {
            // The preview is rebuilt only once CanDraw is true; the Bezier tool, for example,
            // becomes true after its first click.
            if (CanDraw)
                MakeFigure(p);
        }

        protected void DestroyBasicFollowText()
        {
            if (m_textBox == null)
                return;

            var vc = m_view as CadControl;
            if (vc != null)
            {
                if (vc.Controls.Contains(m_textBox))
                {
                    vc.Controls.Remove(m_textBox);
                }
            }

            // The field is set to null after disposal, so repeated calls return at the first
            // check.
            m_textBox.Text = "";
            if (m_textBox != null)
                m_textBox.Dispose();
            m_textBox = null;
        }

        /// <summary>
        /// 스냅 컨트롤러 취득.
        /// </summary>
        protected ISnapController GetSnapController()
        {
            // Returns null when the view is not an ICadPresentor. Callers treat that as "no
            // snapping".
            var cp = m_view as ICadPresentor;
            if (cp == null)
                return null;
            ISnapController snapCtner = cp.SnapController;
            return snapCtner;
        }

        /// <summary>
        /// 스냅 가능성 타입을 반환.
        /// </summary>
        protected SnapPointCategory SnapCatg()
        {
            var cp = m_view as ICadPresentor;
            // Falls back to ToCoordPoint when no snap controller exists.
            if (cp == null)
                return SnapPointCategory.ToCoordPoint;
            ISnapController snapCtner = cp.SnapController;
            if (snapCtner == null)
                return SnapPointCategory.ToCoordPoint;
            return snapCtner.SnapCategory;
        }

        /// <summary>
        /// 스냅 가능 여부 알려줌.
        /// </summary>
        /// <returns></returns>
        protected bool CanSnap()
        {
            // Reports false when no snap controller exists.
            var cp = m_view as ICadPresentor;
            if (cp == null)
                return false;
            ISnapController snapCtner = cp.SnapController;
            if (snapCtner == null)
                return false;
            return snapCtner.CanSnap;
        }

        /// <summary>
        /// 마우스 좌표가 스냅 가능한 위치에 있는 좌표인지 초기화.
        /// </summary>
        protected bool InitSnapController(int mouseX, int mouseY)
        {
            // Unlike CanSnap, this reports true when there is no snap controller.
            ISnapController snapCtner = GetSnapController();
            if (snapCtner != null)
            {
                bool result = snapCtner.Init(mouseX, mouseY);
                return result;
            }
            else
            {
                return true;
            }
        }

        protected double GetShowTxtHeight()
        {
            // Returns the world length of 20 pixels along X; subtracting the two conversions
            // cancels the view offset. For example, at 0.5 units per pixel this returns 10.
            double txtHeight1 = m_view.ViewHandler.XPixelToPosition(20);
            double txtHeight2 = m_view.ViewHandler.XPixelToPosition(0);
            double txtHeight = txtHeight1 - txtHeight2;
            return txtHeight;
        }

        protected bool ShowGravityBox
        {
            get
            {
                // True only when the view is a CadControl with its gravity snap box enabled.
                var cadCtrl = m_view as CadControl;
                if (cadCtrl != null && cadCtrl.ShowGravitySnapbox)
                    return true;
                else
                    return false;
            }
        }
    }
}
