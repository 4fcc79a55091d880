/*
 * Lists eight kinds of location information, valued 0 to 7 in declaration order.
 */
namespace WiringSystem.Presentor.Gui
{
    public enum LocInfo
    {
        Location,
        InternalNumber,
        ManufactureNumber,
        Option,
        Blank,
        ShrinkTube,
        PlateMaterial,
        ConnectorNumber
    }
}
