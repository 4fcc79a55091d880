/*
 * Builds and draws a duplicate hole-number check. GeneratePreviewGraphics groups the symbol
 * document's holes by their Number and puts a circle marker around every hole figure whose number
 * is shared. Unless there are no duplicates and the expected hole count matches, it also lays out
 * numbered tables of status marks to the left of the document area. The markers come first in the
 * returned pair and the table figures second, matching the constructor's checkHoles and
 * checkTables. Redraw paints the markers with a translucent red pen and the tables through a
 * ViewInfo. The mouse and key handlers are empty, so the tool only draws.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IRectangle2D = ZenbeNex.Kernel.IRectangle2D;
using Rectangle2D = ZenbeNex.Kernel.Rectangle2D;

namespace CircuitDesignPresentor.Tool
{
    public class DuplicatedHoleNumberCheckTool : BaseDrawTool, IController
    {
        private readonly ICircuitDesign _diagram;
        private readonly List<IFigure> _chs;
        private readonly List<IFigure> _cts;
        private System.Drawing.Pen _pen;
        private ViewInfo _vi;

        public DuplicatedHoleNumberCheckTool(ICircuitDesign diagram,
            List<IFigure> checkHoles, List<IFigure> checkTables)
            : base(diagram.Presentor.SelectionService,
            diagram.Presentor.FigureContainer,
            diagram.Presentor.View)
        {
            _diagram = diagram;
            _chs = checkHoles;
            _cts = checkTables;
            _pen = GraphicsFactory.GetPen("DuplicatedHoleNumberCheckTool");
            _pen.Color = Color.FromArgb(153 /*60%*/, Color.Red);
            _pen.Width = 5;
            // The ViewInfo takes the surface size once, at construction; Redraw later replaces
            // only its RenderGraphics.
            _vi = new ViewInfo
            {
                ControlWidth = diagram.Presentor.View.SurfaceWidth,
                ControlHeight = diagram.Presentor.View.SurfaceHeight,
                Stroke = GraphicsFactory.GetPen("DuplicatedHoleNumberCheckTool_Graphics") };
        }

        public void OnMouseDown(MouseEventArgs e){}
        public void OnMouseDoubleDown(MouseEventArgs e){}
        public void OnMouseMove(MouseEventArgs e){}
        public void OnMouseUp(MouseEventArgs e){}
        public void OnKeyDown(KeyEventArgs e){}
        public void Update(){}

        /// <summary>
        /// Highlights are drawn first and tables second, so a table figure overlapping a highlight
        /// ring is painted over it.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            foreach (var figure in _chs)
            {
                figure.HighlightDraw(graphics, _diagram.Presentor.View.ViewHandler, _pen, null);
            }

            // Draw receives the graphics through the ViewInfo rather than as an argument, so it
            // must be set before the table loop.
            _vi.RenderGraphics = graphics;
            foreach (var figure in _cts)
            {
                figure.Draw(_vi, _diagram.Presentor.View.ViewHandler);
            }
        }

        /// <summary>
        /// numOfHoles is the expected count of holes, numbered 1 to numOfHoles. It fixes how many
        /// table cells are laid out, whatever number of holes the document actually holds.
        /// </summary>
        public static Pair<List<IFigure>,List<IFigure>> GeneratePreviewGraphics(ICircuitDesign diagram, int numOfHoles)
        {
            var hits = new List<IFigure>();
            var figs = new List<IFigure>();

            var sdoc = diagram.SymDocument;
            var holeNumberToolIds = new Dictionary<string, List<string>>();
            //기호 문서 내 홀 번호별로 홀의 ID를 모음
            foreach (var hole in sdoc.Holes)
            {
                var id = hole.Key;
                var holeNumber = hole.Value;
                var num = holeNumber.Number;
                // The Number string is used as the key as is, so later table lookups match only
                // numbers written as plain decimal strings such as "12".
                if (!holeNumberToolIds.ContainsKey(num)) holeNumberToolIds.Add(num, new List<string>());
                holeNumberToolIds[num].Add(id);
            }
            //중복된 홀을 표시해 주기 위해 피규어 생성
            foreach (var hnId in holeNumberToolIds)
            {
                var ids = hnId.Value;
                // Only numbers shared by two or more holes get markers. An id with no figure in
                // the container is passed over.
                if (ids.Count <= 1) continue;
                foreach (var id in ids)
                {
                    var fig = diagram.Presentor.FigureContainer.FindFigure(id);
                    if (fig != null)
                    {
                        var cx = fig.FitBox.CenterX;
                        var cy = fig.FitBox.CenterY;
                        // The marker is centred on the hole's fit box with a radius 1.5 times its
                        // half-width. For example, a box 4 wide gives radius 3.
                        hits.Add(new CircleFigure(cx, cy, fig.FitBox.HalfWidth * 1.5));
                    }
                }
            }
            // With no duplicated number and exactly numOfHoles holes in the document, no table is
            // built and the second list stays empty. Any duplicate, or a count mismatch either
            // way, falls through to the tables.
            if (hits.Count == 0 && numOfHoles == sdoc.Holes.Count) return new Pair<List<IFigure>, List<IFigure>>(hits, figs);

            var doc = diagram.Presentor.FigureContainer.DocumentArea;

            // All sizes derive from 5% of the larger extent of the document area. A cell is hgt
            // square, a full table is 10 cells wide and two tall (number above, status below), and
            // the gap is a tenth of a cell. For a 2000 by 1000 area, cells are 100, a table is
            // 1000 by 200, and the gap is 10.
            var hgt = doc.RangeX > doc.RangeY ? doc.RangeX * 0.05 : doc.RangeY * 0.05;
            var hwd = hgt;
            var tableWidth = hgt * 10;
            var tableHeight = hwd * 2;
            var gap = hwd * 0.1;
            var top = doc.MaxY;
            // The tables' right edge stops one gap short of MinX, and the first table's top aligns
            // with MaxY. Later tables step down by rowStep toward lower y.
            var left = doc.MinX - (tableWidth + gap);
            var rowStep = tableHeight + gap;
            // There is one table per ten holes, plus one for any remainder. For 23 holes, numruns
            // is 2 and numrest is 3, giving three tables with the last one three cells wide. For
            // 20 holes numrest is 0, ih never reaches numruns, and every table is full.
            var numruns = (numOfHoles / 10);
            var numrest = (numOfHoles % 10);
            var numTables = numrest == 0 ? numruns : numruns + 1;

            var holeNo = 0;
            var cells = new Dictionary<string, Pair<Rectangle2D, Rectangle2D>>();
            var trmColor = GraphicsHelper.GetComplementaryColor(diagram.Presentor.View.SurfaceColor);
            for (var ih = 0; ih < numTables; ih++)
            {
                var cellCount = 10;
                var rowWidth = tableWidth;
                if (ih == numruns)
                {
                    cellCount = numrest;
                    rowWidth = hgt * cellCount;
                }
                var rowTop = top - rowStep * ih;

                var ahx = left;
                var ahex = left + rowWidth;
                var ahsy = rowTop;
                var ahey = rowTop;
                // Three horizontal lines at rowTop, rowTop - hwd and rowTop - 2*hwd form the top,
                // middle and bottom borders.
                for (var jh = 0; jh < 3; jh++)
                {
                    figs.Add(new SegmentFigure(
                        ahx,
                        ahsy,
                        ahex,
                        ahey)
                    {
                        StrokeColor = trmColor
                    });

                    ahsy -= hwd;
                    ahey = ahsy;
                }

                var anx = left;
                var anex = left;
                var ansy = rowTop;
                var aney = rowTop - tableHeight;
                // cellCount + 1 vertical lines, one cell apart, close both ends and separate the
                // columns.
                for (var jy = 0; jy < cellCount + 1; jy++)
                {
                    figs.Add(new SegmentFigure(
                        anx,
                        ansy,
                        anex,
                        aney)
                    {
                        StrokeColor = trmColor
                    });

                    anx += hgt;
                    anex = anx;
                }

                var cellLeft = left;
                var cellRight = left;
                var cellTop = rowTop;
                var cellBottom = rowTop;
                // Each column yields a rectangle pair: FirstItem is the upper number cell and
                // SecondItem the status cell beneath it. The bounds reset to rowTop after each
                // column.
                for (var jc = 0; jc < cellCount; jc++)
                {
                    var cell = new Pair<Rectangle2D, Rectangle2D>();
                    cellRight += hgt;
                    cellBottom -= hwd;
                    cell.FirstItem = new Rectangle2D(cellLeft, cellBottom, cellRight - cellLeft, cellTop - cellBottom);
                    cellTop = cellBottom;
                    cellBottom -= hwd;
                    cell.SecondItem = new Rectangle2D(cellLeft, cellBottom, cellRight - cellLeft, cellTop - cellBottom);
                    holeNo++;
                    // holeNo keeps counting across tables, so the keys run from "1" to numOfHoles
                    // with none repeated, as Dictionary.Add requires.
                    cells.Add(holeNo.ToString(), cell);
                    cellTop = rowTop;
                    cellBottom = rowTop;
                    cellLeft = cellRight;
                }
            }

            // Text height is 55% of a cell. Status marks use a radius of 20% of the cell's smaller
            // side and a 2.5 stroke.
            var amt = 0.55 * hwd;
            var font = "Arial";
            var adr = hgt < hwd ? hgt * .2 : hwd * .2;
            var awa = 2.5f;
            foreach (var numId in cells)
            {
                var num = numId.Key;
                var numBoundBox = numId.Value.FirstItem;
                var itemBoundBox = numId.Value.SecondItem;
                var txt = new TextFigure(num, font, new PointD(0, 0), amt)
                {
                    FillColor = trmColor
                };
                // The text bounds must be measured before FitToCenter reads the FitBox, or the
                // centring would use stale bounds.
                SetTxtBnd(diagram, txt);
                FitToCenter(txt, numBoundBox);
                figs.Add(txt);

                var cx = itemBoundBox.CenterX;
                var cy = itemBoundBox.CenterY;
                // A green circle means exactly one hole has this number, and a red circle means
                // several share it. A red dash across the cell means no hole has it.
                if (holeNumberToolIds.ContainsKey(num))
                {
                    if (holeNumberToolIds[num].Count == 1)
                    {
                        figs.Add(new CircleFigure(cx, cy, adr)
                        {
                            StrokeColor = Color.LawnGreen,
                            StrokeThickness = awa
                        });
                    }
                    else
                    {
                        figs.Add(new CircleFigure(cx, cy, adr)
                        {
                            StrokeColor = Color.Red,
                            StrokeThickness = awa
                        });
                    }
                }
                else
                {
                    figs.Add(new SegmentFigure(cx - adr, cy, cx + adr, cy)
                    {
                        StrokeColor = Color.Red,
                        StrokeThickness = awa
                    });
                }
            }

            return new Pair<List<IFigure>, List<IFigure>>(hits, figs);
        }

        /// <summary>
        /// Translates the figure by the difference of the two centres. For example, a rectangle
        /// centre of (10,5) and a box centre of (2,1) move it by (8,4).
        /// </summary>
        private static void FitToCenter(IFigure f, IRectangle2D r)
        {
            var cx = r.CenterX;
            var cy = r.CenterY;
            var bcx = f.FitBox.CenterX;
            var bcy = f.FitBox.CenterY;

            var moveVec = new Vector2D(cx - bcx, cy - bcy);
            f.Move(moveVec);
        }

        /// <summary>
        /// Text bounds depend on the view handler, so they are measured against the current view
        /// and stored on the figure.
        /// </summary>
        private static void SetTxtBnd(ICircuitDesign diagram, TextFigure t)
        {
            var bnd = FigureItemUtil.GetTextBoundBox(t, diagram.Presentor.View.ViewHandler);
            t.SetBoundBoxes(bnd);
        }
    }
}
