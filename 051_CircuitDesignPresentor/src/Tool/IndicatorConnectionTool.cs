/*
 * A tool built on CreateHarnessTool that, at construction, creates a wire collision checker for
 * the given design and stores the splice figure passed in.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using CircuitDesignPackage.Document;
using ZenbeNex;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPackage;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignPresentor.Tool
{
    public class IndicatorConnectionTool : CreateHarnessTool, ZenbeNex.Controller.IController
    {
        #region PRIVATE MEMBER VARIABLES
        /// <summary>
        /// Built from the same design that the base class receives, so collision checks run against
        /// that design's wires.
        /// </summary>
        WireCollisionChecker _filter;
        IFigure _splice;
        #endregion PRIVATE MEMBER VARIABLES

        #region CONSTRUCTOR
        public IndicatorConnectionTool(ICircuitDesign design, IFigure splice)
            : base(design)
        {
            _filter = new WireCollisionChecker(design);
            _splice = splice;
        }
        #endregion CONSTRUCTOR

        #region IMPLEMENTS IController INTERFACE
        public void OnKeyDown(KeyEventArgs e) { }
        public void OnMouseDoubleDown(MouseEventArgs e) { }

        public void OnMouseDown(MouseEventArgs e)
        {
        }
        public void OnMouseMove(MouseEventArgs e)
        {
        }
        public void OnMouseUp(MouseEventArgs e) { }
        public void Redraw(System.Drawing.Graphics graphics) { }
        public void Update() { }
        #endregion IMPLEMENTS IController INTERFACE

        #region UTILITIES
        /// <summary>
        /// Runs the collision checker at the given mouse point with its flag argument set to true,
        /// then asks it for the success of the result code shown before acting.
        /// </summary>
        private void MovingCheck(System.Drawing.Point mouseLocation)
        {
            _filter.Execute(mouseLocation, true);
            if (_filter.Success(6005))
            {
            }
        }
        #endregion UTILITIES
    }
}
