/*
 * Rotates a component or chassis symbol and brings in its child pins, child connectors and glued
 * wires. Before registering, the constructor turns the figure's current rotation angle into a
 * direction and works out the direction after the turn. Registration decides whether the device's
 * texts are repositioned for the new direction or simply rotated with it. Do replaces the symbol
 * on the InstSymbol layer, handles the texts that way and rotates the follow symbols against the
 * rotated outline.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Segment.Symbol; (no file declares this namespace)
// using CircuitDesignPresentor.Edit.Behavior; (no file declares this namespace)
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using GuiLabs.Undo;
using Lemonade;
// using Lemonade.Behavior; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Edit
{
    class RotatorDevice : RotateActor
    {
        private Direction _orgDir;
        private Pair<Direction, int> _dui;
        /// <summary>
        /// True unless the schm type is 2001; chooses between repositioning and rotating the texts
        /// in Do, and is passed on to each pin actor.
        /// </summary>
        private bool _textReposiotion;

        public RotatorDevice(RotatorDatas rds, IFigure f)
            : base(rds, f)
        {
            _orgDir = DirectionUtil.GetDirectionFromAngle(_f.RotationAngle);
            _dui = GetDirectionUpdateInfo(_orgDir);
            Register();
        }

        public override List<IAction> Do()
        {
            List<IAction> actions = new List<IAction>();

            ILayer wireLayer = AppHelper.GetLayer(_rds.Diagram, CircuitLayerCategory.InstSymbol.ToString());
            _chf = _f.RotateAt(_rds.RotAngle, _rds.RotPoint);

            actions.Add(GetChangeGeomAction(wireLayer, this._f, this._chf));

            if (_textReposiotion)
            {
                actions.AddRange(GetComponentFollowTextChangeAction(_chf.FitBox, _dui));
            }
            else
            {
                actions.AddRange(GetFollowTextRotateActions(_f.UniqueName));
            }

            actions.AddRange(GetFollowSymbolRotateActions(_f.UniqueName, _chf));
            return actions;
        }

        protected override void Register()
        {
            // Registering before the children stops a child connector, whose own registration
            // looks for its owning device, from creating a second actor for this device.
            _rds.AddRotator(_f.UniqueName, this);
            // Must run before the pin loop, which passes the flag on.
            SetTextPosiotion();

            SchmConn scm = FindQueries.Schm(_rds.Diagram, _f);
            foreach (string childId in scm.ChildIds.Keys)
            {
                if (_rds.ContainsActor(childId)) continue;

                IFigure childPinF = Helper.CircuitFindHelper.FindFigure(_rds.Diagram, childId, CircuitLayerCategory.InstPinCore);
                if (childPinF != null)
                {
                    // Each pin gets its own new direction: its direction relative to the owner
                    // plus the rotation angle.
                    Direction dirPin = DirectionUtil.GetPinDirectionFromPinOwner(_rds.Diagram, _f, childPinF);
                    Pair<Direction, int> cpdui = GetDirectionUpdateInfo(dirPin);
                    new RotatorPin(_rds, childPinF, cpdui.FirstItem, _textReposiotion);
                }
                else
                {
                    // A child with no pin core figure is treated as a connector, and selected ones
                    // are left to the selection loop.
                    if (_rds.Selected(childId)) continue;
                    IFigure f = Helper.CircuitFindHelper.FindFigure(_rds.Diagram, childId, CircuitLayerCategory.Connector);
                    if (f != null)
                    {
                        new RotatorConnector(_rds, f);
                    }
                }
            }

            RegisterConnectedWires(scm);
        }

        private void SetTextPosiotion()
        {
            _textReposiotion = true;

            SchmConn scm = FindQueries.Schm(_rds.Diagram, _f);
            // If no schm is found, the flag stays true.
            if (scm != null && scm.Type == 2001)
                _textReposiotion = false;
        }
    }
}
