// Written from their callers because no file of the tree holds them: the sub-types of a library part
// (LibraryBasis.SubType, stored as the member's name) that the 008 library editor lists per part type
// (PnlPartStandardInfo, PnlWireStandardInfo) and gives a new part (ucNew: SealType.None,
// ExteriorType.None), beside PlugType and TerminalType. Members: the names the tree stores where
// one shows them; the rest chosen for this build (README "Values chosen for this build").
namespace CircuitDesignPackage.Data
{
    /// <summary>Seal parts: a cavity's seal is a wire seal or a blank seal (PropertyTreeData's cavity groups).</summary>
    public enum SealType { None, WireSeal, BlankSeal }

    /// <summary>Exterior parts: the importers store Grommet and Protector (ExcelUploader) and Clip (XmlHelper).</summary>
    public enum ExteriorType { None, Grommet, Protector, Clip }

    /// <summary>Joint parts (chosen: the joint kinds of the BOM, 053 JointType; the editor puts an empty choice first).</summary>
    public enum JointType { General, Special }

    /// <summary>ETC parts (chosen: the ETC library types CreationHelper maps to entities).</summary>
    public enum EtcType { Bracket, Retainer, Label }

    /// <summary>Element parts (chosen: the electric element entity kinds Fuse, Relay, Bulb, Switch).</summary>
    public enum ElementType { Fuse, Relay, Bulb, Switch }

    /// <summary>Cable parts: the multicore kinds (MulticoreEntity.MulticoreSubType).</summary>
    public enum WireSpecialType { Twisted, ShieldedCore, Hybrid }
}
