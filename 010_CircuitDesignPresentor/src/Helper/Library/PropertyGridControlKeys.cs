/*
 * Keys naming property grid controls, from part fields such as name, library and revision to pin
 * number, name and type.
 */
namespace CircuitDesignPresentor.Helper.Library
{
    public enum PropertyGridControlKeys
    {
        Name,
        Category,
        ViewType,
        DefaultPinName,
        PinStartNumber,
        Library,
        SerialNumber,
        Manufacturer,
        PartNumber,
        CustomerNumber,
        CavityCount,
        Revision,
        PinNumber,
        PinName,
        InputPin,
        OutputPin,
        PinType,
        State,
    }
}
