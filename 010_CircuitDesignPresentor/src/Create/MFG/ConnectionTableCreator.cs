/*
 * Builds a connection-table grid figure as one drawing operation. Operate returns operation info
 * holding a single table figure, assigned to the connect table layer. The grid fills the rectangle
 * given to the constructor. It has Cols+1 evenly spaced lines running between Y2 and Y1, and
 * Rows+1 evenly spaced lines running from X1 to X2. Every line is stroked in the colour of the
 * project's circuit draw pen.
 */
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;

using Lemonade;
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)

// using Lemonade.Geometry.Common; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)

using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Controller;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.Entity.DB; (no file declares this namespace)
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.AppDatas; (no file declares this namespace)
using CircuitDesignPackage.Setting;

namespace CircuitDesignPresentor.Create.MFG
{
    public class ConnectionTableCreator : IOperation
    {
        private ICircuitDesign _design;
        private RectangleFigure _rectFig;
        private TableCreationInfo _tci;
        private Pen _pen;
        public ConnectionTableCreator(ICircuitDesign design, TableCreationInfo tci, IRect extent)
        {
            _design = design;
            // The grid is laid out over the extent the caller gives.
            _rectFig = new RectangleFigure(extent);
            _tci = tci;

            // The pen is read once here, and only its colour is used, for every grid line.
            _pen = GraphicsConfig.GraphicsConfigHelper.GetPen(_design.Project.Setting,
                SystemVariables.CircuitDrawPenID.ToString());
        }
        public EntityOperationInfo Operate()
        {
            EntityOperationInfo info = CreateTable();
            return info;
        }

        private EntityOperationInfo CreateTable()
        {
            EntityOperationInfo info = new EntityOperationInfo();

            //Create table figure
            IFigure figTable = CreateTableFigure();

            // The second item of the pair is the name of the layer the table figure goes on.
            info.CreateFigures.Add(new Pair<IFigure, string>()
            {
                FirstItem = figTable,
                SecondItem = MfgLayerCategory.ConnectTableLayer.ToString()
            });

            return info;
        }

        private IFigure CreateTableFigure()
        {
            IRect rctFig = _rectFig;

            List<TableInfo> li = new List<TableInfo>();
            int rows = _tci.Rows;
            int cols = _tci.Cols;
            // Spacing is the extent divided evenly, so a width of 100 with 4 columns gives 25. A
            // Rows or Cols value of zero makes this double division produce infinity or NaN.
            double colWidth = rctFig.Width / cols;
            double rowHeight = rctFig.Height / rows;
            // Column lines run from Y2 to Y1, and row lines start at Y2 and step toward Y1.
            double startY = rctFig.Y2, endY = rctFig.Y1, startX = rctFig.X1, endX = rctFig.X2;
            double x1 = startX, y1 = startY, x2 = startX, y2 = endY;
            // The loop runs cols+1 times so both outer edges are drawn. For example, 4 columns
            // over X1=0 and X2=100 place lines at 0, 25, 50, 75 and 100.
            for(int i=0; i<=cols; i++)
            {
                li.Add(new TableInfo(i, TableCatg.Col, new SegmentFigure(x1, y1, x2, y2)
                    { StrokeColor = _pen.Color }));
                x1 = x1 + colWidth;
                x2 = x1;
            }
            x1 = startX; y1 = startY; x2 = endX; y2 = startY;
            for (int i = 0; i <= rows; i++)
            {
                li.Add(new TableInfo(i, TableCatg.Row, new SegmentFigure(x1, y1, x2, y2)
                    { StrokeColor = _pen.Color }));
                // Rows step downward from Y2 by rowHeight, so the last line lands on Y1 when Y2 is
                // the larger value.
                y1 = y1 - rowHeight;
                y2 = y1;
            }

            // The table receives the row and column counts along with every line, each tagged with
            // its index and whether it is a row or column line.
            TableFigure tabl = new TableFigure(_tci.Rows, _tci.Cols, li);

            return tabl;
        }
    }
}
