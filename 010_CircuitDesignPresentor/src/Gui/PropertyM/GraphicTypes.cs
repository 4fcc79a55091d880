/*
 * Graphic property kinds: color, fill color, thickness, line style, font, font style.
 */
namespace CircuitDesignPresentor.Gui.PropertyM
{
    public enum GraphicTypes
    {COLOR, FILLCOLOR, THICKNESS, LINESTYLE, Font, FontStyle }
}
