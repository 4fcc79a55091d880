/*
 * Creates a standalone back-filled text figure whose fill matches the view surface colour. The
 * figure is measured through the view handler and can be restyled from a FontInfo. NewBackFillText
 * builds it at the origin with height 2.2 and fixes its bound boxes. It then passes the figure to
 * SetFontStyle, which measures it again and recentres it on its previous centre.
 */
using CircuitDesignPackage.Manager;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
// using Lemonade.Halcyon; (no file declares this namespace)
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Create.Text
{    
    public class GeneralTextCreator
    {
        protected CadControl _cadcon;
        
        public GeneralTextCreator(CadControl cadcon)
        {
            _cadcon         = cadcon;
        }
        public IFigure NewBackFillText(string name, FontInfo fi = null)
        {
            // Returns null when the name or the control is missing, because the text comes from
            // the name and the surface colour and view handler come from the control.
            if (string.IsNullOrEmpty(name) || _cadcon == null) return null;

            System.Drawing.Color    surfaceColor    = _cadcon.View.SurfaceColor;
            IViewHandler            vh              = _cadcon.View.ViewHandler;

            BackFillTextFigure text = new BackFillTextFigure(name, new PointD(0, 0), 2.2, surfaceColor);
            Rectangle2D boundary    = FigureItemUtil.GetTextBoundBox(text, vh);
            text.SetBoundBoxes(boundary);
            
            SetFontStyle(vh, text, fi);            

            return text;
        }
        private bool SetFontStyle(IViewHandler vh, IFigure text, FontInfo fi)
        {
            if (text == null) return false;
            // Without font info, the figure keeps its constructor style, and NewBackFillText
            // ignores the false result.
            if (fi == null) return false;
            
            // The original box is saved before restyling, because a new font or height changes the
            // measured box and the figure must be recentred.
            IRectangle2D orgBoundary        = text.FitBox;
            IText iText                     = text as IText;
            iText.FillColor = fi.Color;
            iText.SetFont(fi.FontFamily, fi.FontStyle);
            if (fi.ExistHeight) iText.Height = fi.Height;
            else iText.Height = 2.2;
            Rectangle2D uptBoundary         = FigureItemUtil.GetTextBoundBox(iText, vh);
            text.SetBoundBoxes(uptBoundary);

            //reposition
            IRectangle2D tmpNameBoundary    = text.FitBox;
            Vector2D moveVec                = new Vector2D();
            // For example, an old centre of (10, 5) and a new centre of (12, 6) give a move of
            // (-2, -1), which keeps the text anchored at its centre.
            moveVec.X = orgBoundary.CenterX - tmpNameBoundary.CenterX;
            moveVec.Y = orgBoundary.CenterY - tmpNameBoundary.CenterY;

            text.Move(moveVec);

            return true;
        }
    }
}
