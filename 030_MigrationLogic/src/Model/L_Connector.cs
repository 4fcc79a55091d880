/*
 * Connector model part that adds a type, a DR type, insertion force and sound values, and a
 * standard name to L_Base. The implicit base constructor runs first; then these fields are set to
 * empty strings and 0.0.
 */
using Lemonade;
using System;

namespace Migration.Logic.Model
{
    public class L_Connector : L_Base
    {
        public L_Connector()
        {
            Type = "";
            DRtype = "";
            InsertForce = 0.0;
            InsertSound = 0.0;
            StandardName = "";
        }

        public String Type
        {
            get; set;
        }

        public String DRtype
        {
            get;
            set;
        }

        public double InsertForce
        {
            get;
            set;
        }

        public double InsertSound
        {
            get;
            set;
        }

        public String StandardName
        {
            get;
            set;
        }
    }
}
