/*
 * Jumps from a cross-reference text on an off-page connection to the design that holds the
 * matching end of its wire. Do takes the text figure, either the one passed in or the first
 * selected one. It checks that the figure is an XREF_VALUE text whose schematic parent is a WIRE
 * that lists the text as a follow text, then hands off to JumpWire. JumpWire resolves the wire's
 * share entry and asks the app to show the owning design of the usage item whose cross-reference
 * info equals the text. Each lookup that fails makes the call return false.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Helper;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Tool
{
    /// <summary>
    /// Off-Page 커넥션에 대한 배선도 jump 기능을 구현한 클래스
    /// </summary>
    public class OffPageJumperTool
    {
        #region PROTECTED MEMBER VARIABLE
        protected readonly ICircuitDesign _design = null;
        protected IFigure _txtFig = null;
        #endregion PROTECTED MEMBER VARIABLE

        #region CONSTRUCTOR
        public OffPageJumperTool(ICircuitDesign design, IFigure txtFig = null)
        {
            _design = design;
            _txtFig = txtFig;

            // Locks body moves on the figure controllers that exist in the selection service at
            // construction time; controllers added later are not affected.
            ProtectFigureMove();
        }
        #endregion CONSTRUCTOR

        #region OVERRIDE FUNCTIONS
        public bool Do()
        {
            // Only fills _txtFig when the constructor got none, so a figure passed in takes
            // precedence over the selection.
            this.SetFigure();

            if (_txtFig == null)
                return false;

            EntityType entityType = (EntityType)_txtFig.Category;
            if (entityType != EntityType.XREF_VALUE)
                return false;

            if (_design.Project == null)
                return false;

            SchmConn txtSchm = FindQueries.Schm(_design, _txtFig.UniqueName);
            if (txtSchm == null)
                return false;

            SchmConn parentSchm = FindQueries.Schm(_design, txtSchm.ParentId);
            if (parentSchm == null)
                return false;

            if (parentSchm.Type != (int)EntityType.WIRE)
                return false;

            // Only the values of the follow-text map are compared with the text's unique name; the
            // keys are ignored.
            foreach (KeyValuePair<string, string> followTxt in parentSchm.FollowTexts)
            {
                if (followTxt.Value.Equals(_txtFig.UniqueName) == true)
                {
                    return this.JumpWire(parentSchm, _txtFig);
                }
            }

            return false;
        }
        #endregion OVERRIDE FUNCTIONS

        #region PRIVATE FUNCTIONS
        /// <summary>
        /// Accepts either a wire or a child segment of a wire: a segment with a parent is lifted to
        /// its parent before the connectivity lookup.
        /// </summary>
        public bool JumpWire(SchmConn segSchm, IFigure crossRefTxt)
        {
            if (segSchm == null || crossRefTxt == null)
                return false;

            if (segSchm.Type != (int)EntityType.WIRE)
                return false;

            SchmConn wireSchm = segSchm;
            if (((Connectivity)segSchm).ExistParent == true)
                wireSchm = FindQueries.Schm(_design, ((Connectivity)segSchm).ParentId);

            EntityConn wireCnty = FindQueries.Cvty(_design, wireSchm);
            if (wireCnty == null)
                return false;

            EntityManager shareMgr = _design.Project.ShareConnMgrFromMemory;

            ShareConn wireShare = shareMgr.Find<ShareConn>(wireCnty.EntityId);
            if (wireShare == null)
                return false;

            IText txtFig = crossRefTxt as IText;
            if (txtFig == null)
                return false;

            // The first usage item whose cross-reference info equals the displayed text and that
            // has a non-empty owner design id decides the jump; later matches are not considered.
            foreach (ConductorConnUsageItem item in wireShare.ConductorConnUsageItems)
            {
                if (!item.CrossReferenceInfo.Equals(txtFig.Text))
                    continue;

                if (string.IsNullOrEmpty(item.PinOwnerDesignId) == true)
                    continue;

                _design.App.ShowLinkData(item.PinOwnerDesignId, new List<string> { wireShare.Id}, (int)EntityType.WIRE, true);
                return true;
            }

            return false;
        }
        private void ProtectFigureMove()
        {
            foreach (IFigureController fc in _design.Presentor.SelectionService.FigureControllers.Values)
            {
                fc.CanBodyMove = false;
            }
        }
        private void SetFigure()
        {
            if (_txtFig != null)
                return;

            IDictionary<string, IFigure> select = _design.Presentor.SelectionService.SelectionFigures;
            if (select.Count == 0)
                return;

            // The selection is a dictionary, so "first" follows the order of its Values
            // collection.
            _txtFig = (new List<IFigure>(select.Values))[0];

        }
        #endregion PRIVATE FUNCTIONS
    }
}
