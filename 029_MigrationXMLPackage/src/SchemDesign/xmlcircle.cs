/*
 * Holds a circle as x, y and radius in doubles, plus a bool flag named visivility.
 */
namespace Migration.XMLPackage.SchemDesign
{
    public class xmlcircle
    {
        /// <summary>
        /// A new circle has zero radius at (0, 0) and visivility set to false.
        /// </summary>
        public xmlcircle()
        {
            this.y = 0;
            this.x = 0;
            this.visivility = false;
            this.radius = 0;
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
        public bool visivility
        {
            get;
            set;
        }
        public double radius
        {
            get;
            set;
        }
    }
}
