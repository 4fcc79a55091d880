namespace WiringSystem.Model.Parts
{
    /// <summary>
    /// Sets the model part specs of the Terminal.
    /// </summary>
    public class Terminal : Part
    {
        // Series Name/Code
        private string seriesCode;

        // Strip Length
        private double wireStripLength;

        // Min Wire Size
        private double minAllowWireInputDiameter;

        // Max Wire Size
        private double maxAllowWireInputDiameter;

        // No. of Wires
        private int allowNumberOfWires;

        /// <summary>
        /// Initializes a new instance of the <see cref="Terminal"/> class.
        /// </summary>
        public Terminal()
        {
            // Every field starts at zero or an empty series code, so a new terminal is a blank
            // record to be filled in, never a usable spec on its own.
            this.SeriesCode = "";
            this.WireStripLength = 0;
            this.MinAllowWireInputDiameter = 0;
            this.MaxAllowWireInputDiameter = 0;
            // Weight belongs to the base part, yet it is reset here too; keep this line if the
            // base constructor's default for it ever changes.
            this.Weight = 0;
            this.AllowNumberOfWires = 0;
        }

        /// <summary>
        /// Gets or sets the name of the series.
        /// </summary>
        public string SeriesCode
        {
            get
            {
                return this.seriesCode;
            }

            set
            {
                this.seriesCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the wire strip length.
        /// </summary>
        public double WireStripLength
        {
            get
            {
                return this.wireStripLength;
            }

            set
            {
                this.wireStripLength = value;
            }
        }

        /// <summary>
        /// Gets or sets the min allow wire input diameter.
        /// </summary>
        public double MinAllowWireInputDiameter
        {
            get
            {
                return this.minAllowWireInputDiameter;
            }

            set
            {
                this.minAllowWireInputDiameter = value;
            }
        }

        /// <summary>
        /// Gets or sets the max allow wire input diameter.
        /// </summary>
        public double MaxAllowWireInputDiameter
        {
            get
            {
                return this.maxAllowWireInputDiameter;
            }

            // No check ties this to the minimum, so nothing stops a maximum below the minimum;
            // callers must order the pair themselves.
            set
            {
                this.maxAllowWireInputDiameter = value;
            }
        }

        /// <summary>
        /// Gets or sets the allow number of wires.
        /// </summary>
        public int AllowNumberOfWires
        {
            get
            {
                return this.allowNumberOfWires;
            }

            // Any int is accepted, including zero and negatives; zero is what a fresh terminal
            // holds until it is set.
            set
            {
                this.allowNumberOfWires = value;
            }
        }
    }
}
