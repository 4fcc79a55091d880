/*
 * Holds a polyline as an array of vertices, a closed flag and bound boxes: a fit box, a scaled
 * visible box and one sub box per segment from GeometryUtil. Drawing goes through a PolygonDrawer
 * from DrawingConverter. Hit testing draws the same outline. Points, SetPoints and SetPointAt
 * change the vertices without touching any box, so SetBoundBoxes must run afterwards to rebuild
 * them. Move shifts the sub boxes and the vertices by the same delta. Copy and ScaleAt return
 * PolylineFigure objects rather than this type. DotInfo carries a vertex with start, end and
 * overall widths, all zero on creation.
 */
using ZenbeNex.Kernel;
using ZenbeNex.Model.Figure;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZenbeNex.Model.Figure
{
    public class DotInfo
    {
        public DotInfo()
        {
            StartWidth = 0;
            EndWidth = 0;
            AllWidth = 0;
            Vertex = new PointD(0, 0);
        }

        public double StartWidth { get;set;}
        public double EndWidth { get; set; }
        public double AllWidth { get; set; }
        public PointD Vertex { get; set; }
    }

    /// <summary>
    /// ポリラインを表すクラスです。
    /// </summary>
    public class PolylineEditFigure : BaseFigure , IPolyPoint
    {
        public DotInfo m_dotInfos;
        #region フィールド

        // ポリラインを構成する頂点座標です。
        protected PointD[] m_points;

        #endregion
        /// <summary>
        /// Per-segment boxes. The point-array constructor and the parameterless constructor leave
        /// this null until SetBoundBoxes fills it.
        /// </summary>
        List<IRectangle2D> m_subFitBoxes;
        #region コンストラクタ

        /// <summary>
        /// ポリラインを構成する配列と頂点の閉結合の有無を指定して、
        /// ポリラインを作成します。
        /// </summary>
        /// <param name="points">
		/// ポリラインの頂点
		/// </param>        
        /// <param name="isClosed">
        /// ポリラインが閉結合の場合はtrue 
        /// 開結合の場合はfalse
        /// </param>
        public PolylineEditFigure(PointD[] points, bool isClosed)
        {
            // Each constructor sets a fixed Category: -92 here, -78 in the other two, and Copy
            // sets -92 on its result.
            Category = -92;
            MinMaxBox mmb = GeometryUtil.GetFitBoundBox(points);
            FitBox = new Rectangle2D(mmb);
            VisibleBox = GeometryUtil.GetAdjustViewBoundBox(mmb);
            VisibleBox.Scale(GeomDefine.BoundBoxScale);

            // The caller's array is kept by reference, not copied, so later writes to it change
            // this figure's vertices.
            m_points = points;
            IsClosed = isClosed;
        }

        public PolylineEditFigure(List <DotInfo> dotInfos ,PointD[] pts )
        {
            PointD[] points = null;

            Category = -78;
            points = pts;
            // Coordinates are copied into a new array, so later replacing entries of pts does not
            // affect this figure.
            m_points = new PointD[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                m_points[i].X = points[i].X;
                m_points[i].Y = points[i].Y;
            }
            MinMaxBox mmb = GeometryUtil.GetFitBoundBox(points);
            FitBox = new Rectangle2D(mmb);
            VisibleBox = GeometryUtil.GetAdjustViewBoundBox(mmb);
            VisibleBox.Scale(GeomDefine.BoundBoxScale);
      
            bool isClosed = false;
            // The sub boxes are built as open and left unscaled here, while SetBoundBoxes passes
            // IsClosed and scales each box. IsClosed stays at its default of false.
            m_subFitBoxes = GeometryUtil.GetSubViewBoundBoxes(points, isClosed);        
        }

        public PolylineEditFigure()
        {                        
            Category = -78;
        }

        #endregion
        #region IFigure メンバ

        /// <summary>
        /// ポリラインを描画します。
        /// </summary>
        /// <param name="viewInfo">
		/// ビューの情報
		/// </param>        
        /// <param name="vh">
        /// ビューのハンドリングを行うクラス
        /// </param>
        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            // SetPenProperties prepares viewInfo.Stroke, which is then the pen used for the
            // outline.
            SetPenProperties(viewInfo, vh);
            HighlightDraw(viewInfo.RenderGraphics, vh, viewInfo.Stroke, null);
        }

        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            // この図形の表示図形を作成する
            PolygonDrawer pd = DrawingConverter.GetPolygonDrawer(this, vh);
            // If the drawer has no points, nothing is drawn.
            if (pd.Points == null) return;

            // Graphics.DrawPolygonと挙動をそろえるため
            LineJoin curJoin = pen.LineJoin;
            // The pen's join and miter limit are saved and restored after drawing, so the caller's
            // pen keeps its own settings for later figures.
            float  curLimit  = pen.MiterLimit ;
            pen.LineJoin = LineJoin.MiterClipped;
            pen.MiterLimit = 0;

            // An open polyline uses DrawLines; a closed one uses DrawPolygon, which also joins the
            // last point to the first.
            if( !IsClosed ) gfx.DrawLines(pen, pd.Points);
            else gfx.DrawPolygon(pen, pd.Points);

            pen.LineJoin = curJoin;
            pen.MiterLimit = curLimit;
        }

        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            // The brush is passed on but not used by HighlightDraw, so a hit test draws only the
            // outline.
            HighlightDraw( gfx , vh , pen, brush) ;
        }

        /// <summary>
        /// ポリラインを構成する配列を取得、設定を行います。
        /// </summary>
        public PointD[] Points
        {
            get { return m_points; }
            set
            {
                // Replacing the array leaves FitBox, VisibleBox and the sub boxes as they were;
                // SetBoundBoxes rebuilds them.
                m_points = value;
            }
        }

        public void SetPoints(PointD[] points)
        {
            m_points = points;
        }

        /// <summary>
        /// 指定したインデックスの位置のPointD構造体を取得します。
        /// </summary>
        /// <param name="index">
        /// 取得したい配列の添字です。
        /// </param>
        /// <returns>
        /// 指定したインデックスPointD構造体
        /// </returns>
        public PointD GetPointAt(int index)
        {
            // There is no range check; an index outside 0..NumOfPoints-1 throws
            // IndexOutOfRangeException.
            return m_points[index];
        }

        public double GetPointX(int index)
        {
            return m_points[index].X;
        }

        public double GetPointY(int index)
        {
            return m_points[index].Y;
        }

        /// <summary>
        /// 指定したインデックスの位置にPointD構造体を設定します。
        /// </summary>
        /// <param name="point">
        /// 座標を設定したいPointD構造体
        /// </param>
        /// <param name="index">
        /// 設定したい配列の添字
        /// </param>
        public void SetPointAt(PointD point, int index)
        {
            // The element is overwritten in place and no bound box is updated.
            m_points[index].X = point.X;
            m_points[index].Y = point.Y;
        }

        public void SetPointAt(DotInfo dp ,int index)
        {

        }

        public int NumOfPoints
        {
            get { return m_points.Length; }
        }

        public IList<IRectangle2D> SubFitBoxes { get { return m_subFitBoxes; } }

        public bool IsClosed { get; set; }

        /// <summary>
        /// この IFigure オブジェクトのディープコピーを作成します。
        /// </summary>
        /// <returns>
        /// コピーされた新しいオブジェクト
        /// </returns>
        public override IFigure Copy()
        {
            int n = m_points.Length;
            PointD[] points = new PointD[n];
            for (int i = 0; i < n; i++)
            {
                points[i].X = m_points[i].X;
                points[i].Y = m_points[i].Y;
            }
            // The points are copied into a new array, and Tag and stroke style are carried over to
            // the new PolylineFigure.
            IFigure retFigure = new PolylineFigure(points, this.IsClosed);

            ((BaseFigure)retFigure).Category = -92;

            retFigure.Tag = Tag;
            retFigure.SetStrokeStyle(this);

            return retFigure;
        }

        public override IFigure MirrorX(double baseY)
        {
            return Mirror(Axis.X, baseY);
        }

        public override IFigure MirrorY(double baseX)
        {
            return Mirror(Axis.Y, baseX);
        }

        public override IFigure ScaleAt(double factor, PointD at)
        {
            // Each point is scaled by factor about at. The result is a new PolylineFigure that
            // keeps this Category and stroke style.
            PointD[] nps = GeometryUtil.GetScaleAtPoints(m_points, factor, at);
            PolylineFigure pl = new PolylineFigure(nps, IsClosed);

            pl.Category = this.Category;
            pl.SetStrokeStyle(this);
            return pl;
        }

        public override bool IsSameGeometry(IFigure other)
        {
            // Only a PolylineEditFigure with the same point count can match; any other type gives
            // false.
            PolylineEditFigure b = other as PolylineEditFigure;
            if (b == null) return false;

            int np = b.NumOfPoints;
            if (!(NumOfPoints == np)) return false;

            int n = NumOfPoints;
            // Parameter slots 0..n-1 hold the X pairs and n..2n-1 the Y pairs. For example, 3
            // points give 6 parameters, with X at 0 to 2 and Y at 3 to 5.
            GeomParamComparer.NumOfParameter = n + n;
            for (int i = 0; i < n; i++)
            {
                double x1 = this.GetPointX(i);
                double x2 = b.GetPointX(i);
                double y1 = this.GetPointY(i);
                double y2 = b.GetPointY(i);

                GeomParamComparer.AddCompareParameter(i, x1, x2);
                GeomParamComparer.AddCompareParameter(i + n, y1, y2);
            }

            return GeomParamComparer.Equals();
        }

        public override void Move(Vector2D delta)
        {
            base.Move(delta);

            // After base.Move, the sub boxes and then every vertex are shifted by the same delta,
            // so boxes and points stay aligned.
            foreach (IRectangle2D r in m_subFitBoxes)
            {
                r.Move(delta);
            }

            int pn = m_points.Length;
            for (int i = 0; i < pn; i++)
            {
                m_points[i].X += delta.X;
                m_points[i].Y += delta.Y;
            }
        }

        public override void SetBoundBoxes()
        {
            // Rebuilds all boxes from the current vertices. Each sub box is scaled by the same
            // BoundBoxScale as the visible box.
            MinMaxBox mmb = GeometryUtil.GetFitBoundBox(m_points);
            FitBox = new Rectangle2D(mmb);
            VisibleBox = GeometryUtil.GetAdjustViewBoundBox(mmb);
            VisibleBox.Scale(GeomDefine.BoundBoxScale);

            m_subFitBoxes = GeometryUtil.GetSubViewBoundBoxes(m_points, IsClosed);
            foreach (IRectangle2D sr in m_subFitBoxes)
            {
                sr.Scale(GeomDefine.BoundBoxScale);
            }
        }
        #endregion

        public override int GeomType { get { return 32; } }
    }

}
