/*
 * Holds one row of a comparison report as string values plus a Division, each kept in a private
 * field behind a plain get/set property with no checks, so any value, null included, is stored as
 * given.
 */
namespace CircuitDesignPresentor.Gui.Report
{
    /// <summary>
    /// There is no constructor, so every string starts as null and the Division field starts at its
    /// default until a caller sets it.
    /// </summary>
    public class CompareResult
    {
        private Division division;

        private string harn;

        private string wire;

        private string squa;

        private string col;

        private string mat;

        private string fromConnector;

        private string pinId1;

        private string t1;

        private string toConnector;

        private string pinId2;

        private string t2;

        private string appCode;

        private string comments;

        /// <summary>
        /// Div is private, so unlike the other properties it cannot be read or set from outside the
        /// class.
        /// </summary>
        private Division Div
        {
            set => division = value;

            get => division;
        }

        public string Harn
        {
            set => harn = value;

            get => harn;
        }

        public string Wire
        {
            set => wire = value;

            get => wire;
        }

        public string SQUA
        {
            set => squa = value;

            get => squa;
        }

        public string COL
        {
            set => col = value;

            get => col;
        }

        public string MAT
        {
            set => mat = value;

            get => mat;
        }

        /// <summary>
        /// FROM_CONNECTOR, PIN_ID1 and T1 pair by suffix with TO_CONNECTOR, PIN_ID2 and T2, but the
        /// class neither links nor checks them against each other.
        /// </summary>
        public string FROM_CONNECTOR
        {
            set => fromConnector = value;

            get => fromConnector;
        }

        public string PIN_ID1
        {
            set => pinId1 = value;

            get => pinId1;
        }

        public string T1
        {
            set => t1 = value;

            get => t1;
        }

        public string TO_CONNECTOR
        {
            set => toConnector = value;

            get => toConnector;
        }

        public string PIN_ID2
        {
            set => pinId2 = value;

            get => pinId2;
        }

        public string T2
        {
            set => t2 = value;

            get => t2;
        }

        public string APPCODE
        {
            set => appCode = value;

            get => appCode;
        }

        /// <summary>
        /// Comments is free text; nothing here limits its length or content.
        /// </summary>
        public string Comments
        {
            set => comments = value;

            get => comments;
        }
    }
}
