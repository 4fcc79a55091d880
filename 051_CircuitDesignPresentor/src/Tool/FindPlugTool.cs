/*
 * Zooms a CAD control onto the figure with the given id. Init, or pressing Escape (the constructor
 * subscribes to KeyDown), zooms back out to the whole document area.
 */
using ZenbeNex;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Tool
{
    public class FindPlugTool
    {
        private CadControl _cad;
        private string _id;
        public FindPlugTool(CadControl cad, string id)
        {
            _cad = cad;
            _id = id;
            _cad.KeyDown += _cad_KeyDown;
        }

        public void Init()
        {
            _cad.ZoomDocumentArea();
            _cad.RenderAll(true);
        }

        public void Do()
        {
            if (string.IsNullOrEmpty(_id)) return;
            var item = _cad.FigureContainer.FindFigure(_id);
            if (item == null) return;

            // The figure is wrapped in a one-item list for ZoomToFiguresAction, with 1.9 passed as
            // given. An empty or unknown id does nothing.
            var zooming = new ZenbeNex.Action.ZoomToFiguresAction(_cad.View, new List<IFigure>() { item }, 1.9);
            zooming.Run();
            _cad.RenderAll(true);
        }

        private void _cad_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keys.Escape == e.KeyCode)
            {
                _cad.ZoomDocumentArea();
                _cad.RenderAll(true);
            }
        }

        /// <summary>
        /// Sets every child of a compound figure to lime. The reverse below turns only the lime
        /// children white.
        /// </summary>
        private void ChangeColorToLime(IFigure fig)
        {
            var c = fig as CompoundFigure;
            if (c == null) return;

            foreach(var f in c.Figures)
            {
                f.StrokeColor = Color.Lime;
            }
        }

        private void ChageColorToWhite(IFigure fig)
        {
            var c = fig as CompoundFigure;
            if (c == null) return;
            var lime = c.Figures.Exists(f => f.StrokeColor == Color.Lime);
            if (!lime) return;
            foreach(var f in c.Figures)
            {
                if(f.StrokeColor == Color.Lime) f.StrokeColor = Color.White;
            }
        }
    }
}
