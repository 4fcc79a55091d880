/*
 * Mirrors one indicator figure as undoable actions. The constructor registers this actor with the
 * shared MirrorDatas under the figure's unique name and builds a MirrorSplice for each of the
 * indicator's labels that is not itself selected. Do mirrors the figure about the axis, stores the
 * result in _chf and returns a geometry change on the indicator figure layer followed by the text
 * reposition actions; the text step reads _chf, so it must run after the mirror.
 */
using GuiLabs.Undo;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using ZenbeNex;
using CircuitDesignPresentor.Helper;
using System.Collections.Generic;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPackage.Setting;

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
            var actions = new List<IAction>();
            var lyr = AppHelper.GetLayer(_mds.Diagram, CircuitLayerCategory.IndicatorFigures.ToString());

            _chf = _f.Mirror(_mds.Axis, _mds.AxisPosition);
            var rfa = GetChangeGeomAction(lyr, _f, _chf);
            var txtAs = GetIndicatorTextChangeAction();

            actions.Add(rfa);
            actions.AddRange(txtAs);

            return actions;
        }

        protected override void Register()
        {
            _mds.AddMirrorer(_f.UniqueName, this);

            var ind = FindQueries.Schm(_mds.Diagram, _f.UniqueName);

            foreach(string labelId in ind.InnerMatchIds.Keys)
            {
                // Selected labels are skipped, so only unselected labels get a MirrorSplice from
                // this indicator.
                if (_mds.Selected(labelId))
                {
                    continue;
                }

                var label = CircuitFindHelper.FindFigure(_mds.Diagram, labelId, CircuitLayerCategory.IndicatorTexts);
                new MirrorSplice(_mds, label);
            }
        }

        private List<IAction> GetIndicatorTextChangeAction()
        {
            var s = FindQueries.Schm(_mds.Diagram, _chf);
            // No key is given, so the creator takes it from the indicator's schematic (the newer
            // copy of this method passes "none" here too).
            var ic = new IndicatorTextCreator(_mds.Diagram, s, _chf.FitBox);

            return new List<IAction>(ic.UpdateRepositionActions("Name"));
        }
    }
}
