/*
 * Turns a diagram loaded from file into one message that saves all of its documents, plus a second
 * message that deletes them again. Create fills both messages in one pass: the design metadata,
 * every non-null entity manager, the sheet and the packed drawing geometry. In the PhysicalRouting
 * module it also saves the five report managers. Reverse hands back the delete message built by
 * the most recent Create call.
 */
using AccessConfigService;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CommPackage;
using LicensePackage;
using NetDataAccess;
using NetDataPkg;

namespace CircuitDesignPresentor.Network
{
    public class NMCDiagramImporter : INetMessageCreator
    {
        private readonly FileDiagramMem _diagramMem;
        private readonly string _projectId;
        /// <summary>
        /// Filled by Create and returned by Reverse. It is null until Create has run and is
        /// replaced on each call.
        /// </summary>
        private NetMessage _reverseNm;

        public NMCDiagramImporter(FileDiagramMem diagramMem, string projectId)
        {
            _diagramMem = diagramMem;
            _projectId = projectId;
        }

        public NetMessage Create()
        {
            const string serverType = "EntityManager";
            // The diagram id is the owner id for every saved document except the metadata itself.
            var diaId = _diagramMem.MetaData.Id;
            var nm = new NetMessage(AccessConfiguration.User);//  전달용
            _reverseNm = new NetMessage(AccessConfiguration.User);// 취소용
            var actMod = AccessConfiguration.ActiveModule;
            var dbName = DatabaseNames.GetName(AccessConfiguration.Domain, actMod);

            // The metadata is saved under the project id with a DesignDB type tag, and its delete
            // uses the metadata's own id.
            NetObjAdder.AddSaveSzDoc(nm, dbName, CollectionNames.Project, _diagramMem.MetaData, "DesignDB", _projectId);
            NetObjAdder.AddDeleteDoc(_reverseNm, dbName, CollectionNames.Project, _diagramMem.MetaData.Id);

            var entityMgrs = _diagramMem.EntityManagers;
            foreach(var entityMgr in entityMgrs)
            {
                // Null slots in the entity manager list are skipped in both messages.
                if (entityMgr == null) continue;
                NetObjAdder.AddSaveSzDoc(nm, dbName, CollectionNames.EntityManager, entityMgr, serverType, diaId);
                NetObjAdder.AddDeleteDoc(_reverseNm, dbName, CollectionNames.EntityManager, entityMgr.Id);
            }
            NetObjAdder.AddSaveSzDoc(nm, dbName, CollectionNames.Project, _diagramMem.Sheet, "CircuitSheet", diaId);
            NetObjAdder.AddDeleteDoc(_reverseNm, dbName, CollectionNames.Project, _diagramMem.Sheet.Id);
            // Report managers are saved only when the active module is PhysicalRouting. The symbol
            // list is a figure manager, so it uses its own save call.
            if (actMod == Apps.PhysicalRouting.ToString())
            {
                NetObjAdder.AddSaveSzDoc(nm, dbName, CollectionNames.Report, _diagramMem.WireListMgr, ReportType.Wire.ToString(), diaId);
                NetObjAdder.AddSaveSzDoc(nm, dbName, CollectionNames.Report, _diagramMem.ConnectorListMgr, ReportType.Connector.ToString(), diaId);
                NetObjAdder.AddSaveSzDoc(nm, dbName, CollectionNames.Report, _diagramMem.OptionListMgr, ReportType.Option.ToString(), diaId);
                NetObjAdder.AddSaveSzDoc(nm, dbName, CollectionNames.Report, _diagramMem.PartnumberListMgr, ReportType.Partnumber.ToString(), diaId);
                var fignMgr = _diagramMem.SymbolListMgr;
                NetObjAdder.AddSaveSzReportFigureDoc(nm, dbName, CollectionNames.Report, fignMgr, ReportType.Figure.ToString(), diaId);
            }
            // The geometry is saved in the Drawing collection under the diagram id, tagged with
            // the active module.
            NetObjAdder.AddSaveSzDrawingDoc(nm, dbName, CollectionNames.Drawing, _diagramMem.PackedGeometry, diaId, actMod);
            // The drawing is deleted by the diagram id, the same id it was saved under above.
            NetObjAdder.AddDeleteDoc(_reverseNm, dbName, CollectionNames.Drawing, diaId);
            return nm;
        }

        public NetMessage Reverse()
        {
            return _reverseNm;
        }
    }
}
