/*
 * Fixed integer positions 0 to 4 for harness code, CSA, color, option and material; the class
 * holds no state.
 */
using ZenbeNex;
// using Lemonade.Geometry; (no file declares this namespace)

namespace CircuitDesignPackage.Entity
{
    public class WireTextDummyIndice
    {
        public WireTextDummyIndice() { }
        public const int HarnessCode = 0;
        public const int CSA = 1;
        public const int Color = 2;
        public const int Option = 3;
        public const int Material = 4;
    }
}
