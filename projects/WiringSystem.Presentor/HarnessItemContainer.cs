// Written from its caller because no file of the tree held it: DesignLoader (053 Helper/DesignLoader.cs)
// registers one container per member in the part assignment container of every design it loads, so
// designs saved before these kinds existed can take them. No item class of the tree names these kinds
// and no file numbers them; the loader only needs a distinct key per kind, so they take codes of their
// own below -31000, apart from every ItemCategory and FigureCategory code and from the harness codes
// of HarnessCategories.cs (-30000 to -30161).
namespace WiringSystem.Presentor
{
    /// <summary>
    /// Part data kinds a harness design keeps in its part assignment container besides the part
    /// assignments (pin and connector specifications, protection materials, junction kinds).
    /// </summary>
    public enum HarnessItemContainer
    {
        ForceObjStd = -31001,
        PinNumber = -31002,
        PinAlign = -31003,
        ConnectorMash = -31004,
        SeriesRow = -31005,
        Driver = -31006,
        PinNo = -31007,
        BraidSleeve = -31008,
        OmRallsenker = -31009,
        OmTeipu = -31010,
        InsuEndChk = -31011,
        Plastic = -31012,
        PhysicalProperty = -31013,
        JuncFF = -31014,
        JuncBF = -31015,
        JuncPF = -31016,
        JuncSpecial = -31017,
        JuncChem = -31018,
    }
}
