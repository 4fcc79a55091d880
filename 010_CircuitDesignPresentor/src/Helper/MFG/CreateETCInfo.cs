/*
 * Holds a set of text fields, a numeric quantity and a list of figures as plain get/set properties
 * with no validation; the constructor gives each a default so a freshly created instance has no
 * null members.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;

namespace CircuitDesignPresentor.Helper.MFG
{
    public class CreateETCInfo
    {
        #region FiledName

        private string type;
        private string libraryid;
        private string partNumber;
        private string manufacturer;
        private string description;
        /// <summary>
        /// Stored as a double, so fractional quantities are accepted, and nothing here rejects zero
        /// or negative values.
        /// </summary>
        private double qty;
        private string opt;
        private List<IFigure> selectfigures;
        #endregion

        #region Property

        public string Type 
        {
            get
            {
                return this.type;

            }
            set
            {
                this.type = value;
            }
        }

        public string Libraryid 
        { 
            get
            {
                return this.libraryid;

            }
            set
            {
                this.libraryid = value;
            }
        }

        public string PartNumber 
        { 
            get
            {
                return this.partNumber;

            }
            set
            {
                this.partNumber = value;
            }
        }

        public string Manufacturer 
        { 
            get
            {
                return this.manufacturer;

            }
            set
            {
                this.manufacturer = value;
            }
        }

        public string Description 
        { 
            get
            {
                return this.description;

            }
            set
            {
                this.description = value;
            }
        }

        public double Qty 
        { 
            get
            {
                return this.qty;

            }
            set
            {
                this.qty = value;
            }
        }

        public string Opt 
        { 
            get
            {
                return this.opt;

            }
            set
            {
                this.opt = value;
            }
        }

        /// <summary>
        /// The getter returns the stored list itself and the setter keeps whatever reference it is
        /// given, including null, so changes made through either are seen by every holder of that
        /// list.
        /// </summary>
        public List<IFigure> selectFigures { get => selectfigures; set => selectfigures = value; }

        #endregion

        #region constractor
        public CreateETCInfo()
        {
            Type = string.Empty;
            Libraryid = string.Empty;
            PartNumber = string.Empty;
            Manufacturer = string.Empty;
            Description = string.Empty;
            // Quantity starts at one rather than zero, so an instance that is never changed counts
            // as a single unit.
            Qty = 1.0;
            Opt = string.Empty;
            // Each instance gets its own new empty list, so figures added to one instance never
            // appear in another.
            selectFigures = new List<IFigure>();
        }
        #endregion
    }
}
