/*
 * Builds display figures with fixed styling: silver pins, sky-blue filled splices, and line
 * segments styled by the caller, and derives a stroke color and thickness for a conductor category
 * that match the parameters Segment takes.
 */
using System.Drawing;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace Migration.Logic.IO
{
    public class CHS_FigureGetter
    {
        /// <summary>
        /// Both Pin overloads build the same silver PixelCircleFigure with a third argument of 5
        /// and differ only in the point type they accept.
        /// </summary>
        public static IFigure Pin(Vector2D centerPoint)
        {
            PixelCircleFigure figure = new PixelCircleFigure(centerPoint.X, centerPoint.Y, 5);
            figure.StrokeColor = Color.Silver;

            return figure;
        }

        public static IFigure Pin(PointD centerPoint)
        {
            PixelCircleFigure figure = new PixelCircleFigure(centerPoint.X, centerPoint.Y, 5);
            figure.StrokeColor = Color.Silver;

            return figure;
        }

        public static IFigure Splice(Circle circle)
        {
            FillCircleFigure figure = new FillCircleFigure(circle, Color.SkyBlue);
            return figure;
        }

        public static IFigure Segment(LineSegment line, Color strokeColor, float strokeThickness)
        {
            SegmentFigure figure = new SegmentFigure(line);
            figure.StrokeColor = strokeColor;
            figure.StrokeThickness = strokeThickness;

            return figure;
        }

        /// <summary>
        /// Both ref values are always overwritten, so whatever the caller passes in is ignored.
        /// </summary>
        public static void GetConductorPenProperty(CHS_ConductorCategory conductorCatg,
                                                   ref Color strokeColor,
                                                   ref float strokeThickness)
        {
            // Any category other than Shield or Net keeps yellow at 2.
            strokeColor = Color.Yellow;
            strokeThickness = 2f;

            if (conductorCatg == CHS_ConductorCategory.Shield)
            {
                // Shield changes only the color, so its thickness stays 2.
                strokeColor = Color.ForestGreen;
            }
            else if (conductorCatg == CHS_ConductorCategory.Net)
            {
                strokeThickness = 1f;
                strokeColor = Color.LightGreen;
            }           
        }

    }
}
