/*
 * Returns a center-strip joint creator, with no creation info set, only for category -9990; every
 * other value gives null.
 */
using ZenbeNex;

namespace WiringSystem.Presentor.Symbol
{
    public static class HarnessSymbolFactory
    {
        public static ISymbolCreator Create(int catg)
        {
            if (catg == -9990)
            {
                return new CenterStripJointSymbol();
            }
            else return null;
        }    
    }
}
