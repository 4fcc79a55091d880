namespace WiringSystem.Model.Parts
{
    using WiringSystem.Model.Foundation;

    /// <summary>
    /// Stores the model part specs of the CavityTerminal.
    /// </summary>
    internal class CavityTerminal : Part
    {
        private int wireStrip;

        private ValueRange crossSection;

        private int allowedNumberOfWires;

        private string platingMaterial;

        /// <summary>
        /// Initializes a new instance of the <see cref="CavityTerminal"/> class.
        /// </summary>
        public CavityTerminal()
            : base()
        {
            this.WireStrip = 0;
            // The range is created here so CrossSection is never null on a new instance, although
            // the setter still accepts null afterwards.
            this.CrossSection = new ValueRange();
            this.AllowedNumberOfWires = 0;
            // Plating is left null rather than empty, unlike the terminal series code, so readers
            // must allow for null until it is assigned.
            this.PlatingMaterial = null;
        }

        /// <summary>
        /// Gets or sets the CavityTerminal wire strip.
        /// </summary>
        public int WireStrip
        {
            get
            {
                return this.wireStrip;
            }

            // The strip here is a whole number, while the terminal strip length is a double;
            // converting between them drops any fraction.
            set 
            { 
                this.wireStrip = value; 
            }
        }

        /// <summary>
        /// Gets or sets cross section
        /// </summary>
        public ValueRange CrossSection
        {
            get
            {
                return this.crossSection;
            }

            set
            {
                this.crossSection = value;
            }
        }

        /// <summary>
        /// Gets or sets allowed number of wires.
        /// </summary>
        public int AllowedNumberOfWires
        {
            get 
            { 
                return this.allowedNumberOfWires; 
            }

            set 
            { 
                this.allowedNumberOfWires = value; 
            }
        }

        /// <summary>
        /// Gets or sets the plating material.
        /// </summary>
        public string PlatingMaterial
        {
            get
            {
                return this.platingMaterial;
            }

            set
            {
                this.platingMaterial = value;
            }
        }
    }
}
