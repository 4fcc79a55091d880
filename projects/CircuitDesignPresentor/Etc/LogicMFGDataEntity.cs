// Written from its callers (051 Etc/LogicMFGSync.cs) because no file of the tree held it.
// TableOrder is compared with EntityPack.Type of the MFG design's models whose figures carry the
// "Table", "Symbol" and "Joint" tags: the connectors, -8000 (see Helper/MFG/MfgCodes.cs).
// EntityOrder keys ObjectCreationManager.CreationInfos where wires are renamed: the wire entry.
// LogicSchmConnType.Part is the schematic type of a part placed on a logic wire (a splice); no
// file gives its number, so the splice's entity type is chosen.
using CircuitDesignPackage;

namespace CircuitDesignPresentor.Etc
{
    /// <summary>
    /// Entity kinds the logic/MFG synchronisation reads.
    /// </summary>
    public static class LogicMFGDataEntity
    {
        public const int TableOrder = -8000;
        public const EntityType EntityOrder = EntityType.Wire;
    }

    /// <summary>
    /// Schematic types of a logic design that the synchronisation tells apart.
    /// </summary>
    public static class LogicSchmConnType
    {
        public const int Part = (int)EntityType.Splice;
    }
}
