/*
 * Highlights groups of figures on the view and, in one mode, lets the user step between
 * alternative routes. The list-taking constructor draws _fs in red, _ts with lime ellipses and _ps
 * in purple, and collects every other Wire-layer figure into _gs, drawn thin and gray. The
 * id-taking constructor looks ids up on the Segment layer. One id list becomes _fs, while several
 * become _multiFs, where Left and Right choose the group shown along with its route length. Redraw
 * paints whichever groups are set; key handling touches only _multiFs.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using LocalizationPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Algorithm;

using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Edit;

namespace WiringSystem.Presentor.Tool
{
    /// <summary>
    /// 선택 세그먼트 ownerList Hilight
    /// 
    /// </summary>
    public class HilightTool : IController
    {
        /// <summary>
        /// Figures in _fs whose Category equals this value get an extra lime rectangle in Redraw.
        /// </summary>
        private const int TestCategory = -8000;

        private readonly ICircuitDesign _design;
        /// <summary>
        /// Figure groups drawn by Redraw, which skips each null group. The list-taking constructor
        /// always sets _gs; the id-taking constructor sets at most _fs.
        /// </summary>
        private readonly List<IFigure> _fs;
        private readonly List<IFigure> _ts;
        private readonly List<IFigure> _ps;
        private readonly List<IFigure> _gs;

        private readonly Pen _hilightPen;
        private readonly Pen _hilightPen2;
        private readonly Pen _testPen;
        /// <summary>
        /// Note graphics built from the selection label and selItem; drawn before each of _fs, _ts,
        /// _ps and _gs that is set, but not for _multiFs.
        /// </summary>
        private List<CircuitDesignPresentor.Edit.NoteGraphics> _ngs;

        /// <summary>
        /// Alternative groups, set by the id-taking constructor when it gets other than exactly one
        /// id list. While null or empty, OnKeyDown returns at once and Redraw shows no route
        /// overlay.
        /// </summary>
        private readonly List<List<IFigure>> _multiFs = null;

        /// <summary>
        /// When true, _fs and the chosen _multiFs group are drawn with a new orange pen instead of
        /// _hilightPen.
        /// </summary>
        bool _oriCol = false;
        /// <summary>
        /// Index into _multiFs of the group being shown; OnKeyDown wraps it at both ends.
        /// </summary>
        int _selectIndex = 0;
        /// <summary>
        /// Route length of the group at _selectIndex, from DFSRoute.GetLenth; recomputed on each
        /// key press and shown in the overlay.
        /// </summary>
        double _selectLen = 0;



        /// <summary>
        /// Any of fs, ts and ps may be null. _gs gets the Wire-layer figures found in none of them:
        /// layer figures A, B, C and D with fs = {A} and ps = {C} give _gs = {B, D}. Each Contains
        /// check is a linear search of its list.
        /// </summary>
        public HilightTool(ICircuitDesign design, List<IFigure> fs, List<IFigure> ts, List<IFigure> ps, string selItem = "", bool oriCol = false)
        {
            _design = design;
            _fs = fs;
            _ts = ts;
            _ps = ps;
            _oriCol = oriCol;
            _hilightPen = GraphicsFactory.GetPen("HilightPen_200Round");
            _hilightPen.Color = Color.FromArgb(200, Color.Red);
            _hilightPen.Width = 3;
            _hilightPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            _hilightPen2 = GraphicsFactory.GetPen("HilightPen2_200Round");
            _hilightPen2.Color = Color.FromArgb(200, Color.Purple);
            _hilightPen2.Width = 4;
            _hilightPen2.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen2.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            _testPen = GraphicsFactory.GetPen("HilightPen_255Lime5Round");
            _testPen.Color = Color.FromArgb(200, Color.Lime);
            _testPen.Width = 4;
            _testPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _testPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            _ngs = NoteCreator.CreateSelection(_design.Project.Setting, MenuStrings.ID_Select, selItem);

            var baseLayer = AppHelper.GetLayer(design, MfgLayerCategory.Wire);
            List<IFigure> totalFigureList = baseLayer.Figures as List<IFigure>;
            List<IFigure> anotherList = new List<IFigure>();
            foreach (IFigure item in totalFigureList)
            {
                if (_fs != null)
                    if (_fs.Contains(item))
                        continue;
                if (_ts != null)
                    if (_ts.Contains(item))
                        continue;
                if (_ps != null)
                    if (_ps.Contains(item))
                        continue;

                anotherList.Add(item);
            }

            _gs = anotherList;

        }


        /// <summary>
        /// _ts, _ps and _gs stay null here, so Redraw draws only _fs or the chosen _multiFs group.
        /// </summary>
        public HilightTool(ICircuitDesign design, List<List<string>> multiSegIds, string selItem = "", bool oriCol = false)
        {

            _design = design;
            _oriCol = oriCol;

            // Every id, segment ids included, is looked up on the segment layer. An id that is
            // not found adds whatever FindFigure returns straight into the list.
            var baseLayer = AppHelper.GetLayer(design, MfgLayerCategory.Segment);

            // An empty multiSegIds falls to the else branch and leaves _multiFs empty. OnKeyDown
            // and Redraw then skip it.
            if (multiSegIds.Count == 1)
            {
                _fs = new List<IFigure>();
                foreach (string id in multiSegIds[0])
                {
                    _fs.Add(baseLayer.FindFigure(id));
                }
            }
            else
            {
                // Each id list becomes one group, in order, so _selectIndex i shows the figures of
                // multiSegIds[i].
                _multiFs = new List<List<IFigure>>();
                foreach (List<string> ids in multiSegIds)
                {
                    List<IFigure> figList = new List<IFigure>();
                    foreach (string id in ids)
                    {
                        figList.Add(baseLayer.FindFigure(id));
                    }

                    _multiFs.Add(figList);

                    // Set on every pass, but always from group 0, so after the loop the index is 0
                    // and the length is the first group's, which matches the group Redraw shows
                    // first.
                    _selectIndex = 0;
                    _selectLen = DFSRoute.GetLenth(_design, _multiFs[0]);
                }
            }

            _hilightPen = GraphicsFactory.GetPen("HilightPen_200Round");
            _hilightPen.Color = Color.FromArgb(200, Color.Red);
            _hilightPen.Width = 3;
            _hilightPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            _hilightPen2 = GraphicsFactory.GetPen("HilightPen2_200Round");
            _hilightPen2.Color = Color.FromArgb(200, Color.Purple);
            _hilightPen2.Width = 4;
            _hilightPen2.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen2.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            _testPen = GraphicsFactory.GetPen("HilightPen_255Lime5Round");
            _testPen.Color = Color.FromArgb(200, Color.Lime);
            _testPen.Width = 3;
            _testPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _testPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            _ngs = NoteCreator.CreateSelection(_design.Project.Setting, MenuStrings.ID_Select, selItem);
        }


        #region IController 멤버

        public void OnMouseDown(MouseEventArgs e)
        {

        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
        }


        public void OnMouseUp(MouseEventArgs e)
        {
        }

        /// <summary>
        /// Left and Right move through the groups with wrap-around: with three groups, Left from
        /// index 0 goes to 2 and Right from 2 goes to 0. Any other key leaves the index as it is
        /// but still recomputes the length and rerenders.
        /// </summary>
        public void OnKeyDown(KeyEventArgs e)
        {
            if (_multiFs == null || _multiFs.Count == 0) return;
            // The wait cursor covers the length computation and the full render, then the default
            // cursor is restored.
            Cursor.Current = Cursors.WaitCursor;

            if (e.KeyCode == Keys.Left)
            {
                _selectIndex--;
                if (_selectIndex < 0) _selectIndex = _multiFs.Count - 1;
            }
            else if (e.KeyCode == Keys.Right)
            {
                _selectIndex++;
                if (_selectIndex > _multiFs.Count - 1) _selectIndex = 0;
            }

            _selectLen = DFSRoute.GetLenth(_design, _multiFs[_selectIndex]);
            _design.Presentor.View.RenderAll(true);

            Cursor.Current = Cursors.Default;
        }

        public void Update()
        {

        }

        /// <summary>
        /// Groups are drawn in a fixed order, _fs, _ts, _ps, _gs, then the chosen _multiFs group,
        /// so a later group is painted on top of an earlier one wherever they overlap on screen.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            if (_fs != null)
            {
                EditHelper.DrawNoteGraphics(graphics, _ngs);
                foreach (IFigure fig in _fs)
                {
                    if (_oriCol)
                    {
                        System.Drawing.Pen oriColPen = new System.Drawing.Pen(Color.FromArgb(200, Color.Orange));
                        oriColPen.Width = 3;
                        oriColPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
                        oriColPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;

                        fig.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, oriColPen, null);
                    }
                    else
                    {
                        fig.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen, null);
                    }


                    // Test-category figures also get a lime rectangle made from their FitBox with
                    // Y1 reduced by 3, drawn on top of the highlight.
                    if (fig.Category == TestCategory)
                    {
                        RectangleFigure f = new RectangleFigure(fig.FitBox);
                        f.Y1 = f.Y1 - 3;
                        f.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _testPen, null);
                    }
                }
            }

            if (_ts != null)
            {
                EditHelper.DrawNoteGraphics(graphics, _ngs);
                foreach (IFigure fig in _ts)
                {


                    // Each ellipse is centered on the figure's VisibleBox, with radii 1.5 times
                    // its half sizes: a 4 by 2 box gives radii 3 and 1.5, so the ellipse reaches
                    // past the figure.
                    double radiusX = fig.VisibleBox.HalfWidth * 1.5;
                    double radiusY = fig.VisibleBox.HalfHeight * 1.5;
                    EllipseFigure f = new EllipseFigure(fig.VisibleBox.CenterX, fig.VisibleBox.CenterY, radiusX, radiusY);
                    f.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _testPen, null);
                }
            }

            if (_ps != null)
            {
                EditHelper.DrawNoteGraphics(graphics, _ngs);
                foreach (IFigure fig in _ps)
                {
                    fig.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen2, null);

                    // In _ps, only text figures get the extra lime ellipse, sized the same way as
                    // those for _ts.
                    if (fig is ZenbeNex.TextFigure)
                    {
                        double radiusX = fig.VisibleBox.HalfWidth * 1.5;
                        double radiusY = fig.VisibleBox.HalfHeight * 1.5;
                        EllipseFigure f = new EllipseFigure(fig.VisibleBox.CenterX, fig.VisibleBox.CenterY, radiusX, radiusY);
                        f.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _testPen, null);
                    }
                }
            }

            if (_gs != null)
            {
                EditHelper.DrawNoteGraphics(graphics, _ngs);
                foreach (IFigure fig in _gs)
                {
                    System.Drawing.Pen gPen = new System.Drawing.Pen(Color.FromArgb(200, Color.Gray));
                    gPen.Width = 1.5f;
                    gPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
                    gPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;

                    fig.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, gPen, null);
                }
            }




            // _selectIndex starts at 0 and OnKeyDown keeps it within range, so indexing the chosen
            // group is valid whenever the list is non-empty.
            if (_multiFs != null && _multiFs.Count > 0)
            {
                foreach (IFigure fig in _multiFs[_selectIndex])
                {
                    if (_oriCol)
                    {
                        System.Drawing.Pen oriColPen = new System.Drawing.Pen(Color.FromArgb(200, Color.Orange));
                        oriColPen.Width = 3;
                        oriColPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
                        oriColPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;

                        fig.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, oriColPen, null);
                    }
                    else
                    {
                        fig.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen, null);
                    }
                }

                string cancel = "Cancel : ESC";
                string move = "Move : ← or →";
                // The index is shown 1-based: _selectIndex 1 with three groups prints Selected : 2
                // / 3.
                string selectIndex = "Selected : " + (_selectIndex + 1) + " / " + _multiFs.Count;
                string selectLen = "Length : " + MFGHelper.DoubleToString(_selectLen, false, false);

                var font = GraphicsFactory.GetFont("Arial");

                graphics.ScaleTransform(15.0f, 15.0f);
                graphics.DrawString(cancel, font, Brushes.White, 0.0f, 0.0f);
                graphics.DrawString(move, font, Brushes.White, 0.0f, 1.2f);
                graphics.DrawString(selectIndex, font, Brushes.White, 0.0f, 2.4f);
                graphics.DrawString(selectLen, font, Brushes.White, 0.0f, 3.6f);
                graphics.ResetTransform();


            }
        }

        /// <summary>
        /// Always true, so the tool reports itself drawable in every state.
        /// </summary>
        public bool CanDraw
        {
            get
            {
                return true;
            }
        }
        #endregion
    }
}
