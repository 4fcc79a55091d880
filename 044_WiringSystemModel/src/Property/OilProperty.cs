namespace WiringSystem.Model.Property
{
    using System.Collections.Generic;

    /// <summary>
    /// An oil property.
    /// </summary>
    public class OilProperty
    {
        // Items
        private List<OilPropertyItem> items;

        // The quantity.
        private int quantity;

        /// <summary>
        /// Initializes a new instance of the <see cref="OilProperty" /> class.
        /// </summary>
        public OilProperty()
        {
            this.Items = new List<OilPropertyItem>();
            this.Quantity = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OilProperty" /> class.
        /// </summary>
        /// <param name="items">Items.</param>
        /// <param name="quantity">Quantity.</param>
        public OilProperty(IEnumerable<OilPropertyItem> items, int quantity)
        {
            // The incoming sequence is copied into a new list, so later changes to the caller's
            // collection do not reach these items; a null argument makes the list constructor
            // throw.
            this.Items = new List<OilPropertyItem>(items);
            this.Quantity = quantity;
        }

        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        /// <value>The items.</value>
        public List<OilPropertyItem> Items
        {
            get
            {
                return this.items;
            }

            // The setter keeps the list as given, without copying it, so callers share it and may
            // also set it to null.
            set
            {
                this.items = value;
            }
        }

        /// <summary>
        /// Gets or sets the quantity.
        /// </summary>
        /// <value>The quantity.</value>
        public int Quantity
        {
            get
            {
                return this.quantity;
            }

            set
            {
                this.quantity = value;
            }
        }
    }
}
