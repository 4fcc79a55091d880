/*
 * Records a drag at three moments (initial, pivot start and current), each in integer screen
 * pixels and in double logical units, and exposes the movement derived from them per tick and in
 * total. Positions are set in pairs through the three Save methods or one axis at a time through
 * the setters. The derived movements have no setters and come in screen, logical, grid and
 * micro-grid forms. Grid and micro-grid spacing, micro-grid scale, MoveMode, EnforceFreeMove and
 * MicroGridMove are the settable inputs.
 */
using Lemonade.Mathmatics;
using System.Windows.Forms;
using System.Drawing;

namespace ZenbeNex.Controller
{
    public interface IFigureMoveOffset
    {
        MoveMode MoveMode
        {
            get;
            set;
        }

        /// <summary>
        /// Each Save method takes a screen pair and a logical pair in the same call, so one
        /// moment's coordinates in both systems arrive together. The Start pair is the one the
        /// signature ties to the pivot.
        /// </summary>
        void SaveInitPositions(int screenX,      int screenY,
                               double logicalX,  double logicalY);
        void SavePivotStartPositions(int screenX,  int screenY,
                                     double logicalX, double logicalY);
        void SaveCurrentPositions(int screenX,  int screenY,
                                  double logicalX, double logicalY);

        /// <summary>
        /// Both update calls take no arguments and are separate, so the caller chooses when
        /// per-tick and total values are refreshed after saving positions.
        /// </summary>
        void UpdateOneTickMovements();

        void UpdateTotalMovements();

        bool IsValidMove();

        int InitialScreenPointX
        {
            get;
            set;
        }

        int InitialScreenPointY
        {
            get;
            set;
        }

        int StartScreenPointX
        {
            get;
            set;
        }

        int StartScreenPointY
        {
            get;
            set;
        }

        int CurrentScreenPointX
        {
            get;
            set;
        }

        int CurrentScreenPointY
        {
            get;
            set;
        }

        double InitialLogicalPointX
        {
            get;
            set;
        }

        double InitialLogicalPointY
        {
            get;
            set;
        }

        double StartLogicalPointX
        {
            get;
            set;
        }

        double StartLogicalPointY
        {
            get;
            set;
        }

        double CurrentLogicalPointX
        {
            get;
            set;
        }

        double CurrentLogicalPointY
        {
            get;
            set;
        }

        int OneTickScreenMovementX
        {
            get;
        }

        int OneTickScreenMovementY
        {
            get;
        }

        double OneTickLogicalMovementX
        {
            get;
        }

        double OneTickLogicalMovementY
        {
            get;
        }

        double OneTickGridLogicalMovementX
        {
            get;
        }

        double OneTickGridLogicalMovementY
        {
            get;
        }

        Point OneTickScreenMovement
        {
            get;
        }

        Vector2D OneTickLogicalMovement
        {
            get;
        }

        Vector2D OneTickGridLogicalMovement
        {
            get;
        }

        Vector2D OneTickMicroGridLogicalMovement
        {
            get;
        }

        /// <summary>
        /// Totals exist only in logical, grid and micro-grid forms. Unlike the per-tick values,
        /// there is no screen-pixel total.
        /// </summary>
        Vector2D TotalLogicalMovement
        {
            get;
        }

        Vector2D TotalGridLogicalMovement
        {
            get;
        }

        Vector2D TotalMicroGridLogicalMovement
        {
            get;
        }

        double GridX
        {
            get;
            set;
        }

        double GridY
        {
            get;
            set;
        }

        double MicroGridX
        {
            get;
            set;
        }

        double MicroGridY
        {
            get;
            set;
        }

        bool EnforceFreeMove
        {
            get;
            set;
        }

        bool MicroGridMove
        {
            get;
            set;
        }

        int MicroGridScale
        {
            get;
            set;
        }
    }
}
