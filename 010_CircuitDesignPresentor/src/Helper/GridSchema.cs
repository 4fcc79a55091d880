/*
 * An empty class with no fields and only a parameterless constructor.
 */
using NHibernate.Mapping;

namespace CircuitDesignPresentor.Helper
{
    public class GridSchema
    {
        public GridSchema()
        {
        }
    }
}
