/*
 * Represents an open or closed polyline in world coordinates and keeps three sets of bounding
 * boxes in step with its vertices: a tight FitBox, an enlarged VisibleBox, and one enlarged
 * sub-box per segment. The vertex constructor and SetBoundBoxes build those boxes; Move shifts
 * them along with the vertices, while the Points setter, SetPoints, SetPointAt and Save change
 * vertices without touching the boxes. Picking runs from a coarse VisibleBox test in HitTest to a
 * per-segment distance test, and ClipTest narrows from FitBox to the sub-boxes to exact segment
 * crossings. The print path clips each screen segment and redraws the runs that stay joined.
 * Mirror, scale, rotate and copy never change this figure; each returns a new one built from a new
 * vertex array.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
//-----Lemonade interface
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
//-----Lemonade base library
using Lemonade.Mathmatics;
using Newtonsoft.Json;
using MsgPack.Serialization;

namespace ZenbeNex {
	/// <summary>
	/// 折れ線の図形クラス.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class PolylineFigure : BaseFigure, IPolyPoint {
		/// <summary>
		/// Vertex array in world coordinates; segment i runs from vertex i to vertex i+1, and when
		/// IsClosed is set an extra segment joins the last vertex back to vertex 0.
		/// </summary>
		protected PointD[] m_points;
		/// <summary>
		/// Enlarged per-segment boxes; ClipTest reads each box's TagIndex as the index of its
		/// segment's start vertex, and a tag equal to the last index means the closing segment back
		/// to vertex 0.
		/// </summary>
		private List<IRectangle2D> m_subFitBoxes;
		//コンストラクタの定義
		/// <summary>
		/// 折れ線の図形クラスのインスタンスです.
		/// コンストラクタ内で受け取った<param name="points">頂点配列</param>から自身の操作で使用するEnvelope群を形成します.
		/// </summary>
		/// <param name="points">図形を構成する頂点の配列</param>
		/// <param name="isClosed">最終頂点が最初の頂点と結ばれて、閉じた図形が形成される場合にはtrueにする</param>
		public PolylineFigure(PointD[] points, bool isClosed) {
			// A null array is rejected outright, and a closed figure needs at least three
			// vertices, so two points with isClosed true throw while two points with isClosed
			// false are accepted.
			if(points == null) { throw new System.ArgumentException("points doesn't not null"); }
			if(points.Length < 3 & isClosed) { throw new System.ArgumentException("isClosed argument is not applied because points length doesn't satisfy setting to isClosed option.\n Required points length is more than 3!"); }

			// m_points gets its own array of the same length, filled from the caller's points; the
			// sub-boxes are then built and each is scaled by BoundBoxScale so picks near a segment
			// still land inside its box.
			m_points = new PointD[points.Length];
			//図形配列のコピー
			GeometryUtil.CopyPointArray(ref points, ref m_points);
			//“視野上の”サイズ参照用(包含矩形)の四角形群の構築
			m_subFitBoxes = GeometryUtil.GetSubViewBoundBoxes(points, isClosed);
			//当たり判定の包含矩形群を拡張する
			foreach(var r in m_subFitBoxes) { r.@Scale(GeomDefine.BoundBoxScale); }

			// The same value is returned by GeomType, and Copy sets it explicitly again.
			Category = -92;
			MinMaxBox envelope = GeometryUtil.GetFitBoundBox(points);
			FitBox = new ZenbeNex.Kernel.Rectangle2D(envelope);
			// VisibleBox starts from the tight envelope, is adjusted for viewing and then enlarged
			// by the same BoundBoxScale as the sub-boxes, so it encloses all of them for the first
			// HitTest check.
			VisibleBox = GeometryUtil.GetAdjustViewBoundBox(envelope);
			VisibleBox.@Scale(GeomDefine.BoundBoxScale);

			IsClosed = isClosed;
		}
		/// <summary>
		/// 折れ線の図形クラスのインスタンスです.
		/// コンストラクタ内で受け取った<param name="points">頂点配列</param>から自身の操作で使用するEnvelope群を形成します.
		/// </summary>
		/// <param name="points">図形を構成する頂点の配列</param>
		public PolylineFigure(params PointD[] points) : this(points, false) { }
		/// <summary>
		/// 折れ線の図形クラスのインスタンスです.
		/// コンストラクタ内で受け取った<param name="points">頂点配列</param>から自身の操作で使用するEnvelope群を形成します.
		/// </summary>
		/// <param name="polyPoint">図形を構成する頂点群情報をもつインタフェースクラス</param>
		public PolylineFigure(IPolyPoint polyPoint) : this(polyPoint.Points) { }
		/// <summary>
		/// 折れ線の図形クラスのインスタンスです.
		/// コンストラクタ内で受け取った<param name="points">頂点配列</param>から自身の操作で使用するEnvelope群を形成します.
		/// </summary>
		/// <param name="polyPoint">図形を構成する頂点群情報をもつインタフェースクラス</param>
		/// <param name="isClosed">最終頂点が最初の頂点と結ばれて、閉じた図形が形成される場合にはtrueにする</param>
		public PolylineFigure(IPolyPoint polyPoint, bool isClosed) : this(polyPoint.Points, isClosed) { }
		/// <summary>
		/// 折れ線の図形クラスのインスタンスです.
		/// 折れ線タイプを設定しますが、配列 <see cref="m_points"/> は未設定の状態です.
		/// </summary>
		public PolylineFigure() {
			// Only Category is set here, so m_points and m_subFitBoxes stay null; Points (or
			// SetPoints) must be assigned and SetBoundBoxes called before drawing, hit testing,
			// moving or clipping.
			Category = -92;
		}
		//-----------------------------Accessor Methods-----------------------------
		/// <summary>
		/// 図形をセットされた<param name="g">Graphicsコンテキスト</param>に描画します.図形クラスはStrokeで指定されたスタイルで描画されます.
		/// </summary>
		/// <param name="viewInfo">フィギュアを描画する際に必要な情報を保持するクラス.</param>
		/// <param name="vh">視野と物理座標の変換を行うインタフェースです</param>
		public override void Draw(ViewInfo viewInfo, IViewHandler vh) {
			// Pen properties must be set before drawing, because HighlightDraw takes
			// viewInfo.Stroke as it is and does not configure it.
			SetPenProperties(viewInfo, vh);
			HighlightDraw(viewInfo.RenderGraphics, vh, viewInfo.Stroke, null);	//----描画ライン情報の分離-----
		}
		public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush) {
			//DrawScreenPolygon
			PolygonDrawer drawer = DrawingConverter.GetPolygonDrawer(this, vh);
			// The drawer can return no points for this view, in which case nothing is drawn and
			// the pen is never touched.
			if(drawer.Points == null) { return; }
			//JointType AdjustDraw Start
			LineJoin orgLj = pen.LineJoin;
			float orgMl = pen.MiterLimit;
			// The pen's join settings are changed only for this one draw call and restored right
			// after it, because in Draw the pen is the Stroke shared through ViewInfo.
			pen.LineJoin = LineJoin.MiterClipped;
			pen.MiterLimit = 0;
			//JointType AdjustDraw End
			if(!IsClosed) { gfx.DrawLines(pen, drawer.Points); } else { gfx.DrawPolygon(pen, drawer.Points); }
			//JointType AdjustDraw Start
			pen.LineJoin = orgLj;
			pen.MiterLimit = orgMl;
			//JointType AdjustDraw End
		}
		public override bool ClipLineBasePrintDraw(ViewInfo vi, IViewHandler vh, ViewClipper vc, ILineSegment cacheLs) {
			// Prints the outline only, with no fill and no brush; the result is true whatever the
			// clipper keeps.
			ClipLineBasePrintDraw(vi, vh, vc, cacheLs, false, null, true);
			return true;
		}
		public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush) {
			// Hit-test drawing reuses the highlight rendering, so both produce the same pixels for
			// a given pen.
			HighlightDraw(gfx, vh, pen, brush);
		}
		/// <summary>
		/// Scans vertices in order and, for each one, first tests the vertex (End) and then the
		/// midpoint of the segment that follows it (Middle), returning on the first point inside
		/// rect. For points (0,0),(10,0) and a rect around (5,0), vertex 0 misses, the midpoint
		/// (5,0) hits, and x,y become (5,0) with Middle. The closing segment's midpoint is tried
		/// last. x, y and snapCatg are overwritten even on a miss, so callers should read them only
		/// when true is returned.
		/// </summary>
		public override bool IsPointInSnapRectangle(ZenbeNex.Kernel.IRectangle2D rect, ref double x, ref double y, ref SnapPointCategory snapCatg) {
			//Pointは頂点総数
			int numOfPts = m_points.Length;
			//折れ線の線分数
			int numOfLinks = numOfPts - 1;
			//点座標
			double x2 = 0.0, y2 = 0.0;
			//Draw判定用の中点座標
			double cx = 0.0, cy = 0.0;

			//頂点座標
			for(int pi = 0; pi < numOfPts; pi++) {
				//初期化
				snapCatg = SnapPointCategory.End;
				//頂点
				x = m_points[pi].X;
				y = m_points[pi].Y;
				//頂点包含判定
				if(rect.Contains(x, y)) { return true; }
				//拡張判定
				snapCatg = SnapPointCategory.Middle;
				//線分の中点判定
				int nextIndex = pi + 1;
				// The last vertex has no following segment, so only its own position is tested.
				if(nextIndex > numOfLinks) { continue; }
				x2 = m_points[nextIndex].X;
				y2 = m_points[nextIndex].Y;
				GeometryUtil.GetCenterPoint(x, y, x2, y2, out cx, out cy);
				if(rect.Contains(cx, cy)) {
					x = cx;
					y = cy;
					return true;
				}
			}

			// The closing segment's midpoint is checked after all vertices and inner midpoints, so
			// a vertex or inner midpoint inside rect always wins over it.
			if(IsClosed) {
				//Closed判定
				snapCatg = SnapPointCategory.Middle;
				x = m_points[0].X;
				y = m_points[0].Y;
				x2 = m_points[numOfLinks].X;
				y2 = m_points[numOfLinks].Y;
				GeometryUtil.GetCenterPoint(x, y, x2, y2, out cx, out cy);
				if(rect.Contains(cx, cy)) {
					x = cx;
					y = cy;
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Projects the query point onto every segment and keeps the projection with the smallest
		/// distance. For points (0,0),(10,0),(10,10) and the query (5,3), the candidates are (5,0)
		/// at distance 3 and (10,3) at distance 5, so (5,0) is returned.
		/// </summary>
		public override PointD NearPoint(double x, double y) {
			int numOfPts = m_points.Length;
			//折れ線の線分数
			int numOfLinks = numOfPts - 1;
			//線分の２点
			double x1 = 0.0;
			double y1 = 0.0;
			double x2 = 0.0;
			double y2 = 0.0;

			List<PointD> cp_list = new List<PointD>();
			for(int pi = 0; pi < numOfPts; pi++) {
				x1 = m_points[pi].X;
				y1 = m_points[pi].Y;
				int nextIndex = pi + 1;
				// The last vertex starts no segment, so the loop adds one candidate per segment:
				// Length-1 candidates in all.
				if(nextIndex > numOfLinks) { continue; }
				x2 = m_points[nextIndex].X;
				y2 = m_points[nextIndex].Y;
				PointD cp = GeometryUtil.ClosestPointOnLineSegment(
					x, y,
					x1, y1, x2, y2
					);
				cp_list.Add(cp);
			}
			//閉路
			if(IsClosed) {
				x1 = m_points[0].X;
				y1 = m_points[0].Y;
				x2 = m_points[numOfLinks].X;
				y2 = m_points[numOfLinks].Y;
				PointD cp = GeometryUtil.ClosestPointOnLineSegment(
					x, y,
					x1, y1, x2, y2
					);
				cp_list.Add(cp);
			}
			// With a single open vertex there is no segment and no candidate, so this sentinel
			// (MaxValue, MaxValue) is what gets returned.
			PointD retP = new PointD(double.MaxValue, double.MaxValue);
			PointD p = new PointD(x, y);
			double min = double.MaxValue;
			foreach(var cp in cp_list) {
				double d = GeometryUtil.GetDistance(cp, p);
				if(d < min) { min = d; retP = cp; };
			}

			return retP;
		}
		/// <summary>
		/// The enlarged VisibleBox rejects far points cheaply; only points inside it go on to the
		/// exact per-segment test, which uses the collision rectangle's half width as tolerance.
		/// </summary>
		public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh) {
			//小包含矩形群ではなく、大包含矩形群のヒットテストを実施する. 
			if(!VisibleBox.Contains(hitInfo.WorldPointX, hitInfo.WorldPointY)) {
				return false;
			}
			//大包含矩形でヒットした場合には、各線分に対して点の当たり判定を行う
			return NoCheckSubBoxesHitTest(hitInfo);
		}

		/// <summary>
		/// FitBox is checked first, then only the sub-boxes that meet clipRect have their segments
		/// tested for a true crossing with the edges of the clip polygon.
		/// </summary>
		public override bool ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints) {
			if(!FitBox.Intersect(clipRect)) { return false; }
			//当該図形の包含矩形群が、clipRect と重なる包含矩形群を探す → 直線単位の処理とする
			List<IRectangle2D> intersectSubFitBoxes = m_subFitBoxes.FindAll(
				collRect => collRect.Intersect(clipRect)
				);
			int tagIdx = 0;
			//中心線
			double cl_x1 = 0, cl_y1 = 0, cl_x2 = 0, cl_y2 = 0;
			//矩形
			double r_x1 = 0, r_y1 = 0, r_x2 = 0, r_y2 = 0;
			int numOfClipPoints = clipRectPoints.Length;
			int n = m_points.Length;

			// Each surviving box yields one segment through its TagIndex, and the first crossing
			// found ends the search with true.
			foreach(Rectangle2D r in intersectSubFitBoxes) {
				//矩形に対応する中心線の端点
				tagIdx = r.TagIndex;
				//折れ線最終の線分判定
				if(tagIdx == n - 1) {
					cl_x1 = m_points[tagIdx].X;
					cl_y1 = m_points[tagIdx].Y;
					cl_x2 = m_points[0].X;
					cl_y2 = m_points[0].Y;
				} else {
					cl_x1 = m_points[tagIdx].X;
					cl_y1 = m_points[tagIdx].Y;
					cl_x2 = m_points[tagIdx + 1].X;
					cl_y2 = m_points[tagIdx + 1].Y;
				}
				for(int i = 0; i < numOfClipPoints - 1; i++) {
					r_x1 = clipRectPoints[i].X;
					r_y1 = clipRectPoints[i].Y;
					r_x2 = clipRectPoints[i + 1].X;
					r_y2 = clipRectPoints[i + 1].Y;
					if(IntersectionAlgorithm.SegmentSegment(
						cl_x1, cl_y1, cl_x2, cl_y2,
						r_x1, r_y1, r_x2, r_y2).IsExist) {
						return true;
					}
				}
				//最終の線分を確認する indexは、3 → 0
				r_x1 = clipRectPoints[3].X;
				r_y1 = clipRectPoints[3].Y;
				r_x2 = clipRectPoints[0].X;
				r_y2 = clipRectPoints[0].Y;
				var ipResult = IntersectionAlgorithm.SegmentSegment(
					cl_x1, cl_y1, cl_x2, cl_y2,
					r_x1, r_y1, r_x2, r_y2
					);
				if(ipResult.IsExist) { return true; }
			}

			return false;
		}

		//SaveParameter and Restore paramter
		public override void Save(IFigure figure) {
			// Restores coordinates from another polyline only when both have the same vertex
			// count; a different type or count leaves this figure unchanged.
			PolylineFigure f = figure as PolylineFigure;
			if(f == null) { return; }
			if(this.NumOfPoints == f.NumOfPoints) {
				for(int i = 0; i < this.NumOfPoints; i++) {
					PointD pt = f.GetPointAt(i);
					m_points[i].X = pt.X;
					m_points[i].Y = pt.Y;
				}
			}
		}
		//引数無しのCopyメソッドはオーバライドしたメソッドを使う
		public override IFigure Copy() {
			// Coordinates go into a fresh array so the copy shares no vertex storage with this
			// figure, and the constructor then builds the copy's own boxes.
			int numOfpt = m_points.Length;
			PointD[] pts = new PointD[numOfpt];
			//全ての頂点情報を値型配列データにコピーする
			for(int i = 0; i < numOfpt; i++) {
				pts[i].X = m_points[i].X;
				pts[i].Y = m_points[i].Y;
			}
			// Tag, DataId and the stroke style carry over; IsClosed is passed to the constructor,
			// so closed copies stay closed.
			BaseFigure ml = new PolylineFigure(pts, IsClosed)
			{
				Category = -92,
				Tag = this.Tag,
				DataId = this.DataId
			};
			ml.SetStrokeStyle(this);
			return ml;
		}
		public override IFigure MirrorX(double baseY) {
			return Mirror(Axis.X, baseY);
		}

		public override IFigure MirrorY(double baseX) {
			return Mirror(Axis.Y, baseX);
		}

		public override IFigure Mirror(Axis axis, double baseValue) {
			var mPoints = GetMirrorPoint(axis, baseValue);
			// GetMirrorPoint returns null when the flip helper does, and that null is passed on to
			// the caller instead of a figure.
			if(mPoints == null) {
				return null;
			}
			// The new figure keeps Category, Tag, DataId, IsClosed and the stroke style; only the
			// coordinates change.
			var ml = new PolylineFigure(mPoints, IsClosed) { Category = this.Category, Tag = this.Tag, DataId = this.DataId };
			ml.SetStrokeStyle(this);
			return ml;
		}

		public override IFigure Mirror(PointD s, PointD e) {
			var mPoints = GeometryUtil.GetReflectionPointAtLine(m_points, s, e);
			if(mPoints == null) {
				return null;
			}
			var ml = new PolylineFigure(mPoints, IsClosed) { Category = this.Category, Tag = this.Tag , DataId = this.DataId};
			ml.SetStrokeStyle(this);
			return ml;
		}

		/// <summary>
		/// Scaling is about the point at, and the result is a new figure whose boxes are rebuilt by
		/// the constructor.
		/// </summary>
		public override IFigure ScaleAt(double factor, PointD at) {
			var sPoints = GeometryUtil.GetScaleAtPoints(m_points, factor, at);
			//で、その座標で新しいフィギュアを作る
			BaseFigure ml = new PolylineFigure(sPoints, IsClosed) { Category = this.Category, Tag = this.Tag, DataId = this.DataId };
			ml.SetStrokeStyle(this);
			return ml;
		}

		/// <summary>
		/// angle is given in degrees; GetRotateAtPoints converts it to radians before turning each
		/// vertex about at.
		/// </summary>
		public override IFigure RotateAt(double angle, PointD at) {
			var pts = GetRotateAtPoints(angle, at);
			BaseFigure ml = new PolylineFigure(pts, IsClosed) { Category = this.Category, Tag = this.Tag, DataId = this.DataId };
			ml.SetStrokeStyle(this);
			return ml;
		}
		//そのほかのメソッド
		public override bool IsSameGeometry(IFigure other) {
			//ポリラインの場合にはそれぞれのfigures内の総数と座標が一緒かどうかをもって
			//同形であるとする
			PolylineFigure obj = other as PolylineFigure;
			if (obj == null) { return false; }
			//頂点数が一緒かどうか
			int numOfpt = obj.NumOfPoints;
			if (this.NumOfPoints != numOfpt) { return false; }
			//頂点数分の判定処理を行う
			int seedValue = NumOfPoints;
			// Registers 2n parameters: X of vertex i at slot i and Y at slot i+n. With three
			// vertices, X values fill slots 0 to 2 and Y values fill slots 3 to 5, each paired
			// with the vertex at the same index in the other figure.
			GeomParamComparer.NumOfParameter = seedValue + seedValue; //座標(X,Y) * 頂点数の回数分の判定が必要
			for (int i = 0; i < seedValue; i++)
			{
				//制御点(X1, Y1), 制御点(X2, Y2) の関係性
				double p1_x = this.GetPointX(i);
				double p2_x = obj.GetPointX(i);
				
				double p1_y = this.GetPointY(i);
				double p2_y = obj.GetPointY(i);

				GeomParamComparer.AddCompareParameter(i, p1_x, p2_x);
				GeomParamComparer.AddCompareParameter(i + seedValue, p1_y, p2_y);
			}

			//ParamComparerに判定依頼する
			return GeomParamComparer.Equals();
		}

		public override void Move(Vector2D delta) {
			//EnvelopeX,EnvelopeY 包絡矩形の更新
			base.Move(delta);
			// The sub-boxes are moved by the same delta instead of being rebuilt, so they stay
			// aligned with the shifted vertices at no extra cost.
			foreach(var r in m_subFitBoxes) {
				r.Move(delta);
			}
			//頂点の更新
			int numOfPt = m_points.Length;
			for(int i = 0; i < numOfPt; i++) {
				m_points[i].X += delta.X;
				m_points[i].Y += delta.Y;
			}
		}
		/// <summary>
		/// このフィギュアクラスで定義されている
		/// Axis-Aligned-Bounding-Box、Oriented-Bounding-Box 等の
		/// 包含矩形を更新します.
		/// </summary>
		public override void SetBoundBoxes() {
			//包含矩形
			var fitbox = GeometryUtil.GetFitBoundBox(m_points);
			FitBox = new Rectangle2D(fitbox);
			VisibleBox = GeometryUtil.GetAdjustViewBoundBox(fitbox);
			VisibleBox.@Scale(GeomDefine.BoundBoxScale);
			//当たり判定用の包含矩形を更新する
			m_subFitBoxes = GeometryUtil.GetSubViewBoundBoxes(m_points, IsClosed);
			foreach(var r in m_subFitBoxes) { r.@Scale(GeomDefine.BoundBoxScale); }
		}

		//-----------------Geometry Type In Program ------------------

		//CAD／CG独特の形状がある場合にはクラスのサブタイプ識別用IDを数値にて任意に返す(エイリアス)
		public override int GeomType { get { return -92; } }
		//All polyline figures are drawn as curve segments.
		public override int PureGeomType { get { return 32; } }
		//-----------------------Accessors and Methods----------------
		//---------Read and Write Accessors---------
		[JsonProperty]
		[MessagePackMember(10)]
		public PointD[] Points { get { return m_points; }
								// The setter stores the array as given and does not rebuild any
								// boxes; follow it with SetBoundBoxes.
								set { m_points = value; }
		}
		[JsonProperty]
		[MessagePackMember(11)]
		public bool IsClosed { get; set; }
		
		//--------Accesor methods--------
		public void SetPoints(PointD[] points) {
			// Like the Points setter and SetPointAt, this leaves FitBox, VisibleBox and the
			// sub-boxes as they were until SetBoundBoxes runs.
			m_points = points;
		}
		public PointD GetPointAt(int index) {
			return m_points[index];
		}
		public double GetPointX(int index) {
			return (m_points[index]).X;
		}
		public double GetPointY(int index) {
			return (m_points[index]).Y;
		}
		public void SetPointAt(PointD point, int index) {
			m_points[index].X = point.X;
			m_points[index].Y = point.Y;
		}
		public int NumOfPoints {
			get { return m_points.Length; }
		}

		//---------Read Only Accessors ---------
		public IList<ZenbeNex.Kernel.IRectangle2D> SubFitBoxes { get { return m_subFitBoxes; } }
		//Mirror 内で呼び出す
		protected PointD[] GetMirrorPoint(Axis axis, double baseValue) {
			// The flipped points are copied into a new array sized by NumOfPoints, and a null
			// result from the flip helpers is passed on unchanged.
			PointD[] pts = (axis == Axis.X) ? GeometryUtil.GetFlipPointsByAxisX(m_points, baseValue) : GeometryUtil.GetFlipPointsByAxisY(m_points, baseValue);
			if(pts == null) {
				return null;
			}
			int numOfPt = NumOfPoints;
			PointD[] mPoints = new PointD[numOfPt];
			for(int i = 0; i < numOfPt; i++) {
				mPoints[i].X = pts[i].X;
				mPoints[i].Y = pts[i].Y;
			}
			return mPoints;
		}
		//RotateAt 内で呼び出す
		protected PointD[] GetRotateAtPoints(double angle, PointD at) {
			int numOfPt = NumOfPoints;
			PointD[] pts = new PointD[numOfPt];
			// Each vertex is rotated about at into a new array, so m_points itself is never
			// changed.
			double radian = MathUtil.DegreeToRadian(angle);
			for(int i = 0; i < numOfPt; i++) {
				PointD p = GeometryUtil.GetRotatePointByRadian(at, m_points[i], radian);
				pts[i].X = p.X;
				pts[i].Y = p.Y;
			}
			return pts;
		}

		
		/// <summary>
		/// 大包含矩形，小包含矩形は，包含矩形に拡張量を加えた矩形なので、交差判定処理を省き，
		/// 線分単位の判定で絞り込みを行う
		/// </summary>
		/// <param name="hitInfo"></param>
		/// <returns></returns>
		private bool NoCheckSubBoxesHitTest(IHitTestInfo hitInfo) {
			//----管理しているPointを実寸で探す
			double worldX = hitInfo.WorldPointX;
			double worldY = hitInfo.WorldPointY;
			double worldR = hitInfo.CollisionRectangle.HalfWidth;
			double ax = 0.0;
			double ay = 0.0;
			double bx = 0.0;
			double by = 0.0;
			int strPtsIdx = m_points.Length - 1;
			for(int i = 0; i < strPtsIdx; i++)
			{
				ax = m_points[i].X;
				ay = m_points[i].Y;
				bx = m_points[i + 1].X;
				by = m_points[i + 1].Y;
				//WorldX/WorldY点が線分に合致するかどうか探す
				if (GeometryUtil.IsPointOnSegment(
					worldX, worldY, ax, ay, bx, by, worldR, false))
				{
					return true;
				}
			}
			// Closedがtrueの場合には判定を追加する
			if(IsClosed)
            {
				ax = m_points[strPtsIdx].X;
				ay = m_points[strPtsIdx].Y;
				bx = m_points[0].X;
				by = m_points[0].Y;
				//WorldX/WorldY点が線分に合致するかどうか探す
				if (GeometryUtil.IsPointOnSegment(
					worldX, worldY, ax, ay, bx, by, worldR, false))
				{
					return true;
				}
			}

			return false;
        }

		/// <summary>
		/// HitTestAlgorithm_1最初に開発した包含矩形拡張 → 走査による判定.
		/// </summary>
		/// <param name="hitInfo"></param>
		/// <returns></returns>
		private bool DefaultHitTest(IHitTestInfo hitInfo) {
			List<IRectangle2D> hitBoxes;

			//直線が複数並んでいる場合にだけ、色々とする. 頂点数の幅は適宜．
			if(m_subFitBoxes.Count > 1) {
				//どの包含矩形で当たっているかを再度絞る
				//WorldX/WorldY点が含まれる包含矩形のみを対象にした包含矩形リスト
				hitBoxes = m_subFitBoxes.FindAll(
					collRect => collRect.Contains(hitInfo.WorldPointX, hitInfo.WorldPointY)
				);
			}
			else { hitBoxes = m_subFitBoxes; }
			//------小包含矩形単位でのヒットテストを行う版----
			//中心座標を用いて判定する
			int tagIdx = -1;
			double worldX = hitInfo.WorldPointX;
			double worldY = hitInfo.WorldPointY;
			double worldR = hitInfo.CollisionRectangle.HalfWidth;
			double ax = 0.0;
			double ay = 0.0;
			double bx = 0.0;
			double by = 0.0;
			//------------
			int numOfPt = m_points.Length;
			foreach(Rectangle2D r in hitBoxes) {
				//直線のXYが参照できる
				tagIdx = r.TagIndex;
				if(tagIdx == numOfPt - 1) {
					//走査：最終要素の矩形≪このif分岐≫は、配列の最初を参照し始点として扱う必要がある
					ax = m_points[tagIdx].X;
					ay = m_points[tagIdx].Y;
					bx = m_points[0].X;
					by = m_points[0].Y;
				} else {
					ax = m_points[tagIdx].X;
					ay = m_points[tagIdx].Y;
					bx = m_points[tagIdx + 1].X;
					by = m_points[tagIdx + 1].Y;
				}
				//当たり判定矩形内に線分のいずれかが含まれているかどうかを確認する.特に始点と終点
				if(hitInfo.CollisionRectangle.Contains(ax, ay)) { return true; }
				if(hitInfo.CollisionRectangle.Contains(bx, by)) { return true; }

				//WorldX/WorldY点が線分に合致するかどうか探す
				if(GeometryUtil.IsPointOnSegment(worldX, worldY, ax, ay, bx, by, worldR, false)) { return true; }
			}
			return false;
		}

		/// <summary>
		/// HitTestAlgorithm_2での手法 線形分割探索
		/// 頂点数分のループ
		/// </summary>
		/// <param name="hitInfo"></param>
		/// <returns></returns>
		private bool LinearSearchHitTest(IHitTestInfo hitInfo) {
			int numOfPt = m_points.Length;
			//次の(X,Y)を先に設定する
			double nX = m_points[0].X;
			double nY = m_points[0].Y;
			double x = 0, y = 0;
			for(int i = 1; i < numOfPt; i++)
			{
				//走査処理 注目線分を設定する
				x = m_points[i].X;
				y = m_points[i].Y;
				//探索点のYを探査して、包含矩形内に入っているかどうかを確認する
				double ptX = hitInfo.WorldPointX;
				double changeW = System.Math.Abs(ptX - nX);
				double all = System.Math.Abs(x - nX);
				double ratio = changeW / all;
				double ptY = (1 - ratio) * nY + ratio * y;
				//探索点が包含矩形内に入っているかどうかを確認する
				if (hitInfo.CollisionRectangle.Contains(ptX, ptY))
				{
					return true;
				}
				//Next value
				nX = x;
				nY = y;
			}
			
			return false;
		}


		private bool RecursiveSearchHitTest(IHitTestInfo hitInfo) {
			bool isHit = false;
			PartitionSearch(0, m_points.Length - 1, ref isHit, hitInfo);
			return isHit;
		}

		private void PartitionSearch(int strIdx, int endIdx, ref bool isFind, IHitTestInfo hitInfo) {
			int middleIdx = (strIdx + endIdx) / 2;
			PartitionSearchNext(strIdx, middleIdx, ref isFind, hitInfo);
			PartitionSearchNext(middleIdx, endIdx, ref isFind, hitInfo);
		}

		private void PartitionSearchNext(int strIdx, int endIdx, ref bool isFind, IHitTestInfo hitInfo) {
			if (isFind) return;
			if (!(strIdx >= 0 && endIdx >= 0 && strIdx <= endIdx) || !(endIdx < m_points.Length)) return;

			double x1 = m_points[strIdx].X;
			double y1 = m_points[strIdx].Y;
			double x2 = 0.0;
			double y2 = 0.0;
			for(int i = strIdx; i <= endIdx; i++) {
				x2 = m_points[i].X;
				y2 = m_points[i].Y;
				
				double ptX = hitInfo.WorldPointX;
				double ptY = GeometryUtil.GetYPointOnSegment(ptX, x1, y1, x2, y2);
				
				if (hitInfo.CollisionRectangle.Contains(ptX, ptY))
				{
					isFind = true;
					return;
				}
				x1 = x2;
				y1 = y2;
			}
			//この辺りから再帰処理
			int middleIdx = (strIdx + endIdx) / 2;
			//左
			PartitionSearchNext(strIdx, middleIdx - 1, ref isFind, hitInfo);
			//右
			PartitionSearchNext(middleIdx + 1, endIdx, ref isFind, hitInfo);
		}

		/// <summary>
		/// 描画処理、印刷処理を定義する
		/// </summary>
		protected void ClipLineBasePrintDraw(ViewInfo vi, IViewHandler vh, ViewClipper vc, ILineSegment cacheLs,
			bool fillDraw, Brush fillBrush, bool drawOutline){
			//Pen
			SetPenProperties(vi, vh);
			//JointType AdjustDraw Start
			LineJoin orgLj = vi.Stroke.LineJoin;
			// The stroke's join settings are saved here and restored at the end, because vi.Stroke
			// is shared with other drawing.
			float orgMl = vi.Stroke.MiterLimit;
			vi.Stroke.LineJoin = LineJoin.MiterClipped;
			vi.Stroke.MiterLimit = 0;
			//線分数を取得する
			int numOfLinks = Points.Length - 1;

			// cacheLs is reused for every segment, so each segment that survives clipping is
			// copied into a new LineSegment before the next one overwrites it.
			List<Kernel.LineSegment> clipLineList = new List<Kernel.LineSegment>();
			for (int i = 0; i < numOfLinks; i++) {
				PointD p1 = Points[i];
				PointD p2 = Points[i + 1];
				//物理座標系に対して座標変換
				DrawingConverter.ToScreenLine(p1.X, p1.Y, p2.X, p2.Y, cacheLs, vh);
				//clipping処理を行う. 返却値は入力・出力引数同一のオブジェクトである
				//どちらにしろ座標系情報のコピーを行う
				if (vc.ClipLine(ref cacheLs))
				{
					clipLineList.Add(new Kernel.LineSegment(cacheLs));
				}
			}

			// The closing segment is clipped last, so when it survives it ends up at the end of
			// the list, after the segment that ends where it starts.
			if (IsClosed) {
				//残り1本の線分は要求されないので、処理を明記する
				//Points配列の最後の要素 → Points配列の最初の要素
				PointD p1 = Points[numOfLinks];
				PointD p2 = Points[0];
				DrawingConverter.ToScreenLine(p1.X, p1.Y, p2.X, p2.Y, cacheLs, vh);
				if(vc.ClipLine(ref cacheLs)) {
					clipLineList.Add(new Kernel.LineSegment(cacheLs));
				}
			}
			//終点と始点が繋がるかとうか
			//いくつかの直線群に別れて描画処理が行われることがある
			int moveNextCounter = 0;
			// Consecutive clipped segments join one run when the end of one matches the start of
			// the next within 0.0001. If segment A (0,0)-(5,0) and B (5,0)-(5,5) survive but C is
			// cut to start at (5,8), the runs are [A,B] and [C].
			int numOfClippedLines = clipLineList.Count - 1;
			int lineGroupindex = 0;
			//始点 i と 終点 i+1 が連続するかどうか判定するリスト
			List<List<Kernel.LineSegment>> lineGroup = new List<List<Kernel.LineSegment>>();

			//clipLineList Count 0 IndexOutrange　を回避
			if(numOfClippedLines >= 0) {
				lineGroup.Add(new List<Kernel.LineSegment>());
				lineGroup[0].Add(clipLineList[0]);
			}
			for(int idx = 0; idx < numOfClippedLines; idx++) {
				Kernel.LineSegment curSeg = clipLineList[idx];
				Kernel.LineSegment nextSeg = clipLineList[idx + 1];
				double curX = curSeg.X2;
				double curY = curSeg.Y2;
				double nextX = nextSeg.X1;
				double nextY = nextSeg.Y1;
				//切り落とされた線分の始点終点が一致するかどうかの許容誤差
				double dis = 0.0001;
				
				//2連続Listが終了する.つまり端点が切られたことを意味する
				if(!GeometryUtil.AreEqual(curX, nextX, dis) || !GeometryUtil.AreEqual(curY, nextY, dis)) {
					//次の配列を作成する
					lineGroupindex++;
					// A gap starts a new run, so each stretch that clipping cut off is drawn as
					// its own separate polyline.
					lineGroup.Add(new List<Kernel.LineSegment>());
					lineGroup[lineGroupindex].Add(nextSeg);
				}
				else {
					//繋がっている
					lineGroup[lineGroupindex].Add(nextSeg);
				}
			}

			int totalLineGroupCounter = lineGroup.Count;
			List<List<PointF>> clipAfterPoints = new List<List<PointF>>();//--Clip後の折れ線群
			for(int idx = 0; idx < totalLineGroupCounter; idx++) {
				List<Kernel.LineSegment> strLineGroup = lineGroup[idx];
				int numOfLineB = strLineGroup.Count;
				if(numOfLineB == 0) { continue; }//ClipLine内で、点，折れ線が環境矩形と乖離していた場合には0本のLineになるためのIndexOutrange回避

				clipAfterPoints.Add(new List<PointF>());
				//描画する線群であり、折れ線なので座標をCollectする. LineCount + 1 = Pointの総数
				clipAfterPoints[idx].Add(new PointF((float)strLineGroup[0].X1, (float)strLineGroup[0].Y1));
				clipAfterPoints[idx].Add(new PointF((float)strLineGroup[0].X2, (float)strLineGroup[0].Y2));
				for(int i = 1; i < numOfLineB; i++) {
					clipAfterPoints[idx].Add(new PointF(
						(float)strLineGroup[i].X2,
						(float)strLineGroup[i].Y2
					));
				}
			}
			List<PointF> fillPoints = new List<PointF>();
			foreach(var fPts in clipAfterPoints) {
				if(fillDraw) { fillPoints.AddRange(fPts); }
			}
			//----------塗りの判定とそれ以外を分離
			if(fillDraw) {
				// The fill uses the whole figure's screen polygon clipped by the viewer, not the
				// clipped runs, and it is drawn only when at least three points remain.
				PointD[] polygon = DrawingConverter.ToScreenPolygon(this, vh);
				PointF[] points = vc.ClipPolygon(polygon);
				if(points.Length > 2) vi.RenderGraphics.FillPolygon(fillBrush, points);
			}
			// Outlines are drawn with DrawLines for each run, so an unclipped closed figure is
			// drawn as one run that ends back at its first point.
			foreach(var fPts in clipAfterPoints) {
				//-------------Outline Drawing
				if(drawOutline) {
					PointF[] floatFpts = fPts.ToArray();
					vi.RenderGraphics.DrawLines(vi.Stroke, floatFpts);
				}
			}
			//JointType AdjustDraw Start
			vi.Stroke.LineJoin = orgLj;
			vi.Stroke.MiterLimit = orgMl;
			//JointType AdjustDraw End
		}
	}
}
