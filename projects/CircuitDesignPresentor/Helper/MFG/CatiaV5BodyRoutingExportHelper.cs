// Written from its caller because no file of the tree held it: the CATIA data input screen
// (ProjectSystem's CATIADataInputCmdMgr) builds it for the designs of a build list, waits on
// backWokerEnd while pumping messages, shows Warnings(), and unless clssHasError saves Result() as
// JSON (an array of { AssemName, Content } objects, one file per assembly). The routing itself is
// the body-route reader of the CATIA V5 helpers (CatiaRoutingV5.ElecBodyRouteInfo), which takes the
// build's wire and connector lists as JSON rows and reads the routed bodies from the running CATIA
// session; it runs on a background worker, as the flag's name says. The rows carry the keys that
// ElecBodyRouteInfo and the MFG layout reader (CombinedData.SetJson) read. A design of the build that
// is not open is opened read-only to read its lists.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Helper.MFG.CatiaRoutingV5;
using Newtonsoft.Json.Linq;

namespace CircuitDesignPresentor.Helper.MFG
{
    /// <summary>
    /// Exports the body routing of a build list's designs from CATIA V5.
    /// </summary>
    public class CatiaV5BodyRoutingExportHelper
    {
        /// <summary>
        /// Set once the background routing has finished, with or without a result.
        /// </summary>
        public volatile bool backWokerEnd = false;

        /// <summary>
        /// Set when the routing could not be read; Result() is then empty.
        /// </summary>
        public bool clssHasError = false;

        private readonly List<string> _warnings = new List<string>();
        private JArray _result = new JArray();

        public CatiaV5BodyRoutingExportHelper(IApp app, ProjectDB project, string buildName, List<string> designIds)
        {
            JArray wireListJson = new JArray();
            JArray connListJson = new JArray();

            foreach (string designId in designIds)
            {
                ICircuitDesign design = app.GetLiveDesign(designId);
                if (design == null && app.LoadDesign(designId, true))
                    design = app.GetLiveDesign(designId);
                if (design == null)
                {
                    _warnings.Add("Design " + designId + " of build list " + buildName + " could not be opened.");
                    continue;
                }

                foreach (MFGWireData w in ReportQueries.FindWireList<MFGWireData>(design))
                    wireListJson.Add(WireRow(w));
                foreach (MFGConnectorData c in ReportQueries.FindConnectorList<MFGConnectorData>(design))
                    connListJson.Add(ConnectorRow(c));
            }

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += delegate
            {
                try
                {
                    ElecBodyRouteInfo routeInfo = new ElecBodyRouteInfo(wireListJson, connListJson);
                    _result = routeInfo.Result();
                    _warnings.AddRange(routeInfo.WarningStringList());
                }
                catch (Exception ex)
                {
                    // The caller shows the warnings before it looks at the error flag, so the
                    // reason reaches the user there.
                    clssHasError = true;
                    _warnings.Add(ex.Message);
                }
                finally
                {
                    backWokerEnd = true;
                }
            };
            worker.RunWorkerAsync();
        }

        public List<string> Warnings()
        {
            return _warnings;
        }

        public JArray Result()
        {
            return _result;
        }

        private static JObject WireRow(MFGWireData w)
        {
            return new JObject
            {
                { "HARN", w.HARN ?? "" },
                { "Wire", w.WIRE ?? "" },
                { "Item", w.Item ?? "" },
                { "Wire Description", w.WireDescription ?? "" },
                { "SQUA", w.SQUA ?? "" },
                { "AWG", w.AWG ?? "" },
                { "COL", w.COL ?? "" },
                { "MAT", w.MAT ?? "" },
                { "FROM_CONNECTOR", w.FROM_CONNECTOR ?? "" },
                { "From_TYPE", w.FROM_TYPE ?? "" },
                { "PIN_ID1", w.PIN_ID1 ?? "" },
                { "T1", w.T1 ?? "" },
                { "To_Connector", w.TO_CONNECTOR ?? "" },
                { "To_TYPE", w.TO_TYPE ?? "" },
                { "PIN_ID2", w.PIN_ID2 ?? "" },
                { "T2", w.T2 ?? "" },
                { "APPCODE", w.APPCODE ?? "" },
                { "Pair", w.Pair ?? "" },
                { "WireType", w.WireType ?? "" },
                { "EMC_Class", w.EMC_Class ?? "" },
            };
        }

        private static JObject ConnectorRow(MFGConnectorData c)
        {
            return new JObject
            {
                { "Name", c.Name ?? "" },
                { "Harness", c.Harness ?? "" },
                { "Series", c.Series ?? "" },
                { "QUARIREN Part Number", c.QUARIRENPartNumber ?? "" },
                { "Vendor Part Number", c.VendorPartNumber ?? "" },
            };
        }
    }
}
