/*
 * Names graphic attributes: stroke and fill colour, thickness, line style, font and font style.
 */
namespace CircuitDesignPackage.Manager {
    public enum GraphicTypes {
        COLOR,
        FILLCOLOR,
        THICKNESS,
        LINESTYLE,
        Font,
        FontStyle
    }
}
