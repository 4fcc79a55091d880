/*
 * Copy mode choices: Swallow, Deep and GeometryConvert.
 */
namespace CircuitDesignPresentor
{
    public enum CopyMode
    {
        Swallow,

        Deep,

        GeometryConvert
    }
}
