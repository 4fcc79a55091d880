/*
 * Base for project actions, keeping the app they act on.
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
