/*
 * A plain record of an Sq value, a Mat value and an integer Cost, the same three names that
 * ECDHelper's SqCost and MatCost read as columns.
 */
namespace CircuitDesignPresentor.Gui.Compare
{
    public class ClassTest
    {  
        public string Sq { get; set; }
        public string Mat { get; set; }
        public int Cost { get; set; }

        public ClassTest()
        {
            Sq="";
            Mat="";
            Cost=0;
        }
        public ClassTest(string sSq,string sMat,int iCost) : this()
        {
            Sq = sSq;
            Mat = sMat;
            Cost = iCost;
        }
    }
}
