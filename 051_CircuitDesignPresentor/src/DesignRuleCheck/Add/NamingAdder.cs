/*
 * Adds a naming rule checker for the document to the design rule check result's list of checkers.
 */
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.DesignRuleCheck.Check;

namespace CircuitDesignPresentor.DesignRuleCheck.Add
{
    public class NamingAdder : Adder
    {
        public NamingAdder(DrcDocument doc) : base(doc)
        {
        }

        public override void Add(DrcResult dr)
        {
            NamingChecker checker = new NamingChecker(_doc, DrcResultType.Naming);
            dr.Checkers.Add(checker);
        }
    }
}
