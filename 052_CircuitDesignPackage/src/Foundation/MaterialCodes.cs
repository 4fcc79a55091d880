/*
 * Code subclass adding a MaterialCode string that starts empty; the base Code part is set up by
 * Code's own constructor.
 */
using CircuitDesignPackage.Codes;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Foundation
{
    public class MaterialCodes : Code
    {
        public string MaterialCode { get; set; }

        public MaterialCodes()
        {
            MaterialCode = string.Empty;
        }
    }
}
