/*
 * Rotates one pin glyph about the shared rotation point and produces the undo actions for it and
 * its texts. The constructor registers the actor under the figure's unique name right away. Do
 * rotates the glyph, then takes one of two paths for the texts. It either rebuilds the pin's name
 * and plate texts against the rotated fit box and the stored edge direction, or hands them to the
 * inherited follow-text rotation.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage;
using GuiLabs.Undo;
using Lemonade.Mathmatics;
using ZenbeNex;
using System.Collections.Generic;
using CircuitDesignPresentor.Create.Text;
using ZenbeNex.Kernel;
using ZenbeNex.Util;

// internal class!! don't edit!!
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
            var ret = new List<IAction>();
            var layerGlyph = AppHelper.GetLayer(_rds.Diagram, CircuitLayerCategory.CircuitPinGlyphLayer.ToString());
            // The rotated figure is stored before the text helpers run, because both look up its
            // schematic entry and fit box.
            _chf = _f.RotateAt(_rds.RotAngle, _rds.RotPoint);
            ret.Add(GetChangeGeomAction(layerGlyph, _f, _chf));

            if (_textReposition)
            {
                ret.AddRange(GetPinTextChangeAction());
                ret.AddRange(GetPlateTextChangeAction());
            }
            else
                ret.AddRange(GetFollowTextRotateActions(_f.UniqueName));

            return ret;
        }

        protected override void Register()
        {
            _rds.AddRotator(_f.UniqueName, this);
        }

        private List<IAction> GetPinTextChangeAction()
        {
            var schm = FindQueries.Schm(_rds.Diagram, _chf);
            var pinTextCreator = new PinTextCreator(_rds.Diagram, schm, _chf.FitBox, _ownerEdgeDir);
            return new List<IAction>(pinTextCreator.UpdateRepositionActions("Name"));
        }

        private List<IAction> GetPlateTextChangeAction()
        {
            var schm = FindQueries.Schm(_rds.Diagram, _chf);
            var pinTextCreator = new PlateTextCreator(_rds.Diagram, schm, _chf.FitBox, _ownerEdgeDir);
            return new List<IAction>(pinTextCreator.UpdateRepositionActions("Plate"));
        }
    }
}
