/*
 * Maps the four camera commands to the active design's presentor viewed as a CadControl: step zoom
 * in, step zoom out, start a drag-area zoom, and fit the document area. Each one returns true.
 */
using CircuitDesignPackage.Document;
using ZenbeNex;

namespace ProjectSystem
{
    public class CameraCmdMgr : CmdMgr
    {
        #region //   Camera

        public CameraCmdMgr(IApp app) : base(app) { }

        public bool ZoomIn()
        {
            (CAD as CadControl).ZoomIn();
            return true;
        }
        public bool ZoomOut()
        {
            (CAD as CadControl).ZoomOut();
            return true;
        }
        public bool ZoomArea()
        {
            (CAD as CadControl).ActivateZoomByDragArea();
            return true;
        }
        public bool ZoomAll()
        {
            (CAD as CadControl).ZoomDocumentArea();
            return true;
        }
        #endregion
    }
}
