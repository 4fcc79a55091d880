/*
 * Holds five string values, Mat, Sq, Col, Len and Cost, copied unchanged from the constructor
 * arguments in that order, and every property stays publicly settable afterwards.
 */
namespace CircuitDesignPresentor.Helper
{
    public class WireLenDataGrid
    {
        
        public string Mat { get; set; }
        public string Sq { get; set; }
        public string Col { get; set; }
        public string Len { get; set; }
        public string Cost { get; set; }

        public WireLenDataGrid(string sMat, string sSq, string sCol, string sLen, string sCost)
        {
            this.Mat = sMat;
            this.Sq = sSq;
            this.Col = sCol;
            this.Len = sLen;
            this.Cost = sCost;
        }
    }
}
