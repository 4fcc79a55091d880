/*
 * Builds a grid-shaped connection table inside a given rectangle and returns it as a single figure
 * to create on the ConnectionTable layer. The constructor captures the extent, the row and column
 * counts and a pen taken from the project setting. Operate then calls CreateTable, which wraps the
 * result of CreateTableFigure in an EntityOperationInfo. The grid is made of cols+1 vertical and
 * rows+1 horizontal segments, each tagged with its index and kind, and passed to TableFigure
 * together with the counts.
 */
namespace CircuitDesignPresentor.Create.MFG
{
    using System.Drawing;
    using Lemonade;
    using ZenbeNex;
    using ZenbeNex.Kernel;
    // using Lemonade.Utility; (no file declares this namespace)
    using ZenbeNex.Controller;

    using System.Collections.Generic;
    using Lemonade.Mathmatics;

    using CircuitDesignPackage;
    using CircuitDesignPackage.Entity.MFG;
    using CircuitDesignPackage.Entity;
    using CircuitDesignPackage.Document;
    using CircuitDesignPackage.Setting;

    using CircuitDesignPresentor.GraphicsConfig;

    /// <summary>
    /// ConnectionTable 을 생성한다.
    /// </summary>
    public class ConnectionTableCreator : IOperation
    {
        private ICircuitDesign _design;
        private RectangleFigure _rectFig;
        private TableCreationInfo _tci;
        private Pen _pen;

        /// <summary>
        /// DrawBoard 의 ConnectionTable 컨테이너를 생성한다.
        /// </summary>
        /// <param name="design">_DocumentManager.Selected.LinkedCircuitDesign</param>        
        /// <param name="tci">테이블생성정보</param>
        /// <param name="extent">the table's extent</param>
        public ConnectionTableCreator(ICircuitDesign design, TableCreationInfo tci, IRect extent)
        {
            _design = design;
            _rectFig = new RectangleFigure(extent);
            _tci = tci;
            // The pen is read once here, and only its colour is applied to each grid line.
            _pen = GraphicsConfigHelper.GetPen(_design.Project.Setting, "CircuitDrawPenID");
        }

       
        public EntityOperationInfo Operate()
        {
            EntityOperationInfo eoi = CreateTable();
            return eoi;
        }

        private EntityOperationInfo CreateTable()
        {
            EntityOperationInfo eoi = new EntityOperationInfo();
            IFigure figure = CreateTableFigure();
            
            // The figure is paired with the name of the layer it is placed on.
            eoi.CreateFigures.Add(new Pair<IFigure, string>() { FirstItem = figure, SecondItem = MfgLayerCategory.ConnectionTable.ToString() });
            return eoi;
        }
        private IFigure CreateTableFigure()
        {
            IRect rect = _rectFig;
            var tableInfos = new List<TableInfo>();

            int rows = _tci.Rows;
            int cols = _tci.Cols;
            // The extent is split evenly into cells. For example, a width of 100 with 4 cols gives
            // 25, so vertical lines fall at X1, X1+25 and so on up to X1+100, five in all.
            double colExtent = rect.Width / cols;
            double rowExtent = rect.Height / rows;

            double y2 = rect.Y2;
            double y1 = rect.Y1;
            double x1 = rect.X1;
            double x2 = rect.X2;

            double x01 = x1;
            double y01 = y2;
            double x02 = x1;
            double y02 = y1;

            //Col Tmp Segment
            for (int j = 0; j <= cols; j++)
            {
                // Each vertical line spans the full height, from Y2 to Y1.
                tableInfos.Add(new TableInfo(j, TableCatg.Col, new SegmentFigure(x01, y01, x02, y02) { StrokeColor = _pen.Color }));
                x01 = x01 + colExtent;
                x02 = x01;
            }

            // The start is reset because the column loop left x01 past the right edge. Each row
            // line spans X1 to X2.
            x01 = x1;
            y01 = y2;
            x02 = x2;
            y02 = y2;
            //Row Tmp Segment
            for (int i = 0; i <= rows; i++)
            {
                tableInfos.Add(new TableInfo(i, TableCatg.Row, new SegmentFigure(x01, y01, x02, y02) { StrokeColor = _pen.Color }));
                // Rows step down from the top edge Y2, so row 0 is the top line.
                y01 = y01 - rowExtent;
                y02 = y01;
            }

            return new TableFigure(_tci.Rows, _tci.Cols, tableInfos);
        }
    }
}
