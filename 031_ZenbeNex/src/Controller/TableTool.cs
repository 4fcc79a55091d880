/*
 * Lets the user place a table with two left clicks. The first click snaps a start corner. Mouse
 * moves then redraw a ghost grid and its cell texts. The second click fixes the opposite corner
 * and adds the table followed by one text figure per non-empty cell. The grid is divided evenly by
 * the row and column counts in the creation info. Cell strings come from CellTexts, and the Excel
 * constructor also maps each cell's style to one of nine alignments. m_rectFig holds the
 * normalized drag rectangle shared by the preview and the final build, and Initialize zeroes it
 * after each table.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using ZenbeNex;
using ZenbeNex.Kernel;
using Mathmatics = Lemonade.Mathmatics;
using Cad = ZenbeNex;

namespace ZenbeNex.Controller
{
    public class TableTool : BaseDrawTool, IController
    {
        private readonly RectangleFigure m_rectFig;
        private readonly TableCreationInfo m_tci;
        /// <summary>
        /// Ghost table, rebuilt on every move and painted by Redraw. The committed table is a
        /// separate object built on the second click.
        /// </summary>
        private IFigure m_tableFigure;
        /// <summary>
        /// Ghost cell texts for the preview. This is an empty list whenever no cell strings were
        /// set.
        /// </summary>
        private List<IFigure> m_cellTextFs;

        /// <summary>
        /// Strings indexed [row, column]. When null, the table is created without any text figures.
        /// </summary>
        private string[,] m_cells;

        /// <summary>
        /// Indexed the same way as m_cells and read only when m_applyAlignment is true, so it must
        /// cover every index of m_cells that holds text.
        /// </summary>
        private ExcelClipboardCell[,] m_excelCells;
        private Dictionary<string, ExcelClipboardAlignmentStyle> m_excelStyles;
        /// <summary>
        /// Values 1 to 9 run left to right, then top to bottom, so "RightCenter" gives 6.
        /// </summary>
        private Dictionary<string, int> m_excelCellAlignments; // "CenterBottom", etc to number
        /// <summary>
        /// Set only by the Excel constructor. It selects AlignBoxTextFigure instead of a plain
        /// TextFigure for cells.
        /// </summary>
        private bool m_applyAlignment = false; 

        public TableTool(ISelectionService selSvc, IFigureContainer ctner, ZenbeNex.View.IView view, Color strokeColor, TableCreationInfo tci)
            :base(selSvc, ctner, view, strokeColor)
        {
            m_rectFig = new RectangleFigure(0, 0, 0, 0);
            m_rectFig.StrokeColor = strokeColor;
            m_tci = tci;

            m_excelCellAlignments = new Dictionary<string, int>();
            m_excelCellAlignments.Add("LeftTop", 1);
            m_excelCellAlignments.Add("CenterTop", 2);
            m_excelCellAlignments.Add("RightTop", 3);
            m_excelCellAlignments.Add("LeftCenter", 4);
            m_excelCellAlignments.Add("CenterCenter", 5);
            m_excelCellAlignments.Add("RightCenter", 6);
            m_excelCellAlignments.Add("LeftBottom", 7);
            m_excelCellAlignments.Add("CenterBottom", 8);
            m_excelCellAlignments.Add("RightBottom", 9);
        }

        /// <summary>
        /// Without an explicit color, the stroke uses ReverseColor of the view.
        /// </summary>
        public TableTool(ISelectionService selSvc, IFigureContainer ctner, ZenbeNex.View.IView view, TableCreationInfo tci)
            : this(selSvc, ctner, view, ZenbeNex.View.DrawUtil.ReverseColor(view), tci)
        {
        }

        public TableTool(ICadPresentor cp, Color strokeColor, TableCreationInfo tci)
            : this(cp.SelectionService, cp.FigureContainer, cp.View, strokeColor, tci)
        {
        }

        public TableTool(ICadPresentor cp, TableCreationInfo tci)
            : this(cp.SelectionService, cp.FigureContainer, cp.View, ZenbeNex.View.DrawUtil.ReverseColor(cp.View), tci)
        {
        }

        /// <summary>
        /// Same as the presentor constructor, but also keeps the clipboard cells and styles and
        /// turns alignment on. CellTexts must still be set for any text to appear.
        /// </summary>
        public TableTool(ICadPresentor cp, TableCreationInfo tci,
            ExcelClipboardCell[,] excelCells,
            Dictionary<string, ExcelClipboardAlignmentStyle> excelStyles
            )
            : this(cp.SelectionService, cp.FigureContainer, cp.View, ZenbeNex.View.DrawUtil.ReverseColor(cp.View), tci)
        {
            m_excelCells = excelCells;
            m_excelStyles = excelStyles;
            m_applyAlignment = true;
        }

        /// <summary>
        /// Write-only. The strings are read on every preview move and on the final click, so a
        /// value set mid-drag shows up at the next move.
        /// </summary>
        public string[,] CellTexts
        {
            set { m_cells = value; }
        }

        /// <summary>
        /// Only the left button counts. After incrementing, the counter tells which click this is:
        /// 0 records the start corner and 1 completes the table.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            IncreaseClickCounter();

            if (m_clickCounter == 0)
            {
                Kernel.SnapUtil.SetPoint(m_view, e.Location, ref m_startPoint, true);
                // Starting the end point at the start point gives a zero-size rectangle until the
                // mouse moves.
                m_endPoint.X = m_startPoint.X;
                m_endPoint.Y = m_startPoint.Y;
            }

            if (m_clickCounter == 1)
            {
                // The counter is reset before building so that the next click begins a new table.
                InitClickCounter();
                MakeFigure(e.Location, true);

                // Builds a new table from the final snapped rectangle instead of reusing the
                // ghost. The cell texts are named after this table so that their tags refer to the
                // committed table.
                var table = CreateTable(m_rectFig);
                var cellFigs = CreateCellTexts(m_rectFig, table.UniqueName);

                // Registers each cell text's unique name in the table before either is added.
                LinkCellTexts(table, cellFigs);

                if (cellFigs.Count == 0)
                {
                    CreateFigureAction(table);
                }
                else
                {
                    // The table goes first in the list handed to the action, followed by its cell
                    // texts in row-major order.
                    cellFigs.Insert(0, table);
                    CreateFiguresAction(cellFigs);
                }                

                Initialize();

                m_view.RestoreSelectionMode();
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
            
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            ProcessMove(e.Location);
        }

        protected override void PrepareGeomWhenMouseMove(Point p)
        {
 	        // Rebuilds both the ghost grid and the ghost texts, which are tagged with the table
 	        // name "GhostTable".
 	        if (CanDraw)
            {
                MakeFigure(p, false);                

                m_cellTextFs = CreateCellTexts(m_rectFig, "GhostTable");
            }
        }

        public void OnMouseUp(MouseEventArgs e)
        {
            
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            
        }

        public void Update()
        {
            
        }

        /// <summary>
        /// Paints the ghost grid with the default pen and the ghost texts with an IndianRed brush,
        /// and only while CanDraw holds.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            if (CanDraw)
            {
                if (m_tableFigure != null)
                {
                    m_tableFigure.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, null);
                }                

                if (m_cellTextFs != null)
                {
                    foreach (IFigure f in m_cellTextFs)
                    {
                        f.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, Brushes.IndianRed);
                    }
                }
            }
        }

        /// <summary>
        /// Passes decision to the snapper, then stores the rectangle so that X1 &lt;= X2 and Y1
        /// &lt;= Y2 whichever way the user dragged. For example, start (10,20) and end (4,30) give
        /// X1=4, X2=10, Y1=20, Y2=30.
        /// </summary>
        protected override void MakeFigure(Point mouseLocation, bool decision = false)
        {
            Kernel.SnapUtil.SetPoint(m_view, mouseLocation, ref m_endPoint, decision);

            m_rectFig.X1 = m_startPoint.X;
            m_rectFig.Y1 = m_startPoint.Y;
            m_rectFig.X2 = m_endPoint.X;
            m_rectFig.Y2 = m_endPoint.Y;

            if (m_startPoint.X > m_endPoint.X)
            {
                m_rectFig.X1 = m_endPoint.X;
                m_rectFig.X2 = m_startPoint.X;
            }

            if (m_startPoint.Y > m_endPoint.Y)
            {
                m_rectFig.Y1 = m_endPoint.Y;
                m_rectFig.Y2 = m_startPoint.Y;
            }

            m_tableFigure = CreateTable(m_rectFig);
        }

        /// <summary>
        /// Divides the rectangle evenly into Cols+1 vertical segments, placed left to right, and
        /// Rows+1 horizontal segments, placed from the top edge Y2 downward. Each segment is tagged
        /// with its index and kind. For a 30 by 20 rectangle with 3 columns and 2 rows, verticals
        /// fall every 10 units and horizontals every 10 units, giving 4 + 3 segments.
        /// </summary>
        protected IFigure CreateTable(Kernel.IRect rect)
        {
            List<TableInfo> infos = new List<TableInfo>();

            int row = m_tci.Rows;
            int col = m_tci.Cols;

            double width = rect.Width / col;
            double height = rect.Height / row;

            double y2 = rect.Y2;
            double y1 = rect.Y1;
            double x1 = rect.X1;
            double x2 = rect.X2;

            // vertical
            double xx1 = x1, yy1 = y2;
            // The first vertical segment runs from (x1, y2) down to (x1, y1).
            double xx2 = x1, yy2 = y1;

            for (int i = 0; i <= col; i++)
            {
                infos.Add(new TableInfo(i, TableCatg.Col, new Cad.SegmentFigure(xx1, yy1, xx2, yy2) { StrokeColor = m_strokeColor}));

                // Each step shifts both ends right by one column width, so the last vertical
                // segment lands on X2.
                xx1 += width;
                xx2 = xx1;
            }

            // horizontal
            xx1 = x1; yy1 = y2;
            // Horizontal segments span the full width, starting at the top edge.
            xx2 = x2; yy2 = y2;

            for (int i = 0; i <= row; i++)
            {
                infos.Add(new TableInfo(i, TableCatg.Row, new Cad.SegmentFigure(xx1, yy1, xx2, yy2) { StrokeColor = m_strokeColor }));

                // Each step goes down by one row height, so the last horizontal segment lies on
                // Y1.
                yy1 -= height;
                yy2 = yy1;
            }

            return new TableFigure(m_tci.Rows, m_tci.Cols, infos);
        }

        /// <summary>
        /// First maps every grid cell to its rectangle under a key such as "1r2c" (row 1, column
        /// 2). It then looks up each string under the same key. Strings outside the table's rows
        /// and columns are therefore skipped, and null or empty strings produce no figure.
        /// </summary>
        protected List<IFigure> CreateCellTexts(Kernel.IRect tableRect, string tableName)
        {
            List<IFigure> figures = new List<IFigure>();

            var texts = m_cells;
            if (texts == null)
                return figures;

            int row = m_tci.Rows;
            int col = m_tci.Cols;

            double width = tableRect.Width / col;
            double height = tableRect.Height / row;

            double x1 = tableRect.X1;
            double y2 = tableRect.Y2;

            double x = x1;
            double y = y2;

            var vh = m_view.ViewHandler;

            Dictionary<string, Kernel.Rectangle2D> xxRects = new Dictionary<string, Kernel.Rectangle2D>();

            var strBuilder = new StringBuilder();

            for (int r = 0; r < row; r++)
            {
                var rStr = r.ToString();

                for (int c = 0; c < col; c++)
                {
                    strBuilder.Clear();

                    strBuilder.Append(rStr);
                    strBuilder.Append("r");
                    strBuilder.Append(c.ToString());
                    strBuilder.Append("c");

                    // Each cell is stored by its bottom-left corner. Row 0 is the top row, so its
                    // bottom lies one row height below Y2.
                    xxRects.Add(strBuilder.ToString(), new Kernel.Rectangle2D(x, y - height, width, height));

                    x += width;
                }

                y -= height;
                x = x1;
            }

            int n = texts.GetLength(0);
            int m = texts.GetLength(1);

            // Text height is 85% of the row height, and the text is raised by half of the
            // remaining 15% so it sits vertically centered. A 10-unit row gives thickness 8.5 and
            // offset 0.75.
            var thickness = height * 0.85;
            var offsetY = height * 0.15 * 0.5;

            var sep = ";";
            for (int i = 0; i < n; i++)
            {
                 var rStr = i.ToString();

                for (int j = 0; j < m; j++)
                {
                    strBuilder.Clear();

                    var cStr = j.ToString();

                    strBuilder.Append(rStr);
                    strBuilder.Append("r");
                    strBuilder.Append(cStr);
                    strBuilder.Append("c");

                    var rcKey = strBuilder.ToString();

                    if (xxRects.ContainsKey(rcKey))
                    {
                        var rect = xxRects[rcKey];

                        var txt = texts[i, j];

                        if (string.IsNullOrEmpty(txt))
                            continue;

                        // The tag reads TABLE;name;row;column, for example "TABLE;GhostTable;0;1"
                        // for a preview cell.
                        var tag = "TABLE" + sep + tableName + sep + rStr + sep + cStr;

                        if (m_applyAlignment)
                        {
                            var ecCell = m_excelCells[i, j];
                            var styleName = ecCell.StyleID;

                            // Falls back to 4 (left, vertically centered) when the cell has no
                            // style ID, the style is unknown, or the combined horizontal and
                            // vertical name is not in the map.
                            int align = 4;
                            if (!string.IsNullOrEmpty(styleName))
                            {
                                if (m_excelStyles.ContainsKey(styleName))
                                {
                                    var style = m_excelStyles[styleName];
                                    string hvAlign = style.Horizontal + style.Vertical;
                                    if (m_excelCellAlignments.ContainsKey(hvAlign))
                                        align = m_excelCellAlignments[hvAlign];
                                }
                            }

                            var tf = new AlignBoxTextFigure(txt, new Mathmatics.PointD(rect.X, rect.Y + offsetY), thickness) { Tag = tag, AlignCategory = align };

                            // The measured text bound is set first. The move vector computed from
                            // the align box is then applied with MoveSelfOnly, so the text lands
                            // at the chosen spot inside its cell.
                            var textBound = FigureItemUtil.GetTextBoundBox(tf, vh);

                            tf.SetBoundBoxes(textBound);

                            // The align box covers the whole cell.
                            tf.AlignBoxX1 = rect.Left;
                            tf.AlignBoxX2 = rect.Right;
                            tf.AlignBoxY1 = rect.Bottom;
                            tf.AlignBoxY2 = rect.Top;

                            var alignBoxX1 = tf.AlignBoxX1;
                            var alignBoxY1 = tf.AlignBoxY1;
                            var alignBoxX2 = tf.AlignBoxX2;
                            var alignBoxY2 = tf.AlignBoxY2;
                            var rotAngle = tf.RotationAngle;
                            var alignCat = tf.AlignCategory;

                            var vec = FigureItemUtil.GetAlignBoxTextMoveVector(tf, vh, alignBoxX1, alignBoxY1, alignBoxX2, alignBoxY2, rotAngle, alignCat);
                            tf.MoveSelfOnly(vec);

                            figures.Add(tf);
                        }
                        else
                        {
                            // A plain text keeps its anchor at the cell's left edge, raised by the
                            // vertical offset.
                            TextFigure f = new TextFigure(txt, new Mathmatics.PointD(rect.X, rect.Y + offsetY), thickness) { Tag = tag };

                            figures.Add(f);
                        }
                    }                   
                }
            }

            return figures;
        }

        /// <summary>
        /// Does nothing when the figure is not a TableFigure. Otherwise it adds each cell figure's
        /// unique name with the value 0.
        /// </summary>
        private void LinkCellTexts(IFigure table, IEnumerable<IFigure> cellFs)
        {
            var tableFig = table as TableFigure;
            if (tableFig == null)
                return;

            foreach (var f in cellFs)
            {
                tableFig.CellTextIds.Add(f.UniqueName, 0);
            }
        }

        protected override void Initialize()
        {
            m_rectFig.X1 = 0;
            m_rectFig.Y1 = 0;
            m_rectFig.X2 = 0;
            m_rectFig.Y2 = 0;
        }

        /// <summary>
        /// Preview drawing depends only on the click counter being non-negative.
        /// </summary>
        public override bool CanDraw
        {
            get { return m_clickCounter >= 0; }
        }
    }
}
