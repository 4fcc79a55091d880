// Written from its callers because no file of the tree held it: PartNumber's expression parser
// keeps NumberElement, NumberElement_BitArray and OperatorElement in one list and tells them
// apart by their class, so the interface has no members of its own.
namespace CircuitDesignPackage.Manager.List
{
    /// <summary>
    /// One token of a part-number expression: a number, a bit string or an operator.
    /// </summary>
    public interface IElement
    {
    }
}
