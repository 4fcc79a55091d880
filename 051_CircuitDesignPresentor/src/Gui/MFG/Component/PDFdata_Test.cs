/*
 * Plain data holder with two settable string properties, _id and binary.
 */
namespace CircuitDesignPresentor.Gui.MFG.Component {
    public class PDFdata_Test {
        public string _id {
            get;
            set;
        }
        public string binary {
            get;
            set;
        }
    }
}
