/*
 * A double quantity tied to a unit through the inherited UnitComponentId. The parameterless
 * constructor yields zero, and the copy constructor makes a separate object carrying both the
 * component and the unit id.
 */
namespace WiringSystem.Model.Foundation
{
    public class NumericalValue : ValueWithUnit 
    {
        #region public properties

        public double Component { get; set; } // 组分（成分）

        #endregion

        #region public methods

        public NumericalValue(double valComponent)
        {
            Component = valComponent;
        }

        public NumericalValue(NumericalValue nv)
        {
            Component = nv.Component;
            UnitComponentId = nv.UnitComponentId;
        }

        public NumericalValue() : this(0)
        {
        }

        #endregion
    }
}
