/*
 * Loads stored diagrams into CircuitDesign objects. The abstract base keeps the app, the database
 * record and an optional cache of Design documents keyed by record id. LoadDocument reuses a
 * cached document or fetches and caches one. DiagramMsgPackLoader reads the diagram memory with
 * its packed geometry and unpacks it into a figure container. It copies that into a container
 * bound to a CadControl, then sets up layers and grid. It wraps the result in a CircuitDesign and,
 * for editing, installs controller factories and ghost grip drawers. LoadForPdf follows the same
 * path on a caller-supplied control, without the grid, hit-order, controller or drawer steps.
 */
using CircuitDesignPackage.Document;
using System.Collections.Generic;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Helper;
// using Lemonade.Ex.Presentor; (no file declares this namespace)
// using Lemonade.Undo; (no file declares this namespace)
using CircuitDesignPackage;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Controller;
using CircuitDesignPresentor.ExtendLayer;
using CircuitDesignPresentor.UndoAction;
using CircuitDesignPresentor.Util;
using CommPackage;
using CircuitDesignCommands;
using WiringSystem.App;
using ZenbeNex.Controller;
using CircuitDesignPresentor.CAD;
using MsgPack.Serialization;
using System.IO;
using CircuitDesignPackage.Data;


namespace ProjectSystem
{
    abstract class DiagramLoader
    {
        protected readonly IApp _app;
        protected readonly DesignDB _dgnDB;
        protected readonly string _diagramId;
        /// <summary>
        /// Shared between loaders so that designs loaded from the same record reference one Design;
        /// null turns caching off.
        /// </summary>
        protected readonly Dictionary<string, Design> _cacheDesigns;

        public const int GeomIdx = 1;

        public DiagramLoader(IApp app, DesignDB dgnDB,
            Dictionary<string, Design> cacheDesigns, string diagramId = "")
        {
            _app = app;
            _dgnDB = dgnDB;
            _cacheDesigns = cacheDesigns;
            _diagramId = diagramId;
        }

        public Design LoadDocument()
        {
            // A record without an entity manager id yields null and leaves the cache unchanged.
            if (string.IsNullOrEmpty(_dgnDB.EntityMgrId)) return null;

            //すでにデータベースからCircuitDocumentを読み込んでいる場合は、
            //それを参照するCircuitDesignを生成するのに使用する。
            if (_cacheDesigns != null
                && _cacheDesigns.ContainsKey(_dgnDB.Id))
                return _cacheDesigns[_dgnDB.Id];

            Design document = NetObjGetter.GetDesign(_dgnDB);
            // The ContainsKey test above rules out a duplicate key, which would make Add throw.
            if(_cacheDesigns != null)_cacheDesigns.Add(_dgnDB.Id, document);

            return document;
        }

        public abstract ICircuitDesign Load(bool readOnly, bool loadGeometry);

        /// <summary>
        /// The default figures are copied into a new list. Layers, hidden figure ids and dash
        /// patterns are assigned straight from fc to the new container bound to cad.
        /// </summary>
        protected BasicFigureContainer CreateFigureContainer(CadControl cad, IFigureContainer fc)
        {
            var fc2 = new BasicFigureContainer(cad)
            {
                SaveFigures = new List<IFigure>(fc.DefaultFigures),
                Layers = fc.Layers,
                UnvisibleFigureIds = fc.UnvisibleFigureIds,
                DashPatterns = fc.DashPatterns
            };

            return fc2;
        }

        private void MsgPackSzTest<T>(T obj)
        {
            var mps = MessagePackSerializer.Get<T>();
            MemoryStream stream = new MemoryStream();
            mps.Pack(stream, obj);
            stream.Position = 0;
            T em2 = mps.Unpack(stream);
        }

        private void MsgPackEntityMgrSzTest(MessagePackSerializer<EntityManager> mps, EntityManager em)
        {
            MemoryStream stream = new MemoryStream();
            mps.Pack(stream, em);
            stream.Position = 0;
            EntityManager em2 = mps.Unpack(stream);
        }
    }


    class DiagramMsgPackLoader : DiagramLoader
    {
        public DiagramMsgPackLoader(IApp app, DesignDB dgnDB,
            Dictionary<string, Design> cacheDesigns)
            : base(app, dgnDB, cacheDesigns)
        {
        }

        /// <summary>
        /// Always reads without update and with geometry, and leaves grid, hit order, controller
        /// factory and ghost drawers of the given control unchanged.
        /// </summary>
        public ICircuitDesign LoadForPdf(CadControl cad)
        {
            Design document = null;
            FileDiagramMem mem = NetObjGetter.GetDiagramMem(
                _dgnDB,
                false, true, ref document);

            if (mem == null) return null;

            //CADデータを生成
            BasicFigureContainer fc =
                NetObjGetter.FindFigureContainerFromBinary(_app, mem.PackedGeometry);

            BasicFigureContainer fc2 = CreateFigureContainer(cad, fc);

            // The lock is set on the layer found in fc, whose Layers the new container was given.
            ILayer sheetFrameLayer = fc.GetLayer(CircuitLayerCategory.SheetFrame.ToString());
            if (sheetFrameLayer != null) sheetFrameLayer.CanEditFigure = false;
            //フロートレイヤにすべてのレイヤを移動。ただし、重要でないレイヤはすべて非表示。
            FigureLoaderHelper.InitLayers(cad, fc2);
            cad.FigureContainer = fc2;

            CircuitDesign design = new CircuitDesign(_app, document, cad);
            design.Name = _dgnDB.Name;
            return design;
        }

        /// <summary>
        /// readOnly turns into forUpdate false on the read. With loadGeometry false no CadControl
        /// is made, and a design with a null control is returned.
        /// </summary>
        public override ICircuitDesign Load(bool readOnly, bool loadGeometry = true)
        {
            Design document = null;
            bool forUpdate = !readOnly;
            FileDiagramMem mem = NetObjGetter.GetDiagramMem(
                _dgnDB,
                forUpdate, loadGeometry, ref document);

            if (mem == null) return null;

            CadControl cad = null;
            if (loadGeometry)
            {
                //Windows.Controlオブジェクトを生成
                cad = new CadControl();

                //CADデータを生成
                BasicFigureContainer fc =
                    NetObjGetter.FindFigureContainerFromBinary(_app, mem.PackedGeometry);

                BasicFigureContainer fc2 = CreateFigureContainer(cad, fc);

                ILayer sheetFrameLayer = fc.GetLayer(CircuitLayerCategory.SheetFrame.ToString());
                if (sheetFrameLayer != null)
                {
                    sheetFrameLayer.CanEditFigure = false;
                }

                ILayer gridLayer = fc.GetLayer(CircuitGridLayer.LayerCategory);
                if(gridLayer != null)
                {
                    CircuitGridLayer gl = gridLayer as CircuitGridLayer;
                    // The grid layer takes its steps from the stored sheet in the diagram memory.
                    gl.GridStepX = mem.Sheet.GridStepX;
                    gl.GridStepY = mem.Sheet.GridStepY;
                }

                //フロートレイヤにすべてのレイヤを移動。ただし、重要でないレイヤはすべて非表示。
                FigureLoaderHelper.InitLayers(cad, fc2);
                cad.FigureContainer = fc2;
                // Run after the container is assigned to the control, so the reordering sees the
                // loaded layers.
                CADUtil.ChangeHitLayerOrders(cad);
            }
            
            CircuitDesign design = new CircuitDesign(_app, document, cad);
            design.Name = _dgnDB.Name;

            if (cad == null) return design;

            IFigureMoveOffset offset = cad.SelectionService.FigureMoveOffset;
            // The move offset takes the document sheet's steps, while the grid layer above took
            // those of the memory's sheet.
            offset.GridX = document.Sheet.GridStepX;
            offset.GridY = document.Sheet.GridStepY;

            // Read-only designs get a controller factory of their own; otherwise the same factory
            // as in DiagramCreator is used.
            if (readOnly)
            {
                cad.SelectionService.FigureControllerFactory =
                    new ReadOnlyControllerFactory(design);
            }
            else
            {
                cad.SelectionService.FigureControllerFactory =
                    new CircuitDesignPresentor.Controller.CircuitControllerFactory(design);
            }

            ZenbeNex.Controller.SelectionController controller = cad.SelectionService as ZenbeNex.Controller.SelectionController;
            int beginIdx = 0;
            if (controller != null)
            {
                // The jack drawer is appended at index beginIdx, which is then the starting index
                // given to the map creator.
                beginIdx = controller.GhostGripDrawers.Count;
                controller.GhostGripDrawers.Add(new CircuitDesignPresentor.CAD.JackGhostDrawer());
            }

            // Here the map is filled only in the Circuit module.
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Circuit.ToString())
            {
                IDictionary<int, int> dic =
                    new CircuitFigureToGhostGripDrawerMapCreator(beginIdx).Create();
                IDictionary<int, int> dic2 = cad.SelectionService.FigureCategoryToGhostGripDrawerMap;
                DictionaryUtil.Copy(dic, dic2);
            }
           
            return design;
        }
    }
}
