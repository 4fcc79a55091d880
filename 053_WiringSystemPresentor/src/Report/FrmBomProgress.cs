/*
 * Builds manufacturing data files for each part number of a revision and, when a data processor is
 * supplied, also stores the BOM in the database and sends sublist, circuit BOM, group and
 * similarity rows through PostgreSQLProcessor. The second constructor creates the output folders
 * and starts a BackgroundWorker whose DoWork runs SaveBOMData. That worker reports one progress
 * step per processed part to the bar and the counter label, and closes the form when the save
 * finishes. The first constructor only keeps the maps and creates the folders; its caller must run
 * SaveBOMData, which then skips every database step and just exports Excel and text files per
 * part. The per-part lists are looked up by the same part-number key in every map, and the MIMS
 * rows are built from the sublist records after their project and group codes are overwritten with
 * the ERP codes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using System.Diagnostics;

using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Management;
using MongoRepository;
using MongoDB.Driver.Builders;

// using Lemonade.CollectionHelper; (no file declares this namespace)
using DevExpress.XtraEditors;
using DevExpress.XtraSpreadsheet;

using DevExpress.Spreadsheet;
using WiringSystem.Presentor.Report.Processor;

namespace WiringSystem.Presentor.Report
{
	public partial class FrmBomProgress : DevExpress.XtraEditors.XtraForm
	{ 
		/// <summary>
		/// Created only by setWork, so it is null for instances built with the map-based
		/// constructor; SaveBOMData reports progress through it only when _dp is set, which only
		/// the second constructor does.
		/// </summary>
		BackgroundWorker worker;

		/// <summary>
		/// Non-null only with the second constructor; SaveBOMData uses it as the switch for every
		/// database save, progress report and MIMS upload.
		/// </summary>
		private DataProcessor _dp;
		private Revision _rev;
		
		/// <summary>
		/// The per-part maps are keyed by part number without revision; SaveBOMData processes a
		/// part only when the BOM, sublist, MH and circuit BOM maps all contain its key, then
		/// indexes the remaining maps with that key directly.
		/// </summary>
		private readonly Dictionary<string, List<BOMData>> _BomDataMap;
		private readonly Dictionary<string, List<MHData>> _MhDataMap;
		private readonly Dictionary<string, List<CSTData>> _CstDataMap;
		private readonly Dictionary<string, List<CSTData>> _Cst2DataMap;
		private readonly Dictionary<string, List<WireSubRecordDX>> _SubListDataMap;
		/// <summary>
		/// Null with the first constructor, which therefore skips the final COMP export.
		/// </summary>
		private readonly Dictionary<string, CompressBom> _CrimpDic;
		private readonly Dictionary<string, List<CircuitBom>> _CirBomMap;
		private readonly Dictionary<string, List<HEATTubeData>> _hTubeDataMap;

        /// <summary>
        /// Collects one entry per project, group, unique id and circuit number across all parts,
        /// keeping the first record seen, and is uploaded as the sublist table after the loop; null
        /// disables that upload and the per-part MIMS steps.
        /// </summary>
        private Dictionary<string, uniqSublist> _uniqSublist;
		/// <summary>
		/// Keeps the first record for each project, group and unique id across all parts; it is
		/// uploaded as the subgroup table.
		/// </summary>
		private Dictionary<string, uniqSublist> _uniqGroup;

		private string _designId;
		private string _RevisionNo;
		/// <summary>
		/// Number of keys in the BOM map, used both as the progress denominator and as the total in
		/// the counter label.
		/// </summary>
		private int _PartNumberCnt;

		private string _REFDataPath;
		private string _ERPDataPath;

		private string _savePath;

		/// <summary>
		/// Last non-empty project and group codes seen in any sublist record; they carry over from
		/// one record and part to the next and are stamped on the sublist, circuit BOM and
		/// similarity rows.
		/// </summary>
		private string _PrjCode;
		private string _GrpCode;

		private MongoRepository<MFGBomSimilarRatio> _similarRatioDB;

		/// <summary>
		/// Passed to every PostgreSQLProcessor call; when true it also enables the similarity ratio
		/// step and the option reference export.
		/// </summary>
		private bool _toMIMS;

		/// <summary>
		/// Supplies the tape dictionary and spot tape number that ConvertSubToCirBom needs for FPC
		/// and TPC fields; null with the first constructor, where that conversion never runs.
		/// </summary>
		private Data.BomReferenceInfo _Bri;

		/// <summary>
		/// Keeps the given maps without a heat-tube map, crimp map or data processor and creates
		/// the output folders, but starts no worker; the caller calls SaveBOMData itself, which
		/// then only exports the Excel and text files for each part.
		/// </summary>
		public FrmBomProgress(
			Dictionary<string, List<BOMData>> bomDataMap,
			Dictionary<string, List<WireSubRecordDX>> subListDataMap,
			Dictionary<string, List<CSTData>> cstDataMap,
			Dictionary<string, List<CSTData>> cst2DataMap,
			Dictionary<string, List<MHData>> mhDataMap,
			Dictionary<string, List<CircuitBom>> cirBomMap,
			string designId,
			Revision rev,
			string savePath
		)
		{
			InitializeComponent();

			this._BomDataMap = bomDataMap;
			this._SubListDataMap = subListDataMap;
			this._MhDataMap = mhDataMap;
			this._CstDataMap = cstDataMap;
			this._Cst2DataMap = cst2DataMap;
			_uniqSublist = null;
			_uniqGroup = null;
			this._CrimpDic = null;
			this._CirBomMap = cirBomMap;

			this._designId = designId;
			this._rev = rev;
			this._RevisionNo = rev.ManufacturingRevision;
			this._PartNumberCnt = _BomDataMap == null ? 0 : _BomDataMap.Keys.Count;
			this._toMIMS = false;

			this._savePath = savePath;
			_PrjCode = "";
			_GrpCode = "";

            this._Bri = null;

			createPath();
		}

		/// <summary>
		/// Takes every map from the data processor and starts the background save at the end of
		/// construction, so the work begins before the form is shown; _MD001 becomes the MIMS flag.
		/// </summary>
		public FrmBomProgress(
			DataProcessor dp,
			Revision rev,
			string designId,
			string savePath,
			bool _MD001
		)
		{
			InitializeComponent();

			this._dp = dp;
			// Holds the same map objects the processor exposes, so the code changes made later by
			// regErpCode are seen through the processor as well.
			this._BomDataMap = dp._BomDataMap;
			this._SubListDataMap = dp._SubDataMap;
			this._MhDataMap = dp._MhDataMap;
			this._CstDataMap = dp._CstDataMap;
			this._Cst2DataMap = dp._Cst2DataMap;
			this._CrimpDic = dp._CompBomMap;
			this._CirBomMap = dp._CirBomMap;
			this._hTubeDataMap = dp._HeatTubeMap;
			_uniqSublist = new Dictionary<string, uniqSublist>();
			_uniqGroup = new Dictionary<string, uniqSublist>();

			this._rev = rev;
			this._designId = designId;
			this._RevisionNo = rev.ManufacturingRevision;
			this._PartNumberCnt = _BomDataMap == null ? 0 : _BomDataMap.Keys.Count;
			this._toMIMS = _MD001;

			this._savePath = savePath;
			_PrjCode = "";
			_GrpCode = "";

            this._Bri = _dp._Bri;

			// The folders must exist before setWork starts the worker, because SaveBOMData writes
			// into them.
			createPath();
			setWork();
		}

		/// <summary>
		/// For each part number that has all the needed maps, overwrites the records' codes with
		/// the project and section ERP codes, saves to the database when a processor exists,
		/// exports the Excel and text views and queues MIMS rows. After the loop it updates the
		/// revision, uploads the collected sublist and group tables and writes the COMP and option
		/// reference files. A failed database save stops the loop and returns before any of those
		/// later steps.
		/// </summary>
		public void SaveBOMData()
		{
			if (_BomDataMap == null) return;
			// Both lookups must succeed, since their ERPCode values are read for every part.
			Project project = Helper.HarnessProjectHelper.GetProjectByDesignId(_designId);
			SectionItem section = Helper.HarnessProjectHelper.GetSectionItemByDesignId(_designId);

			// The first part of the revision names the COMP export, so the revision's PartList
			// must not be empty.
			string ptn1 = _rev.PartList[0].PartNumber;

			int cnt = 0;
			string tmpstr = "";

			// One view is reused for every part: Setting replaces its content before each export,
			// and it is disposed at the end.
			FrmBomView bomView = new FrmBomView();

			List<string> similarKey = new List<string>();

			bool isStored = false;
			bool isSimilarSave = true;

			foreach (string ptnNo in _BomDataMap.Keys)
			{
				if (string.IsNullOrEmpty(ptnNo)) continue;

				if (!_BomDataMap.ContainsKey(ptnNo)) continue;
				if (!_SubListDataMap.ContainsKey(ptnNo)) continue;
				if (!_MhDataMap.ContainsKey(ptnNo)) continue;
				if(!_CirBomMap.ContainsKey(ptnNo)) continue;

				// Remembered so the failure message after the loop can name the part whose save
				// stopped the loop.
				tmpstr = ptnNo;
				// Overwrites the codes in the records themselves, so the database save, the
				// exports and the MIMS keys below all see the project and section ERP codes.
				regErpCode(_SubListDataMap[ptnNo], project.ERPCode, section.ERPCode);
				if (_dp != null)
				{
					isStored =_dp.SaveBomDataToDB(_rev,
							ptnNo,
							_BomDataMap[ptnNo],
							_SubListDataMap[ptnNo],
							_CstDataMap[ptnNo],
							_Cst2DataMap[ptnNo],
							_MhDataMap[ptnNo],
                            _CirBomMap[ptnNo],
                            _hTubeDataMap[ptnNo]);

					// Leaves the loop on the first failed save; the check after the loop then
					// reports that part and returns before the revision update.
					if (!isStored) break;
                }

                // Part number joined with the manufacturing revision, so part 1234 with revision
                // 02 gives 1234-02; this names the exports and the matrix rows.
                string ptnWithRev = ptnNo + "-" + _RevisionNo;

				bomView.Setting(
					ptnWithRev,
					_BomDataMap[ptnNo],
					_SubListDataMap[ptnNo],
					_CstDataMap[ptnNo],
					_Cst2DataMap[ptnNo],
					_MhDataMap[ptnNo],
					_CirBomMap[ptnNo]);

				bomView.ExportToExcel(_REFDataPath);
				bomView.ExportToTXT(_ERPDataPath);

				// True only with the second constructor, where _uniqSublist is created.
				if (_dp != null && _uniqSublist != null)
				{
					// Per-part map keyed with the part number and revision, sent as the
					// sublistmatrix table; unlike the two field maps it starts empty for each
					// part.
					Dictionary<string, uniqSublist> uniqSublist = new Dictionary<string, uniqSublist>();
					Dictionary<string, string> grouplist = new Dictionary<string, string>();

					foreach (WireSubRecordDX s in _SubListDataMap[ptnNo])
					{
						// Keys of three scopes: key separates circuits across all parts, key2
						// separates records within this part, and key3 groups by unique id only;
						// because the codes were just overwritten, prjCode and grpCode here are
						// the ERP codes.
						string key = s.prjCode + s.grpCode + s.uniqueId + s.cir_no;
						string key2 = s.prjCode + s.grpCode + s.uniqueId + ptnWithRev;
						string key3 = s.prjCode + s.grpCode + s.uniqueId;

						if (!string.IsNullOrEmpty(s.prjCode))
							_PrjCode = s.prjCode;
						if (!string.IsNullOrEmpty(s.grpCode))
							_GrpCode = s.grpCode;

						// The same object goes into up to three maps, and its contents line comes
						// from the view that was just set up for this part.
						uniqSublist  uniqSub = new uniqSublist
						{
							prjCode = _PrjCode,
							grpCode = _GrpCode,
							uniqueid = s.uniqueId,
							subno = s.subno,
							cir_no = s.cir_no,
							part_no = ptnWithRev,
							subgroup = s.grpno,
							revision = _RevisionNo,
							contents = bomView.getSubLine(s, s.uniqueId)
						};

						// Only the first record for a key is kept, so a circuit already seen in an
						// earlier part keeps that part's number and contents.
						if (!_uniqSublist.ContainsKey(key))
							_uniqSublist.Add(key, uniqSub);

						if (!uniqSublist.ContainsKey(key2))
							uniqSublist.Add(key2, uniqSub);

						if (!_uniqGroup.ContainsKey(key3))
							_uniqGroup.Add(key3, uniqSub);
					}

					// A failed upload only shows a message; the loop goes on with the next part.
					bool saveSubList =
						PostgreSQLProcessor.postgreSQL_uniqSubList(uniqSublist, "sublistmatrix", _toMIMS);
					if (!saveSubList)
						DevExpress.XtraEditors.XtraMessageBox.Show("MIMS 자료등록 실패 - sublistmatrix [" + ptnNo + "]");

                    // Circuit BOM rows take the codes as they stand after the sublist pass, that
                    // is the last non-empty project and group codes.
                    List<uniqCirBom> uniqCirBom = ConvertSubToCirBom(_SubListDataMap[ptnNo], this._Bri, _PrjCode, _GrpCode);
                    bool saveCirBom = PostgreSQLProcessor.postgreSQL_uniqCirBom(uniqCirBom, _toMIMS);
                    if (!saveCirBom)
                        DevExpress.XtraEditors.XtraMessageBox.Show("MIMS 자료등록 실패 - cirbom [" + ptnNo + "]");
				}

				if (_dp != null)
				{
					if (_toMIMS)
					{
						// A failed similarity save is remembered and reported once after the loop.
						if (!similarRatioSave(ptnNo))
							isSimilarSave = false;
					}

					// Counts only parts that got this far, so the bar can stop short of 100 when
					// some keys were skipped; the division is integer, so the first of 3 parts
					// gives 100 / 3 = 33. cnt is also sent as user state for the counter label.
					int progressPercentage = (++cnt * 100) / _PartNumberCnt;
					worker.ReportProgress(progressPercentage, cnt);
				}
			}

			if (_dp != null)
			{
				// Returning here ends DoWork without an exception, so the completion handler still
				// reports Completed and opens the ERP folder.
				if (!isStored)
				{
					DevExpress.XtraEditors.XtraMessageBox.Show("품번BOM DB저장 실패. 재생성 바랍니다. [" + tmpstr + "]");
					return;
				}

				// The revision update runs only after every processed part was stored.
				if (!_dp.UpdateDataToDB(_rev))
				{
					DevExpress.XtraEditors.XtraMessageBox.Show("Revision 업데이트 실패. 재생성 바랍니다.");
					return;
				}

				if (_uniqSublist != null)
				{
                    bool isSubListDB =
						PostgreSQLProcessor.postgreSQL_uniqSubList(_uniqSublist, "sublist", _toMIMS);
					if(!isSubListDB)
						DevExpress.XtraEditors.XtraMessageBox.Show("MIMS 자료등록 실패 - sublist");

					bool isGroupDB =
						PostgreSQLProcessor.postgreSQL_uniqSubList(_uniqGroup, "subgroup", _toMIMS);
					if(!isGroupDB)
						DevExpress.XtraEditors.XtraMessageBox.Show("MIMS 자료등록 실패 - subgroup");
				}

				if (!isSimilarSave)
					DevExpress.XtraEditors.XtraMessageBox.Show("MIMS 자료등록 실패 - Similarity Ratio");
			}

			// Written once for the whole revision under the first part's number, after the
			// per-part loop.
			if (_CrimpDic != null)
			{
				bomView.ExportToCOMP(_CrimpDic, _ERPDataPath, ptn1, _rev.ManufacturingRevision);
			}

			// The option reference sheet is written to the REF folder only for MIMS runs that have
			// a processor.
			if (_toMIMS && _dp != null)
			{
				FrmPtnOptReference optRef = new FrmPtnOptReference(
															_rev.PartList, 
															_rev.ManufacturingRevision,
															_designId);

				optRef.ExportToExcel(false, _REFDataPath);
			}
			bomView.Dispose();
		}

		/// <summary>
		/// With no save path the REF and ERP folders are made from the design id, otherwise under
		/// the given path; both paths stay fixed for the life of the form.
		/// </summary>
		private void createPath()
		{
			if (string.IsNullOrEmpty(_savePath))
			{
				_REFDataPath = Helper.DirectoryHelper.CreateFolder(_designId, "REF");
				_ERPDataPath = Helper.DirectoryHelper.CreateFolder(_designId, "ERP");
			}
			else
			{
				_REFDataPath = Helper.DirectoryHelper.SaveFolder(_savePath, "REF");
				_ERPDataPath = Helper.DirectoryHelper.SaveFolder(_savePath, "ERP");
			}
		}

		/// <summary>
		/// Opens the similarity repository, shows a 0 / total counter and starts the worker; the
		/// progress and completion events are raised through the synchronization context current at
		/// RunWorkerAsync, so when that is the UI thread they can update the controls directly.
		/// </summary>
		private void setWork()
		{
			this._similarRatioDB = new MongoRepository<MFGBomSimilarRatio>(HarnessAppSettings.BomManagerAddress);

			m_lblBomStatus.Text = "0 / " + _PartNumberCnt.ToString();

			worker = new BackgroundWorker();
			worker.WorkerReportsProgress = true;
			worker.DoWork += new DoWorkEventHandler(worker_DoWork);
			worker.ProgressChanged +=
				new ProgressChangedEventHandler(worker_ProgressChanged);

			worker.RunWorkerCompleted +=
				new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

			worker.RunWorkerAsync();
		}

		/// <summary>
		/// Runs the whole save on the worker thread; an exception thrown here reaches the
		/// completion handler as e.Error.
		/// </summary>
		private void worker_DoWork(object sender, DoWorkEventArgs e)
		{
			SaveBOMData();
		}

		/// <summary>
		/// Sets every record's project and group code to the given values in place, so the caller's
		/// lists are changed.
		/// </summary>
		private void regErpCode(List<WireSubRecordDX> subList, string prjCode, string grpCode)
		{
			foreach (WireSubRecordDX sub in subList)
			{
				sub.prjCode = prjCode;
				sub.grpCode = grpCode;
			}
		}

		/// <summary>
		/// Both counts are zero-padded to five digits, so part 7 of 12 shows 00007/00012.
		/// </summary>
		private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			m_BomProgress.Value = e.ProgressPercentage;
			if (e.UserState != null)
			{
				string state = e.UserState.ToString();
				state = state.PadLeft(5, '0');

				var total = _PartNumberCnt.ToString();
				total = total.PadLeft(5, '0');

				m_lblBomStatus.Text = state + "/" + total;
			}
		}

		/// <summary>
		/// In both branches the worker is disposed and the form closes. On success Process.Start
		/// hands the ERP folder path to the shell so it opens in a window, and a failure there only
		/// shows the path in a message.
		/// </summary>
		private void worker_RunWorkerCompleted(
			object sender,
			RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				m_lblBomMsg.Text = "Error occurrence";
				DevExpress.XtraEditors.XtraMessageBox.Show(e.Error.Message);
				worker.Dispose();
				this.Close();
			}
			else
			{
				m_lblBomMsg.Text = "Completed";

				try
				{
					System.Diagnostics.Process.Start(_ERPDataPath);
				}
				catch (Exception e1)
				{
					Debug.WriteLine(e1.Message);
					DevExpress.XtraEditors.XtraMessageBox.Show("파일 저장위치를 확인 할 수 없습니다. 경로를 확인해주세요.\n" + _ERPDataPath);
				}
				worker.Dispose();
				this.Close();
			}
		}

		/// <summary>
		/// Computes and stores the ratio between this part and each other part of the revision. The
		/// pair id orders the two numbers by string comparison, so for parts B and A both sides use
		/// A_to_B, and a pair already in the repository is skipped. The other part's records come
		/// from memory when loaded, otherwise from the stored sub data pool of the same revision,
		/// and a failed lookup skips that pair. The first failed PostgreSQL save returns false and
		/// leaves the remaining pairs undone.
		/// </summary>
		private bool similarRatioSave(string ptn1)
		{
			List<WireSubRecordDX> sub1data = _SubListDataMap[ptn1];

			MongoRepository<MFGBomSimilarRatio> _subRepo =
							new MongoRepository<MFGBomSimilarRatio>(HarnessAppSettings.BomManagerAddress);
			foreach (PartList p in _rev.PartList)
			{
				if (ptn1 == p.PartNumber) continue;
				string ptn2 = p.PartNumber;
				int compare = ptn1.CompareTo(ptn2);
				string key_ptn = (compare > 0) ? ptn2 + "_to_" + ptn1 : ptn1 + "_to_" + ptn2;

				// db 조회
				MFGBomSimilarRatio ratio = _subRepo.GetById(key_ptn);
				if (ratio != null) continue;
				
				// subList
				List<WireSubRecordDX> sub2data = new List<WireSubRecordDX>();

				// memory 조회
				if (_SubListDataMap.ContainsKey(ptn2))
				{
					sub2data = _SubListDataMap[ptn2];
				}
				else // db 조회
				{
					string ptn2Number = ptn2 + "-" + _rev.ManufacturingRevision;
					MFGSubDataPool pool = new MFGSubDataPool();
					try
					{
						// Any exception from the query or from reading SubList is caught below and
						// only skips this pair.
						pool = HarnessAppSettings.BomManagerDB
										.FindQuery<MFGSubDataPool>(
												Query.EQ("ManufacturingPartNumber", ptn2Number))
										.Find(m => m.RevisionId == _rev.Id);

						sub2data = pool.SubList;
					}
					catch
					{
						continue;
					}
				}

				// calc sim ratio
				double similarRatio = 0;
				similarRatio = simRatio(sub1data, sub2data);

				MFGBomSimilarRatio _new_ratio = new MFGBomSimilarRatio();
				_new_ratio.Id = key_ptn;
                _new_ratio.prjCode = _PrjCode;
                _new_ratio.grpCode = _GrpCode;
				// The part and circuit count fields follow the order of the id, so part_no1 is the
				// part that sorts first by CompareTo and cirCnt1 is its record count.
				_new_ratio.part_no1 = (compare > 0) ? ptn2 : ptn1;
                _new_ratio.cirCnt1 = (compare > 0) ? sub2data.Count : sub1data.Count;
				_new_ratio.part_no2 = (compare > 0) ? ptn1 : ptn2;
                _new_ratio.cirCnt2 = (compare > 0) ? sub1data.Count : sub2data.Count;
                _new_ratio.simRatio = similarRatio;

				HarnessAppSettings.BomManagerDB.Update(_new_ratio);

				if (!PostgreSQLProcessor.postgreSQL_simRatio(_new_ratio))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Percentage of matching circuits, rounded to two decimals. total counts every circuit of
		/// the first list plus each circuit of the second whose number the first lacks; match
		/// counts first-list circuits whose first same-numbered partner passes isSame. Example:
		/// list 1 has circuits 1, 2, 3 and list 2 has 2, 3, 4, with 2 equal and 3 different: total
		/// 4, match 1, result 25. A null list gives 0; two empty lists give 0/0, which is NaN for
		/// doubles.
		/// </summary>
		private double simRatio(List<WireSubRecordDX> sublist1, List<WireSubRecordDX> sublist2)
		{
			if(sublist1 == null)
				return 0;
			if(sublist2 == null)
				return 0;

			double total = 0;
			double match = 0;

			foreach(WireSubRecordDX sub1 in sublist1)
			{
				total += 1;

				// Only the first record with the same circuit number is compared.
				WireSubRecordDX tmpSub2 = sublist2.Find(s => s.cir_no == sub1.cir_no);
				if (tmpSub2 == null) continue;

				if (isSame(sub1, tmpSub2))
					match += 1;
			}

			foreach(WireSubRecordDX sub2 in sublist2)
			{
				WireSubRecordDX tmpSub1 = sublist1.Find(s => s.cir_no == sub2.cir_no);
				if (tmpSub1 != null) continue;

				total += 1;
			}

			return Math.Round((match/total)*100, 2);
		}

		/// <summary>
		/// Two circuits are the same only when every listed field is equal; fields not listed, such
		/// as ftml2, fpc1 or tpc1, do not affect the ratio. Terminal and part fields are compared
		/// null-safely; for the other fields Equals is called on sub1's values, so a null there throws.
		/// </summary>
		private bool isSame(WireSubRecordDX sub1, WireSubRecordDX sub2)
		{
			if( 
				sub1.cir_no.Equals(sub2.cir_no) && 
				sub1.w_code.Equals(sub2.w_code) &&
				object.Equals(sub1.ftml, sub2.ftml) && 
				object.Equals(sub1.ttml, sub2.ttml) &&
				object.Equals(sub1.fpc, sub2.fpc) && 
				object.Equals(sub1.tpc, sub2.tpc) &&
				sub1.mdim1.Equals(sub2.mdim1) && 
				sub1.mdim2.Equals(sub2.mdim2) &&
				sub1.fjcd.Equals(sub2.fjcd) && 
				sub1.tjcd.Equals((sub2.tjcd)) &&
				sub1.ftcnt.Equals(sub2.ftcnt) && 
				sub1.ttcnt.Equals(sub2.ttcnt)
			)
				return true;

			return false;
		}

        #region CirBom 데이터 변환

        /// <summary>
        /// Turns each sublist record into circuit BOM rows, one per filled field, all keyed by
        /// project, group, unique id and circuit number. bri is read only when an FPC, FPC1, FPC2,
        /// TPC, TPC1 or TPC2 field is set.
        /// </summary>
        private List<uniqCirBom> ConvertSubToCirBom(
                        List<WireSubRecordDX> wsrdx, 
                        Data.BomReferenceInfo bri,
                        string _prj, string _grp)
        {
            // Fixed MM quantities written for SPOT and for a code found in the tape dictionary.
            string spot = "35.00";
            string tape = "60.00";
            List<uniqCirBom> uniqCirBom = new List<uniqCirBom>();
            foreach (WireSubRecordDX sub in wsrdx)
			{
                string cir_no = sub.cir_no;
                // The wire row is written when the joined sub circuit numbers are not a special
                // wire by isSpecialWire, and always when the circuit number contains #.
                if (!HarnessAppSettings.isSpecialWire(sub.cir_no1 + sub.cir_no2 + sub.cir_no3 + sub.cir_no4 + sub.cir_no5) || cir_no.Contains("#"))
                {
                    // QTY is right-aligned in ten characters with two decimals: a dim of 1234.5
                    // gives three spaces then 1234.50, and 0.5 gives .50 with no leading zero; an
                    // empty w_code becomes ??.
                    uniqCirBom w = new uniqCirBom(_prj, _grp, sub.uniqueId, cir_no)
                    {
                        InternalNumber = string.IsNullOrEmpty(sub.w_code) ? "??" : sub.w_code.ToString(),
                        Category = "W_CODE",
                        QTY = string.Format("{0,10:#.00}", sub.dim).ToString(),
                        Unit = "MM"
                    };

                    uniqCirBom.Add(w);
                }

                // A circuit number containing # gets an extra fixed ETC row of 120.00 MM.
                if (cir_no.Contains("#"))
                {
                    uniqCirBom pin = new uniqCirBom(_prj, _grp, sub.uniqueId, cir_no)
                    {
                        InternalNumber = "A0119-201B0",
                        Category = "ETC",
                        QTY = "120.00",
                        Unit = "MM"
                    };

                    uniqCirBom.Add(pin);
                }

                // Each filled terminal field gives one 1.00 EA row.
                if (!string.IsNullOrEmpty(sub.ftml))
                {
                    uniqCirBom ftml1 = new uniqCirBom(_prj, _grp, sub.uniqueId, cir_no)
                    {
                        InternalNumber = sub.ftml.ToString(),
                        Category = "FTML",
						QTY = "1.00",
                        Unit = "EA"
                    };

                    uniqCirBom.Add(ftml1);
                }
                if (!string.IsNullOrEmpty(sub.ftml2))
                {
                    uniqCirBom ftml2 = new uniqCirBom(_prj, _grp, sub.uniqueId, cir_no)
                    {
                        InternalNumber = sub.ftml2.ToString(),
                        Category = "FTML2",
                        QTY = "1.00",
                        Unit = "EA"
                    };

                    uniqCirBom.Add(ftml2);
                }
                if (!string.IsNullOrEmpty(sub.ftml3))
                {
                    uniqCirBom ftml3 = new uniqCirBom(_prj, _grp, sub.uniqueId, cir_no)
                    {
                        InternalNumber = sub.ftml3.ToString(),
                        Category = "FTML3",
                        QTY = "1.00",
                        Unit = "EA"
                    };

                    uniqCirBom.Add(ftml3);
                }

                if (!string.IsNullOrEmpty(sub.ttml))
                {
                    uniqCirBom ttml1 = new uniqCirBom(_prj, _grp, sub.uniqueId, cir_no)
                    {
                        InternalNumber = sub.ttml.ToString(),
                        Category = "TTML",
						QTY = "1.00",
                        Unit = "EA"
                    };

                    uniqCirBom.Add(ttml1);
                }
                if (!string.IsNullOrEmpty(sub.ttml2))
                {
                    uniqCirBom ttml2 = new uniqCirBom(_prj, _grp, sub.uniqueId, cir_no)
                    {
                        InternalNumber = sub.ttml2.ToString(),
                        Category = "TTML2",
                        QTY = "1.00",
                        Unit = "EA"
                    };

                    uniqCirBom.Add(ttml2);
                }
                if (!string.IsNullOrEmpty(sub.ttml3))
                {
                    uniqCirBom ttml3 = new uniqCirBom(_prj, _grp, sub.uniqueId, cir_no)
                    {
                        InternalNumber = sub.ttml3.ToString(),
                        Category = "TTML3",
                        QTY = "1.00",
                        Unit = "EA"
                    };

                    uniqCirBom.Add(ttml3);
                }

                // SPOT is replaced by the spot tape's internal number with 35.00 MM, a code in the
                // tape dictionary keeps its number with 60.00 MM, and anything else is 1.00 EA;
                // FPC1, FPC2, TPC, TPC1 and TPC2 follow the same rule.
                if (!string.IsNullOrEmpty(sub.fpc))
                {
                    string unit = "EA", qty = "1.00";
                    string _fpc = sub.fpc;
                    if (sub.fpc == "SPOT" || bri.TapeDic.ContainsKey(sub.fpc))
                    {
                        _fpc = sub.fpc == "SPOT" ? bri.SpotTape.InternalNumber : sub.fpc;
                        unit = "MM"; qty = sub.fpc == "SPOT" ? spot : tape;
                    }

                    uniqCirBom fpc1 = new uniqCirBom(_prj, _grp, sub.uniqueId, cir_no)
                    {
                        InternalNumber = _fpc,
                        Category = "FPC",
                        QTY = qty,
                        Unit = unit
                    };

                    uniqCirBom.Add(fpc1);
                }
                if (!string.IsNullOrEmpty(sub.fpc1))
                {
                    string unit = "EA", qty = "1.00";
                    string _fpc1 = sub.fpc1;
                    if (sub.fpc1 == "SPOT" || bri.TapeDic.ContainsKey(sub.fpc1))
                    {
                        _fpc1 = sub.fpc1 == "SPOT" ? bri.SpotTape.InternalNumber : sub.fpc1;
                        unit = "MM";
                        qty = sub.fpc1 == "SPOT" ? spot : tape;
                    }

                    uniqCirBom fpc2 = new uniqCirBom(_prj, _grp, sub.uniqueId, cir_no)
                    {
                        InternalNumber = _fpc1,
                        Category = "FPC1",
                        QTY = qty,
                        Unit = unit
                    };

                    uniqCirBom.Add(fpc2);
                }
                if (!string.IsNullOrEmpty(sub.fpc2))
                {
                    string unit = "EA", qty = "1.00";
                    string _fpc2 = sub.fpc2;
                    if (sub.fpc2 == "SPOT" || bri.TapeDic.ContainsKey(sub.fpc2))
                    {
                        _fpc2 = sub.fpc2 == "SPOT" ? bri.SpotTape.InternalNumber : sub.fpc2;
                        unit = "MM";
                        qty = sub.fpc2 == "SPOT" ? spot : tape;
                    }

                    uniqCirBom fpc3 = new uniqCirBom(_prj, _grp, sub.uniqueId, cir_no)
                    {
                        InternalNumber = _fpc2,
                        Category = "FPC2",
                        QTY = qty,
                        Unit = unit
                    };

                    uniqCirBom.Add(fpc3);
                }
                // FPC3 to FPC5, like TPC3 to TPC5, skip the tape check and are always 1.00 EA.
                if (!string.IsNullOrEmpty(sub.fpc3))
                {
                    uniqCirBom fpc4 = new uniqCirBom(_prj, _grp, sub.uniqueId, cir_no)
                    {
                        InternalNumber = sub.fpc3.ToString(),
                        Category = "FPC3",
                        QTY = "1.00",
                        Unit = "EA"
                    };

                    uniqCirBom.Add(fpc4);
                }
                if (!string.IsNullOrEmpty(sub.fpc4))
                {
                    uniqCirBom fpc5 = new uniqCirBom(_prj, _grp, sub.uniqueId, cir_no)
                    {
                        InternalNumber = sub.fpc4.ToString(),
                        Category = "FPC4",
                        QTY = "1.00",
                        Unit = "EA"
                    };

                    uniqCirBom.Add(fpc5);
                }
                if (!string.IsNullOrEmpty(sub.fpc5))
                {
                    uniqCirBom fpc6 = new uniqCirBom(_prj, _grp, sub.uniqueId, cir_no)
                    {
                        InternalNumber = sub.fpc5.ToString(),
                        Category = "FPC5",
                        QTY = "1.00",
                        Unit = "EA"
                    };

                    uniqCirBom.Add(fpc6);
                }

                if (!string.IsNullOrEmpty(sub.tpc))
                {
                    string unit = "EA", qty = "1.00";
                    string _tpc = sub.tpc;
                    if (sub.tpc == "SPOT" || bri.TapeDic.ContainsKey(sub.tpc))
                    {
                        _tpc = sub.tpc == "SPOT" ? bri.SpotTape.InternalNumber : sub.tpc;
                        unit = "MM";
                        qty = sub.tpc == "SPOT" ? spot : tape;
                    }

                    uniqCirBom tpc1 = new uniqCirBom(_prj, _grp, sub.uniqueId, cir_no)
                    {
                        InternalNumber = _tpc,
                        Category = "TPC",
                        QTY = qty,
                        Unit = unit
                    };

                    uniqCirBom.Add(tpc1);
                }
                if (!string.IsNullOrEmpty(sub.tpc1))
                {
                    string unit = "EA", qty = "1.00";
                    string _tpc1 = sub.tpc1;
                    if (sub.tpc1 == "SPOT" || bri.TapeDic.ContainsKey(sub.tpc1))
                    {
                        _tpc1 = sub.tpc1 == "SPOT" ? bri.SpotTape.InternalNumber : sub.tpc1;
                        unit = "MM";
                        qty = sub.tpc1 == "SPOT" ? spot : tape;
                    }

                    uniqCirBom tpc2 = new uniqCirBom(_prj, _grp, sub.uniqueId, cir_no)
                    {
                        InternalNumber = _tpc1,
                        Category = "TPC1",
                        QTY = qty,
                        Unit = unit
                    };

                    uniqCirBom.Add(tpc2);
                }
                if (!string.IsNullOrEmpty(sub.tpc2))
                {
                    string unit = "EA", qty = "1.00";
                    string _tpc2 = sub.tpc2;
                    if (sub.tpc2 == "SPOT" || bri.TapeDic.ContainsKey(sub.tpc2))
                    {
                        _tpc2 = sub.tpc2 == "SPOT" ? bri.SpotTape.InternalNumber : sub.tpc2;
                        unit = "MM";
                        qty = sub.tpc2 == "SPOT" ? spot : tape;
                    }

                    uniqCirBom tpc3 = new uniqCirBom(_prj, _grp, sub.uniqueId, cir_no)
                    {
                        InternalNumber = _tpc2,
                        Category = "TPC2",
                        QTY = qty,
                        Unit = unit
                    };

                    uniqCirBom.Add(tpc3);
                }
                if (!string.IsNullOrEmpty(sub.tpc3))
                {
                    uniqCirBom tpc4 = new uniqCirBom(_prj, _grp, sub.uniqueId, cir_no)
                    {
                        InternalNumber = sub.tpc3.ToString(),
                        Category = "TPC3",
                        QTY = "1.00",
                        Unit = "EA"
                    };

                    uniqCirBom.Add(tpc4);
                }
                if (!string.IsNullOrEmpty(sub.tpc4))
                {
                    uniqCirBom tpc5 = new uniqCirBom(_prj, _grp, sub.uniqueId, cir_no)
                    {
                        InternalNumber = sub.tpc4.ToString(),
                        Category = "TPC4",
                        QTY = "1.00",
                        Unit = "EA"
                    };

                    uniqCirBom.Add(tpc5);
                }
                if (!string.IsNullOrEmpty(sub.tpc5))
                {
                    uniqCirBom tpc6 = new uniqCirBom(_prj, _grp, sub.uniqueId, cir_no)
                    {
                        InternalNumber = sub.tpc5.ToString(),
                        Category = "TPC5",
                        QTY = "1.00",
                        Unit = "EA"
                    };

                    uniqCirBom.Add(tpc6);
                }
            }

            // Rows come out grouped by record, in the field order above.
            return uniqCirBom;
        }
        #endregion
	}
}
