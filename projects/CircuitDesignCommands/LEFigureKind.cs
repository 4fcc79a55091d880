// Written from its caller (049 DrawingCommand/MFG/RemoveMultibindedCavityInfoRowCommand.cs)
// because no file of the tree held it: the figure kind the command accepts as a row of a
// connector's cavity information table. TEXT is the category CircuitDesignPresentor's
// CreationHelper gives the cavity-number text of each row (-9999).
namespace CircuitDesignCommands
{
    public enum LEFigureKind
    {
        TEXT = -9999,
    }
}
