/*
 * Plain data holders for placing plugs in a report. PlugCollection bundles a plug's size, its
 * border size and its PlugInfo; PlugPlacementInfo pairs border positions with a PlugInfo;
 * BorderInfo wraps a Location. They hold no logic, and their constructors assign arguments without
 * checks.
 */
using Lemonade.Mathmatics;

namespace CircuitDesignPackage.Report
{
    public class PlugCollection
    {
        private double plugWidth;
        private double plugHeight;
        private double border_width;
        private double border_height;
        private PlugInfo pi;

        public double PlugWidth
        {
            get { return plugWidth; }
            set { plugWidth = value; }
        }
        public double PlugHeight
        {
            get { return plugHeight; }
            set { plugHeight = value; }
        }
        public double BorderWidth
        {
            get { return border_width; }
            set { border_width = value; }
        }
        public double BorderHeight
        {
            get { return border_height; }
            set { border_height = value; }
        }
        public PlugInfo Pi
        {
            get { return pi; }
            set { pi = value; }
        }

        /// <summary>
        /// Assigns through the properties. The width and height pairs are kept separately for the
        /// plug and its border, and no relation between them is enforced.
        /// </summary>
        public PlugCollection(double plugW, double plugH, double bw, double bh, PlugInfo pi)
        {
            PlugWidth = plugW;
            PlugHeight = plugH;
            BorderWidth = bw;
            BorderHeight = bh;
            Pi = pi;
        }
    }
    public class PlugPlacementInfo
    {
        private BorderInfo bi;
        /// <summary>
        /// Second border position; only the three-argument constructor sets it, so the other two
        /// constructors leave it at its default.
        /// </summary>
        private BorderInfo overBi;
        private PlugInfo pi;

        public BorderInfo Bi
        {
            get { return bi; }
            set { bi = value; }
        }
        public BorderInfo OverBi
        {
            get { return overBi; }
            set { overBi = value; }
        }
        public PlugInfo Pi
        {
            get { return pi; }
            set { pi = value; }
        }

        /// <summary>
        /// Creates a fresh BorderInfo and PlugInfo so that Bi and Pi start filled in, while OverBi
        /// is left unset.
        /// </summary>
        public PlugPlacementInfo()
        {
            Bi = new BorderInfo();
            Pi = new PlugInfo();
        }

        public PlugPlacementInfo(BorderInfo bi, PlugInfo pi)
        {
            Bi = bi;
            Pi = pi;
        }

        public PlugPlacementInfo(BorderInfo bi, BorderInfo overBi, PlugInfo pi)
        {
            Bi = bi;
            OverBi = overBi;
            Pi = pi;
        }
    }

    public class BorderInfo
    {
        private Location bol;

        public Location BorderLoc
        {
            get { return bol; }
            set { bol = value; }
        }

        /// <summary>
        /// Starts with a new Location rather than leaving the field at its default, so BorderLoc
        /// has a value to read from the start.
        /// </summary>
        public BorderInfo()
        {
            BorderLoc = new Location();
        }

        public BorderInfo(Location loc)
        {
            BorderLoc = loc;
        }
    }
}
