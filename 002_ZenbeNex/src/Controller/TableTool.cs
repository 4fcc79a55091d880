using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Lemonade.Mathmatics;
using ZenbeNex.Kernel;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// Number of rows and columns for a new table. Both must be positive, or the cell size
    /// computations divide by zero.
    /// </summary>
    public class TableCreationInfo
    {
        public TableCreationInfo(int rows, int cols)
        {
            Rows = rows;
            Cols = cols;
        }

        public int Rows { get; set; }
        public int Cols { get; set; }
    }

#if DUPLICATE_COPY // TableTool builds from 031_ZenbeNex/src/Controller/TableTool.cs
    public class TableTool : BaseDrawTool, IController
    {
        readonly RectangleFigure m_rectFig;
        readonly TableCreationInfo m_tci;
        IFigure m_tableFigure;
        List<IFigure> m_cellTextFs;
        string[,] m_cells;

        public TableTool(ISelectionService selSvc, IFigureContainer ctner, View.IView view, Color strokeColor, TableCreationInfo tci)
            : base(selSvc, ctner, view, strokeColor)
        {
            m_rectFig = new RectangleFigure(0, 0, 0, 0);
            m_rectFig.StrokeColor = strokeColor;
            m_tci = tci;
        }

        public TableTool(ISelectionService selSvc, IFigureContainer ctner, View.IView view, TableCreationInfo tci) 
            : this(selSvc, ctner, view, View.DrawUtil.ReverseColor(view), tci)
        {
        }

        public TableTool(ICadPresentor cp, Color strokeColor, TableCreationInfo tci)
            : this(cp.SelectionService, cp.FigureContainer, cp.View, strokeColor, tci)
        {
        }
        public TableTool(ICadPresentor cp, TableCreationInfo tci)
            : this(cp.SelectionService, cp.FigureContainer, cp.View, View.DrawUtil.ReverseColor(cp.View), tci)
        {
        }

        /// <summary>
        /// Optional cell texts indexed [row, column]. A null value means the table is created
        /// without text figures.
        /// </summary>
        public string[,] CellTexts { set { m_cells = value; } }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            IncreaseClickCounter();
            // The first click fixes the start point. The second click finalizes the figure and
            // resets the counter.
            if (m_clickCounter == 0)
            {
                SnapUtil.SetPoint(m_view, e.Location, ref m_startPoint, true);
                m_endPoint.X = m_startPoint.X;
                m_endPoint.Y = m_startPoint.Y;
            }
            if (m_clickCounter == 1)
            {
                InitClickCounter();
                MakeFigure(e.Location, true);
                var fig = CreateTable(m_rectFig);
                var cellTexts = CreateCellTexts(m_rectFig, fig.UniqueName);

                LinkCellTexts(fig, cellTexts);
                
                if (cellTexts.Count == 0)
                {
                    CreateFigureAction(fig);
                }
                else
                {
                    // The table goes first in the list, ahead of its cell texts, so it is added
                    // before them in one action.
                    cellTexts.Insert(0, fig);
                    CreateFiguresAction(cellTexts);
                }
                Initialize();

                // After one table is placed, the view goes back to selection mode.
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
            if (CanDraw)
            {
                MakeFigure(p);
                // The preview texts use a placeholder table name, because the real table does not
                // exist yet.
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
                    foreach (var item in m_cellTextFs)
                    {
                        item.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, Brushes.IndianRed);
                    }
                }
            }
        }


        protected override void MakeFigure(Point mouseLocation, bool decision = false)
        {
            SnapUtil.SetPoint(m_view, mouseLocation, ref m_endPoint, decision);

            m_rectFig.X1 = m_startPoint.X;
            m_rectFig.Y1 = m_startPoint.Y;
            m_rectFig.X2 = m_endPoint.X;
            m_rectFig.Y2 = m_endPoint.Y;

            // Corners are normalized so that X1 <= X2 and Y1 <= Y2 whichever way the drag went.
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

        protected IFigure CreateTable(IRect rect)
        {
            List<TableInfo> liTableInfo = new List<TableInfo>();
            int rows = m_tci.Rows;
            int cols = m_tci.Cols;

            // The table is divided evenly. For example, a width of 90 with 3 columns gives column
            // lines at X1, +30, +60 and +90. There are cols+1 vertical lines and rows+1 horizontal
            // lines.
            double xUnit = rect.Width / cols;
            double yUnit = rect.Height / rows;

            // lines initialisation
            double topY = rect.Y2;
            double botY = rect.Y1;
            double leftX = rect.X1;
            double rightX = rect.X2;
            double currX = leftX; // current x
            double currY = topY;
            double x1 = leftX; // target x
            double y1 = botY;

            for (int i = 0; i <= cols; i++)
            {
                liTableInfo.Add(new TableInfo(i, TableCatg.Col, new SegmentFigure(currX, currY, x1, y1) { StrokeColor = m_strokeColor }));
                currX += xUnit;
                x1 = currX;
            }

            currX = leftX;
            currY = topY;
            x1 = rightX;
            y1 = topY;
            for (int i = 0; i <= rows; i++)
            {
                liTableInfo.Add(new TableInfo(i, TableCatg.Row, new SegmentFigure(currX, currY, x1, y1) { StrokeColor = m_strokeColor }));
                currY -= yUnit;
                y1 = currY;
            }

            return new TableFigure(m_tci.Rows, m_tci.Cols, liTableInfo);
        }

        protected List<IFigure> CreateCellTexts(IRect tableRect, string tableName)
        {
            var liReturn = new List<IFigure>();

            if (m_cells == null) return liReturn;

            int rows = m_tci.Rows;
            int cols = m_tci.Cols;

            double xUnit = tableRect.Width / cols;
            double yUnit = tableRect.Height / rows;

            double leftTopX = tableRect.X1;
            double leftTopY = tableRect.Y2;
            double currX = leftTopX; // current x
            double currY = leftTopY;

            // The key has the form "{row}r{col}c" and maps to that cell's rectangle. Text cells
            // outside the table's rows and columns find no key and are skipped.
            Dictionary<string, Rectangle2D> dict = new Dictionary<string, Rectangle2D>();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < rows; i++)
            {
                string scurrr = i.ToString();
                for (int j = 0; j < cols; j++)
                {
                    sb.Clear();
                    sb.Append(scurrr);
                    sb.Append("r");
                    sb.Append(j.ToString());
                    sb.Append("c");

                    dict.Add(sb.ToString(), new Rectangle2D(currX, currY - yUnit, xUnit, yUnit));
                    currX += xUnit;
                }
                currY -= yUnit;
                currX = leftTopX;
            }

            int crows = m_cells.GetLength(0);
            int ccols = m_cells.GetLength(1);
            // Text height is 85% of the row height. The remaining 15% is split evenly above and
            // below.
            double txtSize = yUnit * 0.85D;
            double ypadding = (yUnit * 0.15D) * 0.5D;
            string sardiv = ";";
            for (int i = 0; i < crows; i++)
            {
                string scurrr = i.ToString();
                for (int j = 0; j < ccols; j++)
                {
                    sb.Clear();
                    string scurrc = j.ToString();
                    sb.Append(scurrr);
                    sb.Append("r");
                    sb.Append(scurrc);
                    sb.Append("c");

                    string key = sb.ToString();
                    if (dict.ContainsKey(key))
                    {
                        var rect = dict[key];
                        var txt = m_cells[i, j];
                        if (string.IsNullOrEmpty(txt)) continue;

                        // The tag links the text to its table by unique name, row and column.
                        string tag = "TABLE" + sardiv + tableName + sardiv + scurrr + sardiv + scurrc; // "TABLE;uniquename;row;col"
                        TextFigure tf = new TextFigure(txt, new PointD(rect.X, rect.Y + ypadding), txtSize){Tag = tag};
                        liReturn.Add(tf);
                    }
                }
            }


            return liReturn;
        }

        private void LinkCellTexts(IFigure table, IEnumerable<IFigure> cellFs)
        {
            TableFigure tb = table as TableFigure;
            if (tb == null) return;

            foreach (var item in cellFs)
            {
                // Adding a duplicate unique name to CellTextIds would throw.
                tb.CellTextIds.Add(item.UniqueName, 0);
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
        /// Preview drawing is active whenever the click counter is not negative.
        /// </summary>
        public override bool CanDraw { get { return m_clickCounter >= 0; } }
    }
#endif
}
