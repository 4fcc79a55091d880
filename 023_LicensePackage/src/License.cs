/*
 * Holds one application's license entries and reports how much term quantity and how many tickets
 * remain. The two totals only read the entries, while SubtractTickets draws tickets down across
 * them in list order and changes the LicenseContent objects in place.
 */
using System;
using System.Collections.Generic;

namespace LicensePackage
{
    public class License : System.Object
    {
        public License()
        {
            this.ApplicationId = "";
            this.Contents = new List<LicenseContent>();
        }

        public string ApplicationId { get; set; }

        public List<LicenseContent> Contents { get; set; }

        /// <summary>
        /// Sums Quantity over Term entries whose EndDate parses and lies at least one whole day
        /// after nowDt; entries with unparsable dates or non-positive quantity are skipped.
        /// </summary>
        public int TotalAvailableTermQuantity(DateTime nowDt)
        {
            int totalQuantity = 0;

            DateTime endDt;
            foreach (LicenseContent cont in this.Contents)
            {
                if (cont.Quantity <= 0)
                    continue;

                if ( cont.Type == LicenseType.Term &&
                    DateTime.TryParse(cont.EndDate, out endDt))
                {
                    // Days truncates, so an end 36 hours ahead gives 1 and counts, while 12 hours
                    // ahead gives 0 and does not.
                    TimeSpan span = endDt - nowDt;
                    if (cont.Type == LicenseType.Permanent || span.Days > 0)
                        totalQuantity += cont.Quantity;
                }
            }

            return totalQuantity;
        }

        public int TotalAvailabeTickets()
        {
            int totalTickets = 0;

            foreach (LicenseContent cont in this.Contents)
            {
                // Tickets defaults to -1, so the positive check also skips entries never given
                // tickets.
                if (cont.Type == LicenseType.Ticket && cont.Tickets > 0)
                    totalTickets += cont.Tickets;
            }

            return totalTickets;
        }

        public bool SubtractTickets(int tickets)
        {
            if (tickets <= 0)
                return false;

            int subtractTickets = tickets;

            foreach (LicenseContent cont in Contents)
            {
                if (cont.Type != LicenseType.Ticket || cont.Tickets <= 0)
                    continue;


                // Each entry the remaining request exceeds is emptied; once one covers the rest
                // the method returns true, e.g. 5 requested against 3 then 4 leaves 0 and 2.
                if (cont.Tickets < subtractTickets)
                {
                    subtractTickets -= cont.Tickets;
                    cont.Tickets = 0;
                }
                else
                {
                    cont.Tickets -= subtractTickets;
                    return true;
                }
            }

            return false;
        }
    }
}
