/*
 * Operator kinds: multiply, divide, add, subtract, exponential, OPAREN and CPAREN.
 */
namespace CircuitDesignPresentor.Helper.MFG
{
    public enum OperatorType
    {
        MULTIPLY, DIVIDE, ADD, SUBTRACT, EXPONENTIAL, OPAREN, CPAREN
    }
}
