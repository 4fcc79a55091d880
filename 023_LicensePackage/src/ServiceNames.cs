/*
 * String constants naming the check-in, check-out and validity services.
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
