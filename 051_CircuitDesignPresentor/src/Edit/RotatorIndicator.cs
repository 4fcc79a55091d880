/*
 * Rotates an indicator figure on the InstSplice layer and repositions its Name text around the
 * rotated outline. Registration also creates splice actors for the unselected splices listed in
 * its inner matches.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Helper;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Edit
{
    class RotatorIndicator : RotateActor
    {
        public RotatorIndicator(RotatorDatas rds, IFigure f)
            : base(rds, f)
        {
            Register();
        }

        public override List<IAction> Do()
        {
            List<IAction> actions = new List<IAction>();

            ILayer lyr = AppHelper.GetLayer(_rds.Diagram, CircuitLayerCategory.InstSplice.ToString());
            _chf = _f.RotateAt(_rds.RotAngle, _rds.RotPoint);
            IAction gca = GetChangeGeomAction(lyr, _f, _chf);
            List<IAction> fta = GetIndicatorTextChangeAction();

            actions.Add(gca);
            actions.AddRange(fta);

            return actions;
        }

        protected override void Register()
        {
            _rds.AddRotator(_f.UniqueName, this);

            // Unlike the other actors, this one finds its schm by the figure's unique name.
            SchmConn scm = FindQueries.Schm(_rds.Diagram, _f.UniqueName);
            foreach (string splId in scm.InnerMatchIds.Keys)
            {
                // Selected splices get their actor from the selection loop in Rotator.
                if (_rds.Selected(splId)) continue;

                IFigure f = Helper.CircuitFindHelper.FindFigure(_rds.Diagram, splId, CircuitLayerCategory.SchmSplice);
                // Only splices whose figure is found are passed on.
                if (f == null) continue;
                new RotatorSplice(_rds, f);
            }
        }

        private List<IAction> GetIndicatorTextChangeAction()
        {
            // The schm is found from the rotated figure, and the text is placed using
            // SystemVariables.None.
            SchmConn schmIndicator = FindQueries.Schm(_rds.Diagram, _chf);
            IndicatorTextCreator tc = new IndicatorTextCreator(_rds.Diagram, schmIndicator, _chf.FitBox, SystemVariables.None);
            return new List<IAction>(tc.UpdateRepositionActions("Name"));
        }
    }
}
