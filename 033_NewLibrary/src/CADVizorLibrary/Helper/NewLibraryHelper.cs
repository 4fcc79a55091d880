/*
 * Manages a component library (connectors with their cavities, terminals, seals, wires, cables,
 * colour codes, devices and other parts) kept in MongoDB databases, and moves it in and out of the
 * application. Reads go either straight through MongoDriverWrapper and the BSON serializer, or
 * through NetObjGetter; writes are queued on a NetMessage by NetObjAdder and sent in one go by
 * NetObjUtil.Send or MessageSender. The import paths show an open-file dialog, turn the first
 * sheet of an Excel workbook into a DataTable with NPOI, then map fixed column positions onto part
 * objects; the JSON import and export paths share a '^'-separated text format, so a file written
 * by JsonExporter for a type is the input JsonImporter expects for that type. A group of one-off
 * maintenance routines repairs cavity records and copies connector symbols from the harness
 * databases into the symbol database and its tree. The revision helpers build DetailInfo change
 * records from before and after values.
 */
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
// using CircuitDesignPresentor.Project.ElementAdder; (no file declares this namespace)
using CommPackage;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Lemonade;
using MongoAccess;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Driver;
using MongoDB.Driver.Linq;
using NetDataAccess;
using NetDataPkg;
using NetDataPkg.NewLibData;
using Terminal = NetDataPkg.NewLibData.Terminal;
using Wire = NetDataPkg.NewLibData.Wire;
using Newtonsoft.Json;
// using NewLibrary.Model; (no file declares this namespace)
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using AccessConfigService;
using DevExpress.XtraSplashScreen;

namespace CADVizorLibrary.Helper
{
    /// <summary>
    /// Stateless apart from one static flag: every member is static except RevisionCreate and
    /// ImageDownload, and each call resolves its own database name from the configured domain.
    /// </summary>
    public class NewLibraryHelper
	{
		/// <summary>
		/// Column positions of the wire Excel sheet; the numeric value of each member is its
		/// zero-based column index (NO = 0 … COLOR = 9), so reordering the members shifts every
		/// cell ConvertDtToWireList reads.
		/// </summary>
		private enum WireColumn
		{
			NO,
			PARTNUMBER,
			MATERIAL,
			OUTSIDE_DIAMETER,
			SQ,
			AMERICAN_WIRE_GAGE,
			MANUFACTURE,
			DESCRIPTION,
			STATUS,
			COLOR
		}

		/// <summary>
		/// Static, so one value is shared by every caller in the process.
		/// </summary>
		public static bool _LibraryOpen = false;

		/// <summary>
		/// The database server of access.ini's [Database] section (host and port), where the
		/// library's stores are.
		/// </summary>
		private static string DatabaseAddress()
		{
			AccessConfigService.AccessInfo db = AccessConfigService.AccessConfiguration.GetAccessInfo(AccessConfigService.ServerDefines.Database);
			return "mongodb://" + db.IP + ":" + db.Port;
		}

		public static MongoDriverWrapper GetDatabase(string dbName)
		{
			if (string.IsNullOrEmpty(dbName)) return null;
			string str1 = DatabaseAddress();
			string str2 = "/";
			string url = str1 + str2 + dbName;

			MongoDriverWrapper _mongoDriver = new MongoDriverWrapper(url);

			return _mongoDriver;
		}


		/// <summary>
		/// Loads every document of one collection and keys it by its entity Id. Documents that fail
		/// to deserialize into T are skipped silently, and so is a second document with an Id
		/// already in the dictionary, because Add throws and the same catch swallows it; the first
		/// one read wins. An empty dbName makes GetDatabase return null, so the FindAll call
		/// throws.
		/// </summary>
		public static Dictionary<string, T> GetMongoDocumentAll<T>(string dbName, string collectionName) where T : class, MongoRepository.IEntity
		{
			MongoDriverWrapper mongoDriverWrapper = GetDatabase(dbName);
			QueryResponse response = QueryResponse.NONE;
			var doc = mongoDriverWrapper.FindAll(collectionName, out response);
			var dic = new Dictionary<string, T>();

			foreach(BsonDocument bson in doc)
			{
				try
				{
					// Each document is deserialized on its own so that one malformed record costs
					// only that record, not the whole read.
					T data = BsonSerializer.Deserialize<T>(bson);
					dic.Add(data.Id, data);
				}
				catch { }
				
			}
			return dic;
		}
		/// <summary>
		/// Compares two strings with case and surrounding whitespace ignored: " ab" and "AB "
		/// compare equal. A null argument throws on ToUpper.
		/// </summary>
		private static bool StringEqualChecker(string a, string b)
		{
			string preprocessedFeatureString1 = a.ToUpper().Trim();
			string preprocessedFeatureString2 = b.ToUpper().Trim();
			if (preprocessedFeatureString1.Equals(preprocessedFeatureString2))
				return true;
			return false;
		}

		/// <summary>
		/// Resolves the library database name for the given domain and returns the whole jConnector
		/// collection keyed by Id, with the skipping rules of GetMongoDocumentAll.
		/// </summary>
		public static Dictionary<string, Connector> ReadJconnectorServerdbTEST(string ip, int port, string domain)
		{
			string dbName = DatabaseNames.GetName(domain, Apps.Library.ToString());
			var resp = GetMongoDocumentAll<Connector>(dbName, "jConnector");
			return resp;
		}

		/// <summary>
		/// Same pattern as the connector read, over the jTerminal collection.
		/// </summary>
		public static Dictionary<string, Terminal> ReadJterminalServerdbTEST(string ip, int port, string domain)
		{
			string dbName = DatabaseNames.GetName(domain, Apps.Library.ToString());
			var resp = GetMongoDocumentAll<Terminal>(dbName, "jTerminal");
			return resp;
		}

		/// <summary>
		/// Same pattern as the connector read, over the jSeal collection.
		/// </summary>
		public static Dictionary<string, Seal> ReadJsealServerdbTEST(string ip, int port, string domain)
		{
			string dbName = DatabaseNames.GetName(domain, Apps.Library.ToString());
			var resp = GetMongoDocumentAll<Seal>(dbName, "jSeal");
			return resp;
		}

		/// <summary>
		/// Same pattern as the connector read, over the jETC collection.
		/// </summary>
		public static Dictionary<string, ETC> ReadJetcServerdbTEST(string ip, int port, string domain)
		{
			string dbName = DatabaseNames.GetName(domain, Apps.Library.ToString());
			var resp = GetMongoDocumentAll<ETC>(dbName, "jETC");
			return resp;
		}

		/// <summary>
		/// Turns a connector into a two-column Property/Value table for display by reflecting over
		/// its public instance properties. A null connector gives an empty table with no columns.
		/// </summary>
		public static DataTable ConvertConnToDt(Connector conn)
		{
			if (conn == null) return new DataTable();

			// GetProperties does not promise any particular order, so the row order of the table
			// follows whatever order reflection returns.
			var dic = conn.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
			   .ToDictionary(prop => prop.Name, prop => prop.GetValue(conn, null));

			var dt = new DataTable();

			dt.Columns.Add("Property");
			dt.Columns.Add("Value", typeof(string));
			
			foreach (var item in dic)
			{
				// Properties whose value is null get no row at all, rather than an empty one.
				if (item.Value == null) continue;

				// Identifier, cavity link, revision and colour properties are left out of the
				// table; the names are compared exactly, including case.
				if (item.Key.ToString() == "SubitemIds" || item.Key.ToString() == "Id" || item.Key.ToString() == "CavityId" || item.Key.ToString() == "RevisionId" || item.Key.ToString() == "Color") continue;
				
				// Values are shown through ToString, so a collection-valued property shows as its
				// type name, not as its items.
				dt.Rows.Add(item.Key.ToString(), item.Value.ToString());
			}
			return dt;
		}

		/// <summary>
		/// Shows the panel's first child control, not the panel itself, as a modal flyout centred
		/// over frm, and returns the button result. The panel must have at least one control, or
		/// the Controls[0] lookup throws; the dialog is disposed as soon as it closes.
		/// </summary>
		public static DialogResult ShowFlyoutDialog<T>(XtraForm frm, T newPanel) where T : XtraUserControl
		{
			var flyoutProps = new FlyoutProperties { Alignment = ContentAlignment.MiddleCenter };
			var flyoutUI = newPanel as XtraUserControl;
			using (var flDlg = new FlyoutDialog(frm, flyoutUI.Controls[0], flyoutProps))
			{
				return flDlg.ShowDialog();
			}
		}

		/// <summary>
		/// Copies an object by serializing it to JSON and reading it back, so only what Json.NET
		/// serializes is copied. Without type-name handling the result is always built as the
		/// declared type T, even when obj is a derived type.
		/// </summary>
		public static T DeepClone<T>(T obj)
		{
			string json = JsonConvert.SerializeObject(obj);
			return JsonConvert.DeserializeObject<T>(json);
		}

		/// <summary>
		/// Fills in empty cavity records: every cavity with no details gets one detail per cavity
		/// of its parent connector, numbered from 1. Example: a parent with NumberOfCavities 3
		/// gives details numbered 1, 2 and 3. Each repaired cavity is sent to the server at once,
		/// not batched.
		/// </summary>
		public static void CavityDetailCheck()
		{
			string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Library.ToString());
			NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
			var cavities = NetObjGetter.FindDocuments<Cavity>(dbName, CollectionNames.Cavity, null);
			int count = 0;
			int total = cavities.Values.Count;

			foreach (Cavity cavity in cavities.Values)
			{
				if (cavity.CavityDetails.Count == 0)
				{
					// The parent is looked up by the cavity's ParentId; a cavity whose parent is
					// not found gives a null connector here and the loop below throws.
					Connector conn = NetObjGetter.FindDocument<Connector>(dbName, CollectionNames.Connector, cavity.ParentId, null);
					List<CavityDetail> details = new List<CavityDetail>();
					// The bound NumberOfCavities + 1 with a strict < makes the loop run exactly
					// NumberOfCavities times; a parent with zero cavities leaves the detail list
					// empty.
					for (int number = 1; number < conn.NumberOfCavities + 1; number++)
					{
						CavityDetail detail = new CavityDetail();
						detail.Number = number;
						details.Add(detail);
					}
					cavity.CavityDetails = details;
					NetObjAdder.AddUpdateContent(nm, dbName, CollectionNames.Cavity, cavity);
					bool reqClose = false;
					NetObjUtil.Send(nm, false, out reqClose);
				}
				count++;
				// Progress goes to the debug output only, as "done / total".
				Debug.WriteLine(count + " / " + total);
			}
		}

		/// <summary>
		/// Renumbers cavity details that start at 0: when the first detail's Number is 0, every
		/// detail gets 1, 2, 3 … in list order. Example: numbers 0, 0, 0 become 1, 2, 3, and 0, 1,
		/// 2 becomes 1, 2, 3. Cavities with no details, or whose first number is already non-zero,
		/// are left alone.
		/// </summary>
		public static void CavityNumberZeroToInt()
		{
			string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Library.ToString());
			var cavities = NetObjGetter.FindDocuments<Cavity>(dbName, CollectionNames.Cavity, null);
			NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
			int count = 0;
			int modified = 0;

			foreach (Cavity cavity in cavities.Values)
			{
				// count goes up for every cavity, before the skips, so the progress line shows how
				// far through the whole set the loop is, not how many were changed.
				count++;
				if (cavity.CavityDetails.Count == 0) continue;
				if (cavity.CavityDetails[0].Number != 0) continue;

				int number = 1;
				foreach (CavityDetail detail in cavity.CavityDetails)
				{
					detail.Number = number;
					number++;
				}
				NetObjAdder.AddUpdateContent(nm, dbName, CollectionNames.Cavity, cavity);
				bool reqClose = false;
				NetObjUtil.Send(nm, false, out reqClose);
				modified++;
				Debug.WriteLine(count + " / " + cavities.Count);
			}
			// Writes the number of changed records against the total to the debug output.
			Debug.WriteLine("수정된 커넥터 갯수 : " + modified + " / " + cavities.Count);
		}

		/// <summary>
		/// Copies connector symbols into the symbol database. Housings from the HarnessLibrary
		/// database are indexed by manufacturer number; each library connector that has no
		/// SymbolManager yet, and whose PartNumber matches a housing, gets its symbol saved by
		/// saveSym.
		/// </summary>
		public static void SymbolMigration()
		{
			MongoDriverWrapper mongoDriver = new MongoDriverWrapper(DatabaseAddress() + "/HarnessLibrary");
			QueryResponse response = QueryResponse.NONE;
			var docs = mongoDriver.FindAll("ConnectorHousing", out response);
			var housings = new Dictionary<string, WiringSystem.Model.Parts.ConnectorHousing>();

			foreach (BsonDocument bson in docs)
			{
				var housing = BsonSerializer.Deserialize<WiringSystem.Model.Parts.ConnectorHousing>(bson);
				// Housings with no manufacturer number are dropped, and for duplicate numbers the
				// first one read wins.
				if (string.IsNullOrEmpty(housing.ManufacturerNumber)) continue;
				if (!housings.ContainsKey(housing.ManufacturerNumber))
					housings.Add(housing.ManufacturerNumber, housing);
			}

			string libDbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Library.ToString());
			string symbolDbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Symbol.ToString());
			var connectors = NetObjGetter.FindDocuments<Connector>(libDbName, CollectionNames.Connector, null);
			NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
			int count = 0;

			// The symbol tree is read once and then changed in place by every saveSym call, so
			// each save of the tree also carries the nodes added for earlier connectors.
			CVTreeStructure tree = NetObjGetter.FindDocument<CVTreeStructure>(symbolDbName, CollectionNames.CVTreeStructure, "SymbolTree", null);
			List<CVTreeNode> nodes = CircuitDesignPackage.FindTreeNodes.Nodes(tree, 0, 200);
			// The first node returned is used as the parent of every symbol created in this run;
			// an empty result makes First throw before any connector is processed.
			CVTreeNode connectorNode = nodes.First();

			foreach (KeyValuePair<string, Connector> item in connectors)
			{
				count++;
				// A SymbolManager is keyed by the connector's Id, so finding one means this
				// connector already has a symbol and is skipped.
				SymbolManager symbolManager = NetObjGetter.FindDocument<SymbolManager>(symbolDbName, CollectionNames.SymbolManager, item.Value.Id, null);
				if (symbolManager != null) continue;
				if (!housings.ContainsKey(item.Value.PartNumber)) continue;

				var housing = housings[item.Value.PartNumber];
				saveSym(nm, item.Value, housing, connectorNode, tree);
				// saveSym sends the message it is given, so a fresh message is made for the next
				// connector instead of reusing one that has already been sent.
				nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
				Debug.WriteLine("migration complete " + count + " / " + connectors.Count);
			}
		}

		/// <summary>
		/// Builds the symbol-side records for one connector from the harness data. It goes from the
		/// housing's SymbolId to a harness symbol manager, from that manager's SymbolId to the
		/// stored symbol, and stops quietly, sending nothing, if any lookup or deserialization
		/// fails. It then saves a SymbolManager keyed by the connector's Id, a SymbolDocument that
		/// reuses the harness symbol's id, the rebuilt drawing, and the updated tree, all in one
		/// message.
		/// </summary>
		private static void saveSym(NetMessage nm, Connector cadvConn, WiringSystem.Model.Parts.ConnectorHousing yConn, CVTreeNode connectorNode, CVTreeStructure cvt)
		{
			MongoDriverWrapper managerDriver = new MongoDriverWrapper(DatabaseAddress() + "/HarnessSymbolManager");
			QueryResponse managerResponse = QueryResponse.NONE;
			BsonDocument managerDoc = managerDriver.Find("HarnessDesignSymbolManager", yConn.SymbolId, out managerResponse);
			if (managerDoc == null) return;
			var harnessManager = BsonSerializer.Deserialize<WiringSystem.Presentor.Management.HarnessDesignSymbolManager>(managerDoc);
			if (harnessManager == null) return;

			MongoDriverWrapper symbolDriver = new MongoDriverWrapper(DatabaseAddress() + "/CommonSymbolDB");
			QueryResponse symbolResponse = QueryResponse.NONE;
			string symbolId = harnessManager.SymbolId;
			BsonDocument symbolDoc = symbolDriver.Find("HarnessSymbol", symbolId, out symbolResponse);
			if (symbolDoc == null) return;
			var harnessSymbol = BsonSerializer.Deserialize<WiringSystem.Presentor.Management.HarnessSymbol>(symbolDoc);
			if (harnessSymbol == null) return;

			string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Symbol.ToString());
			SymbolManager manager = new SymbolManager();
			manager.Id = cadvConn.Id;
			// The connector's manager points its default view at the copied symbol, which keeps
			// the source symbol's id so both databases use the same id for it.
			manager.SetMainSymbolId(CircuitDesignPackage.SymbolViewType.Default, symbolId);

			SymbolDocument symDoc = new SymbolDocument();
			symDoc.Id = symbolId;
			symDoc.ParentId = connectorNode.Id;
			symDoc.Name = yConn.ManufacturerNumber;
			symDoc.Category = CircuitDesignPackage.SymbolType.Connector;
			symDoc.AddLibraryIds(new List<string>() { cadvConn.Id });

			try
			{
				// The symbol content is JSON with embedded type names (TypeNameHandling.Objects),
				// needed to rebuild the concrete figure classes behind the IFigure interface.
				var container = JsonConvert.DeserializeObject<ZenbeNex.IFigureContainer>(harnessSymbol.Content, new JsonSerializerSettings() { TypeNameHandling = TypeNameHandling.Objects });
				ZenbeNex.CadControl cadControl = new ZenbeNex.CadControl();
				foreach (ZenbeNex.IFigure figure in container.DefaultFigures)
				{
					// The figures are re-added to a fresh CadControl's container, and that
					// container, not the deserialized one, is what gets saved as the drawing.
					cadControl.FigureContainer.AddFigure(figure);
				}
				var figureContainer = cadControl.FigureContainer as ZenbeNex.BasicFigureContainer;

				NetObjAdder.AddSaveSzDoc(nm, dbName, CollectionNames.SymbolManager, manager, "SymbolManager", string.Empty);
				NetObjAdder.AddSaveSzDoc(nm, dbName, CollectionNames.SymbolDocument, symDoc, "SymbolDocument", string.Empty);
				NetObjAdder.AddSaveSzDrawingDoc(nm, dbName, CollectionNames.Symbol, figureContainer, symbolId, "Symbol");
			}
			catch
			{
				// A failure anywhere in the rebuild returns before the tree is touched or the
				// message is sent; any saves already queued on nm are then left unsent.
				return;
			}

			List<CVTreeNode> nodes = new List<CVTreeNode>();
			CVTreeNode symbolNode = new CVTreeNode(symbolId, symDoc.ParentId, symDoc.Name, 2) { Catg = (int)CircuitDesignPackage.PartType.Connector };
			symbolNode.AttributeAdder(CVTreeAttr.ViewType.ToString(), symDoc.ViewType.ToString());
			nodes.Add(symbolNode);

			string libraryNodeId = symDoc.GetLibraryNodeId(cadvConn.Id);
			// If the tree already has a library node for this connector it is moved under the new
			// symbol node; otherwise a new one is made carrying the view type and the connector's
			// Id as attributes.
			CVTreeNode libraryNode = cvt.FindNode(libraryNodeId);
			if (libraryNode == null)
			{
				libraryNode = new CVTreeNode(libraryNodeId, symbolId, yConn.ManufacturerNumber, 4) { Catg = (int)symDoc.Category };
				libraryNode.AttributeAdder(CVTreeAttr.ViewType.ToString(), symDoc.ViewType.ToString());
				libraryNode.AttributeAdder(CVTreeAttr.LibraryId.ToString(), cadvConn.Id);
			}
			else
			{
				libraryNode.ParentId = symbolId;
			}
			nodes.Add(libraryNode);

			// Upsert into the tree's node map: existing ids are replaced, new ids are added, so
			// running this again for the same symbol does not add duplicate keys.
			foreach (CVTreeNode node in nodes)
			{
				if (cvt.Nodes.ContainsKey(node.Id))
					cvt.Nodes[node.Id] = node;
				else
					cvt.Nodes.Add(node.Id, node);
			}

			// The whole tree is saved, not only the changed nodes.
			NetObjAdder.AddSaveSzDoc(nm, dbName, CollectionNames.CVTreeStructure, cvt, "CVTreeStructure", string.Empty);
			MessageSender sender = new MessageSender(nm);
			sender.Send(true);
		}

		/// <summary>
		/// Removes cavity records that cannot be read: for each connector its cavity is fetched,
		/// and if the fetch throws, a delete of that cavity id is sent at once. Any exception from
		/// the fetch counts as unreadable, and connectors whose cavity reads without error are left
		/// alone.
		/// </summary>
		public static void CavityBinaryContetDelete()
		{
			string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Library.ToString());
			var connectors = NetObjGetter.FindDocuments<Connector>(dbName, CollectionNames.Connector, null);
			NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
			int count = 0;
			int deleted = 0;

			foreach (Connector conn in connectors.Values)
			{
				try
				{
					NetObjGetter.FindDocument<Cavity>(dbName, CollectionNames.Cavity, conn.CavityId, null);
				}
				catch
				{
					NetObjAdder.AddDeleteDoc(nm, dbName, CollectionNames.Cavity, conn.CavityId);
					bool reqClose = false;
					NetObjUtil.Send(nm, false, out reqClose);
					deleted++;
					Debug.WriteLine(deleted + " 번째 커넥터 캐비티 삭제");
				}
				count++;
				Debug.WriteLine(count + " / " + connectors.Count);
			}
			Debug.WriteLine("수정된 커넥터 갯수 : " + deleted + " / " + connectors.Count);
		}

		/// <summary>
		/// Builds a change record for one field. The Type text differs for cavity fields: a part
		/// value P and field "Name" give "P-Name" normally and "Cavity Name - P" when isCavity is
		/// set.
		/// </summary>
		public DetailInfo RevisionCreate(NewLibraryCols action, NewLibraryCols part, string field, string before, string after, bool isCavity = false)
		{
			DetailInfo info = new DetailInfo();
			info.Action = action.ToString();
			if (!isCavity)
				info.Type = part.ToString() + "-" + field;
			else
				info.Type = "Cavity " + field + " - " + part.ToString();
			info.BeforeData = before;
			info.AfterData = after;
			return info;
		}

		/// <summary>
		/// Reads a fixed set of symbol records and the symbol tree in one request, then rewrites
		/// each SymbolDocument returned so that its parent and its only library link are one fixed
		/// id, and saves it again.
		/// </summary>
		public static void SymbolMigrationTest()
		{
			NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
			string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Symbol.ToString());
			NetObjAdder.AddReadDoc(nm, dbName, CollectionNames.SymbolManager, "549118cde9175c4c2ce753cc");
			NetObjAdder.AddReadDoc(nm, dbName, CollectionNames.SymbolDocument, "54ade2f8d2bfa418dc785ae0");
			NetObjAdder.AddReadDoc(nm, dbName, CollectionNames.Symbol, "54ade2f8d2bfa418dc785ae0");
			NetObjAdder.AddReadDoc(nm, dbName, CollectionNames.CVTreeStructure, "SymbolTree");
			MessageSender sender = new MessageSender(nm);
			NetMessage resp = sender.Send(true);
			if (resp == null) return;

			foreach (NetQuery query in resp.Queries)
			{
				foreach (BsonDocument bson in query.BsonDocuments)
				{
					// Only the SymbolDocument query is acted on; the documents returned for the
					// other collections are read but passed over.
					if (!query.CollectionName.Equals(CollectionNames.SymbolDocument.ToString())) continue;

					SzDoc szDoc = BsonSerializer.Deserialize<SzDoc>(bson);
					if (szDoc == null) continue;

					// The stored record wraps a MessagePack payload, so the SymbolDocument is
					// unpacked from the SzDoc content, not deserialized straight from BSON.
					SymbolDocument symDoc = MsgPackSzrUtil.Unpack<SymbolDocument>(szDoc.Content);
					symDoc.ParentId = "1983f176-b93a-441e-b55c-f2b8d6617343";
					Dictionary<string, string> libraryIds = new Dictionary<string, string>();
					libraryIds.Add("1983f176-b93a-441e-b55c-f2b8d6617343", "1983f176-b93a-441e-b55c-f2b8d6617343");
					symDoc.LibraryIds = libraryIds;

					// The query list is cleared first so the save request does not also carry the
					// four read queries sent earlier.
					nm.Queries = new List<NetQuery>();
					NetObjAdder.AddSaveSzDoc(nm, dbName, CollectionNames.SymbolDocument, symDoc, "SymbolDocument", string.Empty);
					MessageSender saveSender = new MessageSender(nm);
					saveSender.Send(true);
				}
			}
		}

		/// <summary>
		/// Returns null when the values are equal, so callers can drop unchanged fields; the
		/// comparison is exact and case-sensitive, and two nulls also count as equal.
		/// </summary>
		public static DetailInfo RevisionSave(string type, string col, string before, string after)
		{
			if (before == after) return null;

			DetailInfo info = new DetailInfo();
			info.Action = "Modify";
			info.Type = type + "-" + col;
			info.BeforeData = before;
			info.AfterData = after;
			return info;
		}

		/// <summary>
		/// Same rule as RevisionSave, with the action set to Delete.
		/// </summary>
		public static DetailInfo RevisionItemDelete(string type, string col, string before, string after)
		{
			if (before == after) return null;

			DetailInfo info = new DetailInfo();
			info.Action = "Delete";
			info.Type = type + "-" + col;
			info.BeforeData = before;
			info.AfterData = after;
			return info;
		}

		/// <summary>
		/// A creation record has no before or after values, so both are empty strings rather than
		/// null.
		/// </summary>
		public static DetailInfo RevisionItemCreate(string type)
		{
			DetailInfo info = new DetailInfo();
			info.Action = "Create";
			info.Type = type;
			info.BeforeData = "";
			info.AfterData = "";
			return info;
		}

		/// <summary>
		/// Finds cavities whose detail count does not match the parent connector's NumberOfCavities
		/// and queues each on one message, sent once after the loop. A cavity whose ParentId is not
		/// among the loaded connectors makes the indexer throw, ending the run before anything is
		/// sent.
		/// </summary>
		public static void CavityOverNumberDelete()
		{
			string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Library.ToString());
			var cavities = NetObjGetter.FindDocuments<Cavity>(dbName, CollectionNames.Cavity, null);
			var connectors = NetObjGetter.FindDocuments<Connector>(dbName, CollectionNames.Connector, null);
			NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);

			foreach (Cavity cavity in cavities.Values)
			{
				Connector conn = connectors[cavity.ParentId];
				int detailCount = cavity.CavityDetails.Count();
				if (conn.NumberOfCavities == detailCount) continue;

				NetObjAdder.AddSaveDoc(nm, dbName, CollectionNames.Cavity, cavity);
			}
			MessageSender sender = new MessageSender(nm);
			sender.Send(true);
		}

		/// <summary>
		/// Reads the raw connector and cavity collections of one fixed database with the MongoDB
		/// driver's server API, then deletes in a single message every connector that has zero
		/// cavities and every cavity with no details. The two sets are chosen separately, so
		/// removing a connector does not remove its cavity, and the other way round.
		/// </summary>
		public static void CavityNumber0Delete()
		{
			MongoClient client = new MongoClient(DatabaseAddress());
			MongoDatabase database = client.GetServer().GetDatabase("DATAPORTAL_library");
			var connDocs = database.GetCollection<BsonDocument>("jConnector").FindAll();
			var cavityDocs = database.GetCollection<BsonDocument>("jCavity").FindAll();
			var connectors = new Dictionary<string, Connector>();
			var cavities = new Dictionary<string, Cavity>();

			foreach (BsonDocument bson in connDocs)
			{
				// Documents that fail to deserialize, or repeat an Id already loaded, are skipped
				// and so never deleted.
				try
				{
					Connector conn = BsonSerializer.Deserialize<Connector>(bson);
					connectors.Add(conn.Id, conn);
				}
				catch { }
			}
			foreach (BsonDocument bson in cavityDocs)
			{
				try
				{
					Cavity cavity = BsonSerializer.Deserialize<Cavity>(bson);
					cavities.Add(cavity.Id, cavity);
				}
				catch { }
			}

			List<string> connIds = new List<string>();
			List<string> cavityIds = new List<string>();
			foreach (Connector conn in connectors.Values)
			{
				if (conn.NumberOfCavities == 0)
					connIds.Add(conn.Id);
			}
			foreach (Cavity cavity in cavities.Values)
			{
				if (cavity.CavityDetails.Count == 0)
					cavityIds.Add(cavity.Id);
			}

			string dbName = "DATAPORTAL_library";
			NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
			NetObjAdder.AddDeleteDoc(nm, dbName, CollectionNames.Connector, connIds);
			NetObjAdder.AddDeleteDoc(nm, dbName, CollectionNames.Cavity, cavityIds);
			bool reqClose = false;
			NetObjUtil.Send(nm, false, out reqClose);
		}

		/// <summary>
		/// A zero-based sheet position; the converters use it as the origin from which fixed column
		/// offsets are counted.
		/// </summary>
		internal class CellPoint
		{
			public CellPoint(int row, int column)
			{
				this.Row = row;
				this.Column = column;
			}

			public int Row { get; set; }
			public int Column { get; set; }
		}

		/// <summary>
		/// Checks that the sheet's first two header captions are "NO" and "PART NUMBER" at the
		/// positions WireColumn gives them, then converts the rows. It returns false when the
		/// dialog is cancelled, the header does not match, or no row gives a wire.
		/// </summary>
		public static bool ExcelWireImporter()
		{
			// Any splash screen still open is closed first, so it does not sit over the file
			// dialog.
			if (SplashScreenManager.Default != null)
				SplashScreenManager.CloseForm();
			DataTable dt = ShowOpenExcelDialog();
			if (dt == null) return false;
			if (dt.Columns[(int)WireColumn.NO].Caption != "NO") return false;
			if (dt.Columns[(int)WireColumn.PARTNUMBER].Caption != "PART NUMBER") return false;

			List<Wire> wires = ConvertDtToWireList(dt);
			if (wires.Count == 0) return false;

			string dbName = DatabaseNames.GetName("EVVERIX", Apps.Library.ToString());
			NetMessage nm = new NetMessage("evverix1");
			var data = wires;
			if (SplashScreenManager.Default != null)
				SplashScreenManager.CloseForm(false);
			return true;
		}

		/// <summary>
		/// Checks that the first two header captions are "PartNumber" and "Description", then
		/// groups the rows into connector and cavity pairs. It returns false only for a cancelled
		/// dialog or a wrong header; an empty sheet still returns true.
		/// </summary>
		public static bool ExcelConnectorImporter()
		{
			DataTable dt = ShowOpenExcelDialog();
			if (dt == null) return false;
			if (dt.Columns[0].Caption != "PartNumber") return false;
			if (dt.Columns[1].Caption != "Description") return false;

			Dictionary<string, Pair<Connector, Cavity>> wires = ConvertDtToConnectorList(dt);

			// Each pair is split into a connector list and a cavity list with the same order.
			List<Connector> conns = new List<Connector>(wires.Values.Select(x => x.FirstItem));
			List<Cavity> cvts = new List<Cavity>(wires.Values.Select(x => x.SecondItem));

			List<MongoDB.Bson.BsonDocument> conn = new List<BsonDocument>();
			List<MongoDB.Bson.BsonDocument> cvt = new List<BsonDocument>();

			string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Library.ToString());
			NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);

			bool reqClose = false;
			var v = NetObjUtil.Send(nm, false, out reqClose);
			return true;
		}

		/// <summary>
		/// Checks for "PartNumber" and "Series" headers, converts the rows and turns each terminal
		/// into a BSON document. It returns false when the dialog is cancelled, the header does not
		/// match or no terminal is found.
		/// </summary>
		public static bool ExcelTerminalImporter()
		{
			DataTable dt = ShowOpenExcelDialog();
			if (dt == null) return false;
			if (dt.Columns[0].Caption != "PartNumber") return false;
			if (dt.Columns[1].Caption != "Series") return false;

			List<Terminal> wires = ConvertDtToTerminalList(dt);
			if (wires.Count == 0) return false;

			List<MongoDB.Bson.BsonDocument> term = new List<BsonDocument>();
			foreach (var item in wires)
			{
				term.Add(item.ToBsonDocument());
			}

			return true;
		}

		/// <summary>
		/// Same flow as the terminal import, with "PartNumber" and "OutsideDiameterMin" as the
		/// expected first two captions.
		/// </summary>
		public static bool ExcelSealImporter()
		{
			DataTable dt = ShowOpenExcelDialog();
			if (dt == null) return false;
			if (dt.Columns[0].Caption != "PartNumber") return false;
			if (dt.Columns[1].Caption != "OutsideDiameterMin") return false;

			List<Seal> seals = ConvertDtToSealList(dt);
			if (seals.Count == 0) return false;

			List<MongoDB.Bson.BsonDocument> exBSON = new List<BsonDocument>();
			foreach (var item in seals)
			{
				exBSON.Add(item.ToBsonDocument());
			}

			return true;
		}

		/// <summary>
		/// Same flow as the terminal import, with "PartNumber" and "Manufacturer" as the expected
		/// first two captions.
		/// </summary>
		public static bool ExcelETCImporter()
		{
			DataTable dt = ShowOpenExcelDialog();
			if (dt == null) return false;
			if (dt.Columns[0].Caption != "PartNumber") return false;
			if (dt.Columns[1].Caption != "Manufacturer") return false;

			List<ETC> etcs = ConvertDtToEtcList(dt);
			if (etcs.Count == 0) return false;

			List<MongoDB.Bson.BsonDocument> exBSON = new List<BsonDocument>();
			foreach (var item in etcs)
			{
				exBSON.Add(item.ToBsonDocument());
			}

			return true;
		}

		/// <summary>
		/// Loads one part type from a file chosen by the user, in the format JsonExporter writes.
		/// Every request is queued on one message and sent once at the end. With replace set, the
		/// type's collections are cleared and refilled from the file; without it, only entries
		/// whose key is not already a document id in the database are added. A file whose whole
		/// text is "DeleteAll" clears the type's collections instead. It returns false only when
		/// the dialog is cancelled.
		/// </summary>
		public static bool JsonImporter(string type, bool replace = false)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Multiselect = false;//파일 다중선택 여부
			dialog.Filter = "Json files (*.json)|*.json|Text files (*.txt)|*.txt";
			dialog.Title = "json 불러오기";
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Library.ToString());
				string filedata = System.IO.File.ReadAllText(dialog.FileName);
				NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
				if (SplashScreenManager.Default != null)
					SplashScreenManager.CloseForm();

				// The loading splash stays up until the message has been sent; every path that
				// returns true closes it first.
				SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlLoading));

				// The comparison is exact, so any extra whitespace or a trailing newline in the
				// file makes it be parsed as JSON instead.
				if (filedata == "DeleteAll")
				{
					if (type == "Wire")
					{
						NetObjAdder.AddDeleteDocAll(nm, dbName, CollectionNames.Wire);
						NetObjAdder.AddDeleteDocAll(nm, dbName, CollectionNames.Cable);
					}
					else if (type == "Connector")
					{
						NetObjAdder.AddDeleteDocAll(nm, dbName, CollectionNames.Connector);
						NetObjAdder.AddDeleteDocAll(nm, dbName, CollectionNames.Cavity);
					}
					else if (type == "Terminal")
					{
						NetObjAdder.AddDeleteDocAll(nm, dbName, CollectionNames.Terminal);
					}
					else if (type == "Seal")
					{
						NetObjAdder.AddDeleteDocAll(nm, dbName, CollectionNames.Seal);
					}
					else if (type == "ETC")
					{
						NetObjAdder.AddDeleteDocAll(nm, dbName, CollectionNames.ETC);
					}
					else if (type == "Device")
					{
						NetObjAdder.AddDeleteDocAll(nm, dbName, CollectionNames.Device);
					}
					bool reqCloseAll = false;
					var vAll = NetObjUtil.Send(nm, false, out reqCloseAll);

					if (SplashScreenManager.Default != null)
						SplashScreenManager.CloseForm(false);

					return true;
				}

				if (type == "Wire")
				{
					// Wire files have three JSON sections split on '^': wires, cables, then colour
					// codes. Each is a dictionary keyed by document id, so the file must have at
					// least three sections or the index lookups throw.
					string[] datajson = filedata.Split('^');
					var wire = JsonConvert.DeserializeObject<Dictionary<string, Wire>>(datajson[0]);
					var cable = JsonConvert.DeserializeObject<Dictionary<string, Cable>>(datajson[1]);
					var color = JsonConvert.DeserializeObject<Dictionary<string, ColorCodeElement>>(datajson[2]);

					var findWires = NetObjGetter.FindDocuments<Wire>(dbName, CollectionNames.Wire, null);
					var findcables = NetObjGetter.FindDocuments<Cable>(dbName, CollectionNames.Cable, null);
					var findColors = NetObjGetter.FindDocuments<ColorCodeElement>(dbName, CollectionNames.ColorCode, null);

					// Only the existing keys are used for the duplicate check; the part numbers or
					// abbreviations stored as values are used only for colour codes.
					var jsObjs = findWires.ToDictionary(item => item.Key, item => item.Value.PartNumber);
					var jsObjsCable = findcables.ToDictionary(item => item.Key, item => item.Value.PartNumber);
					var jsObjsColor = findColors.ToDictionary(item => item.Key, item => item.Value.Abbreviation);

					if (replace)
					{
						// The delete-all requests go into the message ahead of the saves, so the
						// collections are emptied and refilled in one send.
						NetObjAdder.AddDeleteDocAll(nm, dbName, CollectionNames.Wire);
						NetObjAdder.AddDeleteDocAll(nm, dbName, CollectionNames.Cable);
						NetObjAdder.AddDeleteDocAll(nm, dbName, CollectionNames.ColorCode);
						var wiresValues = wire.Values;
						var cablesValues = cable.Values;
						var colroValues = color.Values;
						NetObjAdder.AddSaveDoc(nm, dbName, CollectionNames.Wire, wiresValues);
						NetObjAdder.AddSaveDoc(nm, dbName, CollectionNames.Cable, cablesValues);
						NetObjAdder.AddSaveDoc(nm, dbName, CollectionNames.ColorCode, colroValues);
					}
					else
					{
						foreach (KeyValuePair<string, Wire> i in wire)
						{
							if (jsObjs.Keys.Contains(i.Key))
								continue;
							NetObjAdder.AddSaveDoc(nm, dbName, CollectionNames.Wire, i.Value);
						}
						foreach (KeyValuePair<string, Cable> i in cable)
						{
							if (jsObjsCable.Keys.Contains(i.Key))
								continue;
							NetObjAdder.AddSaveDoc(nm, dbName, CollectionNames.Cable, i.Value);
						}

						foreach (KeyValuePair<string, ColorCodeElement> i in color)
						{
							if (jsObjsColor.Keys.Contains(i.Key))
								continue;
							// A colour code is also skipped when its abbreviation already exists
							// under a different id, so abbreviations stay unique in the
							// collection.
							if (jsObjsColor.Values.Contains(i.Value.Abbreviation))
								continue;

							NetObjAdder.AddSaveDoc(nm, dbName, CollectionNames.ColorCode, i.Value);
						}


					}
				}
				else if (type == "Connector")
				{
					// Connector files have two sections split on '^': connectors, then cavities,
					// both keyed by id.
					string[] datajson = filedata.Split('^');
					var conn = JsonConvert.DeserializeObject<Dictionary<string, Connector>>(datajson[0]);
					var cvt = JsonConvert.DeserializeObject<Dictionary<string, Cavity>>(datajson[1]);

					var findConn = NetObjGetter.FindDocuments<Connector>(dbName, CollectionNames.Connector, null);
					var jsObjs = findConn.ToDictionary(item => item.Key, item => item.Value.PartNumber);

					if (replace)
					{
						NetObjAdder.AddDeleteDocAll(nm, dbName, CollectionNames.Connector);
						NetObjAdder.AddDeleteDocAll(nm, dbName, CollectionNames.Cavity);
						var values = conn.Values;
						var values2 = cvt.Values;
						NetObjAdder.AddSaveDoc(nm, dbName, CollectionNames.Connector, values);
						NetObjAdder.AddSaveDoc(nm, dbName, CollectionNames.Cavity, values2);
					}
					else
					{
						// A new connector is saved only together with its cavity; a connector
						// whose CavityId has no entry in the file's cavity section is left out
						// entirely.
						foreach (KeyValuePair<string, Connector> i in conn)
						{
							if (jsObjs.Keys.Contains(i.Key))
								continue;
							if (!cvt.Keys.Contains(i.Value.CavityId))
								continue;
							var cv = cvt[i.Value.CavityId];
							NetObjAdder.AddSaveDoc(nm, dbName, CollectionNames.Connector, i.Value);
							NetObjAdder.AddSaveDoc(nm, dbName, CollectionNames.Cavity, cv);
						}
					}

				}
				else if (type == "Terminal")
				{
					// Terminal, seal, ETC and device files are a single JSON dictionary keyed by
					// id, with no '^' split.
					var term = JsonConvert.DeserializeObject<Dictionary<string, Terminal>>(filedata);

					var findTerm = NetObjGetter.FindDocuments<Terminal>(dbName, CollectionNames.Terminal, null);
					var jsObjs = findTerm.ToDictionary(item => item.Key, item => item.Value.PartNumber);

					if (replace)
					{
						NetObjAdder.AddDeleteDocAll(nm, dbName, CollectionNames.Terminal);
						var values = term.Values;
						NetObjAdder.AddSaveDoc(nm, dbName, CollectionNames.Terminal, values);
					}
					else
					{
						foreach (KeyValuePair<string, Terminal> i in term)
						{
							if (jsObjs.Keys.Contains(i.Key))
								continue;

							NetObjAdder.AddSaveDoc(nm, dbName, CollectionNames.Terminal, i.Value);
						}
					}
				}
				else if (type == "Seal")
				{
					var seal = JsonConvert.DeserializeObject<Dictionary<string, Seal>>(filedata);

					var findSeal = NetObjGetter.FindDocuments<Seal>(dbName, CollectionNames.Seal, null);
					// The null-conditional guards only the ToDictionary call; a null result still
					// throws at the key check when replace is off.
					var jsObjs = findSeal?.ToDictionary(item => item.Key, item => item.Value.PartNumber);

					if (replace)
					{
						NetObjAdder.AddDeleteDocAll(nm, dbName, CollectionNames.Seal);
						var values = seal.Values;
						NetObjAdder.AddSaveDoc(nm, dbName, CollectionNames.Seal, values);
					}
					else
					{
						foreach (KeyValuePair<string, Seal> i in seal)
						{
							if (jsObjs.Keys.Contains(i.Key))
								continue;

							NetObjAdder.AddSaveDoc(nm, dbName, CollectionNames.Seal, i.Value);
						}
					}
				}
				else if (type == "ETC")
				{
					var etc = JsonConvert.DeserializeObject<Dictionary<string, ETC>>(filedata);

					var findEtc = NetObjGetter.FindDocuments<ETC>(dbName, CollectionNames.ETC, null);
					var jsObjs = findEtc.ToDictionary(item => item.Key, item => item.Value.PartNumber);

					if (replace)
					{
						NetObjAdder.AddDeleteDocAll(nm, dbName, CollectionNames.ETC);
						var values = etc.Values;
						NetObjAdder.AddSaveDoc(nm, dbName, CollectionNames.ETC, values);
					}
					else
					{
						foreach (KeyValuePair<string, ETC> i in etc)
						{
							if (jsObjs.Keys.Contains(i.Key))
								continue;

							NetObjAdder.AddSaveDoc(nm, dbName, CollectionNames.ETC, i.Value);
						}
					}
				}
				else if (type == "Device")
				{
					var dev = JsonConvert.DeserializeObject<Dictionary<string, Device>>(filedata);

					var findDev = NetObjGetter.FindDocuments<Device>(dbName, CollectionNames.Device, null);
					var jsObjs = findDev.ToDictionary(item => item.Key, item => item.Value.PartNumber);

					if (replace)
					{
						NetObjAdder.AddDeleteDocAll(nm, dbName, CollectionNames.Device);
						var values = dev.Values;
						NetObjAdder.AddSaveDoc(nm, dbName, CollectionNames.Device, values);
					}
					else
					{
						foreach (KeyValuePair<string, Device> i in dev)
						{
							if (jsObjs.Keys.Contains(i.Key))
								continue;

							NetObjAdder.AddSaveDoc(nm, dbName, CollectionNames.Device, i.Value);
						}
					}
				}

				bool reqClose = false;
				// One send carries every delete and save queued above for the chosen type.
				var v = NetObjUtil.Send(nm, false, out reqClose);

				if (SplashScreenManager.Default != null)
					SplashScreenManager.CloseForm(false);
			}
			else
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Writes every record of one part type to a file the user chooses, suggested as
		/// "&lt;type&gt;_&lt;yyyyMMddHHmmss&gt;.json". Types with related collections join their
		/// JSON sections with '^' in the same order JsonImporter splits them. It returns false if
		/// the dialog is cancelled.
		/// </summary>
		public static bool JsonExporter(string type)
		{
			string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Library.ToString());
			string filedata = "";
			string savetime = DateTime.Now.ToString("yyyyMMddHHmmss");
			SaveFileDialog fileSaveDialog = new SaveFileDialog();//파일 저장 다이얼로그 생성
			fileSaveDialog.Title = "json 파일 저장";
			fileSaveDialog.FileName = type + "_" + savetime + ".json";
			fileSaveDialog.DefaultExt = "json";
			fileSaveDialog.Filter = "Json files (*.json)|*.json|Text files (*.txt)|*.txt";//확장명별 필터링
			if (fileSaveDialog.ShowDialog() == DialogResult.OK)//다이얼로그창이 OK인 경우
			{
				if (SplashScreenManager.Default != null)
					SplashScreenManager.CloseForm();

				SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlLoading));

				if (type == "Wire")
				{
					var wire = NetObjGetter.FindDocuments<Wire>(dbName, CollectionNames.Wire, null);
					var cable = NetObjGetter.FindDocuments<Cable>(dbName, CollectionNames.Cable, null);
					var color = NetObjGetter.FindDocuments<ColorCodeElement>(dbName, CollectionNames.ColorCode, null);

					// Each section is the dictionary returned by the read, keyed by document id,
					// which is the key JsonImporter checks for duplicates.
					var wiresJson = JsonConvert.SerializeObject(wire, Formatting.Indented);
					var cablesJson = JsonConvert.SerializeObject(cable, Formatting.Indented);
					var colorJson = JsonConvert.SerializeObject(color, Formatting.Indented);

					filedata = wiresJson + "^" + cablesJson + "^" + colorJson;
				}
				else if (type == "Connector")
				{
					var conn = NetObjGetter.FindDocuments<Connector>(dbName, CollectionNames.Connector, null);
					var cvt = NetObjGetter.FindDocuments<Cavity>(dbName, CollectionNames.Cavity, null);

					var connsJson = JsonConvert.SerializeObject(conn, Formatting.Indented);
					var cvtsJson = JsonConvert.SerializeObject(cvt, Formatting.Indented);

					filedata = connsJson + "^" + cvtsJson;
				}
				else if (type == "Terminal")
				{
					var term = NetObjGetter.FindDocuments<Terminal>(dbName, CollectionNames.Terminal, null);

					var termsJson = JsonConvert.SerializeObject(term, Formatting.Indented);

					filedata = termsJson;
				}
				else if (type == "Seal")
				{
					var seal = NetObjGetter.FindDocuments<Seal>(dbName, CollectionNames.Seal, null);

					var sealsJson = JsonConvert.SerializeObject(seal, Formatting.Indented);

					filedata = sealsJson;
				}
				else if (type == "ETC")
				{
					var etc = NetObjGetter.FindDocuments<ETC>(dbName, CollectionNames.ETC, null);

					var etcJson = JsonConvert.SerializeObject(etc, Formatting.Indented);

					filedata = etcJson;
				}
				else if (type == "Device")
				{
					var dev = NetObjGetter.FindDocuments<Device>(dbName, CollectionNames.Device, null);

					var devJson = JsonConvert.SerializeObject(dev, Formatting.Indented);

					filedata = devJson;
				}

				// An unrecognised type writes an empty file, since filedata starts as an empty
				// string.
				File.WriteAllText(fileSaveDialog.FileName, filedata);
			}
			else
			{
				return false;
			}
			// The splash is closed only after the file write; on cancel the method has already
			// returned and no splash was shown.
			if (SplashScreenManager.Default != null)
				SplashScreenManager.CloseForm(false);

			return true;
		}

		/// <summary>
		/// Lets the user pick one workbook and returns its first sheet as a DataTable. Multiselect
		/// is on, but picking more than one file returns null, as does cancelling, so at most one
		/// path reaches GetExcelNPOI.
		/// </summary>
		private static DataTable ShowOpenExcelDialog()
		{
			string path = "";

			OpenFileDialog openFileDialog = new OpenFileDialog
			{
				Multiselect = true,
				Filter = "Excel통합문서|*.xls;*.xlsx|Excel(*.xls)|*.xls|Excel(*.xlsx)|*.xlsx",
				Title = "엑셀 파일 열기"
			};

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				int count = openFileDialog.FileNames.Count();
				if (count > 1)
					return null;
				for (int i = 0; i < count; i++)
				{
					string fileName = openFileDialog.FileNames[i];
					string safeName = openFileDialog.SafeFileNames[i];
					safeName = safeName.Substring(0, safeName.LastIndexOf('.'));

					path = fileName;
				}
				var data = GetExcelNPOI(path);
				return data;
			}
			else
				return null;
		}


		/// <summary>
		/// Reads the first sheet with NPOI. The header is the second sheet row (index 1), so the
		/// first row is ignored, and the data rows follow it. Every value is stored as text:
		/// numeric cells through ToString, and other cells through StringCellValue.
		/// </summary>
		private static DataTable GetExcelNPOI(string path)
		{
			if (string.IsNullOrEmpty(path)) return null;
			// WorkbookFactory picks the right format for .xls and .xlsx from the file content, so
			// both filter choices work with the same call.
			IWorkbook workBook = WorkbookFactory.Create(new FileStream(path, FileMode.Open, FileAccess.Read));
			string firstSheetName = workBook.GetSheetName(0);
			ISheet sheet = workBook.GetSheetAt(0);

			var point = new CellPoint(1, 0);
			var dt = new DataTable(sheet.SheetName);
			IRow headerRow = sheet.GetRow(point.Row);

			foreach (ICell item in headerRow)
			{
				DataColumn column = new DataColumn();
				// A blank header cell gives an empty caption; the column name is set from the same
				// text in both branches.
				if (string.IsNullOrEmpty(item.ToString()))
				{
					column.ColumnName = item.ToString();
					column.Caption = "";
				}
				else
				{
					column.ColumnName = item.ToString();
					column.Caption = item.ToString();
				}
				dt.Columns.Add(column);
			}


			int rowCount = sheet.PhysicalNumberOfRows;
			// The loop runs up to and including PhysicalNumberOfRows, which counts only rows that
			// exist. Missing or empty rows are skipped, so gaps in the sheet do not stop the read.
			for (int i = point.Row + 1; i <= rowCount; i++)
			{
				IRow row = sheet.GetRow(i);
				if (row == null || row.Cells.Count == 0) continue;
				List<string> itemArr = new List<string>();
				// Each data row is cut or padded to the header's cell count, so the row array
				// always matches the table's column count. Cells missing from a row become empty
				// strings.
				int headerCount = headerRow.PhysicalNumberOfCells;
				for (int cellCount = point.Column; cellCount < headerCount; cellCount++)
				{
					string value = "";
					if (row.GetCell(cellCount) != null)
					{
						if (row.GetCell(cellCount).CellType == CellType.Numeric)
							value = row.GetCell(cellCount).NumericCellValue.ToString();
						else
							value = row.GetCell(cellCount).StringCellValue;
					}
					itemArr.Add(value);

				}
				dt.Rows.Add(itemArr.ToArray());
			}

			return dt;
		}

		private static List<Wire> ConvertDtToWireList(DataTable table)
		{
			var point = new CellPoint(0, 0);
			List<Wire> result = new List<Wire>();
			if (table == null || point == null) return result;

			string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Library.ToString());

			Dictionary<string, ColorCodeElement> colors = new Dictionary<string, ColorCodeElement>();
			// All stored colour codes are loaded once and matched against each row by
			// abbreviation.
			colors = NetObjGetter.FindDocuments<ColorCodeElement>(dbName, CollectionNames.ColorCode, null);


			for (int i = point.Row; i < table.Rows.Count; i++)
			{
				DataRow row = table.Rows[i];
				if (string.IsNullOrEmpty(row[point.Column].ToString().ToUpper().Trim())) continue;

				ColorCodeElement clr = new ColorCodeElement();
				// The whole colour set is scanned, so when several entries share the abbreviation
				// the last one seen wins. With no match, a new colour element is used whose name
				// and abbreviation are both the cell text.
				foreach (ColorCodeElement j in colors.Values)
				{
					if (j.Abbreviation != row[point.Column + (int)WireColumn.COLOR].ToString().Trim())
						continue;
					clr = colors[j.Id];
				}

				if (string.IsNullOrEmpty(clr.Name))
					clr.Name = row[point.Column + (int)WireColumn.COLOR].ToString().Trim();
				if (string.IsNullOrEmpty(clr.Abbreviation))
					clr.Abbreviation = row[point.Column + (int)WireColumn.COLOR].ToString().Trim();

				var wire = new Wire()
				{
					Material = row[point.Column + (int)WireColumn.MATERIAL].ToString().Trim(),
					AmericanWireGage = row[point.Column + (int)WireColumn.AMERICAN_WIRE_GAGE].ToString().Trim(),
					Manufacturer = row[point.Column + (int)WireColumn.MANUFACTURE].ToString().Trim(),
					Description = row[point.Column + (int)WireColumn.DESCRIPTION].ToString().Trim(),
					Color = clr,
					Status = row[point.Column + (int)WireColumn.STATUS].ToString().ToUpper().Trim()
				};

				if (!string.IsNullOrEmpty(row[point.Column + (int)WireColumn.OUTSIDE_DIAMETER].ToString().ToUpper().Trim()))
					wire.OutsideDiameter = Convert.ToDouble(row[point.Column + (int)WireColumn.OUTSIDE_DIAMETER].ToString().ToUpper().Trim());
				if (!string.IsNullOrEmpty(row[point.Column + (int)WireColumn.SQ].ToString().ToUpper().Trim()))
					wire.CrossSectionArea = Convert.ToDouble(row[point.Column + (int)WireColumn.SQ].ToString().ToUpper().Trim());

				// The part number is built from material, cross-section and colour abbreviation.
				// Example: material "AVS", SQ "0.5" and colour "B" give "AVS_0.5_B". The number is
				// formatted with the current culture.
				wire.PartNumber = wire.Material.Trim() + '_' + wire.CrossSectionArea + '_' + wire.Color.Abbreviation;

				// This check comes after the part number is built, so a row without a material is
				// dropped even though its other fields were read.
				if (string.IsNullOrEmpty(wire.Material)) continue;
				result.Add(wire);
			}
			return result;
		}

		/// <summary>
		/// Maps terminal sheet rows by fixed offset: 0 part number, 1 series, 2 plating, 3 and 4
		/// the cross-section minimum and maximum, 5 description, 6 manufacturer. All text is
		/// upper-cased and trimmed. Blank range cells leave that bound unset, and non-numeric ones
		/// throw.
		/// </summary>
		private static List<Terminal> ConvertDtToTerminalList(DataTable table)
		{
			var point = new CellPoint(0, 0);
			List<Terminal> result = new List<Terminal>();
			if (table == null || point == null) return result;

			for (int i = point.Row; i < table.Rows.Count; i++)
			{
				DataRow row = table.Rows[i];
				if (string.IsNullOrEmpty(row[point.Column].ToString().ToUpper().Trim())) continue;

				var term = new Terminal()
				{
					PartNumber = row[point.Column].ToString().ToUpper().Trim(),
					Series = row[point.Column + 1].ToString().ToUpper().Trim(),
					PlatingMaterial = row[point.Column + 2].ToString().ToUpper().Trim(),
					Description = row[point.Column + 5].ToString().ToUpper().Trim(),
					Manufacturer = row[point.Column + 6].ToString().ToUpper().Trim(),
				};


				if (!string.IsNullOrEmpty(row[point.Column + 3].ToString().ToUpper().Trim()))
					term.CrossSectionAreaRange.Minimum = Convert.ToDouble(row[point.Column + 3].ToString().ToUpper().Trim());
				if (!string.IsNullOrEmpty(row[point.Column + 4].ToString().ToUpper().Trim()))
					term.CrossSectionAreaRange.Maximum = Convert.ToDouble(row[point.Column + 4].ToString().ToUpper().Trim());

				if (string.IsNullOrEmpty(term.PartNumber)) continue;
				result.Add(term);
			}
			return result;
		}

		/// <summary>
		/// Maps seal sheet rows by fixed offset: 0 part number, 1 and 2 the outside-diameter
		/// minimum and maximum, 3 description, 4 manufacturer. Empty range cells leave the bound
		/// unset.
		/// </summary>
		private static List<Seal> ConvertDtToSealList(DataTable table)
		{
			var point = new CellPoint(0, 0);
			List<Seal> result = new List<Seal>();
			if (table == null || point == null) return result;

			for (int i = point.Row; i < table.Rows.Count; i++)
			{
				DataRow row = table.Rows[i];
				if (string.IsNullOrEmpty(row[point.Column].ToString().ToUpper().Trim())) continue;

				var seal = new Seal()
				{
					PartNumber = row[point.Column].ToString().ToUpper().Trim(),
					Description = row[point.Column + 3].ToString().ToUpper().Trim(),
					Manufacturer = row[point.Column + 4].ToString().ToUpper().Trim(),
				};

				if (!string.IsNullOrEmpty(row[point.Column + 1].ToString().ToUpper().Trim()))
					seal.OutsideDiameterRange.Minimum = Convert.ToDouble(row[point.Column + 1].ToString().ToUpper().Trim());

				if (!string.IsNullOrEmpty(row[point.Column + 2].ToString().ToUpper().Trim()))
					seal.OutsideDiameterRange.Maximum = Convert.ToDouble(row[point.Column + 2].ToString().ToUpper().Trim());

				if (string.IsNullOrEmpty(seal.PartNumber)) continue;
				result.Add(seal);
			}
			return result;
		}

		/// <summary>
		/// Maps ETC sheet rows by fixed offset: 0 part number, 1 manufacturer, 2 description, 3
		/// type. A row is kept only if both part number and type are non-empty.
		/// </summary>
		private static List<ETC> ConvertDtToEtcList(DataTable table)
		{
			var point = new CellPoint(0, 0);
			List<ETC> result = new List<ETC>();
			if (table == null || point == null) return result;

			for (int i = point.Row; i < table.Rows.Count; i++)
			{
				DataRow row = table.Rows[i];
				if (string.IsNullOrEmpty(row[point.Column].ToString().ToUpper().Trim())) continue;

				var etc = new ETC()
				{
					PartNumber = row[point.Column].ToString().ToUpper().Trim(),
					Manufacturer = row[point.Column + 1].ToString().ToUpper().Trim(),
					Description = row[point.Column + 2].ToString().ToUpper().Trim(),
					Type = row[point.Column + 3].ToString().ToUpper().Trim()
				};

				if (string.IsNullOrEmpty(etc.PartNumber)) continue;
				if (string.IsNullOrEmpty(etc.Type)) continue;
				result.Add(etc);
			}
			return result;
		}

		/// <summary>
		/// Turns a connector sheet, one row per cavity, into connector and cavity pairs keyed by
		/// connector Id. The first pass keeps the first row index of each distinct part number. The
		/// second pass builds each connector from that row and then walks forward while the part
		/// number repeats, one cavity detail per row.
		/// </summary>
		private static Dictionary<string, Pair<Connector, Cavity>> ConvertDtToConnectorList(DataTable table)
		{
			var point = new CellPoint(0, 0);
			Dictionary<string, Pair<Connector, Cavity>> result = new Dictionary<string, Pair<Connector, Cavity>>();
			if (table == null || point == null) return result;

			int pointrow = point.Row;

			Dictionary<int, string> tabless = new Dictionary<int, string>();

			for (int i = pointrow; i < table.Rows.Count; i++)
			{
				DataRow row = table.Rows[i];
				if (string.IsNullOrEmpty(row[point.Column].ToString().ToUpper().Trim())) continue;

				string basenum = row[point.Column].ToString().ToUpper().Trim();
				// Part numbers are compared after upper-casing and trimming, so "ab" and "AB "
				// count as the same connector.
				if (tabless.Values.Contains(basenum)) continue;
				tabless.Add(i, basenum);
			}

			foreach (int i in tabless.Keys)
			{
				DataRow row = table.Rows[i];

				string basenum = row[point.Column].ToString().ToUpper().Trim();
				var conn = new Connector()
				{
					PartNumber = basenum,
					Description = row[point.Column + 1].ToString().ToUpper().Trim(),
					Manufacturer = row[point.Column + 2].ToString().ToUpper().Trim(),
					CustomerNumber = row[point.Column + 3].ToString().ToUpper().Trim()
				};

				var cvt = new Cavity();
				// Connector and cavity point at each other through their Ids.
				cvt.ParentId = conn.Id;
				conn.CavityId = cvt.Id;

				List<CavityDetail> cvtdetail = new List<CavityDetail>();
				int j = 0;
				// Only consecutive rows are grouped. Example: rows 0–2 with part "A" and row 3
				// with "B" give A three cavities numbered 1–3; a later row with "A" again is never
				// read, because the first pass kept only the first index and the walk stops at the
				// first different part number.
				while (true)
				{
					if (table.Rows.Count == i + j) break;
					DataRow column = table.Rows[i + j];
					if (column[0].ToString().ToUpper().Trim() != basenum) break;

					List<string> tranumber = new List<string>();
					List<string> sealnumber = new List<string>();
					// Columns 5–13 hold terminal part numbers and columns 14–18 seal part numbers;
					// blank cells are skipped, so the lists hold only the filled ones.
					for (int k = 5; k < 14; k++)
					{
						if (string.IsNullOrEmpty(column[k].ToString()))
							continue;
						tranumber.Add(column[k].ToString().ToUpper().Trim());
					}
					for (int k = 14; k < 19; k++)
					{
						if (string.IsNullOrEmpty(column[k].ToString()))
							continue;
						sealnumber.Add(column[k].ToString().ToUpper().Trim());
					}

					var cvtdetails = new CavityDetail
					{
						Number = j + 1,
						TerminalIds = tranumber,
						SealIds = sealnumber,
						BlankId = column["blk_1"].ToString().ToUpper().Trim()
					};
					j++;
					cvtdetail.Add(cvtdetails);
				}
				cvt.CavityDetails = cvtdetail;

				List<string> subitemnumber = new List<string>();
				// Subitems are columns 20–22 and the type is column 23, read only from the first
				// row of the connector's group.
				for (int j2 = 20; j2 < 23; j2++)
				{
					if (!string.IsNullOrEmpty(row[j2].ToString()))
					{
						subitemnumber.Add(row[j2].ToString().ToUpper().Trim());
					}
				}

				conn.SubitemIds = subitemnumber;
				conn.Type = row[23].ToString().ToUpper().Trim();
				// The cavity count always equals the number of grouped rows, so connector and
				// cavity agree from the start.
				conn.NumberOfCavities = cvt.CavityDetails.Count();

				result.Add(conn.Id, new Pair<Connector, Cavity>(conn, cvt));
			}
			return result;
		}

		/// <summary>
		/// Returns every device of the configured domain's library keyed by id.
		/// </summary>
		public static Dictionary<string, Device> GetJdevices()
		{
			string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Library.ToString());
			var resp = NetObjGetter.FindDocuments<Device>(dbName, CollectionNames.Device, null);

			return resp;
		}

		/// <summary>
		/// Downloads and decodes an image with a 30-second timeout. A failed or timed-out request
		/// throws WebException from GetResponse, and data that is not an image makes
		/// Image.FromStream throw ArgumentException.
		/// </summary>
		public Image ImageDownload(string url)
		{
			Image resultImage = null;
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.AllowWriteStreamBuffering = true;
			request.Timeout = 30000;

			WebResponse response = request.GetResponse();
			Stream stream = response.GetResponseStream();

			resultImage = Image.FromStream(stream);
			response.Close();
			return resultImage;
		}
	}
}
