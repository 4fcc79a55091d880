/*
 * Contract for a runnable action whose Run reports success, with an error message and a result
 * object.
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
