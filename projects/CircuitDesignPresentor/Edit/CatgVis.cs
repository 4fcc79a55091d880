// Written from its callers (051 Edit/EditHelper.cs) because no file of the tree held it. The older
// copy of EditHelper (010) tests the same connector categories against EntityType's
// connector_inst_schm, cascade_inst_schm and casing_connector_schm, so those three members take
// these values, except Connector: the MFG connector that carries cavity rows is drawn with
// category -8000 (WireHarnessPartAttachement: 007 ConvertConnectorCommand, 051 Create/MFG
// ConnectorCreator; 051 CreationHelper.UpdateCavityInfoRows takes the cavity count of type -8000
// where the 010 copy names Connector). The cavity-table and dimension categories, which no other
// file names, follow after the last EntityType value so that no figure of another kind falls into them.
using CircuitDesignPackage;

namespace CircuitDesignPresentor.Edit
{
    /// <summary>
    /// Figure categories (IFigure.Category) of the manufacturing connector drawings that the edit
    /// rules single out.
    /// </summary>
    public enum CatgVis
    {
        Connector = EntityType.WireHarnessPartAttachement,
        MatchingConnector = EntityType.cascade_inst_schm,
        MatchingConnectorWithCavityTable = EntityType.casing_connector_schm,
        CavityStyle = EntityType.MFG_CAVITY_PART + 1,
        CavityNum,
        SpaceGridDim,
        FreeDim,
    }
}
