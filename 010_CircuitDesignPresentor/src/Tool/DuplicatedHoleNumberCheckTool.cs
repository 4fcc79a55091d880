/*
 * Shows which hole numbers in a symbol are repeated or missing. GeneratePreviewGraphics builds two
 * figure lists from the diagram: circles around each hole whose number is shared, and a numbered
 * check table placed left of the document area. The tool is then built with those lists and only
 * paints them in Redraw. It highlights the circles with a translucent red pen and draws the table
 * figures through a ViewInfo. All mouse, key and Update handlers are empty.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using Lemonade;

namespace CircuitDesignPresentor.Tool
{
    public class DuplicatedHoleNumberCheckTool:BaseDrawTool,IController
    {
        private readonly ICircuitDesign _diagram;
        private readonly List<IFigure> _chs;
        private readonly List<IFigure> _cts; 
        /// <summary>
        /// Pen for the duplicate circles: red at alpha 153 of 255 and 5 units wide, set in the
        /// constructor.
        /// </summary>
        private Pen _pen;
        private ViewInfo _vi;
         

        public DuplicatedHoleNumberCheckTool(ICircuitDesign diagram, List<IFigure> checkHoles, List<IFigure> checkTables)
            :base(diagram.Presentor.SelectionService,diagram.Presentor.FigureContainer,diagram.Presentor.View)
        {
            _diagram = diagram;

            _chs = checkHoles;
            _cts = checkTables;

            _pen = GraphicsFactory.GetPen("DuplicatedHoleNumberCheckTool");
            _pen.Color = Color.FromArgb(153, Color.Red);
            _pen.Width = 5f;
            _vi = new ViewInfo
                {
                    ControlWidth = diagram.Presentor.View.SurfaceWidth,
                    ControlHeight = diagram.Presentor.View.SurfaceHeight,
                    Stroke = GraphicsFactory.GetPen("DuplicatedHoleNumberCheckTool_Graphics")
                };
        }

        public void OnMouseDown(MouseEventArgs e){}

        public void OnMouseDoubleDown(MouseEventArgs e){}

        public void OnMouseMove(MouseEventArgs e){}

        public void OnMouseUp(MouseEventArgs e){}

        public void OnKeyDown(KeyEventArgs e){}

        public void Update(){}

        public void Redraw(Graphics graphics)
        {
            foreach (IFigure fOld in _chs)
            {
                fOld.HighlightDraw(graphics, _diagram.Presentor.View.ViewHandler, _pen, null);
            }

            // The table figures draw through _vi, so _vi must carry this call's Graphics before
            // the loop.
            _vi.RenderGraphics = graphics;
            foreach (IFigure nf in _cts)
            {
                nf.Draw(_vi, _diagram.Presentor.View.ViewHandler);
            }
        } 

        public static Pair<List<IFigure>, List<IFigure>> GeneratePreviewGraphics(ICircuitDesign diagram,int numOfHoles)
        {
            var chs = new List<IFigure>();
            var cts = new List<IFigure>();
            SymbolDocument sd = diagram.SymDocument;
            // Maps each hole number string to the keys of all holes carrying it; a number with
            // more than one key is a duplicate.
            var repetedNumHoleMap = new Dictionary<string, List<string>>();
            foreach (var pair in sd.Holes)
            {
                string k = pair.Key;
                SymbolHoleNumber v = pair.Value;
                string number = v.Number;
                if (!repetedNumHoleMap.ContainsKey(number))
                    repetedNumHoleMap.Add(number, new List<string>());
                repetedNumHoleMap[number].Add(k);
            }

            foreach (var pair in repetedNumHoleMap)
            {
                List<string> repeatedHoles = pair.Value;
                if (repeatedHoles.Count <= 1)
                {
                    continue;
                }
                foreach (string h in repeatedHoles)
                {
                    // Holes with no figure in the container are skipped. Each of the others gets a
                    // circle at its fit box center with radius 1.5 times its half width, so a half
                    // width of 4 gives radius 6.
                    var f = diagram.Presentor.FigureContainer.FindFigure(h);
                    if(null != f)
                    {
                        double cx = f.FitBox.CenterX;
                        double cy = f.FitBox.CenterY;
                        chs.Add(new CircleFigure(cx,cy,f.FitBox.HalfWidth*1.5));
                    }
                }
            }

            // With no duplicates and a hole count equal to numOfHoles, no table is built; every
            // other case gets the full table.
            if (chs.Count == 0 && numOfHoles == sd.Holes.Count)
                return new Pair<List<IFigure>, List<IFigure>>(chs, cts);
            else
            {
                IMinMaxBox b = diagram.Presentor.FigureContainer.DocumentArea;
                // Cell size cd is 5% of the larger document range, and b1 equals it. For a 200 by
                // 100 area, cd is 10, a full row is 100 wide and 20 tall, rows are 21 apart, and
                // the table starts 101 left of MinX at MaxY.
                double cd = (b.RangeX > b.RangeY) ? (b.RangeX * 0.05) : (b.RangeY * 0.05);
                double b1 = cd;
                double l1 = cd * 10;
                double h1 = b1 * 2;
                double hs = b1 * 0.1;
                double hls = hs;
                double sy = b.MaxY;
                double sx = b.MinX - (l1 + hs);
                double ssy = h1 + hs;
                // Ten numbers per row: for numOfHoles 23, lines is 2, rDigite is 3 and tLines is
                // 3, so the last row holds 3 cells; 20 gives exactly 2 full rows.
                int lines = numOfHoles / 10;
                int rDigite = numOfHoles % 10;
                int tLines = rDigite == 0 ? lines : lines + 1;

                int rnd = 0;

                double lx1 = 0;
                double lx2 = 0;
                double ly1 = 0;
                double ly2 = 0;

                double lhx = 0;
                double lhy = 0;
                double lhy1 = 0;
                double lhy2 = 0;

                double rx1 = 0;
                double rx2 = 0;
                double ry1 = 0;
                double ry2 = 0;
                // Cell pairs keyed by their 1-based number as a string; the upper rectangle holds
                // the label and the lower one the status mark.
                var rec = new Dictionary<string, Pair<Rectangle2D, Rectangle2D>>();
                Color cor = GraphicsHelper.GetComplementaryColor(diagram.Presentor.View.SurfaceColor);
                for (int i = 0; i < tLines; i++)
                {
                    int tDigite = 10;
                    double l = l1;
                    // Only the partial last row, reached when i equals lines, shrinks to rDigite
                    // cells; when rDigite is 0 that row is never reached.
                    if (i == lines)
                    {
                        tDigite = rDigite;
                        l = b1*tDigite;
                    }

                    double cy = sy - (ssy * i);

                    lx1 = sx;
                    lx2 = sx + l;
                    ly1 = cy;
                    ly2 = cy;

                    // Three horizontal lines, b1 apart, mark the top, middle and bottom of the
                    // row.
                    for (int j = 0; j < 3; j++)
                    {
                        cts.Add(new SegmentFigure(lx1, ly1, lx2, ly2){StrokeColor = cor});
                        ly1 -= b1;
                        ly2 = ly1;
                    }

                    lhx = sx;
                    lhy = sx;
                    lhy1 = cy;
                    lhy2 = cy - h1;

                    // tDigite+1 dividers, cd apart and h1 tall; lhy is kept equal to lhx so each
                    // segment is vertical.
                    for (int j = 0; j < tDigite+1; j++)
                    {
                        cts.Add(new SegmentFigure(lhx, lhy1, lhy, lhy2) { StrokeColor = cor });
                        lhx = lhx + cd;
                        lhy = lhx;
                    }

                    rx1 = sx;
                    rx2 = sx;
                    ry2 = cy;
                    ry1 = cy;
                    // Each cell spans cd across; its first rectangle covers cy-b1 to cy and its
                    // second cy-2·b1 to cy-b1, after which the y bounds reset to cy for the next
                    // cell.
                    for (int j = 0; j < tDigite; j++)
                    {
                        var r = new Pair<Rectangle2D, Rectangle2D>();

                        rx2 = rx2 + cd;
                        ry1 = ry1 - b1;

                        r.FirstItem = new Rectangle2D(rx1,ry1,rx2-rx1,ry2-ry1);
                        ry2 = ry1;
                        ry1 = ry1 - b1;
                        r.SecondItem = new Rectangle2D(rx1,ry1,rx2-rx1,ry2-ry1);

                        rnd++;
                        rec.Add(rnd.ToString(), r);
                        ry2 = cy;
                        ry1 = cy;
                        rx1 = rx2;
                    }
                }

                double fontSize = b1*0.55;
                string fonStyle = "Arial";
                // Since b1 equals cd, the mark radius is 0.2·cd, for example 2 when cd is 10.
                double radius = cd < b1 ? cd*0.2 : b1*0.2;
                float th = 2.5f;
                foreach (var pair in rec)
                {
                    string key = pair.Key;
                    Rectangle2D b1R = pair.Value.FirstItem;
                    Rectangle2D b2R = pair.Value.SecondItem;
                    
                    // The label is created at the origin, measured by SetTxtBnd, then shifted onto
                    // the upper cell's center.
                    var txt = new TextFigure(key, fonStyle, new PointD(0, 0), fontSize){FillColor = cor};
                    SetTxtBnd(diagram,txt);
                    FitToCenter(txt,b1R);
                    cts.Add(txt);
                    double cx = b2R.CenterX;
                    double cy = b2R.CenterY;
                    // Keys match hole numbers only as exact strings, so cell "7" matches the
                    // number "7" but not "07". One hole gives a green circle, several holes a red
                    // circle, and none a short red dash.
                    if (repetedNumHoleMap.ContainsKey(key))
                    {
                        if (repetedNumHoleMap[key].Count == 1)
                        {
                            cts.Add(new CircleFigure(cx,cy,radius){StrokeColor = Color.LawnGreen,StrokeThickness = th});
                        }
                        else
                        {
                            cts.Add(new CircleFigure(cx, cy, radius) { StrokeColor = Color.Red, StrokeThickness = th });
                        }
                    }
                    else
                    {
                      cts.Add(new SegmentFigure(cx-radius,cy,cx+radius,cy){StrokeColor = Color.Red,StrokeThickness = th});  
                    }
                }

                return new Pair<List<IFigure>, List<IFigure>>(chs, cts);
            }
        }

        /// <summary>
        /// Moves the figure by the vector from its fit box center to the rectangle's center;
        /// centers at (1,1) and (5,3) give a move of (4,2).
        /// </summary>
        static private void FitToCenter(IFigure f, IRectangle2D r)
        {
            double cx = r.CenterX;
            double cy = r.CenterY;
            double ofx = f.FitBox.CenterX;
            double ofy = f.FitBox.CenterY;
            var v = new Vector2D(cx-ofx,cy-ofy);
            f.Move(v);
        }

        /// <summary>
        /// Measures the text's bounds with the view handler and stores them on the figure before it
        /// is centered.
        /// </summary>
        static private void SetTxtBnd(ICircuitDesign diagram, TextFigure t)
        {
            Rectangle2D txtBnd = FigureItemUtil.GetTextBoundBox(t, diagram.Presentor.View.ViewHandler);
            t.SetBoundBoxes(txtBnd);
        }
    }
}
