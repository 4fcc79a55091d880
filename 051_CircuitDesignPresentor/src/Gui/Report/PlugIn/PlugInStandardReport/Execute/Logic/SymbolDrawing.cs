/*
 * Builds a connector symbol drawing: it gathers connector entities and the wires glued to their
 * pins, groups them under each comma-separated harness code (or that code's HncMap name), sorts
 * them, and lays each symbol with its wire labels onto pages chained left to right. Do runs the
 * pipeline on a BackgroundWorker and fills FiguresMap, PlugPlaceMap, SymMap and
 * SymbolsByHarnesscode, which Create then hands to PnlSymbolDrawing, so Do must finish first.
 * Placement takes two passes: GetPlugCollectionPerPageRow gives each plug a page-and-row key
 * stored as a double such as 1.1, and SetPlugPlacementInfo turns those keys into coordinates.
 * Progress is reported in shares of 10, 30, 20, 20 and 20 percent across the phases.
 */
namespace CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport.Execute.Logic
{
	using global::CircuitDesignPackage;
	using global::CircuitDesignPackage.Connectivity;
	using global::CircuitDesignPackage.Document;
	using global::CircuitDesignPackage.Entity;
	using global::CircuitDesignPackage.Report;
	using global::CircuitDesignPackage.Report.Error;
	using global::CircuitDesignPackage.Report.Util;
	using global::CircuitDesignPackage.Schematic;
	using global::CircuitDesignPackage.Setting;
	// using global::CircuitDesignPackage.Util; (no file declares this namespace)
	using global::ReportResult.Gui;
	using global::CircuitDesignPresentor.Network;
	using global::CircuitDesignPresentor.Gui.Report;
	using global::CircuitDesignPresentor.Gui.Report.Util;
	using DevExpress.XtraEditors;
	using DevExpress.Data.Extensions;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using Lemonade;
	using ZenbeNex;
	using ZenbeNex.Kernel;
	using ZenbeNex.Util;
	using ZenbeNex.View;
	using Lemonade.Mathmatics;
	// using Lemonade.Utility; (no file declares this namespace)
	using Vector2D = Lemonade.Mathmatics.Vector2D;
	using Point2D = Lemonade.Mathmatics.PointD;
	using System.Drawing;
	using LocalizationPackage;
	using NetDataPkg.NewLibData;
	using MongoDB.Driver;
    using CircuitDesignPackage.Foundation;
    using System.Drawing.Drawing2D;
    using CircuitDesignPackage.Data;
    using AboveReport = CircuitDesignPresentor.Gui.Report.AboveReport; // the presentor's report base, as its sibling reports use

    /// <summary>
    /// Holds the state of one report run; the maps filled during Do are read by Create, and Rects,
    /// _cavityMovementInfo and SymMap keep only the first entry per key for the life of the
    /// instance.
    /// </summary>
    public class SymbolDrawing : AboveReport
	{
		private IApp _app;
		/// <summary>
		/// Current page-row key while plugs are collected: the integer part is the page and each
		/// 0.1 step is a row, so 1.1 is page 1, row 1 and 2.3 is page 2, row 3;
		/// SetPlugCollectionInfo advances it and it restarts at 1.1 for every key.
		/// </summary>
		private double _pageRow;
		private List<DesignDB> _designDbsPerBuildList;
		/// <summary>
		/// Per key, every placement of all pages flattened into one list, filled at the end of Do.
		/// </summary>
		private Dictionary<string, List<PlugPlacementInfo>> PlugPlaceMap;
		/// <summary>
		/// Per key, the page frame figure followed by all placed figures; built by
		/// ArrangePlugSymbols, and Create treats an empty or null map as no output.
		/// </summary>
		private Dictionary<string, List<IFigure>> FiguresMap;
		/// <summary>
		/// Drawn symbol with its borders and wire texts, keyed by the symbol's UniqueName; only the
		/// first symbol per name is stored.
		/// </summary>
		private Dictionary<string, CompoundFigure> SymMap;
		/// <summary>
		/// Per key, then per connector name, the split figures saved by ArrangePlugSymbols; the
		/// first connector of a name wins.
		/// </summary>
		private Dictionary<string, Dictionary<string, BasicFigureContainer>> SymbolsByHarnesscode;

		/// <summary>
		/// Per symbol UniqueName, then per cavity number text, the cavity's original FitBox and the
		/// move vector measured after a size reduction; SetCavityInfo fills it and the two
		/// AdjustConnectorScale methods read and update it.
		/// </summary>
		private Dictionary<string, Dictionary<string, CavityInfo>> _cavityMovementInfo;

		/// <summary>
		/// Running progress percentage; each phase adds only the integer steps it accumulates.
		/// </summary>
		private int _totalProgress;
		/// <summary>
		/// Library ids collected in GetPlugDatas; only the keys are read, the values stay 0.
		/// </summary>
		private Dictionary<string, int> _libIds;
		/// <summary>
		/// Library id to symbol ids, handed to GetMainSymbolFcMapByLibraryIds; later lookups use
		/// only the first id of each list.
		/// </summary>
		private Dictionary<string, List<string>> _libToSymolIds;
		/// <summary>
		/// Symbol id to its stored figures, as loaded in Do.
		/// </summary>
		private Dictionary<string, BasicFigureContainer> _symbolMap;
		/// <summary>
		/// Symbol id to its SymbolDocument, whose Holes supply cavity ids and boundary area names.
		/// </summary>
		private Dictionary<string, SymbolDocument> _symdocMap;

		/// <summary>
		/// Only sets up empty state and helpers; nothing is fetched until Do runs.
		/// </summary>
		public SymbolDrawing(ReportDocument doc, IApp app) : base(doc)
		{
			_app = app;
			// 1.1 stands for page 1, row 1 in the page-row encoding.
			_pageRow = 1.1;
			_totalProgress = 0;
			_designDbsPerBuildList = new List<DesignDB>();
			_libIds = new Dictionary<string, int>();
			_libToSymolIds = new Dictionary<string, List<string>>();
			_symbolMap = new Dictionary<string, BasicFigureContainer>();
			_symdocMap = new Dictionary<string, SymbolDocument>();
			_cavityMovementInfo = new Dictionary<string, Dictionary<string, CavityInfo>>();
			SymMap = new Dictionary<string, CompoundFigure>();
            Rects = new Dictionary<string, List<RectangleFigure>>();
            Cad = new CadControl();
            Psr = new PlugSizeReduction();
        }

		/// <summary>
		/// Runs the whole pipeline and returns an empty string on success, or the localized
		/// NullData caption with e.Cancel set when there is no plug data or no placement. Order
		/// matters: GetPlugInfoPerDesign fills _libIds, which the symbol query needs, and sorting
		/// by size reads _symbolMap, so it must follow that query.
		/// </summary>
		public override string Do(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = sender as BackgroundWorker;
			this.Worker = worker;

			// The null check covers a sender that is not a BackgroundWorker.
			if (this.Worker != null) this.Worker.ReportProgress(_totalProgress);

			Dictionary<string, List<ObjectModel>> plugInfoMap = GetPlugInfoPerDesign();

			// Fetches the main symbol figures for every collected library id; _libToSymolIds goes
			// along and is the map GetPlugFigs and ComparePlugSize later read for each library's
			// symbol ids.
			_symbolMap = NetObjGetter.GetMainSymbolFcMapByLibraryIds(_libIds.Keys, SymbolViewType.Symbol, _libToSymolIds);
			// Resolves the symbol editor's database name in the configured domain; the following
			// call loads from it the SymbolDocument of each symbol id found above, whose Holes
			// GetPlugFigs copies.
			string accessName = global::NetDataPkg.DatabaseNames.GetName(
				global::AccessConfigService.AccessConfiguration.Domain, global::CommPackage.Apps.SymbolEditor.ToString());
			// The symbol editor keeps its symbol documents in SymbolDocument (its drawings in Drawing).
			_symdocMap = NetObjGetter.FindDocuments<SymbolDocument>(accessName, global::NetDataPkg.CollectionNames.SymbolDocument
				, _symbolMap.Keys, null);

			// Sorts each key's list in place; a SortValue other than "Name" or "Size" keeps the
			// collection order.
			DoSorting(plugInfoMap);
			
			if (plugInfoMap.Count != 0)
			{
                // Minimum box for wire texts in ArrangePlugSymbols, so it must be set before
                // placement runs.
                StdRect = new global::ZenbeNex.Kernel.Rectangle2D(0, 0, 2.56, 1.56);

				// Result: per key, then per whole page number, the placements of that page.
				Dictionary<string, Dictionary<int, List<PlugPlacementInfo>>> plugPlaceMap = GetPlugPlacementInfo(plugInfoMap);
				if (plugPlaceMap.Keys.Count == 0)
				{
					e.Cancel = true;
					return _reportDocument._lcz.GetCaption(MenuStrings.NullData);
				}
				// Produces FiguresMap, SymbolsByHarnesscode and SymMap from the placements.
				ArrangePlugSymbols(plugPlaceMap);

				this.PlugPlaceMap = new Dictionary<string, List<PlugPlacementInfo>>();
				// Drops the page level; pages appear in the order the inner dictionary enumerates
				// them.
				foreach (string hc in plugPlaceMap.Keys)
					PlugPlaceMap.Add(hc, plugPlaceMap[hc].SelectMany(d => d.Value).ToList());
				// Reports 100 whatever total the phase shares reached.
				if (this.Worker != null) this.Worker.ReportProgress(100);
			}
			else
			{
				e.Cancel = true;
				return _reportDocument._lcz.GetCaption(MenuStrings.NullData);
			}

			return string.Empty;
		}

		/// <summary>
		/// Returns null when Do produced no figures, as after a cancelled run; otherwise builds the
		/// panel from the four maps Do filled and lets it set itself up.
		/// </summary>
		public override global::DevExpress.XtraEditors.XtraUserControl Create()
		{
			if (FiguresMap == null || FiguresMap.Count == 0)
			{
				_app.AppendDbgTxt("FiguresMap is null");
				return null;
			}

			PnlSymbolDrawing pnl = new PnlSymbolDrawing(_app, _reportDocument, FiguresMap, PlugPlaceMap, SymMap, SymbolsByHarnesscode);
			pnl.Set();
			pnl.Tag = _reportDocument._lcz.GetCaption(MenuStrings.NullData);
			return pnl;
		}

		/// <summary>
		/// Adds no custom controls.
		/// </summary>
		public override void CreateCustom(List<XtraUserControl> ucs)
		{
		}

		#region PlugInfo

		/// <summary>
		/// Returns GetPlugDatas rebuilt in ascending key order by the default string comparison, so
		/// each later per-key loop meets the keys in that order.
		/// </summary>
		private Dictionary<string, List<ObjectModel>> GetPlugInfoPerDesign()
		{
			Dictionary<string, List<ObjectModel>> plugPerDesignMap = GetPlugDatas();
			plugPerDesignMap = (from c in plugPerDesignMap.OrderBy(c => c.Key) select c).ToDictionary(c => c.Key, c => c.Value);

			return plugPerDesignMap;
		}

		/// <summary>
		/// Turns every usable connector document in ConnSchmMap into one ObjectModel per harness
		/// code it carries, each holding only the matched wires whose own HarnessCode list contains
		/// that code. Keys are the code's HncMap name when it has a non-empty one, else the code
		/// itself, so two codes mapping to one name share a list. The same entity met again under a
		/// key only has its wire list extended.
		/// </summary>
		private Dictionary<string, List<ObjectModel>> GetPlugDatas()
		{
			Dictionary<string, List<ObjectModel>> plugDatas = new Dictionary<string, List<ObjectModel>>();
			char[] comma = new char[] { ',' };
			// This phase shares 10 percent over the documents: with 4 documents each adds 2.5, so
			// the first reports 2 and carries 0.5, and the second reports 3.
			double totalPlugWeight = 1.0 / _reportDocument.ConnSchmMap.Count * 10;
			double plusVal = 0.0;
			double remainVal = 0.0;
			foreach (KeyValuePair<string, ObjectDocument> pair in _reportDocument.ConnSchmMap)
			{
                // Documents that are null, fail CheckDB or are not connector models are skipped
                // with no error entry here.
                if (pair.Value == null) continue;
				if (!CheckDB(pair.Value)) continue;
				if (!CheckModel(pair.Value, EntityType.Connector)) continue;

				SchmConn schm = pair.Value.schm;
				EntityConn cvty = pair.Value.cvty;
                EntityPack enty = pair.Value.enty;

				// Template model; a copy is made per harness code below so each code gets its own
				// wire list.
				ObjectModel plugModel = new ObjectModel(enty, cvty, schm, null);
				plugModel.DesignId = pair.Value.designId;

				DesignDB dgnDb = _reportDocument.DesignMap[pair.Value.designId];
				// Wires are resolved through the design's schematic, connectivity and entity
				// managers, found in ModelMap by the design's manager ids.
				List<MatchWireInfo> matchWiresInfo = GetMatchWireInfo(dgnDb, schm, _reportDocument.ModelMap[_reportDocument.DesignMap[dgnDb.Id].SchematicConnMgrId]
					, _reportDocument.ModelMap[_reportDocument.DesignMap[dgnDb.Id].EntityConnMgrId]
					, _reportDocument.ModelMap[_reportDocument.DesignMap[dgnDb.Id].EntityMgrId]);


				// A HarnessCode of "A,B" gives two passes; with HncMap mapping A to "Main", the
				// plug is filed under "Main" and "B".
				string[] harnessInfos = enty.HarnessCode.Split(comma);

                // Records the library once so Do can query its symbols.
                if (!_libIds.ContainsKey(pair.Value.enty.LibraryId)) _libIds.Add(pair.Value.enty.LibraryId, 0);

				foreach (string hc in harnessInfos)
				{
					string plugName = hc;
					if (_reportDocument.HncMap.ContainsKey(hc))
					{
						if (!string.IsNullOrEmpty(_reportDocument.HncMap[hc]))
							plugName = _reportDocument.HncMap[hc];
					}

					List<MatchWireInfo> matchWireInfosPerHarness = new List<MatchWireInfo>();
					// Keeps matches whose wire carries exactly this code among its comma-separated
					// codes; null matches and matches without a wire entity are skipped.
					foreach (MatchWireInfo mwi in matchWiresInfo)
					{
                        if (mwi == null) continue;
                        if (mwi.WireEnty == null) continue;

						bool exist = false;
						string[] hns = mwi.WireEnty.HarnessCode.Split(comma);
						foreach (string hns1 in hns)
							if (hns1 == hc) exist = true;

						if (exist) matchWireInfosPerHarness.Add(mwi);
					}

					// copy plug per harness
					ObjectModel addPlugModel = new ObjectModel(plugModel);
					addPlugModel.MatchInfosByChild = matchWireInfosPerHarness;

					// Finding the same entity id under this key merges wire lists instead of
					// adding a second model, which happens when two codes map to one HncMap name.
					if (plugDatas.ContainsKey(plugName))
					{
                        ObjectModel existPlug = plugDatas[plugName].Find(p => p.Enty.Id == enty.Id);
						if (existPlug != null)
						{
							existPlug.MatchInfosByChild.AddRange(addPlugModel.MatchInfosByChild);
						}
						else
						{
							plugDatas[plugName].Add(addPlugModel);
						}
					}
					else
					{
						plugDatas.Add(plugName, new List<ObjectModel>() { addPlugModel });
					}
				}

				// The integer part of the accumulated share is reported and the fraction carried
				// into the next document.
				plusVal += totalPlugWeight + remainVal;
				if (plusVal > 1)
				{
					remainVal = plusVal - (int)plusVal;
					_totalProgress += (int)plusVal;
					this.Worker.ReportProgress(_totalProgress);
					plusVal = 0;
				}
			}

			return plugDatas;
		}

		/// <summary>
		/// Collects, for each wire child of the plug schematic ps, one MatchWireInfo per glue
		/// element on that wire, pairing the entity found for the glued pin's parent schematic with
		/// the wire entity. Each failed lookup records two error entries under the Wire or Pin type
		/// and skips that child or element; children that are not wires or have no glue points are
		/// ignored without an entry.
		/// </summary>
		private List<MatchWireInfo> GetMatchWireInfo(DesignDB dgnDb, SchmConn ps, EntityManager schmMgr, EntityManager cvtyMgr, EntityManager entyMgr)
		{
			List<MatchWireInfo> matchWiresInfo = new List<MatchWireInfo>();

			foreach (string connId in ps.ChildIds.Keys)
			{
				SchmConn wireSchm = schmMgr.Find<SchmConn>(connId);
				if (wireSchm == null)
				{
					_eas[EntityType.Wire].Add(dgnDb.Name, dgnDb.Id, connId, string.Empty, string.Empty, (int)EntityType.Wire, ReportMsg.Msg(EntityType.Wire, ErrType.Object, DbType.Mongo));
					_eas[EntityType.Wire].Add(dgnDb.Name, connId, ErrType.Object, ReportMsg.Msg(EntityType.Wire, ErrType.Object));
					continue;
				}

				// Only wire children that have glue points go further.
				if (!(wireSchm.Type == (int)EntityType.Wire)) continue;
				if (!wireSchm.ExistGluier) continue;

				EntityConn wireCvty = cvtyMgr.Find<EntityConn>(wireSchm.EntityConnId);
				if (wireCvty == null)
				{
					_eas[EntityType.Wire].Add(dgnDb.Name, dgnDb.Id, connId, string.Empty, string.Empty, (int)EntityType.Wire, ReportMsg.Msg(EntityType.Wire, ErrType.CvtyObject, DbType.Mongo));
					_eas[EntityType.Wire].Add(dgnDb.Name, connId, ErrType.CvtyObject, ReportMsg.Msg(EntityType.Wire, ErrType.CvtyObject));
					continue;
				}

				// A connectivity object with an empty entity id is skipped without an error entry,
				// unlike the failed lookups.
				if (string.IsNullOrEmpty(wireCvty.EntityId))
				{
					continue;
				}

				EntityPack wireEnty = null;
				// Shared entities are looked up in the document-wide SharedEntyMgr and the others
				// in the design's entity manager; the plug below follows the same rule.
				if (wireCvty.EntityChar == EntityCharacter.SharedEntity) wireEnty = _reportDocument.SharedEntyMgr.Find<EntityPack>(wireCvty.EntityId);
				else wireEnty = entyMgr.Find<EntityPack>(wireCvty.EntityId);
				if (wireEnty == null)
				{
					_eas[EntityType.Wire].Add(dgnDb.Name, dgnDb.Id, connId, wireCvty.EntityId, string.Empty, (int)EntityType.Wire, ReportMsg.Msg(EntityType.Wire, ErrType.EntyObject, DbType.Mongo));
					_eas[EntityType.Wire].Add(dgnDb.Name, connId, ErrType.EntyObject, ReportMsg.Msg(EntityType.Wire, ErrType.EntyObject));
					continue;
				}

				// Every glue element on every glue point of the wire is followed, so a wire glued
				// at two ends yields an entry per end.
				foreach (GluePoint gluePt in wireSchm.GluePoints)
				{
                    if (gluePt == null) continue;

                    foreach (GlueElement gluier in gluePt.Glueiers)
					{
                        SchmConn pinSchm = schmMgr.Find<SchmConn>(gluier.SchemSegmentId);
						if (pinSchm == null)
						{
							_eas[EntityType.Pin].Add(dgnDb.Name, dgnDb.Id, gluier.SchemSegmentId, string.Empty, string.Empty, (int)EntityType.Pin, ReportMsg.Msg(EntityType.Pin, ErrType.Object, DbType.Mongo));
							_eas[EntityType.Pin].Add(dgnDb.Name, gluier.SchemSegmentId, ErrType.Object, ReportMsg.Msg(EntityType.Pin, ErrType.Object));
							continue;
						}

						// The pin's parent schematic is taken as the plug it belongs to.
						SchmConn plugSchm = schmMgr.Find<SchmConn>(pinSchm.ParentId);
						if (plugSchm == null)
						{
							_eas[EntityType.Pin].Add(dgnDb.Name, dgnDb.Id, pinSchm.ParentId, string.Empty, string.Empty, (int)EntityType.Pin, ReportMsg.Msg(EntityType.Pin, ErrType.Object, DbType.Mongo));
							_eas[EntityType.Pin].Add(dgnDb.Name, pinSchm.ParentId, ErrType.Object, ReportMsg.Msg(EntityType.Pin, ErrType.Object));
							continue;
						}

						EntityConn plugCvty = cvtyMgr.Find<EntityConn>(plugSchm.EntityConnId);
						if (plugCvty == null)
						{
							_eas[EntityType.Pin].Add(dgnDb.Name, dgnDb.Id, pinSchm.Id, string.Empty, string.Empty, (int)EntityType.Pin, ReportMsg.Msg(EntityType.Pin, ErrType.CvtyObject, DbType.Mongo));
							_eas[EntityType.Pin].Add(dgnDb.Name, plugSchm, ErrType.CvtyObject, ReportMsg.Msg(EntityType.Pin, ErrType.CvtyObject));
							continue;
						}

						EntityPack plugEnty = null;
						if (plugCvty.EntityChar == EntityCharacter.SharedEntity) plugEnty = _reportDocument.SharedEntyMgr.Find<EntityPack>(plugCvty.EntityId);
						else plugEnty = entyMgr.Find<EntityPack>(plugCvty.EntityId);
						if (plugEnty == null)
						{
							_eas[EntityType.Pin].Add(dgnDb.Name, dgnDb.Id, plugSchm.Id, plugCvty.EntityId, string.Empty, (int)EntityType.Pin, ReportMsg.Msg(EntityType.Pin, ErrType.EntyObject, DbType.Mongo));
							_eas[EntityType.Pin].Add(dgnDb.Name, plugSchm, ErrType.EntyObject, ReportMsg.Msg(EntityType.Pin, ErrType.EntyObject));
							continue;
						}

						// Arguments are the entity resolved from the pin's parent, its
						// connectivity and schematic objects, and the wire entity.
						MatchWireInfo mwi = new MatchWireInfo(plugEnty, plugCvty, plugSchm, wireEnty);
						matchWiresInfo.Add(mwi);
					}
				}
			}

			return matchWiresInfo;
		}

		#endregion

		#region Sort

		/// <summary>
		/// Sorts every key's list with ComparePlugName or ComparePlugSize as SortValue says,
		/// sharing 30 percent of progress over the keys; any other SortValue does neither sorting
		/// nor progress.
		/// </summary>
		private void DoSorting(Dictionary<string, List<ObjectModel>> pis)
		{
			double sortprogressbar = 1.0 / pis.Keys.Count * 30;
			double plusVal = 0.0;
			double remainVal = 0.0;

			if (_reportDocument.SortValue == "Name")
			{
				foreach (string designName in pis.Keys)
				{
					// List.Sort is not stable, so plugs that compare equal may change their
					// relative order.
					pis[designName].Sort(ComparePlugName);
					plusVal += sortprogressbar + remainVal;
					if (plusVal > 1)
					{
						remainVal = plusVal - (int)plusVal;
						_totalProgress += (int)plusVal;
						this.Worker.ReportProgress(_totalProgress);
						plusVal = 0;
					}
				}
			}
			else if (_reportDocument.SortValue == "Size")
			{
				foreach (string designName in pis.Keys)
				{
					// ComparePlugSize rebuilds both symbols' figures on each comparison, so the
					// cost grows with the number of comparisons.
					pis[designName].Sort(ComparePlugSize);
					plusVal += sortprogressbar + remainVal;
					if (plusVal > 1)
					{
						remainVal = plusVal - (int)plusVal;
						_totalProgress += (int)plusVal;
						this.Worker.ReportProgress(_totalProgress);
						plusVal = 0;
					}
				}
			}
		}
		#endregion

		#region Figure

		/// <summary>
		/// Two passes: give each plug a page-row key with its sizes, then turn the keys into
		/// coordinates.
		/// </summary>
		private Dictionary<string, Dictionary<int, List<PlugPlacementInfo>>> GetPlugPlacementInfo(Dictionary<string, List<ObjectModel>> plugInfoMap)
		{
			var plugCollectionMap = GetPlugCollectionPerPageRow(plugInfoMap);
			var result = SetPlugPlacementInfo(plugCollectionMap);

			return result;
		}
        

		/// <summary>
		/// For each key, builds every plug's symbol figure, wire texts and overflow wires into a
		/// SymbolDrawingConnInfo and files it under a page-row key using the cursors nextCol,
		/// nextRow and remainBorderHeight, which SetPlugCollectionInfo advances. Plugs missing
		/// their connectivity or entity record two ConnectorEntity error entries and are skipped;
		/// plugs whose library is not found are skipped without one.
		/// </summary>
		private Dictionary<string, SortedList<double, List<PlugCollection>>> GetPlugCollectionPerPageRow(Dictionary<string, List<ObjectModel>> plugInfoMap)
		{
			Dictionary<string, SortedList<double, List<PlugCollection>>> result = new Dictionary<string, SortedList<double, List<PlugCollection>>>();

			CadControl cc = new CadControl();

			double nextCol = 0.0;
			double nextRow = 0.0;
			double remainBorderHeight = 0.0;

			#region Execute

			double plusVal = 0.0;
			double remainVal = 0.0;
			double plugProgressBar = 1.0 / plugInfoMap.Keys.Count * 20;
			foreach (string hc in plugInfoMap.Keys)
			{
                // Each key starts its own page sequence at page 1, row 1.
                _pageRow = 1.1;

				result.Add(hc, new SortedList<double, List<PlugCollection>>());

                //Travel plug symbol figures
                #region travel
                nextCol = SymbolDrawingSize.PageBorderInterval * 4;
				// Cursors start inside a margin of four PageBorderInterval units;
				// remainBorderHeight is the page height below that margin.
				nextRow = SymbolDrawingSize.PageBorderInterval * 4;
                remainBorderHeight = SymbolDrawingSize.PageHeight - SymbolDrawingSize.PageBorderInterval * 4;
                for (int i = 0; i < plugInfoMap[hc].Count; ++i)
				{
					ObjectModel om = plugInfoMap[hc][i];

					DesignDB dgnDb = _reportDocument.DesignMap[om.DesignId];
					if (dgnDb == null) continue;
                    if (om.EntCvty == null)
                    {
                        _eas[EntityType.ConnectorEntity].Add(dgnDb.Name, dgnDb.Id, om.SchmCvty.Id, string.Empty, om.SchmCvty.Id, (int)EntityType.ConnectorEntity, ReportMsg.Msg(EntityType.ConnectorEntity, ErrType.CvtyObject, DbType.Mongo));
                        _eas[EntityType.ConnectorEntity].Add(dgnDb.Name, dgnDb.Id, om.SchmCvty.Id, string.Empty, string.Empty, (int)EntityType.ConnectorEntity, ReportMsg.Msg(EntityType.ConnectorEntity, ErrType.CvtyObject, DbType.Mongo));
                        continue;
                    }

					if (om.Enty == null)
					{
						_eas[EntityType.ConnectorEntity].Add(dgnDb.Name, dgnDb.Id, om.SchmCvty.Id, om.EntCvty.EntityId, om.SchmCvty.Id, (int)EntityType.ConnectorEntity, ReportMsg.Msg(EntityType.ConnectorEntity, ErrType.EntyObject, DbType.Mongo));
						_eas[EntityType.ConnectorEntity].Add(dgnDb.Name, dgnDb.Id, om.SchmCvty.Id, om.EntCvty.EntityId, string.Empty, (int)EntityType.ConnectorEntity, ReportMsg.Msg(EntityType.ConnectorEntity, ErrType.EntyObject, DbType.Mongo));
						continue;
					}

					
					// The library also supplies Type and SubType for the terminal check below.
					NetDataPkg.NewLibData.Connector lib = _reportDocument.FindConnectorLibrary(om.Enty);
					if (lib == null) continue;
					Dictionary<string, Pair<IFigure, IFigure>> cavInfoMap = new Dictionary<string, Pair<IFigure, IFigure>>();
					bool existSymbol = false;
					// existSymbol turns true only when a stored symbol with figures is used;
					// cavInfoMap receives copies of cavity texts and areas keyed by cavity id.
					List<IFigure> figs = GetPlugFigs(om.Enty, ref cavInfoMap, ref existSymbol);
					if (figs == null)
					{
						_eas[EntityType.UnKnownSymbol].Add(dgnDb.Name, dgnDb.Id, om.SchmCvty.Id, om.Enty.Id
							, om.Enty.Name, (int)EntityType.ConnectorEntity, ReportMsg.Msg(EntityType.ConnectorEntity, ErrType.FileNotExist, DbType.Mongo));
						_eas[EntityType.UnKnownSymbol].Add(om.Enty.Name, om.SchmCvty, ErrType.FileNotExist, ReportMsg.Msg(EntityType.ConnectorEntity, ErrType.FileNotExist));
						continue;
					}

					Dictionary<string, List<IFigure>> wireMap = new Dictionary<string, List<IFigure>>();
					Dictionary<string, List<IFigure>> overFlowWireMap = new Dictionary<string, List<IFigure>>();
					bool terminalAutoDraw = false;
					// Terminal parts drawn without a stored symbol allow up to 30 wires per pin in
					// wireMap instead of 3.
					if (TypeUtil.IsTerminalPartType(lib.Type) || TypeUtil.IsTerminalPartType(lib.SubType))
					{
						if (!existSymbol)
							terminalAutoDraw = true;
					}

					// SubType: 심볼을 읽어 왔을때는 빈문자열이된다. 따라서 LibType을 체크
					SetPinToWire(om, wireMap, overFlowWireMap, terminalAutoDraw);

					//Set - to empty cavity no
					foreach (IFigure fig in figs)
					{
						// Hole-number texts of cavities with no wire become "-"; this must run
						// before SetCavityInfo, which skips "-" texts, so unwired cavities get no
						// movement entry.
						TextFigure tf = fig as TextFigure;
						if (tf == null) continue;
                        if (tf.Tag == null) continue;
                        if (tf.Tag.ToString() != "SymbolHoleNum") continue;

						if (!wireMap.ContainsKey(tf.Text))
                            tf.Text = "-";
                    }


					CompoundFigure psf = new CompoundFigure(figs);
                    if (psf == null) continue;

					// Records original cavity positions before any size reduction so a later
					// shrink can measure how far each cavity moved.
					SetCavityInfo(psf);
					

					Dictionary<string, List<IFigure>> overFlowWireMap1 = new Dictionary<string, List<IFigure>>();
					if (overFlowWireMap.Count > 0)
					{
						//연선(KEY102)은 1, 2, 3, ... 순으로 출력, 나머지는 모두 문자
						// If every key parses as an int, every key is sorted as an integer;
						// otherwise, as with a mixed key such as "A1", as text.
						int parsedKey;
						// Example: keys "10", "2", "1" come out as 1, 2, 10; one key such as "A1"
						// switches all of them to string order.
						bool kor = overFlowWireMap.Keys.All(k => int.TryParse(k, out parsedKey));
						if (kor)
                            overFlowWireMap1 = (from ow in overFlowWireMap.OrderBy(ow => Convert.ToInt32(ow.Key)) select ow).ToDictionary(ow => ow.Key, ow => ow.Value);
						else
							overFlowWireMap1 = (from ow in overFlowWireMap.OrderBy(ow => ow.Key) select ow).ToDictionary(ow => ow.Key, ow => ow.Value);
					}

					SymbolDrawingConnInfo pi = new SymbolDrawingConnInfo(om.Enty, lib, wireMap, overFlowWireMap1, cavInfoMap, psf, existSymbol);
					
					// Places the plug and may shrink its symbol; the cursors carry on to the next
					// plug of the same key.
					SetPlugCollectionInfo(result[hc], pi, ref nextCol, ref nextRow, ref remainBorderHeight);
				}
                #endregion
                             
				// This phase shares 20 percent of progress over the keys.
				plusVal += plugProgressBar + remainVal;
				if (plusVal > 1)
				{
					remainVal = plusVal - (int)plusVal;
					_totalProgress += (int)plusVal;
					this.Worker.ReportProgress(_totalProgress);
					plusVal = 0;
				}
			}

			#endregion

			return result;
		}

		/// <summary>
		/// Stores, once per symbol UniqueName, the FitBox of each hole-number text that is not "-";
		/// a name already present is left alone, so the first plug with a given symbol sets the
		/// origins for all later ones.
		/// </summary>
		private void SetCavityInfo(CompoundFigure psf)
		{
			if (_cavityMovementInfo.ContainsKey(psf.UniqueName)) return;
			_cavityMovementInfo.Add(psf.UniqueName, new Dictionary<string, CavityInfo>());

			foreach (IFigure fig in psf.Figures)
			{
				if (fig.Tag == null) continue;
				string tag = fig.Tag.ToString();

                if (tag == "SymbolHoleNum")
                {
                    global::ZenbeNex.Kernel.IText tf = fig as global::ZenbeNex.Kernel.IText;
                    if (tf == null) continue;
                    if (tf.Text == "-") continue;

                    var dic = _cavityMovementInfo[psf.UniqueName];
                    if (dic.ContainsKey(tf.Text)) continue;
                    else dic.Add(tf.Text, new CavityInfo { CavityNo = tf.Text, OriginFitBox = fig.FitBox });
                }
			}
		}

		/// <summary>
		/// Runs after a size reduction: for each recorded cavity number, stores the shift of its
		/// text's FitBox center from the origin. Example: origin center (10, 5) and new center (6,
		/// 3) give MoveVec (-4, -2). Nothing happens when pi.FigureId has no entry.
		/// </summary>
		private void SetCavityMovementWhenAdjustConnectorScale(SymbolDrawingConnInfo pi)
		{
			if (!_cavityMovementInfo.ContainsKey(pi.FigureId)) return;
			var dic = _cavityMovementInfo[pi.FigureId];

			foreach (IFigure fig in pi.PlugSymbolFigure.Figures)
			{
				if (fig.Tag == null) continue;
				string tag = fig.Tag.ToString();
				if (tag == "SymbolHoleNum")
				{
					global::ZenbeNex.Kernel.IText tf = fig as global::ZenbeNex.Kernel.IText;
					if (tf == null) continue;

					if (!dic.ContainsKey(tf.Text)) continue;

                    var origin = dic[tf.Text].OriginFitBox;
                    var newchanged = fig.FitBox;
                    dic[tf.Text].MoveVec.X = newchanged.CenterX - origin.CenterX;
                    dic[tf.Text].MoveVec.Y = newchanged.CenterY - origin.CenterY;
				}
			}
		}

		/// <summary>
		/// Applies the recorded shifts to the cavity text and area copies in CavInfoMap, which are
		/// separate copies and do not move with the symbol; pairs lacking a text or an area, or
		/// whose number has no record, stay where they are.
		/// </summary>
		private void MoveCavityWhenAdjustConnectorScale(SymbolDrawingConnInfo pi)
		{
            foreach (string key in pi.CavInfoMap.Keys)
            {
				var pairCavInfo = pi.CavInfoMap[key];
				IFigure cavTextInEnty = pairCavInfo.FirstItem;
				if (cavTextInEnty == null) continue;

				IFigure cavInEnty = pairCavInfo.SecondItem;
				if (cavInEnty == null) continue;

				IText t = cavTextInEnty as IText;
				if (t == null) continue;

				// 심볼에는 "1" - CavInfoMap키:1	, "2"-CavInfoMap키:2  
				//        "ㄱ" - CavInfoMap키:ㄱ,  "ㄴ"-CavInfoMap키:ㄴ
				if (!_cavityMovementInfo.ContainsKey(pi.FigureId)) continue;
                var dic = _cavityMovementInfo[pi.FigureId];
                if(!dic.ContainsKey(t.Text)) continue;

					var dicvalue = dic[t.Text];
					cavTextInEnty.Move(dicvalue.MoveVec);
					// Text bounds are recomputed through the view handler, the area's by
					// SetBoundBoxes.
					FigureItemUtil.SetTextBoundBoxes(cavTextInEnty, Cad.View.ViewHandler);

					cavInEnty.Move(dicvalue.MoveVec);
					cavInEnty.SetBoundBoxes();
            }
		}

		/// <summary>
		/// Returns copies of the figures of the first stored symbol of the entity's library, or
		/// default figures from CreateDefaultFigure when the symbol maps are empty, the library has
		/// no symbol id, or the symbol, its SymbolDocument or its default figures are missing. Only
		/// the stored path sets existSymbol; both paths fill cavInfoMap with copies keyed by cavity
		/// id. A stored symbol lacking all five template tags gets template figures from
		/// TemplateCreator appended.
		/// </summary>
		private List<IFigure> GetPlugFigs(EntityPack ep, ref Dictionary<string, Pair<IFigure, IFigure>> cavInfoMap, ref bool existSymbol)
		{
			List<IFigure> figs = new List<IFigure>();

			// 설비에 심볼의 아이디를 모른다.
			if (_libToSymolIds == null || _libToSymolIds.Count == 0)
			{
				cavInfoMap = CreateDefaultFigure(ep, figs);
				return figs;
			}

			//캐드에서 심볼을 읽어 오지 못했을때
			if (_symbolMap == null || _symbolMap.Count == 0)
			{
				cavInfoMap = CreateDefaultFigure(ep, figs);
				return figs;
			}

			if (!_libToSymolIds.ContainsKey(ep.LibraryId))
			{
				cavInfoMap = CreateDefaultFigure(ep, figs);
				return figs;
			}
			
			List<string> symbolIds = _libToSymolIds[ep.LibraryId];
			if (symbolIds.Count == 0)
			{
				cavInfoMap = CreateDefaultFigure(ep, figs);
				return figs;
			}

			string symbolId = symbolIds.First();
			if (!_symbolMap.ContainsKey(symbolId))
			{
				cavInfoMap = CreateDefaultFigure(ep, figs);
				return figs;
			}

			if (!_symdocMap.ContainsKey(symbolId))
			{
				cavInfoMap = CreateDefaultFigure(ep, figs);
				return figs;
			}

			// 모든 심볼이 여기에 왔다
			// FigMap은 "메인심볼" 파일로부터 읽은것임=> 심볼 메인window에서 패키지를 Select -> Deselect할때 SymbolDB에 갱신된 컨텐츠는 메인파일에 없는 점 유의
			BasicFigureContainer bf = _symbolMap[symbolId];
			if (bf.DefaultFigures.Count() == 0)
			{
				cavInfoMap = CreateDefaultFigure(ep, figs);
				return figs;
			}

			//심볼이 있다
			existSymbol = true;

			//"SymbolDocument"로부터의 홀정보 :: 모든 심볼이 여기에 왔다!
			SymbolDocument sd = _symdocMap[symbolId];
			// Each hole entry maps a cavity id to the name of its boundary area; entries lacking
			// either, and repeated ids, are skipped, and the figures found by name are copied into
			// cavInfoMap rather than shared.
			foreach (KeyValuePair<string, SymbolHoleNumber> pairHole in sd.Holes)
			{
                if (pairHole.Value == null) continue;

				string cavId = pairHole.Key;
                string bndAreaName = pairHole.Value.BoundaryAreaId;

				if (string.IsNullOrEmpty(cavId)) continue;
				if (string.IsNullOrEmpty(bndAreaName)) continue;

				if (cavInfoMap.ContainsKey(cavId)) continue;
                cavInfoMap.Add(cavId, new Pair<IFigure, IFigure>());

                IFigure cavIdInSym = bf.FindFigure(cavId);
                IFigure cavBndAreaInSym = bf.FindFigure(bndAreaName);

                if (cavIdInSym != null)
                {
                    IFigure tf2 = cavIdInSym.Copy();
                    FigureItemUtil.SetTextBoundBoxes(tf2, Cad.View.ViewHandler);

                    cavInfoMap[cavId].FirstItem = tf2;
                }
                if (cavBndAreaInSym != null)
                {
                    cavInfoMap[cavId].SecondItem = cavBndAreaInSym.Copy();
                }
            }

			// Each flag turns false when the symbol already holds a figure with its matching tag:
			// CSOLT, SYM_CON_NAME, SYM_SERIES, SYM_CUSTOMER_NUMBER and SYM_PART_NUMBER, in that
			// order.
			bool b_SlotLeft = true;
			bool b_PairCavNo = true;
			bool b_WireColorCode = true;
			bool b_ColorCode1 = true;
			bool b_ColorCode2 = true;

			foreach (IFigure fig in bf.DefaultFigures)
			{
                if (fig == null) continue;

				if (fig.Tag != null)
				{
					// Tags that are not strings give null here and clear no flag.
					string tag = fig.Tag as string;
					if (tag == SystemVariables.CSOLT.ToString()) b_SlotLeft = false;
					if (tag == SystemVariables.SYM_CON_NAME.ToString()) b_PairCavNo = false;
					if (tag == SystemVariables.SYM_SERIES.ToString()) b_WireColorCode = false;
					if (tag == SystemVariables.SYM_CUSTOMER_NUMBER.ToString()) b_ColorCode1 = false;
					if (tag == SystemVariables.SYM_PART_NUMBER.ToString()) b_ColorCode2 = false;
				}
                
                // The tag is set on the copy explicitly after Copy.
                IFigure fig1 = fig.Copy();
                fig1.Tag = fig.Tag;


                //심볼 Caching을 하면서, 일정 길이이하의 텍스트는 캐쉬 이후 바운딩 박스의 간격이 벌어진다
                IText fig2 = fig1 as IText; 
                // Non-text figures get plain bounds; texts are measured through the view handler.
                if (fig2 == null) fig1.SetBoundBoxes();
                else FigureItemUtil.SetTextBoundBoxes(fig1, Cad.ViewHandler);
    
				
				figs.Add(fig1);  //심볼의 메인 figure axis : 심볼의 타겟은 이 타겟을 기준으로
			}

			// Templates are added only when none of the five tags was found; a single tagged
			// figure turns all of them off.
			if (b_SlotLeft & b_PairCavNo & b_WireColorCode & b_ColorCode1 & b_ColorCode2)
			{
                TemplateCreator tc = new TemplateCreator(Cad.ViewHandler, true, true, true, true, true);
                tc._cavInfoMap = cavInfoMap;
                List<RectangleFigure> rects = null;
                // Rects holds this entity only if CreateDefaultFigure ran for it before, for
                // instance from ComparePlugSize; otherwise null is passed.
                if (Rects.ContainsKey(ep.Id)) rects = Rects[ep.Id];
                
                List<IFigure> templateFigs = tc.CreateTemplate(figs, rects);
				figs.AddRange(templateFigs);
			}

			return figs;
		}

		/// <summary>
		/// Generates a default symbol from the library's cavity count and appends its figures to
		/// figs in the order plain texts, untagged rectangles, template-tagged figures. Tagged
		/// rectangles are cavity areas: they are not added to figs but copied into the returned map
		/// under their tag, paired with a copy of the text whose UniqueName equals that tag.
		/// Returns an empty map and leaves figs unchanged when the library is not found.
		/// </summary>
		private Dictionary<string, Pair<IFigure, IFigure>> CreateDefaultFigure(EntityPack ep, List<IFigure> figs)
		{
			Dictionary<string, Pair<IFigure, IFigure>> cavInfoMap = new Dictionary<string, Pair<IFigure, IFigure>>();
			NetDataPkg.NewLibData.Connector lib = _reportDocument.FindConnectorLibrary(ep);
			if (lib == null) return cavInfoMap;

			int nOfCav = lib.NumberOfCavities;
			string termialType = string.Empty;

			// Terminal parts are drawn as one screw cavity whatever NumberOfCavities holds.
			if (TypeUtil.IsTerminalPartType(lib.Type) || TypeUtil.IsTerminalPartType(lib.SubType))
			{
                termialType = TerminalType.Screw.ToString();
                nOfCav = 1;
            }

            CreateDefaultSymbol sd = new CreateDefaultSymbol(Cad.ViewHandler, termialType, nOfCav);
			List<IFigure> cmf = sd.Run();
            // The generated rectangles are kept per entity id on the first call only;
            // ArrangePlugSymbols reads them to stack wires on screw terminals.
            if (!Rects.ContainsKey(ep.Id)) Rects.Add(ep.Id, sd.Rects);

            if (cmf.Count != 0)
			{
				List<IFigure> figsText = new List<IFigure>();
				List<IFigure> figsCav = new List<IFigure>();
				List<IFigure> figsSlotCav = new List<IFigure>();
				List<IFigure> templates = new List<IFigure>();
				foreach (IFigure fig in cmf)
				{
					if (fig is TextFigure)
					{
						// AlignBoxTextFigure texts are kept out of the plain text group; they
						// reach figs only through the template tags.
						if (!(fig is AlignBoxTextFigure)) figsText.Add(fig);
					}
					if (fig is RectangleFigure)
					{
						if (fig.Tag == null) figsCav.Add(fig);
						else
						{
							figsSlotCav.Add(fig);
						}
					}

					// A tagged rectangle carrying a template tag lands in both figsSlotCav and
					// templates.
					if (fig.Tag != null)
					{
						string tag = fig.Tag.ToString();
						if (tag == SystemVariables.CSOLT.ToString() || tag == SystemVariables.SYM_CON_NAME.ToString() || tag == SystemVariables.SYM_SERIES.ToString() ||
							tag == SystemVariables.SYM_CUSTOMER_NUMBER.ToString() || tag == SystemVariables.SYM_PART_NUMBER.ToString())
						{
							templates.Add(fig);
						}
					}

				}

				figs.AddRange(figsText);
				figs.AddRange(figsCav);
				figs.AddRange(templates);

				foreach (IFigure fig in figsSlotCav)
				{
					if (fig == null) continue;
					if (fig.Tag == null) continue;

					string cavId = (string)fig.Tag;
					if (string.IsNullOrEmpty(cavId)) continue;

					if (cavInfoMap.ContainsKey(cavId)) continue;
					cavInfoMap.Add(cavId, new Pair<IFigure, IFigure>());

					// Text and area are linked by the text's UniqueName matching the rectangle's
					// tag.
					IFigure tf = figsText.Find(c => c.UniqueName == cavId);
					if (tf != null)
					{
						IFigure tf2 = tf.Copy();
						FigureItemUtil.SetTextBoundBoxes(tf2, Cad.View.ViewHandler);

						cavInfoMap[cavId].FirstItem = tf2;
					}
					if (fig != null)
					{
						cavInfoMap[cavId].SecondItem = fig.Copy();
					}
				}
			}

			return cavInfoMap;
		}

		/// <summary>
		/// Builds one text figure per matched wire, tagged with the pin number followed by
		/// "/Circuit", and files it under the pin number. The first wire of a pin always goes to
		/// wireMap; later ones join it while the list holds fewer than 3 (30 when
		/// terminalAutoDraw), else go to overFlowWireMap. Matches without a PinEntity, without a
		/// named wire, or with pin Number -1 are dropped.
		/// </summary>
		private void SetPinToWire(ObjectModel plugOm, Dictionary<string, List<IFigure>> wireMap, Dictionary<string, List<IFigure>> overFlowWireMap, bool terminalAutoDraw)
		{
			foreach (MatchWireInfo mw in plugOm.MatchInfosByChild)
			{
				PinEntity mw_pin = mw.PinEnty as PinEntity;
				if (mw_pin == null) continue;
                if (mw.WireEnty == null) continue;
                if (string.IsNullOrEmpty(mw.WireEnty.Name)) continue;

				string mw_pin_No = string.Empty;
				if (mw_pin.Number != -1) mw_pin_No = mw_pin.Number.ToString();
				if (string.IsNullOrEmpty(mw_pin_No)) continue;

				TextFigure toBeAddedWireTf = new TextFigure(mw.WireEnty.Name, new Point2D(0, 0), SymbolDrawingSize.CirHeight);
                toBeAddedWireTf.FillColor = System.Drawing.Color.White;
				toBeAddedWireTf.Tag = mw_pin_No + "/Circuit";

				// Example with five wires on pin 4 and the normal cap: wire 1 creates the list,
				// wires 2 and 3 join it, wires 4 and 5 go to overFlowWireMap["4"].
				if (wireMap.ContainsKey(mw_pin_No))
				{
                    
					if (terminalAutoDraw)
					{
                        if (wireMap[mw_pin_No].Count < 30)
                        {
                            wireMap[mw_pin_No].Add(toBeAddedWireTf);
                        }
                        else
                        {
                            if (overFlowWireMap.ContainsKey(mw_pin_No))
                                overFlowWireMap[mw_pin_No].Add(toBeAddedWireTf);
                            else
                                overFlowWireMap.Add(mw_pin_No, new List<IFigure>() { toBeAddedWireTf });
                        }
					}
					else
					{
						if (wireMap[mw_pin_No].Count < 3)
						{
							wireMap[mw_pin_No].Add(toBeAddedWireTf);
						}
						else
						{
							if (overFlowWireMap.ContainsKey(mw_pin_No))
								overFlowWireMap[mw_pin_No].Add(toBeAddedWireTf);
							else
								overFlowWireMap.Add(mw_pin_No, new List<IFigure>() { toBeAddedWireTf });
						}
					}
				}
				else wireMap.Add(mw_pin_No, new List<IFigure>() { toBeAddedWireTf });
			}

			// Only wireMap lists are sorted and resized; overflow lists keep match order and
			// CirHeight.
			if (wireMap.Count > 0)
			{
				foreach (string pinNo in wireMap.Keys)
				{
					wireMap[pinNo].Sort(CompareWireName);

					int wireNos = wireMap[pinNo].Count;
					double circuitHeightSize = SymbolDrawingSize.CirHeight;
					// One or two wires get the heights SymbolDrawingSize.회로개수하나 and
					// SymbolDrawingSize.회로개수두개; three or more keep CirHeight.
					if (wireNos == 1) circuitHeightSize = SymbolDrawingSize.회로개수하나;
					if (wireNos == 2) circuitHeightSize = SymbolDrawingSize.회로개수두개;

					foreach (IFigure fig in wireMap[pinNo])
					{
                        TextFigure tf = fig as TextFigure;
                        if (tf == null) continue;
                        tf.Height = circuitHeightSize;
					}
				}
			}
		}

		/// <summary>
		/// Files one plug under the current _pageRow key, first shrinking its symbol with
		/// PlugSizeReduction when the rounded size exceeds the page minus four border intervals in
		/// either direction. nextCol advances by the plug width plus its overflow table width and a
		/// gap of 5; past PageWidth, when the row already has plugs, a new row starts below that
		/// row's tallest border plus 5. When remainBorderHeight is below the plug height, a new
		/// page starts at row 1.
		/// </summary>
		private void SetPlugCollectionInfo(SortedList<double, List<PlugCollection>> pcs, SymbolDrawingConnInfo pi,
			ref double nextCol, ref double nextRow, ref double remainBorderHeight)
		{
			var symWidth = Math.Round(pi.PlugSymbolFigure.FitBox.Width);
			var symHeight = Math.Round(pi.PlugSymbolFigure.FitBox.Height);
			var figWith = symWidth;
			var figHeight = symHeight;
            if ( figHeight > SymbolDrawingSize.PageHeight - SymbolDrawingSize.PageBorderInterval*4 || figWith > SymbolDrawingSize.PageWidth - SymbolDrawingSize.PageBorderInterval*4)
            {
                Psr.Bh = figHeight;
                Psr.PlugSymbolFigure = pi.PlugSymbolFigure;
                Psr.OrgId = pi.FigureId;
                IFigure fig = Psr.GetSizeChangeFigure();
                // The replacement figure keeps pi.FigureId as UniqueName, the key the cavity
                // movement lookups use.
                pi.PlugSymbolFigure = fig  as CompoundFigure;
                pi.PlugSymbolFigure.UniqueName = pi.FigureId;

				symWidth = Math.Round(pi.PlugSymbolFigure.FitBox.Width);
				symHeight = Math.Round(pi.PlugSymbolFigure.FitBox.Height);
				figWith = symWidth;
				figHeight = symHeight;
				// 심볼을 그린다음 (새로그림) 캐비티 FigureInfoMap을 구성하였지만.
				SetCavityMovementWhenAdjustConnectorScale(pi);
				// 심볼의 크기를 변경하였다면, 캐비티의 치환의 벡터를 구축하여 캐비티를 치환
				MoveCavityWhenAdjustConnectorScale(pi);
			}

			//커넥터와 배선이 들어 같은 PageColWidth가 표준PageWidth보다 같거나 큰 경우

			// GetOverFlow의 Height와 Width는 거의 같은 수준이므로, Height를 계산하고
			// Height와 연계하여 Width를 가져와도 된다
			Pair<double, double> pair = GetOverFlowBorderCoord(pi.OverFlowWireMap, figHeight);
			// Only the width is used here; GetOverFlowWireBorderInfo computes the height again.
			double overFlowBorderWidth = pair.SecondItem;

			// The cursor advances before the wrap test, so a plug that wraps is already counted in
			// the new row's nextCol.
			nextCol = nextCol + figWith + overFlowBorderWidth;
			// The row test needs the row to hold a plug already, so a first plug never opens a new
			// row.
			if (nextCol >= SymbolDrawingSize.PageWidth && pcs.ContainsKey(_pageRow))
			{
				var pcssomething = pcs[_pageRow].Max(c => c.BorderHeight);
				nextRow = nextRow + pcssomething + 5;

				// Adds a row; repeated 0.1 steps leave a small binary drift in the key, which
				// SetPlugPlacementInfo removes by rounding.
				_pageRow += 0.1;
				nextCol = (figWith + overFlowBorderWidth) + SymbolDrawingSize.PageBorderInterval * 4;
				// The remaining height is only recomputed when a row or page starts, not for each
				// plug.
				remainBorderHeight = SymbolDrawingSize.PageHeight - nextRow;
			}
			nextCol = nextCol + 5;

			// 기존 커넥터 길이(height)가 같은 열(Page)에 남아있는 길이(height)보다 크면 다음 페이지에서 새로 시작한다
			if (remainBorderHeight < figHeight)
			{
				// Example: _pageRow 1.3 floors to 1 and becomes 2.1, page 2 row 1.
				double floorStdPosCol = Math.Floor(_pageRow);
				floorStdPosCol += 1 + 0.1;

				_pageRow = floorStdPosCol;
				nextCol = (figWith + overFlowBorderWidth) + SymbolDrawingSize.PageBorderInterval * 4;

				nextRow = SymbolDrawingSize.PageBorderInterval * 4;
				remainBorderHeight = SymbolDrawingSize.PageHeight - SymbolDrawingSize.PageBorderInterval * 4;
			}

			if (pcs.ContainsKey(_pageRow))
				pcs[_pageRow].Add(new PlugCollection(symWidth, symHeight, figWith, figHeight, pi));
			else
				pcs.Add(_pageRow, new List<PlugCollection> { new PlugCollection(symWidth, symHeight, figWith, figHeight, pi) });
		}

		/// <summary>
		/// Sizes the overflow table: its natural height is the header plus one OverCircuitHeight
		/// per overflow wire, split into columns no taller than bh. Example: a natural height of 25
		/// with bh 10 gives (int)2.5 + 1 = 3 column pairs of StdOverFlowWidth and a height capped
		/// at 10. With no overflow wires the new pair is returned untouched. FirstItem is the
		/// height, SecondItem the width.
		/// </summary>
		private Pair<double, double> GetOverFlowBorderCoord(Dictionary<string, List<IFigure>> overWireMap, double bh)
        {
			Pair<double, double> overpair = new Pair<double, double>();
			int sum = 0;
			foreach (var ow in overWireMap.Values) sum += ow.Count;
			if (sum == 0) return overpair;
			double remain = SymbolDrawingSize.OverHeadHeight + SymbolDrawingSize.OverHeadInterval;
			double remain2 = sum * SymbolDrawingSize.OverCircuitHeight;
			double overFlowBorderHeight = remain + remain2;

			int o = (int)(overFlowBorderHeight / bh) + 1;
			double overFlowBorderWidth = o * SymbolDrawingSize.StdOverFlowWidth;

			if (overFlowBorderHeight > bh)
				overFlowBorderHeight = bh;

			overpair.FirstItem = overFlowBorderHeight;
			overpair.SecondItem = overFlowBorderWidth;

			return overpair;
		}

		/// <summary>
		/// Converts each key's page-row groups into bordered boxes: each page sits PageWidth to the
		/// right of the previous one, rows run downward in negative y, and each plug is followed by
		/// its overflow box. The result is grouped by whole page number, and this phase shares 20
		/// percent of progress over the keys.
		/// </summary>
		private Dictionary<string, Dictionary<int, List<PlugPlacementInfo>>> SetPlugPlacementInfo(Dictionary<string, SortedList<double, List<PlugCollection>>> pcs)
		{
			var bd = new PolylineFigure(SymbolDrawingSize.StdBorderPt, true);
			var border = new CompoundFigure(new List<IFigure> { bd });

			Dictionary<string, Dictionary<int, List<PlugPlacementInfo>>> result = new Dictionary<string, Dictionary<int, List<PlugPlacementInfo>>>();

			double nextCol = 0.0;
			double nextRow = 0.0;
			List<BorderInfo> bis = new List<BorderInfo>();

			double plugProgressBar = 1.0 / pcs.Keys.Count * 20;
			double plusVal = 0.0;
			double remainVal = 0.0;
			foreach (string hc in pcs.Keys)
			{
				if (result.ContainsKey(hc)) continue;

				nextCol = 0.0;
				nextRow = 0.0;
				result.Add(hc, new Dictionary<int, List<PlugPlacementInfo>>());
				Dictionary<double, double> maxHeightInRowMap = GetMaxHeightInRow(border, pcs[hc]);

				foreach (double page in pcs[hc].Keys)
				{
					// The page key encodes page and row as "page.row" (1.1, 1.2, 2.1) and is
					// decoded numerically; a tenth row reaches the next whole number, so 2.0 is
					// page 1, row 10.
					int scaledKey = (int)Math.Round(page * 10);
					// Example: key 3.4 gives 34, page (34 - 1) / 10 = 3 and row 34 - 30 = 4.
					int p = (scaledKey - 1) / 10;
					int r = scaledKey - p * 10;
					// The row's tallest plug height, negated.
					double maxHeight = maxHeightInRowMap[page];

					InitRowCol(p, r, ref nextCol, ref nextRow);

					foreach (PlugCollection pc in pcs[hc][page])
					{
						BorderInfo borderInfo = GetBorderInfo(border, pc, maxHeight, ref nextCol, ref nextRow);
						BorderInfo overflowWireBorderInfo = GetOverFlowWireBorderInfo(borderInfo, pc.Pi);
						// The overflow box widens the plug's slot, so the next plug starts after
						// it.
						if (overflowWireBorderInfo != null)
							nextCol += overflowWireBorderInfo.BorderLoc.Width;
						PlugPlacementInfo ppi = new PlugPlacementInfo(borderInfo, overflowWireBorderInfo, pc.Pi);

						if (result[hc].ContainsKey(p))
							result[hc][p].Add(ppi);
						else
							result[hc].Add(p, new List<PlugPlacementInfo> { ppi });
					}
					// maxHeight is negative, so the cursor moves down: a tallest plug of 40 from
					// nextRow -10 gives -55.
					nextRow = nextRow + maxHeight - 5;  // 을 빼주지 않으면 다음 플러그 롸우의 블록과 한칸이상 간격이 벌어진다. 툴이나, 캐시된 FitBox의 그림을 재왕하하고도 FitBox 길이에 변화가 있었음
				}

				plusVal += plugProgressBar + remainVal;
				if (plusVal > 1)
				{
					remainVal = plusVal - (int)plusVal;
					_totalProgress += (int)plusVal;
					this.Worker.ReportProgress(_totalProgress);
					plusVal = 0;
				}
			}

			return result;
		}

		/// <summary>
		/// Stores the negated tallest PlugHeight per row key, since rows stack downward in negative
		/// y.
		/// </summary>
		private Dictionary<double, double> GetMaxHeightInRow(CompoundFigure border, SortedList<double, List<PlugCollection>> pcs)
		{
			Dictionary<double, double> dic = new Dictionary<double, double>();

			foreach (double val in pcs.Keys)
			{
				double maxHeight = pcs[val].Max(c => c.PlugHeight);
				dic.Add(val, -maxHeight);
			}

			return dic;
		}

		/// <summary>
		/// Page n starts at (n - 1) PageWidth plus two PageBorderInterval, so page 3 starts at 2
		/// PageWidth plus that margin. Row 1 restarts nextRow at minus two PageBorderInterval;
		/// other rows keep the cursor the previous row left.
		/// </summary>
		private void InitRowCol(int page, int row, ref double nextCol, ref double nextRow)
		{
			if (page == 1) nextCol = SymbolDrawingSize.PageBorderInterval * 2;
			else nextCol = (page - 1) * SymbolDrawingSize.PageWidth + SymbolDrawingSize.PageBorderInterval * 2;

			if (row == 1) nextRow = -(SymbolDrawingSize.PageBorderInterval * 2);
		}

		/// <summary>
		/// Places the overflow box against the plug border's right edge, top-aligned and extending
		/// down by the table height; returns null when there is no overflow.
		/// </summary>
		private BorderInfo GetOverFlowWireBorderInfo(BorderInfo bi, SymbolDrawingConnInfo pi)
        {
			if (pi.OverFlowWireMap == null) return null;
			if (pi.OverFlowWireMap.Count == 0) return null;

            var symbolFigHeight = pi.PlugSymbolFigure.FitBox.Height;
				Pair<double, double> pair = GetOverFlowBorderCoord(pi.OverFlowWireMap, symbolFigHeight);
				double overFlowBorderHeight = pair.FirstItem;
				double overFlowBorderWidth = pair.SecondItem;

			var loc = new Location();
			loc.Width = overFlowBorderWidth;
			loc.Height = overFlowBorderHeight;
			loc.Left = bi.BorderLoc.Right;
			loc.Right = loc.Left + overFlowBorderWidth;
			loc.Top = bi.BorderLoc.Top;
			loc.Bottom = loc.Top - overFlowBorderHeight;

			BorderInfo obi = new BorderInfo(loc);

			return obi;
		}

		/// <summary>
		/// Bottom-aligns the plug on the row's lowest line: bottom is nextRow plus maxHeightInRow
		/// and top is bottom plus height. Example: nextRow -10, row maximum -40 and height 30 give
		/// bottom -50 and top -20. nextCol moves past the right edge plus 5.
		/// </summary>
		private BorderInfo GetBorderInfo(CompoundFigure stdBorder, PlugCollection pc, double maxHeightInRow, ref double nextCol, ref double nextRow)
		{
			double borderWidth = pc.BorderWidth;
			double borderHeight = pc.BorderHeight;

			var loc = new Location();
			loc.Width = borderWidth;
			loc.Height = borderHeight;
			loc.Left = nextCol;
			loc.Right = loc.Left + borderWidth;
			loc.Bottom = nextRow + maxHeightInRow;
			loc.Top = loc.Bottom + borderHeight;

			nextCol = loc.Right + 5;

			BorderInfo bi = new BorderInfo(loc);

			return bi;
		}

		/// <summary>
		/// Splits the symbol's figures: untagged ones into connectorFigure, CSOLT-tagged ones into
		/// templateFigure, and any other tag into remainFigures; the same figure objects are added,
		/// not copies.
		/// </summary>
		private void SetFigures(CompoundFigure cf, CompoundFigure connectorFigure, CompoundFigure templateFigure, List<IFigure> remainFigures)
		{
			foreach (IFigure fig in cf.Figures)
			{
				object tag = fig.Tag;
				if (tag == null)
				{
					connectorFigure.Figures.Add(fig);
				}
				else
				{
                    if(tag.ToString() == SystemVariables.CSOLT.ToString())
					{
						templateFigure.Figures.Add(fig);
					}
					else
					{
						remainFigures.Add(fig);
					}
				}
			}

			connectorFigure.SetBoundBoxes();
			templateFigure.SetBoundBoxes();
		}

		/// <summary>
		/// Produces the final drawing per key: a page frame spanning the highest page number, then
		/// for each placement the border, the overflow table, the symbol centered in its border,
		/// and its wire texts placed at their cavities. Symbol parts, overflow table and wire texts
		/// are also saved per connector name in SymbolsByHarnesscode and as one compound in SymMap,
		/// and every drawn figure is stroked white. Keys with no pages get no FiguresMap entry.
		/// </summary>
		private void ArrangePlugSymbols(Dictionary<string, Dictionary<int, List<PlugPlacementInfo>>> ppiMap)
		{
			FiguresMap = new Dictionary<string, List<IFigure>>();  //<hc, figlist>*
            SymbolsByHarnesscode = new Dictionary<string, Dictionary<string, BasicFigureContainer>>();

            double cirHeight = SymbolDrawingSize.CirHeight + SymbolDrawingSize.CirInterval;

			double progressbar = 1.0 / ppiMap.Keys.Count * 20;
			double plusVal = 0.0;
			double remainVal = 0.0;
			foreach (string hc in ppiMap.Keys)
			{
				if (ppiMap[hc].Count == 0)
                {
                    continue;
                }
                    
				// The highest page number sets how many pages the frame spans.
				int maxPage = ppiMap[hc].Max(c => c.Key);

				List<IFigure> figs = new List<IFigure>();
				CompoundFigure symbolDrawingTemplate = GetSymbolDrawingTemplateFigure(maxPage);
				FiguresMap.Add(hc, new List<IFigure>());
				FiguresMap[hc].Add(symbolDrawingTemplate); //페이지 템플렛 

				SymbolsByHarnesscode.Add(hc, new Dictionary<string, BasicFigureContainer>());

                foreach (int page in ppiMap[hc].Keys)
				{
					foreach (PlugPlacementInfo ppi in ppiMap[hc][page])
					{
                        if (ppi == null) continue;
                        if (ppi.Bi == null) continue;
                        if (ppi.Pi == null) continue;

						List<IFigure> drawingFigures = new List<IFigure>() { };

						//1.Template 
						CompoundFigure bfigs = GetBorderFigures(ppi.Bi);
                        if (bfigs == null) continue;

						//2.OverWire 
						CompoundFigure overbFigs = GetOverFlowBorderFigures(ppi.Bi, ppi.OverBi, ppi.Pi);

						//커넥터
						SetPlugTxtFigures(ppi.Pi, Cad.ViewHandler);

						CompoundFigure cf = ppi.Pi.PlugSymbolFigure; 
                        if (cf == null) continue;
						CompoundFigure connectorFigure = new CompoundFigure();
						connectorFigure.Figures = new List<IFigure>();
						connectorFigure.Tag = "Connector";

						CompoundFigure templateFigure = new CompoundFigure();
						templateFigure.Figures = new List<IFigure>();
						templateFigure.Tag = "Template";

						List<IFigure> remainFigures = new List<IFigure>();
						// Offset that centers the symbol in its border; cavity copies and screw
						// rectangles get the same offset below so they stay aligned with the moved
						// symbol.
						var offSet = new Vector2D(bfigs.FitBox.CenterX - cf.FitBox.CenterX, bfigs.FitBox.CenterY - cf.FitBox.CenterY);
						cf.Move(offSet);
						cf.SetBoundBoxes();
						// The split happens after the move so the saved parts carry final
						// coordinates.
						SetFigures(cf, connectorFigure, templateFigure, remainFigures);

						if (overbFigs != null)
						{
							drawingFigures.Add(overbFigs);
							remainFigures.Add(overbFigs);
						}

						drawingFigures.Add(cf);

						// Cavity 좌표에 배선 이동 해준다
						// 캐비티 Key : ppi.Pi.WireMap
						// 배선의 시작위치 (캐비티에서 수평으로 이동할 좌표와 벡터) :: 캐비티의 TF와 캐비티의 상하좌우 기점으로 Offset을 계산한다
						Dictionary<string, BasicFigureContainer> cSymbols;
						CompoundFigure scf;

						foreach (Pair<IFigure, IFigure> p in ppi.Pi.CavInfoMap.Values)
						{
							IFigure cavTextInEnty = p.FirstItem;
							IFigure cavInEnty = p.SecondItem;
							global::ZenbeNex.Kernel.IText t = cavTextInEnty as global::ZenbeNex.Kernel.IText;
							if (t == null) continue;

							// Cavities without wires are skipped, so their copies are not moved
							// either.
							if (!ppi.Pi.WireMap.ContainsKey(t.Text)) continue;

							if (cavTextInEnty != null)
							{
								cavTextInEnty.Move(offSet);
								FigureItemUtil.SetTextBoundBoxes(cavTextInEnty, Cad.View.ViewHandler);
							}

							if (cavInEnty != null)
							{
								cavInEnty.Move(offSet);
								cavInEnty.SetBoundBoxes();
							}

							// ppi.Pi.WireMap[ LeftNo ] : 배선을 수직으로 1개씩 배치한다
							//   * 기점 좌표는 OffSet 계산을 통해 이동 처리완료

							int maxrow = 30;
							double deltaw = 0;
							int count = ppi.Pi.WireMap[t.Text].Count;
							// With three or more wires the first starts one step above the anchor:
							// for step s the offsets are -s, 0, s, centering three wires on a
							// cavity area; one or two wires start at the anchor and go downward.
							if (count >= 3) //3-wiremap count limit on each cavity
							{
								deltaw = -(SymbolDrawingSize.CirHeight + SymbolDrawingSize.CirInterval);
							}
                            bool flag1 = false;
                            foreach (IFigure fig in ppi.Pi.WireMap[t.Text])
							{
                                FigureItemUtil.SetTextBoundBoxes(fig as TextFigure, Cad.ViewHandler);
								// Texts narrower than StdRect are given StdRect through
								// SetBoundBoxes.
								if (fig.FitBox.Width < StdRect.Width) fig.SetBoundBoxes(StdRect);

								Vector2D deltaVector = new Vector2D(0, 0);
								// Screw terminals drawn without a stored symbol stack wires onto
								// the generated rectangles from index 29 downward: the first wire
								// centers on Rects[29], the second on Rects[28]; a wire whose
								// rectangle index is invalid is skipped.
								if (ppi.Pi.SubType == TerminalType.Screw.ToString() && ppi.Pi.ExistSymbol == false)
								{
                                    if (Rects == null) continue;
                                    if (Rects.Count == 0) continue;
                                    if (!Rects.ContainsKey(ppi.Pi.EntityId)) continue; 
                                    
                                    List<RectangleFigure> rectInSym = Rects[ppi.Pi.EntityId];
									if (!rectInSym.IsValidIndex(maxrow - 1))
                                        continue;

									RectangleFigure fi1 = rectInSym[maxrow - 1];

									// The rectangle itself is moved by offSet before the wire is
									// centered on it.
									fi1.Move(offSet);
									fi1.SetBoundBoxes();

									IRectangle2D bf = fi1.FitBox;
									deltaVector.X = bf.CenterX - fig.FitBox.CenterX;
									deltaVector.Y = bf.CenterY - fig.FitBox.CenterY;
									fig.Move(deltaVector);
									fig.SetBoundBoxes();

									drawingFigures.Add(fig as TextFigure);
									remainFigures.Add(fig as TextFigure);
									maxrow--;
								}
								else 
								{
                                    // 캐비티 영역이 없으면 캐비티 번호를, 있으면 캐비티 영역을 기준으로 배선을 추가한다
                                    if (cavInEnty == null) //Key
									{
										// Without an area, the wire's top is placed at the cavity
										// text's bottom, lowered further by deltaw.
										deltaVector.X = cavTextInEnty.FitBox.CenterX - fig.FitBox.CenterX;
										deltaVector.Y = cavTextInEnty.FitBox.Bottom - fig.FitBox.Top - deltaw;
									}
									else //Cavity
									{
										deltaVector.X = cavInEnty.FitBox.CenterX - fig.FitBox.CenterX;
										deltaVector.Y = cavInEnty.FitBox.CenterY - fig.FitBox.CenterY - deltaw;
									}
									fig.Move(deltaVector);
									fig.SetBoundBoxes();

                                    // Any wire overlapping the cavity number text marks the whole
                                    // cavity for the shift below.
                                    bool b1 = IsIntersectFitBox(cavTextInEnty.FitBox, fig.FitBox, true);
                                    if (b1) flag1 = true;

                                    drawingFigures.Add(fig as TextFigure);
									remainFigures.Add(fig as TextFigure);
                                    deltaw += SymbolDrawingSize.CirHeight + SymbolDrawingSize.CirInterval;
                                }
							}
                            if (flag1)
                            {
                                var vv = ppi.Pi.WireMap[t.Text].First();
                                Vector2D deltaVector = new Vector2D(0, 0);
                                // All wires of the cavity move by one vector so the first wire's
                                // top sits CirInterval below the cavity text; only Y changes.
                                deltaVector.Y = cavTextInEnty.FitBox.Bottom - vv.FitBox.Top - SymbolDrawingSize.CirInterval;

                                foreach (IFigure fig in ppi.Pi.WireMap[t.Text])
                                {
                                    fig.Move(deltaVector);
                                    fig.SetBoundBoxes();
                                }
                            }
						}

						// The first connector of a name wins; later placements with that name are
						// drawn but not saved here.
						cSymbols = SymbolsByHarnesscode[hc];
						if (!cSymbols.ContainsKey(ppi.Pi.ConnectorName))
						{
							cSymbols.Add(ppi.Pi.ConnectorName, new BasicFigureContainer());
							cSymbols[ppi.Pi.ConnectorName].SaveFigures.Add(connectorFigure);
							cSymbols[ppi.Pi.ConnectorName].SaveFigures.Add(templateFigure);
							cSymbols[ppi.Pi.ConnectorName].SaveFigures.AddRange(remainFigures);
						}

						figs.AddRange(drawingFigures);

						// Every drawn figure and the compound built from them are stroked white.
						foreach (IFigure fig in drawingFigures) fig.StrokeColor = System.Drawing.Color.White;
						scf = new CompoundFigure(drawingFigures);
						scf.StrokeColor = System.Drawing.Color.White;
						// SymMap is keyed by the symbol's unique name; only the first symbol per
						// name is stored.
						if (!SymMap.ContainsKey(cf.UniqueName))
							SymMap.Add(cf.UniqueName, scf);
					}
				}

				//hc단위로 저장
				plusVal += progressbar + remainVal;
				if (plusVal > 1)
				{
					remainVal = plusVal - (int)plusVal;
					_totalProgress += (int)plusVal;
					this.Worker.ReportProgress(_totalProgress);
					plusVal = 0;
				}
				FiguresMap[hc].AddRange(figs);
			}
		}

        /// <summary>
        /// Reports overlap when any corner of rec1 lies in rec2, then checks the reverse once when
        /// recursive is true. Boxes that cross without either holding a corner of the other return
        /// false.
        /// </summary>
        private bool IsIntersectFitBox(IRectangle2D rec1, IRectangle2D rec2, bool recursive)
        {
            var points = ZenbeNex.Util.GeometryUtil.GetRect4Points(rec1);

            foreach (var p in points)
            {
                if (ZenbeNex.Util.GeometryUtil.IsPointInRectangle(p.X, p.Y, rec2.Left, rec2.Right, rec2.Top, rec2.Bottom))
                    return true;
            }
            if (recursive) return IsIntersectFitBox(rec2, rec1, false);
            else return false;
        }

		/// <summary>
		/// Builds the page frame spanning maxPage pages from x 0 to PageWidth times maxPage and y 0
		/// down to -PageHeight: an outer rectangle, an inner one inset by TemplateBorderInterval,
		/// and a dashed separator at each page boundary. Example: maxPage 3 gives separators at
		/// PageWidth and 2 PageWidth. The final loop sets every figure's stroke to white at 1.5,
		/// separators included.
		/// </summary>
		private CompoundFigure GetSymbolDrawingTemplateFigure(int maxPage)
		{
            // col=page이면서 row=0, row=-page 의 세로선롸 row=0과 row=-page가 연결된 가로선을 만들면 템플릿이 된다

			int posStd = 0; //stdPos : 0
			double posX = SymbolDrawingSize.PageWidth * maxPage;
			int posY = 0;
			double rowStd = posY - SymbolDrawingSize.PageHeight;

			List<IFigure> figs = new List<IFigure>();

			List<SegmentFigure> lss = new List<SegmentFigure>();

			BaseFigure[] horStdLine = new BaseFigure[4]
			{
				new SegmentFigure(new Point2D(posStd, posY), new Point2D(posX, posY)),
				new SegmentFigure(new Point2D(posStd, rowStd), new Point2D(posX, rowStd)),
				new SegmentFigure(new Point2D(posStd, posY), new Point2D(posStd, rowStd)),
				new SegmentFigure(new Point2D(posX, posY), new Point2D(posX, rowStd))
			};

			BaseFigure[] horLine = new BaseFigure[4]
			{
				new SegmentFigure(new Point2D(posStd + SymbolDrawingSize.TemplateBorderInterval, posY - SymbolDrawingSize.TemplateBorderInterval), new Point2D(posX - SymbolDrawingSize.TemplateBorderInterval , posY - SymbolDrawingSize.TemplateBorderInterval)),
				new SegmentFigure(new Point2D(posStd + SymbolDrawingSize.TemplateBorderInterval, rowStd + SymbolDrawingSize.TemplateBorderInterval), new Point2D(posX - SymbolDrawingSize.TemplateBorderInterval , rowStd + SymbolDrawingSize.TemplateBorderInterval)),
				new SegmentFigure(new Point2D(posStd + SymbolDrawingSize.TemplateBorderInterval, posY - SymbolDrawingSize.TemplateBorderInterval), new Point2D(posStd + SymbolDrawingSize.TemplateBorderInterval, rowStd + SymbolDrawingSize.TemplateBorderInterval)),
				new SegmentFigure(new Point2D(posX - SymbolDrawingSize.TemplateBorderInterval, posY - SymbolDrawingSize.TemplateBorderInterval), new Point2D(posX - SymbolDrawingSize.TemplateBorderInterval , rowStd + SymbolDrawingSize.TemplateBorderInterval))
			};

			PenStyle penStyle = new PenStyle
			{
				Color = System.Drawing.Color.Gray,
				Width = 1,
				DashStyle = DashStyle.DashDotDot
			};



			for (int i = 1; i < maxPage; i++)
			{
				double stdPosX = SymbolDrawingSize.PageWidth * i;
                SegmentFigure ls = new SegmentFigure(new Point2D(stdPosX, posY), new Point2D(stdPosX, rowStd));
				GraphicsUtil.SetStyle(ls, penStyle);
				lss.Add(ls);
			}
			figs.AddRange(lss);
			figs.AddRange(horLine);
			figs.AddRange(horStdLine);

			CompoundFigure symbolDrawingTemplate = new CompoundFigure(figs);
			foreach (IFigure fig in symbolDrawingTemplate.Figures)
			{
				fig.StrokeColor = System.Drawing.Color.White;
				fig.StrokeThickness = 1.5f;
			}
			return symbolDrawingTemplate;
		}

		/// <summary>
		/// Draws the plug border: the rectangle, lines BorderInterval inside the top and bottom
		/// edges, and a short vertical tick at the middle of the bottom strip.
		/// </summary>
		private CompoundFigure GetBorderFigures(BorderInfo bi)
		{
			Location loc = bi.BorderLoc;

			List<IFigure> figs = new List<IFigure>();

			Point2D[] borderPt = new Point2D[4]
			{
				new Point2D(loc.Left, loc.Top),
				new Point2D(loc.Right,  loc.Top),
				new Point2D(loc.Right,  loc.Bottom),
				new Point2D(loc.Left,  loc.Bottom)
			};

			PolylineFigure pf = new PolylineFigure(borderPt, true);
			pf.StrokeColor = System.Drawing.Color.White;

			SegmentFigure ss1 = new SegmentFigure(new Point2D(loc.Left, loc.Top - SymbolDrawingSize.BorderInterval), new Point2D(loc.Right, loc.Top - SymbolDrawingSize.BorderInterval));
			ss1.StrokeColor = System.Drawing.Color.White;
			SegmentFigure ss2 = new SegmentFigure(new Point2D(loc.Left, loc.Bottom + SymbolDrawingSize.BorderInterval), new Point2D(loc.Right, loc.Bottom + SymbolDrawingSize.BorderInterval));
			ss2.StrokeColor = System.Drawing.Color.White;
			SegmentFigure ss3 = new SegmentFigure(new Point2D((loc.Left + loc.Right) / 2, loc.Bottom + SymbolDrawingSize.BorderInterval), new Point2D((loc.Left + loc.Right) / 2, loc.Bottom));
			ss3.StrokeColor = System.Drawing.Color.White;

			figs.Add(pf);
			figs.Add(ss1);
			figs.Add(ss2);
			figs.Add(ss3);

			CompoundFigure cf = new CompoundFigure(figs);
			return cf;
		}

		/// <summary>
		/// Builds the overflow table as column pairs of cavity number and circuit text inside
		/// overBi: a header row, then for each cavity its number on the pair's left line and its
		/// wires stacked on the middle line. A pair that fills to the symbol height is closed and
		/// the next pair starts with its own header. Returns null when there is no overflow box;
		/// the compound is tagged "CSOverFlowCircuits".
		/// </summary>
		private CompoundFigure GetOverFlowBorderFigures(BorderInfo bi, BorderInfo overBi, SymbolDrawingConnInfo pi)
		{
			if (overBi == null) return null;
			Location loc = overBi.BorderLoc;

			List<SegmentFigure> verticalSegs = GetVericalSegs(loc, pi.OverFlowWireMap);
			List<IFigure> figs = new List<IFigure>();

			figs.AddRange(verticalSegs);

			int wireCount = 1;
			List<SegmentFigure> overSegs = new List<SegmentFigure>();

			// Top line and header row; the second line sits below the header by OverHeadHeight
			// plus OverHeadInterval.
			double rowHeight = loc.Top;
			SegmentFigure ss = new SegmentFigure(new Point2D(loc.Left, rowHeight), new Point2D(loc.Right, rowHeight));
			ss.StrokeColor = System.Drawing.Color.White;
			overSegs.Add(ss);

			Pair<TextFigure, TextFigure> pair = GetHeaderTxtPair(verticalSegs, SymbolDrawingSize.OverHeadHeight, wireCount);
			figs.Add(pair.FirstItem);
			figs.Add(pair.SecondItem);

			rowHeight = loc.Top - SymbolDrawingSize.OverHeadHeight - SymbolDrawingSize.OverHeadInterval;
			ss = new SegmentFigure(new Point2D(loc.Left, rowHeight), new Point2D(loc.Right, rowHeight));
			ss.StrokeColor = System.Drawing.Color.White;
			overSegs.Add(ss);

			double posPin = SymbolDrawingSize.OverPinInitialHeight * 2 - 0.2;
			double posCav = SymbolDrawingSize.OverCircuitInitialHeight;

			Dictionary<string, List<IFigure>> overFlowWireMap = pi.OverFlowWireMap;

            /*/////////////////////////////////////////////
             * 
             *  |Cavity|Circuit|Cavity|Circuit|
             * 
		     * ////////////////////////////////////////////
		     */
			foreach (string key in overFlowWireMap.Keys)
			{
				if (!verticalSegs.IsValidIndex(wireCount - 1)) continue;
				if (!verticalSegs.IsValidIndex(wireCount)) continue;
				if (!verticalSegs.IsValidIndex(wireCount + 1)) continue;

				if (overFlowWireMap[key].Count == 0) continue;

				TextFigure cavityInWire = new TextFigure(key, new Point2D(0, 0), SymbolDrawingSize.CirHeight);
                cavityInWire.FillColor = System.Drawing.Color.White;
                cavityInWire.Tag = "Cavity";

                // The cavity number goes on the pair's left line, posPin below the top.
                var symbolCavityInWireCoord = new Vector2D(verticalSegs[wireCount - 1].X1 - cavityInWire.FitBox.Left,
					verticalSegs[wireCount - 1].Y1 - cavityInWire.FitBox.Top - posPin);
				cavityInWire.Move(symbolCavityInWireCoord);
				cavityInWire.SetBoundBoxes();
				figs.Add(cavityInWire);

				foreach (IFigure item in overFlowWireMap[key])
				{
					// Each wire moves both offsets down one OverCircuitHeight before it is placed
					// on the middle line.
					posCav += SymbolDrawingSize.OverCircuitHeight;
					posPin += SymbolDrawingSize.OverCircuitHeight;

					var symbolCavInWireCoord = new Vector2D(verticalSegs[wireCount].X1 - item.FitBox.Left, verticalSegs[wireCount].Y1 - item.FitBox.Top - posCav);	
					item.Move(symbolCavInWireCoord);
					item.SetBoundBoxes();
					figs.Add(item);

					// When the pin offset reaches the symbol height the pair is closed at the
					// bottom and the next pair, wireCount plus 2, gets a header; with no line for
					// it, wireCount stays and further wires keep stacking in the last pair.
					if (posPin >= pi.PlugSymbolFigure.FitBox.Height)
					{
						ss = new SegmentFigure(new Point2D(verticalSegs[wireCount - 1].X1, loc.Bottom), new Point2D(verticalSegs[wireCount + 1].X1, loc.Bottom));
						ss.StrokeColor = System.Drawing.Color.White;
						overSegs.Add(ss);

						posPin = SymbolDrawingSize.OverPinInitialHeight * 2 - 0.2;
						posCav = SymbolDrawingSize.OverCircuitInitialHeight;
						wireCount += 2;
						if (verticalSegs.IsValidIndex(wireCount))
						{
							pair = GetHeaderTxtPair(verticalSegs, posCav, wireCount);
							figs.Add(pair.FirstItem);
							figs.Add(pair.SecondItem);
						}
						else
						{
							wireCount -= 2;
						}
					}
				}

				//overBi.Height bottom 지정
				ss = new SegmentFigure(new Point2D(verticalSegs[wireCount - 1].X1, loc.Top - posCav), new Point2D(verticalSegs[wireCount + 1].X1, loc.Top - posCav));
				// The line built above closes each cavity's block at its last circuit offset.
				ss.StrokeColor = System.Drawing.Color.White;
				overSegs.Add(ss);
			}

			// The last pair's middle and right lines are cut to end at the last horizontal line
			// drawn.
			if (verticalSegs.IsValidIndex(wireCount) && verticalSegs.IsValidIndex(wireCount + 1))
			{
				verticalSegs[wireCount].Y2 = overSegs.Last().Y1;
				verticalSegs[wireCount + 1].Y2 = overSegs.Last().Y1;
			}

			figs.AddRange(overSegs);
			CompoundFigure cf = new CompoundFigure(figs);
			cf.Tag = "CSOverFlowCircuits";
			return cf;
		}

		/// <summary>
		/// Computes the column lines: pairNo is width / StdOverFlowWidth rounded down, giving
		/// pairNo equal-width pairs with lines at the left, 2 pairNo - 1 inside, and the right.
		/// Example: pairNo 2 gives lines at 0, 1/4, 1/2, 3/4 and the full width. With more than one
		/// pair the last inner line and the right edge stop at top minus remainHeight, the table
		/// height left over after full columns plus two circuit heights; otherwise all reach the
		/// bottom.
		/// </summary>
		private List<SegmentFigure> GetVericalSegs(Location loc, Dictionary<string, List<IFigure>> overFlowWireMap)
		{
			double rowHeight = SymbolDrawingSize.OverHeadHeight + SymbolDrawingSize.OverHeadInterval;
			double cirHeight = 0;
			foreach (var cirfig in overFlowWireMap.Values) cirHeight += cirfig.Count * SymbolDrawingSize.OverCircuitHeight;
			double totalHeight = rowHeight + cirHeight;
			double remainHeight = totalHeight % loc.Height + SymbolDrawingSize.OverCircuitHeight * 2;

			int pairNo = (int)(loc.Width / SymbolDrawingSize.StdOverFlowWidth);
			int colNo = pairNo * 2;
			double colWidth = (loc.Right - loc.Left) / colNo;
			List<SegmentFigure> res = new List<SegmentFigure>();

			SegmentFigure ss = new SegmentFigure(new Point2D(loc.Left, loc.Top), new Point2D(loc.Left, loc.Bottom));
			ss.StrokeColor = System.Drawing.Color.White;
			res.Add(ss);

			double lastRowHeight = 0;
			for (int i = 0; i < pairNo + (pairNo - 1); i++)
			{
				double posCol = loc.Left + colWidth * (i + 1);
				if (pairNo > 1)
				{
					if (i == pairNo + (pairNo - 2)) lastRowHeight = loc.Top - remainHeight;
					else lastRowHeight = loc.Bottom;
				}
				else
				{
					lastRowHeight = loc.Bottom;
				}

				ss = new SegmentFigure(new Point2D(posCol, loc.Top), new Point2D(posCol, lastRowHeight));
				ss.StrokeColor = System.Drawing.Color.White;
				res.Add(ss);
			}

			ss = new SegmentFigure(new Point2D(loc.Right, loc.Top), new Point2D(loc.Right, lastRowHeight));
			ss.StrokeColor = System.Drawing.Color.White;
			res.Add(ss);

			return res;
		}

		/// <summary>
		/// Places "Cavity" at line idx - 1 and "Overwire" at line idx, cirHeight below the top;
		/// both move vectors are measured from tf1's box.
		/// </summary>
		private Pair<TextFigure, TextFigure> GetHeaderTxtPair(List<SegmentFigure> verticalSegs, double cirHeight, int idx)
		{
			TextFigure tf1 = new TextFigure("Cavity", new Point2D(0, 0), SymbolDrawingSize.OverHeadHeight);
            tf1.FillColor = System.Drawing.Color.White;
			TextFigure tf2 = new TextFigure("Overwire", new Point2D(0, 0), SymbolDrawingSize.OverHeadHeight);
			tf2.FillColor = System.Drawing.Color.White;

			Vector2D vec1 = new Vector2D(verticalSegs[idx - 1].X1 - tf1.FitBox.Left, verticalSegs[idx - 1].Y1 - tf1.FitBox.Top - cirHeight);
			Vector2D vec2 = new Vector2D(verticalSegs[idx].X1 - tf1.FitBox.Left, verticalSegs[idx].Y1 - tf1.FitBox.Top - cirHeight);

			tf1.Move(vec1);
			tf2.Move(vec2);
			tf1.SetBoundBoxes();
			tf2.SetBoundBoxes();

			return new Pair<TextFigure, TextFigure>() { FirstItem = tf1, SecondItem = tf2 };
		}

		/// <summary>
		/// Fills the symbol's align-box texts by tag with the connector name, part number, series
		/// and customer number; every tagged align-box text, other tags included, is then whitened,
		/// set to TxtHeight and realigned so its new width is measured.
		/// </summary>
		private void SetPlugTxtFigures(SymbolDrawingConnInfo pi, IViewHandler vh)
		{
			foreach (IFigure fig in pi.PlugSymbolFigure.Figures)
			{
                global::ZenbeNex.AlignBoxTextFigure atf = fig as global::ZenbeNex.AlignBoxTextFigure;
                if (atf == null) continue;
				if (atf.Tag == null) continue;

				string tag = atf.Tag.ToString();
				if (tag == SystemVariables.SYM_CON_NAME.ToString())
				{
					atf.Text = pi.ConnectorName;
				}
				else if (tag == SystemVariables.SYM_PART_NUMBER.ToString())
				{
					atf.Text = pi.PartNumber;
				}
				else if (tag == SystemVariables.SYM_SERIES.ToString())
				{
					atf.Text = pi.Series;
				}
				else if (tag == SystemVariables.SYM_CUSTOMER_NUMBER.ToString())
				{
					atf.Text = pi.CustomerNumber;
				}

				atf.StrokeColor = System.Drawing.Color.White;
				atf.FillColor = System.Drawing.Color.White;
                atf.Height = SymbolDrawingSize.TxtHeight;
				SetAlign(atf, vh);
			}
		}


        /// <summary>
        /// Re-measures the text, then shifts it inside its align box by the vector
        /// GetAlignBoxTextMoveVector returns for its AlignCategory and RotationAngle.
        /// </summary>
        private void SetAlign(AlignBoxTextFigure ctf, IViewHandler vh)
		{
            if (ctf == null) return;

			var textHW = FigureItemUtil.GetTextBoundBox(ctf, vh);
			ctf.SetBoundBoxes(textHW);

			double abLeft = ctf.AlignBoxX1;
			double abBottom = ctf.AlignBoxY1;
			double abRight = ctf.AlignBoxX2;
			double abTop = ctf.AlignBoxY2;
			double angle = ctf.RotationAngle;
			int al = ctf.AlignCategory;
			var moveto1 = FigureItemUtil.GetAlignBoxTextMoveVector(ctf, vh, abLeft, abBottom, abRight, abTop, angle, al);
			ctf.MoveSelfOnly(moveto1);
        }

		#endregion

		#region Compare
		/// <summary>
		/// Compares wire texts with LogicalComparer.StringCompare; both figures have to be texts.
		/// </summary>
		private int CompareWireName(IFigure f1, IFigure f2)
		{
			global::ZenbeNex.Kernel.IText t1 = f1 as global::ZenbeNex.Kernel.IText;
			global::ZenbeNex.Kernel.IText t2 = f2 as global::ZenbeNex.Kernel.IText;
			return LogicalComparer.StringCompare(t1.Text, t2.Text);
		}

		/// <summary>
		/// Orders plugs by entity name through LogicalComparer.StringCompare.
		/// </summary>
		private int ComparePlugName(ObjectModel p1, ObjectModel p2)
		{
			return LogicalComparer.StringCompare(p1.Enty.Name, p2.Enty.Name);
		}

		/// <summary>
		/// Orders plugs by the rounded FitBox width and height of their symbol's non-text figures,
		/// or of a default symbol when _symbolMap has no entry for the library's first symbol id;
		/// LogicalComparer.SizeCompare decides from the four values and the models. Building a
		/// default symbol here also stores Rects for the entity, which GetPlugFigs later passes to
		/// TemplateCreator.
		/// </summary>
		private int ComparePlugSize(ObjectModel om1, ObjectModel om2)
		{
			double leg1 = 0;
			double leg2 = 0;
			double wid1 = 0;
			double wid2 = 0;

			List<string> symIds1 = new List<string>();
			List<string> symIds2 = new List<string>();
			string plugSymId1 = string.Empty;
			string plugSymId2 = string.Empty;

			if (_libToSymolIds.ContainsKey(om1.Enty.LibraryId))
			{
				symIds1 = _libToSymolIds[om1.Enty.LibraryId];
				if (symIds1 != null)
				{
					if (symIds1.Count != 0)
						plugSymId1 = symIds1.First();
				}
			}

			if (_libToSymolIds.ContainsKey(om2.Enty.LibraryId))
			{
				symIds2 = _libToSymolIds[om2.Enty.LibraryId];
				if (symIds2 != null)
				{
					if (symIds2.Count != 0)
						plugSymId2 = symIds2.First();
				}
			}

			CompoundFigure cf1 = null;
			CompoundFigure cf2 = null;

			List<IFigure> figs1 = new List<IFigure>();
			List<IFigure> figs2 = new List<IFigure>();

			if (_symbolMap.ContainsKey(plugSymId1))
			{
				BasicFigureContainer bfc = _symbolMap[plugSymId1];
				if (bfc != null)
				{
					foreach (IFigure fig in bfc.DefaultFigures)
					{
                        if (fig == null) continue;
                        if (fig is global::ZenbeNex.Kernel.IText) continue;
						figs1.Add(fig.Copy());
					}
				}
            }
            else
            {
                CreateDefaultFigure(om1.Enty, figs1);
            }

            if (_symbolMap.ContainsKey(plugSymId2))
			{
				BasicFigureContainer bfc = _symbolMap[plugSymId2];
				if (bfc != null)
				{
					foreach (IFigure fig in bfc.DefaultFigures)
					{
                        if (fig == null) continue;
                        if (fig is global::ZenbeNex.Kernel.IText) continue;
						figs2.Add(fig.Copy());
					}
				}
            }
            else
            {
                CreateDefaultFigure(om2.Enty, figs2);
            }

            cf1 = new CompoundFigure(figs1);
			cf1.SetBoundBoxes();
			cf2 = new CompoundFigure(figs2);
			cf2.SetBoundBoxes();

			leg1 = Math.Round(cf1.FitBox.Width);
			wid1 = Math.Round(cf1.FitBox.Height);
			leg2 = Math.Round(cf2.FitBox.Width);
			wid2 = Math.Round(cf2.FitBox.Height);

			int res = LogicalComparer.SizeCompare(leg1, leg2, wid1, wid2, om1, om2);

			return res;
		}
		#endregion
		#region Remains
		/// <summary>
		/// Returns "-" for null or empty input, else the input.
		/// </summary>
		private string GetPlugStr(string str)
		{
			return !string.IsNullOrEmpty(str) ? str : "-";
		}

        #endregion

        /// <summary>
        /// The 2.56 by 1.56 box set in Do; wire texts narrower than it are widened to it.
        /// </summary>
        Rectangle2D StdRect;

        /// <summary>
        /// Per entity id, the rectangles of its generated default symbol, from the first generation
        /// only.
        /// </summary>
        Dictionary<string, List<RectangleFigure>> Rects;

        /// <summary>
        /// Its view handler measures text bounds throughout the layout.
        /// </summary>
        CadControl Cad;

        /// <summary>
        /// One instance reused for every oversized plug; its inputs are set before each
        /// GetSizeChangeFigure call.
        /// </summary>
        PlugSizeReduction Psr;
	}
}
