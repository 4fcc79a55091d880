/*
 * Records one approval request: who asked and when, who approved and when, whether it is approved,
 * which ApproveCol command it concerns, and the id of its target. The default constructor fills
 * every string with an empty string, sets the command to ApproveCol.None and leaves it unapproved.
 * The copy constructor copies all seven values from another instance. Dates are kept as plain
 * strings, so no date format is checked here.
 */
using CircuitDesignPackage.Data;
using MsgPack.Serialization;
using MongoRepository;

namespace CircuitDesignPackage.Foundation
{
    public class Approval
    {
        #region 전역변수 선언

        private string _RequestUserId;
        private string _RequestDate;
        private string _ApprovalUserId;
        private string _ApprovalDate;
        private bool _isApproval;
        private ApproveCol _AC;
        private string _AppliedId;

        #endregion

        #region 접근자

        /// <summary>
        /// 결재요청자
        /// </summary>
        public string RequestUserId { get => _RequestUserId; set => _RequestUserId = value; }
        /// <summary>
        /// 요청일
        /// </summary>
        public string RequestDate { get => _RequestDate; set => _RequestDate = value; }
        /// <summary>
        /// 결재승인자
        /// </summary>
        public string ApprovalUserId { get => _ApprovalUserId; set => _ApprovalUserId = value; }
        /// <summary>
        /// 승인일
        /// </summary>
        public string ApprovalDate { get => _ApprovalDate; set => _ApprovalDate = value; }
        /// <summary>
        /// 승인여부
        /// </summary>
        public bool Approve { get => _isApproval; set => _isApproval = value; }
        /// <summary>
        /// 요청한 명령
        /// </summary>
        public ApproveCol Ac { get => _AC; set => _AC = value; }
        /// <summary>
        /// 결재대상의 Id
        /// </summary>
        public string AppliedId { get => _AppliedId; set => _AppliedId = value; }

        #endregion
        /// <summary>
        /// 기본생성자
        /// </summary>
        public Approval()
        {
            // Empty strings instead of null mean a freshly built instance holds no null strings.
            this.RequestUserId = string.Empty;
            this.RequestDate = string.Empty;
            this.ApprovalUserId = string.Empty;
            this.ApprovalDate = string.Empty;
            this.AppliedId = string.Empty;
            // A new request starts with the None command and is not approved.
            this.Ac = ApproveCol.None;
            this.Approve = false;
        }
        /// <summary>
        /// 복사생성자
        /// </summary>
        /// <param name="a">복사대상</param>
        public Approval(Approval a)
        {
            // Every value is read from a, so a null argument throws NullReferenceException on this
            // first read.
            this.RequestUserId = a.RequestUserId;
            this.RequestDate = a.RequestDate;
            this.ApprovalUserId = a.ApprovalUserId;
            this.ApprovalDate = a.ApprovalDate;
            this.AppliedId = a.AppliedId;
            this.Ac = a.Ac;
            this.Approve = a.Approve;
        }

    }
}
