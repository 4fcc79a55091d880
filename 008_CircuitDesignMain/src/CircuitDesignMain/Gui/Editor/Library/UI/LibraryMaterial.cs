/*
 * Holds one material string as a grid row object; ui_material binds a list of these and reads the
 * Mat value from its first column.
 */
namespace CircuitDesignMain.Gui.Editor.Library.UI
{
    public class LibraryMaterial
    {
        private string mat;

        public LibraryMaterial()
        {
        }

        public LibraryMaterial(string mat)
        {
            this.Mat = mat;
        }

        public string Mat
        {
            get
            {
                return this.mat;
            }
            set
            {
                this.mat = value;
            }
        }
    }
}
