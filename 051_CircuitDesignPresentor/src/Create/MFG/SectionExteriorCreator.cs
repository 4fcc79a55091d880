/*
 * Builds, without applying it, the creation of a WhpaBundleAttachment entity that relates several
 * selected section figures, and returns it as an EntityOperationInfo. Operate either places a new
 * figure at the average center of the sections and gives it a fresh id, or keeps the given figure
 * and queues a change of its type. In both cases the entity takes the figure's UniqueName as its
 * id before anything reads that id. It then queues a connectivity record that matches every
 * section, updated copies of each section's record that point back to the entity, the entity
 * model, the Name/Option texts and a tree refresh.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
// using CircuitDesignPackage.View; (no file declares this namespace)
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create.Text.MFG;
using CircuitDesignPresentor.Helper.MFG;
// using CircuitDesignPresentor.Pane; (no file declares this namespace)
// using CircuitDesignPresentor.Selection; (no file declares this namespace)
using DevExpress.XtraTreeList.Nodes;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Create.MFG
{
    public class SectionExteriorCreator : IOperation
    {
        #region fields
        private readonly ICircuitDesign _design;
        private readonly WhpaBundleAttachment _wba;
        private readonly IFigure _wbaf;
        private readonly List<IFigure> _segments;
        /// <summary>
        /// When true, _wbaf is a new figure to position and add to the Connection layer; when false
        /// it is an existing figure whose type is changed to the entity's type.
        /// </summary>
        private readonly bool _createExteriorFigure;
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="design">ICircuitDesign</param>
        /// <param name="wba">관계식 Entity</param>
        /// <param name="wbaf">관계식 표현 FIgure</param>
        /// <param name="segments">선택된 Section들</param>
        public SectionExteriorCreator(ICircuitDesign design, WhpaBundleAttachment wba, IFigure wbaf, List<IFigure> segments, bool createExteriorFigure)
        {
            this._design = design;
            this._wba = wba;
            this._wbaf = wbaf;
            this._segments = segments;
            this._createExteriorFigure = createExteriorFigure;
        }

        public EntityOperationInfo Operate()
        {
            EntityOperationInfo eoi;
            eoi = new EntityOperationInfo();
            if (_createExteriorFigure)
            {
                MoveExteriorF(this._wbaf);
                _wbaf.UniqueName = Generator.NewId();
                eoi.CreateFigures.Add(new Pair<IFigure, string>(_wbaf, MfgLayerCategory.Connection.ToString()));
            }
            // Must come before the two Add calls below, which read _wba.Id for the new record and
            // for each section's match id.
            this._wba.Id = this._wbaf.UniqueName;

            AddExteriorConcerns(eoi);
            AddUpdateSegmentSchms(eoi);
            eoi.CreateModels.Add(this._wba);
            
            if(!this._createExteriorFigure) eoi.EtcActions.Add(new Action.ChangeFigureTypeAction(this._wbaf, this._wba.Type));

            eoi.AddedObjectTreeNodeActions.Add(new Action.UpdateTreeAction(_design, true, false, false));

            return eoi;
        }

        #region private method
        /// <summary>
        /// Moves the figure so its fit box center sits on the mean of the line segment centers:
        /// centers (0, 0) and (4, 2) give a target of (2, 1).
        /// </summary>
        private void MoveExteriorF(IFigure exf)
        {
            double cx = 0, cy = 0;
            foreach (IFigure item in this._segments)
            {
                ILineSegment ls = item as ILineSegment;
                if (ls == null) continue;
                cx += ls.CenterX;
                cy += ls.CenterY;
            }
            int count = this._segments.Count;
            cx /= count; cy /= count;
            exf.Move(new Vector2D(cx - exf.FitBox.CenterX, cy - exf.FitBox.CenterY));
        }
        private void AddExteriorConcerns(EntityOperationInfo eoi)
        {
            // The record shares the entity's id and type and lists every selected section's
            // UniqueName as a Segment match.
            SchmConn newConnectivitySchmConn = new SchmConn() { Id = this._wba.Id, Type = this._wba.Type };

            foreach (IFigure item in this._segments)
            {
                newConnectivitySchmConn.MatchIds.Add(item.UniqueName, "Segment");
            }
            eoi.CreateSchemCvties.Add(newConnectivitySchmConn);
            AddTxts(eoi, newConnectivitySchmConn);
        }
        private void AddUpdateSegmentSchms(EntityOperationInfo eoi)
        {
            foreach (IFigure item in _segments)
            {
                SchmConn seg = FindQueries.Schm(this._design, item);
                if (seg == null) continue;
                // Each section's record is copied and gains the entity id as a match; sections
                // with no record are skipped.
                SchmConn _newSegmentSchm = new SchmConn(seg);
                _newSegmentSchm.AddMatchId(this._wba.Id);
                eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(seg, _newSegmentSchm));
            }
        }
        private void AddTxts(EntityOperationInfo eoi, SchmConn exteriorSchm)
        {
            MFGTextCreator tc = new MFGTextCreator(this._design);
            tc._schm = exteriorSchm;
            // Texts are anchored to the figure's fit box, which has already been moved when a new
            // figure was placed; the Option text is added only when OptionExpression is non-empty.
            tc._bnd = this._wbaf.FitBox;
            tc._attr = "Name";
            eoi.TextActions.AddRange(tc.CreateActions(this._wba.Name));

            if (!string.IsNullOrEmpty(this._wba.OptionExpression))
            {
                tc._attr = "Option";
                eoi.TextActions.AddRange(tc.CreateActions(this._wba.OptionExpression));
            }
        }
        #endregion
    }
}
