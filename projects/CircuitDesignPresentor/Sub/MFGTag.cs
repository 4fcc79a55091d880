// Written from its caller (051 Sub/GroupConnectorDataForNesting) because no file of the tree held
// it. The caller reads only the names (nameof), which are the Tag texts the connector figures of a
// manufacturing drawing carry (MFGHelper.CircuitUnionsAndSymbols and SymbolFigureModifier set "SymbolHoleNum" and
// "SymbolHoleArea", the connector symbol its "ConnLocation" text); the numbers are not used.
namespace CircuitDesignPresentor.Sub
{
    /// <summary>
    /// Tags of the parts of a connector figure in a part drawing.
    /// </summary>
    public enum MFGTag
    {
        ConnLocation,
        SymbolHoleNum,
        SymbolHoleArea,
        Twist,
        EndLength,
        SubMaterial,
    }
}
