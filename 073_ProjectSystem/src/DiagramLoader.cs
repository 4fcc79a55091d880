/*
 * Base for loaders that turn a stored design record into an ICircuitDesign. Subclasses implement
 * Load. They share LoadDocument, which fetches the record's Design document through a dictionary
 * cache owned by the caller, and CreateFigureContainer, which copies figure settings into a new
 * container bound to a given CadControl.
 */
using System.Collections.Generic;
using System.IO;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using ZenbeNex;

using CircuitDesignPresentor;
using CircuitDesignPresentor.Network;
using MsgPack.Serialization;

namespace ProjectSystem
{
    abstract class DiagramLoader
    {
        public const int GeomIdx = 1;
        protected readonly IApp _app;
        protected readonly DesignDB _dgnDB;
        protected readonly string _diagramId;
        /// <summary>
        /// Keyed by DesignDB.Id and supplied by the caller, so several loaders can share fetched
        /// documents. Null turns caching off.
        /// </summary>
        protected readonly Dictionary<string, Design> _cacheDesigns;

        public abstract ICircuitDesign Load(bool readOnly, bool loadGeometry);

        public DiagramLoader(IApp app, DesignDB dgnDB, Dictionary<string, Design> cacheDesigns, string diagramId = "")
        {
            _app = app;
            _dgnDB = dgnDB;
            _cacheDesigns = cacheDesigns;
            _diagramId = diagramId;
        }

        public Design LoadDocument()
        {
            // Returns null when the record has no EntityMgrId, before the cache is consulted.
            // Example: the first call for Id "A" fetches and stores the document; a later call
            // with the same dictionary returns that same instance. The ContainsKey check keeps Add
            // from throwing on a duplicate key.
            if (string.IsNullOrEmpty(_dgnDB.EntityMgrId)) return null;
            if(_cacheDesigns != null && _cacheDesigns.ContainsKey(_dgnDB.Id)) return _cacheDesigns[_dgnDB.Id];
            Design dgn = NetObjGetter.GetDesign(_dgnDB);
            if (_cacheDesigns != null) _cacheDesigns.Add(_dgnDB.Id, dgn);
            return dgn;
        }

        protected BasicFigureContainer CreateFigureContainer(CadControl cad, IFigureContainer fc)
        {
            // SaveFigures gets a new list built from DefaultFigures, so adding or removing figures
            // later does not change fc's list. Layers, hidden IDs and dash patterns are assigned
            // directly from fc.
            BasicFigureContainer loadedFc = new BasicFigureContainer(cad)
            {
                SaveFigures = new List<IFigure>(fc.DefaultFigures), // fc를 가져올 때 DefaultFigure를 분리시켜 놨기 때문에.
                Layers = fc.Layers,
                UnvisibleFigureIds = fc.UnvisibleFigureIds,
                DashPatterns = fc.DashPatterns
            };
            return loadedFc;
        }
        

        private void MsgPackSzTest<T>(T obj)
        {
            MessagePackSerializer<T> msgPack = MessagePackSerializer.Get<T>();

            MemoryStream ms = new System.IO.MemoryStream();
            msgPack.Pack(ms, obj);
            // Rewinds the stream after packing, so the unpack reads from the start of the packed
            // bytes.
            ms.Position = 0;
            T retObj = msgPack.Unpack(ms);
        }

        private void MsgPackEntityMgrSzTest(MessagePackSerializer<EntityManager> mps, EntityManager em)
        {
            MemoryStream ms = new System.IO.MemoryStream();
            mps.Pack(ms, em);
            ms.Position = 0;
            EntityManager retObj = mps.Unpack(ms);
        }
    }
}
