// using CircuitDesignPackage.SDB; (no file declares this namespace)
// using Lemon.MongoDBex.ErrorLogging; (no file declares this namespace)
// using Lemon.Diagnostner; (no file declares this namespace)
// using Lemon.MongoDBex; (no file declares this namespace)
// using Lemon.MongoDBex.Base.Design.Connector.Library; (no file declares this namespace)
// using Lemon.MongoDBex.Base.Design.Connector; (no file declares this namespace)
// using Lemon.MongoDBex.Base.Design.Wire; (no file declares this namespace)
// using Lemon.MongoDBex.Base.Design.CableSpec.Library; (no file declares this namespace)
// using Lemon.MongoDBex.Base.Design.Wire.Library; (no file declares this namespace)
// using Lemon.MongoDBex.Base.Editor; (no file declares this namespace)
// using Lemon.MongoDBex.Base.Design.Wire.Measurable; (no file declares this namespace)
// using Lemon.MongoDBex.Base.Localize; (no file declares this namespace)
// using Lemon.MongoDBex.Base.Base; (no file declares this namespace)
// using Lemon.MongoDBex.Core.Connection; (no file declares this namespace)
// using Lemon.MongoDBex.Base.Design.Wire.Terminal; (no file declares this namespace)


namespace CircuitDesignPackage.Report
{
    /// <summary>
    /// Report record for a wire, adding eight manufacturing text fields to the design entry; each
    /// is empty, never null, after any constructor.
    /// </summary>
    public class MFGWireData : WireData
    {
        string _Item;
        string _Len;
        string _AddLen;
        string _F_adj;
        string _T_adj;
        string _F_submat;
        string _T_submat;
        string _Used;

        /// <summary>
        /// Item
        /// </summary>
        public string Item { set => _Item = value; get => _Item; }

        /// <summary>
        /// Len
        /// </summary>
        public string Len { set => _Len = value; get => _Len;}

        /// <summary>
        /// AddLen
        /// </summary>
        public string AddLen { set => _AddLen = value; get => _AddLen;}

        /// <summary>
        /// F_adj
        /// </summary>
        public string F_adj { set => _F_adj = value; get => _F_adj; }

        /// <summary>
        /// T_adj
        /// </summary>
        public string T_adj { set => _T_adj = value; get => _T_adj; }

        /// <summary>
        /// F_submat
        /// </summary>
        public string F_submat { set => _F_submat = value; get => _F_submat; }

        /// <summary>
        /// T_submat
        /// </summary>
        public string T_submat { set => _T_submat = value; get => _T_submat; }

        /// <summary>
        /// Used
        /// </summary>
        public string Used { set => _Used = value; get => _Used; }

        /// <summary>
        /// Returns a new record made by the copy constructor; strings are immutable, so the copy
        /// shares no changeable state with this one.
        /// </summary>
        public MFGWireData Copy()
        {
            var wire = new MFGWireData(this);
            return wire;
        }

        /// <summary>
        /// Starts every added field as an empty string so report output and string checks never
        /// meet null.
        /// </summary>
        public MFGWireData()
        {
            Item = string.Empty;
            Len = string.Empty;
            AddLen = string.Empty;
            F_adj = string.Empty;
            T_adj = string.Empty;
            F_submat = string.Empty;
            T_submat = string.Empty;
            Used = string.Empty;
        }

        /// <summary>
        /// For copy
        /// </summary>
        /// <param name="w"></param>
        public MFGWireData(MFGWireData w) : this()
        {
            // Item is copied first here, but order does not matter since each assignment touches a
            // separate field.
            this.Item = w.Item;

            // Base design fields below are listed the same way in the WireData constructor; a
            // field added to WireData must be added in both places or copies will drop it.
            DesignId = w.DesignId;
            Id = w.Id;
            HARN = w.HARN;
            WIRE = w.WIRE; //W	: Wire type
            SQUA = w.SQUA; // SQ.	: Size of Wire
            COL = w.COL; //Color
            MAT = w.MAT; //SP	: Specification
            FROM_CONNECTOR = w.FROM_CONNECTOR; // FRM	: Connector
            FROM_DEVICE = w.FROM_DEVICE; // FRM	: Device
            PIN_ID1 = w.PIN_ID1; //FRM	: Terminal
            T1 = w.T1; //FRM	: Type
            DEV_PIN_ID1 = w.DEV_PIN_ID1; //FRM	: Dev Pin
            TO_CONNECTOR = w.TO_CONNECTOR; //TO	: Connector
            TO_DEVICE = w.TO_DEVICE; //TO	: Device
            PIN_ID2 = w.PIN_ID2; //TO	: Terminal
            T2 = w.T2; //TO	: Type
            DEV_PIN_ID2 = w.DEV_PIN_ID2; //TO	: Dev Pin
            APPCODE = w.APPCODE;
            Pair = w.Pair; // Pair
            WireType = w.WireType; // Function
            FROM_CONN_LIBID = w.FROM_CONN_LIBID;
            TO_CONN_LIBID = w.TO_CONN_LIBID;
            // Manufacturing fields follow; these exist only on MFGWireData, so the WireData
            // constructor leaves them empty.
            Len = w.Len;
            AddLen = w.AddLen;
            F_adj = w.F_adj;
            T_adj = w.T_adj;
            F_submat = w.F_submat;
            T_submat = w.T_submat;
            Used = w.Used;
        }


        /// <summary>
        /// Builds a report record from a plain design wire; the manufacturing fields stay empty
        /// from this() until filled later.
        /// </summary>
        public MFGWireData(WireData w) : this()
        {
            DesignId = w.DesignId;

            Id = w.Id;
            HARN = w.HARN;
            WIRE = w.WIRE; //W	: Wire type
            SQUA = w.SQUA; // SQ.	: Size of Wire
            COL = w.COL; //Color
            MAT = w.MAT; //SP	: Specification
            FROM_CONNECTOR = w.FROM_CONNECTOR; // FRM	: Connector
            FROM_DEVICE = w.FROM_DEVICE; // FRM	: Device
            PIN_ID1 = w.PIN_ID1; //FRM	: Terminal
            T1 = w.T1; //FRM	: Type
            DEV_PIN_ID1 = w.DEV_PIN_ID1; //FRM	: Dev Pin
            TO_CONNECTOR = w.TO_CONNECTOR; //TO	: Connector
            TO_DEVICE = w.TO_DEVICE; //TO	: Device
            PIN_ID2 = w.PIN_ID2; //TO	: Terminal
            T2 = w.T2; //TO	: Type
            DEV_PIN_ID2 = w.DEV_PIN_ID2; //TO	: Dev Pin
            APPCODE = w.APPCODE;
            Pair = w.Pair; // Pair
            WireType = w.WireType; // Function
            FROM_CONN_LIBID = w.FROM_CONN_LIBID;
            TO_CONN_LIBID = w.TO_CONN_LIBID;
        }
    }

}
