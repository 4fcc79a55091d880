/*
 * A CodeElement that adds an Argb integer, set to 0 by the constructor.
 */
namespace WiringSystem.Model.Codes
{
    public class ColorCodeElement : CodeElement
    {
        public ColorCodeElement() : base()
        {
            this.Argb = 0;
        }
        public int Argb { get; set; }
    }
}
