/*
 * Checks the two counts a licence offers: seats on term contents still valid at a given moment,
 * and tickets summed across the content list and drawn down from it in order.
 */
using System;
using LicensePackage;
using Xunit;

namespace CADvizor.Tests.Shared
{
    // The licence counts that the licence server's check-out rests on.
    public class LicenseTests
    {
        /// <summary>
        /// Writes the end date in the text form the licence holds, so each test can set an end
        /// relative to its own clock.
        /// </summary>
        private static LicenseContent Term(int quantity, DateTime end) =>
            new LicenseContent { Type = LicenseType.Term, Quantity = quantity, EndDate = end.ToString("yyyy-MM-dd HH:mm:ss") };

        [Fact]
        public void TermQuantityCountsOnlyContentsWithAWholeDayLeft()
        {
            var now = new DateTime(2026, 12, 13, 12, 0, 0);
            var lic = new License();
            lic.Contents.Add(Term(3, now.AddDays(10)));
            lic.Contents.Add(Term(5, now.AddHours(23)));
            lic.Contents.Add(Term(7, now.AddDays(-1)));
            lic.Contents.Add(Term(0, now.AddDays(10)));
            lic.Contents.Add(new LicenseContent { Type = LicenseType.Term, Quantity = 2, EndDate = "never" });

            // Of the five contents only the first counts. 23 hours is short of a whole day, the
            // third has ended, the fourth has no seats, and an end date that does not parse adds
            // nothing, so the sum is 3.
            Assert.Equal(3, lic.TotalAvailableTermQuantity(now));
        }

        [Fact]
        public void TicketsAreTakenInListOrder()
        {
            var lic = new License();
            lic.Contents.Add(new LicenseContent { Type = LicenseType.Ticket, Tickets = 3 });
            lic.Contents.Add(new LicenseContent { Type = LicenseType.Term, Quantity = 9 });
            lic.Contents.Add(new LicenseContent { Type = LicenseType.Ticket, Tickets = 4 });
            // Only Ticket contents add up, 3 + 4; the term content's quantity plays no part.
            Assert.Equal(7, lic.TotalAvailabeTickets());

            // Five tickets use up the first content's 3, then take 2 of the third's 4, passing
            // over the term content between them.
            Assert.True(lic.SubtractTickets(5));
            Assert.Equal(0, lic.Contents[0].Tickets);
            Assert.Equal(2, lic.Contents[2].Tickets);

            // A request for none and a request for more than the 2 left both return false.
            Assert.False(lic.SubtractTickets(0));
            Assert.False(lic.SubtractTickets(3));
            Assert.Equal(0, lic.TotalAvailabeTickets());
        }
    }
}
