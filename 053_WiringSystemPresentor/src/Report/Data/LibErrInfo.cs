/*
 * Holds one library check failure: its library type, the checked value, the error message and the
 * part number. The constructor sets all four, and each can still be changed afterwards.
 */
namespace WiringSystem.Presentor.Report.Data
{
    public class LibErrInfo
    {
        public LibType LibType { get; set; }
        public string Val {get; set;}
        public string ErrMsg {get; set;}
        public string PartNumber { get; set; }

        public LibErrInfo(LibType lt,string val, string msg, string ptn)
        {
            LibType = lt;
            this.Val = val;
            this.ErrMsg = msg;
            this.PartNumber = ptn;
        }
    }
}
