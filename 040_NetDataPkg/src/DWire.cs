/*
 * Wire record that adds cross-section area and outside diameter to DPart; both start at 0 after
 * the base constructor fills the common fields.
 */
using System;

namespace NetDataPkg
{
    /// <summary>
    /// Wire Data Object
    /// </summary>
    public class DWire : DPart
    {
        public DWire()
            :base()
        {
            this.CrossSectionArea = 0;
            this.OutsideDiameter = 0;
        }
        
        public virtual double CrossSectionArea { get; set; }

        public virtual double OutsideDiameter { get; set; }
    }
}
