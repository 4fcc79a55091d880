// Written from its caller (051 Gui/PropertyM/PnlGeneralLogic.UpdateData.cs) because no file of the tree held
// it. The caller reads each member through ToString() as the key of an attribute in the property
// grid's visibility map and in the connections' VisibleAttributes and FollowSchms, so the member
// names are those keys (the 010 copy of the panel writes the same keys as strings: "Name",
// "PartNo", "SerialNo", "CustomerNo", "HarnessCode", "Option", "ObjSymbol", "Number", "Plate",
// "CSA", "Color", "Material" ...); no number is read.
namespace CircuitDesignPresentor.Gui.PropertyM
{
    /// <summary>
    /// Attribute keys the general property panel shows, hides and labels.
    /// </summary>
    public enum AttrName
    {
        Name,
        PartNo,
        PartNumber,
        SerialNo,
        Series,
        CustomerNo,
        CustomerNumber,
        HarnessCode,
        Option,
        OptionCode,
        Symbol,
        ObjSymbol,
        Description,
        Number,
        PinNumber,
        PinType,
        Plate,
        CSA,
        Color,
        Material,
        Length,
        Temperature,
        EMC,
        LibraryId,
        DevLibrary,
    }
}
