// using Lemonade.Relation; (no file declares this namespace)
using System;

namespace WiringSystem.Presentor.Tool
{
    /// <summary>
    /// Holds one BOM row for comparison with every field kept as text, so Qty and Dim are not
    /// converted to numbers here.
    /// </summary>
    public class CompareBomList
    {
        public String InternalNumber
        {
            get; set;
        }
        public String Dim
        {
            get; set;
        }
        public String Qty
        {
            get; set;
        }
        public String Unit
        {
            get; set;
        }
        public String Type
        {
            get; set;
        }
        /// <summary>
        /// Starts InternalNumber, Dim, Qty and Type as empty strings; Unit is not assigned here and
        /// keeps the string default of null.
        /// </summary>
        public CompareBomList()
        {
            InternalNumber = "";
            Dim = "";
            Qty = "";
            Type = "";
        }
        /// <summary>
        /// Copies each argument into its property in parameter order, with iNumber going to
        /// InternalNumber; no value is checked or trimmed.
        /// </summary>
        public CompareBomList(String iNumber, String dim, String qty,String unit, String type )
        {
            InternalNumber = iNumber;
            Dim = dim;
            Qty = qty;
            Unit = unit;
            Type = type;
        }
    }
    /// <summary>
    /// Result row of a comparison: the same text fields as CompareBomList except Unit, plus a
    /// DIVISION tag and a free-text Comments field.
    /// </summary>
    public class CompareResultBomList
    {
        public DIVISION Div
        {
            get; set;
        }
        public String InternalNumber
        {
            get; set;
        }
        public String Dim
        {
            get; set;
        }
        public String Qty
        {
            get; set;
        }
        public String Type
        {
            get; set;
        }
        public String Comments
        {
            get; set;
        }


        /// <summary>
        /// Gives every property a non-null starting value: Div is DIVISION.NONE and each string is
        /// empty.
        /// </summary>
        public CompareResultBomList()
        {
            Div = DIVISION.NONE;
            InternalNumber = "";
            Dim = "";
            Qty = "";
            Type = "";
            Comments = "";
        }
        /// <summary>
        /// Assigns all six properties straight from the arguments, in the order div, iNumber, dim,
        /// qty, type, comments.
        /// </summary>
        public CompareResultBomList(DIVISION div, String iNumber, String dim, String qty, String type, String comments)
        {
            Div = div;
            InternalNumber = iNumber;
            Dim = dim;
            Qty = qty;
            Type = type;
            Comments = comments;
        }

    }
}
