/*
 * Builds and colors the circuit drawing pens. GetPen either fetches a pen registered under a
 * project-specific key and applies the project's pen style, or makes a new round-capped pen from a
 * color and width. SetPenColors reads a project's color set and recolors the named circuit pens:
 * the default pen contrasts with the background, selection pens use the selection color, the draw
 * pen uses the tool color, and the rest use the ghost color. Each IPenStyleCreator returns a fresh
 * PenStyle with fixed or GraphicsStyle-supplied color, width, caps and dash.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using CircuitDesignPackage;
using ZenbeNex;
using ZenbeNex.View;
using CircuitDesignPresentor.Network;
using AccessConfigService;
using Setting = CircuitDesignPackage.Setting;

namespace CircuitDesignPresentor.GraphicsConfig
{
    public static class GraphicsConfigHelper
    {
        /// <summary>
        /// Combines the project Id and resource id into a factory key; returns null when no pen is
        /// registered, otherwise that pen after SetPenStyle applies the style HarnessPenStylePool
        /// holds for the same project and id.
        /// </summary>
        public static Pen GetPen(Setting.ProjectSetting ps, string penResourceId)
        {
            String key = GraphicsHelper.GetResourceId(ps.Id, penResourceId);
            Pen pen = GraphicsFactory.GetPen(key);
            if (pen == null) return null;

            PenStyle penStyle = HarnessPenStylePool.GetPenStyle(ps.Id, penResourceId);
            GraphicsPropertyUtil.SetPenStyle(pen, penStyle);
            return pen;
        }

        /// <summary>
        /// Returns a new pen on each call, which the caller owns and should dispose. A color with
        /// alpha 80 comes out with alpha 255.
        /// </summary>
        public static Pen GetPen(Color color, float width)
        {
            Pen og = new Pen(color);
            og.Width = width;
            og.Color = Color.FromArgb(255, color);// 不透明
            og.StartCap = LineCap.Round;
            og.EndCap = LineCap.Round;
            return og;
        }

        /// <summary>
        /// Like the overload above but uses the given alpha, which Color.FromArgb requires to be 0
        /// to 255; alpha 128 with opaque red gives half-transparent red.
        /// </summary>
        public static Pen GetPen(int alpha, Color color, float width)
        {
            Pen og = new Pen(color);
            og.Width = width;
            og.Color = Color.FromArgb(alpha, color);
            og.StartCap = LineCap.Round;
            og.EndCap = LineCap.Round;
            return og;
        }

        /// <summary>
        /// An empty or omitted key falls back to the canvas color key stored for the current user.
        /// Each listed pen must exist for the project, because a null from GetPen is used without a
        /// check. The pens are only recolored and not kept here, so the change shows wherever
        /// GraphicsFactory hands out these same Pen objects.
        /// </summary>
        public static void SetPenColors(Setting.ProjectSetting ps, string userColorKey = "")
        {
            if(String.IsNullOrEmpty(userColorKey))
                userColorKey = NetObjGetter.GetUserCanvasColorKey(ps, AccessConfigService.AccessConfiguration.User);

            Setting.ColorSet set = Setting.FindSettings.ColorSet(ps, userColorKey);
            Color backgroundColor = Color.FromArgb(set.BackgroundColor);

            // The default pen takes the complementary color of the background so circuits stay
            // visible on any canvas color.
            Pen defaultPen = GraphicsConfigHelper.GetPen(ps, "CircuitDefalutPenID");
            defaultPen.Color = GraphicsHelper.GetComplementaryColor(backgroundColor);

            Pen selectPen = GraphicsConfigHelper.GetPen(ps, "CircuitSelectPenID");
            selectPen.Color = Color.FromArgb(set.SelectionColor);

            Pen ghostPen = GraphicsConfigHelper.GetPen(ps, "CircuitGhostPenID");
            ghostPen.Color = Color.FromArgb(set.GhostColor);

            Pen textSelectPen = GraphicsConfigHelper.GetPen(ps, "CircuitTextSelectPenID");
            textSelectPen.Color = Color.FromArgb(set.SelectionColor);

            Pen textGuidePen = GraphicsConfigHelper.GetPen(ps, "CircuitTextGuidePenID");
            textGuidePen.Color = Color.FromArgb(set.GhostColor);

            Pen drawPen = GraphicsConfigHelper.GetPen(ps, "CircuitDrawPenID");
            drawPen.Color = Color.FromArgb(set.ToolColor);

            // Arrow, error and collision pens share the ghost color with the ghost and text guide
            // pens.
            Pen arrowPen = GraphicsConfigHelper.GetPen(ps, "CircuitArrowPenID");
            arrowPen.Color = Color.FromArgb(set.GhostColor);

            Pen errorPen = GraphicsConfigHelper.GetPen(ps, "CircuitErrorPenID");
            errorPen.Color = Color.FromArgb(set.GhostColor);

            Pen collisionPen = GraphicsConfigHelper.GetPen(ps, "CircuitCollisionPenID");
            collisionPen.Color = Color.FromArgb(set.GhostColor);
        }
    }

    /// <summary>
    /// Opaque yellow at width 1.5; caps and dash stay at PenStyle's defaults.
    /// </summary>
    public class DrawPenStyleCreator : IPenStyleCreator
    {
        #region IPenStyleCreator Members

        public PenStyle Make()
        {
            PenStyle defaultPen = new PenStyle();
            defaultPen.Color = Color.FromArgb(255, Color.Yellow);
            defaultPen.Width = 1.5f;
            return defaultPen;
        }

        #endregion
    }

    /// <summary>
    /// Opaque orange at width 3, twice the 1.5 used by most creators here.
    /// </summary>
    public class SelectPenStyleCreator : IPenStyleCreator
    {
        #region IPenStyleCreator Members

        public PenStyle Make()
        {
            PenStyle selectPen = new PenStyle();
            selectPen.Color = Color.FromArgb(255, Color.Orange);
            selectPen.Width = 3.0f;
            return selectPen;
        }

        #endregion
    }

    /// <summary>
    /// Color from GraphicsStyle at width 1.2; DefaultPenStyleCreator uses the same color at 1.5.
    /// </summary>
    public class GhostPenStyleCreator : IPenStyleCreator
    {
        #region IPenStyleCreator Members

        public PenStyle Make()
        {
            PenStyle penStyle = new PenStyle();
            penStyle.Color = GraphicsStyle.GhostFigurePenColor;
            penStyle.Width = 1.2f;
            return penStyle;
        }

        #endregion
    }

    /// <summary>
    /// Text selection color from GraphicsStyle at width 1.5.
    /// </summary>
    public class TextSelectPenStyleCreator : IPenStyleCreator
    {
        #region IPenStyleCreator Members

        public PenStyle Make()
        {
            PenStyle selectPen = new PenStyle();
            selectPen.Color = GraphicsStyle.TextSelectionColor;
            selectPen.Width = 1.5f;
            return selectPen;
        }

        #endregion
    }

    /// <summary>
    /// Dashed guide line with a round anchor at its start and an arrow anchor at its end.
    /// </summary>
    public class TextGuidePenStyleCreator : IPenStyleCreator
    {
        #region IPenStyleCreator Members

        public PenStyle Make()
        {
            PenStyle penStyle = new PenStyle();
            penStyle.Color = GraphicsStyle.TextGuideLineColor;
            penStyle.Width = 1.5f;
            penStyle.StartLineCap = LineCap.RoundAnchor;
            penStyle.EndLineCap = LineCap.ArrowAnchor;
            penStyle.DashStyle = DashStyle.Dash;
            return penStyle;
        }

        #endregion
    }

    /// <summary>
    /// Opaque red at width 1.5 with round caps.
    /// </summary>
    public class ErrorPenStyleCreator : IPenStyleCreator
    {
        #region IPenStyleCreator Members

        public PenStyle Make()
        {
            PenStyle penStyle = new PenStyle();
            penStyle.Color = Color.FromArgb(255, Color.Red);
            penStyle.Width = 1.5f;
            penStyle.StartLineCap = LineCap.Round;
            penStyle.EndLineCap = LineCap.Round;
            return penStyle;
        }

        #endregion
    }

    /// <summary>
    /// Opaque orange-red at width 2 with round caps.
    /// </summary>
    public class CollisionPenStyleCreator : IPenStyleCreator
    {
        #region IPenStyleCreator Members

        public PenStyle Make()
        {
            PenStyle penStyle = new PenStyle();
            penStyle.Color = Color.FromArgb(255, Color.OrangeRed);
            penStyle.Width = 2.0f;
            penStyle.StartLineCap = LineCap.Round;
            penStyle.EndLineCap = LineCap.Round;
            return penStyle;
        }

        #endregion
    }

    /// <summary>
    /// Alpha 80 of 255 makes this SpringGreen line translucent, so figures under the 3-wide stroke
    /// stay visible.
    /// </summary>
    public class BlockPenStyleCreator : IPenStyleCreator
    {
        #region IPenStyleCreator Members

        public PenStyle Make()
        {
            PenStyle penStyle = new PenStyle();
            penStyle.Color = Color.FromArgb(80, Color.SpringGreen);
            penStyle.Width = 3.0f;
            penStyle.StartLineCap = LineCap.Round;
            penStyle.EndLineCap = LineCap.Round;
            return penStyle;
        }

        #endregion
    }

    /// <summary>
    /// White at alpha 100 and width 5, the widest style here, with round caps.
    /// </summary>
    public class ArrowPenStyleCreator : IPenStyleCreator
    {
        #region IPenStyleCreator Members

        public PenStyle Make()
        {
            PenStyle penStyle = new PenStyle();
            penStyle.Color = Color.FromArgb (100, Color.White);
            penStyle.Width = 5.0f;
            penStyle.StartLineCap = LineCap.Round;
            penStyle.EndLineCap = LineCap.Round;
            return penStyle;
        }

        #endregion
    }

    /// <summary>
    /// The yellow 1.5-wide style of DrawPenStyleCreator with dashes and round caps added.
    /// </summary>
    public class DashPenStyleCreator : IPenStyleCreator
    {
        #region IPenStyleCreator Members

        public PenStyle Make()
        {
            PenStyle defaultPen = new PenStyle();
            defaultPen.Color = Color.FromArgb(255, Color.Yellow);
            defaultPen.Width = 1.5f;
            defaultPen.DashStyle = DashStyle.Dash;
            defaultPen.StartLineCap = LineCap.Round;
            defaultPen.EndLineCap = LineCap.Round;
            return defaultPen;
        }

        #endregion
    }

    /// <summary>
    /// Same color as GhostPenStyleCreator but at width 1.5 instead of 1.2.
    /// </summary>
    public class DefaultPenStyleCreator : IPenStyleCreator
    {
        #region IPenStyleCreator Members

        public PenStyle Make()
        {
            PenStyle penStyle = new PenStyle();
            penStyle.Color = GraphicsStyle.GhostFigurePenColor;
            penStyle.Width = 1.5f;
            return penStyle;
        }

        #endregion
    }
}
