using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Gui.Print;
using DevExpress.XtraEditors;
using ZenbeNex;
using CircuitDesignPresentor.Gui.Report;
// using CircuitDesignPresentor.View; (no file declares this namespace)
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using LocalizationPackage;
// using Lemonade.Utility.Shapes; (no file declares this namespace)
// using CircuitDesignPresentor.Report; (no file declares this namespace)
// using CircuitDesignPackage.Report.DrcUtil; (no file declares this namespace)
using System.Windows.Forms;
// using CircuitDesignPresentor.Drawing; (no file declares this namespace)
using CircuitDesignPackage.Misc;
using DevExpress.Xpo;
using CircuitDesignPresentor;
using NetDataPkg;
using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.Gui.Etc;
using CircuitDesignPresentor.Network;
using ProjectSystem.CommandManager;

namespace ProjectSystem
{
    /// <summary>
    /// View zoom commands. Each one assumes CAD is a CadControl; any other type gives null and
    /// throws at the call.
    /// </summary>
    public class CameraCmdMgr : CmdMgr
    {
        public CameraCmdMgr(IApp app) : base(app)
        {
        }

        #region FileCmd
        public bool ZoomIn()
        {
            (CAD as ZenbeNex.CadControl).ZoomIn();
            return true;
        }

        public bool ZoomOut()
        {
            (CAD as ZenbeNex.CadControl).ZoomOut();
            return true;
        }

        public bool ZoomArea()
        {
            (CAD as ZenbeNex.CadControl).ActivateZoomByDragArea();
            return true;
        }

        public bool ZoomAll()
        {
            (CAD as ZenbeNex.CadControl).ZoomDocumentArea();
            return true;
        }
        #endregion /*FileCmd*/
    }
}
