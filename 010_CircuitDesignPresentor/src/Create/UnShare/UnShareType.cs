/*
 * Sharing scope cases: one shared in project, one or multiple in design.
 */
namespace CircuitDesignPresentor.Create.UnShare
{
    public enum UnShareType
    {
        OneSharedInProject,
        OneSharedInDesign,
        MultipleSharedInDesign,
    }
}
