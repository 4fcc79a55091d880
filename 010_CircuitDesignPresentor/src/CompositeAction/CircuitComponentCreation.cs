/*
 * Turns one EntityOperationInfo into a single ordered list of undoable actions. The order is
 * figure creation on layers, model creation, text actions, connection and usage creation, name
 * assignment, figure updates, entity updates, deletes, figure deletes, the caller's extra actions
 * and finally tree-refresh actions. The ExecutionItems getter builds that list and also sets the
 * two tree-action fields that Execute reads after base.Execute. Execute therefore does its tree
 * follow-up only if ExecutionItems has been read first. PartAdditionInfo is a separate value
 * holder for an owner id, entity pack, figure, rotation angle and tag.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.Entity.Cavity; (no file declares this namespace)
// using CircuitDesignPackage.Entity.Software; (no file declares this namespace)
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Action;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.CompositeAction
{
    /// <summary>
    /// Plain holder of what is needed to add one part; it has no behaviour beyond its constructors.
    /// </summary>
    public class PartAdditionInfo
    {      
        string _ownerId;
        EntityPack _assignmentItem;
        IFigure _assignmentFigure;
        double _rotationAngle;
        object _tag;

        public PartAdditionInfo()
        {
            // The default constructor starts OwnerId as an empty string, so readers never get null
            // from a fresh instance; the other fields keep their defaults (null and 0).
            OwnerId = "";
        }

        public PartAdditionInfo(string ownerId, EntityPack assignment, IFigure figure)
        {
            OwnerId = ownerId;
            AssignmentItem = assignment;
            AssignmentFigure = figure;
        }

        /// <summary>
        /// Copy constructor: the figure and the entity pack are duplicated through Copy() only when
        /// they are non-null, but Tag is an object reference and is shared with the source
        /// instance.
        /// </summary>
        public PartAdditionInfo(PartAdditionInfo pai)
        {
            OwnerId = pai.OwnerId;
            if (pai.AssignmentFigure != null)
                AssignmentFigure = pai.AssignmentFigure.Copy();
            if (pai.AssignmentItem != null)
                AssignmentItem = pai.AssignmentItem.Copy();
            Tag = pai.Tag;
            RotationAngle = pai.RotationAngle;
        }

        public string OwnerId
        {
            get { return _ownerId; }
            set { _ownerId = value; }
        }   

        public EntityPack AssignmentItem
        {
            get { return _assignmentItem; }
            set { _assignmentItem = value; }
        }

        public IFigure AssignmentFigure
        {
            get { return _assignmentFigure; }
            set { _assignmentFigure = value; }
        }

        public double RotationAngle
        {
            get { return _rotationAngle; }
            set { _rotationAngle = value; }
        }

        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
    }

    /// <summary>
    /// Composite action that applies every create, update and delete recorded in an
    /// EntityOperationInfo as one step, then refreshes the require and request trees when the
    /// operation calls for it.
    /// </summary>
    public class CircuitComponentCreation : CompositeAction
    {
        /// <summary>
        /// Operation description; when null, ExecutionItems yields an empty list.
        /// </summary>
        EntityOperationInfo _eoi;
        /// <summary>
        /// Both tree actions are null until the ExecutionItems getter assigns them, and Execute
        /// skips its follow-up steps while they are null.
        /// </summary>
        UpdateRequireTreeAction _updateRequireTreeAction;
        UpdateRequestTreeAction _updateRequestTreeAction;

        public CircuitComponentCreation(ICircuitDesign design, EntityOperationInfo eoi):base(design)
        {
            _eoi = eoi;
        }

        /// <summary>
        /// Runs the composed items through the base class, then wraps the require-tree action in an
        /// UpdateTreeAction and executes it. If the request tree needs a refresh, it also activates
        /// the request view of the app.
        /// </summary>
        public override void Execute()
        {            
            base.Execute();

            //UpdateRequireTree
            if (_design != null && _updateRequireTreeAction != null)
            {
                UpdateTreeAction updateTreeAction = new UpdateTreeAction(_design, _updateRequireTreeAction);
                updateTreeAction.Execute();
            }

            if (_design != null && _updateRequestTreeAction != null)
            {
                if (_updateRequestTreeAction.RefreshRequestTree)
                    _design.App.ActivateRequest(_design);
            }
        }

        /// <summary>
        /// Builds a new list on every read and reassigns the tree-action fields, so each read of
        /// this property has side effects on the instance.
        /// </summary>
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> actions = new List<AbstractAction>();

                // Returning early leaves both tree-action fields unchanged.
                if (_eoi == null)
                    return actions;
                
                // One selection service is shared by every figure create and delete action in the
                // list.
                ZenbeNex.Controller.ISelectionService svc = _design.Presentor.SelectionService;

                // Maps EntityId to each newly created EntityConn so AddNamesAction can look them
                // up; Dictionary.Add throws if two of them share an EntityId.
                Dictionary<string, EntityConn> cvtyCache = new Dictionary<string,EntityConn>();

                foreach (Lemonade.Pair<IFigure, string> pair in _eoi.CreateFigures)
                {
                    // SecondItem names the layer the figure belongs on; the same lookup is used
                    // again for deletions further down.
                    ILayer layer = _design.Presentor.FigureContainer.GetLayer(pair.SecondItem);
                    CreateFigureOnLayerAction cflAction = new CreateFigureOnLayerAction(pair.FirstItem, layer, svc);

                    actions.Add(cflAction);
                }                                

                foreach (ICircuitEntity entity in _eoi.CreateModels)
                {       
                    actions.Add(new CreateModelAction(_design, entity, AccessConfigService.AccessConfiguration.ActiveModule));
                }

                foreach (AbstractAction action in _eoi.TextActions)
                {
                    actions.Add(action);
                }

                foreach (ICircuitEntity entity in _eoi.CreateCvties)
                {
                    EntityConn cvty = entity as EntityConn;
                    if (cvty != null)
                    {
                        string selfCaviId = cvty.EntityId;
                        cvtyCache.Add(selfCaviId, cvty);
                    }
                    
                    actions.Add(new CreateEntityAction(_design.CDocument.EntityConnMgr, entity));
                }

                foreach (ICircuitEntity entity in _eoi.CreateSchemCvties)
                {   
                    actions.Add(new CreateEntityAction(_design.CDocument.SchematicConnMgr, entity));
                }

                // A usage whose Id is not yet in UsageMgr is created as a whole; otherwise only
                // the first SchemUsageItems entry of the incoming usage is appended to the
                // existing one. For example, an incoming "U1" that already exists adds its item
                // [0] to the stored "U1".
                foreach (ICircuitEntity entity in _eoi.CreateUsages)
                {                    
                    if(!_design.CDocument.UsageMgr.Entities.ContainsKey(entity.Id))
                    {
                        actions.Add(new CreateEntityAction(_design.CDocument.UsageMgr, entity));
                    }
                    else
                    {
                        Usage srcUsage = entity as Usage;
                        Usage tarUsage = _design.CDocument.UsageMgr.Entities[entity.Id] as Usage;
                        actions.Add(new AddUsageItemAction(tarUsage, srcUsage.SchemUsageItems[0]));
                    }                    
                }

                //CreateModel 재사용 관련 캐쉬를 이용해서 Name 추가
                actions.Add(new AddNamesAction(_design, _eoi.CreateModels, cvtyCache));
        
                // Update actions come after all creations, so they can refer to entities created
                // earlier in the same list.
                foreach (AbstractAction action in _eoi.UpdateFigureActions)
                {
                    actions.Add(action);
                }

                foreach (Pair<ICircuitEntity, ICircuitEntity> pair in _eoi.UpdateModels)
                {
                    actions.Add(new UpdateEntityAction(_design.CDocument.EntityMgr, pair.FirstItem, pair.SecondItem));
                }

                foreach (Pair<ICircuitEntity, ICircuitEntity> pair in _eoi.UpdateCvties)
                {
                    actions.Add(new UpdateEntityAction(_design.CDocument.EntityConnMgr, pair.FirstItem, pair.SecondItem));
                }

                foreach (Pair<ICircuitEntity, ICircuitEntity> pair in _eoi.UpdateSchemCvties)
                {   
                    actions.Add(new UpdateEntityAction(_design.CDocument.SchematicConnMgr, pair.FirstItem, pair.SecondItem));
                }

                foreach (Pair<ICircuitEntity, ICircuitEntity> pair in _eoi.UpdateUsages)
                {
                    actions.Add(new UpdateEntityAction(_design.CDocument.UsageMgr, pair.FirstItem, pair.SecondItem));
                }

                // Deletes follow the updates, and figure deletions come after the model and entity
                // deletions.
                foreach (ICircuitEntity entity in _eoi.DeleteModels)
                {
                    actions.Add(new DeleteModelAction(_design, entity));
                }

                foreach (ICircuitEntity entity in _eoi.DeleteCvties)
                {
                    actions.Add(new DeleteEntityAction(_design.CDocument.EntityConnMgr, entity));
                }

                foreach (ICircuitEntity entity in _eoi.DeleteSchemCvties)
                {
                    actions.Add(new DeleteEntityAction(_design.CDocument.SchematicConnMgr, entity));
                }

                foreach (ICircuitEntity entity in _eoi.DeleteUsages)
                {
                    actions.Add(new DeleteEntityAction(_design.CDocument.UsageMgr, entity));
                }

                foreach (Lemonade.Pair<IFigure, string> pair in _eoi.DeleteFigures)
                {
                    ZenbeNex.ILayer layer = _design.Presentor.FigureContainer.GetLayer(pair.SecondItem);
                    actions.Add(new ZenbeNex.Command.DeleteFigureOnLayerAction(pair.FirstItem, layer, svc));
                }

                foreach (AbstractAction action in _eoi.EtcActions)
                {
                    actions.Add(action);
                }

                //Update
                if(_eoi.CreateModels.Count > 0 || _eoi.CreateUsages.Count > 0 || ContainsCreateEntityAction(_eoi.EtcActions))
                {
                    _updateRequireTreeAction = new UpdateRequireTreeAction(_design, true, false, false);
                }

                // The scan covers the whole assembled list, including the text, figure-update and
                // extra actions supplied by the operation. A share or unshare action either
                // switches on RegenShareTree in the existing require-tree action or creates a new
                // one.
                if(ContainsShareOrUnshare(actions))
                {
                    if (_updateRequireTreeAction != null)
                        _updateRequireTreeAction.RegenShareTree = true;
                    else
                        _updateRequireTreeAction = new UpdateRequireTreeAction(_design, false, true, false);
                }

                // Appended after every other action so that the tree is rebuilt from the final
                // state.
                if(_updateRequireTreeAction != null)
                    actions.Add(_updateRequireTreeAction);

                //제안
                if (_eoi.CreateModels.Count > 0 && AccessConfigService.AccessConfiguration.ActiveModule ==
                    CommPackage.Apps.Schematics.ToString())
                {
                    _updateRequestTreeAction = new UpdateRequestTreeAction(_design, _eoi.CreateModels, CircuitDesignPackage.UsedCodes.FromActivatedSchematic);
                    actions.Add(_updateRequestTreeAction);
                }

                return actions;
            }            
        }

        /// <summary>
        /// Returns true as soon as any action is a CreateEntityAction carrying an EntityPack; other
        /// action types and other entity types are ignored.
        /// </summary>
        private bool ContainsCreateEntityAction(List<AbstractAction> actions)
        {
            foreach (AbstractAction action in actions)
            {
                CreateEntityAction cea = action as CreateEntityAction;
                if (cea == null)
                    continue;

                EntityPack eh = cea.Entity as EntityPack;
                if (eh != null)
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Returns true if the list holds at least one ShareModelAction or UnShareModelAction.
        /// </summary>
        private bool ContainsShareOrUnshare(List<AbstractAction> actions)
        {
            foreach(AbstractAction action in actions)
            {
                if (action is CircuitDesignPresentor.Action.UnShareModelAction)
                    return true;

                if (action is CircuitDesignPresentor.Action.ShareModelAction)
                    return true;
            }

            return false;
        }
    }
}
