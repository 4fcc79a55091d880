/*
 * Adds the connectivity check to a design rule run by appending a ConnectivityChecker, built over
 * the adder's document, to the result's checker list.
 */
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.DesignRuleCheck.Check;

namespace CircuitDesignPresentor.DesignRuleCheck.Add
{
    public class ConnectivityAdder : Adder
    {
        public ConnectivityAdder(DrcDocument doc) : base(doc) { }

        public override void Add(DrcResult dr)
        {
            var checker = new ConnectivityChecker(_doc, DrcResultType.Connectivity);
            dr.Checkers.Add(checker);
        }
    }
}
