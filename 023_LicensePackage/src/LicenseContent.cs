/*
 * Describes one license entry: a validity window as date strings, a quantity, a ticket count and a
 * price tier stored by name.
 */
using System;

namespace LicensePackage
{
    public class LicenseContent : System.Object
    {
        public LicenseContent()
        {
            // Each new entry gets a fresh GUID string as its key.
            Key = System.Guid.NewGuid().ToString();
            StartDate = "";
            EndDate = "";
            Quantity = 0;
            // -1 marks no tickets, since ticket totals count only positive values.
            Tickets = -1;
            Type = LicenseType.Term;
            PriceType = PricePolicy.Standard.ToString();
        }


        public string Key { get; set; }

        public string StartDate { get; set; }

        public string EndDate { get; set; }

        public int Quantity { get; set; }

        public int Tickets { get; set; }

        public LicenseType Type { get; set; } // Term, Permanent, Ticket

        public string PriceType { get; set; } // Price Low, Standard, High
    }
}
