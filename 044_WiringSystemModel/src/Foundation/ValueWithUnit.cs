/*
 * Base class for values with a unit; it holds only the unit component's id, which starts as an
 * empty string.
 */
namespace WiringSystem.Model.Foundation
{
    public abstract class ValueWithUnit 
    {
        #region public properties

        public string UnitComponentId { get; set; }

        #endregion

        #region public methods

        protected ValueWithUnit()
        {
            UnitComponentId = "";
        }

        #endregion
    }
}
