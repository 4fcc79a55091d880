/*
 * Builds and recolors the pens used to draw circuit figures. The project-based GetPen maps a pen
 * key to a project-specific resource id, fetches that pen from GraphicsFactory and applies the
 * style HarnessPenStylePool keeps for the project and key. The other two overloads create new
 * round-capped pens from a color. SetPenColors picks the color set for the project and user, then
 * overwrites the colors of nine keyed pens from it. The creator classes after the helper each
 * return a fresh PenStyle with a fixed color, width, and in some cases line caps and a dash style.
 */
using ZenbeNex;
using ZenbeNex.View;
using CircuitDesignPackage.Setting;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CircuitDesignPresentor.GraphicsConfig
{ 
    public static class GraphicsConfigHelper
    {
        /// <summary>
        /// Returns null when the factory has no pen for the resolved id; the style is looked up
        /// with the original key and project id, not the resolved id.
        /// </summary>
        public static Pen GetPen(ProjectSetting ps, string penResourceId)
        {
            var project = ps.Id;
            //get resource id by project id
            var penResId = GraphicsHelper.GetResourceId(project, penResourceId);
            //get pen by resource id
            var pen = GraphicsFactory.GetPen(penResId);
            if (pen == null)
                return null;

            //get pen style
            var penStyle = HarnessPenStylePool.GetPenStyle(project, penResourceId);
            //set pen stype for pen
            GraphicsPropertyUtil.SetPenStyle(pen, penStyle);

            return pen;
        }

        /// <summary>
        /// Alpha is forced to 255, so a half-transparent input color yields an opaque pen; each
        /// call creates a new Pen with round start and end caps.
        /// </summary>
        public static Pen GetPen(Color color, float width)
        {
            return new Pen(color)
            {
                Width = width,
                Color = Color.FromArgb(255, color),
                StartCap = LineCap.Round,
                EndCap = LineCap.Round,
            };
        }

        /// <summary>
        /// Same as the opaque overload but with the given alpha, which Color.FromArgb requires to
        /// lie between 0 and 255.
        /// </summary>
        public static Pen GetPen(int alpha, Color color, float width)
        {
            return new Pen(color)
            {
                Width = width,
                Color = Color.FromArgb(alpha, color),
                StartCap = LineCap.Round,
                EndCap = LineCap.Round,
            };
        }

        /// <summary>
        /// An empty or null key is replaced by the user's canvas color key for this project, and
        /// the color set entries are read as ARGB integers.
        /// </summary>
        public static void SetPenColors(ProjectSetting ps, string userColorKey = "")
        {
            if (string.IsNullOrEmpty(userColorKey))
                userColorKey = CircuitDesignPresentor.Network.NetObjGetter.GetUserCanvasColorKey(ps);

            var colorSet = FindSettings.ColorSet(ps, userColorKey);

            var bgColor = Color.FromArgb(colorSet.BackgroundColor);
            //DefaultPenStyleCreator
            var defPen = GetPen(ps, "CircuitDefalutPenID");
            // The default pen takes the complement of the background, so ordinary lines contrast
            // with the canvas whatever its color.
            defPen.Color = GraphicsHelper.GetComplementaryColor(bgColor);

            //SelectPenStyleCreator
            var selPen = GetPen(ps, "CircuitSelectPenID");
            // Selection and text-selection pens share SelectionColor, while the ghost, text-guide,
            // arrow, error and collision pens all take GhostColor; only the draw pen uses
            // ToolColor.
            selPen.Color = Color.FromArgb(colorSet.SelectionColor);

            //GhostPenStyleCreator
            var gostPen = GetPen(ps, "CircuitGhostPenID");
            gostPen.Color = Color.FromArgb(colorSet.GhostColor);

            //TextSelectPenStyleCreator
            var textSelPen = GetPen(ps, "CircuitTextSelectPenID");
            textSelPen.Color = Color.FromArgb(colorSet.SelectionColor);

            //TextGuidePenStyleCreator
            var textGuidePen = GetPen(ps, "CircuitTextGuidePenID");
            textGuidePen.Color = Color.FromArgb(colorSet.GhostColor);

            //DrawPenStyleCreator
            var drawPen = GetPen(ps, "CircuitDrawPenID");
            drawPen.Color = Color.FromArgb(colorSet.ToolColor);

            //ArrowPenStyleCreator
            var scmArrowPen = GetPen(ps, "CircuitArrowPenID");
            scmArrowPen.Color = Color.FromArgb(colorSet.GhostColor);

            //ErrorPenStyleCreator
            var errPen = GetPen(ps, "CircuitErrorPenID");
            errPen.Color = Color.FromArgb(colorSet.GhostColor);

            //CollisionPenStyleCreator
            var collisionPen = GetPen(ps, "CircuitCollisionPenID");
            collisionPen.Color = Color.FromArgb(colorSet.GhostColor);
        }
    }

    //Style area
    #region HarnessPenStyleCreator
    public class DrawPenStyleCreator : IPenStyleCreator
    {
        public PenStyle Make()
        {
            return new PenStyle()
            {
                Color = Color.FromArgb(255, Color.Yellow),
                Width = 1.5f
            };
        }
    }

    public class SelectPenStyleCreator : IPenStyleCreator
    {
        public PenStyle Make()
        {
            return new PenStyle()
            {
                Color = Color.FromArgb(255, Color.Orange),
                Width = 3
            };
        }
    }

    public class GhostPenStyleCreator : IPenStyleCreator
    {
        public PenStyle Make()
        {
            return new PenStyle()
            {
                Color = GraphicsStyle.GhostFigurePenColor,
                Width = 1.2f
            };
        }
    }

    public class TextSelectPenStyleCreator : IPenStyleCreator
    {
        public PenStyle Make()
        {
            return new PenStyle()
            {
                Color = GraphicsStyle.TextSelectionColor,
                Width = 1.5f
            };
        }
    }

    public class TextGuidePenStyleCreator : IPenStyleCreator
    {
        public PenStyle Make()
        {
            return new PenStyle()
            {
                Color = GraphicsStyle.TextGuideLineColor,
                Width = 1.5f,
                StartLineCap = LineCap.RoundAnchor,
                EndLineCap = LineCap.ArrowAnchor,
                DashStyle = DashStyle.Dash
            };
        }
    }

    public class ErrorPenStyleCreator : IPenStyleCreator
    {
        public PenStyle Make()
        {
            return new PenStyle()
            {
                Color = Color.FromArgb(255, Color.Red),
                Width = 1.5f,
                StartLineCap = LineCap.Round,
                EndLineCap = LineCap.Round
            };
        }
    }

    public class CollisionPenStyleCreator : IPenStyleCreator
    {
        public PenStyle Make()
        {
            return new PenStyle()
            {
                Color = Color.FromArgb(255, Color.OrangeRed),
                Width = 2f,
                StartLineCap = LineCap.Round,
                EndLineCap = LineCap.Round
            };
        }
    }

    public class BlockPenStyleCreator : IPenStyleCreator
    { 
        public PenStyle Make()
        {

            return new PenStyle()
            {
                Color = Color.FromArgb(80, Color.SpringGreen)
                , Width = 3f
                , StartLineCap = LineCap.Round
                , EndLineCap = LineCap.Round
            };
        }
    }

    public class ArrowPenStyleCreator : IPenStyleCreator
    {
        public PenStyle Make()
        {
            return new PenStyle()
            {
                Color = Color.FromArgb(100, Color.White)
                , Width = 5f
                , StartLineCap = LineCap.Round
                , EndLineCap = LineCap.Round
            };
        }
    }

    public class DashPenStyleCreator : IPenStyleCreator
    {
        public PenStyle Make()
        {
            return new PenStyle()
            {
                Color = Color.FromArgb(255, Color.Yellow),
                Width = 1.5f,
                DashStyle = DashStyle.Dash,
                StartLineCap = LineCap.Round,
                EndLineCap = LineCap.Round
            };
        }
    }

    public class DefaultPenStyleCreator : IPenStyleCreator
    {
        public PenStyle Make()
        {
            return new PenStyle()
            {
                Color = GraphicsStyle.GhostFigurePenColor,
                Width = 1.5f,
            };
        }
    }
    #endregion
}
