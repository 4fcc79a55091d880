/*
 * Turns one EntityOperationInfo into an ordered list of undoable actions, then refreshes the
 * design's trees once those actions have run. The ExecutionItems getter queues figure and model
 * creation, text actions, connectivity and usage creation, naming, updates, deletions and extra
 * actions, in that order. As it builds the list, the getter also sets the two tree-action fields.
 * Execute reads those fields after base.Execute, so they stay null until the getter has been
 * evaluated.
 */
using System.Collections.Generic;

using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Physical;

using GuiLabs.Undo;
using ZenbeNex.Controller;
using ZenbeNex;
using ZenbeNex.Command;
using LocalizationPackage;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using CircuitDesignPresentor.Action;

namespace CircuitDesignPresentor.CompositeAction
{
  public class CircuitComponentCreation : CompositeAction
  {
    /// <summary>
    /// The operation set being replayed; when it is null the getter returns an empty list and no
    /// tree refresh is prepared.
    /// </summary>
    private EntityOperationInfo _eoi = null;
    /// <summary>
    /// Both tree-action fields are assigned only inside the ExecutionItems getter and are read by
    /// Execute.
    /// </summary>
    UpdateRequireTreeAction _updateRequireTreeAction = null;
    UpdateRequestTreeAction _updateRequestTreeAction = null;

    public CircuitComponentCreation(ICircuitDesign design, EntityOperationInfo eoi) : base(design)
    {
      _eoi = eoi;
    }

    public override void Execute()
    {
      base.Execute();

      // The require-tree action already sits in the item list; this wraps it in an
      // UpdateTreeAction that runs directly after the items.
      if (_design != null && _updateRequireTreeAction != null)
      {
        UpdateTreeAction treeAction = new UpdateTreeAction(_design, _updateRequireTreeAction);
        treeAction.Execute();
      }
      if (_design != null && _updateRequestTreeAction != null)
      {
        // The request tree is reactivated only when the queued action reports that it needs it.
        if (_updateRequestTreeAction.RefreshRequestTree)
          _design.App.ActivateRequest(_design);
      }
    }

    public override IEnumerable<AbstractAction> ExecutionItems
    {
      get
      {
        // Each evaluation builds a new list and may reassign the tree-action fields.
        List<AbstractAction> actions = new List<AbstractAction>();

        if (_eoi == null)
          return actions;

        ISelectionService selectionService = _design.Presentor.SelectionService;

        // Created connectivities that are EntityConn, keyed by EntityId, so AddNamesAction can
        // name them; a repeated EntityId makes Dictionary.Add throw.
        Dictionary<string, EntityConn> certifyCreateCvties = new Dictionary<string, EntityConn>();

        foreach (var cf in _eoi.CreateFigures)
        {
          // SecondItem is the layer key and FirstItem is the figure placed on that layer.
          ILayer layer = _design.Presentor.FigureContainer.GetLayer(cf.SecondItem);
          CreateFigureOnLayerAction cLayerAction = new CreateFigureOnLayerAction(cf.FirstItem, layer, selectionService);
          actions.Add(cLayerAction);
        }

        foreach (ICircuitEntity circuitEntity in _eoi.CreateModels)
        {
          actions.Add(new CreateModelAction(_design, circuitEntity, AccessConfigService.AccessConfiguration.ActiveModule));
        }

        foreach (var textAction in _eoi.TextActions)
        {
          actions.Add(textAction);
        }

        foreach (ICircuitEntity fCvty in _eoi.CreateCvties)
        {
          EntityConn certifyCvty = fCvty as EntityConn;
          if (certifyCvty != null)
          {
            string id = certifyCvty.EntityId;
            certifyCreateCvties.Add(id, certifyCvty);
          }

          // Every CreateCvties entry is created, including entries that are not EntityConn and so
          // get no name entry.
          actions.Add(new CreateEntityAction(_design.CDocument.EntityConnMgr, fCvty));
        }

        foreach (ICircuitEntity schmCvty in _eoi.CreateSchemCvties)
        {
          actions.Add(new CreateEntityAction(_design.CDocument.SchematicConnMgr, schmCvty));
        }

        foreach (ICircuitEntity usage in _eoi.CreateUsages)
        {
          // A usage id already in UsageMgr is not created again; only its first schematic usage
          // item is appended to the existing usage. For example, if the incoming usage holds three
          // items, just item 0 is added.
          if (!_design.CDocument.UsageMgr.Entities.ContainsKey(usage.Id))
          {
            actions.Add(new CreateEntityAction(_design.CDocument.UsageMgr, usage));
          }
          else
          {
            //button shape insert가 같은 module-uri에서 통신되지 않았으면 중복으로 생긴다.

            Usage transactionedData = usage as Usage;
            Usage exisistData = _design.CDocument.UsageMgr.Entities[usage.Id] as Usage;

            actions.Add(new AddUsageItemAction(exisistData, transactionedData.SchemUsageItems[0]));
          }
        }

        // Queued after every create action, so names are assigned to models and connectivities
        // that already exist.
        actions.Add(new AddNamesAction(_design, _eoi.CreateModels, certifyCreateCvties));

        foreach (var ufAction in _eoi.UpdateFigureActions)
        {
          actions.Add(ufAction);
        }

        foreach (var updateModelEntry in _eoi.UpdateModels)
        {
          actions.Add(new UpdateEntityAction(_design.CDocument.EntityMgr, updateModelEntry.FirstItem, updateModelEntry.SecondItem));
        }

        foreach (var updateCvtyEntry in _eoi.UpdateCvties)
        {
          actions.Add(new UpdateEntityAction(_design.CDocument.EntityConnMgr, updateCvtyEntry.FirstItem, updateCvtyEntry.SecondItem));
        }

        foreach (var updateSchmCvtyEntry in _eoi.UpdateSchemCvties)
        {
          actions.Add(new UpdateEntityAction(_design.CDocument.SchematicConnMgr, updateSchmCvtyEntry.FirstItem, updateSchmCvtyEntry.SecondItem));
        }

        foreach (var updateUsageEntry in _eoi.UpdateUsages)
        {
          actions.Add(new UpdateEntityAction(_design.CDocument.UsageMgr, updateUsageEntry.FirstItem, updateUsageEntry.SecondItem));
        }

        foreach (var dSchm in _eoi.DeleteModels)
        {
          actions.Add(new DeleteModelAction(_design, dSchm));
        }

        foreach (var dCvty in _eoi.DeleteCvties)
        {
          actions.Add(new DeleteEntityAction(_design.CDocument.EntityConnMgr, dCvty));
        }

        foreach (var dSchmCvty in _eoi.DeleteSchemCvties)
        {
          actions.Add(new DeleteEntityAction(_design.CDocument.SchematicConnMgr, dSchmCvty));
        }

        foreach (var dUsage in _eoi.DeleteUsages)
        {
          actions.Add(new DeleteEntityAction(_design.CDocument.UsageMgr, dUsage));
        }

        foreach (var df in _eoi.DeleteFigures)
        {
          ILayer layer = _design.Presentor.FigureContainer.GetLayer(df.SecondItem);
          actions.Add(new DeleteFigureOnLayerAction(df.FirstItem, layer, selectionService));
        }

        foreach (var etcAction in _eoi.EtcActions)
        {
          actions.Add(etcAction);
        }

        // A full tree regeneration is flagged (first flag true) when models or usages are created,
        // or when EtcActions holds a CreateEntityAction for an EntityPack.
        if (_eoi.CreateModels.Count > 0 || _eoi.CreateUsages.Count > 0 || ContainsCreateEntityAction(_eoi.EtcActions))
        {
          _updateRequireTreeAction = new UpdateRequireTreeAction(_design, true, false, false);
        }

        // Share and unshare actions are looked for in the whole list built so far. For example, a
        // created model plus a ShareModelAction yields one action with both the first flag and
        // RegenShareTree set.
        if (ContainsShareOrUnshare(actions))
        {
          if (_updateRequireTreeAction != null)
            _updateRequireTreeAction.RegenShareTree = true;
          else
            _updateRequireTreeAction = new UpdateRequireTreeAction(_design, false, true, false);
        }

        // Appended last, so the tree update follows every data change.
        if (_updateRequireTreeAction != null)
          actions.Add(_updateRequireTreeAction);

        // The request tree is updated only for new models, and only while the active module is the
        // Request app.
        if (_eoi.CreateModels.Count > 0 && AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.Request.ToString())
        {
          _updateRequestTreeAction = new UpdateRequestTreeAction(_design, _eoi.CreateModels, UsedCodes.Nothing);
          actions.Add(_updateRequestTreeAction);
        }

        return actions;
      }
    }

    /// <summary>
    /// Returns true at the first CreateEntityAction whose entity is an EntityPack; other entity
    /// types are ignored.
    /// </summary>
    private bool ContainsCreateEntityAction(List<AbstractAction> actions)
    {
      foreach (AbstractAction action in actions)
      {
        CreateEntityAction cea = action as CreateEntityAction;
        if (cea == null) continue;

        EntityPack ep = cea.Entity as EntityPack;
        if (ep != null) return true;
      }

      return false;
    }

    /// <summary>
    /// Returns true at the first action of either share type; an empty list gives false.
    /// </summary>
    private bool ContainsShareOrUnshare(List<AbstractAction> actions)
    {
      foreach (AbstractAction action in actions)
      {
        UnShareModelAction usma = action as UnShareModelAction;
        if (usma != null) return true;

        ShareModelAction sma = action as ShareModelAction;
        if (sma != null) return true;
      }

      return false;
    }
  }
}
