/*
 * One row of revision history, kept entirely as strings. Only CreateDate gets a value on
 * construction: the current local clock time in the "u" pattern, yyyy-MM-dd HH:mm:ssZ. That
 * pattern appends Z without converting the time to UTC.
 */
using System;

namespace WiringSystem.Model.Foundation
{
    public class RevisionData
    {
        public string CreateDate { get; set; }

        public string RevNo { get; set; }

        public string Date { get; set; }

        public string Description { get; set; }

        public string EngineeringOrder { get; set; }

        public string basis { get; set; }

        public string ApplicationDate { get; set; }

        public string production { get; set; }

        public string approval { get; set; }

        public string verification { get; set; }

        public RevisionData()
        {
            CreateDate = DateTime.Now.ToString("u");
            RevNo = "";
            Date = "";
            Description = "";
            EngineeringOrder = "";
            basis = "";
            ApplicationDate = "";
            production = "";
            approval = "";
            verification = "";
        }
    }
}
