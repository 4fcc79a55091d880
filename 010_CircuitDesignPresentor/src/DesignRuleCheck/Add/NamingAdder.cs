/*
 * Registers the naming check on a result: Add builds a NamingChecker over the document given to
 * the constructor and appends it to the result's checker list.
 */
using CircuitDesignPackage.Document;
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
