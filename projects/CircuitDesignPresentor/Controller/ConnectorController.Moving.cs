// Written from its callers (051 Controller/ConnectorController.cs) because no file of the tree held
// these members: the 051 copy of BaseCircuitController declares wireGhostFigure, but the copy that
// builds (010) does not, and no copy declares SetLocationOfFigureWhileMoving. The point conversion
// is the one the 010 ConnectorController and the DeviceController make at the start of OnMouseMove.
using System.Collections.Generic;
using System.Windows.Forms;
using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Util;

namespace CircuitDesignPresentor.Controller
{
    public partial class ConnectorController
    {
        /// <summary>
        /// Wires previewed between the pins of the dragged connector and the connector it touches.
        /// </summary>
        protected List<IFigure> wireGhostFigure;

        /// <summary>
        /// Converts the mouse location into CAD coordinates on the sheet grid.
        /// </summary>
        protected void SetLocationOfFigureWhileMoving(MouseEventArgs e, ref PointD point)
        {
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref point,
                _design.Sheet.GridStepX, _design.Sheet.GridStepY);
        }
    }
}
