/*
 * Flags a wire string as special when it contains SldChar "#" or SthChar "%"; HvChar and SldChar2
 * are not checked.
 */
namespace CircuitDesignPresentor.Create.MFGCrimp
{
    public static class CrimpHelper
    {
        public static bool isSpecialWire(string wireStr)
        {
            return wireStr.Contains(SldChar) || wireStr.Contains(SthChar);
        }

        public static string SldChar = "#";
        public static string SthChar = "%";
        public static string HvChar = "@";
        public static string SldChar2 = "(s)";
    }
}
