/*
 * File extensions with the leading dot, in the letter case shown.
 */
namespace CircuitDesignPackage.Data
{
    public class ExtensionCol
    {
        public const string Xlsx = ".xlsx";
        public const string png = ".png";
    }
}
