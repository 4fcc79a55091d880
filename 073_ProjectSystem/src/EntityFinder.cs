/*
 * Steps through the names of entities in the current project one hit at a time, so each call of
 * Find shows the next place where a keyword occurs. Init builds an ordered name list from the
 * project's database creation info and loads the shared-connection managers; a switch of the
 * active design to another project does the same. Find walks that list with a cursor and asks
 * FindRelatedDesigns which designs hold the matched entity. It then hands each of those designs to
 * a result viewer through Zoom. The cursors, the result list and the viewer persist between calls,
 * so Find and Clear together let a repeated call resume where the last one stopped. The search
 * location in the application options narrows which designs count as hits.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using DevExpress.XtraEditors;

using CircuitDesignPackage;
// using CircuitDesignPackage.Basic; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Misc;

using Lemonade;
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)

using LocalizationPackage;

namespace ProjectSystem
{
    public class EntityFinder : INameFinder
    {
        private ICircuitDesign _design;
        private IProject _project;
        private IApp _app;

        /// <summary>
        /// Number of name entries seen per entity id across all database creation infos; rebuilt by
        /// InitNlis and read by SavedNameEditingByOtherUser.
        /// </summary>
        private Dictionary<string, int> _nameUsageCountsPerEntityId = new Dictionary<string, int>();

        /// <summary>
        /// Name/link pairs in search order: entities used in the searched design first, then those
        /// used in another live design, then the rest. Find walks this list with _currSearchIdx.
        /// </summary>
        private List<Pair<string, NameLinkInfo>> _nlis;

        /// <summary>
        /// Position in _nlis of the last examined name; -1 means the next step starts at the first
        /// entry.
        /// </summary>
        private int _currSearchIdx = -1;
        /// <summary>
        /// Position in _resultDesignIds of the next design to show; -1 or past the end means
        /// nothing is pending, so Zoom returns false.
        /// </summary>
        private int _currResultIdx = -1;

        private string _currEntityId = "";
        private string _keyword = "";
        /// <summary>
        /// Name of the last hit, returned by Find while it is still stepping through that hit's
        /// designs.
        /// </summary>
        private string _findName = "";

        /// <summary>
        /// Design ids holding the current hit; whether it was non-empty before a step decides which
        /// not-found message Find shows.
        /// </summary>
        private List<string> _resultDesignIds;

        /// <summary>
        /// Viewer for the current design; Clear drops it so the next hit starts with a new one.
        /// </summary>
        private FindResultViewerRibbonOnly _rv;

        private EntityManager _scmDB;
        private EntityManager _scmMem;

        private ObjectCreationManager _ocmDB;

        /// <summary>
        /// _nlis stays empty and the managers stay unset until Init runs, so Find returns false
        /// before then unless the active design belongs to another project.
        /// </summary>
        public EntityFinder(ICircuitDesign design)
        {
            _nlis = new List<Pair<string, NameLinkInfo>>();

            _design = design;
            _project = design.Project;
            _app = design.App;

            _resultDesignIds = new List<string>();
        }

        /// <summary>
        /// Each call advances one step: it first tries to show the next design of the current hit,
        /// and moves to the next matching name only when that hit is exhausted. Example: in a
        /// three-entry list, entries 0 and 2 match and entry 0 is used in designs A and B. If the
        /// viewer reports no further hit within a design, the first call shows A, the second shows
        /// B, and the third skips entry 1 and takes entry 2.
        /// </summary>
        public bool Find(string lueString, bool optionChanged, bool exactMatch, bool upperLowerSeparation, out string result)
        {
            result = "";

            if (string.IsNullOrEmpty(lueString)) return false;

            // A new keyword rewinds the cursor and drops previous results; setting KeyWord to the
            // same text beforehand avoids this reset.
            if (!lueString.Equals(_keyword))
            {
                _keyword = lueString;
                Clear(true);
            }

            // When the active design now lies in another project, the name list and managers are
            // rebuilt for that project and the search restarts.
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
                // Under CurrentDiagram the search follows whichever design of the same project is
                // active now.
                var sLoc = SearchLoc();
                var activeDsn = _project.ActiveDesign;

                if (sLoc == SearchLocation.CurrentDiagram && activeDsn != null && !activeDsn.Id.Equals(_design.Id))
                    _design = activeDsn;
            }

            if (_project.EmptyLiveDesign) return false;

            int nMatchedEntityNamesCurrProject = _nlis.Count;

            if (nMatchedEntityNamesCurrProject == 0) return false;

            // Captured before Clear replaces the list, so it records whether the previous step
            // found anything.
            bool prevExactMatchExpression = _resultDesignIds.Count > 0;

            // Changed options restart the search from the first entry, and Clear invalidates the
            // pending results, so the Zoom below returns false.
            if (optionChanged)
            {
                Debug.WriteLine("Option changed...");
                _currSearchIdx = -1;

                Clear(false);
            }

            // Pending designs of the last hit are shown before looking for another name.
            bool zoomFlag = Zoom();

            if (zoomFlag)
            {
                result = _findName;
                return true;
            }

            // Clear returns false when the cursor is at the last entry and the previous hit had
            // results; it has already shown the end message and emptied the results, so the
            // following call rewinds to entry 0.
            if (!optionChanged && !zoomFlag)
                if (!Clear(false)) return false;

            // A name is skipped when it does not match or when its entity lies in no design
            // allowed by the search location.
            _currSearchIdx++;
            while (_currSearchIdx < nMatchedEntityNamesCurrProject)
            {
                var pair = _nlis[_currSearchIdx];
                var name = pair.FirstItem;

                var match = Match(name, exactMatch, upperLowerSeparation);

                if (!match) { _currSearchIdx++; continue; }

                var nli = pair.SecondItem;

                _resultDesignIds = FindRelatedDesigns(nli, exactMatch, upperLowerSeparation);

                if (_resultDesignIds.Count > 0)
                {
                    // Set up the hit for Zoom: its first design, its entity and its name.
                    _currResultIdx = 0;
                    _currEntityId = nli.Id;
                    result = name;
                    _findName = name;

                    break;
                }

                _currSearchIdx++;
            }

            if (_resultDesignIds == null || _resultDesignIds.Count == 0)
            {
                string message;

                // A previous hit existed, so this is the end of a pass; rewinding lets the next
                // call wrap to the top. With no earlier hit, nothing usable matches the keyword.
                if (prevExactMatchExpression)
                {
                    _currSearchIdx = -1;
                    message = _app.Localizer.GetCaption(MenuStrings.NotFoundPassword);
                    DevExpress.XtraEditors.XtraMessageBox.Show(message, "",
                                     System.Windows.Forms.MessageBoxButtons.OK,
                                     System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
                else
                {
                    message = _app.Localizer.GetCaption(MenuStrings.NameNotFound);
                    DevExpress.XtraEditors.XtraMessageBox.Show(message, "",
                                     System.Windows.Forms.MessageBoxButtons.OK,
                                     System.Windows.Forms.MessageBoxIcon.Asterisk);
                }

                return false;
            }
            else
            {
                // If Zoom cannot show the hit, the result cursor moves on and the call reports
                // nothing shown.
                bool zoom = Zoom();

                if (!zoom) { _currResultIdx++; return false; }
            }

            return true;
        }

        /// <summary>
        /// Must run before the first Find: it fills the ordered name list and the shared-connection
        /// managers from the current project.
        /// </summary>
        public void Init()
        {
            InitNlis();
            InitMgrs();
        }

        #region Helper

        /// <summary>
        /// Resets the per-hit state. With changeKeyword false and the cursor at or past the last
        /// entry, one of two things happens. If previous results exist, the pass ends: the end
        /// message is shown, the results are emptied, and it returns false with nothing else reset.
        /// Otherwise the cursor goes back to -1 for a new pass.
        /// </summary>
        public bool Clear(bool changeKeyword)
        {
            var nMatchedEntityNamesCurrProject = _nlis.Count;

            #region current search index >= max index of result entity names by condition
            if (_currSearchIdx >= nMatchedEntityNamesCurrProject - 1 && !changeKeyword)
            {
                if (_resultDesignIds.Count > 0)
                {
                    var message = _app.Localizer.GetCaption(MenuStrings.NotFoundPassword);
                    DevExpress.XtraEditors.XtraMessageBox.Show(message, "",
                                     System.Windows.Forms.MessageBoxButtons.OK,
                                     System.Windows.Forms.MessageBoxIcon.Asterisk);

                    _resultDesignIds.Clear();

                    return false;
                }
                else
                {
                    _currSearchIdx = -1;
                }
            }
            #endregion

            // A new keyword always starts from the first entry, wherever the cursor was.
            if (changeKeyword) _currSearchIdx = -1;

            _rv = null;

            _currResultIdx = -1;

            _currEntityId = "";

            _resultDesignIds = new List<string>();

            return true;
        }

        /// <summary>
        /// True only when an active design exists and its project id differs from the one being
        /// searched; with no active design the current project is kept.
        /// </summary>
        private bool ChangedSearchProject()
        {
            var docApp = _app.ActiveDesign;
            var sLoc = SearchLoc();

            if (docApp != null)
            {
                var prjApp = docApp.Project;

                if (!prjApp.Id.Equals(_project.Id)) return true;
            }

            return false;
        }

        /// <summary>
        /// Rebuilds _nlis from the database creation info. If the project has no such manager, it
        /// returns before clearing, which leaves the old list and counts in place.
        /// </summary>
        private void InitNlis()
        {
            #region _nlis에 new EntityNameInfo를 넣는다.

            _ocmDB = _project.ObjectCreationMgrFromDB;
            if (_ocmDB == null) return;

            _nlis.Clear();
            _nameUsageCountsPerEntityId.Clear();

            Dictionary<string, List<Pair<string, NameLinkInfo>>> refMap = new Dictionary<string, List<Pair<string, NameLinkInfo>>>();
            Dictionary<string, int> foundIds = new Dictionary<string, int>();


            #region Saved Entity Names

            // Groups every (name, link) pair by entity id; an entity with several names keeps all
            // its pairs together and gains one count per pair.
            foreach (var ociOur in _ocmDB.CreationInfos.Values)
            {
                foreach (var pair in ociOur.NameToEntityInfoMap)
                {
                    var nm = pair.Key;

                    foreach (var nli in pair.Value)
                    {
                        var entityId = nli.Id;

                        if (!refMap.ContainsKey(entityId))
                            refMap.Add(entityId, new List<Pair<string, NameLinkInfo>>());

                        refMap[entityId].Add(new Pair<string, NameLinkInfo>(nm, nli));


                        if (_nameUsageCountsPerEntityId.ContainsKey(entityId))
                        {
                            var c = _nameUsageCountsPerEntityId[entityId];
                            c++;
                            _nameUsageCountsPerEntityId[entityId] = c;
                        }
                        else
                        {
                            _nameUsageCountsPerEntityId.Add(entityId, 1);
                        }
                    }
                }
            }
            #endregion

            List<Pair<string, NameLinkInfo>> _srnlis = new List<Pair<string, NameLinkInfo>>();
            List<Pair<string, NameLinkInfo>> _snlis = new List<Pair<string, NameLinkInfo>>();

            List<Pair<string, NameLinkInfo>> _niis = new List<Pair<string, NameLinkInfo>>();

            // Priority is judged against _design, the design being searched, not the app's active
            // design.
            string currDesignId = _design.Id;
            var liveDesigns = _project.LiveDesigns;

            #region Find saved designs
            // Each entity goes into the first bucket that fits: used in _design, or else used in
            // some other live design. foundIds keeps it from being added twice.
            foreach (var pair in refMap)
            {
                var entityId = pair.Key;

                if (foundIds.ContainsKey(entityId))
                {
                    continue;
                }
                else
                {
                    if (_design.CDocument.UsageMgr.Contains(entityId))
                    {
                        _srnlis.AddRange(pair.Value);
                        foundIds.Add(entityId, 0);
                    }

                    foreach (var dsnOur in liveDesigns)
                    {
                        if (foundIds.ContainsKey(entityId) || dsnOur.Id.Equals(currDesignId)) continue;

                        if (dsnOur.CDocument.UsageMgr.Contains(entityId))
                        {
                            _snlis.AddRange(pair.Value);
                            foundIds.Add(entityId, 0);
                        }
                    }
                }
            }

            // After this removal, refMap holds only entities used in no live design; they are
            // visited last.
            foreach (var key in foundIds.Keys)
            {
                refMap.Remove(key);
            }
            #endregion

            foreach (var value in refMap.Values)
            {
                _niis.AddRange(value);
            }

            // This concatenation order is the order in which Find visits names, so hits in the
            // searched design come up first.
            _nlis.AddRange(_srnlis);
            _nlis.AddRange(_snlis);
            _nlis.AddRange(_niis);

            #endregion
        }

        /// <summary>
        /// Shared and FindRelatedDesigns read both managers, so this must run before them.
        /// </summary>
        private void InitMgrs()
        {
            #region _scmMem, _scmDB 초기화
            _scmDB = _project.ShareConnMgrFromDB;
            _scmMem = _project.ShareConnMgrFromMemory;
            #endregion
        }

        #region Find related things

        /// <summary>
        /// An entity counts as shared when either the memory or the database manager holds a
        /// connection entry for it.
        /// </summary>
        private bool Shared(string entityId)
        {
            #region entityId를 포함하는 connector를 가진 design이 있으면 true 리턴 , else false 리턴
            if (_scmMem.Contains(entityId)) return true;
            if (_scmDB.Contains(entityId)) return true;

            return false;
            #endregion
        }

        /// <summary>
        /// Returns the ids of designs where the entity should be shown, filtered by search
        /// location; an empty list makes Find skip this name.
        /// </summary>
        private List<string> FindRelatedDesigns(NameLinkInfo nli, bool exactMatch, bool upperLowerSeparation)
        {
            List<string> ResultDesignIds = new List<string>();

            if (_project.EmptyLiveDesign) return ResultDesignIds;

            var entityId = nli.Id;

            var currDsnId = nli.DesignId;

            var shared = Shared(entityId);

            var listSavDevArr = new List<string>();

            Dictionary<string, int> savDsnIds = new Dictionary<string, int>();

            var currLiveDesign = _project.App.ActiveDesign;

            string currDesignId = "";

            // Stays empty when no design is active or when the active one is not a live design of
            // this project.
            if ((currLiveDesign != null) && _project.ContainsLiveDesign(currLiveDesign.Id))
                currDesignId = currLiveDesign.Id;

            var sLoc = SearchLoc();

            // Saved names are resolved through share connections or through the link's own design;
            // unsaved ones are resolved by checking live designs directly.
            if (nli.Saved == true)
            {
                // A saved name that any live design is currently editing is not reported.
                if (SavedNameEditingByMine(entityId)) return ResultDesignIds;
                if (shared == true)
                {
                    var scMem = _scmMem.Find<ShareConn>(entityId);
                    var scdb = _scmDB.Find<ShareConn>(entityId);

                    // Memory usage counts only live designs, and under CurrentDiagram only the
                    // active one.
                    if ((scMem != null) && !scMem.EmptyUsage)//메모리에는 있음
                    {
                        foreach (var key in scMem.UsedSchemCountPerDesignMap.Keys)
                        {
                            var savDsnId = key;

                            if (!_project.ContainsLiveDesign(savDsnId))
                                continue;

                            if ((sLoc == SearchLocation.CurrentDiagram) && !savDsnId.Equals(currDesignId))
                            {
                                continue;
                            }

                            if (!savDsnIds.ContainsKey(savDsnId))
                                savDsnIds.Add(savDsnId, 0);
                        }
                    }

                    // Database usage adds designs not already found. It adds none under
                    // CurrentDiagram and only live ones under OpenedDiagrams, so other locations
                    // may list designs that are not open.
                    if ((scdb != null) && !scdb.EmptyUsage)//db에는 있음
                    {
                        foreach (var key in scdb.UsedSchemCountPerDesignMap.Keys)
                        {
                            var savDsnId = key;

                            if (savDsnIds.ContainsKey(savDsnId))
                                continue;

                            if (sLoc == SearchLocation.CurrentDiagram)
                            {
                                continue;
                            }

                            if (sLoc == SearchLocation.OpenedDiagrams && !_project.ContainsLiveDesign(savDsnId))
                            {
                                continue;
                            }

                            savDsnIds.Add(savDsnId, 0);
                        }
                    }

                    // The dictionary keys give each design id once.
                    listSavDevArr = new List<string>(savDsnIds.Keys);
                }
                else
                {
                    // Not shared: the only candidate is the design stored in the link, kept only
                    // if the search location allows it.
                    if ((sLoc == SearchLocation.CurrentDiagram) && !currDesignId.Equals(currDsnId))//현재 design에서만 찾는데 현재 design가 currDsnId가 다르면
                        return ResultDesignIds;
                    if (sLoc == SearchLocation.OpenedDiagrams && !_project.ContainsLiveDesign(currDsnId))
                        return ResultDesignIds;

                    if (!string.IsNullOrEmpty(currDsnId))
                        listSavDevArr.Add(currDsnId);
                }
            }
            else
            {
                IEnumerable<ICircuitDesign> designs = null;

                // Under CurrentDiagram only the active design is searched; when none is active,
                // all live designs are used.
                if ((sLoc == SearchLocation.CurrentDiagram) && (currLiveDesign != null))
                    designs = new List<ICircuitDesign> { currLiveDesign };
                else
                    designs = _project.LiveDesigns;

                foreach (var dsnOur in designs)
                {
                    var usage = FindQueries.Usage(dsnOur, entityId);

                    if (usage == null) continue;

                    var ent = FindQueries.EntityById<EntityPack>(dsnOur, entityId);

                    if (ent == null) continue;

                    // The name checked here is the one on the entity in that design, not the name
                    // from the list entry.
                    if (Match(ent.Name, exactMatch, upperLowerSeparation))
                        listSavDevArr.Add(dsnOur.Id);
                }
            }

            return listSavDevArr;
        }
        #endregion

        /// <summary>
        /// Shows the current hit in the design at _currResultIdx. The viewer is reused while its
        /// Next() returns true; otherwise a new one is made for that design. After Do, the result
        /// cursor advances only when Next() returns false, so the same design stays current until
        /// then.
        /// </summary>
        private bool Zoom()
        {
            if (!ResultIndexInRange()) return false;

            var savDsnId = _resultDesignIds[_currResultIdx];

            var currEntId = _currEntityId;

            if (string.IsNullOrEmpty(currEntId)) return false;

            if (_rv == null || !_rv.Next())
                _rv = new FindResultViewerRibbonOnly(_design.App as AboveApp, savDsnId, currEntId);

            _rv.Do();

            if (!_rv.Next()) _currResultIdx++;

            return true;
        }

        /// <summary>
        /// The valid range is 0 to count-1; the -1 left by Clear counts as out of range.
        /// </summary>
        private bool ResultIndexInRange()
        {
            if ((_currResultIdx >= 0) && (_currResultIdx < _resultDesignIds.Count))
                return true;

            return false;
        }

        /// <summary>
        /// The location is read from the app's search options on every call, so a change takes
        /// effect on the next step.
        /// </summary>
        private SearchLocation SearchLoc()
        {
            var oldApp = _app as AboveApp;
            Options options = oldApp.Options;

            return options.SearchOptions.SearchLocation;
        }

        /// <summary>
        /// True when the edit-name manager of any live design holds the entity.
        /// </summary>
        private bool SavedNameEditingByMine(string entityId)
        {
            var designs = _project.LiveDesigns;

            foreach (var ourDesign in designs)
            {
                if (ourDesign.ObjectEditNameMgr.Contains(entityId)) return true;
            }

            return false;
        }

        /// <summary>
        /// True when the entity appeared under more than one name entry during the last InitNlis.
        /// </summary>
        private bool SavedNameEditingByOtherUser(String entityId)
        {
            Int32 UsageCount = _nameUsageCountsPerEntityId[entityId];

            if (UsageCount > 1) return true;

            return false;
        }

        /// <summary>
        /// Compares against _keyword, so the keyword set by Find or KeyWord decides every match;
        /// upperLowerSeparation is passed through to decide case handling.
        /// </summary>
        private bool Match(string name, bool exactMatch, bool upperLowerSeparation)
        {
            if (exactMatch)
            {
                return BoolQueries.ExactMatch(name, _keyword, upperLowerSeparation);
            }
            else
                return BoolQueries.ContainsMatch(name, _keyword, upperLowerSeparation);
        }

        /// <summary>
        /// Setting this does not reset the search; Find resets only when the text it is given
        /// differs from this value.
        /// </summary>
        public string KeyWord
        {
            get { return _keyword; }
            set { _keyword = value; }
        }

        #endregion
    }
}
