/*
 * Stores a grid cell's row and column indices together with its Rectangle2D boundary, all publicly
 * settable.
 */
using ZenbeNex.Kernel;

namespace ZenbeNex.Controller
{
   public class Cell
    {
        public  int RowIdx;
        public  int ColIdx;
       

        public Cell(int rowIdx,int colIdx,Rectangle2D boundary)
        {
            RowIdx = rowIdx;
            ColIdx = colIdx;
            Boundary = boundary;
        }

        /// <summary>
        /// Leaves both indices zero and the boundary at its type's default until they are assigned.
        /// </summary>
        public Cell()
        {
    
        }

  

        Rectangle2D mu;
        public Rectangle2D Boundary
        {
            get { return mu; }
            set { mu = value; }
        }




    }
}
