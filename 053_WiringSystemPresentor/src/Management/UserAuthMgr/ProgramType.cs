/*
 * Numbers the program modules 0 to 11 with explicit int values, so the stored numbers stay the
 * same if members are reordered.
 */
namespace WiringSystem.Presentor.Management.UserAuthMgr
{
    public enum ProgramType : int
    {
        Design = 0,
        Library = 1,
        Cost = 2,
        Sub = 3,
        Topology = 4,
        Login = 5,
        Dsv = 6,
        Rnl = 7,
        Fbd = 8,
        Viewer = 9,
        Symbol = 10,
        RemoteServer = 11
    }
}
