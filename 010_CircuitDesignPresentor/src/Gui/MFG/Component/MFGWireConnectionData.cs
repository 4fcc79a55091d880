/*
 * Row object for a wire-connection grid. Each public property is a string column value stored in
 * its own backing field, so Complete, Wires, Items, BundleLen, WiresLen and IncompleteWires are
 * all held as text, with no parsing, range checks or validation on set.
 */
namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public class MFGWireConnectionData
    {
        /* XtraGrid WireConnection */
        #region MFGWireConnectionData
        private string _Complete;
        public string Complete { get => _Complete; set => _Complete = value; }
        private string _Wires;
        public string Wires { get => _Wires; set => _Wires = value; }
        private string _Items;
        public string Items { get => _Items; set => _Items = value; }
        private string _BundleLen;
        public string BundleLen { get => _BundleLen; set => _BundleLen = value; }
        private string _WiresLen;
        public string WiresLen { get => _WiresLen; set => _WiresLen = value; }
        private string _IncompleteWires;
        public string IncompleteWires { get => _IncompleteWires; set => _IncompleteWires = value; }
        #endregion
    }

}
