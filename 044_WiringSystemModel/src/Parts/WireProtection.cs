/*
 * Wire protection part adding a type string and a type-dependent parameter string to Part, both
 * empty by default.
 */
namespace WiringSystem.Model.Parts
{
    public class WireProtection : Part
    {
        public string Type { get; set; }
        public string TypeDependentParameter { get; set; }


        public WireProtection()
        {
            Type = "";
            TypeDependentParameter = "";
        }
    }
}
