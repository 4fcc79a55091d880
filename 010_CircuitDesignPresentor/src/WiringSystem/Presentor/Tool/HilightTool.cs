/*
 * A view controller that only paints highlight overlays on top of the drawing and ignores the
 * mouse. It has two modes, chosen by the constructor. In the first, fixed lists of figures are
 * drawn in red or in their own colour, with lime ellipses around figures and purple outlines. In
 * the second, several candidate routes of segments from the attach layer are shown one at a time,
 * and the arrow keys cycle through them while on-screen text reports the index and the route
 * length. OnKeyDown updates the selection state that Redraw then reads.
 */
using System.Collections.Generic;
using System.Drawing;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade.Mathmatics;
using System.Drawing.Drawing2D;
using CircuitDesignPackage.Document;
using WiringSystem.Presentor.Utility;
using CircuitDesignPackage;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPackage.Algorithm;

namespace WiringSystem.Presentor.Tool
{
    public class HilightTool : IController
    {
        private readonly ICircuitDesign _design;
        private readonly List<IFigure> _fs;
        private readonly List<IFigure> _ts;
        private readonly List<IFigure> _ps;
        /// <summary>
        /// The three pens share settings except for colour and width: each is semi-transparent
        /// (alpha 200 of 255) with round caps; red and purple are 10 wide and lime is 5.
        /// </summary>
        private readonly Pen _hilightPen;
        private readonly Pen _hilightPen2;
        private readonly Pen _testPen;
        /// <summary>
        /// Built once in each constructor from the project setting and the selItem text, and drawn
        /// by Redraw before each non-null figure list.
        /// </summary>
        private List<NoteGraphics> _ngs;
        /// <summary>
        /// Set only by the list constructor when the number of id lists is not one; in that case
        /// _fs, _ts and _ps stay null.
        /// </summary>
        private readonly List<List<IFigure>> _multiFs;

        private bool _oriCol = false;

        /// <summary>
        /// Index into _multiFs of the route being shown, together with that route's length as
        /// computed by DFSRoute.GetLenth.
        /// </summary>
        private int _selectIndex = 0;
        private double _selectLen = 0.0;

        /// <summary>
        /// Any of the three lists may be null; Redraw skips a null list, so callers pass only the
        /// overlays they want.
        /// </summary>
        public HilightTool(ICircuitDesign design, List<IFigure> fs,
                           List<IFigure> ts, List<IFigure> ps, string selItem = "", bool oriCol = false)
        {
            _design = design;
            _fs = fs;
            _ts = ts;
            _ps = ps;
            _oriCol = oriCol;

            _hilightPen = GraphicsFactory.GetPen("HilightPen_200Round");
            _hilightPen.Color = Color.FromArgb(200, Color.Red);
            _hilightPen.Width = 10f;
            _hilightPen.StartCap = LineCap.Round;
            _hilightPen.EndCap = LineCap.Round;

            _hilightPen2 = GraphicsFactory.GetPen("HilightPen2_200Round");
            _hilightPen2.Color = Color.FromArgb(200, Color.Purple);
            _hilightPen2.Width = 10f;
            _hilightPen2.StartCap = LineCap.Round;
            _hilightPen2.EndCap = LineCap.Round;

            _testPen = GraphicsFactory.GetPen("HilightPen_255Lime5Round");
            _testPen.Color = Color.FromArgb(200, Color.Lime);
            _testPen.Width = 5f;
            _testPen.StartCap = LineCap.Round;
            _testPen.EndCap = LineCap.Round;

            _ngs = NoteCreator.CreateSelection(_design.Project.Setting, LocalizationPackage.MenuStrings.Highlight, selItem);
        }

        public HilightTool(ICircuitDesign design, List<List<string>> multiSegIds, string selItem = "", bool oriCol = false)
        {
            _design = design;
            _oriCol = oriCol;

            var layer = AppHelper.GetLayer(design, MfgLayerCategory.Attach);

            // A single id list is treated as a plain highlight into _fs. Zero or several lists go
            // to route-cycling mode; with zero lists nothing is drawn and keys do nothing.
            if (multiSegIds.Count == 1)
            {
                _fs = new List<IFigure>();
                foreach (string id in multiSegIds[0])
                {
                    var segId = id;
                    _fs.Add(layer.FindFigure(segId));
                }
            }
            else
            {
                _multiFs = new List<List<IFigure>>();
                foreach (var list in multiSegIds)
                {
                    var fs = new List<IFigure>();
                    foreach (string id in list)
                    {
                        var segId = id;
                        fs.Add(layer.FindFigure(segId));
                    }
                    _multiFs.Add(fs);
                    _selectIndex = 0;
                    // This is recomputed on every iteration but always for the first route, so
                    // after the loop the selection is route 0 with its length.
                    _selectLen = DFSRoute.GetLenth(_design, _multiFs[0]);
                }
            }


            _hilightPen = GraphicsFactory.GetPen("HilightPen_200Round");
            _hilightPen.Color = Color.FromArgb(200, Color.Red);
            _hilightPen.Width = 10f;
            _hilightPen.StartCap = LineCap.Round;
            _hilightPen.EndCap = LineCap.Round;

            _hilightPen2 = GraphicsFactory.GetPen("HilightPen2_200Round");
            _hilightPen2.Color = Color.FromArgb(200, Color.Purple);
            _hilightPen2.Width = 10f;
            _hilightPen2.StartCap = LineCap.Round;
            _hilightPen2.EndCap = LineCap.Round;

            _testPen = GraphicsFactory.GetPen("HilightPen_255Lime5Round");
            _testPen.Color = Color.FromArgb(200, Color.Lime);
            _testPen.Width = 5f;
            _testPen.StartCap = LineCap.Round;
            _testPen.EndCap = LineCap.Round;

            _ngs = NoteCreator.CreateSelection(_design.Project.Setting, LocalizationPackage.MenuStrings.Highlight, selItem);
        }

        #region IController methods
        public void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
        }

        public void OnMouseDoubleDown(System.Windows.Forms.MouseEventArgs e)
        {
        }

        public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
        }

        public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
        }

        public void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // Keys do nothing outside route-cycling mode.
            if (_multiFs == null || _multiFs.Count == 0) return;

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            if (e.KeyCode == System.Windows.Forms.Keys.Left)
            {
                _selectIndex--;
                // The index wraps around: with 3 routes, Left at index 0 goes to 2 and Right at
                // index 2 goes to 0.
                if (_selectIndex < 0) _selectIndex = _multiFs.Count - 1;
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Right)
            {
                _selectIndex++;
                if (_selectIndex > _multiFs.Count - 1) _selectIndex = 0;
            }

            // Any other key also reaches this line, recomputing the length and re-rendering
            // without changing the index; the wait cursor covers this work.
            _selectLen = DFSRoute.GetLenth(_design, _multiFs[_selectIndex]);

            // Requests a full re-render so the newly selected route and its text are painted.
            _design.Presentor.View.RenderAll(true);

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        public void Update()
        {

        }

        public void Redraw(Graphics graphics)
        {
            if (_fs != null)
            {
                EditHelper.DrawNoteGraphics(graphics, _ngs);

                foreach (IFigure fig in _fs)
                {
                    var f = fig;
                    // With _oriCol, each figure gets a new 10-wide, round-capped pen in its own
                    // stroke colour at alpha 200 instead of the shared red pen.
                    if (_oriCol)
                    {
                        Pen pen = new Pen(Color.FromArgb(200, f.StrokeColor));
                        pen.Width = 10f;
                        pen.StartCap = LineCap.Round;
                        pen.EndCap = LineCap.Round;
                        f.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, pen, null);
                    }
                    else
                    {
                        f.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen, null);
                    }
                }
            }

            if (_ts != null)
            {
                EditHelper.DrawNoteGraphics(graphics, _ngs);

                foreach (IFigure fig in _ts)
                {
                    var f = fig;
                    // The ellipse is centred on the figure's visible box, with radii 1.5 times the
                    // box's half sizes: a 20 by 10 box gives radii 15 and 7.5.
                    var xr1 = f.VisibleBox.HalfWidth * 1.5;
                    var yr1 = f.VisibleBox.HalfHeight * 1.5;
                    EllipseFigure elps = new EllipseFigure(f.VisibleBox.CenterX, f.VisibleBox.CenterY, xr1, yr1);
                    elps.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _testPen, null);
                }
            }

            if (_ps != null)
            {
                EditHelper.DrawNoteGraphics(graphics, _ngs);

                foreach (IFigure fig in _ps)
                {
                    var f = fig;
                    f.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen2, null);

                    // Text figures get the lime ellipse on top of the purple outline; other
                    // figures get only the outline.
                    if (f is TextFigure)
                    {
                        var xr1 = f.VisibleBox.HalfWidth * 1.5;
                        var yr1 = f.VisibleBox.HalfHeight * 1.5;
                        EllipseFigure elps = new EllipseFigure(f.VisibleBox.CenterX, f.VisibleBox.CenterY, xr1, yr1);
                        elps.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _testPen, null);
                    }
                }
            }

            if (_multiFs != null && _multiFs.Count > 0)
            {
                // Only the selected route is drawn; the other routes stay unhighlighted.
                foreach (IFigure fig in _multiFs[_selectIndex])
                {
                    var f = fig;
                    if (_oriCol)
                    {
                        Pen pen = new Pen(Color.FromArgb(200, f.StrokeColor));
                        pen.Width = 10f;
                        pen.StartCap = LineCap.Round;
                        pen.EndCap = LineCap.Round;
                        f.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, pen, null);
                    }
                    else
                    {
                        f.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen, null);
                    }
                }

                string str1 = "Cancel : ESC";
                string str2 = "Move : ← or →";
                // The index is shown one-based, so index 0 of 4 routes reads "Selected : 1 / 4".
                int num1 = _selectIndex + 1;
                int num2 = _multiFs.Count;
                string str3 = "Selected : " + num1.ToString() + " / " + num2.ToString();
                string str4 = "Length : " + MFGHelper.DoubleToString(_selectLen, false, false);

                Font font = GraphicsFactory.GetFont("Arial");
                // With the 15x scale, the text rows at 0, 1.2, 2.4 and 3.6 land 0, 18, 36 and 54
                // units down, and the font is scaled in the same way.
                graphics.ScaleTransform(15f, 15f);
                
                graphics.DrawString(str1, font, Brushes.White, 0, 0);
                graphics.DrawString(str2, font, Brushes.White, 0, 1.2f);
                graphics.DrawString(str3, font, Brushes.White, 0, 2.4f);
                graphics.DrawString(str4, font, Brushes.White, 0, 3.6f);
                // ResetTransform sets the identity matrix, which discards any transform the
                // graphics object had before this call, not only the scaling added here.
                graphics.ResetTransform();
            }


        }

        public bool CanDraw
        {
            // Returns true unconditionally; there is no state in which it reports false.
            get { return true; }
        }
        #endregion
    }
}
