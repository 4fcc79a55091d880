/*
 * Adds an electric device rule checker for the document to the design rule check result's list of
 * checkers.
 */
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.DesignRuleCheck.Check;

namespace CircuitDesignPresentor.DesignRuleCheck.Add
{
    public class ElectricDeviceAdder : Adder
    {
        public ElectricDeviceAdder(DrcDocument doc) : base(doc)
        {
        }

        public override void Add(DrcResult dr)
        {
            ElectricDeviceChecker checker = new ElectricDeviceChecker(_doc, DrcResultType.ElectricDevice);
            dr.Checkers.Add(checker);
        }
    }
}
