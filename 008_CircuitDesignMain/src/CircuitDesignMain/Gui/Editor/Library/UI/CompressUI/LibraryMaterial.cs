/*
 * Wraps one string, Mat, set through the constructor or later through the property.
 */
namespace CircuitDesignMain.Gui.Editor.Library.UI.CompressUI
{
    public class LibraryMaterial
    {
        private string em;

        public string Mat
        {
            get => em;
            set => em = value;
        }

        public LibraryMaterial()
        {
        }

        public LibraryMaterial(string mat) => this.Mat = mat;
    }
}
