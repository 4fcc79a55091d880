/*
 * Wraps a single paramextent, which the constructor creates so Paramextent is not null until a
 * caller sets it.
 */
namespace Migration.XMLPackage.SchemDesign
{
    public class xmlparameters
    {
        public xmlparameters()
        {
            this.Paramextent = new paramextent();           
        }
        public paramextent Paramextent
        {
            get;
            set;
        }
    }
}
