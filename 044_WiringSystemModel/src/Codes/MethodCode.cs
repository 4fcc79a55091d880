/*
 * A Code subtype adding no members; its constructor only calls Code's.
 */
namespace WiringSystem.Model.Codes
{
    public class MethodCode : Code
    {
        public MethodCode() : base() { }
    }
}
