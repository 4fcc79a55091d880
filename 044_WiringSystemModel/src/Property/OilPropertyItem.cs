namespace WiringSystem.Model.Property
{
    /// <summary>
    /// An oil property item.
    /// </summary>
    public class OilPropertyItem
    {
        // The part number.
        private string partNumber;

        // The contain ratio.
        private double containRatio;

        /// <summary>
        /// Initializes a new instance of the <see cref="OilPropertyItem" /> class.
        /// </summary>
        public OilPropertyItem()
            : this(string.Empty, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OilPropertyItem" /> class.
        /// </summary>
        /// <param name="partNumber">Part number.</param>
        /// <param name="containRatio">Contain ratio.</param>
        public OilPropertyItem(string partNumber, double containRatio)
        {
            // Values go through the setters unchanged, so a null part number or any ratio,
            // negative or above one, is stored as given.
            this.PartNumber = partNumber;
            this.ContainRatio = containRatio;
        }

        /// <summary>
        /// Gets or sets the part number.
        /// </summary>
        /// <value>The part number.</value>
        public string PartNumber
        {
            get
            {
                return this.partNumber;
            }

            // The default constructor sets an empty string, so an unset part number reads as
            // empty, not null.
            set
            {
                this.partNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the contain ratio.
        /// </summary>
        /// <value>The contain ratio.</value>
        public double ContainRatio
        {
            get
            {
                return this.containRatio;
            }

            set
            {
                this.containRatio = value;
            }
        }
    }
}
