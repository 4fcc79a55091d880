/*
 * Lets the user edit a polyline or a RichPolylineFigure by dragging one vertex grip or by dragging
 * the whole shape. Init picks the vertex list (BasePolyline for rich figures) and builds one grip
 * per vertex. On mouse-down the grips are moved onto the current vertices and the click is tested
 * against them, which selects either vertex control or a body move. Mouse-move and mouse-up change
 * only the ghost figure. Mouse-up also passes endAction to the snap step and records an action.
 * Update must run after the figure's vertices change, so that the grips are rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using ZenbeNex.Util;
using Lemonade.Mathmatics;
using ZenbeNex.Kernel;
using ZenbeNex.View;
// using ZenbeNex.View.SnapPointer; (no file declares this namespace)


namespace ZenbeNex.Controller
{
    #region class

    /// <summary>
    /// Polylineの頂点編集をサポートするコントローラです。
    /// </summary>
    public class PolylineFigureController : BaseFigureController
    {
       #region field

        /// <summary>
        /// Chooses between UpdateRichPolylinePoint and UpdatePoint when a vertex is dragged.
        /// </summary>
        private bool m_isRichPolyline = false;
        /// <summary>
        /// The vertex list whose points are read to place the grips; for a rich figure this is its
        /// BasePolyline.
        /// </summary>
        private IPolyPoint m_poly;
        /// <summary>
        /// The ghost's vertex list; drags are applied here, not to m_poly.
        /// </summary>
        private IPolyPoint m_ghostPoly;
        private List<IGripPoint> m_controlGrips;
        	//制御用のグリップリストです。個数はポリラインの頂点数と等しくなります。

        private IDrawer m_rectGripsDrawer;

        PointD m_movePoint;
        /// <summary>
        /// Vertex index of the grabbed grip, or -1 when no grip was hit; Initialize resets it to
        /// -1.
        /// </summary>
        int m_currentPointIndex = -1;
       #endregion

        //-----------------------------------------------------------------------

       #region constructor

        public PolylineFigureController(IView view, IFigureContainer ctner, ISelectionService selSvc, IFigure figure)
            : base(view, ctner, selSvc, figure)
        {
            // Runs after the base constructor, because Init reads m_figure, m_ghostFigure and
            // m_view.
            this.Init();
        }

        public PolylineFigureController(ICadPresentor cp, IFigure figure)
            : this(cp.View, cp.FigureContainer, cp.SelectionService, figure)
        {
        }

        public PolylineFigureController(IFigure figure)
            : this(null, null, null, figure)
        { }

        #endregion

       #region interface methods

        public override void OnMouseDown(System.Windows.Forms.MouseEventArgs e, IHitTestInfo hitInfo)
        {
            Initialize();

            // Grips are moved onto the current vertices before the hit test, so the click is
            // tested against the shape as it is now.
            this.SetGripPointsLocation();
            this.SetSizeCategory(e.Location);

            // SetSizeCategory switches to SizeControl only when a grip was hit; otherwise the
            // category stays as Initialize left it, and a body hit allows a move.
            if (this.IsNotSizeControlling)
            {
                //整形モードしていないので、ボディをクリックしていれば移動可
                if (this.m_figure.HitTest(hitInfo, this.m_view.ViewHandler))
                {
                    this.CanBodyMove = true;
                }
            }
            else
            { //頂点制御モードなので、現在選択コントロールを取得
                this.OnSizeControlTriggered();
            }
        }

        public override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
        }

        public override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            this.UpdateGeometry(e);
        }

        public override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            // endAction = true tells SetSnapPoint that this is the final position of the drag.
            this.UpdateGeometry(e, true);
            this.AddAction();
         }

        public override void Update()
        {
            // Rebuilds the poly references and the grip list from the current figures, then places
            // the grips on the vertices.
            this.Init();
            this.SetGripPointsLocation();
        }

        public override void Redraw(Graphics graphics)
        {
            //描画
            SetDefaultPenColor();
            // Grips are drawn on every redraw, but the ghost is highlighted only while a drag is
            // under way.
            this.m_rectGripsDrawer.Draw(graphics);
            if (this.IsControllingTriggered)
            {
                this.m_ghostFigure.HighlightDraw(graphics, this.m_view.ViewHandler,     // 影図形のハイライト描画
                                                 this.m_defaultPen, null);
            }
        }

        public override void Initialize()
        {
            base.Initialize();
            this.m_currentPointIndex = -1;
        }
       #endregion ---- 

       #region private method

        void SetGripPointsLocation()
        {
            foreach (IGripPoint p in this.m_controlGrips)
            {
                this.SetGripPointLocation(p, this.m_poly);
            }
        }

        void SetGripPointLocation(IGripPoint grip, IPolyPoint poly)
        {
            // A grip's TagIndex is the index of the vertex it stands for.
            PointD location = poly.GetPointAt(grip.TagIndex);
            grip.SetCenterPoint(ref location);
        }

        

		/// <summary>
		/// 制御モードを設定します。
		/// </summary>
        private void SetSizeCategory(Point clickPoint)
        {
            // The first grip in list order that contains the click wins, so where grips overlap
            // the lower vertex index is chosen.
            int index = this.GetGripTagIndex(this.m_controlGrips, clickPoint);
            if (index >= 0)
                this.SizeCatagory = SizeCategory.SizeControl;

            this.m_currentPointIndex = index;
        }

        // idx番目の頂点への操作かどうか判定する
        private int GetGripTagIndex(IEnumerable<IGripPoint> grips, Point clickPoint)
        {
            foreach (IGripPoint grip in grips)
            {
                if (grip.Contains(this.m_view.ViewHandler, clickPoint.X, clickPoint.Y))
                    return grip.TagIndex;
            }
            return -1;
        }

         void UpdatePoint(IPolyPoint poly, int pointIdx, ref PointD updatePoint, bool orthogonal)
        {
            // The assert runs only in debug builds. The index is valid when SetSizeCategory found
            // a grip.
            Debug.Assert((pointIdx >= 0) && (pointIdx < poly.NumOfPoints));

            if (orthogonal)
            {
                // The orthogonal adjustment works on a copy, so the caller's snapped point keeps
                // its snapped value.
                PointD orthoPoint = new PointD(updatePoint);
                GeometryUtil.SetOrthogonalPointOnPolyline(poly, pointIdx, ref orthoPoint);

                poly.SetPointAt(orthoPoint, pointIdx);
            }
            else
            {
                poly.SetPointAt(updatePoint, pointIdx);
            }
        }

        void UpdateRichPolylinePoint(IFigure figure, int pointIdx, ref PointD updatePoint, bool orthogonal)
        {
            RichPolylineFigure r = figure as RichPolylineFigure;
            // A figure that is not rich is left unchanged, with no error.
            if (r == null)
                return;


            if (orthogonal)
            {
                PointD orthoPoint = new PointD(updatePoint);
                GeometryUtil.SetOrthogonalPointOnPolyline(r.BasePolyline, pointIdx, ref orthoPoint);

                // The point is changed through the rich figure rather than through BasePolyline,
                // after the orthogonal adjustment was worked out on BasePolyline.
                r.UpdatePointAt(orthoPoint.X, orthoPoint.Y, pointIdx);
            }
            else
            {
                r.UpdatePointAt(updatePoint.X, updatePoint.Y, pointIdx);
            }
        }

        void Init()
        {
            if (this.m_figure is RichPolylineFigure)
            {
                this.m_isRichPolyline = true;
                this.m_poly = (this.m_figure as RichPolylineFigure).BasePolyline;
                // The ghost is expected to be of the same type as the figure; for a rich figure it
                // is cast the same way.
                this.m_ghostPoly = (this.m_ghostFigure as RichPolylineFigure).BasePolyline;
            }
            else
            {
                this.m_isRichPolyline = false;
                this.m_poly = this.m_figure as IPolyPoint;
                this.m_ghostPoly = this.m_ghostFigure as IPolyPoint;
            }

            this.m_movePoint = PointD.Empty;

            // The grips are created from m_poly, one per vertex, each tagged with its vertex
            // index.
            IGripCreator gripCreator = new PolylineGripCreator(this.m_poly, 12f);
            this.m_controlGrips = gripCreator.ControlGrips;
            this.m_rectGripsDrawer = new PolylineRectGripsDrawer(this.m_view, this.m_controlGrips);
        }

        void UpdateGeometry(MouseEventArgs e, bool endAction = false)
        {
            CadControl cadcntl = this.m_view as CadControl;

            // Returns unless a body move or a vertex control was started on mouse-down.
            if (this.IsNotControllingTriggered)
                return;

            if (this.CanBodyMove)
            {
                this.MoveGhost();
            }
            else
            {
                this.SetSnapPoint(e.Location, endAction);
                // Only Shift alone counts: Shift+Ctrl gives a ModifierKeys value other than
                // Keys.Shift, so orthogonal stays false.
                bool orthogonal = Control.ModifierKeys == Keys.Shift;
                if (this.m_isRichPolyline)
                    this.UpdateRichPolylinePoint(this.m_ghostFigure, this.m_currentPointIndex, ref this.m_snapMovePoint, orthogonal);
                else
                    this.UpdatePoint(this.m_ghostPoly, this.m_currentPointIndex, ref this.m_snapMovePoint, orthogonal);    // 影図形の頂点移動    
            }
        }
		#endregion ----

    }

    #endregion ---- class
}
