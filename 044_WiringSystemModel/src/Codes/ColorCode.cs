/*
 * A Code subtype with no members of its own; everything comes from Code.
 */
namespace WiringSystem.Model.Codes
{
    public class ColorCode : Code
    {
        public ColorCode() : base() { }
    }
}
