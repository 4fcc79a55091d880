/*
 * Holds who requested and who approved something, with dates kept as plain strings, an Approve
 * flag, an ApproveCol value and an AppliedId. The parameterless constructor sets every string
 * empty, Ac to None and Approve to false, so no property starts null. The copy constructor assigns
 * each of the seven properties from the source, one by one.
 */
using CircuitDesignPackage.Data;

namespace CircuitDesignPackage.Foundation
{
    public class Approval
    {
        public string RequestUserId { get; set; }
        public string RequestDate { get; set; }
        public string ApprovalUserId { get; set; }
        public string ApprovalDate { get; set; }
        public bool Approve { get; set; }
        public ApproveCol Ac { get; set; }
        public string AppliedId { get; set; }

        public Approval()
        {
            RequestUserId = string.Empty;
            RequestDate = string.Empty;
            ApprovalUserId = string.Empty;
            ApprovalDate = string.Empty;
            AppliedId = string.Empty;
            Ac = ApproveCol.None;
            Approve = false;
        }

        public Approval(Approval a)
        {
            RequestUserId = a.RequestUserId;
            RequestDate = a.RequestDate;
            ApprovalUserId = a.ApprovalUserId;
            ApprovalDate = a.ApprovalDate;
            AppliedId = a.AppliedId;
            Ac = a.Ac;
            Approve = a.Approve;
        }
    }
}
