/*
 * Expression operator tokens: four arithmetic operators, exponent and both parentheses.
 */
namespace CircuitDesignPresentor.Helper.MFG
{
    public enum OperatorType
    {
        MULTIPLY,
        DIVIDE,
        ADD,
        SUBTRACT,
        EXPONENTIAL,
        OPAREN,
        CPAREN
    }
}
