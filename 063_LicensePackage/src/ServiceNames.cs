/*
 * Names of the check-in, check-out and validation service operations.
 */
namespace LicensePackage
{
    public class ServiceNames
    {
        public const string CheckIn = "CheckIn";
        public const string CheckOut = "CheckOut";
        public const string Valid = "Valid";
    }
}
