/*
 * Registers a custom design rule check: Add appends a CustomChecker, built on the adder's document
 * with the Custom result type, to the result's checker list.
 */
using System.Data.OleDb;
using AccessConfigService;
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
            var cc = new CustomChecker(_doc, DrcResultType.Custom);
            dr.Checkers.Add(cc);
        }
    }
}
