/*
 * Turns one EntityOperationInfo into the ordered list of undoable actions that a composite action
 * runs to create, update and delete circuit components. ExecutionItems builds the list in fixed
 * phases. First come figures on named layers, models, then connectivity and schematic entities.
 * Next come name registration, the caller-supplied figure updates and entity updates. Last come
 * deletions of models, entities and figures. Each read of the property builds fresh action objects
 * from the current contents of the operation info.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Action;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using System.Collections.Generic;

namespace CircuitDesignPresentor.CompositeAction
{
    public class MfgComponentCreation:CompositeAction
    {
        EntityOperationInfo _eoi;
        public MfgComponentCreation(ICircuitDesign design,EntityOperationInfo eoi)
            : base(design)
        {
            _eoi = eoi;
        }

        public override void Execute()
        {
            base.Execute();
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> actions=new List<AbstractAction>();
                // A null operation info gives an empty list, so nothing runs.
                if(_eoi==null)
                    return actions;

                ISelectionService ss=_design.Presentor.SelectionService;
                // Collects the created connectivity entities by EntityId for AddNamesAction. A
                // second entity with the same EntityId makes Dictionary.Add throw while the list
                // is being built.
                Dictionary<string, CircuitDesignPackage.Connectivity.EntityConn> dicEcList = new Dictionary<string, CircuitDesignPackage.Connectivity.EntityConn>();
                foreach (var item in _eoi.CreateFigures)
                {
                    // Each created figure comes paired with a layer name in SecondItem. That layer
                    // is resolved now, while the list is built.
                    ILayer layer = _design.Presentor.FigureContainer.GetLayer(item.SecondItem);
                    CreateFigureOnLayerAction action = new CreateFigureOnLayerAction(item.FirstItem, layer, ss);
                    actions.Add(action);
                }

                foreach (var item in _eoi.CreateModels)
                {
                    actions.Add(new CreateModelAction(_design, item, ""));
                }

                foreach (var item in _eoi.CreateCvties)
                {
                    CircuitDesignPackage.Connectivity.EntityConn ec =item as CircuitDesignPackage.Connectivity.EntityConn;
                    if (ec != null)
                    {
                        string key=ec.EntityId;
                        dicEcList.Add(key, ec);
                    }

                    actions.Add(new CreateEntityAction(_design.CDocument.EntityConnMgr, item));
                }

                foreach (var item in _eoi.CreateSchemCvties)
                {
                    actions.Add(new CreateEntityAction(_design.CDocument.SchematicConnMgr, item));
                }

                // Names are registered only when the design has a project. The action is queued
                // after all the creation actions and receives the created models and the collected
                // connectivity entities.
                if(_design.Project!=null)
                    actions.Add(new AddNamesAction(_design, _eoi.CreateModels,dicEcList));

                foreach (var item in _eoi.UpdateFigureActions)
                {
                    // UpdateFigureActions are already actions, so they are inserted unchanged.
                    actions.Add(item);
                }

                foreach (var item in _eoi.UpdateModels)
                {
                    actions.Add(new UpdateEntityAction(_design.CDocument.EntityMgr,item.FirstItem,item.SecondItem));
                }

                foreach (var item in _eoi.UpdateCvties)
                {
                    actions.Add(new UpdateEntityAction(_design.CDocument.EntityConnMgr, item.FirstItem, item.SecondItem));
                }

                foreach (var item in _eoi.UpdateSchemCvties)
                {
                    actions.Add(new UpdateEntityAction(_design.CDocument.SchematicConnMgr, item.FirstItem, item.SecondItem));
                }

                foreach (var item in _eoi.DeleteModels)
                {
                    actions.Add(new DeleteModelAction(_design, item));
                }

                foreach (var item in _eoi.DeleteCvties)
                {
                    actions.Add(new DeleteEntityAction(_design.CDocument.EntityConnMgr, item));
                }

                foreach (var item in _eoi.DeleteSchemCvties)
                {
                    actions.Add(new DeleteEntityAction(_design.CDocument.SchematicConnMgr, item));
                }

                // Figures are deleted after the entity deletions. A figure with no layer name is
                // deleted through the figure container with -1 passed; otherwise it is deleted
                // from its named layer.
                foreach (var item in _eoi.DeleteFigures)
                {
                    if (string.IsNullOrEmpty(item.SecondItem))
                    {
                        actions.Add(new ZenbeNex.Command.DeleteFigureAction(item.FirstItem, _design.Presentor.FigureContainer, ss,-1));
                    }
                    else
                    {
                        ILayer layer = _design.Presentor.FigureContainer.GetLayer(item.SecondItem);
                        actions.Add(new ZenbeNex.Command.DeleteFigureOnLayerAction(item.FirstItem, layer, ss));
                    }
                }
                return actions;
            }
        }

    }
}
