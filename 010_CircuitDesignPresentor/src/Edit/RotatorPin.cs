/*
 * Rotates one pin about the shared pivot and records the geometry change on the group layer. The
 * pin's texts are then handled in one of two ways. With text repositioning on, the name and plate
 * texts are laid out again around the rotated pin's fit box on the owner's edge direction. With it
 * off, the texts following the pin are rotated along with it.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Edit
{
    internal class RotatorPin : RotateActor
    {
        private Direction _ownerEdgeDir;
        private bool _textReposition;

        public RotatorPin(RotatorDatas rds, IFigure f, Direction ownerEdgeDir, bool textReposition)
            : base(rds, f)
        {
            _ownerEdgeDir = ownerEdgeDir;
            _textReposition = textReposition;
            Register();
        }

        public override List<IAction> Do()
        {
            List<IAction> list = new List<IAction>();
            // The change action is always recorded on the group layer, whatever the pin's own
            // category.
            var groupLayer = AppHelper.GetLayer(_rds.Diagram,
                CircuitLayerCategory.Group.ToString());

            _chf = _f.RotateAt(_rds.RotAngle, _rds.RotPoint);

            list.Add(GetChangeGeomAction(
                groupLayer, _f, _chf));

            // Both text updates use _chf, so they place text against the rotated geometry rather
            // than the original.
            if (_textReposition)
            {
                list.AddRange(GetPinTextChangeAction());
                list.AddRange(GetPlateTextChangeAction());
            }
            else
            {
                // 파는 방향에 상관없이 Rotate한다.
                list.AddRange(GetFollowTextRotateActions(_f.UniqueName));
            }
            return list;
        }

        protected override void Register()
        {
            _rds.AddRotator(_f.UniqueName, this);
        }

        private List<IAction> GetPinTextChangeAction()
        {
            // The schematic is looked up from the rotated figure, and only the "Name" text is
            // repositioned, using the owner edge direction that was passed in at construction.
            var nmSchm = FindQueries.Schm(_rds.Diagram, _chf);
            var textCreator = new Create.Text.PinTextCreator(
                _rds.Diagram, nmSchm, _chf.FitBox, _ownerEdgeDir);

            return new List<IAction>(textCreator.UpdateRepositionActions("Name"));
        }

        private List<IAction> GetPlateTextChangeAction()
        {
            var conSchm = FindQueries.Schm(_rds.Diagram, _chf);

            // The plate text creator takes its style key from the existing plate text when it
            // repositions it, so no key is passed (as in the newer copy of this method).
            var textCreator = new Create.Text.PlateTextCreator(
                _rds.Diagram, conSchm, _chf.FitBox, _ownerEdgeDir);

            return new List<IAction>(textCreator.UpdateRepositionActions("Plate"));
        }
    }
}
