/*
 * Runnable action contract: Run returns success, while ErrorMessage and ResultObject describe the
 * outcome.
 */
namespace Lemonade.Core
{
    public interface IActionRunner
    {
        bool Run();

        string ErrorMessage { get; }

        object ResultObject { get; }
    }
}
