/*
 * Adds a consistency rule checker for the document to the design rule check result's list of
 * checkers.
 */
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.DesignRuleCheck.Check;

namespace CircuitDesignPresentor.DesignRuleCheck.Add
{
    public class ConsistencyAdder : Adder
    {
        public ConsistencyAdder(DrcDocument doc) : base(doc)
        {
        }

        public override void Add(DrcResult dr)
        {
            ConsistencyChecker checker = new ConsistencyChecker(_doc, DrcResultType.Consistency);
            dr.Checkers.Add(checker);
        }
    }
}
