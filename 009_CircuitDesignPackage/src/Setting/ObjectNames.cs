/*
 * Declares an empty internal class with no members in the Setting namespace.
 */
namespace CircuitDesignPackage.Setting
{
    class ObjectNames
    {
    }
}
