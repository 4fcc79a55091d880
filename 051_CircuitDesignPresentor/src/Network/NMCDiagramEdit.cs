/*
 * Builds one outgoing network message that stores the changes after a diagram edit. Create first
 * lets three helpers add module-specific updates: wire naming codes for the HarnessDesignEditor,
 * and the CV tree node and the five linked report managers for PhysicalRouting. It then appends
 * updates for the design record and the sheet. Each piece is added only when its constructor
 * argument is non-null. All entries target the database named by the current domain and the module
 * captured at construction.
 */
using AccessConfigService;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Report;
using CommPackage;
using LicensePackage;
using NetDataAccess;
using NetDataPkg;

namespace CircuitDesignPresentor.Network
{
    public class NMCDiagramEdit : INetMessageCreator
    {
        /// <summary>
        /// Each of these may be null, and Create then skips the matching update. The three helpers
        /// also need _uptDdb, because they look up other data by its Code, Id or ItemCode.
        /// </summary>
        private readonly ProjectDB _uptPdb;
        private readonly DesignDB _uptDdb;
        private readonly CircuitSheet _uptSheet;
        private readonly CVTreeStructure _uptCvt;
        private readonly ReportFactory _uptReportFac;
        private readonly string _appId;

        public NMCDiagramEdit(ProjectDB pdb, DesignDB ddb, CircuitSheet sheet, CVTreeStructure cvt, ReportFactory repFac)
        {
            _uptPdb = pdb;
            _uptDdb = ddb;
            _uptSheet = sheet;
            _uptCvt = cvt;
            _uptReportFac = repFac;

            // The module is read once here, so a later change of the active module does not change
            // which helpers run. The domain is still read afresh on each Create call.
            _appId = AccessConfiguration.ActiveModule;
        }

        public NetMessage Create()
        {
            var nm = new NetMessage(AccessConfiguration.User);
            // The helpers run first, so their entries come before the design and sheet updates in
            // the message.
            if(_uptPdb != null) UpdateWireNamingCode(nm);
            if(_uptCvt != null) UpdateCVTreeStructure(nm);
            if(_uptReportFac != null) UpdateDiagramReportManager(nm);

            var db = DatabaseNames.GetName(AccessConfiguration.Domain, _appId);
            if(_uptDdb != null)
            {
                NetObjAdder.AddUpdateContent(nm, db, CollectionNames.Project, _uptDdb);
            }
            if(_uptSheet != null)
            {
                NetObjAdder.AddUpdateContent(nm, db, CollectionNames.Project, _uptSheet);
            }
           
            return nm;
        }

       

        private void UpdateWireNamingCode(NetMessage nm)
        {
            // Only the HarnessDesignEditor module keeps wire naming codes.
            if (_appId != Apps.HarnessDesignEditor.ToString()) return;
            if (_uptPdb == null || _uptDdb == null) return;
            // An empty NamingCode is added to the in-memory project under the design Code. The
            // project is queued for update only when that entry was new; if the entry already
            // exists, the message is left unchanged.
            if (!_uptPdb.WireNamingCodes.ContainsKey(_uptDdb.Code))
            {
                _uptPdb.WireNamingCodes.Add(_uptDdb.Code, new NamingCode());
                var db = DatabaseNames.GetName(AccessConfiguration.Domain, _appId);
                NetObjAdder.AddUpdateContent(nm, db, CollectionNames.Project, _uptPdb);
            }
        }

        private void UpdateCVTreeStructure(NetMessage nm)
        {
            if (_appId != Apps.PhysicalRouting.ToString()) return;
            if(_uptCvt == null || _uptDdb == null) return;

            // The tree node keyed by the design Id takes the design name. Its Rev and ItemCode
            // attributes are overwritten or added, so the tree shows the design's current revision
            // and item code.
            var node = _uptCvt.Nodes[_uptDdb.Id];
            node.Name = _uptDdb.Name;

            var attr = node.Attrs;
            var rev = _uptDdb.Revision;
            if (attr.ContainsKey(CVTreeAttr.Rev.ToString())) attr[CVTreeAttr.Rev.ToString()] = rev;
            else attr.Add(CVTreeAttr.Rev.ToString(), rev);

            var pn = _uptDdb.ItemCode;
            if (attr.ContainsKey(CVTreeAttr.ItemCode.ToString())) attr[CVTreeAttr.ItemCode.ToString()] = pn;
            else attr.Add(CVTreeAttr.ItemCode.ToString(), pn);

            var db = DatabaseNames.GetName(AccessConfiguration.Domain, _appId);
            // Saved whole, as CVTreeStructureUpdate stores the tree (plain, not packed).
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.CVTreeStructure, _uptCvt);
        }

        private void UpdateDiagramReportManager(NetMessage nm)
        {
            if (_appId != Apps.PhysicalRouting.ToString()) return;
            if (_uptReportFac == null || _uptDdb == null) return;

            // All five report managers are found by the design ItemCode. SetLinkIds then ties each
            // one to the matching manager id stored on the design, and each is queued for update
            // afterwards. The symbol list is a figure manager, so it has its own find and add
            // calls.
            var wlMgr = _uptReportFac.FindManager(_uptReportFac.WireList, _uptDdb.ItemCode);
            var cnMgr = _uptReportFac.FindManager(_uptReportFac.ConnectorList, _uptDdb.ItemCode);
            var pnMgr = _uptReportFac.FindManager(_uptReportFac.PartNumberList, _uptDdb.ItemCode);
            var opMgr = _uptReportFac.FindManager(_uptReportFac.OptionList, _uptDdb.ItemCode);
            var symbolMgr = _uptReportFac.FindFigureManager(_uptReportFac.SymbolList, _uptDdb.ItemCode);

            wlMgr.SetLinkIds(_uptDdb.WireListMgrId, _uptDdb);
            cnMgr.SetLinkIds(_uptDdb.ConnectorListMgrId, _uptDdb);
            pnMgr.SetLinkIds(_uptDdb.PartnumberListMgrId, _uptDdb);
            opMgr.SetLinkIds(_uptDdb.OptionListMgrId, _uptDdb);
            symbolMgr.SetLinkIds(_uptDdb.SymbolListMgrId, _uptDdb);

            var db = DatabaseNames.GetName(AccessConfiguration.Domain, _appId);
            NetObjAdder.AddUpdateContent(nm, db, CollectionNames.Report, wlMgr);
            NetObjAdder.AddUpdateContent(nm, db, CollectionNames.Report, cnMgr);
            NetObjAdder.AddUpdateContent(nm, db, CollectionNames.Report, pnMgr);
            NetObjAdder.AddUpdateContent(nm, db, CollectionNames.Report, opMgr);
            NetObjAdder.AddUpdateReportFigureManagerContent(nm, db, CollectionNames.Report, symbolMgr);
        }

        /// <summary>
        /// No undo message is built for an edit, so callers get null.
        /// </summary>
        public NetMessage Reverse()
        {
            return null;
        }
    }
}
