// Written from its callers because no file of the tree held it: the members are the values the
// callers across the tree name (NetObjGetter.GetDiagramMems, ProjectRepairer, OptionReplacer,
// Simulation's NetDiagram), in the order the callers first name them. The callers only use them
// as dictionary keys, never by number.
namespace CircuitDesignPackage.Document
{
    /// <summary>
    /// One kind of document that belongs to a design and is read from the server with it; a caller
    /// lists the kinds it needs as the keys of a dictionary (the int values are not used).
    /// </summary>
    public enum DocumentCategory
    {
        Entity,
        EntityConnectivity,
        SchematicConnectivity,
        DesignUsage,
        UnitRequest,
        Sheet,
        Geometry,
        Document,
        SchematicConn,
        EntityConn,
        Diagram,
        ProtoSymbol,
        UnitSymbol,
        FrameFigures,
        SchematicFigures,
        Usages,
        Library,
        Connectivity,
        Schematic,
        Usage,
        CircuitSheet,
        Drawing,
        BasicSymbol,
        SystemBlock,
        Module,
    }
}
