/*
 * Two-value selector for color changes: Stroke is 0 and Fill is 1.
 */
namespace CircuitDesignCommands
{
    public enum ChangeColorType
    {
        Stroke = 0,
        Fill = 1,
    }
}
