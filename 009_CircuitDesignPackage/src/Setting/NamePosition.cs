// using CircuitDesignPackage.Action.Bound; (no file declares this namespace)

namespace CircuitDesignPackage.Setting
{
    public class NamePosition
    {
        /// <summary>
        /// Default places the name at Top with zero offsets.
        /// </summary>
        public NamePosition() //Default
        {
            BasicPosition = NamePositions.Top;
            OffsetX = 0;
            OffsetY = 0;
        }
        /// <summary>
        /// Copies all three values, so later changes to one instance do not affect the other; np
        /// must not be null.
        /// </summary>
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
