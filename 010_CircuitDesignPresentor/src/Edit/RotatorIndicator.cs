/*
 * Rotates an indicator mark and keeps its name text with it. Construction registers this rotator
 * in the shared RotatorDatas under the figure's unique name and creates a RotatorSplice for each
 * unselected matched circuit figure. Do rotates the figure about the shared point and returns the
 * geometry change, then the text repositioning actions.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Helper;
using GuiLabs.Undo;
using ZenbeNex;

namespace CircuitDesignPresentor.Edit
{
    class RotatorIndicator : RotateActor
    {
        public RotatorIndicator(RotatorDatas rds, IFigure f):base(rds, f)
        {
            Register();
        }

        public override List<IAction> Do()
        {
            var ret = new List<IAction>();
            var layer = AppHelper.GetLayer(_rds.Diagram, CircuitLayerCategory.IndicatorMark.ToString());
            // _chf must be set before GetIndicatorTextChangeAction, which reads it to find the
            // record and box for the text.
            _chf = _f.RotateAt(_rds.RotAngle, _rds.RotPoint);

            IAction seginfoSchm = GetChangeGeomAction(layer, _f, _chf);
            var indicatorActions = GetIndicatorTextChangeAction();
            ret.Add(seginfoSchm);
            ret.AddRange(indicatorActions);
            return ret;
        }

        protected override void Register()
        {
            _rds.AddRotator(_f.UniqueName,this);

            var schm = FindQueries.Schm(_rds.Diagram, _f.UniqueName);
            foreach (var matchId in schm.InnerMatchIds.Keys)
            {
                // Selected matches are skipped, as are matches with no figure on the Circuit
                // layer.
                if (_rds.Selected(matchId)) continue;
                var matchInfo =
                    CircuitFindHelper.FindFigure(_rds.Diagram, matchId, CircuitLayerCategory.Circuit);
                if (matchInfo == null) continue;
                new RotatorSplice(_rds, matchInfo);
            }
        }

        List<IAction> GetIndicatorTextChangeAction()
        {
            var conn = FindQueries.Schm(_rds.Diagram, _chf);
            var it = new IndicatorTextCreator(_rds.Diagram, conn, _chf.FitBox);
            return new List<IAction>(it.UpdateRepositionActions("Name"));
        }
    }
}
