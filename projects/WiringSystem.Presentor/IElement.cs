// Written from its callers because no file of the tree held it in this assembly: the expression
// parsers of PartList, PartNumberList (WiringSystem.Presentor.Management) and MhHelper
// (WiringSystem.Presentor.ManHour) keep NumberElement, NumberElement_BitArray and OperatorElement
// in one list and tell them apart by their class, so the interface has no members of its own.
// It stands in WiringSystem.Presentor, the namespace both callers see.
namespace WiringSystem.Presentor
{
    /// <summary>
    /// One token of a part-number or man-hour expression: a number, a bit string or an operator.
    /// </summary>
    public interface IElement
    {
    }
}
