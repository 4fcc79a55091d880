using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
// using FormalTypes; (no file declares this namespace)
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Controller;
// using Lemonade.Utility.Structures; (no file declares this namespace)
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Connection.DisConnection
{
  /// <summary>
  /// Detaches one pin from the wire segments glued to it and, unless told otherwise, from the pins
  /// it is inner-matched with. Changes go into the shared LinkActionData, not straight into the
  /// design.
  /// </summary>
  public class DisConnectPin
  {
    private ICircuitDesign _design = null;
    private LinkActionData _lad = null;
    private SchmConn _schm = null;
    private bool _innerMatch = false;

    /// <summary>
    /// innerMatch true keeps the pin's inner matches; DisConnectConnector passes its Inline flag
    /// here.
    /// </summary>
    public DisConnectPin(ICircuitDesign design, LinkActionData lad, SchmConn schm, bool innerMatch = false)
    {
      _design = design;
      _lad = lad;
      _schm = schm;
      _innerMatch = innerMatch;
    }

    public void Do()
    {
      var cvty = FindQueries.Cvty(_design, _schm);
      if (cvty == null)
        return;

      // Pui returns the editable copies of the pin's schematic and connectivity held in _lad; all
      // edits below go to those copies.
      var pui = LinkDataGen.Pui(_lad, _schm, cvty);

      Updator(pui.UptSchm, pui.UptCvty);
    }

    private void Updator(SchmConn updateSchm, EntityConn updateCvty)
    {
      if(!_innerMatch)
      {
        // Each inner-matched partner also loses all of its own inner matches, so neither side
        // keeps a link to the other.
        foreach (KeyValuePair<string, string> inner in updateSchm.InnerMatchIds)
        {
          var innerSchm = FindQueries.Schm(_design, inner.Key);
          var innerCvty = FindQueries.Cvty(_design, innerSchm);
          if (innerCvty == null)
            continue;

          var pui = LinkDataGen.Pui(_lad, innerSchm, innerCvty);

          pui.UptSchm.InnerMatchIds.Clear();
          pui.UptCvty.InnerMatchIds.Clear();
        }

        updateSchm.InnerMatchIds.Clear();
        updateCvty.InnerMatchIds.Clear();
      }

      // Each glue element names a wire segment; the segment, its parent wire and the wire's
      // connectivity all lose the pin's match, and the pin loses the wire.
      foreach(GluePoint gluePoint in updateSchm.GluePoints)
      {
        foreach(GlueElement ge in gluePoint.Glueiers)
        {
          var segSchm = FindQueries.Schm(_design, ge.SchemSegmentId);
          if (segSchm == null)
            continue;

          // A segment with no parent wire has no wire connectivity to update, so it is skipped.
          if (!segSchm.ExistParent)
            continue;

          var wireSchm = FindQueries.Schm(_design, segSchm.ParentId);
          var wireCvty = FindQueries.Cvty(_design, wireSchm);
          if (wireCvty == null)
            continue;

          var wui = LinkDataGen.Wui(_design, _lad, wireSchm, wireCvty);

          var uptSeg = wui.SegmentSchmUpdator(segSchm);
          var uptWire = wui.WireSchmUpdator(wireSchm);
          var uptWireCvty = wui.UptWireCvty;

          uptSeg.RmvMatchId(updateSchm);
          uptWire.RmvMatchId(updateSchm);
          uptWireCvty.RmvMatchId(updateCvty);
          updateCvty.RmvMatchId(uptWireCvty);

          // The pin kind decides which slot of the pin map records the removed pin: WireSegPoint
          // fills the first slot, WirePoint the second.
          if (ge.GluePointType == PointType.WireSegPoint) wui.SetRmvPinMap(uptSeg.Id, updateCvty.Id, null);
          if (ge.GluePointType == PointType.WirePoint) wui.SetRmvPinMap(uptSeg.Id, null, updateCvty.Id);
        }

        // Cleared only after the inner loop, so the collection is never changed while it is being
        // walked.
        gluePoint.Glueiers.Clear();
      }
    }
  }

  /// <summary>
  /// Detaches one wire segment from every pin it matches that is also matched by its parent wire.
  /// </summary>
#if DUPLICATE_COPY // DisConnectWire builds from 010_CircuitDesignPresentor/src/Connection/DisConnection/DisConnectWire.cs
  public class DisConnectWire
  {
    private ICircuitDesign _design = null;
    private LinkActionData _lad = null;
    private SchmConn _schm = null;

    public DisConnectWire(ICircuitDesign design, LinkActionData lad, SchmConn segSchm)
    {
      _design = design;
      _lad = lad;
      _schm = segSchm;
    }

    public void Do()
    {
      // A segment with no matches has nothing to detach.
      if (!_schm.ExistMatchs)
        return;

      SchmConn wireSchm = null;
      if(_schm.ExistParent)
      {
        wireSchm = FindQueries.Schm(_design, _schm.ParentId);
      }      
      // With no parent, wireSchm stays null and the Cvty lookup is expected to yield null, ending
      // the call.
      var wireCvty = FindQueries.Cvty(_design, wireSchm);
      if (wireCvty == null)
        return;

      var wui = LinkDataGen.Wui(_design, _lad, wireSchm, wireCvty);

      var uptSegSchm = wui.SegmentSchmUpdator(_schm);
      var uptWireSchm = wui.WireSchmUpdator(wireSchm);
      var uptWireCvty = wui.UptWireCvty;

      Updator(wui, uptSegSchm, uptWireSchm, uptWireCvty);
    }

    public void Updator(WireUpdateInfo wui, SchmConn uSegSchm, SchmConn uWireSchm, EntityConn uWireCvty)
    {
      List<SchmConn> removedSchms = new List<SchmConn>();
      foreach (KeyValuePair<string, string> match in uSegSchm.MatchIds)
      {
        var matchSchm = FindQueries.Schm(_design, match.Key);

        // Only pins the wire also knows are detached; a match held by the segment alone is left as
        // it is.
        if (!uWireSchm.MatchIds.ContainsKey(matchSchm.Id))
          continue;

        var matchCvty = FindQueries.Cvty(_design, matchSchm);
        if (matchCvty == null)
          continue;

        var pui = LinkDataGen.Pui(_lad, matchSchm, matchCvty);  

        foreach(GluePoint gp in pui.UptSchm.GluePoints)
        {
          foreach(GlueElement ge in gp.Glueiers)
          {
            if(ge.Match(uSegSchm.Id))
            {
              if (ge.GluePointType == PointType.WireSegPoint) wui.SetRmvPinMap(uSegSchm.Id, pui.UptCvty.Id, null);
              if (ge.GluePointType == PointType.WirePoint) wui.SetRmvPinMap(uSegSchm.Id, null, pui.UptCvty.Id);
            }
          }
        }

        pui.UptSchm.RmvGlueElement(uSegSchm.Id, true);        
        pui.UptCvty.RmvMatchId(uWireCvty.Id);
   
        // Match ids are removed in a second pass because removing them here would change
        // uSegSchm.MatchIds during its own foreach.
        removedSchms.Add(pui.UptSchm);
        // A device pin that still has inner matches is not marked as unconnected.
        bool disconnection = !IsInnerMacthedDevicePin(pui.UptSchm);
        pui.NotConnected = disconnection;
      }

      foreach (var removedSchm in removedSchms)
      {
        uSegSchm.RmvMatchId(removedSchm.Id);
        uWireSchm.RmvMatchId(removedSchm.Id);
        uWireCvty.RmvMatchId(removedSchm.EntityConnId);
      }
    }

    private bool IsInnerMacthedDevicePin(SchmConn pinSchm)
    {
      if (pinSchm == null) return false;

      var pDevice = FindQueries.Schm(_design, pinSchm.ParentId); //Parent는 부모 Device를 가리킨다.
      if (pDevice == null) return false;
      if (pDevice.Type != DataType.Device) return false;

      if (pinSchm.ExistInnerMatchs) return true;
      else return false;
    }
  }
#endif

  /// <summary>
  /// Entry point: sorts the current selection into devices, connectors and wire segments,
  /// disconnects each and records every resulting action as one undoable step.
  /// </summary>
#if DUPLICATE_COPY // DisConnector builds from 010_CircuitDesignPresentor/src/Connection/DisConnection/DisConnector.cs
  public class DisConnector
  {
    ICircuitDesign _design = null;
    LinkActionData _lad = null;
    CacheProjectManager _cpm = null;

    public DisConnector(ICircuitDesign design)
    {
      _design = design;
      _lad = new LinkActionData();
      _cpm = CacheProjectManager.FromMemory(_design.Project);
    }

    public void Do()
    {
      // Must run before Linker, which builds its actions from what DataCollection left in _lad.
      DataCollection();

      Linker linker = new Linker(_design, _cpm, _lad);
      List<AbstractAction> toDos = linker.LinkActions();

      var manager = _design.ActionManager;
      // One transaction, so a single undo reverts the whole disconnect.
      using (Transaction.Create(manager))
      {
        foreach (var toDo in toDos)
        {
          manager.RecordAction(toDo);
        }
      }

      _design.Presentor.View.RenderAll(true);
      // Cleared after recording so a later Do starts with no pending changes.
      _lad.Clear();
    }

    private void DataCollection()
    {
      var selIds = _design.Presentor.SelectionService.SelectionFigures.Keys;
      Dictionary<string, SchmConn> deviceSchmDic = new Dictionary<string, SchmConn>();
      Dictionary<string, SchmConn> connectorSchmDic = new Dictionary<string, SchmConn>();
      Dictionary<string, SchmConn> noConnectorSchmDic = new Dictionary<string, SchmConn>();

      foreach (var selId in selIds)
      {
        SchmConn schm = FindQueries.Schm(_design, selId);
        if (schm == null)
          continue;

        // A selection id already sorted is skipped, so each part is disconnected at most once.
        if (deviceSchmDic.ContainsKey(selId))
          continue;
        if (connectorSchmDic.ContainsKey(selId))
          continue;
        if (noConnectorSchmDic.ContainsKey(selId))
          continue;

        if (schm.Type == DataType.Device) deviceSchmDic.Add(selId, schm);
        if (schm.Type == DataType.Connector) connectorSchmDic.Add(selId, schm);
        // These numeric types are handled as connectors; 5001 and 5003 go to the wire segment
        // path.
        if (schm.Type == 3001 || schm.Type == 3002 || schm.Type == 3003 ||
            schm.Type == 4000 || schm.Type == 4001)
          connectorSchmDic.Add(selId, schm);

        if (schm.Type == 5003 || schm.Type == 5001)
          noConnectorSchmDic.Add(selId, schm);
      }

      // Devices go first, then connectors, then wires, all writing to the same _lad.
      foreach (var device in deviceSchmDic)
      {
        DisConnectDevice dcdevice = new DisConnectDevice(_design, _lad, device.Value);
        dcdevice.Do();
      }
      foreach (var connector in connectorSchmDic)
      {
        DisConnectConnector dcConnector = new DisConnectConnector(_design, _lad, connector.Value);
        dcConnector.Do();
      }
      foreach (var nonConnector in noConnectorSchmDic)
      {
        DisConnectWire dcWire = new DisConnectWire(_design, _lad, nonConnector.Value);
        dcWire.Do();
      }
    }
  }
#endif


  /// <summary>
  /// Detaches a connector from its parent and disconnects its child pins.
  /// </summary>
#if DUPLICATE_COPY // DisConnectConnector builds from 010_CircuitDesignPresentor/src/Connection/DisConnection/DisConnectConnector.cs
  public class DisConnectConnector
  {
    private ICircuitDesign _design = null;
    private LinkActionData _lad = null;
    private SchmConn _schm = null;

    public DisConnectConnector(ICircuitDesign design, LinkActionData lad, SchmConn schm)
    {
      _design = design;
      _lad = lad;
      _schm = schm;
    }

    public void Do()
    {
      var cvty = FindQueries.Cvty(_design, _schm);
      if (cvty == null)
        return;

      var poui = LinkDataGen.Poui(_lad, _schm, cvty);

      Updator(poui.UptSchmMap[_schm.Id as string], poui.UptCvty);
    }

    public void Updator(SchmConn updateSchm, EntityConn updateCvty)
    {
      // The parent link is cleared on both sides, and only when the parent's connectivity is
      // found.
      if (!string.IsNullOrEmpty(updateSchm.ParentId))
      {
        var parentSchm = FindQueries.Schm(_design, updateSchm.ParentId);
        var parentCvty = FindQueries.Cvty(_design, parentSchm);
        if (parentCvty != null)
        {
          var poui = LinkDataGen.Poui(_lad, parentSchm, parentCvty);
          poui.UptSchmMap[parentSchm.Id as string].RmvChildId(updateSchm.Id);
          poui.UptCvty.RmvChildId(updateCvty.Id);
          updateSchm.ParentId = "";
          updateCvty.ParentId = "";
        }
      }

      foreach (KeyValuePair<string, string> child in updateSchm.ChildIds)
      {
        var childSchm = FindQueries.Schm(_design, child.Key);
        if (childSchm == null)
          continue;

        if (childSchm.Type == DataType.Pin)
        {
          // The connector's Inline flag decides whether its pins keep their inner matches.
          DisConnectPin dcPin = new DisConnectPin(_design, _lad, childSchm, updateSchm.Inline);
          dcPin.Do();
        }
      }
    }
  }
#endif

  /// <summary>
  /// Detaches connector children (and type 3002) from a device and disconnects its pin children.
  /// </summary>
#if DUPLICATE_COPY // DisConnectDevice builds from 010_CircuitDesignPresentor/src/Connection/DisConnection/DisConnectDevice.cs
  public class DisConnectDevice
  {
    private ICircuitDesign _design = null;
    private LinkActionData _lad = null;
    private SchmConn _schm = null;

    public DisConnectDevice(ICircuitDesign design, LinkActionData lad, SchmConn schm)
    {
      _design = design;
      _lad = lad;
      _schm = schm;
    }

    public void Do()
    {
      var cvty = FindQueries.Cvty(_design, _schm);
      if (cvty == null)
        return;

      var poui = LinkDataGen.Poui(_lad, _schm, cvty);

      Updator(poui.UptSchmMap[_schm.Id as string], poui.UptCvty);
    }

    private void Updator(SchmConn updateSchm, EntityConn updateCvty)
    {
      List<SchmConn> ConnPins = new List<SchmConn>();
      foreach (KeyValuePair<string, string> child in updateSchm.ChildIds)
      {
        var childSchm = FindQueries.Schm(_design, child.Key);
        if (childSchm == null)
          continue;

        if (childSchm.Type == DataType.Connector || childSchm.Type == 3002)
        {
          var childCvty = FindQueries.Cvty(_design, childSchm);
          if (childCvty == null)
            continue;

          var poui = LinkDataGen.Poui(_lad, childSchm, childCvty);
          var updateChildSchm = poui.UptSchmMap[childSchm.Id as string];
          var updateChildCvty = poui.UptCvty;
          if (updateChildCvty == null)
            continue;

          updateChildSchm.ParentId = "";
          updateChildCvty.ParentId = "";

          // Child ids are removed after the loop so ChildIds is not changed while it is being
          // walked.
          ConnPins.Add(updateChildSchm);
        }

        if (childSchm.Type == DataType.Pin)
        {
          DisConnectPin dcPin = new DisConnectPin(_design, _lad, childSchm);
          dcPin.Do();
        }
      }

      foreach (var ConnPin in ConnPins)
      {
        updateSchm.RmvChildId(ConnPin.Id);
        updateCvty.RmvChildId(ConnPin.EntityConnId);
      }
    }
  }
#endif
}
