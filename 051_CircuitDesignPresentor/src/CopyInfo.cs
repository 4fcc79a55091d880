/*
 * Builds a snapshot of the current selection in a circuit design for copy and cut. The snapshot
 * holds deep copies of the selected figures, keyed by unique name, and a CopyDocument built from
 * their ids and categories. The design-based constructor runs CopyPair, which filters the selected
 * figures and pulls in their follow texts and table cell texts. While it filters, it also fills
 * the wire, multicore, splice, device and annotation maps. RepairAll then reads those maps to drop
 * or add figures so that connected items stay consistent. The copy constructor and Copy() produce
 * an independent snapshot from an existing one.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Schematic;
// using CommonLibrary2; (no file declares this namespace)
using Lemonade;
using ZenbeNex;
using System;
using System.Collections.Generic;
using System.Linq;
// using StringResources = CircuitDesignResource.PlotCircuitDesignResource; (no file declares this class; the alias is not used)

namespace CircuitDesignPresentor
{
    public class CopyInfo
    {
        /// <summary>
        /// Set only by the design-based constructor; every search and repair method below reads it,
        /// and they run only from that constructor.
        /// </summary>
        private readonly ICircuitDesign _design;
        /// <summary>
        /// Parent wire ids already handled by WireSelector, so the parent wire schm is handed back
        /// as realSchm only for the first selected segment of each wire.
        /// </summary>
        private Dictionary<string, int> _wireSchmSearchedMap = new Dictionary<string, int>();
        /// <summary>
        /// One evaluator per parent wire id, each holding the selected segments of that wire; after
        /// RepairWires it holds only the wires that passed.
        /// </summary>
        private Dictionary<string, WirePasteEvaluator> _wireEvaluators = new Dictionary<string, WirePasteEvaluator>();
        /// <summary>
        /// One evaluator per multicore parent, keyed by the first MatchIds key of its indicators.
        /// </summary>
        private Dictionary<string, MulticorePasteEvaluator> _multicoreEvaluators = new Dictionary<string, MulticorePasteEvaluator>();
        /// <summary>
        /// Splice schms seen among the selection, keyed by schm id and read only by RepairSplices.
        /// </summary>
        private Dictionary<string, SchmConn> _splices = new Dictionary<string, SchmConn>();
        /// <summary>
        /// Electrical device schms seen among the selection, keyed by schm id and read only by
        /// RepairElecDevices.
        /// </summary>
        private Dictionary<string, SchmConn> _elecDevices = new Dictionary<string, SchmConn>();
        /// <summary>
        /// Annotation schms seen among the selection, keyed by schm id and read only by
        /// RepairAnnotations.
        /// </summary>
        private Dictionary<string, SchmConn> _annotations = new Dictionary<string, SchmConn>();
        /// <summary>
        /// 디자인에서 선택된영역을 자체적으로 검색(유효성 확인건으로 Copy(),Cut()의 디자인에서 사용하도록 한다.
        /// </summary>
        /// <param name="design"></param>
        public CopyInfo(ICircuitDesign design)
        {
            // Must be set before CopyPair, which reads the design through this field.
            _design = design;
            // CopyPair and AddTableCellTexts add to this map, so it must exist before the call
            // below.
            PrimitiveFigureIds = new Dictionary<string, int>();
            // CopyPair also sets OnlyPrimitive, which the CopyDocument below receives, so this
            // call must come first.
            var pair = CopyPair(design.Presentor.SelectionService.SelectionFigures.Values);
            Figures = pair.FirstItem;
            // The document is built from the id-to-category map of the repaired copy set, not from
            // the raw selection.
            Document = new CopyDocument(design, pair.SecondItem, OnlyPrimitive);
            CopyMode = CopyMode.Deep;
            Grid = design.CDocument.Sheet.GridStepX;
        }

        /// <summary>
        /// 복사정보를 복사한다.
        /// </summary>
        /// <param name="ci"></param>
        public CopyInfo(CopyInfo ci)
        {
            // Figures are copied again without a selection service, so the dash styles of the live
            // selection are not touched.
            Figures = ci.CopyFigures();
            Document = new CopyDocument(ci.Document);
            // The dictionary reference is assigned, so both snapshots share one PrimitiveFigureIds
            // map.
            PrimitiveFigureIds = ci.PrimitiveFigureIds;
            OnlyPrimitive = ci.OnlyPrimitive;
            CopyMode = ci.CopyMode;
            Grid = ci.Grid;
        }

        /// <summary>
        /// 복사선택영역 객체와 복사문서 딕셔너리를 독립적으로 복사
        /// </summary>
        /// <returns></returns>
        public CopyInfo Copy()
        {
            CopyInfo ci = new CopyInfo(this);
            return ci;
        }
        /// <summary>
        /// Leaves Figures null, so Empty reports true until Figures is set.
        /// </summary>
        public CopyInfo() { }

        public Dictionary<string, IFigure> Figures
        {
            get;
            set;
        }
        public Dictionary<string, int> PrimitiveFigureIds
        {
            get;
            private set;
        }

        public CopyDocument Document
        {
            get;
            private set;
        }
        public CopyMode CopyMode
        {
            get;
            set;
        }
        /// <summary>
        /// document 정보 를 Make 하지 않음
        /// </summary>
        public bool OnlyPrimitive
        {
            get;
            private set;
        }
        public double Grid
        {
            get;
            set;
        }
        /// <summary>
        /// True when Figures is null or has no entries.
        /// </summary>
        public bool Empty
        {
            get
            {
                if (Figures == null) return true;
                else if (Figures.Count == 0) return true;
                else return false;
            }
        }

        /// <summary>
        /// 복사선택영역 와 복사문서 딕셔너리 dictionary 반환
        /// </summary>
        /// <param name="fs"></param>
        /// <returns></returns>
        private Pair<Dictionary<string, IFigure>, Dictionary<string, int>> CopyPair(IEnumerable<IFigure> fs)
        {
            // Copies accumulate here; the key is the figure's unique name, or the id of a follow
            // text or a table cell text.
            var copyFs = new Dictionary<string, IFigure>();
            // The Symbol layer is searched for the follow text figures of each kept schm.
            var followLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Symbol.ToString());

            // All selected ids, including skipped ones, so the selectors can ask whether a related
            // item is selected too; ToDictionary throws if two selected figures share a unique
            // name.
            Dictionary<string, int> selectionIds = fs.ToDictionary(f => f.UniqueName, f => f.Category);

            Dictionary<int, int> skipCatgs = SkipCatgList();
            // Starts true and becomes false as soon as any kept figure yields a non-null realSchm.
            OnlyPrimitive = true;

            foreach (IFigure f in fs)
            {
                string selectedId = f.UniqueName;
                // In the Logical or Physical module, or in Extended without a project,
                // SkipCatgList holds every EntityType value, so any figure whose category is a
                // defined EntityType is skipped here.
                if (skipCatgs.ContainsKey(f.Category)) continue;

                EntityType type = (EntityType)f.Category;
                if (type == EntityType.SchmDummy) continue;

                // A follow text or table cell text added earlier may already sit under this id.
                if (copyFs.ContainsKey(selectedId)) continue;

                string tag = f.Tag as string;
                // Figures tagged as table cell text are not copied on their own; they enter with
                // their table through AddTableCellTexts.
                if (!string.IsNullOrEmpty(tag) && tag.Contains("TABLE")) continue;

                SchmConn schm = FindQueries.Schm(_design, selectedId);
                // A selected id the schematic manager does not know counts as primitive; schm is
                // then expected to be null, and the evaluators and collectors ignore it.
                if (!_design.CDocument.SchematicConnMgr.Contains(selectedId))
                {
                    PrimitiveFigureIds.Add(selectedId, 0);
                }
                // Evaluators are filled before the selection check, so a rejected segment or
                // indicator still counts when its wire or multicore is evaluated.
                AddWireEvaluator(schm, type);
                AddMulticoreEvaluator(schm, type);

                SchmConn realSchm = null;
                // For most types realSchm is schm itself; for wire segments it is the parent wire
                // the first time and null after that.
                if (!ConsiderCopySelection(schm, selectionIds, out realSchm)) continue;

                // Only figures that pass the selector are recorded for the later repair steps.
                CollectSplice(schm);
                CollectElecDevice(schm);
                CollectAnnotation(schm);

                if (realSchm != null)
                {
                    OnlyPrimitive = false;
                    // Follow texts of the kept schm, or of the parent wire, are copied once even
                    // when several figures reference them.
                    foreach (string followKey in realSchm.FollowTexts.Values)
                    {
                        if (!copyFs.ContainsKey(followKey))
                        {
                            IFigure orgFollow = followLayer.FindFigure(followKey);
                            IFigure followF = CopyPasteUtil.DeepCopy(orgFollow, _design.Presentor.SelectionService);
                            copyFs.Add(followKey, followF);
                        }
                    }
                }

                IFigure newF = CopyPasteUtil.DeepCopy(f, _design.Presentor.SelectionService);

                copyFs.Add(selectedId, newF);

                // Returns at once when f is not a TableFigure; for a table, its cell texts are
                // added and marked as primitive.
                CopyPasteUtil.AddTableCellTexts(_design, f as TableFigure, copyFs, PrimitiveFigureIds);
            }

            // Runs only after every selected figure is processed, because each repair step looks
            // at the whole copy set.
            RepairAll(copyFs);

            // Built after the repair so the document lists exactly the figures that remain.
            Dictionary<string, int> ids = copyFs.ToDictionary(f => f.Key, v => v.Value.Category);

            var pair = new Pair<Dictionary<string, IFigure>, Dictionary<string, int>> (copyFs, ids);
            return pair;
        }

        /// <summary>
        /// Returns a set of categories to leave out of the copy; it is empty unless one of the
        /// module conditions below holds.
        /// </summary>
        private Dictionary<int, int> SkipCatgList()
        {
            Dictionary<int, int> skipCatgs = new Dictionary<int, int>();
           
			// In the Logical module every EntityType value is added, so every figure with a
			// defined entity category is skipped.
			if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.Logical.ToString())
			{
				Array arrSchType = Enum.GetValues(typeof(EntityType));
				foreach (var entityType in arrSchType)
				{
					int type = (int)entityType;
					if (!skipCatgs.ContainsKey(type)) skipCatgs.Add(type, 0);
				}
			}

			if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.Physical.ToString())
			{
				Array arrSchType = Enum.GetValues(typeof(EntityType));
				foreach (var entityType in arrSchType)
				{
					int type = (int)entityType;
					if (!skipCatgs.ContainsKey(type)) skipCatgs.Add(type, 0);
				}
			}

			// The Extended module skips the same categories only when the design has no project.
			if ((AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.Extended.ToString()) && _design.Project == null)
			{
				Array arrSchType = Enum.GetValues(typeof(EntityType));
				foreach (var entityType in arrSchType)
				{
					int type = (int)entityType;
					if (!skipCatgs.ContainsKey(type)) skipCatgs.Add(type, 0);
				}
			}

            return skipCatgs;
        }

        /// <summary>
        /// Records only the three splice types; a null schm, as for primitive figures, is ignored.
        /// </summary>
        private void CollectSplice(SchmConn spliceSchm)
        {
            if (spliceSchm == null) return;
            EntityType type = (EntityType)spliceSchm.Type;
            if (type == EntityType.SpliceHSingle
                || type == EntityType.SpliceHMulti
                || type == EntityType.SpliceVSingle)
            {
                _splices.Add(spliceSchm.Id, spliceSchm);
            }
        }

        private void CollectElecDevice(SchmConn elecDeviceSchm)
        {
            if (elecDeviceSchm == null) return;
            EntityType type = (EntityType)elecDeviceSchm.Type;
            if (type == EntityType.ElecDevice)
            {
                _elecDevices.Add(elecDeviceSchm.Id, elecDeviceSchm);
            }
        }
        private void CollectAnnotation(SchmConn annoSchm)
        {
            if (annoSchm == null) return;
            EntityType type = (EntityType)annoSchm.Type;
            if (type == EntityType.Annotation)
            {
                _annotations.Add(annoSchm.Id, annoSchm);
            }
        }

        /// <summary>
        /// Groups wire segments under their parent wire id; the evaluator and its parent schm
        /// lookup are created when the first segment of that wire arrives.
        /// </summary>
        private void AddWireEvaluator(SchmConn segmentSchm, EntityType cet)
        {
            if (segmentSchm == null) return;
            if (cet != EntityType.WireCable && cet != EntityType.WireSignal) return;

            string parId = segmentSchm.ParentId;
            WirePasteEvaluator wireEvaluator = null;
            if (_wireEvaluators.ContainsKey(parId))
            {
                wireEvaluator = _wireEvaluators[parId];
            }
            else
            {
                wireEvaluator = new WirePasteEvaluator(FindQueries.Schm(_design, parId));
                _wireEvaluators.Add(parId, wireEvaluator);
            }
            wireEvaluator.Segments.Add(segmentSchm.Id, segmentSchm);
        }

        /// <summary>
        /// Groups cluster indicators under their multicore parent; an indicator with an empty
        /// MatchIds throws at the list index below.
        /// </summary>
        private void AddMulticoreEvaluator(SchmConn indicatorSchm, EntityType cet)
        {
            if (indicatorSchm == null) return;
            if (cet != EntityType.HaveClusterConnector) return;

            string parId = new List<string>(indicatorSchm.MatchIds.Keys)[0];
            MulticorePasteEvaluator mcpEvaluator = null;
            if (_multicoreEvaluators.ContainsKey(parId))
            {
                mcpEvaluator = _multicoreEvaluators[parId];
            }
            else
            {
                SchmConn parSchm = FindQueries.Schm(_design, parId);
                // The evaluator needs both the parent schm and its connectivity entity.
                EntityConn parCvty = FindQueries.Cvty(_design, parSchm);
                mcpEvaluator = new MulticorePasteEvaluator(parSchm, parCvty);
                _multicoreEvaluators.Add(parId, mcpEvaluator);
            }
            mcpEvaluator.Indicators.Add(indicatorSchm.Id, indicatorSchm);
        }

        /// <summary>
        /// The order matters: multicores see only the wires that survived RepairWires, and splices
        /// and annotations check membership after the earlier removals.
        /// </summary>
        private void RepairAll(Dictionary<string, IFigure> copyFs)
        {
            RepairWires(copyFs);
            RepairMulticores(copyFs);
            RepairSplices(copyFs);
            RepairElecDevices(copyFs);
            RepairAnnotations(copyFs);
        }
        private void RepairMulticores(Dictionary<string, IFigure> copyFs)
        {
            foreach (MulticorePasteEvaluator mcp in _multicoreEvaluators.Values)
            {
                // Gives the evaluator the wire map after failed wires were removed, so it can see
                // which wires survive.
                mcp.WireEvaluators = _wireEvaluators;
                bool pasteFlag = mcp.Evaluate();
                if (pasteFlag == true) continue;
                else
                {
                    // A failed multicore loses every indicator still in the copy set, along with
                    // that indicator's follow texts and follow schms.
                    foreach (string key in mcp.Indicators.Keys)
                    {
                        if (copyFs.ContainsKey(key))
                        {
                            copyFs.Remove(key);

                            SchmConn mulcoreSchm = FindQueries.Schm(_design, key);
                            if (mulcoreSchm != null)
                                RepairFollowers(mulcoreSchm, copyFs);
                        }
                    }
                }
            }
        }

        private void RepairWires(Dictionary<string, IFigure> copyFs)
        {
            // Failed wire ids are removed after the loop, because removing from _wireEvaluators
            // while enumerating it would throw.
            List<string> toRemoveWireKeys = new List<string>();
            foreach (WirePasteEvaluator wpe in _wireEvaluators.Values)
            {
                bool pasteFlag = wpe.Evaluate();
                if (pasteFlag == true) continue;
                else
                {
                    toRemoveWireKeys.Add(wpe.WireSchm.Id);

                    // A failed wire loses all its copied segments and the follow texts of its
                    // parent wire.
                    foreach (string key in wpe.Segments.Keys)
                    {
                        if (copyFs.ContainsKey(key))
                            copyFs.Remove(key);
                    }

                    foreach (string key in wpe.WireSchm.FollowTexts.Values)
                    {
                        if (copyFs.ContainsKey(key))
                            copyFs.Remove(key);
                    }
                }
            }
            foreach (string key in toRemoveWireKeys)
            {
                _wireEvaluators.Remove(key);
            }
        }
        private void RepairSplices(Dictionary<string, IFigure> copyFs)
        {
            // Child figures come from the Drawing layer; their follow texts come from the Symbol
            // layer.
            ILayer symLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Symbol);
            ILayer followLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Drawing);
            foreach (SchmConn spliceSchm in _splices.Values)
            {
                // A splice whose first inner match was not copied is dropped together with its
                // followers.
                if (spliceSchm.InnerMatchIds.Count > 0)
                {
                    string matchId = spliceSchm.InnerMatchIds.Keys.First();
                    if (!copyFs.ContainsKey(matchId))
                    {
                        copyFs.Remove(spliceSchm.Id);
                        RepairFollowers(spliceSchm, copyFs);
                        continue;
                    }
                }

                // Only the first child is checked, and ChildIds must not be empty; a missing child
                // is deep copied in along with its follow texts.
                string childKey = spliceSchm.ChildIds.Keys.First();
                if (!copyFs.ContainsKey(childKey))
                {
                    IFigure orgF = followLayer.FindFigure(childKey);
                    // A child absent from the Drawing layer is left out, and the splice stays
                    // without it.
                    if (orgF == null)
                    {
                        continue;
                    }
                    IFigure f = CopyPasteUtil.DeepCopy(orgF, _design.Presentor.SelectionService);
                    copyFs.Add(childKey, f);

                    SchmConn cSchm = FindQueries.Schm(_design, childKey);
                    foreach (string followKey in cSchm.FollowTexts.Values)
                    {
                        if (!copyFs.ContainsKey(followKey))
                        {
                            IFigure orgFollow = symLayer.FindFigure(followKey);
                            IFigure followF = CopyPasteUtil.DeepCopy(orgFollow, _design.Presentor.SelectionService);
                            copyFs.Add(followKey, followF);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Like the child step of RepairSplices, but it walks every child of each device and has no
        /// inner-match check.
        /// </summary>
        private void RepairElecDevices(Dictionary<string, IFigure> copyFs) //한 도면에 복수개의 장치가 존재할 수 있으므로 RepairSplices에서 함께 처리하기에는 코드가 복잡해짐.
        {
            ILayer symLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Symbol);
            ILayer followLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Drawing);
            foreach (SchmConn devSchm in _elecDevices.Values)
            {
                Dictionary<string,string>.KeyCollection childKeys = devSchm.ChildIds.Keys;
                foreach (string childKey in childKeys)
                {
                    if (!copyFs.ContainsKey(childKey))
                    {
                        IFigure orgF = followLayer.FindFigure(childKey);
                        if (orgF == null)
                        {
                            continue;
                        }
                        IFigure f = CopyPasteUtil.DeepCopy(orgF, _design.Presentor.SelectionService);
                        copyFs.Add(childKey, f);

                        SchmConn cSchm = FindQueries.Schm(_design, childKey);
                        foreach (string followKey in cSchm.FollowTexts.Values)
                        {
                            if (!copyFs.ContainsKey(followKey))
                            {
                                IFigure orgFollow = symLayer.FindFigure(followKey);
                                IFigure followF = CopyPasteUtil.DeepCopy(orgFollow, _design.Presentor.SelectionService);
                                copyFs.Add(followKey, followF);
                            }
                        }
                    }
                }
            }
        }

        private void RepairAnnotations(Dictionary<string, IFigure> copyFs)
        {
            foreach (SchmConn annoSchm in _annotations.Values)
            {
                // _wireEvaluators now holds only wires that passed RepairWires, so an annotation
                // on a dropped wire is removed.
                if (!copyFs.ContainsKey(annoSchm.ParentId))
                {
                    if (_wireEvaluators.ContainsKey(annoSchm.ParentId)) continue; //annoSchm.ParentId 가 WireSchmId인 경우의 고려
                    copyFs.Remove(annoSchm.Id);
                }
            }
        }

        /// <summary>
        /// Removes the follow texts and follow schms of the given schm that are present in the copy
        /// set; absent ids are ignored.
        /// </summary>
        private void RepairFollowers(SchmConn schm, Dictionary<string, IFigure> copyFs)
        {
            foreach (string followKey in schm.FollowTexts.Values)
            {
                if (copyFs.ContainsKey(followKey))
                    copyFs.Remove(followKey);
            }
            foreach (string followKey in schm.FollowSchms.Values)
            {
                if (copyFs.ContainsKey(followKey))
                    copyFs.Remove(followKey);
            }
        }

        /// <summary>
        /// Returns whether a figure is kept; a null schm and any type not listed below are always
        /// kept with realSchm equal to schm.
        /// </summary>
        private bool ConsiderCopySelection(SchmConn schm, Dictionary<string, int> selectionIds, out SchmConn realSchm)
        {
            realSchm = schm;
            if (schm == null) return true;

            EntityType cet = (EntityType)schm.Type;
            switch (cet)
            {
            case EntityType.Pin:
            {
                return PinSelector(schm, selectionIds);
            }
            case EntityType.Annotation:
            {
                return AnnotationSelector(schm, selectionIds);
            }
            case EntityType.Connector:
            case EntityType.ManualConnector:
            case EntityType.LogicalConnector:
            {
                return ConnectorSelector(schm, selectionIds);
            }
            case EntityType.WireSignal:
            case EntityType.WireCable:
            {
                return WireSelector(schm, out realSchm);
            }
            case EntityType.SpliceHMulti:
            case EntityType.SpliceHSingle:
            case EntityType.SpliceVSingle:
            {
                return SpliceSelector(schm, selectionIds);
            }
            }
            return true;
        }
        /// <summary>
        /// A pin is kept only when its parent is in the selection.
        /// </summary>
        private static bool PinSelector(SchmConn schm, Dictionary<string, int> selectionIds)
        {
            string parId = schm.ParentId;
            if (selectionIds.ContainsKey(parId)) return true;
            return false;
        }

        /// <summary>
        /// Always keeps the segment; only the first segment seen for a wire returns the parent wire
        /// schm, so its follow texts are added once.
        /// </summary>
        private bool WireSelector(SchmConn schm, out SchmConn realSchm)
        {
            // 만약 선택된 대상이 WireInfo 관련 Figuer라면 Schm을 찾아옴.
            if (_wireSchmSearchedMap.ContainsKey(schm.ParentId))
            {
                realSchm = null;
            }
            else
            {
                realSchm = FindQueries.Schm(_design, schm.ParentId);
                _wireSchmSearchedMap.Add(schm.ParentId, 0);
            }

            return true;
        }

        /// <summary>
        /// An annotation without a parent is never copied.
        /// </summary>
        private bool AnnotationSelector(SchmConn schm, Dictionary<string, int> selectionIds)
        {
            if (!schm.ExistParent) return false;
            SchmConn pSchm = FindQueries.Schm(_design, schm.ParentId);
            EntityType pType = (EntityType)pSchm.Type;
            if (pType == EntityType.WireCable || pType == EntityType.WireSignal)
            {
                //연속된 Wire일 때,
                //최상단 Wire이면 Child도 선택되어 있을 때 복사
                //최상단 이외의 E-wire이면 최상단이 선택될 때 복사
                foreach (string childKey in pSchm.ChildIds.Keys)
                {
                    if (selectionIds.ContainsKey(childKey)) return true;
                }
            }
            else
            {
                // For a non-wire parent, the parent itself must be selected.
                if (selectionIds.ContainsKey(pSchm.Id)) return true;
            }
            return false;

        }
        /// <summary>
        /// Only in the Extended module, a connector with matches is kept when every match id is
        /// selected; in any other case it is kept.
        /// </summary>
        private bool ConnectorSelector(SchmConn schm, Dictionary<string, int> selectionIds)
        {
            if (schm.ExistMatchs && AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.Extended.ToString())
            {
                //말단에 도체가 없는 말단단자는 복사하지 않음.
                //항상 상대 말단단자와 짝을 이룸.
                foreach (string matchKey in schm.MatchIds.Keys)
                {
                    if (!selectionIds.ContainsKey(matchKey)) return false;
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// Only a SpliceHSingle without inner matches is tested; it is kept when at least two
        /// selected segments are glued to its first child.
        /// </summary>
        private bool SpliceSelector(SchmConn schm, Dictionary<string, int> selectionIds)
        {
            EntityType type = (EntityType)schm.Type;
            if (type != EntityType.SpliceHSingle) return true;
            if (schm.InnerMatchIds.Count > 0) return true;

            SchmConn mostExtendSchm = FindQueries.Schm(_design, new List<string>(schm.ChildIds.Keys)[0]);
            int childSegmentCount = 0;
            foreach (GluePoint gp in mostExtendSchm.GluePoints)
            {
                foreach (GlueElement ge in gp.Glueiers)
                {
                    if (selectionIds.ContainsKey(ge.SchemSegmentId))
                    {
                        childSegmentCount++;
                        // Example: glue elements on selected segments S1 and S2 bring the count to
                        // 2 and keep the splice; with only S1 the loop ends at 1 and it is
                        // dropped.
                        if (childSegmentCount >= 2) return true;
                    }
                }
            }
            //path에 한 개 이상 연결된 Splice는 복사하지 않음.
            if (childSegmentCount >= 2) return true;
            return false;
        }

        /// <summary>
        /// Deep copies every entry under the same key, passing no selection service so no dash
        /// style is changed.
        /// </summary>
        private Dictionary<string, IFigure> CopyFigures()
        {
            Dictionary<string, IFigure> figures = Figures;
            Dictionary<string, IFigure> figs = new Dictionary<string, IFigure>();
            foreach (KeyValuePair<string, IFigure> kv in figures)
            {
                IFigure orgF = kv.Value;
                IFigure f = CopyPasteUtil.DeepCopy(orgF, null);
                figs.Add(kv.Key, f);
            }
            return figs;
        }
    }
}
