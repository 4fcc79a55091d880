/*
 * Holds two records for an addition or change: a request and an approval, each with an identifier,
 * a user name, a department, a date and a description.
 */
using System;

namespace WiringSystem.Presentor.Helper
{
    /// <summary>
    /// 추가 및 변경작업에 있어 정보
    /// </summary>
    public class ShareInformation
    {
        /// <summary>
        /// Both properties start as fresh empty records, so neither is null after construction
        /// unless a caller sets it to null.
        /// </summary>
        public ShareInformation()
        {
            RequestInfo = new Info();
            Approvalnfo = new Info();
        }

        /// <summary>
        /// 요청
        /// </summary>
        public Info RequestInfo { get; set; }

        /// <summary>
        /// 승인
        /// </summary>
        public Info Approvalnfo { get; set; }
    }

    public class Info
    {
        public Info()
        {
            Id = string.Empty;
            UserName = string.Empty;
            Department = string.Empty;
            // new DateTime() equals DateTime.MinValue, not the current time.
            Date = new DateTime();
            Description = string.Empty;
        }

        public string Id { get; set; }
        public string UserName { get; set; }
        public string Department { get; set; }
        public DateTime Date { get; set; }
        public string Description { get; set; }
    }
}
