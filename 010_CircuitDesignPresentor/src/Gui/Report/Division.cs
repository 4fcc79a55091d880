/*
 * Two report divisions, CHS and CADVISOR, internal to this assembly.
 */
namespace CircuitDesignPresentor.Gui.Report
{
    enum Division
    {
        CHS,
        CADVISOR
    }
}
