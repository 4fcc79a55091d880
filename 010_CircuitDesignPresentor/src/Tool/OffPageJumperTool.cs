/*
 * Opens the pin-side design for a cross-reference text on a cable. Do picks the target figure,
 * either the one passed to the constructor or the first selected figure. It then checks that the
 * figure is a cross-reference text whose schematic parent is a cable listing it among its follow
 * texts, and hands off to JumpWire. JumpWire climbs to the root cable, looks up its shared
 * connection record, and opens link data for the first conductor usage whose cross-reference text
 * matches. Creating the tool also turns off body movement on every figure controller in the
 * current selection service.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPresentor.Tool
{
    public class OffPageJumperTool
    {
        protected readonly ICircuitDesign _design;
        /// <summary>
        /// Set by the constructor or lazily by SetFigure; once non-null it is never replaced, so
        /// repeated Do calls reuse the same figure.
        /// </summary>
        protected IFigure _txtFig;

        public OffPageJumperTool(ICircuitDesign design, IFigure txtFig = null)
        {
            _design = design;
            _txtFig = txtFig;
            // Runs only in the constructor, so the lock applies to the controllers registered at
            // that moment.
            ProtectFigureMove();
        }

        public bool Do()
        {
            SetFigure();

            if (_txtFig == null) return false;

            EntityType type = (EntityType) _txtFig.Category;

            if (type != EntityType.CROSS_REFERENCE) return false;

            if (_design.Project == null) return false;

            // The text's UniqueName is used as a schematic id, and its parent schematic must be
            // the owning cable.
            var ct = FindQueries.Schm(_design, _txtFig.UniqueName);

            if (ct == null) return false;

            var cp = FindQueries.Schm(_design, ct.ParentId);

            if (cp == null) return false;

            if (cp.Type != (int)EntityType.CABLE) return false;

            // Matching is against each pair's value, not its key, and the text must be one of the
            // cable's follow texts for the jump to happen.
            foreach (var pair in cp.FollowTexts)
            {
                if (pair.Value.Equals(_txtFig.UniqueName))
                {
                   return JumpWire(cp, _txtFig);
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true only when a link view was actually opened.
        /// </summary>
        public bool JumpWire(SchmConn segSchm, IFigure crossRefTxt)
        {
            if (segSchm == null || crossRefTxt == null) return false;

            if (segSchm.Type != (int)EntityType.CABLE) return false;

            var curCable = segSchm;

            // A segment with a parent is replaced by that parent, so the shared record is looked
            // up for the whole cable rather than one segment.
            if (segSchm.ExistParent)
                curCable = FindQueries.Schm(_design, segSchm.ParentId);

            var et = FindQueries.Cvty(_design, curCable);

            if (et == null) return false;

            EntityManager manager = _design.Project.ShareConnMgrFromMemory;

            // The connectivity entity id is the key into the in-memory shared connection manager.
            ShareConn find = manager.Find<ShareConn>(et.EntityId);

            if (find == null) return false;

            var txt = crossRefTxt as ZenbeNex.Kernel.IText;

            if (txt == null) return false;

            // Usages are scanned in order, and the first one whose cross-reference info equals the
            // text content and that has a pin owner design wins; later matches are ignored.
            foreach (ConductorConnUsageItem item in find.ConductorConnUsageItems)
            {
                if (!item.CrossReferenceInfo.Equals(txt.Text)) continue;

                if (string.IsNullOrEmpty(item.PinOwnerDesignId))
                {
                    continue;
                }

                // Opens the pin owner's design with the shared cable id as the single link id; the
                // three trailing flags are passed as given.
                _design.App.ShowLinkData(item.PinOwnerDesignId, new List<string>() { find.Id }, (int)EntityType.CABLE, true, false, false);
                return true;
            }

            return false;
        }

        private void ProtectFigureMove()
        {
            foreach (IFigureController figCtrl in _design.Presentor.SelectionService.FigureControllers.Values)
            {
                figCtrl.CanBodyMove = false;
            }
        }

        private void SetFigure()
        {
            if (_txtFig != null) return;

            var map = _design.Presentor.SelectionService.SelectionFigures;

            if (map.Count == 0) return;

            _txtFig = new List<IFigure>(map.Values)[0];
        }
    }
}
