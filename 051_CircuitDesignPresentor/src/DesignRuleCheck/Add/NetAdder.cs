/*
 * Adds a net rule checker for the document to the design rule check result's list of checkers.
 */
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.DesignRuleCheck.Check;

namespace CircuitDesignPresentor.DesignRuleCheck.Add
{
    public class NetAdder : Adder
    {
        public NetAdder(DrcDocument doc) : base(doc)
        {
        }

        public override void Add(DrcResult dr)
        {
            NetChecker checker = new NetChecker(_doc, DrcResultType.Net);
            dr.Checkers.Add(checker);
        }
    }
}
