// using CircuitDesignPresentor.Gui.Canvas.Tooltip; (no file declares this namespace)
// using CircuitDesignPresentor.Gui.Frame; (no file declares this namespace)
using CircuitDesignPresentor.Gui.PropertyM;
// using CircuitDesignPresentor.Gui.Simulation.ResultList; (no file declares this namespace)
using CircuitDesignPresentor.Update;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
// using Lemonade.Entity.ObjectModel; (no file declares this namespace)
using NetDataPkg;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using CircuitDesignPresentor.Network;
using MongoDB.Bson.Serialization.Attributes;
// using CircuitDesignPresentor.Gui.Canvas; (no file declares this namespace)
using Lemonade.Mathmatics;
using CircuitDesignPresentor.Collision;

namespace CircuitDesignPresentor.CreationTool
{
  /// <summary>
  /// Opens a library selector panel for an entity type and writes library choices and pin data back
  /// to group requests and to the figures' properties.
  /// </summary>
  public class LibraryDrawTool
  {
    IApp _app;
    ICircuitDesign _design;
    public PnlLibrarySelector pls = null;
    public GroupRequest gr;
    EntityType type;
    GridControl gc_info;
    PnlPropertyMainTab _mainTab;
    BindingList<GroupRequest> td;
    /// <summary>
    /// Used for property updates: gr and td stay null, so the methods that read them need the other
    /// constructor.
    /// </summary>
    public LibraryDrawTool(IApp app, ICircuitDesign design, PnlPropertyMainTab mainTab)
    {
      _app = app;
      _design = design;
      _mainTab = mainTab;
    }

    public LibraryDrawTool(IApp app, ICircuitDesign design, GroupRequest _gr, BindingList<GroupRequest> _td)
    {
      _app = app;
      _design = design;
      gr = _gr;
      td = _td;
    }

    /// <summary>
    /// Copies gr's LibraryId, PartNumber and Name to every request in td with the same non-empty
    /// SharedEntityId, then sends gr and those requests in one EditUnitRequests call. For example,
    /// if gr and two other requests share the id, three entities are sent; if gr's id is empty,
    /// only gr is sent.
    /// </summary>
    public void UpdateGroupRequestData()
    {      
      List<ICircuitEntity> lstUpdateRequest = new List<ICircuitEntity>();
      lstUpdateRequest.Add(gr);
      IEnumerable<GroupRequest> usedRequest = td.Where(x => x.SharedEntityId == gr.SharedEntityId && !(String.IsNullOrEmpty(x.SharedEntityId)));
      foreach (var ur in usedRequest)
      {
        // gr is already first in the list, so adding it again here would send it twice.
        if (ur.Id == gr.Id)
          continue;
        ur.LibraryId = gr.LibraryId;
        ur.PartNumber = gr.PartNumber;
        ur.Name = gr.Name;
        lstUpdateRequest.Add(ur);
      }
      RequestEntityUpdator.EditUnitRequests(_design, lstUpdateRequest);
      td.ResetBindings();
    }

    /// <summary>
    /// Clears gr's own pin maps and removes the parent's entries that point to gr; if gr is shared,
    /// it also clears the pin maps of the parent of each CHARACTERISTICS_REQUEST that has the same
    /// SharedEntityId.
    /// </summary>
    public void UpdatePinRequestSharedData()
    {      
      List<ICircuitEntity> lstUpdateRequest = new List<ICircuitEntity>();
      lstUpdateRequest.Add(gr);
      gr.PinRequest.Clear();      
      List<PinMap> chaPin = td.FirstOrDefault(x => x.Id == gr.ParentId).PinRequest;
      chaPin.RemoveAll(x => x.ToRequestId == gr.Id);
      if (gr.Shared)
      {
        IEnumerable<GroupRequest> usedRequest = td.Where(x => x.SharedEntityId == gr.SharedEntityId);
        foreach (var ur in usedRequest)
        {          
          if (ur.Type != (int)EntityType.CHARACTERISTICS_REQUEST)
            continue;          
          string selectedParent = ur.ParentId;
          GroupRequest characterTeisuGr = td.FirstOrDefault(x => x.Id == selectedParent);
          characterTeisuGr.PinRequest.Clear();
          // The Contains check keeps gr out of the list a second time when gr is itself one of the
          // shared characteristics requests.
          if (!lstUpdateRequest.Contains(ur))
            lstUpdateRequest.Add(ur);
        }
      }
      RequestEntityUpdator.EditUnitRequests(_design, lstUpdateRequest);      
      td.ResetBindings();
    }

    /// <summary>
    /// Rebuilds gr.PinName from the symbol document stored for its LibraryId, or from the cached
    /// part-library row when no document is found.
    /// </summary>
    public void GetRequestPinName()
    {
      gr.PinName.Clear();
      gr.PinRequest.Clear();
      GroupRequest groupRequest = gr;
      string domain = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.CommunicationApp.ToString());
      SymbolDocument doc = NetObjGetter.FindDocument<SymbolDocument>(domain, CollectionNames.Figure, groupRequest.LibraryId, null);
      if (doc == null)
      {
        Pair<DataTable, DataRow> lstDtDr = MemCachedPartLib.LstDtDr(groupRequest.LibraryId);
        if (lstDtDr == null)
          return;
        // The pin count is read from column 6 of the cached row and used only when it is a boxed
        // int; a count of 3 gives keys "1", "2" and "3", each with an empty value.
        var pinNumbers = lstDtDr.SecondItem.ItemArray[6];
        if (pinNumbers != null && pinNumbers is int)
        {
          for (int i = 1; i <= (int)pinNumbers; i++)
          {
            gr.PinName.Add(i.ToString(), string.Empty);
          }
        }
      }
      else
      {
        int type = 0;
        // Each PartPin or Bus entity is added with its name as the key and its id as the value,
        // and type counts how many were added.
        if (doc.EntityMgr.Count != 0)
        {
          foreach (var fkv in doc.EntityMgr.Entities)
          {
            EntityPack CP = fkv.Value as EntityPack;
            if (CP != null)
            {
              if (CP.Type == (int)EntityType.PartPin || CP.Type == (int)EntityType.Bus)
              {
                type++;
                gr.PinName.Add(CP.Name, CP.Id);
              }
            }
          }
        }
        // Holes are used only when the document has no pin or bus entities; each hole is keyed by
        // its number, with the hole's key as the value.
        if (type == 0)
        {
          foreach (var fkv in doc.Holes)
          {
            type++;
            gr.PinName.Add(fkv.Value.Number.ToString(), fkv.Key);
          }
        }
      }
    }
    /// <summary>
    /// Each call discards the previous panel and builds a new selector, because pls is set to null
    /// first and the next test always passes.
    /// </summary>
    public void Do(EntityType _entity)
    {      
      pls = null;
      if (_design == null)
        _design = _app.ActiveDesign;
      if (pls == null)
        pls = new PnlLibrarySelector();
      if (pls.frmLibrary != null)
        pls.frmLibrary.Close();
      gc_info = new GridControl();
      pls.SetInitailize(_app, _design);
      pls.SetFigureType(_entity);
      // The type field is passed by ref, so GetLibraryData can change the tool's stored entity
      // type.
      DataTable dt = pls.GetLibraryData((int)_entity, ref type);
      pls.SelectLibraryPanel(dt, (int)_entity);
      pls.TableLayoutStyle(false);
      pls.LibrarySelectorForm();
      pls.Gv.OptionsFind.AlwaysVisible = false;
    }

    public PnlLibrarySelector GetLibrarySelector()
    {
      return pls;
    }

    /// <summary>
    /// Works on a copy of the figure dictionary, so the caller's dictionary is not passed to the
    /// property logic.
    /// </summary>
    public void LoadProperty(IDictionary<string, IFigure> fig)
    {
      List<AbstractAction> actList = new List<AbstractAction>();
      Dictionary<string, IFigure> dicFigure = new Dictionary<string, IFigure>(fig);
      // Only this update's actions are recorded below, as the property panel clears before each load.
      PropertyUpdateFactory.ClearAll();
      _mainTab._logic.CallUpdateProperty(dicFigure, _design, _mainTab);
      // Only actions produced by this CallUpdateProperty run are collected, because the factory
      // was cleared just before the call.
      actList.AddRange(PropertyUpdateFactory.UptActions());
      var am = _design.ActionManager;
      // Recording inside one transaction groups every property action into a single undo step,
      // which is committed when the using block ends.
      using (var tr = Transaction.Create(am))
      {
        foreach (var act in actList)
        {
          am.RecordAction(act);
        }
      }
      var tp = AccessConfigService.AccessConfiguration.ActiveModule;
      if (tp == CommPackage.Apps.Routing.ToString())
      {
        // In the Routing module, any live design that uses the updated entities is also redrawn,
        // so those views show the change.
        Dictionary<string, ICircuitDesign> usedLiveDesign = FindQueries.UsedLiveDesigns(_design, PropertyUpdateFactory.UptEntities.Values.ToList());
        foreach (var kvp in usedLiveDesign)
        {
          ICircuitDesign routingDesign = kvp.Value;
          routingDesign.Presentor.View.RenderAll(true);
        }
      }
      _design.Presentor.View.RenderAll(true);
    }
		
  }
}
