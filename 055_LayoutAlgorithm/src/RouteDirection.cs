/*
 * Route direction values that select calibration sort order and growth direction.
 */
namespace LayoutAlgorithm
{
  internal enum RouteDirection
  {
    EUS,
    EDS,
    WUS,
    WDS,
    NLS,
    NRS,
    SLS,
    SRS,
    None
  }
}
