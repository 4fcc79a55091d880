/*
 * A hole number string paired with a BoundaryAreaId; both default to empty, and the copy
 * constructor assigns both after the default constructor has run.
 */
using MsgPack.Serialization;

namespace CircuitDesignPackage.Foundation
{
    public class SymbolHoleNumber
    {
        [MessagePackMember(1)]
        public string Number { get; set; }

        [MessagePackMember(2)]
        public string BoundaryAreaId { get; set; }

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

    }
}
