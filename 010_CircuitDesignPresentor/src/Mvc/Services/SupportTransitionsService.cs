/*
 * TransitionService passes start and end calls straight to an ISupportTransitions target.
 * EnterTransition wraps any ITransitionService in a disposable batch that calls StartTransition as
 * soon as it is built and EndTransition with the same flag on Dispose. A using block therefore
 * brackets its work between the two calls.
 */
using CircuitDesignPresentor.Mvc.ViewModel;
using System;

namespace CircuitDesignPresentor.Mvc.Services
{
    class TransitionService : ITransitionService
    {
        ISupportTransitions supportTransitions;
        public TransitionService(ISupportTransitions supportTransitions)
        {
            this.supportTransitions = supportTransitions;
        }
        public void StartTransition(bool effective)
        {
            supportTransitions.StartTransition(effective);
        }
        public void EndTransition(bool effective)
        {
            supportTransitions.EndTransition(effective);
        }
    }

    public static class TransitionServiceExtension
    {
        class TransitionBatch : IDisposable
        {
            ITransitionService service;
            bool effective;
            /// <summary>
            /// StartTransition runs in the constructor, so the transition is already open when
            /// EnterTransition returns.
            /// </summary>
            public TransitionBatch(ITransitionService service, bool effective)
            {
                this.effective = effective;
                this.service = service;
                service.StartTransition(effective);
            }
            /// <summary>
            /// Dispose reuses the flag stored at construction, so start and end always receive the
            /// same value.
            /// </summary>
            public void Dispose()
            {
                service.EndTransition(effective);
            }
        }
        public static IDisposable EnterTransition(this ITransitionService service, bool effective)
        {
            return new TransitionBatch(service, effective);
        }

    }
}
