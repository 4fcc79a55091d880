/*
 * Start and end transition hooks, each taking an effective flag.
 */
namespace CircuitDesignPresentor.Mvc.ViewModel
{
    public interface ISupportTransitions
    {
        void StartTransition(bool effective);
        void EndTransition(bool effective);
    }
}
