// Written from its caller because no file of the tree held it: the object command
// (CircuitDesignCommands 049 CreateObjectCommand.GetCandidateExteriorFigure) takes a single selected
// primitive figure as an exterior candidate when its category is Exterior; the 007 copy of the same
// method compares with -89, the group figure's category (ZenbeNex.FigureCategory.Group).
namespace CircuitDesignPresentor
{
    /// <summary>
    /// Categories of the figures drawn by hand on an MFG drawing.
    /// </summary>
    public enum DrawingLayerCategory
    {
        Exterior = (int)ZenbeNex.FigureCategory.Group,
    }
}
