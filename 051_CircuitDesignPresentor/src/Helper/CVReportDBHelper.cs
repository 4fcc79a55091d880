/*
 * Loads compressed report documents from MongoDB by relation id and category, then turns them into
 * the report factory cached on a project. Each find method builds a database name from the access
 * configuration's domain and queries the ReportDocument collection for a RelationId and
 * CategoryName pair. It deserializes the hit into an SzDoc, unzips its Content and parses the
 * bytes as JSON into the requested type. SetReportFactoryToMFG calls the logic-side finder once
 * per category and hands each result map to a Cvt converter. Each converter groups entries per
 * item key into a ReportManager or ReportFigureManager. The last non-empty tag read along the way
 * supplies the factory's name and revision.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using MongoDB.Driver.Builders;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using System.Windows.Forms;
using LocalizationPackage;
using Localization;

namespace CircuitDesignPresentor.Helper
{
    public class CVReportDBHelper
    {
        /// <summary>
        /// Returns default(T) and an empty tag when the query fails or finds nothing. Otherwise tag
        /// receives the document's Tag and the content is decoded into T. The database name is
        /// built for the Presenter app.
        /// </summary>
        public static T FindLogicReportDocument<T>(string relationId, string categoryName, out string tag)
        {
            string domain = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.Presenter.ToString());

            // Both conditions must match, and FindBsonDocument yields a single document, so each
            // call reads at most one report per relation and category pair.
            MongoDB.Driver.IMongoQuery query = MongoDB.Driver.Builders.Query.And(
                                                MongoDB.Driver.Builders.Query.EQ("RelationId", relationId),
                                                MongoDB.Driver.Builders.Query.EQ("CategoryName", categoryName));

            bool qfailed = false;
            var query_doc = NetObjGetter.FindBsonDocument(domain, NetDataPkg.CollectionNames.ReportDocument, query, out qfailed);
            // qfailed reports a query error separately from a null result, but both lead to the
            // same empty return, so callers cannot tell them apart.
            if (qfailed || query_doc == null)
            {
                tag = "";
                return default(T);
            }

            NetDataPkg.SzDoc szDoc = MongoDB.Bson.Serialization.BsonSerializer.Deserialize<NetDataPkg.SzDoc>(query_doc, null);

            tag = szDoc.Tag;

            int orgdataLen = szDoc.Content.Length;
            byte[] orgdata = new byte[orgdataLen];
            byte[] data = szDoc.Content;
            // Content holds compressed bytes. After unzipping, the JSON text is parsed into T, for
            // example a map from item key to a list of WireData.
            byte[] unzipData = IOHelper.UnzipByte(ref data, ref orgdata, orgdataLen);
            return IOHelper.DszJsonFromBytes<T>(null, ref unzipData, string.Empty);
        }


        /// <summary>
        /// Same lookup and decoding as FindLogicReportDocument, but against the database named for
        /// the MFGData app and without returning the tag. A failed or empty query yields
        /// default(T).
        /// </summary>
        public static T FindMFGReportDocument<T>(string relationId, string categoryName)
        {
            string domain = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.MFGData.ToString());

            MongoDB.Driver.IMongoQuery query = MongoDB.Driver.Builders.Query.And(
                                                MongoDB.Driver.Builders.Query.EQ("RelationId", relationId),
                                                MongoDB.Driver.Builders.Query.EQ("CategoryName", categoryName));

            bool qfailed = false;
            var query_doc = NetObjGetter.FindBsonDocument(domain, NetDataPkg.CollectionNames.ReportDocument, query, out qfailed);
            if (qfailed || query_doc == null)
                return default(T);

            NetDataPkg.SzDoc szDoc = MongoDB.Bson.Serialization.BsonSerializer.Deserialize<NetDataPkg.SzDoc>(query_doc, null);

            int orgdataLen = szDoc.Content.Length;
            byte[] orgdata = new byte[orgdataLen];
            byte[] data = szDoc.Content;
            byte[] unzipData = IOHelper.UnzipByte(ref data, ref orgdata, orgdataLen);
            return IOHelper.DszJsonFromBytes<T>(null, ref unzipData, string.Empty);
        }

        /// <summary>
        /// Overload that takes the relation id stored on the project's PDB. Returns false without
        /// touching the project when that id is null or empty.
        /// </summary>
        public static bool SetReportFactoryToMFG(IProject project)
        {
            string relationId = project.PDB.RelationId;
            if (string.IsNullOrEmpty(relationId))
                return false;

            return SetReportFactoryToMFG(project, relationId);
        }


        /// <summary>
        /// Replaces project.CacheReportFactory with a new factory built from the five logic report
        /// categories for relationId. A category that cannot be found comes back as null and
        /// becomes an empty map in its converter. So the method returns true whenever relationId is
        /// non-empty, even if no report exists.
        /// </summary>
        public static bool SetReportFactoryToMFG(IProject project, string relationId)
        {
            if (string.IsNullOrEmpty(relationId))
                return false;

            // projectInfo ends up holding the tag of the last category, in the order below, whose
            // tag is non-empty. An empty tag never overwrites an earlier one.
            string projectInfo = "";
            string reportInfo = "";

            
            // Wire Report
            var wireReport = FindLogicReportDocument<Dictionary<string, List<CircuitDesignPackage.Report.WireData>>>(relationId, "WireList", out reportInfo);
            if (!string.IsNullOrEmpty(reportInfo))
                projectInfo = reportInfo;

            // Connector Report
            var connectorReport = FindLogicReportDocument<Dictionary<string, List<CircuitDesignPackage.Report.ConnectorData>>>(relationId, "ConnectorList", out reportInfo);
            if (!string.IsNullOrEmpty(reportInfo))
                projectInfo = reportInfo;

            // PartNumber Report
            var partReport = FindLogicReportDocument<Dictionary<string, List<CircuitDesignPackage.Report.MFGPartNumberData>>>(relationId, "PartNumberList", out reportInfo);
            if (!string.IsNullOrEmpty(reportInfo))
                projectInfo = reportInfo;

            // Option Report
            var optionReport = FindLogicReportDocument<Dictionary<string, List<CircuitDesignPackage.Report.OptionData>>>(relationId, "OptionList", out reportInfo);
            if (!string.IsNullOrEmpty(reportInfo))
                projectInfo = reportInfo;

            // SymbolDrawing
            var symbolReport = FindLogicReportDocument<Dictionary<string, Dictionary<string, ZenbeNex.BasicFigureContainer>>>(relationId, "SymbolDrawing", out reportInfo);
            if (!string.IsNullOrEmpty(reportInfo))
                projectInfo = reportInfo;

           
            // A new factory replaces any cached one even when every query failed. In that case all
            // its lists are empty, and Name and Revision keep the factory's defaults.
            project.CacheReportFactory = new CircuitDesignPackage.Report.ReportFactory();
            project.CacheReportFactory.RelationId = relationId;

            // Project Info
            string[] ary = projectInfo.Split(new char[] { '/' });
            // The tag is read as name/revision: "Harness/B" sets Name "Harness" and Revision "B",
            // and "A/B/C" uses only the first two parts. A tag without '/', including an empty
            // projectInfo that splits into one element, leaves both unchanged.
            if(ary.Length >= 2)
            {
                project.CacheReportFactory.Name = ary[0];
                project.CacheReportFactory.Revision = ary[1];
            }

            project.CacheReportFactory.WireList = CvtWireReportManager(wireReport);
            project.CacheReportFactory.ConnectorList = CvtConnectorReportManager(connectorReport);
            project.CacheReportFactory.PartNumberList = CvtPartNumberReportManager(partReport);
            project.CacheReportFactory.OptionList = CvtOptionReportManager(optionReport);

            
            project.CacheReportFactory.SymbolList = CvtSymbolReportManager(symbolReport);
            
            return true;
        }

        /// <summary>
        /// Groups wire entries per item key into ReportManager objects under the same keys. Each
        /// WireData becomes an MFGWireData tagged with its item key, and a non-empty APPCODE is
        /// rewritten through OptHelper before the entry is added. A null map returns an empty
        /// dictionary.
        /// </summary>
        private static Dictionary<string, CircuitDesignPackage.Report.ReportManager> CvtWireReportManager(Dictionary<string, List<CircuitDesignPackage.Report.WireData>> reportMap)
        {
            Dictionary<string, CircuitDesignPackage.Report.ReportManager> retMap = new Dictionary<string, CircuitDesignPackage.Report.ReportManager>();
            if (reportMap == null)
                return retMap;

            foreach (var itemMap in reportMap) // L3-1000, L3-2000, L3-3000
            {
                CircuitDesignPackage.Report.ReportManager newItemManager = new CircuitDesignPackage.Report.ReportManager();

                foreach (var entity in itemMap.Value) // WireData
                {
                    // The MFGWireData is built from the deserialized WireData, and Item records
                    // which key's list it came from.
                    var mfgWire = new CircuitDesignPackage.Report.MFGWireData(entity);
                    mfgWire.Item = itemMap.Key;

                    // The casts read and write the APPCODE declared on WireData. Empty codes are
                    // left as they are and skip both OptHelper steps.
                    if(!string.IsNullOrEmpty(((CircuitDesignPackage.Report.WireData)mfgWire).APPCODE))
                    {
                        string newAppcode = OptHelper.ChangeOptionExpressionDigitByTalrimex(((CircuitDesignPackage.Report.WireData)mfgWire).APPCODE);
                        // Report 선언에서 Total 체크 반전해서 Total 있으면 옵션 삭제로 바껴서 수정
                        newAppcode = OptHelper.DeleteTotalBracket(newAppcode, false);
                        ((CircuitDesignPackage.Report.WireData)mfgWire).APPCODE = newAppcode;
                    }

                    newItemManager.Add(mfgWire as ICircuitEntity);
                }
                if (retMap.ContainsKey(itemMap.Key))
                    continue;

                newItemManager.ItemCode = itemMap.Key;
                retMap.Add(itemMap.Key, newItemManager);
            }

            return retMap;
        }

        /// <summary>
        /// Same grouping as CvtWireReportManager, applied to connectors: each ConnectorData becomes
        /// an MFGConnectorData tagged with its item key, with no APPCODE rewrite.
        /// </summary>
        private static Dictionary<string, CircuitDesignPackage.Report.ReportManager> CvtConnectorReportManager(Dictionary<string, List<CircuitDesignPackage.Report.ConnectorData>> reportMap)
        {
            Dictionary<string, CircuitDesignPackage.Report.ReportManager> retMap = new Dictionary<string, CircuitDesignPackage.Report.ReportManager>();
            if (reportMap == null)
                return retMap;

            foreach (var itemMap in reportMap) // L3-1000, L3-2000, L3-3000
            {
                CircuitDesignPackage.Report.ReportManager newItemManager = new CircuitDesignPackage.Report.ReportManager();

                foreach (var entity in itemMap.Value) // ConnectorData
                {
                    var mfgConnector = new CircuitDesignPackage.Report.MFGConnectorData(entity);
                    mfgConnector.Item = itemMap.Key;

                    // Database Connector 분리
                    if (!string.IsNullOrEmpty(entity.LogicLibraryId))
                    {
                        // Entries carrying a LogicLibraryId get Library set to "O" and the id
                        // copied into Libraryid. Other entries keep whatever the MFGConnectorData
                        // constructor set.
                        mfgConnector.Library = "O";
                        mfgConnector.Libraryid = entity.LogicLibraryId;
                    }
               
                    newItemManager.Add(mfgConnector as ICircuitEntity);
                }
                if (retMap.ContainsKey(itemMap.Key))
                    continue;

                newItemManager.ItemCode = itemMap.Key;
                retMap.Add(itemMap.Key, newItemManager);
            }

            return retMap;
        }

        /// <summary>
        /// Builds a new MFGPartNumberData from each deserialized entry and sets Item on that new
        /// instance. Otherwise it groups entries the same way as the wire converter.
        /// </summary>
        private static Dictionary<string, CircuitDesignPackage.Report.ReportManager> CvtPartNumberReportManager(Dictionary<string, List<CircuitDesignPackage.Report.MFGPartNumberData>> reportMap)
        {
            Dictionary<string, CircuitDesignPackage.Report.ReportManager> retMap = new Dictionary<string, CircuitDesignPackage.Report.ReportManager>();
            if (reportMap == null)
                return retMap;

            foreach (var itemMap in reportMap) // L3-1000, L3-2000, L3-3000
            {
                CircuitDesignPackage.Report.ReportManager newItemManager = new CircuitDesignPackage.Report.ReportManager();

                foreach (var entity in itemMap.Value) // MFGPartNumberData
                {
                    var mfgEntity = new CircuitDesignPackage.Report.MFGPartNumberData(entity);
                    mfgEntity.Item = itemMap.Key;
                    newItemManager.Add(mfgEntity as ICircuitEntity);
                }
                if (retMap.ContainsKey(itemMap.Key))
                    continue;

                newItemManager.ItemCode = itemMap.Key;
                retMap.Add(itemMap.Key, newItemManager);
            }

            return retMap;
        }

        private static Dictionary<string, CircuitDesignPackage.Report.ReportManager> CvtOptionReportManager(Dictionary<string, List<CircuitDesignPackage.Report.OptionData>> reportMap)
        {
            Dictionary<string, CircuitDesignPackage.Report.ReportManager> retMap = new Dictionary<string, CircuitDesignPackage.Report.ReportManager>();
            if (reportMap == null)
                return retMap;

            foreach (var itemMap in reportMap) // L3-1000, L3-2000, L3-3000
            {
                CircuitDesignPackage.Report.ReportManager newItemManager = new CircuitDesignPackage.Report.ReportManager();

                foreach (var entity in itemMap.Value) // OptionData
                {
                    // Unlike the other converters, OptionData entries are added as they came from
                    // the JSON, with no wrapper and no Item set.
                    newItemManager.Add(entity as ICircuitEntity);
                }
                if (retMap.ContainsKey(itemMap.Key))
                    continue;

                newItemManager.ItemCode = itemMap.Key;
                retMap.Add(itemMap.Key, newItemManager);
            }

            return retMap;
        }

        /// <summary>
        /// Builds one ReportFigureManager per item key and adds every inner container's AllFigures
        /// under that container's key. A single ViewHandler is created for the whole call and
        /// shared by every SetBoundbox_Recusive call. That call runs on each top-level figure
        /// before the figures are added.
        /// </summary>
        private static Dictionary<string, CircuitDesignPackage.Report.ReportFigureManager> CvtSymbolReportManager(Dictionary<string, Dictionary<string, ZenbeNex.BasicFigureContainer>> reportMap)
        {
            Dictionary<string, CircuitDesignPackage.Report.ReportFigureManager> retMap = new Dictionary<string, CircuitDesignPackage.Report.ReportFigureManager>();
            if (reportMap == null)
                return retMap;
            ZenbeNex.View.ViewHandler viewHandler = new ZenbeNex.View.ViewHandler(Math.Max(500, 500));
            foreach (var itemMap in reportMap) // L3-1000, L3-2000, L3-3000
            {
                CircuitDesignPackage.Report.ReportFigureManager newItemManager = new CircuitDesignPackage.Report.ReportFigureManager();

                foreach (var figureContainer in itemMap.Value)
                {
                    foreach (var figure in figureContainer.Value.AllFigures)
                    {
                        CircuitDesignPresentor.Helper.MFG.MFGHelper.SetBoundbox_Recusive(viewHandler, figure);
                    }
                    newItemManager.Add(figureContainer.Key, figureContainer.Value.AllFigures);
                }
                if (retMap.ContainsKey(itemMap.Key))
                    continue;
                newItemManager.ItemCode = itemMap.Key;
                retMap.Add(itemMap.Key, newItemManager);
            }

            return retMap;
        }
    }
}
