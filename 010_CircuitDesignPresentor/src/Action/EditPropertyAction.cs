/*
 * Records one property edit on a circuit object as an undoable step: ExecuteCore applies the new
 * entity data and graphical settings through the property editor, and UnExecuteCore puts the old
 * ones back. The object's id is taken from the editor when the action is built. Each update is
 * passed on only while the editor still has that same id active. So undo or redo after the editor
 * has moved to another object changes nothing.
 */
using System;

using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Gui.Property;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.Action
{
    public class EditPropertyAction : GuiLabs.Undo.AbstractAction
    {
        private ICircuitDesign _design;
        private IEditProperty _epn;
        /// <summary>
        /// Id of the object being edited when the action was built; it is compared with the
        /// editor's active id before every update.
        /// </summary>
        private string _objId;

        private EntityPack _oldCe;
        private EntityPack _newCe;
        private GraphicalInfo _oldGrp;
        private GraphicalInfo _newGrp;

        /// <summary>
        /// Entity data and graphics together. When oldCe is non-null, newCe must be non-null too,
        /// because both LibraryId values are read in ExecuteCore and UnExecuteCore.
        /// </summary>
        public EditPropertyAction(ICircuitDesign dgn, IEditProperty epn,
                                  EntityPack oldCe, EntityPack newCe, GraphicalInfo oldGrp, GraphicalInfo newGrp)
        {
            this._design = dgn;
            this._epn = epn;
            this._objId = epn.ActivateId;

            this._oldCe = oldCe;
            this._newCe = newCe;
            this._oldGrp = oldGrp;
            this._newGrp = newGrp;
        }

        /// <summary>
        /// Graphics only: the entity packs stay null, so ExecuteCore and UnExecuteCore skip the
        /// library id and value updates.
        /// </summary>
        public EditPropertyAction(ICircuitDesign dgn, IEditProperty epn,
                                  GraphicalInfo oldProp, GraphicalInfo newProp)
        {
            this._design = dgn;
            this._epn = epn;
            this._objId = epn.ActivateId;

            this._oldGrp = oldProp;
            this._newGrp = newProp;
        }

        protected override void ExecuteCore()
        {
            if (this._oldCe != null)
            {
                if (!this._oldCe.LibraryId.Equals(this._newCe.LibraryId))
                    this.UpdateLibraryId(this._newCe.LibraryId);

                this.UpdateValue(this._newCe);
            }
            // Graphics are resent only when color, height, dash style or fill color differ; a
            // change in any other GraphicalInfo member alone is not applied.
            if (this._oldGrp.Color != this._newGrp.Color ||
                this._oldGrp.Height != this._newGrp.Height ||
                this._oldGrp.Dashstyle != this._newGrp.Dashstyle ||
                this._oldGrp.FillColor != this._newGrp.FillColor)
                this.UpdateProperty(this._newGrp);
        }

        protected override void UnExecuteCore()
        {
            if (this._oldCe != null)
            {
                if (!this._oldCe.LibraryId.Equals(this._newCe.LibraryId))
                    this.UpdateLibraryId(this._oldCe.LibraryId);

                this.UpdateValue(this._oldCe);
            }
            if (this._oldGrp.Color != this._newGrp.Color ||
                this._oldGrp.Height != this._newGrp.Height ||
                this._oldGrp.Dashstyle != this._newGrp.Dashstyle ||
                this._oldGrp.FillColor != this._newGrp.FillColor)
                this.UpdateProperty(this._oldGrp);
        }

        /// <summary>
        /// Like UpdateValue and UpdateProperty, this does nothing when the editor has no active id
        /// or has another object active.
        /// </summary>
        private void UpdateLibraryId(string id)
        {
            if (!string.IsNullOrEmpty(this._epn.ActivateId))
            {
                if (this._epn.ActivateId.Equals(this._objId))
                    this._epn.ChangeLibraryId(id);
            }
        }
        private void UpdateValue(EntityPack ce)
        {
            if (!string.IsNullOrEmpty(this._epn.ActivateId))
            {
                if (this._epn.ActivateId.Equals(this._objId))
                    this._epn.ChangePropertyValue(ce);
            }
        }

        private void UpdateProperty(GraphicalInfo p)
        {
            if (!string.IsNullOrEmpty(this._epn.ActivateId))
            {
                if (this._epn.ActivateId.Equals(this._objId))
                    this._epn.ChangeGraphicProperty(p);
            }
        }
    }
}
