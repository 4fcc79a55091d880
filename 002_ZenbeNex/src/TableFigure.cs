using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Xml.Serialization;
using Lemonade.Mathmatics;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Newtonsoft.Json;
using MsgPack.Serialization;

namespace ZenbeNex
{
    /// <summary>
    /// Defines the <see cref="TableFigure" />
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class TableFigure : BaseFigure
    {
        /// <summary>
        /// Defines the tableInfos
        /// </summary>
        private List<TableInfo> tableInfos;

        /// <summary>
        /// Defines the rows
        /// </summary>
        private int rows;

        /// <summary>
        /// Defines the cols
        /// </summary>
        private int cols;

        /// <summary>
        /// Defines the cellTextIds
        /// </summary>
        private Dictionary<string, int> cellTextIds;

        /// <summary>
        /// Initializes a new instance of the <see cref="TableFigure" /> class.
        /// </summary>
        /// <param name="rows">The rows<see cref="int"/></param>
        /// <param name="cols">The cols<see cref="int"/></param>
        /// <param name="infos">The infos<see cref="List{TableInfo}"/></param>
        public TableFigure(int rows, int cols, List<TableInfo> infos) 
        {
            // TableInfos must be assigned before SetBoundBoxes, which reads them through Figures;
            // a null list here throws when the bounds are built.
            this.TableInfos = infos;
            SetBoundBoxes();
            Rows = rows;
            Cols = cols;
            // Every table made through this constructor, copies and scaled results included,
            // starts with an empty CellTextIds map; existing ids are not carried over.
            CellTextIds = new Dictionary<string, int>();
            Category = -80;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TableFigure" /> class.
        /// </summary>
        public TableFigure()
        {
            // This constructor leaves TableInfos and CellTextIds null so the serializers can fill
            // them; calling Draw, HitTest or SetBoundBoxes before that throws.
            Category = -80;
        }

        /// <summary>
        /// The Draw
        /// </summary>
        /// <param name="viewInfo">The viewInfo<see cref="ViewInfo"/></param>
        /// <param name="vh">The vh<see cref="IViewHandler"/></param>
        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            // Detail follows on-screen width: level 2 draws every segment, level 1 draws only a
            // silver outline of FitBox, level 0 draws nothing.
            int drawLevel = GetDrawLevel(vh);
            if (drawLevel == 2)
            {
                foreach (TableInfo info in TableInfos)
                {
                    info.Figure.Draw(viewInfo, vh);
                }
            }
            else if (drawLevel == 1)
            {
                // This changes the shared stroke colour on viewInfo, and it stays silver for
                // whatever is drawn next with that stroke.
                viewInfo.Stroke.Color = Color.Silver;
                DrawUtil.DrawBox(viewInfo.RenderGraphics, viewInfo.Stroke, vh, FitBox);
            }
            else
            {
            }
        }

        /// <summary>
        /// The HighlightDraw
        /// </summary>
        /// <param name="gfx">The gfx<see cref="Graphics"/></param>
        /// <param name="vh">The vh<see cref="IViewHandler"/></param>
        /// <param name="pen">The pen<see cref="Pen"/></param>
        /// <param name="brush">The brush<see cref="Brush"/></param>
        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            int drawLevel = GetDrawLevel(vh);
            if (drawLevel == 2)
            {
                foreach (TableInfo info in TableInfos)
                {
                    info.Figure.HighlightDraw(gfx, vh, pen, brush);
                }
            }
            else if (drawLevel == 1)
            {
                DrawUtil.DrawBox(gfx, pen, vh, FitBox);
            }
            else
            {
            }
        }

        /// <summary>
        /// The HitTestDraw
        /// </summary>
        /// <param name="gfx">The gfx<see cref="Graphics"/></param>
        /// <param name="vh">The vh<see cref="IViewHandler"/></param>
        /// <param name="pen">The pen<see cref="Pen"/></param>
        /// <param name="brush">The brush<see cref="Brush"/></param>
        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            // Filling the whole FitBox makes the entire table area a hit target, not just its
            // lines.
            DrawUtil.DrawFillBox(gfx, brush, vh, FitBox);
        }

        /// <summary>
        /// The HitTest
        /// </summary>
        /// <param name="hitInfo">The hitInfo<see cref="IHitTestInfo"/></param>
        /// <param name="vh">The vh<see cref="IViewHandler"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            // VisibleBox is checked first so a point outside the table is rejected without testing
            // each segment.
            if (!VisibleBox.Contains(hitInfo.WorldPointX, hitInfo.WorldPointY))
            {
                return false;
            }
            foreach (TableInfo info in TableInfos)
            {
                if (info.Figure.HitTest(hitInfo, vh))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The ClipTest
        /// </summary>
        /// <param name="clipRect">The clipRect<see cref="IRectangle2D"/></param>
        /// <param name="clipRectPoints">The clipRectPoints<see cref="PointD[]"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public override bool ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints)
        {
            // Only the fit box is tested, so a clip rectangle that crosses an empty cell still
            // counts as a hit; clipRectPoints is never used.
            if (FitBox.Intersect(clipRect))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The Copy
        /// </summary>
        /// <returns>The <see cref="IFigure"/></returns>
        public override IFigure Copy()
        {
            List<TableInfo> infos = new List<TableInfo>();
            foreach (TableInfo info in TableInfos)
            {
                // Each segment is deep-copied; if a copy is not a SegmentFigure the cast yields
                // null and that entry holds a null figure.
                infos.Add(new TableInfo(info.Index, info.TableCatg, info.Figure.Copy() as SegmentFigure));
            }
            TableFigure table = new TableFigure(Rows, Cols, infos);
            // Stroke style is copied onto the table and then pushed down to every segment through
            // SetStrokeStyle.
            table.SetStrokeStyle((IFigure)this);


            return table;
        }

        /// <summary>
        /// The ScaleAt
        /// </summary>
        /// <param name="factor">The factor<see cref="double"/></param>
        /// <param name="at">The at<see cref="PointD"/></param>
        /// <returns>The <see cref="IFigure"/></returns>
        public override IFigure ScaleAt(double factor, PointD at)
        {
            List<TableInfo> infos = new List<TableInfo>();
            foreach (TableInfo info in TableInfos)
            {
                infos.Add(new TableInfo(info.Index, info.TableCatg, info.Figure.ScaleAt(factor, at) as SegmentFigure));
            }
            // Unlike Copy, the scaled table does not copy the stroke style at the table level;
            // each segment keeps the style its own ScaleAt gives it.
            TableFigure table = new TableFigure(Rows, Cols, infos);
            return table;
        }

        /// <summary>
        /// The IsSameGeometry
        /// </summary>
        /// <param name="other">The other<see cref="IFigure"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public override bool IsSameGeometry(IFigure other)
        {
            TableFigure table = other as TableFigure;
            if (table == null)
            {
                return false;
            }
            // Geometry matches only when both tables have the same segment count and the segments
            // match pairwise in list order; Rows and Cols are not compared.
            int count = TableInfos.Count;
            if (count != table.TableInfos.Count)
            {
                return false;
            }
            for (int i = 0; i < count; i++)
            {
                if (!TableInfos[i].Figure.IsSameGeometry(table.TableInfos[i].Figure))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The Move
        /// </summary>
        /// <param name="delta">The delta<see cref="Vector2D"/></param>
        public override void Move(Lemonade.Mathmatics.Vector2D delta)
        {
            // The base Move runs first, then each segment moves by the same delta, so the table
            // and its segments stay together.
            base.Move(delta);
            foreach (TableInfo info in TableInfos)
            {
                info.Figure.Move(delta);
            }
        }

        /// <summary>
        /// The Save
        /// </summary>
        /// <param name="figure">The figure<see cref="IFigure"/></param>
        public override void Save(IFigure figure)
        {
            TableFigure table = figure as TableFigure;
            if (table == null)
            {
                return;
            }
            // When the segment counts differ, nothing is copied and the table is left as it was,
            // without any error.
            int count = TableInfos.Count;
            if (count != table.TableInfos.Count)
            {
                return;
            }
            for (int i = 0; i < count; i++)
            {
                TableInfos[i].Index = table.TableInfos[i].Index;
                TableInfos[i].TableCatg = table.TableInfos[i].TableCatg;
                TableInfos[i].Figure.Save((IFigure)table.TableInfos[i].Figure);
                // Each segment's boxes are rebuilt after its coordinates are copied; the
                // table's own FitBox and VisibleBox are rebuilt after the loop.
                TableInfos[i].Figure.SetBoundBoxes();
            }
            SetBoundBoxes();
        }

        /// <summary>
        /// The SetBoundBoxes
        /// </summary>
        public sealed override void SetBoundBoxes()
        {
            // Figures builds a new list each call, so it is read once and used both for the loop
            // and for the bounding box.
            List<IFigure> items = Figures;
            foreach (IFigure item in items)
            {
                item.SetBoundBoxes();
            }
            FitBox = FigureItemUtil.GetBoundBox(items.ToArray());
            // With a single segment, that segment's visible box is reused as is. Otherwise the
            // union fit box is enlarged by BoundBoxScale so that hits near the edge still land.
            if (items.Count == 1)
            {
                VisibleBox = new Rectangle2D(items[0].VisibleBox);
            }
            else
            {
                VisibleBox = new Rectangle2D(FitBox);
                VisibleBox.Scale(GeomDefine.BoundBoxScale);
            }
        }

        /// <summary>
        /// Gets the Figures
        /// </summary>
        public List<IFigure> Figures
        {
            get
            {
                // This returns a new list on each call; adding to it or removing from it does not
                // change TableInfos.
                List<IFigure> lst = new List<IFigure>();
                foreach (TableInfo info in TableInfos)
                {
                    lst.Add(info.Figure);
                }
                return lst;
            }
        }

        /// <summary>
        /// The SetStrokeStyle
        /// </summary>
        /// <param name="style">The style<see cref="PenStyle"/></param>
        public override void SetStrokeStyle(PenStyle style)
        {
            // The style is applied to the table itself and then to each segment, so both draw
            // paths use the same pen.
            base.SetStrokeStyle(style);
          
            List<IFigure> items = Figures;
            foreach(IFigure item in items)
            {
                item.SetStrokeStyle(style);
            }
        }

        /// <summary>
        /// The GetDrawLevel
        /// </summary>
        /// <param name="vh">The vh<see cref="IViewHandler"/></param>
        /// <returns>The <see cref="int"/></returns>
        protected int GetDrawLevel(IViewHandler vh)
        {
            IRectangle2D rect = FitBox;
            // An empty FitBox, such as one from degenerate geometry, falls back to VisibleBox so a
            // width can still be measured.
            if (FitBox.IsEmpty)
            {
                rect = VisibleBox;
            }
            // Only the horizontal extent in pixels is measured. For example, a width of 2.5 px
            // gives level 1 and 0.8 px gives level 0; a tall, narrow table is judged by its width
            // alone.
            double th = vh.XPositionToPixel(rect.Left);
            double tw = vh.XPositionToPixel(rect.Right);
            double w = tw - th;
            // The 1.0001 threshold makes a box about one pixel wide count as invisible.
            if (w < 1.0001)
            {
                return 0;
            }
            else if (w < 3)
            {
                return 1;
            }
            return 2;
        }
         
        /// <summary>
        /// Gets the GeomType
        /// </summary>
        public override int GeomType
        {
            get
            {
                // This is the same value as the Category set in both constructors.
                return -80;
            }
        }

        /// <summary>
        /// The GetTableInfo
        /// </summary>
        /// <param name="idx">The idx<see cref="int"/></param>
        /// <param name="tc">The tc<see cref="TableCatg"/></param>
        /// <returns>The <see cref="TableInfo"/></returns>
        public TableInfo GetTableInfo(int idx, TableCatg tc)
        {
            // Linear search on the index and category pair; the first match wins, and null is
            // returned when nothing matches.
            foreach (TableInfo info in TableInfos)
            {
                if (info.Index == idx && info.TableCatg == tc)
                    return info;
            }
            return null;
        }

        /// <summary>
        /// Gets or sets the TableInfos
        /// </summary>
        [JsonProperty]
        [MessagePackMember(10)]
        public List<TableInfo> TableInfos
        {
            get
            {
                return tableInfos;
            }
            set
            {
                tableInfos = value;
            }
        }

        /// <summary>
        /// Gets or sets the Rows
        /// </summary>
        [JsonProperty]
        [MessagePackMember(11)]
        public int Rows
        {
            get { return rows; }
            set { rows = value; }
        }

        /// <summary>
        /// Gets or sets the Cols
        /// </summary>
        [JsonProperty]
        [MessagePackMember(12)]
        public int Cols
        {
            get { return cols; }
            set { cols = value; }
        }

        /// <summary>
        /// Gets or sets the CellTextIds
        /// </summary>
        [JsonProperty]
        [MessagePackMember(13)]
        public Dictionary<string, int> CellTextIds
        {
            get { return cellTextIds; }
            set { cellTextIds = value; }
        }
    }
    
}
