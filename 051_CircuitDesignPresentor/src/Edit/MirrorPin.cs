/*
 * Mirrors one pin symbol across the axis held in the shared mirror data and returns the undoable
 * actions for it. The constructor stores the owner edge direction and text mode, then registers
 * the actor under the figure's unique name. Do computes the mirrored figure before building any
 * text action, because both text paths read it.
 */
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Helper;
using CircuitDesignPackage;
using CircuitDesignPackage.Setting;
using ZenbeNex;
using GuiLabs.Undo;
using System.Collections.Generic;
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPresentor.Edit
{
    class MirrorPin : MirrorActor
    {
        private Direction _ownerEdgeDir;
        private bool _textReposition;

        /// <summary>
        /// textReposition chooses between two ways of handling text. When true, the pin's name and
        /// plate texts are rebuilt around the mirrored box. When false, the texts that follow the
        /// pin are mirrored. Splices create their pins with true and Direction.None.
        /// </summary>
        public MirrorPin(MirrorDatas mds, IFigure f, Direction ownerEdgeDir, bool textReposition) : base(mds, f)
        {
            this._ownerEdgeDir = ownerEdgeDir;
            this._textReposition = textReposition;
            this.Register();
        }

        public override List<IAction> Do()
        {
            List<IAction> actions = new List<IAction>();
            ILayer cl = AppHelper.GetLayer(_mds.Diagram, CircuitLayerCategory.PinSymbolAll.ToString());

            this._chf = this._f.Mirror(this._mds.Axis, this._mds.AxisPosition);
            actions.Add(this.GetChangeGeomAction(cl, this._f, this._chf));

            // Note: Pin의 Text 객체는 Pin geom에 의존적이지 않아 심볼 재생성에서 누락되었으므로, text reposition interface를 추가한다
            if (_textReposition == true)
            {
                // These calls run after _chf is set. Both creators work from the mirrored figure's
                // FitBox and from the schematic found for it, with _ownerEdgeDir passed through.
                actions.AddRange(this.GetPinTextChangeAction());
                actions.AddRange(this.GetPlateTextChangeAction());
            }
            else
            {
                actions.AddRange(this.GetFollowTextMirrorActions(this._f.UniqueName));
            }

            return actions;
        }

        protected override void Register()
        {
            this._mds.AddMirrorer(this._f.UniqueName, this);
        }

        /// <summary>
        /// 미러링된 핀의 Text 객체를 대칭이동시키는 대신 재배치시키기 위한 Action을 생성한다.
        /// </summary>
        private List<IAction> GetPinTextChangeAction()
        {
            SchmConn schm = FindQueries.Schm(_mds.Diagram, this._chf);
            PinTextCreator textCreator = new PinTextCreator(_mds.Diagram, schm, this._chf.FitBox, this._ownerEdgeDir);
            return new List<IAction>(textCreator.UpdateRepositionActions("Name"));
        }

        private List<IAction> GetPlateTextChangeAction()
        {
            SchmConn schm = FindQueries.Schm(_mds.Diagram, this._chf);
            PlateTextCreator textCreator = new PlateTextCreator(_mds.Diagram, schm, this._chf.FitBox, this._ownerEdgeDir, SystemVariables.ALL);
            return new List<IAction>(textCreator.UpdateRepositionActions("Plate"));
        }
    }
}
