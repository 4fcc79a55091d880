/*
 * Builds a wire-list report. For each wire document it gathers wire attributes as one row per
 * harness code, resolves the two connector/pin contacts the wire reaches, and groups the rows by
 * harness code for display. Do runs on a BackgroundWorker and calls ExecuteWireList, which calls
 * CreateWireList. Inside that, GetWireInfo calls SetWireMatchInfo to fill _wireContactMap, and
 * only after every document is read does SetWireContactInfos copy those contacts into the rows, so
 * that order must hold. ConvertMap then regroups the rows by harness code and sorts them. Broken
 * references go into the inherited _eas error collections instead of stopping the report.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

using DevExpress.XtraEditors;

using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using ReportResult.Gui;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;

using CircuitDesignPresentor.Util;
using Error = CircuitDesignPackage.Report.Error; // the report error kinds, named as Error.X below

namespace PlugInStandardReport.Execute
{
	/// <summary>
	/// Report step whose Do fills the state that Create later turns into a panel, so Create must be
	/// called after Do on the same instance.
	/// </summary>
	public class ReportWireList : AboveReport
	{
		private Dictionary<string, List<ErrorWireInfo>> _errorMap;
		private Dictionary<string, List<ObjectModel>> _wireMapPerDesign;
		/// <summary>
		/// Wire id to the contacts resolved by SetWireMatchInfo, one per fully resolved match, read
		/// back by SetWireContactInfos.
		/// </summary>
		private Dictionary<string, List<WireContactInfo>> _wireContactMap;
		/// <summary>
		/// Final result of Do, keyed by harness code (the HncMap name where one exists) with rows
		/// sorted by wire name; null when no wire produced a row.
		/// </summary>
		private Dictionary<string, List<WireData>> WiresMap;
		/// <summary>
		/// Keyed by wire id, one row per wire whose HARN holds the unsplit harness code; handed to
		/// the panel together with WiresMap.
		/// </summary>
		private Dictionary<string, List<WireData>> Wires;

		public ReportWireList(ReportDocument doc)
			: base(doc)
		{
			_wireContactMap = new Dictionary<string, List<WireContactInfo>>();
			_wireMapPerDesign = new Dictionary<string, List<ObjectModel>>();
			_errorMap = new Dictionary<string, List<ErrorWireInfo>>();
			this.Wires = new Dictionary<string, List<WireData>>();
		}

		/// <summary>
		/// Copies each harness group into the inherited _wireListMap as new WireData objects, so
		/// field changes on the rows in WiresMap do not reach those copies; keys already present
		/// are left as they are. When nothing was built it cancels the work and returns the report
		/// title, otherwise an empty string.
		/// </summary>
		public override string Do(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker bw = sender as BackgroundWorker;
			_bw = bw;

			this.WiresMap = this.ExecuteWireList();

			if (this.WiresMap != null)
			{
				foreach (string pnlWireListKey in WiresMap.Keys)
				{
					if (_wireListMap.ContainsKey(pnlWireListKey)) continue;

					_wireListMap.Add(pnlWireListKey, new List<WireData>());
					foreach (WireData wd in WiresMap[pnlWireListKey])
					{
						WireData wirdata = new WireData(wd);
						_wireListMap[pnlWireListKey].Add(wirdata);
					}
				}
			}

			if (this.WiresMap == null)
			{
				e.Cancel = true;
				return _doc._lcz.GetCaption(LocalizationPackage.MenuStrings.Report_Title_WireList);
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns null when Do produced no rows; the panel's Tag carries the localized report
		/// title.
		/// </summary>
		public override XtraUserControl Create()
		{
			if (this.WiresMap == null)
				return null;

			return new PnlWireList(WiresMap, Wires, _doc, false)
			{
				Tag = _doc._lcz.GetCaption(LocalizationPackage.MenuStrings.Report_Title_WireList)
			};
		}

		/// <summary>
		/// Reports 0, builds rows keyed by wire id, regroups them by harness code and reports 100;
		/// returns null rather than an empty map when no wire qualified, which Do treats as a
		/// cancel.
		/// </summary>
		private Dictionary<string, List<WireData>> ExecuteWireList()
		{
			int count = 0;
			if (_bw != null)
				_bw.ReportProgress(count);

			var wiresMap = CreateWireList();
			if (wiresMap.Count != 0)
			{
				Dictionary<string, List<WireData>> map = ConvertMap(wiresMap);
				if (_bw != null)
					_bw.ReportProgress(100);

				return map;
			}

			return null;
		}

		private Dictionary<string, List<WireData>> CreateWireList()
		{
			var wiresMap = new Dictionary<string, List<WireData>>();

			char[] delimiter = { ' ', ',', '/' };
			// The document loop spans 80 of the 100 progress points. With 200 documents step is
			// 0.4, so after three counted documents dProgress reaches 1.2, 1 is reported and the
			// sum restarts at 0. Documents skipped by the continues below add nothing. An empty
			// map makes step infinite, but the loop then never runs.
			double step = (1.0 / _doc.WireSchmMap.Count) * 80.0;
			double dProgress = 0.0;
			foreach (KeyValuePair<string, ObjectDocument> document in _doc.WireSchmMap)
			{
				if (document.Value == null) continue;
				if (!this.CheckDB(document.Value)) continue;
				if (!this.CheckModel(document.Value, EntityType.WIRE)) continue;

				// Each design names its own connectivity and entity managers in ModelMap; both go
				// to GetWireInfo to resolve the wire's parent material.
				DesignDB design = _doc.DesignMap[document.Value.designId];
				string connId = _doc.DesignMap[design.Id].EntityConnMgrId;
				string entityId = _doc.DesignMap[design.Id].EntityMgrId;
				EntityManager connMgr = _doc.ModelMap[connId];
				EntityManager entyMgr = _doc.ModelMap[entityId];

				if (document.Value.enty == null) continue;

				// Besides building the row data, this records the wire's contacts in
				// _wireContactMap as a side effect.
				WireInfo wireInfo = GetWireInfo(document.Value, connMgr, entyMgr);
				if (wireInfo == null) continue;

				var wire = document.Value.enty;
				// Splits on space, comma and slash. Empty entries are dropped, so "A, B" yields "A"
				// and "B". A code with no entries still gives one blank row.
				var codes = wire.HarnessCode.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
				if (codes.Length == 0)
					codes = new[] { string.Empty };
				foreach (var code in codes)
				{
					var wd = new WireData(wireInfo);
					wd.HARN = code;
					// A harness code with a non-empty HncMap entry is shown as that mapped value;
					// an empty mapped value keeps the raw code.
					if (_doc.HncMap.ContainsKey(code))
					{
						if (!string.IsNullOrEmpty(_doc.HncMap[code]))
							wd.HARN = _doc.HncMap[code];
					}
					// Rows are deduplicated per wire on the final HARN, so codes A and B both
					// mapped to X yield a single X row.
					if (wiresMap.ContainsKey(wire.Id))
					{
						List<WireData> wdList = wiresMap[wire.Id];
						if (wdList.Any(c => c.HARN == wd.HARN))
						{
							continue;
						}
						wiresMap[wire.Id].Add(wd);
					}
					else
						wiresMap.Add(wire.Id, new List<WireData>() { wd });

					// Only the first code to reach this point creates the wire's entry, so each
					// wire id gets one row in Wires.
					if (!Wires.ContainsKey(wire.Id))
					{
						WireData wd2 = new WireData(wd);//wd2에는 와이어의 전체 하니스 코드를 넣음(HARN 두가지 값을 출력하기 위하여)
						wd2.HARN = wire.HarnessCode;
						Wires.Add(wire.Id, new List<WireData>() { wd2 });
					}
				}

				dProgress += step;
				if (dProgress > 1.0)
				{
					_bw.ReportProgress((int)dProgress);
					dProgress = 0.0;
				}
			}

			// Must run after the loop, because _wireContactMap is filled only by the GetWireInfo
			// calls inside it.
			SetWireContactInfos(wiresMap);

			return wiresMap;
		}

		/// <summary>
		/// Sets the from/to connector and pin fields on every row of a wire from its first two
		/// contacts after sorting by connector name, so contacts on connectors B and A give FROM A
		/// and TO B. Contacts past the second are ignored, and a wire with one contact gets only
		/// FROM fields.
		/// </summary>
		private void SetWireContactInfos(Dictionary<string, List<WireData>> wiresMap)
		{
			foreach (var wireId in _wireContactMap.Keys)
			{
				if (!wiresMap.ContainsKey(wireId) || !_wireContactMap.ContainsKey(wireId)) continue;

				var wiredata = wiresMap[wireId];
				var contactInfos = _wireContactMap[wireId];
				contactInfos = contactInfos.OrderBy(c => (c.ParentEnty as EntityPack).Name).ToList();
				
				foreach (var wd in wiredata)
				{
					// WireData is a reference type, so setting fields on _wd updates the row held
					// in wiresMap in place.
					WireData _wd = wd;
					if (contactInfos.IsValidIndex(0))
					{
						if (contactInfos[0].ParentEnty != null)
						{
							EntityPack parentEntity = contactInfos[0].ParentEnty as EntityPack;
							if (parentEntity != null)
							{
								_wd.FROM_CONNECTOR = parentEntity.Name;
								_wd.FROM_CONN_LIBID = parentEntity.LibraryId;
							}
						}
						if (contactInfos[0].PinEnty != null)
						{
							PinEntity pinEntity = contactInfos[0].PinEnty as PinEntity;
							if (pinEntity != null)
							{
                                _wd.PIN_ID1 = pinEntity.Name;
								_wd.T1 = pinEntity.PlateCode;
							}
						}
					}
					if (contactInfos.IsValidIndex(1))
					{
						if (contactInfos[1].ParentEnty != null)
						{
							EntityPack parentEntity = contactInfos[1].ParentEnty as EntityPack;
							if (parentEntity != null)
							{
								_wd.TO_CONNECTOR = parentEntity.Name;
								_wd.TO_CONN_LIBID = parentEntity.LibraryId;
							}
						}
						if (contactInfos[1].PinEnty != null)
						{
							PinEntity pinEntity = contactInfos[1].PinEnty as PinEntity;
							if (pinEntity != null)
							{
                                _wd.PIN_ID2 = pinEntity.Name;
								_wd.T2 = pinEntity.PlateCode;
							}
						}
					}
				}

				// Rows in Wires are separate copies, not the objects in wiresMap, so the same
				// fields must be set on them again.
				if (Wires.ContainsKey(wireId))
				{
					List<WireData> wds = Wires[wireId];
					foreach (WireData wd in wds)
					{
						WireData _wd = wd;
						if (contactInfos.IsValidIndex(0))
						{
							if (contactInfos[0].ParentEnty != null)
							{
								EntityPack parentEntity = contactInfos[0].ParentEnty as EntityPack;
								if (parentEntity != null)
								{
									_wd.FROM_CONNECTOR = parentEntity.Name;
									_wd.FROM_CONN_LIBID = parentEntity.LibraryId;
								}
							}
							if (contactInfos[0].PinEnty != null)
							{
								PinEntity pinEntity = contactInfos[0].PinEnty as PinEntity;
								if (pinEntity != null)
								{
                                    _wd.PIN_ID1 = pinEntity.Name;
									_wd.T1 = pinEntity.PlateCode;
								}
							}
						}
						if (contactInfos.IsValidIndex(1))
						{
							if (contactInfos[1].ParentEnty != null)
							{
								EntityPack parentEntity = contactInfos[1].ParentEnty as EntityPack;
								if (parentEntity != null)
								{
									_wd.TO_CONNECTOR = parentEntity.Name;
									_wd.TO_CONN_LIBID = parentEntity.LibraryId;
								}
							}
							if (contactInfos[1].PinEnty != null)
							{
								PinEntity pinEntity = contactInfos[1].PinEnty as PinEntity;
								if (pinEntity != null)
								{
                                    _wd.PIN_ID2 = pinEntity.Name;
									_wd.T2 = pinEntity.PlateCode;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds the row data from the wire entity. It returns null, dropping the wire from the
		/// report, when any part of the document is missing, when the entity is not a WireEntity,
		/// or when the connectivity names a parent that cvtyMgr cannot find.
		/// </summary>
		private WireInfo GetWireInfo(ObjectDocument cod, EntityManager cvtyMgr, EntityManager entyMgr)
		{
			if (cod == null) return null;
			if (cod.schm == null) return null;
			if (cod.cvty == null) return null;
			if (cod.enty == null) return null;

			WireInfo wireInfo = new WireInfo();
			SchmConn schematic =  cod.schm as SchmConn;
			EntityConn connectivity = cod.cvty as EntityConn;
			WireEntity wire = cod.enty as WireEntity;
			if (wire == null) return null;

			LibraryInfo libInfo = null;
			if (_doc._libMap != null)
			{
				if (_doc._libMap.ContainsKey(wire.LibraryId))
					libInfo = _doc._libMap[wire.LibraryId];
			}

			wireInfo.DesignId = cod.designId;
			wireInfo.Id = wire.Id;
			wireInfo.WIRE = wire.Name;
			wireInfo.COL = wire.Color;
			// Dummy is read as slash-separated fields. For "a/b/c/d/e", SQUA falls back to b, OPT
			// becomes [d] and MAT falls back to e; missing fields give empty strings.
			string[] strsSpec = wire.Dummy.Split('/');
			EntityPack mat = null;
			if (!string.IsNullOrEmpty(connectivity.ParentId))
			{
				EntityConn parent = cvtyMgr.Find<EntityConn>(connectivity.ParentId);
				if (parent == null) return null;
				// A DEFAULT parent is looked up in the shared entity manager, any other in this
				// design's entity manager; a found parent's name replaces field 4 of Dummy as MAT.
				if (parent.EntityChar == EntityCharacter.DEFAULT)
					mat = _doc.SharedEntyMgr.Find<EntityPack>(parent.EntityId) as EntityPack;
				else
					mat = entyMgr.Find<EntityPack>(parent.EntityId) as EntityPack;
			}
			wireInfo.MAT = mat == null ? (strsSpec.IsValidIndex(4) ? strsSpec[4] : string.Empty) : mat.Name;
			
			wireInfo.SQUA = strsSpec.IsValidIndex(1) ? (string.IsNullOrEmpty(strsSpec[1]) ? string.Empty : strsSpec[1]) : string.Empty;
			// A library entry with unit SQ or AWG overrides the size taken from Dummy; any other
			// unit keeps it.
			if (libInfo != null)
			{
				if (libInfo.PhysicalData.Unit == "SQ")
					wireInfo.SQUA = libInfo.PhysicalData.CSA.ToString();
				else if (libInfo.PhysicalData.Unit == "AWG")
					wireInfo.SQUA = libInfo.PhysicalData.AWG;
			}
			wireInfo.OPT = strsSpec.IsValidIndex(3) ? strsSpec[3] : string.Empty;
			if (!string.IsNullOrEmpty(wireInfo.OPT))
				wireInfo.OPT = "[" + wireInfo.OPT + "]";

			// Reached only by wires that passed every check above, so contacts are recorded only
			// for wires that go on to produce rows.
			SetWireMatchInfo(cod);

			return wireInfo;
		}

		/// <summary>
		/// For each match id, walks from the match to its connectivity and entity, then from the
		/// match's parent schematic to its connectivity and entity. Entities come from the shared
		/// manager when the characteristic is DEFAULT and from the design's manager otherwise. The
		/// first broken link adds two error entries and skips that match: under CONN for the match
		/// side or CONN_PIN for the parent side, tagged Work for missing connectivity and Model for
		/// a missing entity. A full chain appends one contact pair under the wire id.
		/// </summary>
		private void SetWireMatchInfo(ObjectDocument cod)
		{
			DesignDB design = _doc.DesignMap[cod.designId];
			string schemeId = _doc.DesignMap[design.Id].SchematicConnMgrId;
			string connId = _doc.DesignMap[design.Id].EntityConnMgrId;
			string entityId = _doc.DesignMap[design.Id].EntityMgrId;
			EntityManager schemMgr = _doc.ModelMap[schemeId];
			EntityManager connMgr = _doc.ModelMap[connId];
			EntityManager entyMgr = _doc.ModelMap[entityId];
			
			var schematic = cod.schm as SchmConn;
			var wire = cod.enty as EntityPack;
			foreach (string matchId in schematic.MatchIds.Keys)
			{
				// Empty keys are skipped without any error entry.
				if (string.IsNullOrEmpty(matchId)) continue;

				SchmConn match = schemMgr.Find<SchmConn>(matchId);
				if (match == null)
				{
					_eas[EntityType.CONN].Add(design.Name, design.Id, matchId, string.Empty, string.Empty, (int)EntityType.CONN, Error.ReportMsg.Msg(EntityType.CONN, Error.ErrType.ERR_NOT_VALID_REF));
					_eas[EntityType.CONN].Add(design.Name, matchId, wire.Name, Error.ErrType.ERR_NOT_VALID_REF, Error.ReportMsg.Msg(EntityType.CONN, Error.ErrType.ERR_NOT_VALID_REF));
					continue;
				}

				EntityConn matchConn = connMgr.Find<EntityConn>(match.EntityConnId);
				if (matchConn == null)
				{
					_eas[EntityType.CONN].Add(design.Name, design.Id, match.Id, string.Empty, string.Empty, (int)EntityType.CONN, Error.ReportMsg.Msg(EntityType.CONN, Error.ErrType.ERR_NOT_VALID_REF, Error.DbType.Work));
					_eas[EntityType.CONN].Add(design.Name, match, wire.Name, Error.ErrType.ERR_NOT_VALID_REF, Error.ReportMsg.Msg(EntityType.CONN, Error.ErrType.ERR_NOT_VALID_REF, Error.DbType.Work));
					continue;
				}

				ICircuitEntity e = matchConn.EntityChar != EntityCharacter.DEFAULT ?
							entyMgr.Entities.ContainsKey(matchConn.EntityId) ? entyMgr.Find<EntityPack>(matchConn.EntityId) : null :
							_doc.SharedEntyMgr.Entities.ContainsKey(matchConn.EntityId) ? _doc.SharedEntyMgr.Entities[matchConn.EntityId] : null;
				if (e == null)
				{
					_eas[EntityType.CONN].Add(design.Name, design.Id, match.Id, matchConn.EntityId, string.Empty, (int)EntityType.CONN, Error.ReportMsg.Msg(EntityType.CONN, Error.ErrType.ERR_NOT_VALID_REF, Error.DbType.Model));
					_eas[EntityType.CONN].Add(design.Name, match, wire.Name, Error.ErrType.ERR_NOT_VALID_REF, Error.ReportMsg.Msg(EntityType.CONN, Error.ErrType.ERR_NOT_VALID_REF, Error.DbType.Model));
					continue;
				}

                SchmConn parent = schemMgr.Find<SchmConn>(match.ParentId);
				if (parent == null)
				{
					_eas[EntityType.CONN_PIN].Add(design.Name, design.Id, match.ParentId, string.Empty, string.Empty, (int)EntityType.CONN_PIN, Error.ReportMsg.Msg(EntityType.CONN_PIN, Error.ErrType.ERR_NOT_VALID_REF));
					_eas[EntityType.CONN_PIN].Add(design.Name, match.ParentId, wire.Name, Error.ErrType.ERR_NOT_VALID_REF, Error.ReportMsg.Msg(EntityType.CONN_PIN, Error.ErrType.ERR_NOT_VALID_REF));
					continue;
				}

				EntityConn parentConn = connMgr.Find<EntityConn>(parent.EntityConnId);
				if (parentConn == null)
				{
					_eas[EntityType.CONN_PIN].Add(design.Name, design.Id, parent.Id, string.Empty, string.Empty, (int)EntityType.CONN_PIN, Error.ReportMsg.Msg(EntityType.CONN_PIN, Error.ErrType.ERR_NOT_VALID_REF, Error.DbType.Work));
					_eas[EntityType.CONN_PIN].Add(design.Name, parent, wire.Name, Error.ErrType.ERR_NOT_VALID_REF, Error.ReportMsg.Msg(EntityType.CONN_PIN, Error.ErrType.ERR_NOT_VALID_REF, Error.DbType.Work));
					continue;
				}

				ICircuitEntity pe = parentConn.EntityChar != EntityCharacter.DEFAULT ?
							entyMgr.Entities.ContainsKey(parentConn.EntityId) ? entyMgr.Find<EntityPack>(parentConn.EntityId) : null :
							_doc.SharedEntyMgr.Entities.ContainsKey(parentConn.EntityId) ? _doc.SharedEntyMgr.Entities[parentConn.EntityId] : null;
				if (pe == null)
				{
					_eas[EntityType.CONN_PIN].Add(design.Name, design.Id, parent.Id, parentConn.EntityId, string.Empty, (int)EntityType.CONN_PIN, Error.ReportMsg.Msg(EntityType.CONN_PIN, Error.ErrType.ERR_NOT_VALID_REF, Error.DbType.Model));
					_eas[EntityType.CONN_PIN].Add(design.Name, parent, wire.Name, Error.ErrType.ERR_NOT_VALID_REF, Error.ReportMsg.Msg(EntityType.CONN_PIN, Error.ErrType.ERR_NOT_VALID_REF, Error.DbType.Model));
					continue;
				}

				// Contacts accumulate in match order; SetWireContactInfos sorts them later, so the
				// order here does not decide from and to.
				if (_wireContactMap.ContainsKey(wire.Id))
					_wireContactMap[wire.Id].Add(new WireContactInfo(e, pe));
				else
					_wireContactMap.Add(wire.Id, new List<WireContactInfo>() { new WireContactInfo(e, pe) });
			}
		}

		/// <summary>
		/// Regroups rows from wire id to harness code, so a wire with two codes appears under both.
		/// Null rows are skipped, and rows with an empty HARN gather under the empty key. Each
		/// group is sorted by wire name, and the groups are rebuilt from the key-sorted sequence.
		/// </summary>
		private Dictionary<string, List<WireData>> ConvertMap(Dictionary<string, List<WireData>> wlph)
		{
			Dictionary<string, List<WireData>> _map = new Dictionary<string, List<WireData>>();
			foreach (var wldr in wlph.Keys)
			{
				foreach (var wd in wlph[wldr])
				{
					if (wd == null) continue;

					if (_map.ContainsKey(wd.HARN))
						_map[wd.HARN].Add(wd);
					else
						_map.Add(wd.HARN, new List<WireData>() { wd });
				}
			}

			foreach (var wire in _map)
			{
				List<WireData> wds = wire.Value;
				wds.Sort(CompareWireName);
			}

			// The orderby on the harness keys uses the default string comparer, not the
			// StringLogicalComparer used for wire names.
			var orderedWire = from wire in _map orderby wire.Key select wire;
			Dictionary<string, List<WireData>> dic = orderedWire.ToDictionary(c => c.Key, c => c.Value);
			return dic;
		}

		/// <summary>
		/// Wire List 출력에서 와이어 이름을 정렬하기 위한 비교함수.
		/// 이미 여기서는 하니스 코드로 나눈 목록에서 
		/// 같은 하니스 코드를 가진 와이어끼리 이름을 비교한다.
		/// </summary>
		private int CompareWireName(WireData w1, WireData w2)
		{
			return StringLogicalComparer.Compare(w1.WIRE, w2.WIRE);
		}
	}
}
