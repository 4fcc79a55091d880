/*
 * Extends the Code base type with one material code string, initialised to empty rather than null.
 */
namespace CircuitDesignPackage.Foundation
{
    public class MaterialCodes: CircuitDesignPackage.Codes.Code
    {
        public MaterialCodes()
        {
            MaterialCode = string.Empty;
        }
        string _materialCode;
        public string MaterialCode
        {
            get { return _materialCode; }
            set { _materialCode = value; }
        }
    }

}
