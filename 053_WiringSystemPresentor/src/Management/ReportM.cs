/*
 * A report model pairing one revision id with its part list; both start empty, not null.
 */
using System.Collections.Generic;

using WiringSystem.Model;

namespace WiringSystem.Presentor.Management
{
    /// <summary>
    /// Lib Report의 모델
    /// </summary>
    public class ReportM
    {
        public string RevisionId { get; set; }

        public IList<PartList> PartList { get; set; }

        public ReportM()
        {
            this.RevisionId = string.Empty;
            this.PartList = new List<PartList>();
        }
    }
}
