/*
 * A Code subtype that adds nothing; Id, Name and Description come from Code.
 */
namespace WiringSystem.Model.Codes
{
    public class EtcPartCode : Code
    {
        public EtcPartCode() : base() { }
    }
}
