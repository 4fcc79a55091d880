/*
 * Turns a wire record from either of two report types, WireData or MFGWireData, into a row of
 * string columns, and turns a row back into an ordered list of cell values. Both converting
 * constructors first chain to the parameterless one, so every column starts as an empty string
 * before the source values are copied in. The WireData path has no length and leaves Len empty.
 * The two list methods differ only in whether Len leads the list, so they return 13 and 12 entries
 * respectively.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Report;

namespace CircuitDesignPresentor.Gui.Compare
{
    public class HWireTable
    {
        public string Len { get; set; }
        public string Harness { get; set; }
        public string Wire { get; set; }
        public string Sq { get; set; }
        public string Col { get; set; }
        public string Mat { get; set; }
        public string F_Connector { get; set; }
        public string F_Pin { get; set; }
        public string F_Plating { get; set; }
        public string T_Connector { get; set; }
        public string T_Pin { get; set; }
        public string T_Plating { get; set; }
        public string Option { get; set; }


        public HWireTable()
        {
            Len = "";
            Harness = "";
            Wire = "";
            Sq = "";
            Col = "";
            Mat = "";
            F_Connector = "";
            F_Pin = "";
            F_Plating = "";
            T_Connector = "";
            T_Pin = "";
            T_Plating = "";
            Option = "";
        }

        /// <summary>
        /// Len keeps the "" set by the chained constructor because WireData supplies no length.
        /// Other properties take the source values as they are, so a null in the source replaces
        /// the empty default.
        /// </summary>
        public HWireTable(WireData wire) : this()
        {
            Harness = wire.HARN;
            Wire = wire.WIRE;
            Sq = wire.SQUA;
            Col = wire.COL;
            Mat = wire.MAT;
            F_Connector = wire.FROM_CONNECTOR;
            F_Pin = wire.PIN_ID1;
            F_Plating = wire.T1;
            T_Connector = wire.TO_CONNECTOR;
            T_Pin = wire.PIN_ID2;
            T_Plating = wire.T2;
            Option = wire.APPCODE;
        }

        /// <summary>
        /// Same mapping as the WireData constructor, plus Len copied from the manufacturing record.
        /// </summary>
        public HWireTable(MFGWireData wire) : this()
        {
            Len = wire.Len;
            Harness = wire.HARN;
            Wire = wire.WIRE;
            Sq = wire.SQUA;
            Col = wire.COL;
            Mat = wire.MAT;
            F_Connector = wire.FROM_CONNECTOR;
            F_Pin = wire.PIN_ID1;
            F_Plating = wire.T1;
            T_Connector = wire.TO_CONNECTOR;
            T_Pin = wire.PIN_ID2;
            T_Plating = wire.T2;
            Option = wire.APPCODE;
        }

        /// <summary>
        /// Reads the row passed in as w rather than this instance. Returns 12 cells from Harness to
        /// Option, with Len left out. The list is positional, so reordering it changes which value
        /// sits at each index.
        /// </summary>
        public List<string>
        ConvertHwtTOList(HWireTable w) => new List<string>()
        {
            w.Harness,
            w.Wire,
            w.Sq,
            w.Col,
            w.Mat,
            w.F_Connector,
            w.F_Pin,
            w.F_Plating,
            w.T_Connector,
            w.T_Pin,
            w.T_Plating,
            w.Option
        };

        /// <summary>
        /// Same as ConvertHwtTOList but with Len first, giving 13 cells.
        /// </summary>
        public List<string>
        ConvertMfgHwtTOList(HWireTable w) => new List<string>()
        {
            w.Len,
            w.Harness,
            w.Wire,
            w.Sq,
            w.Col,
            w.Mat,
            w.F_Connector,
            w.F_Pin,
            w.F_Plating,
            w.T_Connector,
            w.T_Pin,
            w.T_Plating,
            w.Option
        };
    }
}
