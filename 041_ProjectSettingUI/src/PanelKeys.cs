/*
 * Integer keys for the settings panels, numbered from 1; no member has the value 0.
 */
namespace ProjectSettingUI
{
    public enum PanelKeys : int
    {
        Position = 1,
        Color = 2,
        StrokeStyle = 3,
        TxtStyle = 4,
        TxtSize = 5
    }
}
