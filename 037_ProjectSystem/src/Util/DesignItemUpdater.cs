/*
 * Moves harness report data for one stored design between the manufacturing and logic databases.
 * The constructor resolves both database names from the configured domain. Each public method
 * first loads the design record and its wire-list and connector-list report managers from the
 * manufacturing database, using the ids stored on that design. Upload converts the stored lists
 * and the project's cached report lists into logic wire and connector data grouped by harness
 * code. It writes them as two zipped report documents to the logic database, then calls
 * CVReportDBHelper.SetReportFactoryToMFG on the project. Update instead overwrites the stored
 * manufacturing lists with the cached lists for the design's item code and saves them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using MongoDB.Bson;

using NetDataAccess;
using NetDataPkg;

using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.IO;


namespace ProjectSystem.Util
{
    /// <summary>
    /// Holds only the design id, the app and the two database names; every call re-reads the design
    /// and its reports from the database, so nothing is kept between Upload and Update.
    /// </summary>
    public class DesignItemUpdater
    {
        private readonly string _designId;
        private readonly AboveApp _app;
        private readonly string _dbNameMfg = "";
        private readonly string _dbNameLogic = "";

        public DesignItemUpdater( string designId, AboveApp app )
        {
            this._designId = designId;
            this._app = app;

            // Both names are built from the same configured domain with a different app name: Mfg
            // for the source reports, Logic for the target that Upload writes to.
            _dbNameMfg = DatabaseNames.GetName( AccessConfigService.AccessConfiguration.Domain,
                CommPackage.Apps.Mfg.ToString() );
            _dbNameLogic = DatabaseNames.GetName( AccessConfigService.AccessConfiguration.Domain,
                CommPackage.Apps.Logic.ToString() );
        }

        public bool Upload()
        {
            // The design id is looked up in the Circuit collection; its ProjectId, WireListMgrId
            // and ConnectorListMgrId drive every later lookup in this method.
            DesignDB designDB = NetObjGetter.FindDocument<DesignDB>( _dbNameMfg,
                                    CollectionNames.Circuit, _designId, null );

            // The project comes from the app's project tree; if none is found, reading its harness
            // codes below throws.
            IProject iproject = _app.ProjectTree.FindProject( designDB.ProjectId );
            ReportManager mfgManagerWireList = NetObjGetter.FindDocument<ReportManager>( _dbNameMfg,
                                    CollectionNames.Report, designDB.WireListMgrId, null );
            ReportManager mfgManagerConnList = NetObjGetter.FindDocument<ReportManager>( _dbNameMfg,
                                    CollectionNames.Report, designDB.ConnectorListMgrId, null );

            List<MFGWireData> wlData = new List<MFGWireData>();
            List<MFGConnectorData> clData = new List<MFGConnectorData>();
            List<MFGWireData> rtmWireData = new List<MFGWireData>();
            List<MFGConnectorData> rtmConnData = new List<MFGConnectorData>();

            Dictionary<string, string> codeNameDict = new Dictionary<string, string>();
            Dictionary<string, List<WireData>> logicWireData = new Dictionary<string, List<WireData>>();
            Dictionary<string, List<ConnectorData>> logicConnData = new Dictionary<string, List<ConnectorData>>();

            // Every entry of the stored managers is cast to the MFG type, so an entry of any other
            // type throws InvalidCastException.
            foreach( ICircuitEntity note in mfgManagerWireList.Datas.Values )
            {
                MFGWireData wl = ( MFGWireData )note;
                wlData.Add( wl );
            }

            foreach( ICircuitEntity note in mfgManagerConnList.Datas.Values )
            {
                MFGConnectorData conn = ( MFGConnectorData )note;
                clData.Add( conn );
            }

            // Harness codes are keyed by Description with Name as value; two codes with the same
            // Description make Dictionary.Add throw ArgumentException.
            EntityManager codeManager = iproject.HarnessCodeMgrFromDBMFG;
            foreach( HarnessCode code in codeManager.Entities.Values )
            {
                codeNameDict.Add( code.Description, code.Name );
            }

            // The cache holds report managers per key; all of them are flattened here, whatever
            // their key, into one wire list and one connector list.
            Dictionary<string, ReportManager> rtmWires = _app.Project.CacheReportFactory.WireList;
            Dictionary<string, ReportManager> rtmConnectors = _app.Project.CacheReportFactory.ConnectorList;

            foreach ( ReportManager rp in rtmWires.Values )
            {
                foreach ( ICircuitEntity note in rp.Datas.Values )
                {
                    MFGWireData wl = ( MFGWireData )note;
                    rtmWireData.Add( wl );
                }
            }

            foreach( ReportManager rp in rtmConnectors.Values )
            {
                foreach( ICircuitEntity note in rp.Datas.Values )
                {
                    MFGConnectorData conn = ( MFGConnectorData )note;
                    rtmConnData.Add( conn );
                }
            }

            List<string> addedIdInCodeWire = new List<string>();
            List<string> addedIdInCodeConn = new List<string>();

            // First pass: for each harness code the helper picks logic data out of the stored
            // lists and, through the ref lists, records ids it has taken. Codes with no matching
            // data get no entry. Since codeNameDict keys are unique, Add cannot collide here.
            foreach( KeyValuePair<string,string> kv in codeNameDict)
            {
                List<WireData> wd = MFGHelper.MFGtoLogicWireData( kv, wlData, ref addedIdInCodeWire );

                if( wd.Count != 0 )
                {
                    logicWireData.Add( kv.Key, wd );
                }

                List<ConnectorData> cd = MFGHelper.MFGtoLogicConnectorData( kv, clData, ref addedIdInCodeConn );

                if( cd.Count != 0 )
                {
                    logicConnData.Add( kv.Key, cd );
                }
            }

            // Second pass: cached wires whose id was recorded in the first pass are skipped, so
            // one id is not added twice. The rest are grouped by Item, with a null or empty Item
            // going under "#Empty code" and a code already filled in pass one getting them
            // appended. For example, cached wires with Item "A", "" and "A" add two records under
            // "A" and one under "#Empty code".
            foreach ( MFGWireData wd in rtmWireData )
            {
                if( addedIdInCodeWire.Contains( wd.Id ) )
                {
                    continue;
                }

                WireData logicData = MFGHelper.MFGtoLogicWireData( wd );

                string wireKey = String.IsNullOrEmpty( wd.Item ) ? "#Empty code" : wd.Item;

                if ( logicWireData.ContainsKey( wireKey ) )
                    logicWireData[wireKey].Add( logicData );
                else
                    logicWireData.Add( wireKey, new List<WireData>() { logicData } );
            }

            // Connectors follow the same skip-and-group rule as wires, using the ids collected in
            // the connector pass.
            foreach( MFGConnectorData conn in rtmConnData )
            {
                if( addedIdInCodeConn.Contains( conn.Id ) )
                {
                    continue;
                }

                ConnectorData connData = MFGHelper.MFGtoLogicConnectorData( conn );

                string connKey = String.IsNullOrEmpty( conn.Item ) ? "#Empty code" : conn.Item;

                if( logicConnData.ContainsKey( connKey ) )
                    logicConnData[connKey].Add( connData );
                else
                    logicConnData.Add( connKey, new List<ConnectorData>() { connData } );
            }

            // All ProjectDB documents of the logic database are read; only the one stored under
            // this project's RelationId is used, and without it no logic report is written.
            Dictionary<string, ProjectDB> logicProjectDBDict = NetObjGetter.FindDocuments<ProjectDB>( _dbNameLogic,
                                    CollectionNames.Circuit, string.Empty, "ProjectDB", null );

            if ( logicProjectDBDict.ContainsKey( iproject.PDB.RelationId ) )
            {
                ProjectDB logicProject = logicProjectDBDict[iproject.PDB.RelationId];

                NetMessage msgLogic = new NetMessage( AccessConfigService.AccessConfiguration.User );

                // The wire report reuses the logic project's WireListMgrId as its document id and
                // is tagged name/revision/user with today's date.
                SzDoc szDocWireList = new SzDoc();
                byte[] zbuff = new byte[1];
                szDocWireList.Id = logicProject.WireListMgrId;
                szDocWireList.RelationId = iproject.PDB.RelationId;
                szDocWireList.CategoryName = ReportType.WireList.ToString();
                szDocWireList.Tag = iproject.PDB.Name + "/" + iproject.PDB.Revision + "/" + AccessConfigService.AccessConfiguration.User;
                szDocWireList.CreationDate = DateTime.Now.ToString( "yyyy-MM-dd" );
                // The grouped dictionary is serialized to JSON bytes and zipped; if that yields
                // null or no bytes, Content is left unset and the document is still queued.
                zbuff = IOHelper.SzJsonAndToBytes( _app, logicWireData, string.Empty );
                if( zbuff != null && zbuff.Length != 0 )
                    szDocWireList.Content = IOHelper.Zip( ref zbuff );

                // Create one "INSERT DATA" NetQuery     
                Operations OpCreateWireList = Operations.ADD_ONE;
                NetQuery sqlCreateWireList = new NetQuery( OpCreateWireList, _dbNameLogic, CollectionNames.Report.ToString() );
                sqlCreateWireList.BsonDocuments.Add( szDocWireList.ToBsonDocument() );
                msgLogic.Queries.Add( sqlCreateWireList );

                // The connector report is built the same way from ConnListMgrId and the connector
                // groups.
                SzDoc szDocConnList = new SzDoc();
                byte[] zbuffCone = new byte[1];
                szDocConnList.Id = logicProject.ConnListMgrId;
                szDocConnList.RelationId = iproject.PDB.RelationId;
                szDocConnList.CategoryName = ReportType.ConnectorList.ToString();
                szDocConnList.Tag = iproject.PDB.Name + "/" + iproject.PDB.Revision + "/" + AccessConfigService.AccessConfiguration.User;
                szDocConnList.CreationDate = DateTime.Now.ToString( "yyyy-MM-dd" );
                zbuffCone = IOHelper.SzJsonAndToBytes( _app, logicConnData, string.Empty );
                if ( zbuffCone != null && zbuffCone.Length != 0 )
                    szDocConnList.Content = IOHelper.Zip( ref zbuffCone );

                // Create one "INSERT DATA" NetQuery     
                Operations OpCreateConnList = Operations.ADD_ONE;
                NetQuery sqlCreateConnList = new NetQuery( OpCreateConnList, _dbNameLogic, CollectionNames.Report.ToString() );
                sqlCreateConnList.BsonDocuments.Add( szDocConnList.ToBsonDocument() );
                msgLogic.Queries.Add( sqlCreateConnList );

                // Both ADD_ONE queries travel in one message, so they reach the server in a single
                // Send.
                MessageSender sender = new MessageSender( msgLogic );
                NetMessage response = sender.Send( true );
            }

            // This runs whether or not a logic project was found, and Upload returns true in both
            // cases; a failure shows only as an exception.
            CVReportDBHelper.SetReportFactoryToMFG( _app.Project );

            return true;
        }

        /// <summary>
        /// Replaces the stored manufacturing lists of this design with the cached ones for its item
        /// code, then saves both. It returns false when there is no cache or no cached list for the
        /// item code.
        /// </summary>
        public bool Update()
        {
            DesignDB designDB = NetObjGetter.FindDocument<DesignDB>( _dbNameMfg,
                CollectionNames.Circuit, _designId, null );

            // The design's item code is the key into both cached dictionaries.
            string designItemCode = designDB.ItemCode;
            ReportFactory repFac = _app.Project.CacheReportFactory;

            // Without a cache the method returns before fetching any report manager.
            if ( repFac == null )
                return false;

            ReportManager mfgManagerWireList = NetObjGetter.FindDocument<ReportManager>( _dbNameMfg,
                                    CollectionNames.Report, designDB.WireListMgrId, null );
            ReportManager mfgManagerConnList = NetObjGetter.FindDocument<ReportManager>( _dbNameMfg,
                                    CollectionNames.Report, designDB.ConnectorListMgrId, null );

            // If the cache has no list for the design's item code, nothing is updated.
            ReportManager rtmManagerWireList;
            ReportManager rtmManagerConnList;
            // The || stops at the first missing list, so the stored managers change only when the
            // cache has both a wire list and a connector list for the item code.
            if ( !repFac.WireList.TryGetValue( designItemCode, out rtmManagerWireList ) ||
                 !repFac.ConnectorList.TryGetValue( designItemCode, out rtmManagerConnList ) )
                return false;

            // Only Datas is replaced; the managers' other fields, including the ids read from the
            // design, are kept.
            mfgManagerWireList.Datas = rtmManagerWireList.Datas;
            mfgManagerConnList.Datas = rtmManagerConnList.Datas;

            // Send the query to the server
            NetMessage queryMessage = new NetMessage( AccessConfigService.AccessConfiguration.User );

            // Both managers go into one message as update entries on the Report collection of the
            // manufacturing database.
            NetObjAdder.AddUpdateContent( queryMessage, _dbNameMfg, CollectionNames.Report, mfgManagerWireList );
            NetObjAdder.AddUpdateContent( queryMessage, _dbNameMfg, CollectionNames.Report, mfgManagerConnList );

            MessageSender sender = new MessageSender( queryMessage );
            NetMessage response = sender.Send( true );

            return true;
        }
    }
}
