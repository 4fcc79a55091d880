/*
 * Single-method contract for calibrating one CalibrateGroup of routes.
 */
using CircuitDesignPackage.Data;

namespace LayoutAlgorithm
{
  internal interface IRouteCalibrate
  {
    void Calibrate(CalibrateGroup cg);
  }
}
