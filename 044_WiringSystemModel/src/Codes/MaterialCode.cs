/*
 * A Code subtype without members of its own; all its state is inherited.
 */
namespace WiringSystem.Model.Codes
{
    public class MaterialCode : Code
    {
        public MaterialCode() : base() { }
    }
}
