/*
 * Registers the consistency check on a result: Add builds a ConsistencyChecker over the document
 * given to the constructor and appends it to the result's checker list.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.DesignRuleCheck.Check;

namespace CircuitDesignPresentor.DesignRuleCheck.Add
{
    public class ConsistencyAdder : Adder
    {
        public ConsistencyAdder(DrcDocument doc)
            : base(doc)
        {
        }

        public override void Add(DrcResult dr)
        {
            ConsistencyChecker checker = new ConsistencyChecker(_doc, DrcResultType.Consistency);
            dr.Checkers.Add(checker);
        }
    }
}
