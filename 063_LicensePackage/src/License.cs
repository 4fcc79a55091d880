/*
 * Models one application's license as a list of LicenseContent entries. It counts Term seats still
 * valid at a given time and the tickets left. SubtractTickets edits those entries in place, so
 * later ticket totals show the reduced counts.
 */
using System;
using System.Collections.Generic;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Driver.Builders;
using MongoRepository;

namespace LicensePackage
{
    /// <summary>
    /// 授權檔主體
    /// </summary>
    public class License 
    {
        public License()
        {
            ApplicationId = "";
            Contents = new List<LicenseContent>();
        }

        /// <summary>
        /// 獲得指定時間內可用的時間授權數量
        /// </summary>
        /// <param name="nowDt"></param>
        /// <returns></returns>
        public int TotalAvailableTermQuantity(DateTime nowDt)
        {
            int tc = 0;
            DateTime edt;
            foreach (var item in Contents)
            {
                // Entries with zero or negative quantity add nothing.
                if (item.Quantity <= 0) continue;
                if (item.Type == LicenseType.Term  && DateTime.TryParse(item.EndDate, out edt))
                {
                    var ts = edt - nowDt;
                    // Days is truncated to whole days, so an end date 30 hours ahead counts
                    // (Days=1) but one 20 hours ahead does not (Days=0).
                    if (item.Type == LicenseType.Permanent || ts.Days > 0 )
                        tc += item.Quantity;
                }
            }
            return tc;
        }

        /// <summary>
        /// 獲得授權檔可用的 Ticket 數
        /// </summary>
        /// <returns></returns>
        public int TotalAvailabeTickets()
        {
            int tc = 0;
            foreach (var item in Contents)
            {
                // Sums Tickets over Ticket entries only, ignoring zero or negative values.
                if (item.Type == LicenseType.Ticket && item.Tickets > 0)
                    tc += item.Tickets;
            }
            return tc;   
        }

        /// <summary>
        /// 消耗 Ticket 數
        /// </summary>
        /// <param name="tickets"></param>
        /// <returns></returns>
        public bool SubtractTickets(int tickets)
        {
            // Zero or negative requests return false and change nothing.
            if (tickets <= 0)
                return false;
            int need = tickets;
            foreach (var item in Contents) {
                if (item.Type == LicenseType.Ticket && item.Tickets > 0) {
                    // Tickets are drawn from entries in list order. For entries holding 3 and 5
                    // with 4 needed, the first drops to 0 and need becomes 1. The second then
                    // drops to 4, and the call returns true.
                    if (item.Tickets < need) {
                        need -= item.Tickets;
                        item.Tickets = 0;
                    } else {
                        item.Tickets -= need;
                        return true;
                    }
                }
            }
            // Reached when the total falls short; entries already drained stay at zero.
            return false;
        }

        public string ApplicationId
        {
            get;
            set;
        }

        public List<LicenseContent> Contents
        {
            get;
            set;
        }
    }
}
