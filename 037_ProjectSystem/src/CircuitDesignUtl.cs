/*
 * Loads and saves the images of one circuit design through two small classes, each holding the app
 * and design passed to its constructor. Load hands the design to IOHelper.SetImages. Save wraps
 * the design in an NMCUpdateDrawingImages message and sends it with NetObjUtil.SendDefault. Both
 * return the bool result of that call.
 */
using System.Windows.Forms;

using WW.Cad.Drawing;
using WW.Cad.Geom;
using WW.Cad.Drawing.GDI;

// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)
using ZenbeNex;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Ribbon;

using CircuitDesignPackage;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using NetDataPkg;
using CircuitDesignPackage.Document;

namespace ProjectSystem
{
    public class DiagramImageLoader
    {
        readonly IApp _app;
        readonly ICircuitDesign _design;

        public DiagramImageLoader(IApp app, ICircuitDesign design)
        {
            _app = app;
            _design = design;
        }

        public bool Load()
        {
            return IOHelper.SetImages(_design);
        }
    }

    public class DiagramImageSaver
    {
        readonly AboveApp _app;
        readonly ICircuitDesign _design;

        public DiagramImageSaver(AboveApp app, ICircuitDesign design)
        {
            _app = app;
            _design = design;
        }

        public bool Save()
        {
            var nmc = new NMCUpdateDrawingImages(_design);
            // The cast passes the message as an INetMessageCreator, which is the form SendDefault
            // receives here.
            return NetObjUtil.SendDefault((INetMessageCreator)nmc);
        }
    }
}
