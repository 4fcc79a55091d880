/*
 * Standard is the zero default; LicenseContent stores these values by name.
 */
namespace LicensePackage
{
    public enum PricePolicy
    {
        Standard,
        Low,
        High
    }
}
