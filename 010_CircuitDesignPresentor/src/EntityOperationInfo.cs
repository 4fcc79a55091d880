/*
 * Gathers, for each kind of circuit entity and for figures, the items to create, update and
 * delete, along with lists of undo-library actions for tree nodes, text and other changes. The
 * constructor fills all nineteen lists with empty lists. Producers add entries to the fitting
 * category, and Merge folds one instance into another category by category. Update lists hold
 * entity pairs, and delete lists hold bare entities or figure pairs.
 */
using System;
using System.Collections.Generic;
using Lemonade;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using ZenbeNex;
using GuiLabs.Undo;
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Geometry.Shape; (no file declares this namespace)
// using CircuitDesignPackage.Factory; (no file declares this namespace)
using Lemonade.Mathmatics;
namespace CircuitDesignPresentor
{
    public class EntityOperationInfo
    {
        /// <summary>
        /// Each list starts empty rather than null, so callers can add to any category and Merge
        /// can call AddRange on all of them without checks.
        /// </summary>
        public EntityOperationInfo()
        {
            CreateFigures = new List<Pair<IFigure, string>>();
            CreateModels = new List<ICircuitEntity>();
            CreateCvties = new List<ICircuitEntity>();
            CreateSchemCvties = new List<ICircuitEntity>();
            CreateUsages = new List<ICircuitEntity>();
            // Figure updates are held as undo-library actions, while the other update lists below
            // hold entity pairs.
            UpdateFigureActions = new List<AbstractAction>();
            UpdateModels = new List<Pair<ICircuitEntity, ICircuitEntity>>();
            UpdateCvties = new List<Pair<ICircuitEntity, ICircuitEntity>>();
            UpdateSchemCvties = new List<Pair<ICircuitEntity, ICircuitEntity>>();
            UpdateUsages = new List<Pair<ICircuitEntity, ICircuitEntity>>();
            DeleteModels = new List<ICircuitEntity>();
            DeleteCvties = new List<ICircuitEntity>();
            DeleteSchemCvties = new List<ICircuitEntity>();
            DeleteUsages = new List<ICircuitEntity>();
            // DeleteFigures has the same figure-and-string shape as CreateFigures, unlike the
            // delete entity lists, which hold single entities.
            DeleteFigures = new List<Pair<IFigure, string>>();
            AddedObjectTreeNodeActions = new List<AbstractAction>();
            AddedShareTreeNodeActions = new List<AbstractAction>();
            EtcActions = new List<AbstractAction>();
            TextActions = new List<AbstractAction>();
        }


        /// <summary>
        /// 생성되어야할 Figure
        /// </summary>
        public List<Pair<IFigure, string>> CreateFigures { get; set; }

        /// <summary>
        /// 생성되어야할 Model
        /// </summary>
        public List<ICircuitEntity> CreateModels { get; set; }

        /// <summary>
        /// 생성되어야할 CircuitVertex
        /// </summary>
        public List<ICircuitEntity> CreateCvties { get; set; }

        /// <summary>
        /// 생성되어야할 SchematicCircuitVertex
        /// </summary>
        public List<ICircuitEntity> CreateSchemCvties { get; set; }    // schem

        /// <summary>
        /// 생성되어야할 SchematicWireUsage
        /// </summary>
        public List<ICircuitEntity> CreateUsages { get; set; }

		   /// <summary>
		    /// 수정되어야할 Figure
		   /// </summary>
		   public List<AbstractAction> UpdateFigureActions { get; set; }

           /// <summary>
           /// 수정되어야할 Model
           /// </summary>
           public List<Pair<ICircuitEntity, ICircuitEntity>> UpdateModels { get; set; }

           /// <summary>
           /// 수정되어야할 CircuitVertex
           /// </summary>
           public List<Pair<ICircuitEntity, ICircuitEntity>> UpdateCvties { get; set; }

           /// <summary>
           /// 수정되어야할 SchematicCircuitVertex
           /// </summary>
           public List<Pair<ICircuitEntity, ICircuitEntity>> UpdateSchemCvties { get; set; }

           /// <summary>
           /// 수정되어야할 SchematicWireUsage
           /// </summary>
           public List<Pair<ICircuitEntity, ICircuitEntity>> UpdateUsages { get; set; }

           /// <summary>
           /// 삭제되어야할 Figure
           /// </summary>
           public List<Pair<IFigure, string>> DeleteFigures { get; set; }

           /// <summary>
           /// 삭제되어야할 Model
           /// </summary>
           public List<ICircuitEntity> DeleteModels { get; set; }

           /// <summary>
           /// 삭제되어야할 CircuitVertex
           /// </summary>
           public List<ICircuitEntity> DeleteCvties { get; set; }

           /// <summary>
           /// 삭제되어야할 SchematicCircuitVertex
           /// </summary>
           public List<ICircuitEntity> DeleteSchemCvties { get; set; }

           /// <summary>
           /// 삭제되어야할 SchematicWireUsage
           /// </summary>
           public List<ICircuitEntity> DeleteUsages { get; set; }

		   /// <summary>
		   /// 추가되어야할 Cad.TreeNode
		   /// </summary>
		   public List<AbstractAction> AddedObjectTreeNodeActions { get; set; }

		   /// <summary>
		   /// 추가되어야할 Cad.ShareTreeNode
		   /// </summary>
		   public List<AbstractAction> AddedShareTreeNodeActions { get; set; }


		   /// <summary>
		   /// 기타 반영해야할 Action
		   /// </summary>
           public List<AbstractAction> EtcActions { get; set; }

		   /// <summary>
		   /// 텍스트와 관련된 Action
		   /// </summary>
		   public List<AbstractAction> TextActions { get; set; }


            /// <summary>
            /// Appends each list of eoi onto the matching list here and returns true. Returns false
            /// and changes nothing when eoi is null or is this same instance.
            /// </summary>
            public bool Merge(EntityOperationInfo eoi)
            {
                if (eoi == null)
                    return false;
                // No Equals override is shown, so this is a reference check. Merging an instance
                // into itself would append each list to itself and double every entry, so that
                // call is refused.
                if (Equals(eoi))
                    return false;

                // AddRange copies references, so both instances then share the same figures,
                // entities and actions, and eoi keeps its own entries. Order is kept with this
                // instance's entries first: CreateModels [a, b] merged with [c] gives [a, b, c].
                // The setters are public, so every list on both sides must be non-null here. A
                // null list makes a call throw partway, after the earlier categories have already
                // been merged.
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
                // Each list goes only into its own counterpart, so the order of these statements
                // does not change the result.
                DeleteFigures.AddRange(eoi.DeleteFigures);
                DeleteModels.AddRange(eoi.DeleteModels);
                DeleteCvties.AddRange(eoi.DeleteCvties);
                DeleteSchemCvties.AddRange(eoi.DeleteSchemCvties);
                DeleteUsages.AddRange(eoi.DeleteUsages);
                AddedObjectTreeNodeActions.AddRange(eoi.AddedObjectTreeNodeActions);
                AddedShareTreeNodeActions.AddRange(eoi.AddedShareTreeNodeActions);
                EtcActions.AddRange(eoi.EtcActions);
                TextActions.AddRange(eoi.TextActions);

                // True means eoi was a distinct instance and its entries were appended, even if
                // all its lists were empty.
                return true;
            }
    }
}
