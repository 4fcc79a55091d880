/*
 * Pin model part adding fuse name, capacity, connector name and plating, set to empty strings and
 * 0.0 after the base constructor runs.
 */
using Lemonade;
using System;

namespace Migration.Logic.Model
{
    public class L_Pin : L_Base
    {
        public L_Pin() : base()
        {
            FuseName = "";
            Capacity = 0.0;
            ConnectorName = "";
            Plating = "";
        }

        public String FuseName { get; set; }

        public double Capacity { get; set; }

        public String ConnectorName { get; set; }

        public String Plating { get; set; }
    }
}
