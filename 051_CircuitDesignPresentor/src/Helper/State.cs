using CircuitDesignPackage.CADVisor;

namespace CircuitDesignPresentor.Helper
{
    /// <summary>
    /// State of Auotmaton
    /// - Operand, Operator, UnaryOperator
    /// </summary>
    public enum State
    {
        None,

        Operand,

        Operator,

        UnaryOperator
    }

}
