/*
 * Builds the network message that inserts an imported diagram, and alongside it the message that
 * undoes the insert. Create puts the diagram metadata, each entity manager, the sheet and the
 * packed geometry into one insert query. For each of these items it also adds a matching delete to
 * a second message, which Reverse hands back.
 */
using System.Collections.Generic;
using AccessConfigService;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using NetDataPkg;
using NetDataAccess;

namespace CircuitDesignPresentor.Network
{
    public class NMCDiagramImporter:INetMessageCreator
    {
        private readonly FileDiagramMem _diagramMem;
        private readonly string _projectId;
        /// <summary>
        /// Undo message; it is null until Create runs and is replaced on each call.
        /// </summary>
        private NetMessage _rnm;

        public NMCDiagramImporter(FileDiagramMem diagramMem, string projectId)
        {
            _diagramMem = diagramMem;
            _projectId = projectId;
        }

        public NetMessage Create()
        {
            string activeModule = AccessConfiguration.ActiveModule;
            var nm = new NetMessage(AccessConfiguration.User, activeModule);
            var q = new NetQuery(Operations.Insert);
            const string dbName = "EntityManager";
            string diagramId = _diagramMem.MetaData.Id;
            _rnm = new NetMessage(AccessConfiguration.User,activeModule);
            // The metadata is stored under the project id, while the entity managers, the sheet
            // and the drawing are stored under the diagram id.
            NetObjAdder.AddCreateSmallDoc(_diagramMem.MetaData, "DesignDB",_projectId, q);
            NetObjAdder.AddDeleteSmallDoc(_diagramMem.MetaData.Id, _rnm);
            List<EntityManager> ems = _diagramMem.EntityManagers;
            foreach (EntityManager em in ems)
            {
                NetObjAdder.AddCreateLargeDoc(em, dbName, diagramId, q);
                NetObjAdder.AddDeleteLargeDoc(em.Id,_rnm);
            }

            NetObjAdder.AddCreateSmallDoc(_diagramMem.Sheet, "CircuitSheet",diagramId,q);
            NetObjAdder.AddDeleteSmallDoc(_diagramMem.Sheet.Id,_rnm);
            q.DrawingDocs.Add(new SzDrawingDoc {Id = diagramId, Content = _diagramMem.PackedGeometry});
            NetObjAdder.AddDeleteDrawingDoc(diagramId,_rnm);
            nm.Queries.Add(q);
            return nm;
        }

        public NetMessage Reverse()
        {
            return _rnm;
        }
    }
}
