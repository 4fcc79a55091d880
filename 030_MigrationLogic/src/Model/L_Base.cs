/*
 * Abstract base of the model part classes such as L_Wire, L_Pin and L_Connector. It holds ids,
 * part numbers, material, color, supplier, harness and weight, plus a free-form attribute map. The
 * constructor sets each string to empty, Weight to 0.0 and Attributes to an empty map, so derived
 * classes start with no null fields.
 */
using System;
using System.Collections.Generic;

namespace Migration.Logic.Model
{
    public abstract class L_Base : L_ILogicEntity
    {
        public L_Base()
        {
            BaseId = "";
            LibraryId = "";
            Attributes = new Dictionary<string, string>();
            Name = "";
            Weight = 0.0;
            Harness = "";
            SupplierPartNumber = "";
            CustomerPartNumber = "";
            PartNumber = "";
            Material = "";
            Color = "";
            SupplierName = "";
        }

        public String BaseId
        {
            get;
            set;
        }

        public String LibraryId
        {
            get;
            set;
        }

        /// <summary>
        /// Keys and values are free strings; no schema for them is enforced here.
        /// </summary>
        public Dictionary<String, String> Attributes
        {
            get;
            set;
        }

        public double Weight
        {
            get;
            set;
        }

        public String Name
        {
            get;
            set;
        }

        public String Harness
        {
            get;
            set;
        }

        public String SupplierPartNumber
        {
            get;
            set;
        }

        public String CustomerPartNumber
        {
            get;
            set;
        }

        public String PartNumber
        {
            get;
            set;
        }

        public String Material
        {
            get;
            set;
        }

        public String Color
        {
            get; set;
        }

        public String SupplierName
        {
            get;
            set;
        }
    }
}
