/*
 * Turns queued linking requests for pin owners, wire segment points and an optional wire
 * trim/split into one ordered list of undoable actions for a circuit design. Each constructor
 * fills the pin-owner infos, the segment-point map keyed by segment id, and the shared
 * LinkActionData with any creation entries. Do first runs the connection checkers, then the
 * unlinkers and linkers per item, all writing into that LinkActionData. LinkActions then reads the
 * update and creation maps in a fixed order and builds the action list. It also resets every
 * per-run field and the cache manager's updated shared managers, so each batch starts from empty
 * state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
// using Lemonade.Collections; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using Lemonade;
// using Lemonade.Utility; (no file declares this namespace)
using GuiLabs.Undo;

using CircuitDesignPackage;
using CircuitDesignPackage.Catia;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Symbol;

using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Generator;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Selector;
using CircuitDesignPresentor.UI;
using CircuitDesignPresentor.Update;

namespace CircuitDesignPresentor.Connection
{
  /// <summary>
  /// Holds the state of one linking batch: the requests, the accumulated LinkActionData, and layer
  /// lookups resolved once at construction.
  /// </summary>
  public class Linker
  {
    /// <summary>
    /// Design whose managers, layers and batch pool every step reads and writes.
    /// </summary>
    readonly ICircuitDesign _design;
    readonly ISelectionService _selSvc;
    /// <summary>
    /// Cache project manager whose updated shared connection and pin managers this class fills and
    /// later clears.
    /// </summary>
    readonly CacheProjectManager _cpm;
    /// <summary>
    /// Pin-owner requests; Do runs one unlink/link pass per element, and the segment-point linker
    /// also receives the whole list.
    /// </summary>
    List<PinOwnerLinkerInfo> _polis;
    /// <summary>
    /// Segment-point requests keyed by segment id, as the wire constructor shows by using SegmentId
    /// as the key.
    /// </summary>
    Dictionary<string, SegmentPointLinkerInfo> _splim;
    /// <summary>
    /// Trim-then-split request; the split step in Do runs only when this is non-null.
    /// </summary>
    WireTrimThenSplitterInfo _wtsi;
    /// <summary>
    /// Annotation, symbol, segment and pin layers plus the tolerance, resolved once in LayersInfo.
    /// </summary>
    LayersPerDesign _lyrInfos;
    /// <summary>
    /// Collects all update and creation maps plus extra actions that LinkActions turns into
    /// actions.
    /// </summary>
    LinkActionData _lad;
    /////////////////////////
    EntityOperationInfo _spliceCreationInfos;

    /// <summary>
    /// Batch form: the pin-owner infos are copied into a new list, while the segment-point
    /// dictionary is the batch's own instance, so entries added to it here and in the batch are
    /// visible to both.
    /// </summary>
    public Linker(ICircuitDesign design, CacheProjectManager cpm, BatchActions bas)
      : this(design, cpm, new LinkActionData())
    {
      _polis = bas.PinOwnerLinkerInfoMap.Values.ToList();
      _splim = bas.SegmentPointLinkerInfoMap;
    }

    /// <summary>
    /// The chained constructor has already created _polis, so the single request can be added at
    /// once. The creation info is registered so LinkActions sees the new pin owner.
    /// </summary>
    public Linker(ICircuitDesign design, CacheProjectManager cpm,
      Dictionary<string, SegmentPointLinkerInfo> splis, 
      PinOwnerLinkerInfo poli, PinOwnerCreationInfo poci)
      : this(design, cpm, new LinkActionData())
    {
      _polis.Add(poli);
      _splim = splis;

      _lad.AddPinOwnerCreateMap(poci);
    }

    /// <summary>
    /// Trim/split form; keeping _wtsi non-null is what enables step 4 of Do.
    /// </summary>
    public Linker(ICircuitDesign design, CacheProjectManager cpm,
      Dictionary<string, SegmentPointLinkerInfo> splis,
      WireTrimThenSplitterInfo wtsi, PinOwnerCreationInfo poci)
      : this(design, cpm, new LinkActionData())
    {
      // The empty entry makes Do run one pin-owner unlink/link pass even though no real pin owner
      // is involved.
      _polis.Add(new PinOwnerLinkerInfo()); // 아무의미도 없으나 UI에서 실행되다보니연계반영을 지시하기 위해서 추가한다.
      _splim = splis;

      _wtsi = wtsi;
      _lad.AddPinOwnerCreateMap(poci);
    }

    /// <summary>
    /// Segment-point-only form; no pin-owner passes run and no creation maps are filled.
    /// </summary>
    public Linker(ICircuitDesign design, CacheProjectManager cpm,
      Dictionary<string, SegmentPointLinkerInfo> splis)
      : this(design, cpm, new LinkActionData())
    {
      _cpm = cpm;
      _splim = splis;
    }

    /// <summary>
    /// New-wire form: the segment point is tagged with the new wire's connectivity id, so the
    /// linkers can tie it to the wire creation entry registered below.
    /// </summary>
    public Linker(ICircuitDesign design, CacheProjectManager cpm, 
      SegmentPointLinkerInfo spli, WireCreationInfo wci)
      : this(design, cpm, new LinkActionData())
    {
      _splim.Add(spli.SegmentId, spli);

      spli.CreateWireKey = wci.WireCvty.Id;

      _lad.AddWireCreateMap(wci);
    }

    /// <summary>
    /// Base constructor that every other one chains to. It starts with empty request collections
    /// and resolves the layers from the design right away, so the design's presentor and sheet must
    /// already exist.
    /// </summary>
    public Linker(ICircuitDesign design, CacheProjectManager cpm, LinkActionData lad)
    {
      _design = design;
      _cpm = cpm;
      _lad = lad;

      _polis = new List<PinOwnerLinkerInfo>();
      _splim = new Dictionary<string, SegmentPointLinkerInfo>();

      _selSvc = design.Presentor.SelectionService;
      _lyrInfos = LayersInfo(design);
    }

    #region Do
    /// <summary>
    /// The checkers run before any linker, so their findings are in _lad when the unlink/link
    /// passes read it. The action list is built and the state reset in one call at the end.
    /// </summary>
    public List<AbstractAction> Do()
    {
      ////////////////////////////////////////////////////////////////
      //1. PinOwnerConnectionChecker
      PinOwnerConnectionChecker pocc = new PinOwnerConnectionChecker(_design, _cpm, _lad, _polis);
      // Checks the pin-owner requests against the current connectivity and records results in
      // _lad.
      pocc.Do();

      //2. ClosedLoopWireChecker
      ClosedLoopWireChecker cwc = new ClosedLoopWireChecker(_design, _splim);
      // Inspects the segment-point map for closed wire loops before linking.
      cwc.Do();

      //3. SharedWireOffPageChecker
      List<SegmentPointLinkerInfo> splis = _splim.Values.ToList();
      // The same snapshot list is handed to the off-page checker, the splitter and the
      // segment-point loop below, so all three see the same entries.
      SharedWireOffPageChecker swopc = new SharedWireOffPageChecker(_design, _cpm, _lad, splis);
      swopc.Do();

      //4. WireTrimThenSplitter
      if (_wtsi != null)
      {
        // The split writes to a separate LinkActionData, so a run where wtts.Do returns false
        // leaves _lad untouched.
        LinkActionData newLad = new LinkActionData();
        WireTrimThenSplitter wtts = new WireTrimThenSplitter(_design, _cpm, newLad, splis, _wtsi);
        // Only a true result merges the split's data into the batch; on false its partial results
        // are dropped.
        bool done = wtts.Do();

        if (done)
          _lad.Merge(newLad);
      }

      // Each pin owner is unlinked before it is relinked, inside ExcutePinOwnerLinker.
      foreach(var poli in _polis)
        ExcutePinOwnerLinker(_lad, poli);

      // Segment points are handled after all pin owners, so their linker sees the pin-owner
      // results already in _lad.
      foreach(var spli in splis)
        ExcuteSegmentPointLinker(_lad, spli);

      return LinkActions();
    }

    ////////////////////////////////////////////////////////////////////////////////////////
    LayersPerDesign LayersInfo(ICircuitDesign d)
    {
      // Layers are looked up by the category names of the circuit layer enum. All four are cached
      // here so later steps can create, find and delete figures on the right layer.
      ILayer annoLyr = AppHelper.GetLayer(d, CircuitLayerCategory.AnnotationText.ToString());
      ILayer symLyr = AppHelper.GetLayer(d, CircuitLayerCategory.Symbol.ToString());
      ILayer segLyr = AppHelper.GetLayer(d, CircuitLayerCategory.ConductorSegment.ToString());
      ILayer pinLyr = AppHelper.GetLayer(d, CircuitLayerCategory.DeviceConnectionPoint.ToString());

      //VMark과 Line의 교차, Line등의 연결성 판단을 위한 용인거리로서 Hardcording으로 해결한다.
      double tor = d.Sheet.GridStepX * 0.1;

      // The tolerance is a tenth of the horizontal grid step; for example, a grid step of 10 gives
      // a tolerance of 1.0.
      LayersPerDesign lPerD = new LayersPerDesign() { AnnoLyr = annoLyr, SymLyr = symLyr, SegLyr = segLyr, PinLyr = pinLyr, Tor = tor };

      return lPerD;
    }

    /// <summary>
    /// Removing the old links first lets the linker rebuild connections from a clean state in the
    /// same LinkActionData.
    /// </summary>
    void ExcutePinOwnerLinker(LinkActionData lad, PinOwnerLinkerInfo poli)
    {
      PinOwnerUnLinker poul = new PinOwnerUnLinker(_design, _cpm, lad, poli);
      poul.Do();

      PinOwnerLinker pol = new PinOwnerLinker(_design, _cpm, lad, poli);
      pol.Do();
    }

    /// <summary>
    /// Creates splice-type information for the point first, then unlinks and relinks it; the linker
    /// also needs the pin-owner list to resolve pins.
    /// </summary>
    void ExcuteSegmentPointLinker(LinkActionData lad, SegmentPointLinkerInfo spli)
    {
      SpliceTypeCreator stc = new SpliceTypeCreator(_design, _cpm, spli);
      // Overwritten on every segment point, so SpliceCreationInfo reports only the result from the
      // last point processed.
      _spliceCreationInfos = stc.Operate();

      SegmentPointUnLinker spul = new SegmentPointUnLinker(_design, _cpm, lad, spli);
      spul.Do();

      SegmentPointLinker spl = new SegmentPointLinker(_design, _cpm, lad, spli, _polis);
      spl.Do();
    }

    /// <summary>
    /// Other actions go first, then updates of pin owners, wires and pins, then creations in the
    /// same order. Within each group, entities are handled before the pins attached to them.
    /// </summary>
    public List<AbstractAction> LinkActions()
    {
      List<AbstractAction> actions = new List<AbstractAction>();

      // Actions queued directly by the checkers and linkers lead the list ahead of all update and
      // creation actions.
      actions.AddRange(_lad.EtcActions);
      UpdatePinOwnerActions(actions);
      UpdateWireActions(actions);
      UpdatePinActions(actions);

      // Creation steps come after updates, so the shared-model and off-page actions they add
      // follow the geometry changes queued by UpdateWireActions.
      CreatePinOwnerActions(actions);
      CreateWireActions(actions);
      CreatePinActions(actions);

      // A tree refresh is appended only when pins were created, because only then do new nodes
      // appear.
      if (_lad.PinCreateMap.Count > 0)
      {
        UpdateRequireTreeAction treeUpt = new UpdateRequireTreeAction(_design, true, true, false);
        actions.Add(treeUpt);
      }

      // Clears the state after the list is built, so the returned actions keep their own
      // references while the Linker starts over empty.
      Initialize();

      return actions;
    }

    /// <summary>
    /// Resets the request collections, the layer info and the action data. It also replaces the
    /// cache manager's updated shared connection manager and empties its updated pin manager map.
    /// </summary>
    void Initialize()
    {
      _polis = new List<PinOwnerLinkerInfo>();
      _splim = new Dictionary<string, SegmentPointLinkerInfo>();
      _wtsi = new WireTrimThenSplitterInfo();
      _lyrInfos = new LayersPerDesign();
      _lad = new LinkActionData();

      // Clearing these cache-manager maps keeps shared changes from this batch out of the next
      // one.
      _cpm.UpdatedShareConnMgr = new EntityManager();
      _cpm.UpdatedSharePinMgrMap.Clear();
    }
    #endregion

    #region UpdatePinOwnerActions
    //  형상 : 수정
    //  connectivity : 수정
    void UpdatePinOwnerActions(List<AbstractAction> actions)
    {
      // For each pin-owner update, every changed schematic entry becomes an update in the
      // schematic manager. The connectivity update is added only when one was recorded.
      if (_lad.PinOwnerUpdateMap.Count == 0)
        return;

      EntityManager conn = _design.CDocument.EntityConnMgr;
      EntityManager graph = _design.CDocument.SchematicConnMgr;
      
      // Each action pairs the entity currently in the manager, found by id, with the updated copy
      // taken from the map.
      foreach (PinOwnerUpdateInfo poui in _lad.PinOwnerUpdateMap.Values)
      {
        foreach (var entry in poui.UptSchmMap)
        {
          SchmConn schm = FindQueries.Schm(_design, entry.Key);
          actions.Add(new UpdateEntityAction(graph, schm, entry.Value));
        }

        // A pin owner with only schematic changes skips the connectivity update.
        if (poui.UptCvty == null)
          continue;

        EntityConn cvty = _design.CDocument.EntityConnMgr.Find<EntityConn>(poui.UptCvty.Id);
        actions.Add(new UpdateEntityAction(conn, cvty, poui.UptCvty));
      }
    }

    //  형상 : 연계반영에 의한 수정, 그려지는 경로가 변함 - 이벤트 처리함수에서 처리됨.
    //  connectivity : 수정
    void UpdateWireActions(List<AbstractAction> actions)
    {
      // Per wire, the steps run in this order: segment geometry, wire connectivity, wire and
      // segment schematics, and shared-pin usage items. For shared wires, off-page symbols, the
      // shared-model action and the off-page refresh in other designs follow.
      if (_lad.WireUpdateMap.Count == 0)
        return;

      EntityManager conn = _design.CDocument.EntityConnMgr;
      EntityManager graph = _design.CDocument.SchematicConnMgr;
      EntityManager attr = _design.CDocument.UsageMgr;

      // The same wire id is used to find both its connectivity and its EntityPack in the cache
      // manager.
      foreach (WireUpdateInfo wui in _lad.WireUpdateMap.Values)
      {
        // A wire update without new connectivity produces no actions at all.
        if (wui.UptWireCvty == null)
          continue;

        // The stored connectivity is looked up so the update action can swap it for the updated
        // copy.
        EntityConn newConnWire = _design.CDocument.EntityConnMgr.Find<EntityConn>(wui.UptWireCvty.Id);
        EntityPack wire = FindQueries.EntityByCvty<EntityPack>(_design, _cpm.EntityMgr, newConnWire);
        //만약 wire 가 생성중에 있다면 무시된다.
        if (wire == null) 
          continue;

        ///////////////////////////////////////////////////////////
        /// 1. update segment, update wire
        SegmentChangeGeometryActions(actions, wui.UptSegmentFigs);
        // Geometry actions are queued before the connectivity update of the same wire.
        actions.Add(new UpdateEntityAction(conn, newConnWire, wui.UptWireCvty));

        ///////////////////////////////////////////////////////////
        ///차후 설계시에 머리를 쥐고 못막도록 2개 이상에 대한 포괄적인 대비를 한다.
        ShareConn usc = ManagerFactory.FindUpdatedShareConn(_cpm, wui.UptWireCvty.EntityId);
        // Each wire schematic is updated, and so is each of its child segments that has an entry
        // in the segment update map; children without one are skipped.
        foreach (var entry in wui.UptWireSchmMap)
        {
          SchmConn newSchmWire = FindQueries.Schm(_design, entry.Key);
          SchmConn wireSchm = entry.Value;

          actions.Add(new UpdateEntityAction(graph, newSchmWire, wireSchm));

          #region 논리연계 되는 segment
          foreach (var item in entry.Value.ChildIds)
          {
            if (wui.UptSegmentSchmMap.ContainsKey(item.Key) == false)
              continue;

            SchmConn newSegSchm = FindQueries.Schm(_design, item.Key);
            SchmConn uptSegSchm = wui.UptSegmentSchmMap[item.Key];

            actions.Add(new UpdateEntityAction(graph, newSegSchm, uptSegSchm));

            // Pin usage bookkeeping applies only to shared wires; for other wires only the
            // schematic updates are queued.
            if (wui.UptWireCvty.Shared == false)
              continue;

            #region PinMgr 관련 UsageMgr
            // Each segment records up to two added pins as a pair, one per end; empty slots are
            // skipped.
            if (wui.AddPinMap.ContainsKey(uptSegSchm.Id))
            {
              var pps = wui.AddPinMap[uptSegSchm.Id];
              if(string.IsNullOrEmpty(pps.FirstItem) == false) AddConductorConnUsageItem(usc, pps.FirstItem);
              if (string.IsNullOrEmpty(pps.SecondItem) == false) AddConductorConnUsageItem(usc, pps.SecondItem);
            }

            // Removals use the updated schematic id of the pin, so only pins present in the pin
            // update map are removed.
            if (wui.RmvPinMap.ContainsKey(uptSegSchm.Id))
            {
              var pps = wui.RmvPinMap[uptSegSchm.Id];
              if (string.IsNullOrEmpty(pps.FirstItem) == false) RmvConductorConnUsageItem(usc, pps.FirstItem);
              if (string.IsNullOrEmpty(pps.SecondItem) == false) RmvConductorConnUsageItem(usc, pps.SecondItem);
            }
            #endregion
          }
          #endregion

        }

        // Non-shared wires stop here; the remaining steps are for wires that other designs may
        // reference.
        if (wui.UptWireCvty.Shared == false)
          continue;

        // Runs before the shared-model action, so off-page symbols match the usage items updated
        // above.
        UptOffPageSymbolActions(actions, usc, wui);

        ///////////////////////////////////////////////////////////
        /// 3. modify share model
        actions.Add(new ShareModelAction(_design, _cpm.UpdatedShareConnMgr, wire, 0));

        #region 연계반영 UpdateReferencesWhenModify
        // The refresher is given the wire schematics so it can change the related wire references
        // in other designs.
        OffpageRefresherWhenModify rwm = new OffpageRefresherWhenModify(_design, _cpm, wui, wui.UptWireSchmMap);
        var acts = rwm.Do();
        // A null result skips design marking for this wire.
        if (acts == null)
          continue;

        actions.AddRange(acts);
        // Other designs that had removed this shared conductor are marked for forced save when
        // pins were added, and as not undoable otherwise.
        AddEnforceSaveOrCanNotUndoDesigns(wui.UptWireCvty.EntityId, wui.AddPinCount);
        // A removed pin records this conductor in the design's removed-shared set; the value 0 is
        // just a placeholder for the key.
        if (wui.rmvPinCount > 0)
        {
          if (_design.RemovedSharedConductorEntityIds.ContainsKey(wui.UptWireCvty.EntityId) == false)
            _design.RemovedSharedConductorEntityIds.Add(wui.UptWireCvty.EntityId, 0);
        }
        // Every design the refresher changed, except the current one, is marked as not undoable.
        var designIds = new List<string>(rwm.EnforceUpdatedDesignIds.Keys);
        AddCanNotUndoDesigns(designIds);
        #endregion

      }
    }

    /// <summary>
    /// Replaces off-page symbols at segment ends that gained or lost pins, and refreshes the cross
    /// references of the remaining off-page attributes. Each segment works from its own copy of the
    /// used off-page attribute ids.
    /// </summary>
    void UptOffPageSymbolActions(List<AbstractAction> actions, ShareConn usc, WireUpdateInfo wui)
    {
      if (usc == null)
        return;

      if (wui.UptWireCvty.Shared == false)
        return;

      #region 논리연계와 연동한  OffPageSymbol의 생성 - <기본적으로 FollowSchm에 의존한다. 물론 Add 조건을 충족해야 한다.>
      // One refresher gathers cross-reference updates for all segments; its actions are appended
      // once at the end.
      OffpageRefresherWhenCreation rwc = new OffpageRefresherWhenCreation(_design, _cpm);
      ///////////////////////////////////
      foreach (var entry in wui.UptWireSchmMap)
      {
        SchmConn wireSchm = entry.Value;

        // Only usage items for pins outside this wire are collected. The first one goes to the
        // start end and the last to the end end. For example, [A] gives A at both ends, and [A, B,
        // C] gives A and C.
        List<string> cris = CollectWireCrossReferences(wireSchm, usc);
        string crOne = "", crTwo = "";
        if (cris.Count > 0)
        {
          crOne = cris.First();
          crTwo = cris.Last();
        }

        ///폰트정보를 FollowSchm을 통해서 검출한다.
        FontInfo fi = null;
        // Takes the font of the first off-page text found on any updated segment, so new symbols
        // look like existing ones. fi stays null when no such text exists.
        foreach (var item in wireSchm.ChildIds)
        {
          if (wui.UptSegmentSchmMap.ContainsKey(item.Key) == false)
            continue;

          SchmConn segSchm = wui.UptSegmentSchmMap[item.Key];
          List<string> attrIds = new List<string>(segSchm.UsedOffPageSchmAttrIds);
          foreach (string schmId in attrIds)
          {
            if (segSchm.FollowTexts.ContainsKey(schmId) == false)
              continue;

            string figUnm = segSchm.FollowTexts[schmId];
            IFigure txtFig = CircuitFindHelper.FindFigure(_design, figUnm, _lyrInfos.AnnoLyr);
            if (txtFig == null)
              continue;

            IText txt = txtFig as IText;
            fi = new FontInfo(txt.FontFamilyName, txt.FontStyle, txt.Height, txt.FillColor);
            break;
          }

          if (fi != null)
            break;
        }

        // A pin added at an end removes the off-page symbol there. The added flags stop that same
        // end from getting a new symbol if the pin is also listed as removed.
        foreach (var item in wireSchm.ChildIds)
        {
          if (wui.UptSegmentSchmMap.ContainsKey(item.Key) == false)
            continue;

          SchmConn segSchm = wui.UptSegmentSchmMap[item.Key];
          List<string> attrIds = new List<string>(segSchm.UsedOffPageSchmAttrIds);
          bool addedOne = false;
          bool addedTwo = false;
          // The removal also takes the deleted attribute ids out of attrIds, so only surviving
          // attributes get cross-reference updates below.
          if (wui.AddPinMap.ContainsKey(segSchm.Id))
          {
            var pps = wui.AddPinMap[segSchm.Id];
            if (string.IsNullOrEmpty(pps.FirstItem) == false)
            {
              RmvOffPageSymbolActions(actions, segSchm, PointType.Start, attrIds);
              addedOne = true;
            }

            if (string.IsNullOrEmpty(pps.SecondItem) == false)
            {
              RmvOffPageSymbolActions(actions, segSchm, PointType.End, attrIds);
              addedTwo = true;
            }
          }

          // A pin removed from an end adds a new off-page symbol there. Its geometry comes from
          // the real (ghost) segment figure when a controller exists.
          if (wui.RmvPinMap.ContainsKey(segSchm.Id))
          {
            var pps = wui.RmvPinMap[segSchm.Id];

            // The segment figure is fetched from the segment layer and resolved to its real figure
            // before use.
            IFigure segFig = CircuitFindHelper.FindFigure(_design, segSchm.Id, _lyrInfos.SegLyr);
            IFigure realSeg = RealFigure(segFig);

            if (addedOne == false && string.IsNullOrEmpty(pps.FirstItem) == false)
              AddOffPageSymbolActions(actions, segSchm, realSeg, PointType.Start, crOne, fi);

            if (addedTwo == false && string.IsNullOrEmpty(pps.SecondItem) == false)
              AddOffPageSymbolActions(actions, segSchm, realSeg, PointType.End, crTwo, fi);
          }

          // With no surviving attributes there is nothing to relabel.
          if (attrIds.Count == 0)
            continue;

          // One surviving attribute receives crOne; with two or more, the first gets crOne and the
          // last gets crTwo, and any in between are left unchanged.
          if (attrIds.Count == 1) rwc.SegmentCrossReferenceUpdator(_design, segSchm, crOne, attrIds.First());
          if (attrIds.Count > 1)
          {
            rwc.SegmentCrossReferenceUpdator(_design, segSchm, crOne, attrIds.First());
            rwc.SegmentCrossReferenceUpdator(_design, segSchm, crTwo, attrIds.Last());
          }
        }
      }
      actions.AddRange(rwc.Actions);
      #endregion
    }

    //  형상 : 수정
    //  connectivity : 수정
    void UpdatePinActions(List<AbstractAction> actions)
    {
      // For each pin update: the schematic, then the connectivity, then a visibility toggle of the
      // pin figure. Each later step is skipped when the earlier data is missing.
      if (_lad.PinUpdateMap.Count == 0)
        return;

      EntityManager conn = _design.CDocument.EntityConnMgr;
      EntityManager graph = _design.CDocument.SchematicConnMgr;
      EntityManager enty = _design.CDocument.EntityMgr;

      foreach (PinUpdateInfo pui in _lad.PinUpdateMap.Values)
      {
        // Without an updated schematic no step runs, even when connectivity changed.
        if (pui.UptSchm == null)
          continue;

        SchmConn schm = FindQueries.Schm(_design, pui.UptSchm.Id);
        actions.Add(new UpdateEntityAction(graph, schm, pui.UptSchm));

        // A missing connectivity update also skips the visibility check.
        if (pui.UptCvty == null)
          continue;

        EntityConn cvty = FindQueries.Cvty(_design, pui.UptCvty.Id);
        actions.Add(new UpdateEntityAction(conn, cvty, pui.UptCvty));

        #region PinFigure HidePinFigureAction, ShowPinFigureAction
        IFigure pinFig = CircuitFindHelper.FindFigure(_design, pui.UptSchm.Id, _lyrInfos.PinLyr);
        if (pinFig == null)
          continue;

        // A pin is hidden when it is connected or has an attached segment, and shown otherwise. An
        // action is queued only when the figure's current visibility differs.
        PinFigure pf = pinFig as PinFigure;
        if (pf == null)
          continue;

        ////////////
        //frontside, backside Pin의 상태는 frontside에 의존한다.
        //frontside의 Pin의 이벤트 상태에 backside는 무관하게 되었으므로 backside Pin의 보임 처리는 SceneController에서 처리한다.
        if (pui.NotConnected == false || pui.UptSchm.HasNoAttachSegmentSchm == false)
        {
          if (pf.CanSee)
            actions.Add(new HidePinFigureAction(pinFig as PinFigure));
        }
        else
        {
          if (pf.CanSee == false)
            actions.Add(new ShowPinFigureAction(pinFig as PinFigure));
        }
        #endregion
      }
    }
    #endregion

    #region CreatePinOwnerActions
    /// <summary>
    /// Only the first entry of the creation map is examined. When it is a real creation of a shared
    /// pin owner, other live designs are marked as described in AddEnforceSaveOrCanNotUndoDesigns.
    /// </summary>
    void CreatePinOwnerActions(List<AbstractAction> actions)
    {
      if (_lad.PinOwnerCreateMap.Count == 0)
        return;

      PinOwnerCreationInfo poci = _lad.PinOwnerCreateMap.First().Value;
      if (poci.IsCreation == false)
        return;

      if (poci.Cvty.Shared == false)
        return;

      AddEnforceSaveOrCanNotUndoDesigns(poci.Entity.Id);
    }
    #endregion

    #region CreateWireActions
    //  형상 : 생성 - 각 PCB에서 연계반영을 고려해서 논리연계 형상이 동일해야 하므로,
    //            논리연계 설계서의 논리 연계되는 형상을 참조해서 PCB의 논리연계 형상을 보장하도록 했음.
    //  connectivity : 생성
    void CreateWireActions(List<AbstractAction> actions)
    {
      // Builds shared-model and off-page actions only for newly created, unmerged, shared wires.
      // Each end either registers a pin usage or gets an off-page symbol.
      if (_lad.WireCreateMap.Count == 0)
        return;

      #region WirePack의 생성 mm_core의 되돌림이 잘못되었음으로 어쩔 수 없이 Operation으로 변경하였다.
      foreach (var base_wci in _lad.WireCreateMap.Values)
      {
        if (base_wci.IsCreation == false)
          continue;

        if (base_wci.Merge == true)
          continue;

        if (base_wci.WireCvty.Shared == false)
          continue;

        //연계정보는 WireOffPage의 존재 유무를 검사하도록 한다.
        List<string> cris = new List<string>();
        string crOne = "", crTwo = "";
        // The cross-reference list starts empty and is replaced by the shared connection's own
        // list when that list has entries.
        ShareConn usc = ManagerFactory.FindUpdatedShareConn(_cpm, base_wci.Wire.Id);
        if (usc != null)
        {
          if (usc.CrossReferenceInfos.Count > 0)
          {
            var refs = usc.CrossReferenceInfos;
            cris = refs;
          }  
        }

        // As with wire updates, the start end uses the first cross reference and the end end uses
        // the last; with one entry both are the same.
        if (cris.Count > 0)
        {
          crOne = cris.First();
          crTwo = cris.Last();
        }

        // An end with a pin gets a usage item; an end without one gets an off-page symbol instead.
        if (string.IsNullOrEmpty(base_wci.AddPinOne) == false)
          AddConductorConnUsageItem(usc, base_wci.AddPinOne);
        else
          AddOffPageSymbolActions(actions, base_wci.SegmentSchmFrom, base_wci.SegmentFrom, PointType.Start, crOne);

        if (string.IsNullOrEmpty(base_wci.AddPinTwo) == false)
          AddConductorConnUsageItem(usc, base_wci.AddPinTwo);
        else
          AddOffPageSymbolActions(actions, base_wci.SegmentSchmTo, base_wci.SegmentTo, PointType.End, crTwo);

        // Creation passes 1 to ShareModelAction, while the wire update path passes 0.
        actions.Add(new ShareModelAction(_design, _cpm.UpdatedShareConnMgr, base_wci.Wire, 1));

        #region 연계반영 UpdateReferencesWhenCreation
        // With two or more cross references, the other designs are already referenced, so the
        // creation refresh and design marking are skipped.
        if (cris.Count >= 2)
          continue;

        // The refresher gets a one-entry map holding only this wire's schematic.
        Dictionary<string, SchmConn> wireSchms = new Dictionary<string, SchmConn>();
        wireSchms.Add(base_wci.WireSchm.Id, base_wci.WireSchm);
        OffpageRefresherWhenCreation rwc = new OffpageRefresherWhenCreation(_design, _cpm, base_wci, wireSchms);
        var acts = rwc.Do();
        if (acts == null)
          continue;

        actions.AddRange(acts);
        AddEnforceSaveOrCanNotUndoDesigns(base_wci.Wire.Id, base_wci.AddPinCount);
        var designIds = new List<string>(rwc.EnforceUpdatedDesignIds.Keys);
        AddCanNotUndoDesigns(designIds);
        #endregion
      }
      #endregion
    }
    #endregion

    #region CreatePinActions
    //  형상 : 생성
    //  connectivity : 생성
    void CreatePinActions(List<AbstractAction> actions)
    {
      // Queues creation of the pin entities: normal ones directly, shared ones through one
      // shared-model action. Then it queues schematic, connectivity, usage and figures for each
      // pin. It also records mapped pin numbers for shared pin managers.
      if (_lad.PinCreateMap.Count == 0)
        return;

      EntityManager enty = _design.CDocument.EntityMgr;
      EntityManager attr = _design.CDocument.UsageMgr;
      EntityManager conn = _design.CDocument.EntityConnMgr;
      EntityManager graph = _design.CDocument.SchematicConnMgr;

      // Shared pins, meaning those whose connectivity marks them as pin owners, go to the updated
      // shared connection manager instead of the entity manager.
      var pcrs = _lad.PinCreateMap.Values.ToList();
      var normalShareEtys = NormalAndShareEntities(pcrs);

      foreach (var ety in normalShareEtys.FirstItem)
        actions.Add(new CreateEntityAction(enty, ety));

      // No shared-model action is queued when the batch has no shared pins.
      if (normalShareEtys.SecondItem.Count != 0)
      {
        Pair<EntityManager, List<EntityPack>> smp = new Pair<EntityManager, List<EntityPack>>(_cpm.UpdatedShareConnMgr, normalShareEtys.SecondItem);
        actions.Add(new ShareModelAction(_design, smp, 1));
      }

      //미지원기능이므로 이렇게 사용하자.!! 저장할때 구분해서 저장해야 한다.
      Dictionary<string, List<int>> pinNumberMap = new Dictionary<string, List<int>>();
      // The per-pin actions follow the entity creations queued above.
      foreach (var pcr in pcrs)
      {
        //Pin형상생성
        actions.Add(new CreateEntityAction(graph, pcr.Schm));
        actions.Add(new CreateEntityAction(conn, pcr.Cvty));
        actions.Add(new CreateEntityAction(attr, pcr.Usage));
        // Connected pins, or pins whose schematic has an attached segment, are made invisible on
        // the creation result. This mirrors the rule in UpdatePinActions.
        actions.Add(new CreateFigureOnLayerAction(pcr.SelfFig, _lyrInfos.PinLyr, _selSvc));
        /// 1. 연결되지 않지 않은 핀은 무조건 이벤트 처리가 되지 않도록 한다 : 보이지 않은 형상은이벤트처리 되지 않는다. 있는 그대로 생성한다.
        /// 2. 자기 즉, 자기의 sch에 attac세그먼트가 없으면 false
        if(pcr.Pci.NotConnected == false || pcr.Schm.HasNoAttachSegmentSchm == false)
          LinkDataGen.ResetPinVisible(pcr, false);

        #region Pin에 대한 Annotation
        if (pcr.AnnoSchm != null)
          actions.Add(new CreateEntityAction(graph, pcr.AnnoSchm));

        if (pcr.AnnoFig != null)
          actions.Add(new CreateFigureOnLayerAction(pcr.AnnoFig, _lyrInfos.AnnoLyr, _selSvc));
        #endregion

        //share pin일경우 해당 pin number를 해당 manager에도 갱신한다.
        #region pin number를 pin owner의 Usage에 추가한다.
        if (pcr.Cvty.EntityChar == EntityCharacter.PinOwner)
        {
          // For shared pins, the parent pin owner becomes the parent of the pin's shared
          // connection.
          EntityPack owner = pcr.Pci.ParentEnty;

          PinEntity pin = pcr.Enty as PinEntity;

          if (pin != null)
          {
            //add to managers
            ShareConn usc = ManagerFactory.FindUpdatedShareConn(_cpm.UpdatedShareConnMgr, pin.Id);
            if (usc != null)
              usc.ParentId = owner.Id;

            // Pins whose owner has no pin manager in the cache manager skip number tracking.
            if (_cpm.ExistPinMgr(pcr.Pci.ParentEnty.Id) == false)
              continue;

            PinManager pinMgr = ManagerFactory.FindUpdatedSharePinMgr(_design, _cpm, pcr.Pci.ParentEnty.Id);
            // Numbers are grouped by manager id; for example, mapped pins 3 and 5 under one
            // manager give an entry of that id with [3, 5].
            if (pin.MappedNumber)
            {
              //if next line is needed it should be called in design side
              pinMgr.AddPinNumber(pin.Number);
              if (pinNumberMap.ContainsKey(pinMgr.Id) == false)
                pinNumberMap.Add(pinMgr.Id, new List<int>() { pin.Number });
              else
                pinNumberMap[pinMgr.Id].Add(pin.Number);
            }
          }
        }

        #endregion
      }
      #region PinMgr의 갱신
      // When no shared pin manager was updated, both the manager update and the pin-number actions
      // are skipped.
      if (_cpm.UpdatedSharePinMgrMap.Count == 0)
        return;

      // The project's pin managers are updated at once, not through an action. Only the
      // used-number records are queued as actions.
      _design.Project.UpdatePinManagers(_cpm.UpdatedSharePinMgrMap.Values);
      foreach (var entry in pinNumberMap)
      {
        actions.Add(new AddShareUsedPinNumber(_design, entry.Key, entry.Value));
      }
      #endregion
    }

    #region Pin EntityPack의 분류 : Pin의 연결성 처리부분의 Connectivity의 생성을 real connectivity와 shared connectivity로 분리하기 위함
    /// <summary>
    /// Splits created pin entities by connectivity character: the first list holds normal pins, the
    /// second holds pins whose connectivity is marked as pin owner.
    /// </summary>
    Pair<List<EntityPack>, List<EntityPack>> NormalAndShareEntities(List<PinCreationResult> pcrs)
    {
      List<EntityPack> normalEtys = new List<EntityPack>();
      List<EntityPack> shareEtys = new List<EntityPack>();

      foreach (var pcr in pcrs)
      {
        if (pcr.Cvty.EntityChar == EntityCharacter.PinOwner)
          shareEtys.Add(pcr.Enty);
        else
          normalEtys.Add(pcr.Enty);
      }
      return new Pair<List<EntityPack>, List<EntityPack>>(normalEtys, shareEtys);
    }
    #endregion

    //기존 등록된 Pin의 Schm을 기존의 PinOwner에 생성한다.
    //각 Pin의 Schm은 그룹형태로 하나의 PinOwner에 등록되어야 한다.
    List<Pair<Pair<EntityConn, EntityPack>, List<EntityPack>>> AddPinTreeNodeInfos(List<PinCreationResult> pcrs)
    {
      //part number 별로 pin을 union하도록 한다.
      Dictionary<string, PinCreationInfo> partDic = new Dictionary<string, PinCreationInfo>();
      // Both dictionaries are keyed by parent entity id. The first PinCreationInfo seen for a
      // parent supplies its connectivity and entity.
      Dictionary<string, List<EntityPack>> pinDic = new Dictionary<string, List<EntityPack>>();
      foreach (PinCreationResult pcr in pcrs)
      {
        string id = pcr.Pci.ParentEnty.Id;
        if (partDic.ContainsKey(id) == false)
          partDic.Add(id, pcr.Pci);

        if (pinDic.ContainsKey(id) == false)
          pinDic.Add(id, new List<EntityPack>() { pcr.Enty });
        else
          pinDic[id].Add(pcr.Enty);
      }

      List<Pair<Pair<EntityConn, EntityPack>, List<EntityPack>>> datas = new List<Pair<Pair<EntityConn, EntityPack>, List<EntityPack>>>();
      // Produces one entry per parent; for example, pins p1 and p2 on owner O plus p3 on owner Q
      // give (O, [p1, p2]) and (Q, [p3]).
      foreach (var item in pinDic)
      {
        PinCreationInfo pci = partDic[item.Key];

        Pair<EntityConn, EntityPack> owner = new Pair<EntityConn, EntityPack>(pci.ParentCvty, pci.ParentEnty);
        datas.Add(new Pair<Pair<EntityConn, EntityPack>, List<EntityPack>>(owner, item.Value));
      }

      return datas;
    }
    #endregion

    #region Set WireFrom To Node
    /// <summary>
    /// Resolves each pin key to a pin container and pin, using the update and creation data of this
    /// batch, and writes them into the wire node's ends.
    /// </summary>
    public void SetWireFromToNode(WireNode wireNode, List<Pair<string, PointType>> pinDatas)
    {
      /// 추가/해제/갱신/생성에 의한 Pin의 변화를 다시한번 반영 하도록 한다.
      if (wireNode == null)
        return;

      // An empty pin list leaves the node untouched.
      if (pinDatas.Count == 0)
        return;

      EntityManager epm = _cpm.EntityMgr;

      foreach (var item in pinDatas)
      {
        Pair<EntityPack, EntityPack> pocPoc = null;

        // Updated pins are resolved through the cache manager using their updated schematic id.
        if (_lad.PinUpdateMap.ContainsKey(item.FirstItem))
        {
          PinUpdateInfo pui = _lad.PinUpdateMap[item.FirstItem];
          pocPoc = FindQueries.PinContainerAndPinPair<EntityPack, EntityPack>(_design, epm, pui.UptSchm.Id);
        }

        // A created pin overrides an update entry with the same key, since its pair is taken from
        // the creation result.
        if (_lad.PinCreateMap.ContainsKey(item.FirstItem))
        {
          PinCreationResult pcr = _lad.PinCreateMap[item.FirstItem];
          pocPoc = new Pair<EntityPack, EntityPack>(pcr.Pci.ParentEnty, pcr.Enty);
        }

        if (pocPoc == null)
          continue;

        // The first resolved pin fills the From end when it is empty. Every later pin writes the
        // To end, so with three pins the third overwrites the second.
        if (wireNode.FromPinContainer == null && wireNode.FromPin == null)
        {
          wireNode.FromPinContainer = pocPoc.FirstItem;
          wireNode.FromPin = pocPoc.SecondItem;
        }
        else
        {
          wireNode.ToPinContainer = pocPoc.FirstItem;
          wireNode.ToPin = pocPoc.SecondItem;
        }
      }
    }
    #endregion

    #region Remove ConductorConnUsageItem
    /// <summary>
    /// Removes the usage item of an updated pin from the shared connection; keys of created pins
    /// are ignored.
    /// </summary>
    void RmvConductorConnUsageItem(ShareConn usc, string pinKey)
    {
      if (string.IsNullOrEmpty(pinKey))
        return;

      if (usc == null)
        return;

      // Only pins with an update entry have a schematic id to remove by.
      if (_lad.PinUpdateMap.ContainsKey(pinKey) == false)
        return;

      PinUpdateInfo pui = _lad.PinUpdateMap[pinKey];
      usc.RemoveConductorConnUsageItem(pui.UptSchm.Id);
    }
    #endregion

    /// <summary>
    /// Adds a usage item that records the pin's schematic id, this design's id and the pin's
    /// cross-reference string to the shared connection.
    /// </summary>
    void AddConductorConnUsageItem(ShareConn usc, string pinKey)
    {
      if (string.IsNullOrEmpty(pinKey))
        return;

      if (usc == null)
        return;

      // Returns when the key is in neither the update map nor the creation map.
      var pps = WireConnectionInfoString(pinKey);
      if (pps == null)
        return;

      //0000-005:0000-005:true:I:K:4;
      ConductorConnUsageItem uc = new ConductorConnUsageItem() { SchematicPinId = pps.FirstItem, PinOwnerDesignId = _design.Id, CrossReferenceInfo = pps.SecondItem };
      usc.AddConductorConnUsageItem(uc);
    }

    /// <summary>
    /// Returns the pin's schematic id paired with its connection info string. The update map is
    /// checked before the creation map, and null is returned if the key is in neither.
    /// </summary>
    Pair<string, string> WireConnectionInfoString(string pinKey)
    {
      if (string.IsNullOrEmpty(pinKey))
        return null;

      EntityManager epm = _cpm.EntityMgr;

      // Updated pins are looked up by schematic id. Created pins pass their entity and parent
      // directly because they are not yet in the managers.
      if (_lad.PinUpdateMap.ContainsKey(pinKey))
      {
        var pui = _lad.PinUpdateMap[pinKey];
        var gsp = FindQueries.WireConnectionInfoString(_design, epm, pui.UptSchm.Id);
        return new Pair<string, string>(pui.UptSchm.Id, gsp);
      }
      else if (_lad.PinCreateMap.ContainsKey(pinKey))
      {
        var pui = _lad.PinCreateMap[pinKey];
        var gsp = FindQueries.WireConnectionInfoString(_design, epm, pui.Enty, pui.Pci.ParentEnty, pui.Pci.ParentCvty);
        return new Pair<string, string>(pui.Schm.Id, gsp);
      }
      else
        return null;
    }

    /// <summary>
    /// Returns the cross references of pins that belong to other wires, in the order of the usage
    /// items.
    /// </summary>
    List<string> CollectWireCrossReferences(SchmConn wireSchm, ShareConn usc)
    {
      //usc의 conductorConnUsageItem 중 wireSchm의 matchIds에 없는 항목의 crossReferenceInfo를 수집한다.
      List<string> cris = new List<string>();
      // A null argument gives an empty list, so callers keep their empty cross-reference strings.
      if (usc == null || wireSchm == null)
        return cris;

      foreach (var cui in usc.ConductorConnUsageItems)
      {
        if (wireSchm.MatchIds.ContainsKey(cui.SchematicPinId))
          continue;

        cris.Add(cui.CrossReferenceInfo);
      }

      return cris;
    }
    #region Segment Move
    /// <summary>
    /// Moves each updated segment to its new geometry and shifts the nearby follow texts by the
    /// same offset as the segment's centre.
    /// </summary>
    void SegmentChangeGeometryActions(List<AbstractAction> actions, Dictionary<string, IFigure> updateSegmentFigs)
    {
      if (updateSegmentFigs.Count == 0)
        return;

      foreach (var item in updateSegmentFigs)
      {
        // Segments without a figure are skipped once RealFigure returns null.
        IFigure segFig = CircuitFindHelper.FindFigure(_design, item.Key, CircuitLayerCategory.ConductorSegment);
        IFigure realSeg = RealFigure(segFig);
        if (realSeg == null)
          continue;

        /////////////////////////////////////
        /// FollowText들이 Move해야 하는 Segment가 여러개일경우 이동불가하게 해야 한다.
        ILineSegment redo = item.Value as ILineSegment;
        ILineSegment undo = realSeg as ILineSegment;
        // The offset is the new centre minus the current one; for example, a move from (10, 5) to
        // (14, 5) gives the vector (4, 0).
        double dx = redo.CenterX - undo.CenterX;
        double dy = redo.CenterY - undo.CenterY;
        Vector2D vector = new Vector2D(dx, dy);

        SchmConn currSchm = FindQueries.Schm(_design, realSeg.UniqueName);
        FollowTxtMoveActionsByWire(actions, currSchm, vector, CircuitLayerCategory.AnnotationText);
        ///////////////////////////////////////////////////
        ///Changed Geometry Redo and Undo Action
        ChangeGeometryAction cga = new ChangeGeometryAction(segFig, realSeg.Copy());
        // The action holding a copy of the real geometry is executed at once and not queued. Only
        // the action that applies the new geometry goes into the list.
        cga.Execute();
        actions.Add(new ChangeGeometryAction(segFig, item.Value));
      }
    }

    /// <summary>
    /// Moves the wire's follow texts that are closest to this segment, so each text moves with only
    /// one segment of the wire.
    /// </summary>
    void FollowTxtMoveActionsByWire(List<AbstractAction> actions, SchmConn segSchm, Vector2D vector, CircuitLayerCategory lyr)
    {
      SchmConn wireSchm = FindQueries.Schm(_design, segSchm.ParentId);
      //wireSchm의 FollowText들의 위치를 첫번째로 이동할 Segment의 위치와 가장 가까운 Wire의 segargSchm과 비교해서 이동 여부를 결정한다.
      foreach (var item in wireSchm.FollowTexts)
      {
        string schmId = item.Key;
        string figId = item.Value;

        // Selected texts are skipped, and so are the OffPage1 and OffPage2 entries, which the
        // off-page symbol methods handle.
        if (AppHelper.NotSelected(_design, figId))
        {
          if (schmId.Equals("OffPage1") || schmId.Equals("OffPage2"))
            continue;

          IFigure txt = CircuitFindHelper.FindFigure(_design, figId, lyr);
          if (txt == null)
            continue;

          //가장 가까운곳만 이동하도록 한다.
          string minDistSchmId = CircuitFindHelper.FindMinDistWireSegmentSchmId(_design, txt, wireSchm);
          // The vector is copied for each move action, so later actions do not share one instance.
          if (minDistSchmId.Equals(segSchm.Id))
            actions.Add(new MoveAction((IMovable)txt, new Vector2D(vector)));
        }
      }
    }
    #endregion

    /// <summary>
    /// Finds the follow symbols glued to this segment at the given end. It queues deletion of their
    /// figures and schematics and of their texts, then removes them from the segment's follow maps.
    /// </summary>
    void RmvOffPageSymbolActions(List<AbstractAction> actions, SchmConn segSchm, PointType pt, List<string> refAttrIds = null)
    {
      // The Just point type has no end, so nothing is removed.
      if (pt == PointType.Just)
        return;

      if (segSchm.ContainsOffPageSchm == false)
        return;

      // Matches are gathered first, because removing entries from FollowSchms while enumerating it
      // would throw.
      Dictionary<string, string> remSchmContainer = new Dictionary<string, string>();
      Dictionary<string, string> remTxtContainer = new Dictionary<string, string>();
      //segment의 follow 를 찾고 glue elier의 실제 위치를 검출해서 pt와 같은 경우를 찾는다.
      foreach (var item in segSchm.FollowSchms)
      {
        SchmConn fsSchm = FindQueries.Schm(_design, item.Value);
        if (fsSchm == null)
          continue;

        // A follow symbol matches when any glue point has a glue entry for this segment at this
        // end type.
        foreach (var one in fsSchm.GluePoints)
        {
          foreach (var elier in one.Glueiers)
          {
            if (elier.SchemSegmentId.Equals(segSchm.Id) && elier.GluePointType == pt)
            {
              // FollowSchm에 의해서 CR이 결정되므로 FollowSchm에 의해서 CR의 존재여부를 판단해야 한다.
              if (refAttrIds != null)
              {
                // Shrinks the caller's attribute list, which UptOffPageSymbolActions then uses to
                // decide which attributes to relabel.
                refAttrIds.Remove(item.Key);
              }

              if (remSchmContainer.ContainsKey(item.Key) == false)
                remSchmContainer.Add(item.Key, item.Value);

              if (segSchm.FollowTexts.ContainsKey(item.Key))
              {
                string txtFigUnm = segSchm.FollowTexts[item.Key];
                if (remTxtContainer.ContainsKey(item.Key) == false)
                  remTxtContainer.Add(item.Key, txtFigUnm);
              }

              // Leaves only the innermost loop; the remaining glue points of the same follow
              // symbol are still checked.
              break;
            }
          }
        }
      }

      // Each removed symbol queues a figure deletion on the symbol layer and a schematic deletion.
      // The follow-map entry is removed right away and not through an action.
      foreach (var item in remSchmContainer)
      {
        IFigure suuposed = CircuitFindHelper.FindFigure(_design, item.Value, CircuitLayerCategory.Symbol);
        SchmConn suuper = FindQueries.Schm(_design, item.Value);

        actions.Add(new DeleteFigureOnLayerAction(suuposed, _lyrInfos.SymLyr, _selSvc));
        actions.Add(new DeleteEntityAction(_design.CDocument.SchematicConnMgr, suuper));

        // Removing the entry here means a later call on the same segment no longer finds this
        // symbol.
        segSchm.FollowSchms.Remove(item.Key);
      }

      foreach (var item in remTxtContainer)
      {
        IFigure suuposed = CircuitFindHelper.FindFigure(_design, item.Value, CircuitLayerCategory.AnnotationText);
        SchmConn suuper = FindQueries.Schm(_design, item.Value);

        actions.Add(new DeleteFigureOnLayerAction(suuposed, _lyrInfos.AnnoLyr, _selSvc));
        actions.Add(new DeleteEntityAction(_design.CDocument.SchematicConnMgr, suuper));

        segSchm.FollowTexts.Remove(item.Key);
      }
    }

    /// <summary>
    /// Delegates building the off-page symbol actions to OffPageCreator. The font info may be null.
    /// </summary>
    void AddOffPageSymbolActions(List<AbstractAction> actions, SchmConn segSchm, IFigure segment, PointType pt, string cri, FontInfo fi = null)
    {
      OffPageCreator opc = new OffPageCreator(_design, segSchm, segment, pt, cri, fi);
      actions.AddRange(opc.Do());
    }

    #region Functions
    //현재 Design은 제외한다.
    void AddEnforceSaveOrCanNotUndoDesigns(string entId, int pinCnt = 0)
    {
      // Marks other live designs that previously removed this shared conductor, or that created it
      // and then converted it to shared. The marks go into the current design's batch pool.
      if (string.IsNullOrEmpty(entId))
        return;

      // Iterates over all live designs of the application, using their ids as keys.
      IProject project = _design.Project;
      var designs = project.App.LiveDesigns;
      foreach (var item in designs)
      {
        // The current design is never marked.
        if (item.Key.Equals(_design.Id))
          continue;

        // With pins added (pinCnt not zero), such a design is queued for forced save; with pinCnt
        // zero it is marked not undoable.
        if (item.Value.RemovedSharedConductorEntityIds.ContainsKey(entId))
        {
          if (pinCnt != 0)
          {
            if (_design.BatchActionPool.EnforceSaveDesignIds.ContainsKey(item.Key) == false)
              _design.BatchActionPool.EnforceSaveDesignIds.Add(item.Key, 0);
          }
          else
          {
            if (_design.BatchActionPool.CanNotUndoDesignIds.ContainsKey(item.Key) == false)
              _design.BatchActionPool.CanNotUndoDesignIds.Add(item.Key, 0);
          }
        }

        // A design that first created the entity and then converted it to shared is always marked
        // not undoable.
        if (item.Value.FirstCreationThenConvertSharedIds.ContainsKey(entId))
        {
          if (_design.BatchActionPool.CanNotUndoDesignIds.ContainsKey(item.Key) == false)
            _design.BatchActionPool.CanNotUndoDesignIds.Add(item.Key, 0);
        }
      }
    }

    /// <summary>
    /// Adds each id to the not-undoable set once, skipping the current design.
    /// </summary>
    void AddCanNotUndoDesigns(IEnumerable<string> enforceUptDesignIds)
    {
      foreach (var item in enforceUptDesignIds)
      {
        if (_design.Id.Equals(item))
          continue;

        if (_design.BatchActionPool.CanNotUndoDesignIds.ContainsKey(item))
          continue;

        _design.BatchActionPool.CanNotUndoDesignIds.Add(item, 0);
      }
    }

    /// <summary>
    /// Returns the controller's ghost figure, or null when the figure has no controller. RealFigure
    /// falls back to the figure itself in that case.
    /// </summary>
    IFigure GhostFigure(IFigure fig)
    {
      if (fig == null)
        return null;

      if (_selSvc.FigureControllers.ContainsKey(fig.UniqueName) == false)
        return null;

      return _selSvc.FigureControllers[fig.UniqueName].GhostFigure;
    }

    /// <summary>
    /// Returns the controller's ghost figure when one is bound, and otherwise the figure itself; a
    /// null input gives null.
    /// </summary>
    IFigure RealFigure (IFigure fig)
    {
      if (fig == null)
        return null;

      //figController가 binding되지 않았다면 fig는 autoCAD로부터 선택한 것 또는 기본 figure이다.
      IFigure real = _selSvc.FigureControllers.ContainsKey(fig.UniqueName) ? _selSvc.FigureControllers[fig.UniqueName].GhostFigure : fig;

      return real;
    }
    #endregion

    #region Properties
    /////////////////////////////////////////////////////////////////////
    public EntityOperationInfo SpliceCreationInfo
    {
      // Gives the splice info from the last segment point processed, or an empty info when no
      // segment point ran.
      get
      {
        return _spliceCreationInfos == null ? new EntityOperationInfo() : _spliceCreationInfos;
      }
    }
    #endregion
  }
}
