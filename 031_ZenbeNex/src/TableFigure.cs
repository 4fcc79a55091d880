// using Lemonade.Block; (no file declares this namespace)
using ZenbeNex.Draw;
using ZenbeNex.Kernel;
using ZenbeNex.SerializationIF.Figure;
using ZenbeNex.Util;
// using Lemonade.CadSytemInterface; (no file declares this namespace)
// using Lemonade.Cui.Convertor; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Support; (no file declares this namespace)
// using Lemonade.Support.Constant; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.Utility.Disposing; (no file declares this namespace)
// using Lemonade.Utility.Extension; (no file declares this namespace)
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.CompilerServices;
using ZenbeNex.View;
using Lemonade.Mathmatics;
// using Lemonade.Utility.File.Json; (no file declares this namespace)
using MsgPack.Serialization;
using System;

namespace ZenbeNex
{
    /// <summary>
    /// One table line: its index and TableCatg together identify it, as used by GetTableInfo.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class TableInfo
    {
        public TableInfo(int idx, TableCatg tc, SegmentFigure sf)
        {
            Index = idx;
            TableCatg = tc;
            Figure = sf;
        }

        public TableInfo() { }

        [JsonProperty]
        [MessagePackMember(1)]
        public int Index { get; set; }

        [JsonProperty]
        [MessagePackMember(2)]
        public TableCatg TableCatg { get; set; }

        [JsonProperty]
        [MessagePackMember(3)]
        public SegmentFigure Figure { get; set; }

    }

    [JsonObject(MemberSerialization.OptIn)]
    public class TableFigure : BaseFigure
    {
        /// <summary>
        /// TableInfos must be assigned before SetBoundBoxes, which reads every Figure. An empty
        /// list leaves FitBox to GetBoundBox with no figures. CellTextIds always starts empty here,
        /// so Copy and ScaleAt drop the cell text mapping.
        /// </summary>
        public TableFigure(int rows, int cols, List<TableInfo> infos)
        {
            TableInfos = infos;
            SetBoundBoxes();
            Rows = rows;
            Cols = cols;
            CellTextIds = new Dictionary<string, int>();
            Category = -80;
        }

        public TableFigure() {
            Category = -80;
        }
        #region 가동화 (Operability)

        #region 그림 그리기 (Draw Figure)

        /// <summary>
        /// 표를 그림으로 그립니다.
        /// </summary>
        /// <param name="viewInfo">뷰 정보</param>
        /// <param name="vh">뷰 핸들러(뷰 타일 아님!!)</param>
        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            

            // The draw level depends on how wide the table is on screen. Level 2 draws every line,
            // level 1 draws only a silver outline box, and level 0, under about one pixel, draws
            // nothing.
            int level = GetDrawLevel(vh);
            if (level == 2)
            {
                foreach (TableInfo info in TableInfos)
                {
                    info.Figure.Draw(viewInfo, vh);
                }
            }
            else if (level == 1)
            {
                // This changes the shared stroke color, and it is not restored afterwards.
                viewInfo.Stroke.Color = Color.Silver;
                DrawUtil.DrawBox(viewInfo.RenderGraphics, viewInfo.Stroke, vh, FitBox);
            }
            else
            {

            }
        }
        
        /// <summary>
        /// 강조 그리기
        /// </summary>
        /// <param name="gfx">GDI*+ 그래픽</param>
        /// <param name="vh">뷰 핸들러</param>
        /// <param name="pen">펜</param>
        /// <param name="brush">채우기</param>
        public override void HighlightDraw(
            Graphics gfx, 
            IViewHandler vh,
            Pen pen, 
            Brush brush)
        {
            int level = GetDrawLevel(vh);
            if (level == 2)
            {
                foreach (TableInfo info in TableInfos)
                {
                    info.Figure.HighlightDraw(gfx, vh, pen, brush);
                }
            }
            else if (level == 1)
            {
                DrawUtil.DrawBox(gfx, pen, vh, FitBox);
            }
            else
            {

            }
        }

        #region 인쇄 (Printing)
        #endregion 인쇄 (Printing)

        /// <summary>
        /// 히트 테스트 그리기
        /// </summary>
        /// <param name="gfx">GDI*+ 그래픽</param>
        /// <param name="vh">뷰 핸들러</param>
        /// <param name="pen">펜</param>
        /// <param name="brush">채우기</param>
        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            // The hit-test surface is the whole filled fit box, not only the lines.
            DrawUtil.DrawFillBox(gfx, brush, vh, FitBox);
        }

        #endregion 그림 그리기 (Draw Figure)
        #region 클릭 테스트 (Click Test)

        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh) {
            // Unlike the segment test, this check does not widen the box by the collision size;
            // VisibleBox scaling gives the only margin.
            if (!VisibleBox.Contains(hitInfo.WorldPointX, hitInfo.WorldPointY))
                return false;

            foreach (TableInfo info in TableInfos)
            {
                if (info.Figure.HitTest(hitInfo, vh))
                    return true;
            }
            
            return false;
        }

        /// <summary>
        /// 클립 검사
        /// </summary>
        /// <param name="clipRect">클립 사각형</param>
        /// <param name="clipRectPoints">클립 사각형 둘레 점 배열</param>
        /// <returns>클립 성공 시 참, 실패 시 거짓</returns>     
        public override bool ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints)
        {
            // 1단계 채움 박스 검사
            if (this.FitBox.Intersect(clipRect))
                return true;
            else
                return false;
        }

        #endregion 클릭 테스트 (Click Test)

        #region 복제/이동/대칭/크기/회전/변경/가동/기타 (Duplicate/Move/Mirror/Scale/Rotate/Change/Operable/Etc)

        #region 복제 (Duplicate)

        /// <summary>
        /// 그림 복제
        /// </summary>
        /// <returns>그림</returns>
        public override IFigure Copy()
        {
            // The child segments are deep-copied so that the copy shares no TableInfo or
            // SegmentFigure with the source.
            List<TableInfo> tableInfos = new List<TableInfo>();
            foreach (TableInfo info in TableInfos)
            {
                tableInfos.Add(new TableInfo(info.Index, info.TableCatg, info.Figure.Copy() as SegmentFigure));
            }

            TableFigure newTable = new TableFigure(Rows, Cols, tableInfos);

            // 기본 속성
            newTable.SetStrokeStyle(this);

            return newTable;
        }

        #endregion 복제 (Duplicate)
        #region 이동 (Move)
        #endregion 이동 (Move)
        #region  대칭 (Mirror)
        #endregion 대칭 (Mirror)
        #region 크기 (Scale)

        #region 기준점을 중심으로 크기 조절 (Scale at Point)

        /// <summary>
        /// 지정된 위치를 중앙으로 크기조절
        /// </summary>
        /// <param name="factor">인수</param>
        /// <param name="at">지정 지점</param>
        /// <returns>크기 조절된 그림</returns>
        public override IFigure ScaleAt(double factor, PointD at)
        {
            List<TableInfo> tableInfos = new List<TableInfo>();
            foreach (TableInfo info in TableInfos)
            {
                // A child whose ScaleAt returns null would leave a null Figure in the new table.
                tableInfos.Add(new TableInfo(info.Index, info.TableCatg, info.Figure.ScaleAt(factor, at) as SegmentFigure));
            }

            TableFigure newTable = new TableFigure(Rows, Cols, tableInfos);

            // 결과 생성
            return newTable;
        }
        #endregion 기준점을 중심으로 크기 조절 (Scale at Point)
        #endregion 크기 (Scale)
        #region 회전 (Rotate)
        #endregion 회전 (Rotate)
        #region 변경 (Change)

        /// <summary>
        /// 동일한 형상인지 판단
        /// </summary>
        /// <param name="other">비교 그림</param>
        /// <returns>동일한 형상이면 참, 아니면 거짓</returns>
        public override bool IsSameGeometry(IFigure other)
        {
            TableFigure newOther = other as TableFigure;

            if (newOther == null)
                return false;

            int count = TableInfos.Count;
            if (count != newOther.TableInfos.Count)
                return false;

            // Lines are compared by position in the list, so the same lines in a different order
            // compare as different.
            for (int i = 0; i < count; i++)
            {
                if (TableInfos[i].Figure.IsSameGeometry(newOther.TableInfos[i].Figure) == false)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// 이동
        /// </summary>
        /// <param name="delta">변위</param>
        public override void Move(Vector2D delta)
        {
            // Child segments are moved one by one. The table's own boxes are left to base.Move.
            base.Move(delta);

            foreach (TableInfo info in TableInfos)
            {
                info.Figure.Move(delta);
            }
        }
        /// <summary>
        /// 그림을 저장 (깊은 복제)
        /// </summary>
        /// <param name="figure">그림</param>
        public override void Save(IFigure figure)
        {

            TableFigure savedFigure = figure as TableFigure;
            if (savedFigure == null)
                return;

            // When the line counts differ, nothing is restored. Each child's boxes are rebuilt
            // after its coordinates are copied, and the table's own boxes are rebuilt at the end.
            int count = TableInfos.Count;
            if (count != savedFigure.TableInfos.Count)
                return;

            for (int i = 0; i < count; i++)
            {
                TableInfos[i].Index = savedFigure.TableInfos[i].Index;
                TableInfos[i].TableCatg = savedFigure.TableInfos[i].TableCatg;
                TableInfos[i].Figure.Save(savedFigure.TableInfos[i].Figure);
                TableInfos[i].Figure.SetBoundBoxes();
            }

            SetBoundBoxes();
        }

        public sealed override void SetBoundBoxes()
        {
            // Child boxes are refreshed first, because FitBox is the union of their boxes.
            List<IFigure> newFigures = this.Figures;

            foreach (IFigure figure in newFigures)
            {
                figure.SetBoundBoxes();
            }

            FitBox = FigureItemUtil.GetBoundBox(newFigures.ToArray());

            SetVisibleBox(newFigures);
        }
        private void SetVisibleBox(List<IFigure> newFigures)
        {
            // A single line reuses that line's visible box. With several lines, the fit box is
            // scaled instead.
            if (newFigures.Count == 1)
            {
                VisibleBox = new Rectangle2D(newFigures[0].VisibleBox);
            }
            else
            {
                // 채움 박스(FitBox) 기준으로 보이기 박스(DrawBox)를 설정한다.
                VisibleBox = new Rectangle2D(FitBox);
                VisibleBox.Scale(GeomDefine.BoundBoxScale);
            }
        }
        

        #endregion 변경 (Change)

        #endregion 복제/이동/대칭/크기/회전/변경/가동/기타 (Duplicate/Move/Mirror/Scale/Rotate/Change/Operable/Etc)

        #endregion 그림 (Figure)

        #region [ 서브 프로파티 ]
        
        /// <summary>
        /// 세그먼트 그림
        /// </summary>
        [JsonProperty]
        [MessagePackMember(10)]
        public List<TableInfo> TableInfos { get; set; }

        [JsonProperty]
        [MessagePackMember(11)]
        public int Rows { get; set; }

        [JsonProperty]
        [MessagePackMember(12)]
        public int Cols { get; set; }

        [JsonProperty]
        [MessagePackMember(13)]
        public Dictionary<string, int> CellTextIds { get; set; } 


        /// <summary>
        /// Figures builds a new list on every call, holding the same child instances.
        /// </summary>
        public List<IFigure> Figures
        {
            get
            {
                List<IFigure> figures = new List<IFigure>();

                foreach (TableInfo tInfo in TableInfos)
                {
                    figures.Add(tInfo.Figure);
                }

                return figures;
            }
        }

        #endregion [ 서브 프로파티 ]

        
        public override int GeomType
        {
            get
            {
                return -80;
            }
        }
        /// <summary>
        /// The style is passed to every child line, because Draw delegates to them.
        /// </summary>
        public override void SetStrokeStyle(PenStyle style)
        {
            base.SetStrokeStyle(style);

            List<IFigure> figures = Figures;
            foreach (IFigure fig in figures)
            {
                fig.SetStrokeStyle(style);
            }
        }

        protected int GetDrawLevel(IViewHandler vh)
        {
            // A degenerate fit box falls back to VisibleBox so that the width is not zero. Only
            // the horizontal extent is measured; a tall, narrow table can drop to level 0.
            IRectangle2D useBox = FitBox;
            if (FitBox.IsEmpty)
            {
                useBox = VisibleBox;
            }
            double dispXLeft = vh.XPositionToPixel(useBox.Left);
            double dispXRight = vh.XPositionToPixel(useBox.Right
                );
            double deltaX = dispXRight - dispXLeft;

            if (deltaX < 1.0001d)
                return 0;
            else if (deltaX < 3)
                return 1;
            else
                return 2;
        }
        /// <summary>
        /// This is a linear search on index and TableCatg. The first match wins, and it returns
        /// null when there is none.
        /// </summary>
        public TableInfo GetTableInfo(int idx, TableCatg tc) {
            foreach (TableInfo item in TableInfos)
            {
                if (item.Index == idx && item.TableCatg == tc)
                    return item;
            }
            return null;
        }
    }
}
