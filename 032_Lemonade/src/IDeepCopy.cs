/*
 * Declares one method that makes a deep copy and returns it as object.
 */
namespace Lemonade
{
    public interface IDeepCopy
    {
        object CreateDeepCopy();
    }
}
