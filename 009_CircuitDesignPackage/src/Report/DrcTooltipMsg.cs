using CircuitDesignPackage.Scheme;
// using Lemonade.CAD; (no file declares this namespace)

namespace CircuitDesignPackage.Report
{
    /// <summary>
    /// Carries no state. The constructor takes no arguments and sets nothing.
    /// </summary>
    public class DrcTooltipMsg
    {
        public DrcTooltipMsg()
        {}
    }
}
