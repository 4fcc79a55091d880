/*
 * Single-method action contract whose Do returns a bool result.
 */
namespace ProjectSystem
{
    public interface IProjectAction
    {
        bool Do();
    }
}
