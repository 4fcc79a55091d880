/*
 * Base for classes that register design-rule checkers on a DrcResult, keeping the DrcDocument
 * passed to the constructor for subclasses.
 */
using CircuitDesignPackage.Report;

#region Alias

#endregion

namespace CircuitDesignPresentor.DesignRuleCheck.Add
{
    public abstract class Adder
    {
        protected DrcDocument _doc;

        public abstract void Add(DrcResult dr);

        public Adder(DrcDocument doc)
        {
            _doc = doc;
        }
    }
}
