/*
 * Adds to a DrcResult's checker list an ElectricDeviceChecker built on the shared document with
 * the Electric result type; each Add call appends a new checker.
 */
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.DesignRuleCheck.Check;

#region Alias

#endregion

namespace CircuitDesignPresentor.DesignRuleCheck.Add
{
    public class ElectricDeviceAdder : Adder
    {
        public ElectricDeviceAdder(DrcDocument doc)
            : base(doc)
        {
        }

        public override void Add(DrcResult dr)
        {
            var ed = new ElectricDeviceChecker(_doc, DrcResultType.Electric);
            dr.Checkers.Add(ed);
        }
    }
}
