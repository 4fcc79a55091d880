/*
 * The same start and end transition pair as ITransitionService, each taking an effective flag.
 */
namespace CircuitDesignPresentor.Mvc.ViewModel
{
    public interface ISupportTransitions
    {
        void StartTransition(bool effective);

        void EndTransition(bool effective);
    }
}
