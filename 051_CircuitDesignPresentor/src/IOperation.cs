/*
 * Single-method contract whose Operate call returns an EntityOperationInfo result.
 */
namespace CircuitDesignPresentor
{
    public interface IOperation
    {
        EntityOperationInfo Operate();
    }
}
