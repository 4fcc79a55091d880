/*
 * Values start at 1, so a zero value matches no named type.
 */
namespace LicensePackage
{
    public enum LicenseType
    {
        Term = 1,
        Permanent = 2,
        Ticket = 3
    }
}
