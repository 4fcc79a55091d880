/*
 * Named integer positions 0 to 4 for HarnessCode, CSA, Color, Option and Material, so code can
 * index by name.
 */
namespace CircuitDesignPackage.Entity
{
    public class WireTextDummyIndice
    {
        public const int HarnessCode = 0;
        public const int CSA = 1;
        public const int Color = 2;
        public const int Option = 3;
        public const int Material = 4;

        public WireTextDummyIndice()
        { }
    }
}
