/*
 * Copies a wire's name, pair id, ferrite core, option expression and wire type from a WireList
 * into a row with its own Select flag.
 */
namespace WiringSystem.Presentor.Management
{
    public class WireFerriteList
    {
        public WireFerriteList()
        {
            WireName = "";
            PairId = "";
            Select = false;
            FerriteCore = "";
            OptionExpression = "";
            Wiretype = "";
        }

        /// <summary>
        /// Select is set to false here rather than taken from w, so each new row starts unselected;
        /// a null w throws before any field is set.
        /// </summary>
        public WireFerriteList(WireList w)
        {
            WireName = w.WireName;
            PairId = w.PairId;
            Select = false;
            FerriteCore = w.FerriteCore;
            OptionExpression = w.OptionExpression;
            Wiretype = w.Wiretype;
        }

        public string WireName
        {
            get;
            set;
        }

        public string PairId
        {
            get;
            set;
        }

        public bool Select
        {
            get;
            set;
        }

        public string FerriteCore
        {
            get;
            set;
        }

        public string OptionExpression
        {
            get;
            set;
        }

        public string Wiretype
        {
            get;
            set;
        }
    }
}
