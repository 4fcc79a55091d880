/*
 * Builds a network message that inserts a copy of an existing design under a given project, with a
 * new name, revision and description. Create loads the source design and moves its IDs to the
 * target project. It then queues inserts for the metadata, entity managers, sheet and packed
 * geometry, plus report managers when the active module is the diagram app. Finally it tries to
 * add a node for the copy to the manufacturing tree; if the tree can't be read, the message is
 * returned with the insert query only. No reverse message is provided.
 */
#region Using Directives

using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Report;
using CommPackage;
using LocalizationPackage;
using NetDataPkg;
using NetDataAccess;

#endregion

namespace CircuitDesignPresentor.Network
{
    public class NMCDiagramCopy : INetMessageCreator
    {
        #region Constructors

        public NMCDiagramCopy(DesignDB designDB, string projectId, string designId,
            string designName, string rev = "", string des = "")
        {
            // The active module is captured once here, so the message and the report check use the
            // module that was active when the creator was built.
            _am = AccessConfigService.AccessConfiguration.ActiveModule;
            _designDB = designDB;
            _projectId = projectId;
            _designId = designId;
            _designName = designName;
            _revision = rev;
            _description = des;
        }

        #endregion

        #region Public Members

        public NetMessage Create()
        {
            var message = new NetMessage(AccessConfigService.AccessConfiguration.User,
                _am);

            var queryCreateDiagram = new NetQuery(Operations.Insert);

            Design diagram;
            var designMememory = NetObjGetter.GetDiagramMem(_designDB, false, true, out diagram);
            // If the design can't be loaded, the message goes out with no queries.
            if (designMememory == null)
                return message;

            // set attribute to diagram copy
            var projSubst = new Dictionary<string, string> { { _designDB.ProjectId, _projectId } };
            var metaSubst = new Dictionary<string, string>();
            // Only the project ID is substituted; the metadata map is empty.
            designMememory.ReplaceIds(projSubst, metaSubst);

            // The ID is read after ReplaceIds, and every child document below is stored under it.
            var designId = designMememory.MetaData.Id;
            designMememory.MetaData.ProjectId = _projectId;
            designMememory.MetaData.Name = _designName;
            designMememory.MetaData.Revision = _revision;
            designMememory.MetaData.Description = _description;

            // The metadata is stored under the target project, while the other documents are
            // stored under the design ID.
            NetObjAdder.AddCreateSmallDoc(designMememory.MetaData, "DesignDB", _projectId, queryCreateDiagram);

            var entityMgrs = designMememory.EntityManagers;
            foreach (var entityMgr in entityMgrs)
            {
                NetObjAdder.AddCreateLargeDoc(entityMgr, "EntityManager", designId, queryCreateDiagram);
            }
            NetObjAdder.AddCreateSmallDoc(designMememory.Sheet, "CircuitSheet", designId, queryCreateDiagram);
            queryCreateDiagram.DrawingDocs.Add(new SzDrawingDoc
            {
                Id = designId,
                Content = designMememory.PackedGeometry
            });

            // Report managers are copied only when the diagram app is the active module.
            if (_am == Apps.Diagram.ToString())
            {
                NetObjAdder.AddCreateReportMgr(designMememory.WireListMgr, ReportType.WireList.ToString(), designId, queryCreateDiagram);

                NetObjAdder.AddCreateReportMgr(designMememory.ConnectorListMgr, ReportType.Connector.ToString(), designId, queryCreateDiagram);
                NetObjAdder.AddCreateReportMgr(designMememory.OptionListMgr, ReportType.Option.ToString(), designId, queryCreateDiagram);
                NetObjAdder.AddCreateReportMgr(designMememory.PartnumberListMgr, ReportType.Partnumber.ToString(), designId, queryCreateDiagram);

                NetObjAdder.AddCreateReportFigureMgr(designMememory.SymbolListMgr, ReportType.SymbolFigure.ToString(), designId, queryCreateDiagram);
            }
            message.Queries.Add(queryCreateDiagram);

            var isErr = false;
            var mfgTreeStructure = NetObjGetter.FindOneDocumentWithError<CVTreeStructure>(Tables.CabinetTree, "MfgTree", Apps.Diagram.ToString(), out isErr);
            // A missing tree or a lookup error skips the tree update but keeps the insert query
            // already added.
            if (mfgTreeStructure == null || isErr)
                return message;
            var diaNode = new CVTreeNode(designId, _projectId, _designName, 2);
            diaNode.Attrs.Add(CVTreeAttr.Revision.ToString(), _revision);
            diaNode.Attrs.Add(CVTreeAttr.ItemCode.ToString(), _designDB.ItemCode);
            var treeUpdator = new CVTreeStructureUpdate(message, mfgTreeStructure, diaNode);

            treeUpdator.Add();

            return message;
        }

        /// <summary>
        /// Returns null, so no undo message is built for a copy.
        /// </summary>
        public NetMessage Reverse()
        {
            return null;
        }

        #endregion

        #region Private Member

        private readonly string _am;

        private readonly DesignDB _designDB;
        private readonly string _projectId;
        private readonly string _designId;
        private readonly string _designName;
        private readonly string _revision;
        private readonly string _description;

        #endregion
    }
}
