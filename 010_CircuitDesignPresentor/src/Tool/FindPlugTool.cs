/*
 * Zooms a CAD control onto one figure found by id and lets Escape return to the whole-document
 * view. The constructor subscribes to the control's KeyDown, Init shows the full document area,
 * and Do zooms to the figure using a factor of 1.9, then redraws.
 */
using ZenbeNex;
using ZenbeNex.Action;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Tool
{
    public class FindPlugTool
    {
        CadControl _cad;
        string _id;

        public FindPlugTool(CadControl cad, string id)
        {
            _cad = cad;
            _id = id;
            _cad.KeyDown += new KeyEventHandler(_cad_KeyDown);
        }

        public void Init()
        {
            _cad.ZoomDocumentArea();
            _cad.RenderAll(true);
        }

        public void Do()
        {
            // An empty id or an id with no matching figure leaves the view unchanged.
            if (string.IsNullOrEmpty(_id)) return;

            IFigure fig = _cad.FigureContainer.FindFigure(_id);

            if (fig == null) return;

            var action = new ZoomToFiguresAction(_cad.View, new List<IFigure>() { fig }, 1.9);
            action.Run();
            _cad.RenderAll(true);
        }

        private void _cad_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape restores the same full-document view that Init sets up; other keys are
            // ignored.
            if (Keys.Escape == e.KeyCode)
            {
                _cad.ZoomDocumentArea();
                _cad.RenderAll(true);
            }
        }

        private void ChangeColorToLime(IFigure fig)
        {
            var cFig = fig as CompoundFigure;

            if (cFig == null) return;

            foreach (var figure in cFig.Figures)
            {
                figure.StrokeColor = Color.Lime;
            }
        }

        private void ChageColorToWhite(IFigure fig)
        {
            var cFig = fig as CompoundFigure;

            if (cFig == null) return;

            bool exist = cFig.Figures.Exists(f => f.StrokeColor == Color.Lime);

            if (!exist) return;

            foreach (var figure in cFig.Figures)
            {
                if (figure.StrokeColor == Color.Lime) figure.StrokeColor = Color.White;
            }
        }
    }
}
