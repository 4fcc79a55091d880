/*
 * Contract for tracking one drag in both screen pixels and logical coordinates. Positions are
 * saved at three levels (initial, start and current), each as a screen pair and a logical pair.
 * The one-tick properties give a single step of movement and the total properties the whole
 * movement, each also in grid-step and micro-grid forms. UpdateOneTickMovements and
 * UpdateTotalMovements are the calls that work out those values from the saved positions.
 */
using System.Drawing;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;




namespace ZenbeNex.Controller
{
    public interface IFigureMoveOffset
    {
        /// <summary>
        /// Chooses between Free and GridStep movement, the two values of the MoveMode enum.
        /// </summary>
        MoveMode MoveMode { get; set; }

        ///
        /// <summary>
        /// For mouse down
        /// </summary>
        /// <param name="screenX"></param>
        /// <param name="screenY"></param>
        /// <param name="logicalX"></param>
        /// <param name="logicalY"></param>
        /// 
        void SaveInitPositions(int screenX, int screenY, double logicalX, double logicalY);

        void SavePivotStartPositions(int screenX, int screenY, double logicalX, double logicalY);

        void SaveCurrentPositions(int screenX, int screenY, double logicalX, double logicalY);

        void UpdateOneTickMovements();

        void UpdateTotalMovements();

        bool IsValidMove();





        int InitialScreenPointX { get; set; }

        int InitialScreenPointY { get; set; }

        int StartScreenPointX { get; set; }

        int StartScreenPointY { get; set; }

        int CurrentScreenPointX { get; set; }

        int CurrentScreenPointY { get; set; }

        double InitialLogicalPointX { get; set; }

        double InitialLogicalPointY { get; set; }

        double StartLogicalPointX { get; set; }

        double StartLogicalPointY { get; set; }

        double CurrentLogicalPointX { get; set; }

        double CurrentLogicalPointY { get; set; }




        int OneTickScreenMovementX { get; }

        int OneTickScreenMovementY { get; }


        double OneTickLogicalMovementX { get; }

        double OneTickLogicalMovementY { get; }



        /// <summary>
        /// Grid-step forms of the movement; GridX and GridY below hold the step sizes they use.
        /// </summary>
        double OneTickGridLogicalMovementX { get; }

        double OneTickGridLogicalMovementY { get; }


        Point OneTickScreenMovement { get; }

        Vector2D OneTickLogicalMovement { get; }



        Vector2D OneTickGridLogicalMovement { get; }


        Vector2D OneTickMicroGridLogicalMovement { get; }


        Vector2D TotalLogicalMovement { get; }



        Vector2D TotalGridLogicalMovement { get; }


        Vector2D TotalMicroGridLogicalMovement { get; }



        double GridX { get; set; }

        double GridY { get; set; }

        /// <summary>
        /// Micro-grid step sizes, which sit alongside MicroGridMove and the integer MicroGridScale.
        /// </summary>
        double MicroGridX { get; set; }

        double MicroGridY { get; set; }

        bool EnforceFreeMove { get; set; }

        bool MicroGridMove { get; set; }

        int MicroGridScale { get; set; }
    }
}
