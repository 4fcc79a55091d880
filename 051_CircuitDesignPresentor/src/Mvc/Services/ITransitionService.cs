/*
 * Starts and ends a transition, each call taking an effective flag.
 */
namespace CircuitDesignPresentor.Mvc.Services
{
    public interface ITransitionService
    {
        void StartTransition(bool effective);

        void EndTransition(bool effective);
    }
}
