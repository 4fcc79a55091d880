/*
 * Builds one update message for a diagram edit. Create opens a single Update query, and each
 * non-null input adds its objects to that query. The sub-updates also depend on the module
 * captured at construction. Wire naming codes are handled only for the Line app. The CV tree and
 * the report links are handled only for the Diagram app. Those three steps also need the design
 * DB, whose Code, Id, Name, Revision and ItemCode drive them.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Report;
using CommPackage;
using NetDataPkg;
using NetDataAccess;

namespace CircuitDesignPresentor.Network
{
    public class NMCDiagramEdit : INetMessageCreator
    {
        private readonly ProjectDB _uptPdb;
        private readonly DesignDB _uptDdb;
        private readonly CircuitSheet _uptSheet;
        private readonly CVTreeStructure _uptCvt;
        private readonly ReportFactory _uptReportFac;
        private readonly string _appId;

        public NMCDiagramEdit(ProjectDB pdb, DesignDB ddb,
            CircuitSheet sheet, CVTreeStructure cvt, ReportFactory repFac)
        {
            _uptPdb = pdb;
            _uptDdb = ddb;
            _uptSheet = sheet;
            _uptCvt = cvt;
            _uptReportFac = repFac;
            // The module is read once here, so the app checks use the module that was active at
            // construction. The message's own user and module are read when Create runs.
            _appId = AccessConfigService.AccessConfiguration.ActiveModule;
        }

        public NetMessage Create()
        {
            NetMessage msg = new NetMessage(AccessConfigService.AccessConfiguration.User,
                AccessConfigService.AccessConfiguration.ActiveModule);
            // Every update is added to this one query, so all the changes travel together in a
            // single message.
            NetQuery uq = new NetQuery(Operations.Update);
            if (_uptPdb != null) UpdateWireNamingCode(uq);
            if (_uptCvt != null) UpdateCVTreeStructure(uq);
            if (_uptReportFac != null) UpdateDiagramReportManager(uq);
            if (_uptDdb != null) NetObjAdder.AddUpdate<DesignDB>(_uptDdb, Tables.Diagram, uq);
            if (_uptSheet != null) NetObjAdder.AddUpdate<CircuitSheet>(_uptSheet, Tables.Diagram, uq);

            msg.Queries.Add(uq);
            return msg;
        }

        private void UpdateWireNamingCode(NetQuery uq)
        {
            if (_appId != Apps.Line.ToString()) return;
            if ((_uptPdb == null) || (_uptDdb == null)) return;

            // Only a project with no entry for the design's code gets a new empty NamingCode and
            // is added to the update. Otherwise the project is not resent.
            if (!_uptPdb.WireNamingCodes.ContainsKey(_uptDdb.Code))
            {
                _uptPdb.WireNamingCodes.Add(_uptDdb.Code, new NamingCode());
                NetObjAdder.AddUpdate<ProjectDB>(_uptPdb, Tables.Diagram, uq);
            }
        }

        private void UpdateCVTreeStructure(NetQuery uq)
        {
            if (_appId != Apps.Diagram.ToString()) return;
            if ((_uptCvt == null) || (_uptDdb == null)) return;

            // The tree node is found by the design's Id and takes the design's name.
            CVTreeNode node = _uptCvt.Nodes[_uptDdb.Id];
            node.Name = _uptDdb.Name;

            string rev = _uptDdb.Revision;
            // The revision and the drawing type are each written as insert-or-replace, so a node
            // that lacks the attribute key gains it.
            if (node.Attrs.ContainsKey(CVTreeAttr.Revision.ToString())) node.Attrs[CVTreeAttr.Revision.ToString()] = rev;
            else node.Attrs.Add(CVTreeAttr.Revision.ToString(), rev);


            string dwgType = _uptDdb.ItemCode;
            if (node.Attrs.ContainsKey(CVTreeAttr.DwgType.ToString()))
                node.Attrs[CVTreeAttr.DwgType.ToString()] = dwgType;
            else node.Attrs.Add(CVTreeAttr.DwgType.ToString(), dwgType);

            NetObjAdder.AddUpdate<CVTreeStructure>(_uptCvt, Tables.Circuit, uq);
        }

        private void UpdateDiagramReportManager(NetQuery uq)
        {
            if (_appId != Apps.Diagram.ToString()) return;
            if ((_uptReportFac == null) || (_uptDdb == null)) return;

            // Each of the four report lists and the symbol list is searched for the manager that
            // matches the design's ItemCode. Each manager is then linked to the design through its
            // own manager Id field on the design.
            ReportManager manager = _uptReportFac.FindManager(_uptReportFac.WireList, _uptDdb.ItemCode);
            ReportManager manager2 = _uptReportFac.FindManager(_uptReportFac.ConnectorList, _uptDdb.ItemCode);
            ReportManager manager3 = _uptReportFac.FindManager(_uptReportFac.PartNumberList, _uptDdb.ItemCode);
            ReportManager manager4 = _uptReportFac.FindManager(_uptReportFac.OptionList, _uptDdb.ItemCode);
            ReportFigureManager manager5 = _uptReportFac.FindFigureManager(_uptReportFac.SymbolList, _uptDdb.ItemCode);

            manager.SetLinkIds(_uptDdb.WireListMgrId, _uptDdb);
            manager2.SetLinkIds(_uptDdb.ConnectorListMgrId, _uptDdb);
            manager3.SetLinkIds(_uptDdb.PartnumberListMgrId, _uptDdb);
            manager4.SetLinkIds(_uptDdb.OptionListMgrId, _uptDdb);
            manager5.SetLinkIds(_uptDdb.SymbolListMgrId, _uptDdb);
            NetObjAdder.AddUpdate<ReportManager>(manager, Tables.Report, uq);
            NetObjAdder.AddUpdate<ReportManager>(manager2, Tables.Report, uq);
            NetObjAdder.AddUpdate<ReportManager>(manager3, Tables.Report, uq);
            NetObjAdder.AddUpdate<ReportManager>(manager4, Tables.Report, uq);
            // The symbol figure manager goes through a dedicated adder instead of the generic
            // AddUpdate used for the other four.
            NetObjAdder.AddUpdateReportFigureMgr(manager5, uq);
        }

        public NetMessage Reverse()
        {
            return null;
        }
    }
}
