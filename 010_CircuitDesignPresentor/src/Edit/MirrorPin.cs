/*
 * Mirrors one pin symbol figure on the SchmTriangle layer. Depending on the textReposition flag,
 * it either repositions the pin's Name and Plate texts against the mirrored shape or mirrors its
 * follow texts as they are. The constructor registers the actor in the shared MirrorDatas under
 * the pin's unique name, once both fields are set.
 */
#region using;

using System.Collections.Generic;

using Lemonade.Mathmatics;
using ZenbeNex.Kernel;

using GuiLabs.Undo;

using ZenbeNex;
using ZenbeNex.Controller;
// using ZenbeNex.Manipulate; (no file declares this namespace)
using ZenbeNex.View;
using ZenbeNex.Util;
// using ZenbeNex.Util.Presentor; (no file declares this namespace)
// using ZenbeNex.Util.MVVM; (no file declares this namespace)

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Connectivity;

using CircuitDesignPresentor.Create.Text;

#endregion;

namespace CircuitDesignPresentor.Edit
{
    internal class MirrorPin : MirrorActor
    {
        #region variables;

        /// <summary>
        /// Edge direction given to the text creators to place the pin's texts. It is used as given
        /// and is not passed through ToChangeDirection.
        /// </summary>
        private Direction _ownerEdgeDir;

        /// <summary>
        /// When true, the Name and Plate texts are placed anew. When false, the existing follow
        /// texts are mirrored and no plate-text step runs.
        /// </summary>
        private bool _textReposition;

        #endregion;

        #region propeties;

        #endregion;

        public MirrorPin(MirrorDatas mds, IFigure f, Direction ownerEdgeDir, bool textReposition) : base(mds, f)
        {
            _ownerEdgeDir = ownerEdgeDir;

            _textReposition = textReposition;

            Register();
        }

        public override List<IAction> Do()
        {
            List<IAction> actions = new List<IAction>();

            ILayer cptL = AppHelper.GetLayer(_mds.Diagram, CircuitLayerCategory.SchmTriangle.ToString());

            // _chf has to be set first, because both text helpers look up the component from it
            // and place texts against its FitBox.
            _chf = _f.Mirror(_mds.Axis, _mds.AxisPosition);

            #region cptF;
            // The pin's own geometry change comes first in the list, ahead of any text actions.
            actions.Add(GetChangeGeomAction(cptL, _f, _chf));
            #endregion;
            #region symbolText : PinText;
            if (_textReposition)
            {
                actions.AddRange(GetPinTextChangeAction());
            }
            else
            {
                actions.AddRange(GetFollowTextMirrorActions(_f.UniqueName));
            }
            #endregion;
            #region symbolText : PlateText;
            if (_textReposition) { actions.AddRange(GetPlateTextChangeAction()); }
            #endregion;

            return actions;
        }

        protected override void Register()
        {
            _mds.AddMirrorer(_f.UniqueName, this);
        }

        private List<IAction> GetPinTextChangeAction()
        {
            SchmConn schmComponent = FindQueries.Schm(_mds.Diagram, _chf);

            // The Name text is placed against the mirrored pin's box and the owner edge direction.
            PinTextCreator creator = new PinTextCreator(_mds.Diagram, schmComponent, _chf.FitBox, _ownerEdgeDir);

            return new List<IAction>(creator.UpdateRepositionActions("Name"));
        }

        private List<IAction> GetPlateTextChangeAction()
        {
            SchmConn schmComponent = FindQueries.Schm(_mds.Diagram, _chf);

            // The plate text creator takes its style key from the existing plate text when it
            // repositions it, so no key is passed (the stacking key this named exists nowhere).
            PlateTextCreator creator = new PlateTextCreator(_mds.Diagram, schmComponent, _chf.FitBox, _ownerEdgeDir);

            // Only the Plate text's actions are returned, placed against the mirrored pin's box
            // and the owner edge direction.
            return new List<IAction>(creator.UpdateRepositionActions("Plate"));
        }

    }
}
