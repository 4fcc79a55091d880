/*
 * Drawing-tool controller for a design that is also given a splice figure. The constructor runs
 * the base tool setup, which turns on draw mode and builds pens. It then creates a wire collision
 * checker over the same design and keeps the splice. MovingCheck runs that checker against a mouse
 * location and then tests its result for code 6005.
 */
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.FigureDecorator;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.GraphicsConfig;
using CircuitDesignPackage;
using CircuitDesignPackage.CircuitChild;
using CircuitDesignPackage.CircuitConnect;
using CircuitDesignPackage.CircuitElementFigure;
using CircuitDesignPackage.CircuitPin;
using CircuitDesignPackage.Constant;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignPresentor.Tool
{
    public class IndicatorConnectionTool : CreateHarnessTool, IController
    {
        #region init

        public IndicatorConnectionTool(ICircuitDesign design, IFigure splice)
            : base(design)
        {
            // The checker is built from the same design the base class holds, so its checks run
            // against the same presentor.
            _filter = new Collision.WireCollisionChecker(design);
            _splice = splice;
        }

        #endregion

        #region field
        Collision.WireCollisionChecker _filter;
        IFigure _splice;
        #endregion


        #region IController

        public void OnKeyDown(KeyEventArgs e)
        {
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void Redraw(Graphics graphics)
        {
        }

        public void Update()
        {
        }
        #endregion

        #region method
        private void MovingCheck(System.Drawing.Point mouseLocation)
        {
            // The true argument is passed through to the checker with the mouse location; what it
            // controls is decided inside WireCollisionChecker.
            _filter.Execute(mouseLocation, true);
            if (_filter.Success(6005))
            {
            }
        }
        #endregion
    }
}
