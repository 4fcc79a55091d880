/*
 * A label anchor with X and Y offsets; the defaults are Top with zero offsets, the copy
 * constructor copies all three values, and FindSettings reads only BasicPosition.
 */
namespace CircuitDesignPackage.Setting
{
  public class NamePosition
  {
    public NamePosition()
    {
      BasicPosition = NamePositions.Top;
      OffsetX = 0.0;
      OffsetY = 0.0;
    }

    public NamePosition(NamePosition np)
    {
      BasicPosition = np.BasicPosition;
      OffsetX = np.OffsetX;
      OffsetY = np.OffsetY;
    }

    public NamePositions BasicPosition { get; set; }
    public double OffsetX { get; set; }
    public double OffsetY { get; set; }
  }
}
