/*
 * Assembly-internal callback that takes one T value and returns nothing.
 */
namespace WiringSystem.Presentor.Tool
{
    internal delegate void TreeVisitor<T>(T nodeData);
}
