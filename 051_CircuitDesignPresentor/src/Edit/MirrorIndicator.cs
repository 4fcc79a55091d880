/*
 * Mirrors an indicator symbol, creates splice actors for its inner matches, and places its Name
 * text again around the mirrored boundary.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignPresentor.Edit
{
    internal class MirrorIndicator : MirrorActor
    {
        public MirrorIndicator(MirrorDatas mds, IFigure f) : base(mds, f)
        {
            Register();
        }

        public override List<IAction> Do()
        {
            List<IAction> actions = new List<IAction>();

            ILayer lyr = AppHelper.GetLayer(_mds.Diagram, CircuitLayerCategory.IndicatorSymbol.ToString());

            _chf = _f.Mirror(_mds.Axis, _mds.AxisPosition);

            IAction chgGeom = GetChangeGeomAction(lyr, _f, _chf);
            List<IAction> txtActions = GetIndicatorTextChangeAction();

            actions.Add(chgGeom);
            actions.AddRange(txtActions);            
            return actions;
        }

        protected override void Register()
        {
            _mds.AddMirrorer(_f.UniqueName, this);
            SchmConn sc = FindQueries.Schm(_mds.Diagram, _f.UniqueName);   //Indicator 
            // Inner matches are looked up on the IndicatorTap layer, and selected ones are
            // skipped.
            foreach (string matchId in sc.InnerMatchIds.Keys)
            {
                if (_mds.Selected(matchId)) continue;

                IFigure f = CircuitFindHelper.FindFigure(
                    _mds.Diagram, matchId, CircuitLayerCategory.IndicatorTap);
                if (f != null) new MirrorSplice(_mds, f);
            }
        }

        /// <summary>
        /// Reads _chf, so it only works after Do has mirrored the figure. The owner schematic is
        /// found from the mirrored copy, and the text is placed with SystemVariables.None.
        /// </summary>
        private List<IAction> GetIndicatorTextChangeAction()
        {
            SchmConn ownerSchm = FindQueries.Schm(_mds.Diagram, _chf);
            var creator = new IndicatorTextCreator(_mds.Diagram, ownerSchm, _chf.FitBox, SystemVariables.None);
            return new List<IAction>(creator.UpdateRepositionActions("Name"));
        }
    }
}
