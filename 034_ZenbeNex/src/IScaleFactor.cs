/*
 * Exposes a single settable scale factor.
 */
namespace ZenbeNex
{
    public interface IScaleFactor
    {
        double ScaleFactor { get; set; }
    }
}
