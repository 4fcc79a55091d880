using CircuitDesignPackage.Document;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
// using ZenbeNex.Document; (no file declares this namespace)
// using ZenbeNex.Geometry; (no file declares this namespace)
using ZenbeNex.View;
using Lemonade.Mathmatics;

using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.Exceptions; (no file declares this namespace)
// using CircuitDesignPackage.Figures; (no file declares this namespace)
using CircuitDesignPresentor.Action;
using CommPackage;
using CircuitDesignPresentor.Collision;
using AccessConfigService;
using ZenbeNex.Util;

namespace CircuitDesignPresentor.CompositeAction
{
    /// <summary>
    /// Base for grouping several recorded actions into one undoable step; subclasses supply the
    /// actions through ExecutionItems.
    /// </summary>
    public abstract class CompositeAction
    {
        protected ICircuitDesign _design;
        protected List<string> _updateDesigns;

        public abstract IEnumerable<AbstractAction> ExecutionItems { get; }

        protected CompositeAction(ICircuitDesign design) { _design = design; }
        protected CompositeAction() : this(null) { }

        /// <summary>
        /// Suspends tree refresh and node-cache removal while the actions run, then resumes them in
        /// reverse order. The resume runs in a finally block, so an exception inside the transaction
        /// does not leave the trees suspended.
        /// </summary>
        public virtual void Execute()  
        {
            string _curModule = AccessConfiguration.ActiveModule;

            TriggerTreeListUnboundLoad(_design.ObjectTree, true);
            TriggerNodeCache(_design.ObjectTree, true);

            // The shared project tree is suspended only when the active module is the trace
            // designer; the resume step below repeats the same check so the calls stay paired.
            if(_curModule.Equals(Apps.TraceDesigner.ToString()))
            {
                TriggerTreeListUnboundLoad(_design.Project.ShareTree, true);
                TriggerNodeCache(_design.Project.ShareTree, true);
            }

            // Everything recorded inside this using block is grouped by the action manager, so one
            // undo reverts the whole set.
            try
            {
                using (Transaction.Create(_design.ActionManager))
                {
                    AddRecordActions(ExecutionItems);
                }
            }
            finally
            {
                // Resume order mirrors the suspend order: the node cache is switched off before the
                // unbound load ends.
                TriggerNodeCache(_design.ObjectTree, false);
                TriggerTreeListUnboundLoad(_design.ObjectTree, false);

                if (_curModule.Equals(Apps.TraceDesigner.ToString())) 
                {
                    TriggerNodeCache(_design.Project.ShareTree, false);
                    TriggerTreeListUnboundLoad(_design.Project.ShareTree, false);
                }
            }

        }

        protected void AddRecordActions(IEnumerable<AbstractAction> items)
        {
            ActionManager am = _design.ActionManager;
            foreach (AbstractAction action in items)
            {
                am.RecordAction(action);
            }
        }

        /// <summary>
        /// Does nothing when the tree is missing or its GUI is not a DevExpress TreeList.
        /// </summary>
        private void TriggerTreeListUnboundLoad(IObjectTree ot, bool on)
        {
            if (ot == null) return;
            TreeList tl = ot.TreeGui as TreeList;
            if (tl == null) return;

            if (on) tl.BeginUnboundLoad();
            else tl.EndUnboundLoad();
        }
        /// <summary>
        /// Turning on builds the cache after enabling additions; turning off only clears both flags
        /// and does not rebuild.
        /// </summary>
        private void TriggerNodeCache(IObjectTree ot, bool on)
        {
            if (ot == null) return;
            INodeCacheTree nct = ot as INodeCacheTree;
            if (nct == null) return;

            nct.OnAddNodeCache = on;
            if (on) nct.BuildNodeCache();
            nct.OnRmvNodeCache = on;
        }

    }
    
    /// <summary>
    /// Records the creations, updates and deletions described by one EntityOperationInfo as a
    /// single step.
    /// </summary>
    public class MfgComponentCreation : CompositeAction
    {
        EntityOperationInfo _eoi;

        public MfgComponentCreation(ICircuitDesign design, EntityOperationInfo eoi) 
            : base(design)
        {
            _eoi = eoi;
        }        

        public override void Execute()
        {
            base.Execute();
        }

        /// <summary>
        /// The list is rebuilt on every read. Order is creations, then names, then updates, then
        /// deletions, with figure deletions last.
        /// </summary>
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> actions = new List<AbstractAction>();
                // A null operation info yields an empty list, so Execute records nothing.
                if (_eoi == null) return actions;

                ISelectionService selSvc = _design.Presentor.SelectionService;

                Dictionary<string, EntityConn> dicEntity = new Dictionary<string, EntityConn>();
                foreach (Pair<IFigure, string> pair in _eoi.CreateFigures)//添加
                {
                    ILayer layer = _design.Presentor.FigureContainer.GetLayer(pair.SecondItem);
                    CreateFigureOnLayerAction act = new CreateFigureOnLayerAction(pair.FirstItem, layer, selSvc);
                    actions.Add(act);
                }
                foreach (ICircuitEntity ce in _eoi.CreateModels)//添加
                {
                    actions.Add(new CreateModelAction(_design, ce, ""));
                }
                foreach (ICircuitEntity ec in _eoi.CreateCvties)//添加
                {
                    EntityConn conn = ec as EntityConn;
                    if (conn != null)
                    {
                        string id = conn.EntityId;
                        // Dictionary.Add throws on a repeated EntityId, so two created connections
                        // must not share an id.
                        dicEntity.Add(id, conn);
                    }

					actions.Add(new CreateEntityAction(_design.CDocument.EntityConnMgr, ec));
                }
                foreach (ICircuitEntity ec in _eoi.CreateSchemCvties)//添加
                {
                    actions.Add(new CreateEntityAction(_design.CDocument.SchematicConnMgr, ec));
                }

                // Name registration runs after all creations, so the new models and connections
                // are already present when it runs.
                if (_design.Project != null)
                    actions.Add(new AddNamesAction(_design, _eoi.CreateModels, dicEntity));

                foreach (AbstractAction action in _eoi.UpdateFigureActions)//更新
                {
                    actions.Add(action);
                }
                foreach (Pair<ICircuitEntity, ICircuitEntity> pair in _eoi.UpdateModels)//更新
                {
                    actions.Add(new UpdateEntityAction(_design.CDocument.EntityMgr, pair.FirstItem, pair.SecondItem));
                }
                foreach (Pair<ICircuitEntity, ICircuitEntity> pair in _eoi.UpdateCvties)//更新
                {
                    actions.Add(new UpdateEntityAction(_design.CDocument.EntityConnMgr, pair.FirstItem, pair.SecondItem));
                }
                foreach (Pair<ICircuitEntity, ICircuitEntity> pair in _eoi.UpdateSchemCvties)//更新
                {
                    actions.Add(new UpdateEntityAction(_design.CDocument.SchematicConnMgr, pair.FirstItem, pair.SecondItem));
                }

                foreach (ICircuitEntity ce in _eoi.DeleteModels)//删除
                {
                    actions.Add(new DeleteModelAction(_design, ce));
                }
                foreach (ICircuitEntity ce in _eoi.DeleteCvties)//删除
                {
					actions.Add(new DeleteEntityAction(_design.CDocument.EntityConnMgr, ce));
                }
                foreach (ICircuitEntity ce in _eoi.DeleteSchemCvties)//删除
                {
					actions.Add(new DeleteEntityAction(_design.CDocument.SchematicConnMgr, ce));
                }
                foreach (Pair<IFigure, string> pair in _eoi.DeleteFigures)
                {
                    // With no layer name, the figure is removed from the figure container as a
                    // whole; otherwise it is removed from the named layer.
                    if (string.IsNullOrEmpty(pair.SecondItem) == true)
                    {
                        actions.Add(new DeleteFigureAction(pair.FirstItem, _design.Presentor.FigureContainer, selSvc, -1));
                    }
                    else
                    {
                        ILayer layer = _design.Presentor.FigureContainer.GetLayer(pair.SecondItem);
                        actions.Add(new DeleteFigureOnLayerAction(pair.FirstItem, layer, selSvc));
                    }
                }

                return actions;
            }
        }
    }
    
    /// <summary>
    /// Describes one part to be placed: owner id, entity pack, figure, rotation and an arbitrary
    /// tag.
    /// </summary>
#if DUPLICATE_COPY // PartAdditionInfo builds from 010_CircuitDesignPresentor/src/CompositeAction/CircuitComponentCreation.cs
    public class PartAdditionInfo
    {
        public PartAdditionInfo()
        {
            OwnerId = "";
        }
        public PartAdditionInfo(string ownerId, EntityPack assignment, IFigure figure)
        {
            OwnerId = ownerId;
            AssignmentItem = assignment;
            AssignmentFigure = figure;
        }
        /// <summary>
        /// Copy constructor: the figure and the entity pack are deep-copied when present, while Tag
        /// is shared by reference.
        /// </summary>
        public PartAdditionInfo(PartAdditionInfo pai)
        {
            this.OwnerId = pai.OwnerId;
            if (pai.AssignmentFigure != null) this.AssignmentFigure = pai.AssignmentFigure.Copy();
            if (pai.AssignmentItem != null) this.AssignmentItem = pai.AssignmentItem.Copy() as EntityPack;
            this.Tag = pai.Tag;
            this.RotationAngle = pai.RotationAngle;
        }

        public string OwnerId { get; set; }
        public EntityPack AssignmentItem { get; set; }
        public IFigure AssignmentFigure { get; set; }
        public double RotationAngle { get; set; }
        public object Tag { get; set; }
    }
#endif
}
