using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Nodes;
using Microsoft.Win32;

namespace CircuitDesignPresentor.Gui.Report
{
    /// <summary>
    /// One row of a wire comparison: harness, wire, and the wire's section, colour and material,
    /// plus both ends. The from end is FROM_CONNECTOR, PIN_ID1 and T1, and the to end is
    /// TO_CONNECTOR, PIN_ID2 and T2. All values are unvalidated strings. Div is private, so only
    /// this class can set or read it.
    /// </summary>
    public class CompareResult
    {
        /// <summary>
        /// Set/Get the data Division. (Add,Delete,Diff,Same)
        /// </summary>
        private Division Div { get; set; }

        /// <summary>
        /// Set/Get the Harness ID
        /// </summary>
        public string Harn { get; set; }

        /// <summary>
        /// Set/Get the Wire ID
        /// </summary>
        public string Wire { get; set; }

        /// <summary>
        /// Set/Get the Wire's Square
        /// </summary>
        public string SQUA { get; set; }

        /// <summary>
        /// Set/Get the Wire's Color
        /// </summary>
        public string COL { get; set; }

        /// <summary>
        /// Set/Get the Wire's Material
        /// </summary>
        public string MAT { get; set; }

        /// <summary>
        /// Set/Get the FROM CONNECTOR's Name
        /// </summary>
        public string FROM_CONNECTOR { get; set; }

        /// <summary>
        /// Set/Get the Wire first pin ID
        /// </summary>
        public string PIN_ID1 { get; set; }

        /// <summary>
        /// Set/Get the Wire first TERM ID
        /// </summary>
        public string T1 { get; set; }

        /// <summary>
        /// Set/Get the TO CONNECTOR's Name
        /// </summary>
        public string TO_CONNECTOR { get; set; }

        /// <summary>
        /// Set/Get the Wire Tend pin ID
        /// </summary>
        public string PIN_ID2 { get; set; }

        /// <summary>
        /// Set/Get the Wire Tend TERM ID
        /// </summary>
        public string T2 { get; set; }

        /// <summary>
        /// Set/Get the Application Code
        /// </summary>
        public string APPCODE { get; set; }

        /// <summary>
        /// Set/Get the comments
        /// </summary>
        public string Comments { get; set; }
    }
}
