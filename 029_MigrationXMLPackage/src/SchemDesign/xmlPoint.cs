/*
 * Holds a mutable x/y pair of doubles that starts at (0, 0); xmlpolygon and xmlpolyline keep lists
 * of these.
 */
namespace Migration.XMLPackage.SchemDesign
{
    public class xmlPoint
    {
        public xmlPoint()
        {
            this.y = 0;
            this.x = 0;
        }
        public double y
        {
            get;
            set;
        }
        public double x
        {
            get;
            set;
        }
    }
}
