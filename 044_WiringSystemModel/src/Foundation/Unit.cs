/*
 * Describes a unit as an SI prefix, a unit name and a dimension, all starting at None. Both
 * constructors set Category to Categories.Unit. The copy constructor does so after
 * ModelCopyHelper.SetBaseProperty, so that value is the one that remains.
 */
namespace WiringSystem.Model.Foundation
{
    public class Unit : BaseItem
    {
        public SIPrefix Prefix { get; set; }

        public SIUnitName Subfix { get; set; }

        public SIUnitDimension Dimension { get; set; }

        public Unit()
        {
            Prefix = SIPrefix.None;
            Subfix = SIUnitName.None;
            Dimension = SIUnitDimension.None;

            Category = Categories.Unit;
        }

        public Unit(Unit u)
        {
            ModelCopyHelper.SetBaseProperty(u, this);
            Prefix = u.Prefix;
            Subfix = u.Subfix;
            Dimension = u.Dimension;

            Category = Categories.Unit;
        }

    }
}
