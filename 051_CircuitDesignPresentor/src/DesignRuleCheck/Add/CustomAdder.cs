/*
 * Adds a custom rule checker for the document to the design rule check result's list of checkers.
 */
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.DesignRuleCheck.Check;

namespace CircuitDesignPresentor.DesignRuleCheck.Add
{
    public class CustomAdder : Adder
    {
        public CustomAdder(DrcDocument doc) : base(doc)
        {
        }

        public override void Add(DrcResult dr)
        {
            CustomChecker checker = new CustomChecker(_doc, DrcResultType.Custom);
            dr.Checkers.Add(checker);
        }
    }
}
