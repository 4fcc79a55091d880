/*
 * Lists twelve program modules with implicit values 0 to 11, so inserting a member renumbers every
 * member after it.
 */
namespace WiringSystem.Presentor
{
    public enum ProgramModuleType
    {
        HarnessDesign,
        Libary,
        Symbol,
        Cost,
        Sub,
        Topology,
        Logic,
        Dsv,
        Assemble,
        Fbd,
        Viewer,
        RemoteServer,        
    }
}
