/*
 * Base class that keeps the IApp passed at construction for derived actions.
 */
using CircuitDesignPackage.Document;
namespace ProjectSystem
{
    public abstract class ProjectAction
    {
        protected readonly IApp _app;

        public ProjectAction(IApp app)
        {
            _app = app;
        }
    }
}
