/*
 * Creates standalone back-filled text figures for a CAD control, sized through its view handler.
 * NewBackFillText returns null for an empty name or a missing control. Otherwise it builds the
 * text at the origin with height 2.2 and the view's surface colour. When font info is given,
 * SetFontStyle restyles the text and moves it so its centre stays where the unstyled text's centre
 * was.
 */
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Manager;
using ZenbeNex.View;

namespace CircuitDesignPresentor.Create.Text
{
    public class GeneralTextCreator
    {
        protected CadControl _cadcon;

        public GeneralTextCreator(CadControl cadcon)
        {
            _cadcon = cadcon;
        }

        public IFigure NewBackFillText(string name, FontInfo fi = null)
        {
            if (string.IsNullOrEmpty(name) || _cadcon == null) return null;

            var color = _cadcon.View.SurfaceColor;
            IViewHandler vh = _cadcon.View.ViewHandler;
            BackFillTextFigure f = new BackFillTextFigure(name, new PointD(0, 0), 2.2, color);
            Rectangle2D bnd = FigureItemUtil.GetTextBoundBox(f, vh);
            f.SetBoundBoxes(bnd);

            SetFontStyle(vh, f, fi);

            return f;
        }

        private bool SetFontStyle(IViewHandler vh, IFigure text, FontInfo fi)
        {
            if (text == null) return false;
            if (fi == null) return false;

            // The old box is captured before restyling so the text can be recentred. For example,
            // an old centre of (1,0.5) and a new one of (1.5,0.8) give a move of (-0.5,-0.3).
            IRectangle2D textRect = text.FitBox;
            IText t = text as IText;
            t.FillColor = fi.Color;
            t.SetFont(fi.FontFamily, fi.FontStyle);
            // Without an explicit height, the text falls back to 2.2, the same default that
            // NewBackFillText uses.
            if (fi.ExistHeight) t.Height = fi.Height;
            else t.Height = 2.2;

            Rectangle2D textBnd = FigureItemUtil.GetTextBoundBox(t, vh);
            text.SetBoundBoxes(textBnd);

            IRectangle2D compareRect = text.FitBox;
            Vector2D moveVector = new Vector2D();
            moveVector.X = textRect.CenterX - compareRect.CenterX;
            moveVector.Y = textRect.CenterY - compareRect.CenterY;
            text.Move(moveVector);

            return true;
        }
    }
}
