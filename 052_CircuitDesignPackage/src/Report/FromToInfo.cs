/*
 * Holds a from/to connector name pair with a number and a duplicate count, which start as empty
 * strings and zero.
 */
namespace CircuitDesignPackage.Report
{
    public class FromToInfo
    {
        public string FromConnector { get; set; }
        public string ToConnector { get; set; }
        public int No { get; set; }
        public int DupCnt { get; set; }

        public FromToInfo()
        {
            this.FromConnector = "";
            this.ToConnector = "";
            this.No = 0;
            this.DupCnt = 0;
        }
    }
}
