/*
 * Names of code sets, kept as static readonly strings that callers read at run time. Two stored
 * texts differ from their field names: WireMaterialToGenerationCode holds MatToWireCode and
 * ColorCodeToGenerationCode holds ColorCodeToGenCode.
 */
namespace WiringSystem.Model.Codes
{
    public class CodeNames
    {
        public static readonly string GroupCode = "GroupCode";
        public static readonly string ShieldCode = "ShieldCode";
        public static readonly string SpotCode = "SpotCode";
        public static readonly string WireMaterialToGenerationCode = "MatToWireCode";
        public static readonly string ColorCodeToGenerationCode = "ColorCodeToGenCode";
        public static readonly string ColorCode = "ColorCode";
    }
}
