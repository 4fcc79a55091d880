/*
 * Searches a project's entity names for a keyword one hit at a time, and each call to Find moves
 * to the next hit and zooms the view to it. Init, or a project switch, builds an ordered list of
 * name/link pairs from the project's database creation info. Entities used in the current design
 * come first, then those used in other live designs, then unused ones. Find walks that list with
 * _currSearchIdx and asks FindRelatedDesigns which designs should show each matching entity. It
 * then steps through those designs with _currResultIdx, handing each one to a result viewer
 * through Zoom, while Clear resets the per-hit state and reports when the whole list has been
 * covered.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using System.Windows.Forms;

using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Misc;
using LocalizationPackage;
using Console = System.Diagnostics.Debug;

using Lemonade;
using ZenbeNex;
using ZenbeNex.Model;
using ZenbeNex.Style;
using ZenbeNex.Info;

namespace ProjectSystem
{
    public class EntityFinder : INameFinder
    {
        /// <summary>
        /// Design whose usage decides the ordering of _nlis; Find may replace it with the project's
        /// active design when the search location is the current design.
        /// </summary>
        private ICircuitDesign _design;
        private IProject _project;
        private IApp _app;
        /// <summary>
        /// Search list of (name, name link) pairs, one entry per name an entity carries, kept in
        /// the priority order built by InitNlis.
        /// </summary>
        private List<Pair<string, NameLinkInfo>> _nlis;
        /// <summary>
        /// Ids of the designs in which the current hit is shown, walked in order by _currResultIdx.
        /// </summary>
        private List<string> _resultDesignIds;
        private FindResultViewerRibbonOnly _rv;
        private EntityManager _scmDB, _scmMem;
        private ObjectCreationManager _ocmDB;
        /// <summary>
        /// Position in _nlis of the current hit; -1 means the next scan starts from the first
        /// entry.
        /// </summary>
        private int _currSearchIdx = -1;
        /// <summary>
        /// Position in _resultDesignIds of the next design to show; -1 when there is no active hit.
        /// </summary>
        private int _currResultIdx = -1;
        private string _currEntityId = "";
        private string _keyword = "";
        private string _findName = "";
        /// <summary>
        /// Number of (name, link) entries each entity id received while InitNlis read the creation
        /// infos.
        /// </summary>
        private Dictionary<string, int> _nameUsageCountsPerEntityId = new Dictionary<string, int>();

        public EntityFinder(ICircuitDesign design)
        {
            _nlis = new List<Pair<string, NameLinkInfo>>();
            _design = design;
            _project = design.Project;
            _app = design.App;
            _resultDesignIds = new List<string>();
        }

        public bool Find(string lueString, bool optionChanged, bool exactMatch, bool upperLowerSeparation, out string result)
        {
            result = "";
            if (string.IsNullOrEmpty(lueString))
                return false;

            // A new keyword restarts the scan from the start of _nlis and drops the previous hit.
            if (!lueString.Equals(_keyword))
            {
                _keyword = lueString;
                Clear(true);
            }

            // When the app's active design belongs to another project, the name list and share
            // managers are rebuilt for that project before searching.
            if (ChangedSearchProject())
            {
                _design = _app.ActiveDesign;
                _project = _design.Project;
                _currSearchIdx = -1;
                Clear(false);
                InitNlis();
                InitMgrs();
            }
            else
            {
                // Within the same project, a current-design search follows whichever design the
                // project reports as active.
                SearchLocation loc = SearchLoc();
                ICircuitDesign activeDesign = _project.ActiveDesign;
                if (loc == SearchLocation.CurrentDesign && activeDesign != null
                    && !activeDesign.Id.Equals(_design.Id))
                    _design = activeDesign;
            }

            if (_project.EmptyLiveDesign)
                return false;

            int originNlisCount = _nlis.Count;
            if (originNlisCount == 0)
                return false;

            // Recorded before any reset so that an empty scan can tell "every hit has been shown"
            // apart from "nothing matched at all".
            bool findPrevResult = _resultDesignIds.Count > 0;
            if (optionChanged)
            {
                Console.WriteLine("Option changed...");
                _currSearchIdx = -1;
                Clear(false);
            }

            // If the current hit still has figures or designs left to show, the same name is
            // returned without moving in _nlis.
            bool zoomRes = Zoom();
            if (zoomRes)
            {
                result = _findName;
                return true;
            }
            
            // Clear returns false when the scan already sits on the last entry with results
            // pending; it has then shown the all-found message and emptied the results, so the
            // following call restarts from the beginning.
            if (!optionChanged && !zoomRes)
                if(!Clear(false))
                    return false;

            // The scan resumes after the previous hit; the first matching name that yields at
            // least one related design becomes the new hit, starting at result index 0.
            _currSearchIdx++;
            while (_currSearchIdx < originNlisCount)
            {
                Pair<string, NameLinkInfo> name2nli = _nlis[_currSearchIdx];
                string name = name2nli.FirstItem;
                bool match = Match(name, exactMatch, upperLowerSeparation);
                if (!match)
                {
                    _currSearchIdx++;
                    continue;
                }

                NameLinkInfo nli = name2nli.SecondItem;
                _resultDesignIds = FindRelatedDesigns(nli, exactMatch, upperLowerSeparation);

                if (_resultDesignIds.Count > 0)
                {
                    _currResultIdx = 0;
                    _currEntityId = nli.Id;
                    result = name;
                    _findName = name;
                    break;
                }

                _currSearchIdx++;
            }

            // With no hit left, an earlier hit means the list was exhausted, so the index is reset
            // to wrap around; otherwise the keyword matched nothing that can be shown.
            if (_resultDesignIds == null || _resultDesignIds.Count == 0)
            {
                if (findPrevResult)
                {
                    _currSearchIdx = -1;
                    string msg = _app.Localizer.GetCaption(MenuStrings.msgslineFindAll);
                    XtraMessageBox.Show(msg, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    string msg = _app.Localizer.GetCaption(MenuStrings.msgslineFindSearchFailed);
                    XtraMessageBox.Show(msg, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return false;
            }

            // Shows the first design of the new hit; if that zoom fails the result index moves
            // past it so the next call tries the following design.
            if (!Zoom())
            {
                _currResultIdx++;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Has to run before the first Find, which otherwise sees an empty name list and returns
        /// false unless a project switch triggers the same rebuild.
        /// </summary>
        public void Init()
        {
            InitNlis();
            InitMgrs();
        }
        
        /// <summary>
        /// Example: with 3 names, _currSearchIdx at 2 and results pending, Clear(false) shows the
        /// all-found message, empties _resultDesignIds and returns false, leaving the index at 2.
        /// The next Clear(false) finds no results and sets the index to -1, so scanning restarts.
        /// Clear(true) always resets the index, and every call that returns true drops the viewer
        /// and the current hit.
        /// </summary>
        public bool Clear(bool changeKeyword)
        {
            int originNlisCount = _nlis.Count;
            if (_currSearchIdx >= originNlisCount - 1 && !changeKeyword)
            {
                if(_resultDesignIds.Count > 0)
                {
                    string msg = _app.Localizer.GetCaption(MenuStrings.msgslineFindAll);
                    XtraMessageBox.Show(msg, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    _resultDesignIds.Clear();
                    return false;
                }
                else
                {
                    _currSearchIdx = -1;
                }
            }
            if(changeKeyword)
                _currSearchIdx = -1;

            _rv = null;
            _currResultIdx = -1;
            _currEntityId = "";
            _resultDesignIds = new List<string>();
            return true;
        }

        public string KeyWord
        {
            get { return _keyword; }
            set { _keyword = value; }
        }
 
        /// <summary>
        /// True only when an active design exists and its project id differs from the searched one;
        /// a null active design keeps the current project.
        /// </summary>
        private bool ChangedSearchProject()
        {
            ICircuitDesign activeDesign = _app.ActiveDesign;
            SearchLocation loc = SearchLoc();
            if (activeDesign != null)
            {
                IProject project = activeDesign.Project;
                if (!project.Id.Equals(_project.Id))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// If the project has no database creation manager, the previous list and counts are kept
        /// unchanged.
        /// </summary>
        private void InitNlis()
        {
            _ocmDB = _project.ObjectCreationMgrFromDB;
            if (_ocmDB == null)
                return;
            _nlis.Clear();
            _nameUsageCountsPerEntityId.Clear();

            // Groups every (name, link) pair by entity id so each entity is classified once,
            // however many names it has.
            Dictionary<string, List<Pair<string, NameLinkInfo>>> entityId2Nli = new Dictionary<string, List<Pair<string, NameLinkInfo>>>();
            // Entity ids already placed in one of the two "used" groups; the same keys are removed
            // from entityId2Nli afterwards to leave only unused entities.
            Dictionary<string, int> DidToNameUseMgrContainsOrNot = new Dictionary<string, int>();
            foreach (ObjectCreationInfo ocInfo in _ocmDB.CreationInfos.Values)
            {
                Dictionary<string, List<NameLinkInfo>> name2nli = ocInfo.NameToEntityInfoMap;
                foreach (KeyValuePair<string, List<NameLinkInfo>> pair in name2nli)
                {
                    string name = pair.Key;
                    List<NameLinkInfo> nlis = pair.Value;

                    foreach (NameLinkInfo nli in nlis)
                    {
                        string entityId = nli.Id;
                        if (!entityId2Nli.ContainsKey(entityId))
                            entityId2Nli.Add(entityId, new List<Pair<string, NameLinkInfo>>());

                        entityId2Nli[entityId].Add(new Pair<string, NameLinkInfo>(name, nli));

                        if (_nameUsageCountsPerEntityId.ContainsKey(entityId))
                        {
                            int cnt = _nameUsageCountsPerEntityId[entityId];
                            cnt++;
                            _nameUsageCountsPerEntityId[entityId] = cnt;
                        }
                        else
                        {
                            _nameUsageCountsPerEntityId.Add(entityId, 1);
                        }
                    }
                }
            }

            List<Pair<string, NameLinkInfo>> usedEntityIdList = new List<Pair<string, NameLinkInfo>>();
            List<Pair<string, NameLinkInfo>> usedBySearchedLiveDesign = new List<Pair<string, NameLinkInfo>>();
            List<Pair<string, NameLinkInfo>> notUsedEntityIdList = new List<Pair<string, NameLinkInfo>>();

            
            string currentDesignDbDesignId = _design.Id;
            IEnumerable<ICircuitDesign> liveDesigns = _project.LiveDesigns;
            foreach (KeyValuePair<string, List<Pair<string, NameLinkInfo>>> e2n in entityId2Nli)
            {
                string entityId = e2n.Key;
                if(DidToNameUseMgrContainsOrNot.ContainsKey(entityId))
                {
                    continue;
                }
                
                // Usage in the searched design takes priority; once the id is recorded, the
                // live-design loop below skips it.
                if (_design.CDocument.UsageMgr.Contains(entityId))
                {
                    usedEntityIdList.AddRange(e2n.Value);
                    DidToNameUseMgrContainsOrNot.Add(entityId, 0);
                }
                // Other live designs are checked only for entities not yet placed, excluding the
                // searched design by id, so each entity lands in at most one group.
                foreach (var liveDesign in liveDesigns)
                {
                    if (DidToNameUseMgrContainsOrNot.ContainsKey(entityId)
                        || liveDesign.Id.Equals(currentDesignDbDesignId))
                    {
                        continue;
                    }
                    if(liveDesign.CDocument.UsageMgr.Contains(entityId))
                    {
                        usedBySearchedLiveDesign.AddRange(e2n.Value);
                        DidToNameUseMgrContainsOrNot.Add(entityId, 0);
                    }
                }
            }

            foreach (var usedEntityId in DidToNameUseMgrContainsOrNot.Keys)
            {
                entityId2Nli.Remove(usedEntityId);
            }

            foreach (var tmpUse in entityId2Nli.Values)
            {
                notUsedEntityIdList.AddRange(tmpUse);
            }

            // Final order is: used in the searched design, used in other live designs, unused.
            // Find scans in this order, so hits in the searched design come first.
            _nlis.AddRange(usedEntityIdList);
            _nlis.AddRange(usedBySearchedLiveDesign);
            _nlis.AddRange(notUsedEntityIdList);
        }

        private void InitMgrs()
        {
            _scmDB = _project.ShareConnMgrFromDB;
            _scmMem = _project.ShareConnMgrFromMemory;
        }

        /// <summary>
        /// True when either the in-memory or the database share connection manager holds the entity
        /// id; InitMgrs has to have run first.
        /// </summary>
        private bool Shared(string entityId)
        {
            if (_scmMem.Contains(entityId) || _scmDB.Contains(entityId))
                return true;

            return false;
        }

        /// <summary>
        /// Returns the ids of the designs in which the matched entity should be shown, filtered by
        /// the search location option; an empty list makes Find skip the name.
        /// </summary>
        private List<string> FindRelatedDesigns(NameLinkInfo nli, bool exactMatch, bool upperLowerSeparation)
        {
            List<string> result = new List<string>();

            if (_project.EmptyLiveDesign)
                return result;

            string entId = nli.Id;
            string designId = nli.DesignId;

            bool shared = Shared(entId);
            List<string> ids = new List<string>();
            Dictionary<string, int> tmpIds = new Dictionary<string, int>();
            ICircuitDesign curDesign = _project.App.ActiveDesign;
            // Stays empty when the active design is missing or is not a live design of this
            // project, so the current-design filters below then reject every nonempty id.
            string curDesignId = "";
            if (curDesign != null && _project.ContainsLiveDesign(curDesign.Id))
                curDesignId = curDesign.Id;

            SearchLocation loc = SearchLoc();
            if (nli.Saved)
            {
                // A saved name that is being edited in any live design is skipped entirely.
                if (SavedNameEditingByMine(nli.Id))
                    return result;

                // A shared entity lists every design that uses it. In-memory usage is read first,
                // limited to live designs and, for a current-design search, to the active design.
                if (shared)
                {
                    ShareConn scMem = _scmMem.Find<ShareConn>(entId);
                    ShareConn scDB = _scmDB.Find<ShareConn>(entId);
                    if (scMem != null && !scMem.EmptyUsage)
                    {
                        foreach (string tmpId in scMem.UsedSchemCountPerDesignMap.Keys)
                        {
                            if (!_project.ContainsLiveDesign(tmpId))
                                continue;
                            if (loc == SearchLocation.CurrentDesign && !tmpId.Equals(curDesignId))
                            {
                                continue;
                            }
                            if (!tmpIds.ContainsKey(tmpId))
                                tmpIds.Add(tmpId, 0);
                        }
                    }
                    // Database usage only adds designs not already listed. It is ignored for a
                    // current-design search and limited to live designs for a live-design search;
                    // other locations accept every design id.
                    if (scDB != null && !scDB.EmptyUsage)
                    {
                        foreach (string tmpId in scDB.UsedSchemCountPerDesignMap.Keys)
                        {
                            if (tmpIds.ContainsKey(tmpId))
                                continue;
                            if (loc == SearchLocation.CurrentDesign)
                            {
                                continue;
                            }
                            if (loc == SearchLocation.LiveDesigns && !_project.ContainsLiveDesign(tmpId))
                            {
                                continue;
                            }
                            tmpIds.Add(tmpId, 0);
                        }
                    }

                    ids = new List<string>(tmpIds.Keys);
                }
                else
                {
                    // An unshared saved entity belongs to the single design recorded in its link,
                    // which has to satisfy the search location.
                    if (loc == SearchLocation.CurrentDesign && !curDesignId.Equals(designId))
                        return result;
                    else if (loc == SearchLocation.LiveDesigns && !_project.ContainsLiveDesign(designId))
                        return result;

                    if (!string.IsNullOrEmpty(designId))
                        ids.Add(designId);
                }
            }

            else
            {
                // Unsaved names are checked against the entity's current name in each candidate
                // design. A design counts only if it uses the entity and the entity's name there
                // still matches the keyword.
                IEnumerable<ICircuitDesign> designs = null;
                if (loc == SearchLocation.CurrentDesign && curDesign != null)
                    designs = new List<ICircuitDesign>() { curDesign };
                else
                    designs = _project.LiveDesigns;
                foreach (ICircuitDesign design in designs)
                {
                    Usage usage = FindQueries.Usage(design, entId);
                    if (usage == null)
                        continue;

                    EntityPack entPack = FindQueries.EntityById<EntityPack>(design, entId);
                    if (entPack == null)
                    {
                        continue;
                    }

                    if (Match(entPack.Name, exactMatch, upperLowerSeparation))
                        ids.Add(design.Id);

                }
            }
            return ids;
        }

        #region 찾은 일반 엔티티 보여주기 방식

        /// <summary>
        /// Shows the current hit in the design at _currResultIdx, and returns false when there is
        /// no such design or no entity id. The viewer is reused while its Next reports more;
        /// otherwise a new one is built for this design. Once the viewer has nothing further, the
        /// result index advances so the next call moves to the following design.
        /// </summary>
        private bool Zoom()
        {
            if (!ResultIndexInRange())
                return false;

            string designId = _resultDesignIds[_currResultIdx];
            string entId = _currEntityId;

            if (string.IsNullOrEmpty(entId))
                return false;

            if(_rv == null || !_rv.Next())
                _rv = new FindResultViewerRibbonOnly(_design.App as AboveApp, designId, entId);
            _rv.Do();

            if (!_rv.Next())
                _currResultIdx++;

            return true;
        }

        private bool ResultIndexInRange()
        {
            if (_currResultIdx >= 0 && _currResultIdx < _resultDesignIds.Count)
                return true;

            return false;
        }

        #endregion 찾아서 보여주기 방식

        /// <summary>
        /// Reads the search location from the app's options, reaching them by treating the app as
        /// an AboveApp.
        /// </summary>
        private SearchLocation SearchLoc()
        {
            Options options = (_app as AboveApp).Options;
            return options.SearchOptions.SearchLocation;
        }

        /// <summary>
        /// True when any live design of the project currently lists the entity in its name-edit
        /// manager.
        /// </summary>
        private bool SavedNameEditingByMine(string entityId)
        {
            IEnumerable<ICircuitDesign> liveDesigns = _project.LiveDesigns;

            foreach (ICircuitDesign design in liveDesigns)
            {
                if (design.ObjectEditNameMgr.Contains(entityId))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True when InitNlis recorded more than one (name, link) entry for the entity; the
        /// dictionary indexer throws KeyNotFoundException for an id it never saw.
        /// </summary>
        private bool SavedNameEditingByOtherUser(string entityId)
        {
            int usageCount = _nameUsageCountsPerEntityId[entityId];
            if (usageCount > 1)
                return true;
            return false;
        }

        /// <summary>
        /// exactMatch selects whole-name matching over substring matching of _keyword;
        /// upperLowerSeparation is passed on unchanged in both cases.
        /// </summary>
        private bool Match(string name, bool exactMatch, bool upperLowerSeparation)
        {
            if (exactMatch)
            {
                return name.ExactMatch(_keyword, upperLowerSeparation);
            }
            else
            {
                return name.ContainsMatch(_keyword, upperLowerSeparation);
            }
        }
    }
}
