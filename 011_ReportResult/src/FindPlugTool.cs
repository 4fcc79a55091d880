/*
 * Zooms a CAD control onto one figure found by its id, and lets Escape restore the whole-document
 * view. The constructor hooks the key handler, Init shows the full document, and Do zooms onto the
 * figure; the color helpers switch a compound figure's children between lime and white.
 */
using ZenbeNex;
using ZenbeNex.Action;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ReportResult
{
    public class FindPlugTool
    {
        private CadControl _cad;
        private string _id;
        public FindPlugTool(CadControl cad,string id)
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
            // A null or empty id, or one with no matching figure, leaves the view as it is.
            if (string.IsNullOrEmpty(_id)) return;
            var fig= _cad.FigureContainer.FindFigure(_id);
            if (fig == null) return;
            ZoomToFiguresAction zoom = new ZoomToFiguresAction(_cad.View,new List<IFigure>() { fig },1.9);
            zoom.Run();
            _cad.RenderAll(true);
        }



        //回复原状
        void _cad_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keys.Escape == e.KeyCode)
            {
                // Escape undoes any zoom from Do by showing the whole document again.
                _cad.ZoomDocumentArea();
                _cad.RenderAll(true);
            }
        }



        void ChangeColorToLime(IFigure fig)
        {
            
            CompoundFigure fig1 = fig as CompoundFigure;
            if (fig1 == null) return;
            foreach (IFigure item in fig1.Figures)
            {
                item.StrokeColor = Color.Lime;
            }
        }

        void ChageColorToWhite(IFigure fig)
        {
            CompoundFigure fig1 = fig as CompoundFigure;
            if (fig1 == null) return;
            // With no lime child there is nothing to undo, so the loop is skipped.
            bool find = fig1.Figures.Exists(f => f.StrokeColor == Color.Lime);
            if (!find) return;
            foreach (IFigure item in fig1.Figures)
            {
                // Only lime children turn white, and children of other colors keep theirs.
                if (item.StrokeColor == Color.Lime)
                   item.StrokeColor = Color.White;
            }
        }
    }
}
