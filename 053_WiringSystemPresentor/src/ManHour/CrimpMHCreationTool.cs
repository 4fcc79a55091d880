/*
 * Tallies, wire by wire, the crimping and related operations a harness part number needs, into
 * UPH_Info counters. All work runs inside the constructors. Libraries load first, then sublists
 * are gathered per part, either from the database or from a supplied dictionary. Candidate groups
 * for seal, double crimp, M/STRIP and special-cut work are then offered in dialogs in that order,
 * and each dialog can stop the run on Cancel. The chosen groups steer getCrimpType, which
 * CRIMP_MH_Analist calls per wire after rebuilding its per-part joint, shield, twist, ferrite and
 * USM maps. Each analysed part adds one ResultMhCrimp to ResultMH, and unclassified process codes
 * collect in ErrMap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Bom;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Gui;

using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

namespace WiringSystem.Presentor.ManHour
{
    /// <summary>
    /// Keeps per-part working maps in fields that CRIMP_MH_Analist and getLampConnList overwrite
    /// for every part. Helpers such as getCrimpType therefore read the maps of the part most
    /// recently prepared, not of any other part.
    /// </summary>
    public class CrimpMHCreationTool
    {
        /// <summary>
        /// Filled only by the final analysis loop of create, one entry per part whose sublist was
        /// found. It stays empty when no sublist loads or when the user cancels any selection
        /// dialog, because those paths return before that loop.
        /// </summary>
        public IList<ResultMhCrimp> ResultMH;

        //talrimex cad사용 여부
        public bool byTalrimexCAD = false;

        /// <summary>
        /// Source of the part list, plant name, lot count, office day and hour and the four
        /// per-process production settings. Only the database constructor sets it, so on the
        /// dictionary path it stays null and create with arguments reads nothing from it.
        /// </summary>
        private ManHourDataPool mMHDP;

        /// <summary>
        /// Runs the whole analysis on construction. getLibrary has to come before create because
        /// the candidate builders test process codes against LibCavitySeal and read material types
        /// from LibAllMaterial. The production settings are copied first because create hands them
        /// to the selection dialogs, and analyShieldWire compares against _sldSealCrimp.
        /// </summary>
        public CrimpMHCreationTool(ManHourDataPool m_MHData)
        {
            this.byTalrimexCAD = false;
            this.mMHDP = m_MHData;
            this.ResultMH = new List<ResultMhCrimp>();
            this.ErrMap = new Dictionary<string, string>();

            getLibrary();

            // The four settings come from PartListCrimp here and from crimpSpec on the other path.
            // _sldSealCrimp is the plan threshold in analyShieldWire; the other three only reach
            // the selection dialogs.
            _sldSealCrimp = mMHDP.PartListCrimp.inputSealAuto;
            _crimpSeal = mMHDP.PartListCrimp.crimpSeal;
            _crimpDouble = mMHDP.PartListCrimp.crimpDouble;
            _crimpMStrip = mMHDP.PartListCrimp.crimpMStrip;
            // _autoH is the cross-section cut-off. getCrimpType turns automatic cutting off for
            // wires at or above it unless they are in saC_Dic. getSemiAutoCut offers only wires
            // from it up to 8 as cutter candidates, and the non-automatic branch of
            // CRIMP_MH_Analist bins special cuts only from it upward.
            _autoH = 5.0;

            // create shows modal dialogs, so the constructor does not return until the user has
            // confirmed or cancelled each of them.
            create();
        }

        //talrimex cad
        public CrimpMHCreationTool(Dictionary<string, List<WireSubRecordDX>> sSubList, List<ManHourPartList> sPartList, Dictionary<string, double> cSpec, string plant)
        {
            this.byTalrimexCAD = true;
            // sSubList is keyed by bare part number, which create matches against PartNumber in
            // sPartList to find each part's Plan_D.
            this.ptnSubListMap = sSubList;
            this.selPartList = sPartList;
            this.crimpSpec = cSpec;
            this.ResultMH = new List<ResultMhCrimp>();
            this.ErrMap = new Dictionary<string, string>();

            getLibrary();

            // Each spec value is a double rounded to int by Convert.ToInt32, which rounds halves
            // to even (2.5 becomes 2, 3.5 becomes 4). A missing key throws KeyNotFoundException
            // before any analysis runs.
            _sldSealCrimp = Convert.ToInt32(crimpSpec["sldSealCrimp"]);
            _crimpSeal = Convert.ToInt32(crimpSpec["crimpSeal"]);
            _crimpDouble = Convert.ToInt32(crimpSpec["crimpDouble"]);
            _crimpMStrip = Convert.ToInt32(crimpSpec["crimpMStrip"]);
            // _plantName stands in for the plant that the other path reads from PartListCrimp.
            // LotCnt is not assigned on this path, so its results carry the default 0.
            _plantName = plant;
            _autoH = 5.0;

            create(this.ptnSubListMap, this.selPartList);
        }
        
        /// <summary>
        /// Database path: loads each part's sublist, builds and offers the four candidate groups,
        /// then analyses every part that loaded. Stage order matters. The double-crimp candidates
        /// exclude wires already in the chosen seal groups, and the M/STRIP candidates exclude
        /// chosen double pairs and read the seal choices.
        /// </summary>
        private void create()
        {
            // Closes any wait form left open by getLibrary or an earlier stage so that only one is
            // shown at a time. The same close-then-show pattern opens every stage.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);

            SplashScreenManager.Default.SetWaitFormCaption("가공 조건 분석");

            int count = 0;
            // Used only for the progress text. It counts every listed part, including those later
            // skipped for a missing sublist.
            int maxCount = mMHDP.PartListCrimp.partList.Count;
            // Holds only parts whose sublist loaded. Every later stage skips a listed part that
            // has no match here, so a missing sublist drops that part from the candidates and the
            // results.
            List<MFGSubDataPool> ptnSubList = new List<MFGSubDataPool>();           
            // Keys join part number and revision with a hyphen, so part P1 revision 02 becomes
            // "P1-02".
            this.ptnSubListMap = new Dictionary<string, List<WireSubRecordDX>>();
            // The seal, cut and shield hit-count dictionaries accumulate over all parts in the
            // loop below. The same seal combination, cut circuit or terminal appearing in several
            // parts therefore ends up in one entry.
            this.saS_Dic = new Dictionary<string, semiAutoSealMap>();
            this.saC_Dic = new Dictionary<string, semiAutoCutMap>();
            this.sldTmlHitCntMap = new Dictionary<string, int>();
            MFGSubDataPool ptnSubData = new MFGSubDataPool();

            #region GET SUBLIST / SEMIAUTOSEAL

            foreach (ManHourPartList ptn in mMHDP.PartListCrimp.partList)
            {
                count++;
                SplashScreenManager.Default.SetWaitFormDescription("SubList Loading...(" + count + "/" + maxCount + ")");
                try
                {
                    // Fetches documents whose ManufacturingPartNumber equals the hyphenated part
                    // and revision, then keeps the one whose RevisionId equals the listed RevId.
                    // Any exception from the query is treated the same as a missing sublist.
                    ptnSubData = HarnessAppSettings.BomManagerDB
                        .FindQuery<MFGSubDataPool>(MongoDB.Driver.Builders.Query.EQ("ManufacturingPartNumber", ptn.PartNumber + "-" + ptn.RevNo))
                        .Find(m => m.RevisionId == ptn.RevId);
                }
                catch
                {
                    // The message names the part and revision, and continue moves on to the next
                    // part, so one missing sublist does not stop the others.
                    XtraMessageBox.Show("SUBLIST가 생성되지 않은 품번입니다. \n" + ptn.PartNumber + "-" + ptn.RevNo);
                    continue;
                }

                // A query with no matching revision, or a document without a SubList, is reported
                // and skipped just like a failed query.
                if (ptnSubData == null || ptnSubData.SubList == null)
                {
                    XtraMessageBox.Show("SUBLIST가 생성되지 않은 품번입니다. \n" + ptn.PartNumber + "-" + ptn.RevNo);
                    continue;
                }

                ptnSubList.Add(ptnSubData);
                // Dictionary.Add throws if the part list holds the same part and revision twice,
                // which ends the constructor with an exception.
                ptnSubListMap.Add(ptn.PartNumber + "-" + ptn.RevNo, ptnSubData.SubList);
                // All three helpers weight their tallies by this part's Plan_D, so the candidate
                // groups show the combined planned quantity across parts.
                getSemiAutoSeal(saS_Dic, ptnSubData, ptn.Plan_D);
                getSemiAutoCut(saC_Dic, ptnSubData, ptn.Plan_D);
                getSldTmlHitCntMap(sldTmlHitCntMap, ptnSubData, ptn.Plan_D);
            }

            SplashScreenManager.CloseForm();

            #endregion
            // With no sublist at all, the method returns before any dialog. ResultMH stays empty,
            // and saS_List, saD_List and saM_List are not created.
            if (ptnSubList.Count == 0) return;

            #region GET SEMIAUTOSEAL FORM

            this.saS_List = new List<semiAutoSealMap>();
            // Stays empty unless the user confirms the dialog. getAutoMstrip receives it later to
            // learn which seal sides were selected.
            Dictionary<string, semiAutoSealMap> selectedSealMap = new Dictionary<string, semiAutoSealMap>();
            if (saS_Dic.Count() > 0)
            {
                // The seal dialog receives every seal candidate plus the seal production setting.
                // Its selectedSealMap is read only after OK.
                ManHourAutoCrimpSelectForm ssF = new ManHourAutoCrimpSelectForm(this.saS_Dic, _crimpSeal);
                ssF.ShowDialog();
                // On OK the selected groups become saS_List. A result that is neither OK nor
                // Cancel leaves the selection empty, and the run continues.
                if (ssF.DialogResult.Equals(DialogResult.OK))
                {
                    selectedSealMap = ssF.selectedSealMap;
                    foreach (KeyValuePair<string, semiAutoSealMap> i in ssF.selectedSealMap)
                    {
                        this.saS_List.Add(i.Value);
                    }
                }
                // Cancel aborts the whole analysis after a message. ResultMH stays empty and no
                // later dialog is shown.
                if (ssF.DialogResult.Equals(DialogResult.Cancel))
                {
                    XtraMessageBox.Show("가공원수 분석을 중단합니다.");
                    return;
                }
            }


            #endregion

            #region GET AUTODOUBLE

            // Double-crimp candidates are built only now, after the seal choice, because
            // getAutoDouble excludes pair numbers of wires that sit in a chosen seal group.
            this.saD_Dic = new Dictionary<string, autoDouble>();

            foreach (ManHourPartList ptn in mMHDP.PartListCrimp.partList)
            {
                // Looks up the loaded document by its PartNumber and RevisionId. A listed part
                // with no such document contributes no candidates.
                if (!ptnSubList.Any(ps => ps.PartNumber.Equals(ptn.PartNumber) && ps.RevisionId.Equals(ptn.RevId)))
                {
                    continue;
                }

                MFGSubDataPool ptnSub = ptnSubList.First(ps => ps.PartNumber.Equals(ptn.PartNumber) && ps.RevisionId.Equals(ptn.RevId));
                // Adds this part's eligible double-crimp pairs to saD_Dic, merging identical
                // terminal combinations across parts and summing their plan.
                getAutoDouble(this.saD_Dic, ptnSub, ptn.Plan_D);
            }

            this.saD_List = new List<autoDouble>();
            Dictionary<string, autoDouble> selectedDblMap = new Dictionary<string, autoDouble>();
            if (saD_Dic.Count() > 0)
            {
                // Same pattern as the seal dialog, with the double-crimp production setting. Only
                // OK copies selectedDblMap into saD_List.
                ManHourAutoCrimpSelectForm ssD = new ManHourAutoCrimpSelectForm(this.saD_Dic, _crimpDouble);
                ssD.ShowDialog();
                if (ssD.DialogResult.Equals(DialogResult.OK))
                {
                    // selectedDblMap is kept for getAutoMstrip, which uses it to leave wires of
                    // chosen double pairs out of the M/STRIP candidates.
                    selectedDblMap = ssD.selectedDblMap;    
                                    
                    foreach (KeyValuePair<string, autoDouble> i in selectedDblMap)
                    {
                        this.saD_List.Add(i.Value);
                    }
                }
                if (ssD.DialogResult.Equals(DialogResult.Cancel))
                {
                    XtraMessageBox.Show("가공원수 분석을 중단합니다.");
                    return;
                }
            }

            #endregion

            #region GET AUTOMSTRIP

            // M/STRIP candidates depend on both earlier choices, so this stage must follow the
            // seal and double dialogs.
            this.saM_Dic = new Dictionary<string, autoMstrip>();

            foreach (ManHourPartList ptn in mMHDP.PartListCrimp.partList)
            {
                if (!ptnSubList.Any(ps => ps.PartNumber.Equals(ptn.PartNumber) && ps.RevisionId.Equals(ptn.RevId)))
                {
                    continue;
                }
                MFGSubDataPool ptnSub = ptnSubList.First(ps => ps.PartNumber.Equals(ptn.PartNumber) && ps.RevisionId.Equals(ptn.RevId));
                // Receives the confirmed double and seal selections, not the full candidate sets.
                // Without confirmation both are empty, and no wire is excluded for those reasons.
                getAutoMstrip(this.saM_Dic, selectedDblMap, selectedSealMap, ptnSub, ptn.Plan_D);
            }

            this.saM_List = new List<autoMstrip>();
            if (this.saM_Dic.Count() > 0)
            {
                // Only OK fills saM_List, which getCrimpType later reads to mark isMStripAuto for
                // the listed circuits.
                ManHourAutoCrimpSelectForm ssD = new ManHourAutoCrimpSelectForm(this.saM_Dic, _crimpMStrip);
                ssD.ShowDialog();
                if (ssD.DialogResult.Equals(DialogResult.OK))
                {
                    foreach (KeyValuePair<string, autoMstrip> i in ssD.selectedMstripMap)
                    {
                        this.saM_List.Add(i.Value);
                    }
                }
                if (ssD.DialogResult.Equals(DialogResult.Cancel))
                {
                    XtraMessageBox.Show("가공원수 분석을 중단합니다.");
                    return;
                }
            }

            #endregion

            #region GET SEMIAUTOCUT
            
            // Cut candidates were collected in the first loop. The cut dialog takes no production
            // setting.
            if (saC_Dic.Count() > 0)
            {
                ManHourAutoCrimpSelectForm scF = new ManHourAutoCrimpSelectForm(this.saC_Dic);
                scF.ShowDialog();
                if (scF.DialogResult.Equals(DialogResult.OK))
                {
                    // On OK, saC_Dic is replaced by just the selected circuits, so afterwards only
                    // those count as special-cutter circuits. On a result other than OK or Cancel,
                    // the full candidate set stays in place and every candidate is treated as
                    // selected.
                    saC_Dic = new Dictionary<string, semiAutoCutMap>();
                    foreach (KeyValuePair<string, semiAutoCutMap> i in scF.selectedCutMap)
                    {
                        this.saC_Dic.Add(i.Key, i.Value);
                    }
                }
                if (scF.DialogResult.Equals(DialogResult.Cancel))
                {
                    XtraMessageBox.Show("가공원수 분석을 중단합니다.");
                    return;
                }
            }
            

            #endregion

            #region ANALYSIS CRIMP

            // A new wait form covers the analysis stage once the dialogs have closed.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("가공 원수산출");

            IList<STUserLevel> wcLevelList = HarnessAppSettings.ManHourManagerDB
                .Items<STUserLevel>();
            // The lot count is copied into a field so every ResultMhCrimp of this run carries the
            // same value.
            LotCnt = mMHDP.PartListCrimp.LotCount;

            count = 0;            
            foreach (ManHourPartList ptn in mMHDP.PartListCrimp.partList)
            {                
                // The counter is shown before it is incremented, so the first part reads 0 of
                // maxCount. Skipped parts do not advance it.
                SplashScreenManager.Default.SetWaitFormDescription("가공 원수 산출..." + "(" + count + "/" + maxCount + ")");
                if (!ptnSubList.Any(ps => ps.PartNumber.Equals(ptn.PartNumber) && ps.RevisionId.Equals(ptn.RevId)))
                {
                    continue;
                }
                MFGSubDataPool ptnSub = ptnSubList.First(ps => ps.PartNumber.Equals(ptn.PartNumber) && ps.RevisionId.Equals(ptn.RevId));

                // LampConnList must be rebuilt for each part before CRIMP_MH_Analist, because
                // getCrimpType checks every wire end against it.
                LampConnList = getLampConnList(ptnSub.SubList);

                // Returns one UPH_Info per circuit number of this part.
                Dictionary<string, UPH_Info> anaResult = CRIMP_MH_Analist(ptnSub, ptn.Plan_D);
                // Copies the header fields from the listed part and from the pool, attaching the
                // per-circuit tallies as ResultMH.
                ResultMhCrimp resultMH = new ResultMhCrimp
                {
                    PlantName = mMHDP.PartListCrimp.PlantName,
                    Project = ptn.Project,
                    Item = ptn.Item,
                    PartNumber = ptn.PartNumber,
                    RevNumber = ptn.RevNo,
                    LotCnt = LotCnt,
                    Plan_Y = ptn.Plan_Y,
                    Plan_M = ptn.Plan_M,
                    Plan_D = ptn.Plan_D,
                    OfficeDay = mMHDP.PartListCrimp.OfficeDay,
                    OfficeHour = mMHDP.PartListCrimp.OfficeHour,
                    ResultMH = anaResult
                };

                // Results are appended in part-list order, without entries for parts that had no
                // sublist.
                ResultMH.Add(resultMH);

                count++;
            }

            SplashScreenManager.CloseForm();

            #endregion
        }

        /// <summary>
        /// Dictionary path. Sublists arrive keyed by bare part number, so each stage wraps them in
        /// a fresh MFGSubDataPool with only PartNumber and SubList set. Plan_D is found through the
        /// first entry of selectPartList whose PartNumber equals the key. Stage order and dialogs
        /// match the database path.
        /// </summary>
        private void create(Dictionary<string, List<WireSubRecordDX>> subListDic, List<ManHourPartList> selectPartList)
        {
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);

            SplashScreenManager.Default.SetWaitFormCaption("가공 조건 분석");    
        
            int count = 0;
            int maxCount = selectPartList.Count;
            List<MFGSubDataPool> ptnSubList = new List<MFGSubDataPool>();
            this.saS_Dic = new Dictionary<string, semiAutoSealMap>();
            this.saC_Dic = new Dictionary<string, semiAutoCutMap>();
            // ptnSubListMap is not reset here because the constructor already stored the caller's
            // dictionary in it.
            this.sldTmlHitCntMap = new Dictionary<string, int>();

            #region GET SUBLIST / SEMIAUTOSEAL

            foreach (KeyValuePair<string, List<WireSubRecordDX>> ptn in subListDic)
            {
                // Shows the count before incrementing, so progress reads 0 of maxCount for the
                // first part.
                SplashScreenManager.Default.SetWaitFormDescription("SubList Loading...(" + count + "/" + maxCount + ")");
                MFGSubDataPool ptnSubData = new MFGSubDataPool();
                ptnSubData.PartNumber = ptn.Key;
                ptnSubData.SubList = ptn.Value;

                ptnSubList.Add(ptnSubData);                
                // First throws InvalidOperationException when no selected part has this key as its
                // PartNumber, which aborts the constructor. With several matches, the first one's
                // Plan_D is used.
                int plan_d = selectPartList.First(sp => sp.PartNumber.Equals(ptn.Key)).Plan_D;
                // Uses the same accumulating helpers as the database path, so candidates merge
                // across parts here as well.
                getSemiAutoSeal(this.saS_Dic, ptnSubData, plan_d);
                getSemiAutoCut(this.saC_Dic, ptnSubData, plan_d);
                getSldTmlHitCntMap(sldTmlHitCntMap, ptnSubData, plan_d);

                count++;
            }

            SplashScreenManager.CloseForm();

            #endregion

            #region GET SEMIAUTOSEAL FORM

            this.saS_List = new List<semiAutoSealMap>();
            Dictionary<string, semiAutoSealMap> selectedSealMap = new Dictionary<string, semiAutoSealMap>();
            // Seal dialog with the same effect as on the database path: OK fills saS_List, and
            // Cancel ends the run.
            if (saS_Dic.Count() > 0)
            {
                ManHourAutoCrimpSelectForm ssF = new ManHourAutoCrimpSelectForm(this.saS_Dic, _crimpSeal);
                ssF.ShowDialog();
                if (ssF.DialogResult.Equals(DialogResult.OK))
                {
                    selectedSealMap = ssF.selectedSealMap;
                    foreach (KeyValuePair<string, semiAutoSealMap> i in ssF.selectedSealMap)
                    {
                        this.saS_List.Add(i.Value);
                    }
                }
                if (ssF.DialogResult.Equals(DialogResult.Cancel))
                {
                    XtraMessageBox.Show("가공원수 분석을 중단합니다.");
                    return;
                }
            }


            #endregion

            #region GET AUTODOUBLE

            // Rebuilds each wrapper from subListDic. The wrappers hold the same PartNumber key, so
            // per-part lookups in the candidate lists still match.
            this.saD_Dic = new Dictionary<string, autoDouble>();

            foreach (KeyValuePair<string, List<WireSubRecordDX>> ptn in subListDic)
            {
                MFGSubDataPool ptnSubData = new MFGSubDataPool();
                ptnSubData.PartNumber = ptn.Key;
                ptnSubData.SubList = ptn.Value;

                int plan_d = selectPartList.First(sp => sp.PartNumber.Equals(ptn.Key)).Plan_D;
                getAutoDouble(this.saD_Dic, ptnSubData, plan_d);
            }

            this.saD_List = new List<autoDouble>();
            Dictionary<string, autoDouble> selectedDblMap = new Dictionary<string, autoDouble>();
            if (saD_Dic.Count() > 0)
            {
                ManHourAutoCrimpSelectForm ssD = new ManHourAutoCrimpSelectForm(this.saD_Dic, _crimpDouble);
                ssD.ShowDialog();
                if (ssD.DialogResult.Equals(DialogResult.OK))
                {
                    selectedDblMap = ssD.selectedDblMap;    
                    
                    foreach (KeyValuePair<string, autoDouble> i in selectedDblMap)
                    {
                        this.saD_List.Add(i.Value);
                    }
                }
                if (ssD.DialogResult.Equals(DialogResult.Cancel))
                {
                    XtraMessageBox.Show("가공원수 분석을 중단합니다.");
                    return;
                }
            }

            #endregion

            #region GET AUTOMSTRIP

            // Built after the seal and double choices, for the same reason as on the database
            // path.
            this.saM_Dic = new Dictionary<string, autoMstrip>();

            foreach (KeyValuePair<string, List<WireSubRecordDX>> ptn in subListDic)
            {
                MFGSubDataPool ptnSubData = new MFGSubDataPool();
                ptnSubData.PartNumber = ptn.Key;
                ptnSubData.SubList = ptn.Value;

                int plan_d = selectPartList.First(sp => sp.PartNumber.Equals(ptn.Key)).Plan_D;
                getAutoMstrip(this.saM_Dic, selectedDblMap, selectedSealMap, ptnSubData, plan_d);
            }

            this.saM_List = new List<autoMstrip>();
            if (this.saM_Dic.Count() > 0)
            {
                ManHourAutoCrimpSelectForm ssD = new ManHourAutoCrimpSelectForm(this.saM_Dic, _crimpMStrip);
                ssD.ShowDialog();
                
                if (ssD.DialogResult.Equals(DialogResult.OK))
                {
                    foreach (KeyValuePair<string, autoMstrip> i in ssD.selectedMstripMap)
                    {
                        this.saM_List.Add(i.Value);
                    }
                }
                if (ssD.DialogResult.Equals(DialogResult.Cancel))
                {
                    XtraMessageBox.Show("가공원수 분석을 중단합니다.");
                    return;
                }
            }

            #endregion

            #region GET SEMIAUTOCUT
            
            if (saC_Dic.Count() > 0)
            {
                ManHourAutoCrimpSelectForm scF = new ManHourAutoCrimpSelectForm(this.saC_Dic);
                scF.ShowDialog();
                if (scF.DialogResult.Equals(DialogResult.OK))
                {
                    // On OK, only the selected circuits remain in saC_Dic.
                    saC_Dic = new Dictionary<string, semiAutoCutMap>();
                    foreach (KeyValuePair<string, semiAutoCutMap> i in scF.selectedCutMap)
                    {
                        this.saC_Dic.Add(i.Key, i.Value);
                    }
                }
                if (scF.DialogResult.Equals(DialogResult.Cancel))
                {
                    XtraMessageBox.Show("가공원수 분석을 중단합니다.");
                    return;
                }
            }
            

            #endregion

            #region ANALYSIS CRIMP
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("가공 원수산출");

            IList<STUserLevel> wcLevelList = HarnessAppSettings.ManHourManagerDB
                .Items<STUserLevel>();
            count = 0;
            foreach (KeyValuePair<string, List<WireSubRecordDX>> ptn in subListDic)
            {
                // Progress text shows the count before incrementing.
                SplashScreenManager.Default.SetWaitFormDescription("가공 원수 산출..." + "(" + count + "/" + maxCount + ")");

                MFGSubDataPool ptnSubData = new MFGSubDataPool();
                ptnSubData.PartNumber = ptn.Key;
                ptnSubData.SubList = ptn.Value;
                if (ptnSubData == null)
                {
                    continue;
                }

                // Rebuilt per part before the analysis, since getCrimpType reads it for every wire
                // end.
                LampConnList = getLampConnList(ptnSubData.SubList);
                //Based on SubList
                ManHourPartList ptnInfo = selectPartList.First(sp => sp.PartNumber.Equals(ptn.Key));
                // Plan_Y, Plan_M and Plan_D come from the first selected part with this key, found
                // the same way as in the candidate stages.
                Dictionary<string, UPH_Info> anaResult = CRIMP_MH_Analist(ptnSubData, ptnInfo.Plan_D);
                // OfficeDay and OfficeHour are read from crimpSpec, so both keys must be present.
                // Project, Item and RevNumber are left unset on this path.
                ResultMhCrimp resultMH = new ResultMhCrimp
                {                                        
                    PlantName = _plantName,        
                    PartNumber = ptn.Key,              
                    LotCnt = LotCnt,
                    Plan_Y = ptnInfo.Plan_Y,
                    Plan_M = ptnInfo.Plan_M,
                    Plan_D = ptnInfo.Plan_D,    
                    OfficeDay = crimpSpec["OfficeDay"],
                    OfficeHour = crimpSpec["OfficeHour"],                  
                    ResultMH = anaResult
                };

                ResultMH.Add(resultMH);
                count++;
            }

            SplashScreenManager.CloseForm();

            #endregion
        }

        /// <summary>
        /// Loads the part libraries once per tool. Every later lookup of material types, cavity
        /// seals, wire spot codes or earth housings scans these in-memory lists instead of querying
        /// again.
        /// </summary>
        private void getLibrary()
        {
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);

            SplashScreenManager.Default.SetWaitFormCaption("가공 조건 분석");
            SplashScreenManager.Default.SetWaitFormDescription("Library 읽는 중...");
            // LibAllMaterial backs getMattypeByInternalNumber, which takes the first part with a
            // matching InternalNumber.
            LibAllMaterial = SearchInternalNumberHelper.GetBasePartByAllLibrary();
            LibWire = HarnessAppSettings.PartDB.Parts<GeneralWire>();
            LibCavitySeal = HarnessAppSettings.PartDB.Parts<CavitySeal>();
            IList<ConnectorHousing> lcHousingList = HarnessAppSettings.PartDB.Parts<ConnectorHousing>();
            this.LibEarthList = new List<ConnectorHousing>();
            // Earth housings are those whose SubType equals "Earth" exactly. getCrimpType treats a
            // wire end as earth when its connector id matches one of their InternalNumbers.
            foreach (ConnectorHousing i in lcHousingList.Where(lc => lc.SubType.Equals("Earth")))
            {
                LibEarthList.Add(i);
            }

            SplashScreenManager.CloseForm();
        }
        
        #region CRIMP ANALYSIS
        /// <summary>
        /// Computes the tallies for one part. The maps are built in a fixed order because each
        /// feeds the next. getJointTypeMap also fills jointCrimpMap, getShieldMap also fills
        /// shieldCoreList, twist groups exclude shield groups, ferrite spreading follows twist
        /// groups, and USM duplex detection reads the joint types. getShieldTubeMap must run before
        /// getCrimpType, which reads its tube lists for circuits containing '#'.
        /// </summary>
        private Dictionary<string, UPH_Info> CRIMP_MH_Analist(MFGSubDataPool ptnSubData, int plan_d)
        {
            Dictionary<string, UPH_Info> anaResult = new Dictionary<string, UPH_Info>();
            this.wireJointMap = getJointTypeMap(ptnSubData.SubList);
            this.shieldMap = getShieldMap(ptnSubData.SubList);
            getShieldTubeMap(ptnSubData.SubList);
            this.twistMap = getTwistMap(ptnSubData.SubList, shieldMap);
            this.ferriteMap = getFerriteMap(ptnSubData.SubList, twistMap);
            this.usmMap = getUsmMap(wireJointMap, ptnSubData.SubList);

            // Maps each circuit of this part to the chosen seal sides of its group, so
            // getCrimpType can tell which sealed ends stay automatic.
            Dictionary<string, semiAutoSealMap> semiAutoSealMap = getSemiAutoSealPtn(ptnSubData.PartNumber);
            // Holds the twist groups already counted in this part. analyTwist adds a group's twist
            // ending once, on the first wire of that group it meets.
            List<string> containsTwist = new List<string>();
            // A part number containing "917" sends every plain single-terminal end to
            // SemiAutoSmallWire in GetSemiAutoCrimp, whatever the wire size.
            bool isABAG = ptnSubData.PartNumber.Contains("917");

            // Each sublist record yields one UPH_Info keyed by its circuit number. A circuit
            // number repeated within the part makes anaResult.Add throw.
            foreach (WireSubRecordDX sub in ptnSubData.SubList)
            {
                UPH_Info crimpMH = new UPH_Info();                
                // Both ends are classified first because every section below reads these flags.
                CrimpWireType wcType = getCrimpType(sub, semiAutoSealMap, ptnSubData.PartNumber);

                #region 압착SIDE 접속
                // Wires that keep automatic cutting get their automatic cut-and-crimp counts here.
                // All other wires go to the special-process branch.
                if (wcType.isAutoCutting)
                {
                    #region SPECIAL CUTTER
                    // A circuit kept as a special-cut choice counts only CrimpNormalMdps and skips
                    // every combination below. Its ends are then counted as semi-automatic further
                    // down.
                    if (this.saC_Dic.ContainsKey(sub.cir_no))
                    {
                        crimpMH.CrimpNormalMdps++;
                    }
                    #endregion
                    #region CRIMP DUPLEX
                    else if (wcType.CrimpLeft.isAutoCrimp && wcType.CrimpRight.isAutoCrimp)
                    {
                        // Both ends are crimped automatically. The seal, double and plain checks
                        // below are separate ifs, so one wire can add to more than one. A seal on
                        // one end and a DOUBLE joint on the other adds both CrimpSealSideNormal
                        // and CrimpDoubleDuplex, or their Ms forms.
                        if (wcType.CrimpLeft.wireSeal && wcType.CrimpRight.wireSeal)
                        {
                            //실재/실재
                            if (wcType.isMStripAuto) crimpMH.CrimpSealDuplexMs++;
                            // Each category has a pair of counters, and isMStripAuto picks the Ms
                            // one, so exactly one counter of the pair rises.
                            if (!wcType.isMStripAuto) crimpMH.CrimpSealDuplex++;
                        }
                        else if (wcType.CrimpLeft.wireSeal || wcType.CrimpRight.wireSeal)
                        {
                            //실재/일반
                            if (wcType.isMStripAuto) crimpMH.CrimpSealSideNormalMs++;
                            if (!wcType.isMStripAuto) crimpMH.CrimpSealSideNormal++;
                        }
                        //조인트인 경우, 실재는 조인트에서 체크
                        if (wcType.CrimpLeft.joinType.Equals("DOUBLE") || wcType.CrimpRight.joinType.Equals("DOUBLE"))
                        {
                            //더블/더블
                            if (wcType.isMStripAuto) crimpMH.CrimpDoubleDuplexMs++;
                            if (!wcType.isMStripAuto) crimpMH.CrimpDoubleDuplex++;
                        }
                        // The plain duplex count needs no seal and no joint type on either end. An
                        // end with a JOINT, SHIELD or USM type adds nothing in this block.
                        if (!wcType.CrimpLeft.wireSeal && !wcType.CrimpRight.wireSeal
                            && string.IsNullOrEmpty(wcType.CrimpLeft.joinType) && string.IsNullOrEmpty(wcType.CrimpRight.joinType))
                        {
                            //일반/일반
                            if (wcType.isMStripAuto) crimpMH.CrimpNormalDuplexMs++;
                            if (!wcType.isMStripAuto) crimpMH.CrimpNormalDuplex++;
                        }
                    }
                    #endregion
                    #region CRIMP SIDE
                    else if (wcType.CrimpLeft.isAutoCrimp)
                    {
                        // Only the left end is automatic. A sealed left end counts as seal-side
                        // and a DOUBLE left end as double-side. A plain left end counts as
                        // double-side when the right end belongs to a chosen automatic double
                        // pair, and as normal-side otherwise.
                        if (wcType.CrimpLeft.wireSeal)
                        {
                            if (wcType.CrimpRight.isAutoCrimp)
                            {
                                //실재/일반
                                if (wcType.isMStripAuto) crimpMH.CrimpSealSideNormalMs++;
                                if (!wcType.isMStripAuto) crimpMH.CrimpSealSideNormal++;
                            }
                            else
                            {
                                //실재/NONE
                                if (wcType.isMStripAuto) crimpMH.CrimpSealSideNoneMs++;
                                if (!wcType.isMStripAuto) crimpMH.CrimpSealSideNone++;
                            }                            
                        }
                        //조인트인 경우, 실재는 조인트에서 체크
                        if (wcType.CrimpLeft.joinType.Equals("DOUBLE"))
                        {
                            //더블/일반
                            if (wcType.isMStripAuto) crimpMH.CrimpDoubleSideMs++;
                            if (!wcType.isMStripAuto) crimpMH.CrimpDoubleSide++;
                        }
                        // For a plain left end, the wire counts as double only when the right end
                        // is a DOUBLE joint chosen for automatic double crimping.
                        if (!wcType.CrimpLeft.wireSeal && string.IsNullOrEmpty(wcType.CrimpLeft.joinType))
                        {
                            if (wcType.CrimpRight.joinType.Equals("DOUBLE") && wcType.CrimpRight.isDoubleAuto)
                            {
                                //더블/더블
                                if (wcType.isMStripAuto) crimpMH.CrimpDoubleSideMs++;
                                if (!wcType.isMStripAuto) crimpMH.CrimpDoubleSide++;
                            }
                            else
                            {
                                //일반/NONE
                                if (wcType.isMStripAuto) crimpMH.CrimpNormalSideMs++;
                                if (!wcType.isMStripAuto) crimpMH.CrimpNormalSide++;
                            }
                        }
                    }
                    else if (wcType.CrimpRight.isAutoCrimp)
                    {
                        // Mirror of the left-only case, with the sides swapped.
                        if (wcType.CrimpRight.wireSeal)
                        {
                            if (wcType.CrimpLeft.isAutoCrimp)
                            {
                                //일반/실재
                                if (wcType.isMStripAuto) crimpMH.CrimpSealSideNormalMs++;
                                if (!wcType.isMStripAuto) crimpMH.CrimpSealSideNormal++;
                            }
                            else
                            {
                                //NONE/실재
                                if (wcType.isMStripAuto) crimpMH.CrimpSealSideNoneMs++;
                                if (!wcType.isMStripAuto) crimpMH.CrimpSealSideNone++;
                            }                 
                        }
                        //조인트인 경우, 실재는 조인트에서 체크
                        if (wcType.CrimpRight.joinType.Equals("DOUBLE"))
                        {
                            //일반/더블
                            if (wcType.isMStripAuto) crimpMH.CrimpDoubleSideMs++;
                            if (!wcType.isMStripAuto) crimpMH.CrimpDoubleSide++;
                        }
                        if (!wcType.CrimpRight.wireSeal && string.IsNullOrEmpty(wcType.CrimpRight.joinType))
                        {
                            if (wcType.CrimpLeft.joinType.Equals("DOUBLE") && wcType.CrimpLeft.isDoubleAuto)
                            {
                                //더블/더블
                                if (wcType.isMStripAuto) crimpMH.CrimpDoubleSideMs++;
                                if (!wcType.isMStripAuto) crimpMH.CrimpDoubleSide++;
                            }
                            else
                            {
                                //일반/NONE
                                if (wcType.isMStripAuto) crimpMH.CrimpNormalSideMs++;
                                if (!wcType.isMStripAuto) crimpMH.CrimpNormalSide++;
                            }
                        }
                    }
                    else
                    {
                        // Neither end is automatic, but the wire is still cut automatically. An
                        // end of a chosen automatic double pair makes it double-side; otherwise it
                        // counts as cut-only (NormalNone).
                        if (wcType.CrimpLeft.isDoubleAuto || wcType.CrimpRight.isDoubleAuto)
                        {
                            //더블/더블
                            if (wcType.isMStripAuto) crimpMH.CrimpDoubleSideMs++;
                            if (!wcType.isMStripAuto) crimpMH.CrimpDoubleSide++;
                        }
                        else
                        {
                            //NONE/NONE(S,T,M 단독가공)
                            if (wcType.isMStripAuto) crimpMH.CrimpNormalNoneMs++;
                            if (!wcType.isMStripAuto) crimpMH.CrimpNormalNone++;
                        }
                    }
                    #endregion
                }
                #endregion
                #region 그외 특수 공정
                else
                {
                    #region SPECIAL CUTTER
                    // Wires outside automatic cutting. TBC wires or wires of colour Si count as
                    // battery-lead cuts. Others are binned by size from _autoH upward: with _autoH
                    // 5.0, sq 6 gives 050_080, sq 16 gives 081_250 and sq 35 gives 251_600, while
                    // sq 2 adds no special cut.
                    if (sub.w_name.Equals("TBC") || sub.color.Equals("Si"))
                    {
                        crimpMH.SpecialCutBattLeadWire++;
                    }
                    else
                    {
                        if(wcType.wireSQ >= _autoH)
                        {
                            if (wcType.wireSQ < 8.01)
                            {
                                crimpMH.SpecialCut_050_080++;
                            }
                            else if (wcType.wireSQ < 25.01)
                            {
                                crimpMH.SpecialCut_081_250++;
                            }
                            else
                            {
                                crimpMH.SpecialCut_251_600++;
                            }
                        }
                    }
                    #endregion
                    #region SHILD WIRE
                    // Shield cores and '#' records go to analyShieldWire, which decides between
                    // semi-automatic and manual strip work for each end.
                    if (isShieldWire(sub.tw))
                    {
                        analyShieldWire(sub, wcType, crimpMH, plan_d, ptnSubData.PartNumber);
                    }
                    #endregion
                    #region TWIST WIRE
                    // Each twisted lead wire (w_code containing WTW) adds one special cut and two
                    // twist-strip operations, one per end.
                    if (wcType.isAVP_Twist) crimpMH.SpecialCutTwistLeadWire++;
                    if (wcType.isAVP_Twist) crimpMH.BCrimpTwistStrip += 2;
                    // Records whose circuit contains '#' add two each of pull, first taping and
                    // cut, one per end.
                    if (sub.cir_no.Contains("#"))
                    {
                        crimpMH.BCrimpShieldPull += 2;
                        crimpMH.BCrimpShield1StTaping += 2;
                        crimpMH.BCrimpShieldCut += 2;
                    }
                    #endregion
                }
                #endregion

                #region 압착 SIDE TERMINAL
                // Per-end extras, left side. A lamp-connector end counts one lamp housing and one
                // SemiAutoLamp, plus lamp PVC (twice with resin) and a lamp seal when present. Its
                // other accessories are not counted in this block.
                if (wcType.CrimpLeft.isLampConn)
                {
                    //램프 커넥터 단자
                    if (wcType.CrimpLeft.pvcTube)
                    {
                        crimpMH.BCrimpLampPVC++;
                        if (wcType.CrimpLeft.resin) crimpMH.BCrimpLampPVC++;
                    }
                    if (wcType.CrimpLeft.wireSeal) crimpMH.BCrimpLampSeal++;
                    crimpMH.BCrimpLampHousing++;
                    crimpMH.SemiAutoLamp++;
                }
                else
                {
                    // A shrink tube on a shield wire or a SHIELD joint, except on '#' records,
                    // counts as shield tube work. Resin adds a second count, so tube plus resin
                    // gives 2.
                    if (wcType.CrimpLeft.shirinkTube && (isShieldWire(sub.tw) || wcType.CrimpLeft.joinType.Equals("SHIELD")) && !sub.cir_no.Contains("#"))
                    {
                        crimpMH.BCrimpStubeShield++;
                        if (wcType.CrimpLeft.resin) crimpMH.BCrimpStubeShield++;
                    }
                    // A shrink tube on an end that is neither a shield wire nor a SHIELD joint
                    // counts as ordinary tube work, again doubled by resin.
                    if (wcType.CrimpLeft.shirinkTube && (!isShieldWire(sub.tw) && !wcType.CrimpLeft.joinType.Equals("SHIELD")))
                    {
                        crimpMH.BCrimpStube++;
                        if (wcType.CrimpLeft.resin) crimpMH.BCrimpStube++;
                    }
                    // Resin without a shrink tube still counts one tube operation, shield or
                    // ordinary depending on the wire's twist group.
                    if (!wcType.CrimpLeft.shirinkTube && wcType.CrimpLeft.resin)
                    {
                        if (isShieldWire(sub.tw)) crimpMH.BCrimpStubeShield++;
                        else crimpMH.BCrimpStube++;
                    }
                    // PVC tubes count separately from shrink tubes, and resin doubles them. An end
                    // with both kinds of tube adds to both counters.
                    if (wcType.CrimpLeft.pvcTube)
                    {
                        crimpMH.BCrimpPVC++;
                        if (wcType.CrimpLeft.resin) crimpMH.BCrimpPVC++;
                    }
                    // Sleeve, bracket, grommet and cover or lever each add one, independent of the
                    // tube counts.
                    if (wcType.CrimpLeft.sleev) crimpMH.BCrimpSleev++;
                    if (wcType.CrimpLeft.bracket) crimpMH.BCrimpBracket++;
                    if (wcType.CrimpLeft.grommet) crimpMH.BCrimpGrommet++;
                    if (wcType.CrimpLeft.lever) crimpMH.BCrimpRubberCover++;
                }

                // Right end, with the same rules as the left.
                if (wcType.CrimpRight.isLampConn)
                {
                    //램프 커넥터 단자
                    if (wcType.CrimpRight.pvcTube)
                    {
                        crimpMH.BCrimpLampPVC++;
                        if (wcType.CrimpRight.resin) crimpMH.BCrimpLampPVC++;
                    }
                    if (wcType.CrimpRight.wireSeal) crimpMH.BCrimpLampSeal++;
                    crimpMH.BCrimpLampHousing++;
                    crimpMH.SemiAutoLamp++;
                }
                else
                {
                    if (wcType.CrimpRight.shirinkTube && (isShieldWire(sub.tw) || wcType.CrimpRight.joinType.Equals("SHIELD")) && !sub.cir_no.Contains("#"))
                    {
                        crimpMH.BCrimpStubeShield++;
                        if (wcType.CrimpRight.resin) crimpMH.BCrimpStubeShield++;
                    }
                    if (wcType.CrimpRight.shirinkTube && (!isShieldWire(sub.tw) && !wcType.CrimpRight.joinType.Equals("SHIELD")))
                    {
                        crimpMH.BCrimpStube++;
                        if (wcType.CrimpRight.resin) crimpMH.BCrimpStube++;
                    }
                    if (!wcType.CrimpRight.shirinkTube && wcType.CrimpRight.resin)
                    {
                        if (isShieldWire(sub.tw)) crimpMH.BCrimpStubeShield++;
                        else crimpMH.BCrimpStube++;
                    }
                    if (wcType.CrimpRight.pvcTube)
                    {
                        crimpMH.BCrimpPVC++;
                        if (wcType.CrimpRight.resin) crimpMH.BCrimpPVC++;
                    }
                    if (wcType.CrimpRight.sleev) crimpMH.BCrimpSleev++;
                    if (wcType.CrimpRight.bracket) crimpMH.BCrimpBracket++;
                    if (wcType.CrimpRight.grommet) crimpMH.BCrimpGrommet++;
                    if (wcType.CrimpRight.lever) crimpMH.BCrimpRubberCover++;
                }
                #endregion

                #region ETC
                // ferriteMap includes wires pulled in through a twist group or a shared connector,
                // so those wires also count one insulator operation.
                if (this.ferriteMap.ContainsKey(sub.cir_no))
                {
                    crimpMH.BCrimpInsulator++;
                }

                //MJoint & LampSJoint
                if (wcType.isMStrip)
                {
                    // For M-strip wires, a lamp-connector end turns the wire into one lamp
                    // S-joint. Otherwise, without an automatic M/STRIP choice, each of m1 to m4
                    // that is set adds one manual strip, so m1 3 and m2 7 add two.
                    if (wcType.CrimpLeft.isLampConn || wcType.CrimpRight.isLampConn)
                    {
                        crimpMH.SemiAutoLampSJoint++;
                    }
                    else
                    {
                        if (!wcType.isMStripAuto)
                        {
                            if (sub.m1 > 0) crimpMH.BCrimpMJointStrip++;
                            if (sub.m2 > 0) crimpMH.BCrimpMJointStrip++;
                            if (sub.m3 > 0) crimpMH.BCrimpMJointStrip++;
                            if (sub.m4 > 0) crimpMH.BCrimpMJointStrip++;
                        }
                    }
                }

                #endregion
                #region LEFTSIDE SEMIAUTOCRIMP
                
                // An end is counted by GetSemiAutoCrimp when it is not automatic, or when the
                // circuit is a chosen special-cut circuit. In the second case both ends are
                // counted there even if they were flagged automatic.
                if (!wcType.CrimpLeft.isAutoCrimp || this.saC_Dic.ContainsKey(sub.cir_no))
                {
                    // The left end passes its joint number sl and its double number tl.
                    GetSemiAutoCrimp(wcType.CrimpLeft, crimpMH, sub, sub.sl, sub.tl, wcType.wireSQ, isABAG);
                }

                #endregion
                #region RIGHTSIDE SEMIAUTOCRIMP
                
                if (!wcType.CrimpRight.isAutoCrimp || this.saC_Dic.ContainsKey(sub.cir_no))
                {
                    GetSemiAutoCrimp(wcType.CrimpRight, crimpMH, sub, sub.sr, sub.tr, wcType.wireSQ, isABAG);
                }

                #endregion

                #region USM JOINT
                // For USM ends, usmMap tells whether the joint has wires on both its left and
                // right sides (duplex) or on only one (side). The lookup uses the end's joint
                // number, sl or sr.
                if (sub.ftml.Equals("USM"))
                {
                    if (this.usmMap[sub.sl]) crimpMH.SemiAutoUsmDuplex++;
                    if (!this.usmMap[sub.sl]) crimpMH.SemiAutoUsmSide++;
                }
                if (sub.ttml.Equals("USM"))
                {
                    if (this.usmMap[sub.sr]) crimpMH.SemiAutoUsmDuplex++;
                    if (!this.usmMap[sub.sr]) crimpMH.SemiAutoUsmSide++;
                }
                #endregion

                #region ENDING SIDE
                
                // Joint tape adds a weight from the terminal code instead of 1: getTmlBarrelSize
                // gives 1 or 2, or 0 for an empty code. The weight goes to S-joint or shield
                // taping according to the end's joint type.
                if (wcType.CrimpLeft.jointTape)
                {
                    int bSize = getTmlBarrelSize(sub.ftml);
                    if (wcType.CrimpLeft.joinType.Equals("JOINT")) crimpMH.EndingSJointTaping += bSize;
                    if (wcType.CrimpLeft.joinType.Equals("SHIELD")) crimpMH.EndingShieldTaping += bSize;
                }
                if (wcType.CrimpRight.jointTape)
                {
                    int bSize = getTmlBarrelSize(sub.ttml);
                    if (wcType.CrimpRight.joinType.Equals("JOINT")) crimpMH.EndingSJointTaping += bSize;
                    if (wcType.CrimpRight.joinType.Equals("SHIELD")) crimpMH.EndingShieldTaping += bSize;
                }

                // Shrink-tube endings, left side. The first three checks are independent, while
                // the size, earth and '#' checks form a chain in which the heavier size wins. A
                // SHIELD joint end on a wire of sq 10 adds both STubeShield and STubeHev, but no
                // ring-terminal count even if the end is earth.
                if (wcType.CrimpLeft.shirinkTube)
                {
                    if (wcType.CrimpLeft.joinType.Equals("SHIELD")) crimpMH.EndingSTubeShield++;
                    if (wcType.CrimpLeft.joinType.Equals("JOINT") || wcType.CrimpLeft.joinType.Equals("USM")) crimpMH.EndingSTubeJoint++;
                    if (wcType.CrimpLeft.isLampConn) crimpMH.EndingSTubeSmall++;
                    if (sub.sq > 8) crimpMH.EndingSTubeHev++;
                    else if (wcType.CrimpLeft.isEarth) crimpMH.EndingSTubeRingTml++;
                    else if (sub.cir_no.Contains("#")) crimpMH.EndingSTubeShield++;
                }
                if (wcType.CrimpRight.shirinkTube)
                {
                    if (wcType.CrimpRight.joinType.Equals("SHIELD")) crimpMH.EndingSTubeShield++;
                    if (wcType.CrimpRight.joinType.Equals("JOINT") || wcType.CrimpRight.joinType.Equals("USM")) crimpMH.EndingSTubeJoint++;
                    if (wcType.CrimpRight.isLampConn) crimpMH.EndingSTubeSmall++;
                    if (sub.sq > 8) crimpMH.EndingSTubeHev++;
                    else if (wcType.CrimpRight.isEarth) crimpMH.EndingSTubeRingTml++;
                    else if (sub.cir_no.Contains("#")) crimpMH.EndingSTubeShield++;
                }

                // Resin adds one more tube ending per end, to the shield or the joint counter
                // depending on the wire's twist group.
                if (wcType.CrimpLeft.resin)
                {
                    if (isShieldWire(sub.tw)) crimpMH.EndingSTubeShield++;
                    else crimpMH.EndingSTubeJoint++;
                }
                if (wcType.CrimpRight.resin)
                {
                    if (isShieldWire(sub.tw)) crimpMH.EndingSTubeShield++;
                    else crimpMH.EndingSTubeJoint++;
                }
                #endregion

                #region TWIST 9000
                // Twist groups are counted through analyTwist: once per group for the twist
                // ending, plus spot taping per wire.
                if (isTwistWire(sub.tw))
                {
                    analyTwist(sub, crimpMH, containsTwist);
                }
                #endregion

                #region COVER

                //커버 작업 카운트 체크 추가
                //SubType이 쉴드인 가닥은 커버 작업을 하지 않으므로 제외한다.
                if (!shieldCoreList.Contains(sub.cir_no) && !sub.w_name.Contains("PRET")
                    && !sub.w_name.Contains("XXXX") && !sub.w_name.Contains("ZZZZ"))
                    crimpMH.Check_Gate++;

                #endregion

                #region WITHSTANDVOLTAGE

                // Withstand-voltage checks for '#' records. Each end whose joint has a shrink tube
                // adds a water check, and unless both ends are such joints a dry check is added
                // too. With sl 4 tubed and sr 0, that gives one water check and one dry check.
                if (sub.cir_no.Contains("#"))
                {
                    if (sub.sl > 0 && jointCrimpMap[sub.sl].shirinkTube)
                        crimpMH.Check_WithStandVolWater++;
                    if (sub.sr > 0 && jointCrimpMap[sub.sr].shirinkTube)
                        crimpMH.Check_WithStandVolWater++;
                    if (!(sub.sl != 0 && sub.sr != 0
                            && jointCrimpMap[sub.sl].shirinkTube && jointCrimpMap[sub.sr].shirinkTube))
                        crimpMH.Check_WithStandVol++;
                }

                #endregion

                #region RING_TERMINAL AIR수압

                // EndingSTubeRingTml is per wire, so a wire with a ring-terminal tube on either
                // end or on both ends gets one air check.
                if (crimpMH.EndingSTubeRingTml > 0)
                    crimpMH.Check_RingTmlAirCheck++;

                #endregion

                anaResult.Add(sub.cir_no, crimpMH);
            }
            
            return anaResult;
        }

        /// <summary>
        /// Adds the semi-automatic counts for one end. s is the end's joint number and t its
        /// double-crimp number. wireSQ is used only for the seal bins; the size bins of a plain
        /// terminal read sub.sq, and the joint bins read the summed size in jointCrimpMap.
        /// </summary>
        private void GetSemiAutoCrimp(CrimpMap crimpMap, UPH_Info crimpMH, WireSubRecordDX sub, int s, int t, double wireSQ, bool isABAG)
        {
            //ONLY SEAL           
            if (crimpMap.wireSeal && !this.shieldMap.ContainsKey(sub.tw))
            {
                // Seals on wires outside shield groups split at 5: 5.0 or less is Under, above 5
                // is Over. Each seal also adds one manual seal operation.
                if (wireSQ <= 5) crimpMH.SemiAutoSeal_030_Under++;
                if (wireSQ > 5) crimpMH.SemiAutoSeal_031_Over++;
                crimpMH.BCrimpSeal++;
            }

            // Size counts need a terminal, meaning a non-empty code that does not start with AA.
            // Lamp-connector ends add nothing here because their work was counted earlier.
            if (crimpMap.terminal)
            {
                //LAMP CONNECTOR CRIMP
                if (crimpMap.isLampConn)
                {
                }
                //SHIELD CRIMP
                else if (crimpMap.joinType.Equals("SHIELD") && crimpMap.terminal)
                {
                    #region SHIELD
                    // Shield joints are binned by the summed size of all wires on joint s. Two
                    // wires of 1.5 give 3.0, the Under bin; three wires of 2.0 give 6.0, the upper
                    // bin.
                    if (this.jointCrimpMap[s].sumOfSQ <= 5) crimpMH.SemiAutoShield_030_Under++;
                    if (this.jointCrimpMap[s].sumOfSQ > 5) crimpMH.SemiAutoShield_031_050++;
                    #endregion
                }

                //SHIELD WIRE TERMINAL
                if (isShieldWire(sub.tw))
                {
                }
                //JOINT CRIMP
                else if (crimpMap.joinType.Equals("JOINT"))
                {
                    #region JOINT
                    // Shield-wire ends skip joint counting. Other JOINT ends are binned on their
                    // joint's summed size in the same way.
                    if (this.jointCrimpMap[s].sumOfSQ <= 5) crimpMH.SemiAutoSJoint_030_Under++;
                    if (this.jointCrimpMap[s].sumOfSQ > 5) crimpMH.SemiAutoSJoint_031_050++;
                    #endregion
                }
                //DOUBLE CRIMP
                else if (!crimpMap.isDoubleAuto && crimpMap.joinType.Equals("DOUBLE"))
                {
                    #region DOUBLE
                    // Manual double crimps use the summed size of double number t. Two wires of
                    // 3.0 sum to 6.0, which is at or below 8 and counts 031_Ovewr; a sum of 12
                    // counts 100_150.
                    if (this.jointCrimpMap[t].sumOfSQ <= 5) crimpMH.SemiAutoDouble_030_Under++;
                    else if (this.jointCrimpMap[t].sumOfSQ <= 8) crimpMH.SemiAutoDouble_031_Ovewr++;
                    else if (this.jointCrimpMap[t].sumOfSQ <= 9.9) crimpMH.SemiAuto_050_099++;
                    else if (this.jointCrimpMap[t].sumOfSQ <= 20) crimpMH.SemiAuto_100_150++;
                    else if (this.jointCrimpMap[t].sumOfSQ <= 40) crimpMH.SemiAuto_151_300++;
                    else crimpMH.SemiAuto_301_Over++;
                    #endregion
                }
                //USM



                else if (!crimpMap.joinType.Equals("USM"))
                {
                    // A plain terminal end without a joint, a double number or a seal is binned by
                    // the wire's own size: sq 2.5 counts 030_Under, 9 counts 050_099, and 10
                    // counts 100_150. The small-wire test reads the right terminal ttml for either
                    // end, and isABAG sends every such end to SemiAutoSmallWire.
                    if (s + t == 0 && !crimpMap.wireSeal)
                    {
#region ACTUAL SIZE

                        if ((sub.sq < 0.3 || (!string.IsNullOrEmpty(sub.ttml) && sub.ttml.Substring(0, 2).Equals("AA"))) | isABAG) crimpMH.SemiAutoSmallWire++;
                        else if (sub.sq <= 5) crimpMH.SemiAuto_030_Under++;
                        else if (sub.sq <= 8) crimpMH.SemiAuto_031_049++;
                        else if (sub.sq < 10) crimpMH.SemiAuto_050_099++;
                        else if (sub.sq <= 20) crimpMH.SemiAuto_100_150++;
                        else if (sub.sq <= 40) crimpMH.SemiAuto_151_300++;
                        else crimpMH.SemiAuto_301_Over++;

#endregion
                    }
                }
            }
        }

        /// <summary>
        /// Reads characters 3 and 4 of the terminal code as a number. A code like ABC60D gives 60,
        /// which is above 55, so 2; ABC40D gives 1. A code that is too short or not numeric there
        /// returns 2, and a null or empty code returns 0.
        /// </summary>
        private int getTmlBarrelSize(string p)
        {
            try
            {
                int size = Convert.ToInt32(p.Substring(3, 2));
                return (size > 55) ? 2 : 1;
            }
            catch
            {
                if (string.IsNullOrEmpty(p)) return 0;
                return 2;
            }
        }

        /// <summary>
        /// Counts the sealed ends of a wire, from 0 to 2.
        /// </summary>
        private int getWireSeal(CrimpWireType wcType)
        {
            int wSeal = ((wcType.CrimpLeft.wireSeal) ? 1 : 0) + ((wcType.CrimpRight.wireSeal) ? 1 : 0);
            return wSeal;
        }       

        /// <summary>
        /// Collects connector locations whose connector id also appears in a process column on that
        /// side. Left ends check fpc, fpc1 and fpc2 against l_c_id, and right ends check tpc to
        /// tpc2 against r_c_id. Each location is kept once; the method rewrites the LampConnList
        /// field and returns that same list.
        /// </summary>
        private List<string> getLampConnList(List<WireSubRecordDX> sublist)
        {
            LampConnList = new List<string>();
            foreach (WireSubRecordDX i in sublist)
            {
                if (!string.IsNullOrEmpty(i.fpc))
                    if (i.fpc == i.l_c_id)
                        if (!LampConnList.Contains(i.l_c_loc))
                            LampConnList.Add(i.l_c_loc);
                if (!string.IsNullOrEmpty(i.fpc1))
                    if (i.fpc1 == i.l_c_id)
                        if (!LampConnList.Contains(i.l_c_loc))
                            LampConnList.Add(i.l_c_loc);
                if (!string.IsNullOrEmpty(i.fpc2))
                    if (i.fpc2 == i.l_c_id)
                        if (!LampConnList.Contains(i.l_c_loc))
                            LampConnList.Add(i.l_c_loc);
                if (!string.IsNullOrEmpty(i.tpc))
                    if (i.tpc == i.r_c_id)
                        if (!LampConnList.Contains(i.r_c_loc))
                            LampConnList.Add(i.r_c_loc);
                if (!string.IsNullOrEmpty(i.tpc1))
                    if (i.tpc1 == i.r_c_id)
                        if (!LampConnList.Contains(i.r_c_loc))
                            LampConnList.Add(i.r_c_loc);
                if (!string.IsNullOrEmpty(i.tpc2))
                    if (i.tpc2 == i.r_c_id)
                        if (!LampConnList.Contains(i.r_c_loc))
                            LampConnList.Add(i.r_c_loc);
            }

            return LampConnList;
        }

        /// <summary>
        /// Classifies both ends of one wire. Most steps only clear isAutoCrimp, but the
        /// double-crimp section can set it back to true. The accessory and ferrite sections run
        /// after it, so their restrictions win over a chosen double pair.
        /// </summary>
        private CrimpWireType getCrimpType(WireSubRecordDX sub, Dictionary<string, semiAutoSealMap> semiAutoSealMap, string partNo)
        {
            CrimpWireType CwT = new CrimpWireType();
            List<string> methods = new List<string>();
            int joinNo = 0;
            CwT.wireSQ = sub.sq;
            // M-strip status follows m1 only. m2 to m4 are read only when strips are counted.
            CwT.isMStrip = (sub.m1 > 0) ? true : false;
            CwT.isTwist = (twistMap.ContainsKey(sub.tw)) ? true : false;
            CwT.isAVP_Twist = (sub.w_code.Contains("WTW")) ? true : false;
            CwT.isSheidlCore = (shieldMap.ContainsKey(sub.tw)) ? true : false;
            // Automatic cutting is turned off for XXX, ZZZ and PRET wire names, WTW twisted leads
            // and shield cores. It is also turned off for wires at or above _autoH unless they are
            // selected for the special cutter: with _autoH 5.0, sq 6 stays off unless its circuit
            // is in saC_Dic.
            if (sub.w_name.Contains("XXX")) CwT.isAutoCutting = false;
            if (sub.w_name.Contains("ZZZ")) CwT.isAutoCutting = false;
            if (sub.w_name.Contains("PRET")) CwT.isAutoCutting = false;
            if (sub.w_code.Contains("WTW")) CwT.isAutoCutting = false;
            if (shieldMap.ContainsKey(sub.tw)) CwT.isAutoCutting = false;
            if (sub.sq >= this._autoH && !this.saC_Dic.ContainsKey(sub.cir_no)) CwT.isAutoCutting = false;
            // Without automatic cutting, neither end starts as automatic. Only the double-crimp
            // section below can turn one back on.
            if (!CwT.isAutoCutting)
            {
                CwT.CrimpLeft.isAutoCrimp = false;
                CwT.CrimpRight.isAutoCrimp = false;
            }            
            // A lamp-connector end is flagged for the lamp counts and made manual here.
            if (LampConnList.Contains(sub.l_c_loc) && !string.IsNullOrEmpty(sub.l_c_id))
            {
                CwT.CrimpLeft.isLampConn = true;
                CwT.CrimpLeft.isAutoCrimp = false;
            }
            if (LampConnList.Contains(sub.r_c_loc) && !string.IsNullOrEmpty(sub.r_c_id))
            {
                CwT.CrimpRight.isLampConn = true;
                CwT.CrimpRight.isAutoCrimp = false;
            }
            // An end with neither a terminal nor a double number has nothing to crimp
            // automatically.
            if (string.IsNullOrEmpty(sub.ftml) && sub.tl == 0) CwT.CrimpLeft.isAutoCrimp = false;
            if (string.IsNullOrEmpty(sub.ttml) && sub.tr == 0) CwT.CrimpRight.isAutoCrimp = false;

            //MSTRIP
            if (sub.m1 > 0)
            {
                // isMStripAuto is set when any chosen M/STRIP group lists this circuit under this
                // part number.
                foreach (autoMstrip mStrip in this.saM_List)
                {
                    if (mStrip.mWireList.ContainsKey(partNo))
                    {
                        if (mStrip.mWireList[partNo].Contains(sub.cir_no))
                        {
                            CwT.isMStripAuto = true;
                        }
                    }
                }
            }

            //LEFT SIDE CHECK
            CwT.CrimpLeft.terminal = ((!string.IsNullOrEmpty(sub.ftml)) && !sub.ftml.Substring(0, 2).Equals("AA")) ? true : false;
            // The end is earth when its connector id matches an earth housing or contains EARTH.
            CwT.CrimpLeft.isEarth = (LibEarthList.Any(le => le.InternalNumber.Equals(sub.l_c_id)) || sub.l_c_id.Contains("EARTH")) ? true : false;
            // The joint key is tl + sl, so an end with only one of them set uses that number. tl 0
            // and sl 12 give joint 12, whose type comes from wireJointMap.
            joinNo = sub.tl + sub.sl;
            if (joinNo > 0)
                CwT.CrimpLeft.joinType = wireJointMap[joinNo];
            // Left process codes are fpc to fpc3. '#' records also inherit every tube code
            // collected from the left ends of their shield group.
            methods = new List<string>();
            if (!string.IsNullOrEmpty(sub.fpc)) methods.Add(sub.fpc);
            if (!string.IsNullOrEmpty(sub.fpc1)) methods.Add(sub.fpc1);
            if (!string.IsNullOrEmpty(sub.fpc2)) methods.Add(sub.fpc2);
            if (!string.IsNullOrEmpty(sub.fpc3)) methods.Add(sub.fpc3);
            if (sub.cir_no.Contains("#"))
            {
                methods.AddRange(this.shieldLeftTubeMap[sub.tw]);
            }

            string mattype;
            foreach (string mat in methods)
            {
                // Each code is classified by the first rule it matches, with cavity seals checked
                // first. Codes that match no rule are recorded in ErrMap, except SPOT and
                // housings, and they do not change the end's flags.
                mattype = getMattypeByInternalNumber(mat);
                if (LibCavitySeal.Any(ls => ls.InternalNumber.Equals(mat))) CwT.CrimpLeft.wireSeal = true;
                else if (mattype.Equals("C_SEAL_WIRE_FERRITE")) CwT.CrimpLeft.ferrite = true;
                else if (mattype.Contains("A_TUBE_PVC") || mat.Contains("UPVC") || mat.Contains("UCOT")) CwT.CrimpLeft.pvcTube = true;
                else if (mattype.Contains("C_TUBE_SHRINKABLE") || mat.Contains("HSC") || mat.Contains("HMT")) CwT.CrimpLeft.shirinkTube = true;
                else if (mattype.Contains("C_TAPE_JOINT")) CwT.CrimpLeft.jointTape = true;
                else if (mattype.Contains("A_SHEET_SLEEV")) CwT.CrimpLeft.sleev = true;
                else if (mattype.Contains("A_BRACKET")) CwT.CrimpLeft.bracket = true;
                else if (mattype.Contains("A_GROMMET_")) CwT.CrimpLeft.grommet = true;
                else if (mattype.Contains("A_COVER_") || mattype.Contains("A_LEVER_")) CwT.CrimpLeft.lever = true;
                else if (mattype.Contains("A_HOUSING")) continue;
                else if (mat.Contains("ZBOND")) CwT.CrimpLeft.resin = true;
                else
                {
                    // SPOT is skipped without being reported.
                    if (mat.Equals("SPOT")) continue;
                    // Codes with no library entry are reported with a placeholder type in place of
                    // the empty string.
                    if (string.IsNullOrEmpty(mattype)) mattype = "MATTYPE 미등록";
                    // ErrMap keeps the first type seen per code, across all wires and parts of the
                    // run.
                    if (ErrMap.ContainsKey(mat) == false)
                    {
                        ErrMap.Add(mat, mattype);
                    }
                }
            }

            //RIGHT SIDE CHECK
            CwT.CrimpRight.terminal = ((!string.IsNullOrEmpty(sub.ttml)) && !sub.ttml.Substring(0, 2).Equals("AA")) ? true : false;
            // Right side, with the same steps applied to r_c_id, tr + sr and tpc to tpc3.
            CwT.CrimpRight.isEarth = (LibEarthList.Any(le => le.InternalNumber.Equals(sub.r_c_id)) || sub.r_c_id.Contains("EARTH")) ? true : false;
            joinNo = sub.tr + sub.sr;
            if (joinNo > 0)
                CwT.CrimpRight.joinType = wireJointMap[joinNo];
            methods = new List<string>();
            if (!string.IsNullOrEmpty(sub.tpc)) methods.Add(sub.tpc);
            if (!string.IsNullOrEmpty(sub.tpc1)) methods.Add(sub.tpc1);
            if (!string.IsNullOrEmpty(sub.tpc2)) methods.Add(sub.tpc2);
            if (!string.IsNullOrEmpty(sub.tpc3)) methods.Add(sub.tpc3);
            if (sub.cir_no.Contains("#"))
            {
                methods.AddRange(this.shieldRightTubeMap[sub.tw]);
            }

            foreach (string mat in methods)
            {
                mattype = getMattypeByInternalNumber(mat);
                if (LibCavitySeal.Any(ls => ls.InternalNumber.Equals(mat))) CwT.CrimpRight.wireSeal = true;
                else if (mattype.Equals("C_SEAL_WIRE_FERRITE")) CwT.CrimpRight.ferrite = true;
                else if (mattype.Contains("A_TUBE_PVC") || mat.Contains("UPVC") || mat.Contains("UCOT")) CwT.CrimpRight.pvcTube = true;
                else if (mattype.Contains("C_TUBE_SHRINKABLE") || mat.Contains("HSC") || mat.Contains("HMT")) CwT.CrimpRight.shirinkTube = true;
                else if (mattype.Contains("C_TAPE_JOINT")) CwT.CrimpRight.jointTape = true;
                else if (mattype.Contains("A_SHEET_SLEEV")) CwT.CrimpRight.sleev = true;
                else if (mattype.Contains("A_BRACKET")) CwT.CrimpRight.bracket = true;
                else if (mattype.Contains("A_GROMMET_")) CwT.CrimpRight.grommet = true;
                else if (mattype.Contains("A_COVER_") || mattype.Contains("A_LEVER_")) CwT.CrimpRight.lever = true;
                else if (mattype.Contains("A_HOUSING")) continue;
                else if (mat.Contains("ZBOND")) CwT.CrimpRight.resin = true;
                else
                {
                    if (mat.Equals("SPOT")) continue;
                    if (string.IsNullOrEmpty(mattype)) mattype = "MATTYPE 미등록";
                    if (ErrMap.ContainsKey(mat) == false)
                    {
                        ErrMap.Add(mat, mattype);
                    }
                }
            }

            // Ends on a splice joint, or carrying a PVC or shrink tube, are made manual.
            if (sub.sl > 0 || CwT.CrimpLeft.pvcTube || CwT.CrimpLeft.shirinkTube) CwT.CrimpLeft.isAutoCrimp = false;
            if (sub.sr > 0 || CwT.CrimpRight.pvcTube || CwT.CrimpRight.shirinkTube) CwT.CrimpRight.isAutoCrimp = false;

            #region 실재 SIDE압착 판단

            // Sealed ends follow the seal dialog: a side whose seal was not selected becomes
            // manual. getSemiAutoSeal stores a single seal on the f side, which is why fsel
            // decides for a wire sealed only on the right.
            if (semiAutoSealMap.ContainsKey(sub.cir_no))
            {
                if (CwT.CrimpLeft.wireSeal && CwT.CrimpRight.wireSeal)
                {
                    if (!semiAutoSealMap[sub.cir_no].fsel) CwT.CrimpLeft.isAutoCrimp = false;
                    if (!semiAutoSealMap[sub.cir_no].tsel) CwT.CrimpRight.isAutoCrimp = false;
                }
                else if (CwT.CrimpLeft.wireSeal)
                {
                    if (!semiAutoSealMap[sub.cir_no].fsel) CwT.CrimpLeft.isAutoCrimp = false;
                }
                else if (CwT.CrimpRight.wireSeal)
                {
                    if (!semiAutoSealMap[sub.cir_no].fsel) CwT.CrimpRight.isAutoCrimp = false;
                }
            }

            #endregion

            #region 쌍압접

            // Double-crimp ends start manual. They become automatic only when their double number
            // is in a chosen pair for this part, which also sets isDoubleAuto. When the end's
            // terminal is the pair's double terminal, it stays automatic only if the other end is
            // not both automatic and sealed.
            if ((sub.tl + sub.tr) > 0)
            {   
                if (sub.tl > 0) CwT.CrimpLeft.isAutoCrimp = false;                
                if (sub.tr > 0) CwT.CrimpRight.isAutoCrimp = false;

                foreach (autoDouble i in this.saD_List.Where(db => db.dPairList.ContainsKey(partNo)))
                {
                    if (sub.tl > 0 && i.dPairList[partNo].Contains(sub.tl))
                    {
                        CwT.CrimpLeft.isDoubleAuto = true;
                        CwT.CrimpLeft.isAutoCrimp = true;

                        if (i.doubleTml.Equals(sub.ftml))
                        {
                            // For example, a left end in a chosen pair with ftml equal to
                            // doubleTml, while the right end is automatic and sealed, gets false
                            // here.
                            CwT.CrimpLeft.isAutoCrimp = (!CwT.CrimpRight.isAutoCrimp || !CwT.CrimpRight.wireSeal);
                        }
                    }
                    if (sub.tr > 0 && i.dPairList[partNo].Contains(sub.tr))
                    {
                        CwT.CrimpRight.isDoubleAuto = true;
                        CwT.CrimpRight.isAutoCrimp = true;
                        if (i.doubleTml.Equals(sub.ttml))
                        {
                            CwT.CrimpRight.isAutoCrimp = (!CwT.CrimpLeft.isAutoCrimp || !CwT.CrimpLeft.wireSeal);
                        }
                    }
                }
            }

            #endregion

            #region 부재료

            // Ferrite, bracket, sleeve, grommet or cover/lever make an end manual. Tubes do so on
            // wires longer than 500 in dim.
            if ((CwT.CrimpLeft.ferrite || CwT.CrimpLeft.bracket || CwT.CrimpLeft.sleev || CwT.CrimpLeft.grommet) || CwT.CrimpLeft.lever)
                CwT.CrimpLeft.isAutoCrimp = false;
            else if ((CwT.CrimpLeft.pvcTube || CwT.CrimpLeft.shirinkTube) && sub.dim > 500)
                CwT.CrimpLeft.isAutoCrimp = false;
            if ((CwT.CrimpRight.ferrite || CwT.CrimpRight.bracket || CwT.CrimpRight.sleev || CwT.CrimpRight.grommet) || CwT.CrimpRight.lever)
                CwT.CrimpRight.isAutoCrimp = false;
            else if ((CwT.CrimpRight.pvcTube || CwT.CrimpRight.shirinkTube) && sub.dim > 500)
                CwT.CrimpRight.isAutoCrimp = false;

            #endregion

            #region Ferrite Wire

            // ferriteMap marks which side carries the ferrite for the wire or its group, and that
            // side becomes manual.
            if (ferriteMap.ContainsKey(sub.cir_no))
            {
                if (ferriteMap[sub.cir_no].Equals("fpc")) CwT.CrimpLeft.isAutoCrimp = false;
                if (ferriteMap[sub.cir_no].Equals("tpc")) CwT.CrimpRight.isAutoCrimp = false;
            }

            #endregion

            return CwT;
        }

        /// <summary>
        /// A wire belongs to a shield group when its twist id is a key in shieldMap. A null or
        /// empty id never does.
        /// </summary>
        private bool isShieldWire(string p)
        {
            if(string.IsNullOrEmpty(p)) return false;
            else if(!shieldMap.ContainsKey(p))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Counts shield work for one wire. Cores (no '#') are handled per end, either
        /// semi-automatically or manually. '#' records only add a special-cut count for the number
        /// of cores in their group.
        /// </summary>
        private void analyShieldWire(WireSubRecordDX sub, CrimpWireType wcType, UPH_Info crimpMH, int plan_d, string PartNumber)
        {
            // Stays true until the circuit is found in a chosen seal group for this part.
            bool isNoSealAuto = true;
            if (!sub.cir_no.Contains("#"))
            {
                foreach (semiAutoSealMap i in this.saS_List.Where(sm => sm.cWireList.ContainsKey(PartNumber)))
                {
                    if (i.cWireList[PartNumber].Contains(sub.cir_no))
                    {
                        isNoSealAuto = false;
                        break;
                    }
                }
                // The single | evaluates both sides and gives the same result as || here.
                // Semi-automatic handling applies when the plan reaches _sldSealCrimp or when no
                // chosen seal group holds the circuit. A plan of 300 against a setting of 500,
                // with the circuit in a chosen group, takes the manual branch.
                if (plan_d >= _sldSealCrimp | isNoSealAuto)
                {
                    if (wcType.CrimpLeft.wireSeal)
                    {
                        crimpMH.SemiAutoSealStripCrimp++;
                    }
                    else
                    {
                        // sldTmlHitCntMap sums Plan_D per terminal over all parts, for unsealed
                        // shield-core ends. Above 1000 the end counts as a semi-automatic strip
                        // crimp, for example two parts of 600 on the same terminal giving 1200.
                        // Otherwise it counts as inner strip plus inner shield.
                        if (this.sldTmlHitCntMap.ContainsKey(sub.ftml) && this.sldTmlHitCntMap[sub.ftml] > 1000)
                        {
                            crimpMH.SemiAutoStripCrimp++;
                        }
                        else
                        {
                            crimpMH.BCrimpShieldInnerStrip++;
                            crimpMH.SemiAutoInnerShield++;
                        }
                    }
                    //우측
                    if (wcType.CrimpRight.wireSeal)
                    {
                        crimpMH.SemiAutoSealStripCrimp++;
                    }
                    else
                    {
                        if (this.sldTmlHitCntMap.ContainsKey(sub.ttml) && this.sldTmlHitCntMap[sub.ttml] > 1000)
                        {
                            crimpMH.SemiAutoStripCrimp++;
                        }
                        else
                        {
                            crimpMH.BCrimpShieldInnerStrip++;
                            crimpMH.SemiAutoInnerShield++;
                        }
                    }
                }
                else
                {
                    // Manual branch: sealed ends add seal-shield work, and every wire adds two
                    // inner strips and two inner shield operations.
                    if (wcType.CrimpLeft.wireSeal) crimpMH.BCrimpSealShield++;
                    if (wcType.CrimpRight.wireSeal) crimpMH.BCrimpSealShield++;
                    crimpMH.BCrimpShieldInnerStrip += 2;
                    crimpMH.SemiAutoInnerShield += 2;
                }
                // Each shrink-tubed end of a core adds one shield tube ending.
                if(wcType.CrimpLeft.shirinkTube) crimpMH.EndingSTubeShield++;
                if(wcType.CrimpRight.shirinkTube) crimpMH.EndingSTubeShield++;
            }
            else
            {
                //쉴드코어 특수절단기
                switch (this.shieldMap[sub.tw])
                {
                    // The core count comes from shieldMap. Groups with 0 cores or more than 10
                    // cores add nothing.
                    case 1: crimpMH.SpecialCutShield1Core++; break;
                    case 2: crimpMH.SpecialCutShield2Core++; break;
                    case 3: crimpMH.SpecialCutShield3Core++; break;
                    case 4: crimpMH.SpecialCutShield4Core++; break;
                    case 5: crimpMH.SpecialCutShield5Core++; break;
                    case 6: crimpMH.SpecialCutShield6Core++; break;
                    case 7: crimpMH.SpecialCutShield7Core++; break;
                    case 8: crimpMH.SpecialCutShield8Core++; break;
                    case 9: crimpMH.SpecialCutShield9Core++; break;
                    case 10: crimpMH.SpecialCutShield10Core++; break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// True when the twist id is a key of twistMap, which excludes shield groups.
        /// </summary>
        private bool isTwistWire(string p)
        {
            if (string.IsNullOrEmpty(p)) return false;
            else if (!twistMap.ContainsKey(p))
                return false;
            else
                return true;
        }
                
        /// <summary>
        /// The first wire of each twist group sets the group's ending type. Spot taping counts for
        /// every wire of the group.
        /// </summary>
        private void analyTwist(WireSubRecordDX sub, UPH_Info crimpMH, List<string> containsTwist)
        {
            //HIC SPOT TAPING
            if (!containsTwist.Contains(sub.tw))
            {
                containsTwist.Add(sub.tw);
                // getTwistType returns material tens plus length units. A group of more than two
                // wires is overridden to 99, the three-core counter.
                int twistType = getTwistType(sub);
                if (twistMap[sub.tw].Count() > 2) twistType = 99;
                switch (twistType)
                {
                    case 11: crimpMH.EndingTwist3000_Side++; break;
                    case 12: crimpMH.EndingTwist6000_Side++; break;
                    case 13: crimpMH.EndingTwist9000_Side++; break;
                    case 21: crimpMH.EndingTwist3000_Small++; break;
                    case 22: crimpMH.EndingTwist6000_Small++; break;
                    case 23: crimpMH.EndingTwist9000_Small++; break;
                    case 31: crimpMH.EndingTwist3000_Duplex++; break;
                    case 32: crimpMH.EndingTwist6000_Duplex++; break;
                    case 33: crimpMH.EndingTwist9000_Duplex++; break;
                    case 99: crimpMH.EndingTwist3Core++; break;
                    default: break;
                }
            }
            // Concatenating fpc1 to fpc5 treats nulls as empty strings, so one Contains call
            // covers all five. fpc itself is not part of this check.
            if ((sub.fpc1 + sub.fpc2 + sub.fpc3 + sub.fpc4 + sub.fpc5).Contains("SPOT")) crimpMH.EndingSpotTaping++;
            if ((sub.tpc1 + sub.tpc2 + sub.tpc3 + sub.tpc4 + sub.tpc5).Contains("SPOT")) crimpMH.EndingSpotTaping++;
        }

        /// <summary>
        /// Builds a two-digit code. The tens digit is 20 for thin wires (sq under 0.3 with dim
        /// between 269 and 6000, exclusive), 30 when the library wire's SpotMaterialCode is AE, and
        /// 10 otherwise. The units digit is 1 below 2000, 2 below 4000 and 3 above that, so a 0.5
        /// wire of dim 3500 with another spot code gives 12.
        /// </summary>
        private int getTwistType(WireSubRecordDX sub)
        {
            // XXXX and ZZZZ wires return 0, which matches no case in analyTwist.
            if (sub.w_name.Equals("XXXX") || sub.w_name.Equals("ZZZZ")) return 0;
            int mat = 0;
            int len = 0;
            if (sub.sq < 0.3 && sub.dim > 269 && sub.dim < 6000) //good
            {
                mat = 20;
            }
            else
            {
                // A wire name not found in LibWire falls back to 10.
                if (LibWire.Any(w => w.MaterialCode.Equals(sub.w_name)))
                {
                    GeneralWire wireInfo = LibWire.First(w => w.MaterialCode.Equals(sub.w_name));
                    mat = (wireInfo.SpotMaterialCode.Equals("AE")) ? 30 : 10;
                }
                else
                {
                    mat = 10;
                }
            }
            if (sub.dim < 2000) len = 1;
            else if(sub.dim < 4000) len = 2;
            else len = 3;

            return mat + len;
        }

        /// <summary>
        /// Assigns each joint number a type and builds jointCrimpMap alongside. '#' records first
        /// claim their joint numbers as SHIELD, and later passes add the missing numbers. DOUBLE
        /// overwrites when the double end has a connector id, and USM overwrites for USM terminals.
        /// Any M-joint number becomes JOINT unless it is USM, even if it was SHIELD or DOUBLE.
        /// </summary>
        private Dictionary<int, string> getJointTypeMap(List<WireSubRecordDX> sublist)
        {
            Dictionary<int, string> jointNoMap = new Dictionary<int, string>();
            jointCrimpMap = new Dictionary<int, jointCrimpMap>();

            #region SHILD JOINTTYPE BY CIRSUB

            foreach (WireSubRecordDX i in sublist.Where(sl => sl.cir_no.Contains("#")))
            {
                if (i.sl > 0)
                {
                    if (!jointNoMap.ContainsKey(i.sl)) jointNoMap.Add(i.sl, "SHIELD");
                }
                if (i.sr > 0)
                {
                    if (!jointNoMap.ContainsKey(i.sr)) jointNoMap.Add(i.sr, "SHIELD");
                }
            }            

            #endregion

            foreach (WireSubRecordDX i in sublist)
            {
                if (i.tl > 0)
                {
                    if (!jointNoMap.ContainsKey(i.tl)) jointNoMap.Add(i.tl, "");
                    if (!string.IsNullOrEmpty(i.l_c_id))
                        jointNoMap[i.tl] = "DOUBLE";
                }
                if(i.tr > 0)
                {
                    if (!jointNoMap.ContainsKey(i.tr)) jointNoMap.Add(i.tr, "");
                    if (!string.IsNullOrEmpty(i.r_c_id))
                        jointNoMap[i.tr] = "DOUBLE";
                }
                if(i.sl > 0)
                {
                    if (!jointNoMap.ContainsKey(i.sl)) jointNoMap.Add(i.sl, "JOINT");
                    if (i.ftml.Equals("USM")) jointNoMap[i.sl] = "USM";
                }
                if(i.sr > 0)
                {
                    if (!jointNoMap.ContainsKey(i.sr)) jointNoMap.Add(i.sr, "JOINT");
                    if (i.ttml.Equals("USM")) jointNoMap[i.sr] = "USM";
                }
                if(i.m1 > 0)
                {
                    if (!jointNoMap.ContainsKey(i.m1)) jointNoMap.Add(i.m1, "");
                    if (!jointNoMap[i.m1].Equals("USM")) jointNoMap[i.m1] = "JOINT";
                }
                if (i.m2 > 0)
                {
                    if (!jointNoMap.ContainsKey(i.m2)) jointNoMap.Add(i.m2, "");
                    if (!jointNoMap[i.m2].Equals("USM")) jointNoMap[i.m2] = "JOINT";
                }
                if (i.m3 > 0)
                {
                    if (!jointNoMap.ContainsKey(i.m3)) jointNoMap.Add(i.m3, "");
                    if (!jointNoMap[i.m3].Equals("USM")) jointNoMap[i.m3] = "JOINT";
                }
                if(i.m4 > 0)
                {
                    if (!jointNoMap.ContainsKey(i.m4)) jointNoMap.Add(i.m4, "");
                    if (!jointNoMap[i.m4].Equals("USM")) jointNoMap[i.m4] = "JOINT";
                }
            }

            // For every joint number, sums the sq of all wires that reference it as sl, sr, tl, tr
            // or m1 to m4. Two 0.5 wires on sl and one 1.25 wire on sr give 2.25. Only sl and sr
            // wires decide the shrinkTube flag.
            jointCrimpMap newJointMap;
            foreach (KeyValuePair<int,string> jno in jointNoMap)
            {
                newJointMap = new jointCrimpMap();
                newJointMap.joinType = jno.Value;
                foreach (WireSubRecordDX sub in sublist.Where(sb => sb.sl.Equals(jno.Key)))
                {
                    newJointMap.sumOfSQ += sub.sq;
                    newJointMap.shirinkTube = getJointTube(sub, newJointMap.shirinkTube, "L");
                }
                foreach (WireSubRecordDX sub in sublist.Where(sb => sb.sr.Equals(jno.Key)))
                {
                    newJointMap.sumOfSQ += sub.sq;
                    newJointMap.shirinkTube = getJointTube(sub, newJointMap.shirinkTube, "R");
                }
                foreach (WireSubRecordDX sub in sublist.Where(sb => sb.tl.Equals(jno.Key)))
                {
                    newJointMap.sumOfSQ += sub.sq;
                }
                foreach (WireSubRecordDX sub in sublist.Where(sb => sb.tr.Equals(jno.Key)))
                {
                    newJointMap.sumOfSQ += sub.sq;
                }
                //MJOINT                
                foreach (WireSubRecordDX sub in sublist.Where(sb => sb.m1.Equals(jno.Key)))
                {
                    newJointMap.sumOfSQ += sub.sq;
                }
                foreach (WireSubRecordDX sub in sublist.Where(sb => sb.m2.Equals(jno.Key)))
                {
                    newJointMap.sumOfSQ += sub.sq;
                }
                foreach (WireSubRecordDX sub in sublist.Where(sb => sb.m3.Equals(jno.Key)))
                {
                    newJointMap.sumOfSQ += sub.sq;
                }
                foreach (WireSubRecordDX sub in sublist.Where(sb => sb.m4.Equals(jno.Key)))
                {
                    newJointMap.sumOfSQ += sub.sq;
                }
                jointCrimpMap.Add(jno.Key, newJointMap);
            }

            return jointNoMap;
        }

        /// <summary>
        /// Once a tube is found the flag stays true, so one tubed wire marks the whole joint. HSC
        /// or HMT in fpc to fpc3 (for L) or in tpc to tpc3 (for R) counts as a tube.
        /// </summary>
        private bool getJointTube(WireSubRecordDX sub, bool isTube, string arr)
        {
            if (isTube) return true;

            if (arr.Equals("L"))
            {
                if (sub.fpc != null && (sub.fpc.Contains("HSC") || sub.fpc.Contains("HMT"))) return true;
                if (sub.fpc1 != null && (sub.fpc1.Contains("HSC") || sub.fpc1.Contains("HMT"))) return true;
                if (sub.fpc2 != null && (sub.fpc2.Contains("HSC") || sub.fpc2.Contains("HMT"))) return true;
                if (sub.fpc3 != null && (sub.fpc3.Contains("HSC") || sub.fpc3.Contains("HMT"))) return true;
            }
            if (arr.Equals("R"))
            {
                if (sub.tpc != null && (sub.tpc.Contains("HSC") || sub.tpc.Contains("HMT"))) return true;
                if (sub.tpc1 != null && (sub.tpc1.Contains("HSC") || sub.tpc1.Contains("HMT"))) return true;
                if (sub.tpc2 != null && (sub.tpc2.Contains("HSC") || sub.tpc2.Contains("HMT"))) return true;
                if (sub.tpc3 != null && (sub.tpc3.Contains("HSC") || sub.tpc3.Contains("HMT"))) return true;
            }

            return false;
        }

        /// <summary>
        /// Groups wires by twist id, skipping empty ids and shield groups. A twist id used by a
        /// single wire still forms a group of one.
        /// </summary>
        private Dictionary<string, List<WireSubRecordDX>> getTwistMap(List<WireSubRecordDX> sublist, Dictionary<string, int> coreMap)
        {
            Dictionary<string, List<WireSubRecordDX>> twistList = new Dictionary<string, List<WireSubRecordDX>>();
            foreach (WireSubRecordDX i in sublist)
            {
                if(!string.IsNullOrEmpty(i.tw) && !coreMap.ContainsKey(i.tw))
                {
                    if (!twistList.ContainsKey(i.tw)) twistList.Add(i.tw, new List<WireSubRecordDX>());
                    twistList[i.tw].Add(i);
                }
            }
            return twistList;
        }

        /// <summary>
        /// Finds wires with a ferrite code on either side, checking the left side first so it wins.
        /// That side tag is then spread to every wire of the same twist group or, for untwisted
        /// wires, to every wire touching the connector number on that side. The first tag a wire
        /// receives is kept.
        /// </summary>
        private Dictionary<string, string> getFerriteMap(List<WireSubRecordDX> sublist, Dictionary<string, List<WireSubRecordDX>> twistMap)
        {
            Dictionary<string, string> ferriteMap = new Dictionary<string, string>();
            Dictionary<string, string> ferriteMap1 = new Dictionary<string, string>();
            List<string> Connection = new List<string>();
            string mattype;

            foreach (WireSubRecordDX i in sublist)
            {
                Connection = new List<string>();
                if (!string.IsNullOrEmpty(i.fpc)) Connection.Add(i.fpc);
                if (!string.IsNullOrEmpty(i.fpc1)) Connection.Add(i.fpc1);
                if (!string.IsNullOrEmpty(i.fpc2)) Connection.Add(i.fpc2);
                if (!string.IsNullOrEmpty(i.fpc3)) Connection.Add(i.fpc3);

                foreach(string p in Connection)
                {
                    mattype = getMattypeByInternalNumber(p);
                    if (mattype.Equals("C_SEAL_WIRE_FERRITE"))
                    {
                        // When one wire has several ferrites, the first side recorded is kept.
                        if (!ferriteMap1.ContainsKey(i.cir_no))
                            ferriteMap1.Add(i.cir_no, "fpc");
                    }
                }

                Connection = new List<string>();
                if (!string.IsNullOrEmpty(i.tpc)) Connection.Add(i.tpc);
                if (!string.IsNullOrEmpty(i.tpc1)) Connection.Add(i.tpc1);
                if (!string.IsNullOrEmpty(i.tpc2)) Connection.Add(i.tpc2);
                if (!string.IsNullOrEmpty(i.tpc3)) Connection.Add(i.tpc3);

                foreach (string p in Connection)
                {
                    mattype = getMattypeByInternalNumber(p);
                    if (mattype.Equals("C_SEAL_WIRE_FERRITE"))
                    {
                        if (!ferriteMap1.ContainsKey(i.cir_no))
                            ferriteMap1.Add(i.cir_no, "tpc");
                    }
                }
            }

            foreach (KeyValuePair<string, string> cirNo in ferriteMap1)
            {
                // First returns the earliest record with this circuit number.
                WireSubRecordDX ferriteSub = sublist.First(sub => sub.cir_no.Equals(cirNo.Key));
                if (!string.IsNullOrEmpty(ferriteSub.tw))
                {
                    List<WireSubRecordDX> twistWires = twistMap[ferriteSub.tw];
                    foreach (WireSubRecordDX tw in twistWires)
                    {
                        if (!ferriteMap.ContainsKey(tw.cir_no)) ferriteMap.Add(tw.cir_no, cirNo.Value);
                    }
                }
                else
                {
                    // Uses f_cno for a left-side ferrite and t_cno for a right-side one, matching
                    // wires whose either end has that connector number.
                    string mCno = (cirNo.Value.Equals("fpc")) ? ferriteSub.f_cno : ferriteSub.t_cno;
                    IEnumerable<WireSubRecordDX> moduleWires = sublist.Where(sub => (sub.f_cno.Equals(mCno) || sub.t_cno.Equals(mCno)));
                    foreach (WireSubRecordDX tw in moduleWires)
                    {
                        if (!ferriteMap.ContainsKey(tw.cir_no)) ferriteMap.Add(tw.cir_no, cirNo.Value);
                    }
                }
            }

            return ferriteMap;
        }

        /// <summary>
        /// Counts cores per shield group: each '#' record names a group by its twist id, and every
        /// non-'#' wire with that id is one core. Two '#' records with the same twist id make Add
        /// throw.
        /// </summary>
        private Dictionary<string, int> getShieldMap(List<WireSubRecordDX> sublist)
        {
            Dictionary<string, int> shieldMap = new Dictionary<string, int>();

            #region GET SHIELDCORE
            foreach (WireSubRecordDX sub in sublist)
            {                
                if (sub.cir_no.Contains("#"))
                {
                    shieldMap.Add(sub.tw, 0);
                }
            }
            #endregion

            #region GET SHIELD CORECNT
            // shieldCoreList is replaced on every call, including the calls from getSemiAutoSeal
            // during loading. CRIMP_MH_Analist calls this again so that the list matches the part
            // under analysis.
            this.shieldCoreList = new List<string>();
            foreach (WireSubRecordDX sub in sublist)
            {
                if (!sub.cir_no.Contains("#") && shieldMap.ContainsKey(sub.tw))
                {
                    shieldMap[sub.tw] ++;
                    this.shieldCoreList.Add(sub.cir_no);
                }
            }
            #endregion

            return shieldMap;
        }

        /// <summary>
        /// Collects, per shield group and side, the tube-like codes (those containing HSC, HMT or
        /// A0150) of all wires in the group. Duplicates are kept, and getCrimpType merges the codes
        /// into the ends of the group's '#' record.
        /// </summary>
        private void getShieldTubeMap(List<WireSubRecordDX> sublist)
        {
            this.shieldLeftTubeMap = new Dictionary<string, List<string>>();
            this.shieldRightTubeMap = new Dictionary<string, List<string>>();

            #region NEW ADD SHIELDWIRE IN TUBE
            foreach (WireSubRecordDX sub in sublist)
            {
                if (sub.cir_no.Contains("#"))
                {
                    this.shieldLeftTubeMap.Add(sub.tw, new List<string>());
                    this.shieldRightTubeMap.Add(sub.tw, new List<string>());
                }
            }
            #endregion
            #region ADD LEFT SIDE TUBE LIST
            foreach (WireSubRecordDX sub in sublist)
            {
                if (this.shieldLeftTubeMap.ContainsKey(sub.tw))
                {
                    List<string> tubeType = new List<string>();
                    tubeType.Add(sub.fpc);
                    tubeType.Add(sub.fpc1);
                    tubeType.Add(sub.fpc2);
                    tubeType.Add(sub.fpc3);
                    foreach (string i in tubeType.Where(tb => tb != null && (tb.Contains("HSC") || tb.Contains("HMT") || tb.Contains("A0150"))))
                        this.shieldLeftTubeMap[sub.tw].Add(i);
                }
            }
            #endregion
            #region ADD RIGHT SIDE TUBE LIST
            foreach (WireSubRecordDX sub in sublist)
            {
                if (this.shieldRightTubeMap.ContainsKey(sub.tw))
                {
                    List<string> tubeType = new List<string>();
                    tubeType.Add(sub.tpc);
                    tubeType.Add(sub.tpc1);
                    tubeType.Add(sub.tpc2);
                    tubeType.Add(sub.tpc3);
                    foreach (string i in tubeType.Where(tb => tb != null && (tb.Contains("HSC") || tb.Contains("HMT") || tb.Contains("A0150"))))
                        this.shieldRightTubeMap[sub.tw].Add(i);
                }
            }
            #endregion
        }

        /// <summary>
        /// A USM joint is duplex when some wire has it as sl and some wire has it as sr. Joints
        /// with wires on one side only map to false.
        /// </summary>
        private Dictionary<int, bool> getUsmMap(Dictionary<int, string> wireJointMap, List<WireSubRecordDX> subList)
        {
            Dictionary<int, bool> usmMap = new Dictionary<int, bool>();
            bool hasL;
            bool hasR;
            foreach (KeyValuePair<int, string> i in wireJointMap.Where(wj => wj.Value.Equals("USM")))
            {
                int jNo = i.Key;
                hasL = subList.Any(sb => sb.sl.Equals(jNo));
                hasR = subList.Any(sb => sb.sr.Equals(jNo));
                usmMap.Add(jNo, hasL && hasR);
            }
            return usmMap;
        }

        /// <summary>
        /// Returns the MaterialType of the first library part with this internal number, or an
        /// empty string when none matches.
        /// </summary>
        private string getMattypeByInternalNumber(string mInternalNumber)
        {
            string mattype = "";
            foreach (Part mat in LibAllMaterial.Where(all => all.InternalNumber.Equals(mInternalNumber)))
            {
                return mat.MaterialType;
            }
            return mattype;
        }

        /// <summary>
        /// Builds seal candidates across parts and skips wires with excluded names. A wire with a
        /// cavity seal on either end joins a group keyed by shield label, left seal and right seal.
        /// It adds its part's plan to the group and its circuit under its part number.
        /// </summary>
        private void getSemiAutoSeal(Dictionary<string, semiAutoSealMap> sSealMap, MFGSubDataPool ptnData, int plan)
        {
            Dictionary<string, int> coreMap = getShieldMap(ptnData.SubList);
            foreach (WireSubRecordDX sub in ptnData.SubList)
            {
                if (sub.w_name.Contains("PRET")) continue;
                if (sub.w_name.Contains("XXXX")) continue;
                if (sub.w_name.Contains("ZZZZ")) continue;

                // The label marks shield cores so they form separate groups; other wires use an
                // empty label.
                string wName = coreMap.ContainsKey(sub.tw) ? "실드와이어" : "";
                semiAutoSealMap sealMap = new semiAutoSealMap
                {
                    w_name = wName,
                    sq = sub.sq,
                    plan_D = plan,
                    ftml = sub.ftml,
                    ttml = sub.ttml
                };
                bool hasSeal = false;

                List<string> methods = new List<string>();
                if (!string.IsNullOrEmpty(sub.fpc)) methods.Add(sub.fpc);
                if (!string.IsNullOrEmpty(sub.fpc1)) methods.Add(sub.fpc1);
                if (!string.IsNullOrEmpty(sub.fpc2)) methods.Add(sub.fpc2);
                if (!string.IsNullOrEmpty(sub.fpc3)) methods.Add(sub.fpc3);
                foreach (string mat in methods)
                {
                    if (mat.Equals("SPOT")) continue;
                    if (LibCavitySeal.Any(ls => ls.InternalNumber.Equals(mat)))
                    {
                        sealMap.fSeal = mat;
                        hasSeal = true;
                    }
                    else
                    {
                        // Non-seal codes overwrite fpc, so the last one in the order fpc to fpc3
                        // is kept.
                        sealMap.fpc = mat;
                    }
                }

                methods = new List<string>();
                if (!string.IsNullOrEmpty(sub.tpc)) methods.Add(sub.tpc);
                if (!string.IsNullOrEmpty(sub.tpc1)) methods.Add(sub.tpc1);
                if (!string.IsNullOrEmpty(sub.tpc2)) methods.Add(sub.tpc2);
                if (!string.IsNullOrEmpty(sub.tpc3)) methods.Add(sub.tpc3);
                foreach (string mat in methods)
                {
                    if (mat.Equals("SPOT")) continue;
                    if (LibCavitySeal.Any(ls => ls.InternalNumber.Equals(mat)))
                    {
                        sealMap.tSeal = mat;
                        hasSeal = true;
                    }
                    else
                    {
                        sealMap.tpc = mat;
                    }
                }

                if (sub.m1 > 0) sealMap.mStrip = "M/STRIP";

                // Orders the ends so a sealed end comes first; with seals on both ends, the one
                // that sorts lower comes first. A wire sealed only at the right with seal S2
                // becomes fSeal S2, with the right terminal and code moved left and the other side
                // blanked. For a non-shield wire that gives the key "|S2|".
                if (hasSeal)
                {
                    //씰이 있는 쪽을 좌측으로 정렬
                    if (string.IsNullOrEmpty(sealMap.fSeal)
                        || (!string.IsNullOrEmpty(sealMap.tSeal) && string.Compare(sealMap.fSeal, sealMap.tSeal) > 0))
                    {
                        string fSeal = sealMap.fSeal;
                        string fTml = string.IsNullOrEmpty(fSeal) ? "" : sealMap.ftml;
                        string fPc = string.IsNullOrEmpty(fSeal) ? "" : sealMap.fpc;
                        string tSeal = sealMap.tSeal;
                        string tTml = string.IsNullOrEmpty(tSeal) ? "" : sealMap.ttml;
                        string tPc = string.IsNullOrEmpty(tSeal) ? "" : sealMap.tpc;
                        sealMap.fSeal = tSeal;
                        sealMap.ftml = tTml;
                        sealMap.fpc = tPc;
                        sealMap.tSeal = fSeal;
                        sealMap.ttml = fTml;
                        sealMap.tpc = fPc;
                    }
                    // sortNo is 1 for seals on both ends and 2 for a single seal.
                    if (string.IsNullOrEmpty(sealMap.tSeal)) sealMap.sortNo = 2;
                    if (!string.IsNullOrEmpty(sealMap.tSeal)) sealMap.sortNo = 1;

                    string key = sealMap.w_name + "|" + sealMap.fSeal + "|" + sealMap.tSeal;
                    if (sSealMap.ContainsKey(key))
                    {
                        // An existing group keeps its first wire's details and only adds this
                        // plan, so identical wires in one part add the plan once per wire.
                        sSealMap[key].plan_D += sealMap.plan_D;
                    }
                    else
                    {
                        sSealMap.Add(key, sealMap);
                    }
                    if (sSealMap[key].cWireList.ContainsKey(ptnData.PartNumber))
                    {
                        sSealMap[key].cWireList[ptnData.PartNumber].Add(sub.cir_no);
                    }
                    else
                    {
                        sSealMap[key].cWireList.Add(ptnData.PartNumber, new List<string> { sub.cir_no });
                    }
                }
            }
        }

        /// <summary>
        /// Cut candidates are wires from _autoH up to 8 in size, excluding PRET, XXXX and ZZZZ
        /// names. They are keyed by circuit number alone, so the first part listing a circuit
        /// number supplies its entry and plan, and later parts with the same number are ignored.
        /// </summary>
        private void getSemiAutoCut(Dictionary<string, semiAutoCutMap> sCutMap, MFGSubDataPool ptnData, int plan)
        {
            foreach (WireSubRecordDX sub in ptnData.SubList)
            {
                if (sub.w_name.Contains("PRET")) continue;
                if (sub.w_name.Contains("XXXX")) continue;
                if (sub.w_name.Contains("ZZZZ")) continue;
                if (sub.sq > 8) continue;
                if (sub.sq < _autoH) continue;

                semiAutoCutMap cutMap = new semiAutoCutMap
                {
                    cir_no = sub.cir_no,
                    w_name = sub.w_name,
                    sq = sub.sq,
                    ftml = sub.ftml,
                    fpc = sub.fpc,
                    ttml = sub.ttml,
                    tpc = sub.tpc,
                    plan_D = plan
                };
                if (sCutMap.ContainsKey(cutMap.cir_no)) continue;
                sCutMap.Add(cutMap.cir_no, cutMap);
            }
        }

        /// <summary>
        /// Finds the double-crimp pair numbers of one part that are suitable for automation and
        /// groups them by terminals.
        /// </summary>
        private void getAutoDouble(Dictionary<string, autoDouble> sDblMap, MFGSubDataPool ptnData, int plan)
        {
            List<int> doubleNoList = new List<int>();
            List<int> exceptNoList = new List<int>();
            List<string> shieldTwList = new List<string>();

            foreach (WireSubRecordDX sub in ptnData.SubList.Where(sb => sb.cir_no.Contains("#")))
            {
                shieldTwList.Add(sub.tw);
            }

            foreach (WireSubRecordDX sub in ptnData.SubList.Where(sb => sb.tl > 0 || sb.tr > 0))
            {
                // Wires in shield groups are left out entirely.
                if (shieldTwList.Contains(sub.tw)) continue;

                if (sub.tl > 0)
                {
                    if (!doubleNoList.Contains(sub.tl)) doubleNoList.Add(sub.tl);
                    // A pair number is excluded when one of its wires has an M-strip or a process
                    // code on its other end. It is also excluded when a wire has double numbers on
                    // both ends (this excludes the left number) or sits in a chosen seal group.
                    if (sub.m1 > 0) exceptNoList.Add(sub.tl);
                    if (!string.IsNullOrEmpty(sub.tpc)) exceptNoList.Add(sub.tl);
                }
                if (sub.tr > 0)
                {
                    if (!doubleNoList.Contains(sub.tr)) doubleNoList.Add(sub.tr);
                    if (sub.m1 > 0) exceptNoList.Add(sub.tr);
                    if (!string.IsNullOrEmpty(sub.fpc)) exceptNoList.Add(sub.tr);
                }
                if (sub.tl > 0 && sub.tr > 0) exceptNoList.Add(sub.tl);

                foreach (semiAutoSealMap sealMap in this.saS_List.Where(sm => sm.cWireList.ContainsKey(ptnData.PartNumber)))
                {
                    if (sealMap.cWireList[ptnData.PartNumber].Contains(sub.cir_no))
                    {
                        if (sub.tl > 0) exceptNoList.Add(sub.tl);
                        if (sub.tr > 0) exceptNoList.Add(sub.tr);
                    }
                }
            }

            foreach (int no in exceptNoList)
            {
                doubleNoList.Remove(no);
            }

            foreach (int dNo in doubleNoList)
            {
                autoDouble dbl = new autoDouble();
                List<string> terminals = new List<string>();
                List<WireSubRecordDX> pair = ptnData.SubList.Where(sb => sb.tl == dNo || sb.tr == dNo).ToList();
                // A usable pair is exactly two wires sharing the number, with equal wire name,
                // size and colour.
                if (pair.Count() != 2) continue;
                if (pair[0].w_name != pair[1].w_name || pair[0].sq != pair[1].sq || pair[0].color != pair[1].color) continue;

                // Each wire contributes the terminal on its far end, or - when that is empty.
                // doubleTml is the terminal at the shared end, taken from the later wire if both
                // have one.
                string otherTml = "-";
                if (pair[0].tl == dNo)
                {
                    if (!string.IsNullOrEmpty(pair[0].ftml)) dbl.doubleTml = pair[0].ftml;
                    if (!string.IsNullOrEmpty(pair[0].ttml)) otherTml = pair[0].ttml;
                }
                if (pair[0].tr == dNo)
                {
                    if (!string.IsNullOrEmpty(pair[0].ttml)) dbl.doubleTml = pair[0].ttml;
                    if (!string.IsNullOrEmpty(pair[0].ftml)) otherTml = pair[0].ftml;
                }
                terminals.Add(otherTml);

                otherTml = "-";
                if (pair[1].tl == dNo)
                {
                    if (!string.IsNullOrEmpty(pair[1].ftml)) dbl.doubleTml = pair[1].ftml;
                    if (!string.IsNullOrEmpty(pair[1].ttml)) otherTml = pair[1].ttml;
                }
                if (pair[1].tr == dNo)
                {
                    if (!string.IsNullOrEmpty(pair[1].ttml)) dbl.doubleTml = pair[1].ttml;
                    if (!string.IsNullOrEmpty(pair[1].ftml)) otherTml = pair[1].ftml;
                }
                terminals.Add(otherTml);
                // Sorting makes the key independent of wire order: far terminals T9 and T3 with
                // double terminal T1 give the key T1|T3|T9.
                terminals.Sort();

                dbl.terminals = terminals;
                dbl.sq = pair[0].sq;
                dbl.color = pair[0].color;
                dbl.w_name = pair[0].w_name;
                dbl.plan_D = plan;

                string key = dbl.doubleTml + "|" + terminals[0] + "|" + terminals[1];
                if (sDblMap.ContainsKey(key))
                {
                    // A repeated combination adds the plan once per pair and records both circuits
                    // and the pair number under the part.
                    sDblMap[key].plan_D += plan;
                }
                else
                {
                    sDblMap.Add(key, dbl);
                }
                if (sDblMap[key].dWireList.ContainsKey(ptnData.PartNumber))
                {
                    sDblMap[key].dWireList[ptnData.PartNumber].Add(pair[0].cir_no);
                    sDblMap[key].dWireList[ptnData.PartNumber].Add(pair[1].cir_no);
                }
                else
                {
                    sDblMap[key].dWireList.Add(ptnData.PartNumber, new List<string> { pair[0].cir_no, pair[1].cir_no });
                }
                if (sDblMap[key].dPairList.ContainsKey(ptnData.PartNumber))
                {
                    sDblMap[key].dPairList[ptnData.PartNumber].Add(dNo);
                }
                else
                {
                    sDblMap[key].dPairList.Add(ptnData.PartNumber, new List<int> { dNo });
                }
            }
        }

        /// <summary>
        /// Builds M/STRIP candidates from wires with m1 set that are outside shield groups and not
        /// in a confirmed double pair. Ends are ordered so the terminal that sorts higher comes
        /// first, and seal ends whose seal was not selected are blanked. Wires with equal size,
        /// name, ends and M-joint pattern share a group.
        /// </summary>
        private void getAutoMstrip(Dictionary<string, autoMstrip> sMstripMap, Dictionary<string, autoDouble> sDblMap, Dictionary<string, semiAutoSealMap> sSealMap, MFGSubDataPool ptnData, int plan)
        {
            List<string> shldList = new List<string>();
            foreach (WireSubRecordDX sub in ptnData.SubList.Where(sb => sb.cir_no.Contains("#")))
            {
                shldList.Add(sub.tw);
            }

            foreach (WireSubRecordDX sub in ptnData.SubList.Where(sb => sb.m1 > 0 && !shldList.Contains(sb.tw)))
            {
                // Stays an empty map when the wire is in no confirmed seal group, so the blanking
                // below does nothing.
                semiAutoSealMap sealMap = new semiAutoSealMap();

                //자동 더블압착 대상은 제외
                if ((sub.tl > 0 || sub.tr > 0)
                    && sDblMap.Values.Any(db => db.dPairList.ContainsKey(ptnData.PartNumber)
                        && (db.dPairList[ptnData.PartNumber].Contains(sub.tl) || db.dPairList[ptnData.PartNumber].Contains(sub.tr))))
                {
                    continue;
                }

                foreach (semiAutoSealMap seal in sSealMap.Values)
                {
                    if (!seal.cWireList.ContainsKey(ptnData.PartNumber)) continue;
                    if (seal.cWireList[ptnData.PartNumber].Contains(sub.cir_no))
                    {
                        sealMap = seal;
                        break;
                    }
                }

                autoMstrip mStrip = new autoMstrip();
                mStrip.sq = sub.sq;
                mStrip.color = sub.color;
                mStrip.w_name = sub.w_name;
                mStrip.plan_D = plan;
                mStrip.M1 = sub.m1;
                mStrip.M2 = sub.m2;
                mStrip.M3 = sub.m3;
                mStrip.M4 = sub.m4;

                // CompareTo is a culture-sensitive comparison. The higher terminal goes to ftml,
                // and the joint labels follow their ends.
                if (sub.ftml.CompareTo(sub.ttml) > 0)
                {
                    mStrip.ftml = sub.ftml;
                    mStrip.fpc = sub.fpc;
                    mStrip.ttml = sub.ttml;
                    mStrip.tpc = sub.tpc;
                    mStrip.fjType = (sub.tl > 0) ? "쌍압착" : (sub.sl > 0) ? "조인트" : "";
                    mStrip.tjType = (sub.tr > 0) ? "쌍압착" : (sub.sr > 0) ? "조인트" : "";
                }
                else
                {
                    mStrip.ttml = sub.ftml;
                    mStrip.tpc = sub.fpc;
                    mStrip.ftml = sub.ttml;
                    mStrip.fpc = sub.tpc;
                    mStrip.tjType = (sub.tl > 0) ? "쌍압착" : (sub.sl > 0) ? "조인트" : "";
                    mStrip.fjType = (sub.tr > 0) ? "쌍압착" : (sub.sr > 0) ? "조인트" : "";
                }

                // When the seal in the group's first slot was not selected, whichever end carries
                // that seal code loses its terminal and code, so the key no longer depends on that
                // end.
                if (!string.IsNullOrEmpty(sealMap.fSeal) && !sealMap.fsel)
                {
                    if (mStrip.fpc.Equals(sealMap.fSeal))
                    {
                        mStrip.ftml = "";
                        mStrip.fpc = "";
                    }
                    if (mStrip.tpc.Equals(sealMap.fSeal))
                    {
                        mStrip.ttml = "";
                        mStrip.tpc = "";
                    }
                }
                if (!string.IsNullOrEmpty(sealMap.tSeal) && !sealMap.tsel)
                {
                    if (mStrip.fpc.Equals(sealMap.tSeal))
                    {
                        mStrip.ftml = "";
                        mStrip.fpc = "";
                    }
                    if (mStrip.tpc.Equals(sealMap.tSeal))
                    {
                        mStrip.ttml = "";
                        mStrip.tpc = "";
                    }
                }

                // Each M-joint column becomes 1 or 0. A 0.5 wire named W, with ends A/P and B/Q
                // and only m1 set, gives the key 0.5|W|A|P|1|0|0|0|B|Q.
                string m1 = (sub.m1 > 0) ? "1" : "0";
                string m2 = (sub.m2 > 0) ? "1" : "0";
                string m3 = (sub.m3 > 0) ? "1" : "0";
                string m4 = (sub.m4 > 0) ? "1" : "0";
                string key = mStrip.sq + "|" + mStrip.w_name + "|" + mStrip.ftml + "|" + mStrip.fpc + "|"
                    + m1 + "|" + m2 + "|" + m3 + "|" + m4 + "|" + mStrip.ttml + "|" + mStrip.tpc;

                if (sMstripMap.ContainsKey(key))
                {
                    sMstripMap[key].plan_D += plan;
                }
                else
                {
                    sMstripMap.Add(key, mStrip);
                }
                if (sMstripMap[key].mWireList.ContainsKey(ptnData.PartNumber))
                {
                    sMstripMap[key].mWireList[ptnData.PartNumber].Add(sub.cir_no);
                }
                else
                {
                    sMstripMap[key].mWireList.Add(ptnData.PartNumber, new List<string> { sub.cir_no });
                }
            }
        }

        /// <summary>
        /// For shield cores, sums each part's plan per terminal on ends without a cavity seal,
        /// across all parts of the run. analyShieldWire compares the total against 1000.
        /// </summary>
        private void getSldTmlHitCntMap(Dictionary<string, int> sldTmlHitCntMap, MFGSubDataPool ptnSubData, int plan)
        {
            List<string> sldTwList = new List<string>();
            foreach (WireSubRecordDX sub in ptnSubData.SubList.Where(s => s.cir_no.Contains("#")))
            {
                sldTwList.Add(sub.tw);
            }

            foreach (WireSubRecordDX sub in ptnSubData.SubList.Where(s => sldTwList.Contains(s.tw) && !s.cir_no.Contains("#")))
            {
                List<string> methods = new List<string>();
                bool hasSeal = false;
                if (!string.IsNullOrEmpty(sub.fpc)) methods.Add(sub.fpc);
                if (!string.IsNullOrEmpty(sub.fpc1)) methods.Add(sub.fpc1);
                if (!string.IsNullOrEmpty(sub.fpc2)) methods.Add(sub.fpc2);
                if (!string.IsNullOrEmpty(sub.fpc3)) methods.Add(sub.fpc3);
                foreach (string mat in methods)
                {
                    if (LibCavitySeal.Any(ls => ls.InternalNumber.Equals(mat))) hasSeal = true;
                }
                if (!hasSeal)
                {
                    // A new terminal starts at 0 and then takes the plan. A core with the same
                    // terminal on both unsealed ends and a Plan_D of 400 adds 800.
                    if (!sldTmlHitCntMap.ContainsKey(sub.ftml)) sldTmlHitCntMap.Add(sub.ftml, 0);
                    sldTmlHitCntMap[sub.ftml] += plan;
                }

                methods = new List<string>();
                hasSeal = false;
                if (!string.IsNullOrEmpty(sub.tpc)) methods.Add(sub.tpc);
                if (!string.IsNullOrEmpty(sub.tpc1)) methods.Add(sub.tpc1);
                if (!string.IsNullOrEmpty(sub.tpc2)) methods.Add(sub.tpc2);
                if (!string.IsNullOrEmpty(sub.tpc3)) methods.Add(sub.tpc3);
                foreach (string mat in methods)
                {
                    if (LibCavitySeal.Any(ls => ls.InternalNumber.Equals(mat))) hasSeal = true;
                }
                if (!hasSeal)
                {
                    if (!sldTmlHitCntMap.ContainsKey(sub.ttml)) sldTmlHitCntMap.Add(sub.ttml, 0);
                    sldTmlHitCntMap[sub.ttml] += plan;
                }
            }
        }

        /// <summary>
        /// Maps each circuit of a part to its chosen group's seal codes and selection flags. A
        /// circuit in several chosen groups takes the last one, and all circuits of one group share
        /// one object.
        /// </summary>
        private Dictionary<string, semiAutoSealMap> getSemiAutoSealPtn(string ptn)
        {
            Dictionary<string, semiAutoSealMap> ptnSealMap = new Dictionary<string, semiAutoSealMap>();
            semiAutoSealMap selMap;
            foreach (semiAutoSealMap sealMap in this.saS_List.Where(sm => sm.cWireList.ContainsKey(ptn)))
            {
                selMap = new semiAutoSealMap();
                selMap.fsel = sealMap.fsel;
                selMap.fSeal = sealMap.fSeal;
                selMap.tsel = sealMap.tsel;
                selMap.tSeal = sealMap.tSeal;
                foreach (string cirNo in sealMap.cWireList[ptn])
                {
                    if (ptnSealMap.ContainsKey(cirNo))
                    {
                        ptnSealMap[cirNo] = selMap;
                    }
                    else
                    {
                        ptnSealMap.Add(cirNo, selMap);
                    }
                }
            }
            return ptnSealMap;
        }

        #endregion

        #region CRIMP ANALYSIS

        //압착공수 계산에 사용
        public Dictionary<string, List<WireSubRecordDX>> ptnSubListMap;
        /// <summary>
        /// Rebuilt per part: maps a twist id to the wires of that twist group, with shield groups
        /// excluded.
        /// </summary>
        private Dictionary<string, List<WireSubRecordDX>> twistMap;
        /// <summary>
        /// Maps a circuit to "fpc" or "tpc", the side carrying a ferrite for the wire or its group.
        /// </summary>
        private Dictionary<string, string> ferriteMap;
        /// <summary>
        /// Maps the twist id of each shield group to its number of cores.
        /// </summary>
        private Dictionary<string, int> shieldMap;
        /// <summary>
        /// Per shield group, the tube codes from the left ends of its wires, read for '#' records.
        /// </summary>
        private Dictionary<string, List<string>> shieldLeftTubeMap;
        private Dictionary<string, List<string>> shieldRightTubeMap;
        /// <summary>
        /// Maps a USM joint number to true when wires attach on both of its sides.
        /// </summary>
        private Dictionary<int, bool> usmMap;
        /// <summary>
        /// Maps a joint number to SHIELD, DOUBLE, JOINT, USM or an empty string.
        /// </summary>
        private Dictionary<int, string> wireJointMap;
        /// <summary>
        /// Maps a joint number to its summed size and shrink-tube flag; the field shares its type's
        /// name.
        /// </summary>
        private Dictionary<int, jointCrimpMap> jointCrimpMap;
        /// <summary>
        /// Core circuits of shield groups; these circuits skip the Check_Gate count.
        /// </summary>
        private List<string> shieldCoreList;
        /// <summary>
        /// Connector locations used as lamp connectors in the current part.
        /// </summary>
        private List<string> LampConnList;

        /// <summary>
        /// Seal groups confirmed in the dialog, read by getAutoDouble, analyShieldWire and
        /// getSemiAutoSealPtn.
        /// </summary>
        public List<semiAutoSealMap> saS_List;

        /// <summary>
        /// Confirmed double groups; their dPairList decides isDoubleAuto in getCrimpType.
        /// </summary>
        public List<autoDouble> saD_List;

        /// <summary>
        /// Confirmed M/STRIP groups; their mWireList decides isMStripAuto.
        /// </summary>
        public List<autoMstrip> saM_List;

        //Library
        private IList<Part> LibAllMaterial;
        /// <summary>
        /// Any code equal to an InternalNumber in this list is treated as a wire seal.
        /// </summary>
        private IList<CavitySeal> LibCavitySeal;
        private IList<ConnectorHousing> LibEarthList;
        /// <summary>
        /// Searched by MaterialCode equal to the wire name, for the spot code in getTwistType.
        /// </summary>
        private IList<GeneralWire> LibWire;

        //반자동 씰압착 검색
        public Dictionary<string, semiAutoSealMap> saS_Dic;

        //반자동 절단기 검색
        public Dictionary<string, semiAutoCutMap> saC_Dic;

        //자동 더블압착 검색
        public Dictionary<string, autoDouble> saD_Dic;
        //자동 M/STRIP 검색
        public Dictionary<string, autoMstrip> saM_Dic;
        //단말압착 반자동 대상품번
        private Dictionary<string, int> sldTmlHitCntMap;
        
        //오류메시지
        public Dictionary<string, string> ErrMap;

        /// <summary>
        /// Compared with each part's Plan_D in analyShieldWire. The other three settings go only to
        /// the dialogs.
        /// </summary>
        private int _sldSealCrimp;      //단말압착재 수작업 대비 생산량
        private int _crimpSeal;         //실재압착 수작업 대비 생산량
        private int _crimpDouble;        //더블압착 수작업 대비 생산량
        private int _crimpMStrip;        //M/STRIP압착 수작업 대비 생산량
        /// <summary>
        /// Set from PartListCrimp on the database path only.
        /// </summary>
        private double LotCnt;
        private string _plantName;

        //talrimex cad
        private Dictionary<string, double> crimpSpec;
        /// <summary>
        /// Part rows whose Plan_Y, Plan_M and Plan_D feed the results on the dictionary path.
        /// </summary>
        private List<ManHourPartList> selPartList;
        #endregion

        /// <summary>
        /// Cut-off for automatic cutting and for special-cut binning; both constructors set it to
        /// 5.0.
        /// </summary>
        private double _autoH;
    }
}
