/*
 * Pairs a hole number with a boundary area id, serialized as MessagePack members 1 and 2. The copy
 * constructor runs the defaulting constructor first and then takes both values from the source.
 */
using MsgPack.Serialization;

namespace CircuitDesignPackage.Foundation
{
    public class SymbolHoleNumber
    {
        string _number;
        public SymbolHoleNumber()
        {
            Number = string.Empty;
            BoundaryAreaId = string.Empty;
        }
        public SymbolHoleNumber(SymbolHoleNumber h) : this()
        {
            Number = h.Number;
            BoundaryAreaId = h.BoundaryAreaId;
        }
        [MessagePackMember(1)]
        public string Number
        {
            get { return _number; }
            set { _number = value; }
        }
        string _boundaryAreaId;
        [MessagePackMember(2)]
        public string BoundaryAreaId
        {
            get { return _boundaryAreaId; }
            set { _boundaryAreaId = value; }
        }
    }
}
