/*
 * Three area choices: select all, mouse area, or full screen.
 */
namespace CircuitDesignPresentor.Gui.Print.Etc
{
    public enum CameraArea
    {
        SelectAll,
        MouseArea,
        FullScreen
    }
}
