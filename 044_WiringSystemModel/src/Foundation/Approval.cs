/*
 * Describes one approval request against the item that AppliedId names. It records the requester,
 * the approver, their org numbers, both dates and the outcome. Both constructors fix Category to
 * Categories.Approval.
 */
using System;

namespace WiringSystem.Model.Foundation
{
    public class Approval : BaseItem
    {
        public string Department { get; set; }
        public string Type { get; set; }
        public string AppliedId { get; set; }//审批对象
        public string RequestUserId { get; set; }
        public string RequestOrgUserNo { get; set; }
        /// <summary>
        /// Request and approval dates are plain strings, and no format is checked here.
        /// </summary>
        public string RequestDate { get; set; }
        public string ApprovalUserId { get; set; }
        public string ApprovalOrgUserNo { get; set; }
        public string ApprovalDate { get; set; }
        /// <summary>
        /// Starts false, so a new request reads as not approved until someone sets it.
        /// </summary>
        public bool IsApprove { get; set; }

        public Approval()
        {
            Department = "";
            Type = "";
            AppliedId = "";
            Category = Categories.Approval;
            RequestUserId = "";
            RequestOrgUserNo = "";
            RequestDate = "";
            ApprovalUserId = "";
            ApprovalOrgUserNo = "";
            ApprovalDate = "";
            IsApprove = false;
        }

        public Approval(Approval a)
        {
            // Base fields are copied first, so the Category assignment made afterwards is what the
            // copy keeps, whatever the helper set.
            ModelCopyHelper.SetBaseProperty(a, this);
            Department = a.Department;
            Type = a.Type;
            AppliedId = a.AppliedId;
            Category = Categories.Approval;
            RequestUserId = a.RequestUserId;
            RequestOrgUserNo = a.RequestOrgUserNo;
            RequestDate = a.RequestDate;
            ApprovalUserId = a.ApprovalUserId;
            ApprovalOrgUserNo = a.ApprovalOrgUserNo;
            ApprovalDate = a.ApprovalDate;
            IsApprove = a.IsApprove;
        }
    }
}
