/*
 * Registers a bundle-attachment model built over a group of segment figures as one undoable
 * EntityOperationInfo. Operate can centre the exterior figure on the segments and give it a fresh
 * unique name, then copies that name into the model's Id. It then records a schematic connection
 * linking the model to each segment, text actions for its name and option, segment connection
 * updates that point back at it, and the model itself. The Id must be assigned before the
 * schematic and segment steps, because both read _wba.Id.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create.Text.MFG;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Create.MFG
{
    public class SectionExteriorCreator : IOperation
    {
        private readonly ICircuitDesign _design;
        private readonly WhpaBundleAttachment _wba;
        private readonly IFigure _wbaf;
        private readonly List<IFigure> _segments;
        private readonly bool _createExteriorFigure;

        public SectionExteriorCreator(ICircuitDesign design, WhpaBundleAttachment wba, IFigure wbaf, List<IFigure> segments, bool createExteriorFigure)
        {
            _design = design;
            _wba = wba;
            _wbaf = wbaf;
            _segments = segments;
            _createExteriorFigure = createExteriorFigure;
        }

        public EntityOperationInfo Operate()
        {
            EntityOperationInfo eoi = new EntityOperationInfo();

            // When true, the figure is new: it is positioned, named and queued for creation. When
            // false, the existing figure keeps its name and only gets an extra action that changes
            // its type to _wba.Type.
            if (_createExteriorFigure)
            {
                MoveExteriorF(_wbaf);
                _wbaf.UniqueName = Generator.NewId();
                eoi.CreateFigures.Add(new Lemonade.Pair<IFigure, string>(_wbaf, MfgLayerCategory.MFG_Block.ToString()));
            }

            _wba.Id = _wbaf.UniqueName;
            AddExteriorConcerns(eoi);
            AddUpdateSegmentSchms(eoi);
            eoi.CreateModels.Add(_wba);
            if (!_createExteriorFigure) eoi.EtcActions.Add(new ChangeFigureTypeAction(_wbaf, _wba.Type));
            eoi.AddedObjectTreeNodeActions.Add(new UpdateTreeAction(_design, true, false));

            return eoi;
        }

        /// <summary>
        /// Sums the centres of the line segments, divides by the full segment count, and moves the
        /// figure so its fit-box centre lands on that point. For example, line centres (0,0) and
        /// (4,2) give (2,1), so a fit box centred at (5,5) moves by (-3,-4).
        /// </summary>
        private void MoveExteriorF(IFigure exf)
        {
            double x = 0, y = 0;
            foreach (var seg in _segments)
            {
                ILineSegment l = seg as ILineSegment;
                if (l != null)
                {
                    x += l.CenterX;
                    y += l.CenterY;
                }
            }
            int count = _segments.Count;
            x /= count;
            y /= count;
            exf.Move(new Vector2D(x - exf.FitBox.CenterX, y - exf.FitBox.CenterY));
        }

        private void AddExteriorConcerns(EntityOperationInfo eoi)
        {
            // Each segment's unique name becomes a match key with the value "Segment", so the new
            // connection names every segment it spans.
            SchmConn schm = new SchmConn() { Id = _wba.Id, Type = _wba.Type };
            foreach (var seg in _segments)
            {
                schm.MatchIds.Add(seg.UniqueName, "Segment");
            }
            eoi.CreateSchemCvties.Add(schm);

            AddTxts(eoi, schm);
        }

        private void AddUpdateSegmentSchms(EntityOperationInfo eoi)
        {
            foreach (var seg in _segments)
            {
                // Segments without a schematic connection are skipped. Each of the others gets an
                // update pair of its current connection and a copy that also matches the
                // attachment Id.
                SchmConn cur = FindQueries.Schm(_design, seg);
                if (cur == null) continue;
                SchmConn added = new SchmConn(cur);
                added.AddMatchId(_wba.Id);
                eoi.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(cur, added));
            }
        }

        private void AddTxts(EntityOperationInfo eoi, SchmConn exteriorSchm)
        {
            MFGTextCreator tc = new MFGTextCreator(_design);
            // One text creator is reused: the name text is built first, then the attribute
            // switches to "Option" for a second text, which is made only when an option expression
            // exists.
            tc._schm = exteriorSchm;
            tc._bnd = _wbaf.FitBox;
            tc._attr = "Name";
            eoi.TextActions.AddRange(tc.CreateActions(_wba.Name));

            if (!string.IsNullOrEmpty(_wba.OptionExpression))
            {
                tc._attr = "Option";
                eoi.TextActions.AddRange(tc.CreateActions(_wba.OptionExpression));
            }
        }
    }
}
