/*
 * Row object for a swap-data grid. It holds the item, wire, material, both end connectors, the
 * lengths before and after, and a result. Every value is a string kept in its own backing field
 * with no conversion or validation, so numeric columns such as Before_Len and After_Len arrive as
 * text.
 */
namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public class SwapGridData
    {
        /* XtraGrid SwapData */

        #region SwapGridData

        private string _Item;
        public string Item { get => _Item; set => _Item = value; }

        private string _Wire;
        public string Wire { get => _Wire; set => _Wire = value; }

        private string _Mat;
        public string Mat { get => _Mat; set => _Mat = value; }

        private string _Squa;
        public string Squa { get => _Squa; set => _Squa = value; }

        private string _From_Conn;
        public string From_Conn { get => _From_Conn; set => _From_Conn = value; }

        private string _To_Conn;
        public string To_Conn { get => _To_Conn; set => _To_Conn = value; }

        /// <summary>
        /// Both lengths are plain strings, so any comparison between them is done by whoever fills
        /// or reads this row.
        /// </summary>
        private string _Before_Len;
        public string Before_Len { get => _Before_Len; set => _Before_Len = value; }

        private string _After_Len;
        public string After_Len { get => _After_Len; set => _After_Len = value; }

        private string _Result;
        public string Result { get => _Result; set => _Result = value; }

        #endregion
    }
}
