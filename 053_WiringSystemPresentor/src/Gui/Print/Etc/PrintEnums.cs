/*
 * Declares six small print-setting enums, for capture area, horizontal and vertical fit position,
 * page color mode, page orientation and measurement unit, each valued from 0 in declaration order.
 */
namespace WiringSystem.Presentor.Gui.Print.Etc
{
    public enum CameraArea
    {
        SelectAll,
        MouseArea,
        FullScreen
    }

    public enum FitHorizontalPosition
    {
        Left,
        Center,
        Right
    }

    public enum FitVerticalPosition
    {
        Top,
        Center,
        Bottom
    }

    public enum PageColor
    {
        Color,
        Mono,
        GrayScale
    }

    public enum PageDir
    {
        Landscape,
        Portrait
    }

    public enum Units
    {
        mm,
        inch
    }
}
