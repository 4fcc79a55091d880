/*
 * Collects the pending changes of one entity operation in lists grouped by action (create, update,
 * delete) and by kind (figures, models, cvties, schematic cvties, usages). Tree-node, text and
 * other undo actions are held as GuiLabs.Undo AbstractAction lists. The constructor creates every
 * list, so callers can append to any of them without a null check. Merge lets several operations
 * be combined into one before they are applied.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using Lemonade;
using ZenbeNex;
using GuiLabs.Undo;

namespace CircuitDesignPresentor
{
    public class EntityOperationInfo
    {
        public EntityOperationInfo()
        {
            // Figures are stored as pairs with a string, both in CreateFigures and in
            // DeleteFigures.
            this.CreateFigures = new List<Pair<IFigure , string>>();
            this.CreateModels = new List<ICircuitEntity>();
            this.CreateCvties = new List<ICircuitEntity>();
            this.CreateSchemCvties = new List<ICircuitEntity>();
            this.CreateUsages = new List<ICircuitEntity>();
            this.UpdateFigureActions = new List<AbstractAction>();
            this.UpdateModels = new List<Pair<ICircuitEntity, ICircuitEntity>>();
            this.UpdateCvties = new List<Pair<ICircuitEntity, ICircuitEntity>>();
            this.UpdateSchemCvties = new List<Pair<ICircuitEntity, ICircuitEntity>>();
            this.UpdateUsages = new List<Pair<ICircuitEntity, ICircuitEntity>>();
            this.DeleteModels = new List<ICircuitEntity>();
            this.DeleteCvties = new List<ICircuitEntity>();
            this.DeleteSchemCvties = new List<ICircuitEntity>();
            this.DeleteUsages = new List<ICircuitEntity>();
            this.DeleteFigures = new List<Pair<IFigure, string> >();
            this.AddedObjectTreeNodeActions = new List<AbstractAction>();
            this.AddedShareTreeNodeActions = new List<AbstractAction>();
            this.EtcActions = new List<AbstractAction>();
            TextActions = new List<AbstractAction>();
        }

        public List<Pair<IFigure, string> > CreateFigures { get; set; }
        public List<ICircuitEntity> CreateModels { get; set; }
        public List<ICircuitEntity> CreateCvties { get; set; }
        public List<ICircuitEntity> CreateSchemCvties { get; set; }
        public List<ICircuitEntity> CreateUsages { get; set; }
        public List<AbstractAction> UpdateFigureActions { get; set; }
        //엔터티 패키지를 수정하거나, SchemId를 변경할 경우에 사용한다.
        public List<Pair<ICircuitEntity, ICircuitEntity>> UpdateModels { get; set; }
        /// <summary>
        /// Update lists hold pairs of entities, as UpdateModels does.
        /// </summary>
        public List<Pair<ICircuitEntity, ICircuitEntity>> UpdateCvties { get; set; }
        public List<Pair<ICircuitEntity, ICircuitEntity>> UpdateSchemCvties { get; set; }
        public List<Pair<ICircuitEntity, ICircuitEntity>> UpdateUsages { get; set; }

        public List<Pair<IFigure, string> > DeleteFigures { get; set; }
        public List<ICircuitEntity> DeleteModels { get; set; }
        public List<ICircuitEntity> DeleteCvties { get; set; }
        public List<ICircuitEntity> DeleteSchemCvties { get; set; }
        public List<ICircuitEntity> DeleteUsages { get; set; }
        /// <summary>
        /// These lists carry ready-built undo actions rather than entities.
        /// </summary>
        public List<AbstractAction> AddedObjectTreeNodeActions { get; set; }
        public List<AbstractAction> AddedShareTreeNodeActions { get; set; }
        public List<AbstractAction> EtcActions { get; set; }
        public List<AbstractAction> TextActions { get; set; }

        /// <summary>
        /// Appends each of eoi's lists to the matching list here, keeping their order and allowing
        /// duplicates. It returns false without changes for a null argument or when Equals reports
        /// the same object, since merging an info into itself would double every list. eoi itself
        /// is left unchanged.
        /// </summary>
        public bool Merge(EntityOperationInfo eoi)
        {
            if (eoi == null) return false;
            if (this.Equals(eoi)) return false;
            CreateFigures.AddRange(eoi.CreateFigures);
            CreateModels.AddRange(eoi.CreateModels);
            CreateCvties.AddRange(eoi.CreateCvties);
            CreateSchemCvties.AddRange(eoi.CreateSchemCvties);
            CreateUsages.AddRange(eoi.CreateUsages);
            UpdateFigureActions.AddRange(eoi.UpdateFigureActions);
            UpdateModels.AddRange(eoi.UpdateModels);
            UpdateCvties.AddRange(eoi.UpdateCvties);
            UpdateSchemCvties.AddRange(eoi.UpdateSchemCvties);
            UpdateUsages.AddRange(eoi.UpdateUsages);
            DeleteFigures.AddRange(eoi.DeleteFigures);
            DeleteModels.AddRange(eoi.DeleteModels);
            DeleteCvties.AddRange(eoi.DeleteCvties);
            DeleteSchemCvties.AddRange(eoi.DeleteSchemCvties);
            DeleteUsages.AddRange(eoi.DeleteUsages);
            AddedObjectTreeNodeActions.AddRange(eoi.AddedObjectTreeNodeActions);
            AddedShareTreeNodeActions.AddRange(eoi.AddedShareTreeNodeActions);
            EtcActions.AddRange(eoi.EtcActions);
            TextActions.AddRange(eoi.TextActions);
            return true;
        }
    }
}
