/*
 * Numbers eight option categories from 1 to 8, so the default value 0 names no member.
 */
namespace WiringSystem.Presentor.Management
{
    public enum OptionCategory
    {
        REGION = 1,
        HANDLE = 2,
        ENG_K = 3,
        ENG_E = 4,
        MISSION = 5,
        BODY = 6,
        M_YEAR = 7,
        FRAME = 8
    }
}
