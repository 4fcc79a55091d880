/*
 * Rotates a placed device and gathers everything that must turn with it into one list of undoable
 * actions. Construction reads the current direction from the rotation angle and then registers.
 * The device goes into the shared RotatorDatas, each child pin gets a RotatorPin, each unselected
 * child wire gets a RotatorConnector, and connected wires are registered last. Do rotates the
 * figure about the shared point and adds the geometry change, the text updates and the symbol
 * rotations.
 */
using CircuitDesignPresentor.Util;
using Lemonade;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Command;
using GuiLabs.Undo;
using ZenbeNex.Kernel;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.Helper;


/*
 *  RotatorDevice.cs 
 *  RotateActor의 구현체. 소자를 회전시킨다.
 */
namespace CircuitDesignPresentor.Edit
{
    class RotatorDevice : RotateActor
    {
        /// <summary>
        /// Direction before the rotation, taken from the angle at construction time; _dui is
        /// derived from it.
        /// </summary>
        Direction _orgDir;
        Pair<Direction, int> _dui;

        bool _textReposiotion;

        public RotatorDevice(RotatorDatas rds, IFigure f)
            : base(rds, f)
        {
            _orgDir = DirectionUtil.GetDirectionFromAngle(_f.RotationAngle);
            _dui = GetDirectionUpdateInfo(_orgDir);
            Register();
        }
        public override List<IAction> Do()
        {
            List<IAction> acts = new List<IAction>();
            var cl = AppHelper.GetLayer(_rds.Diagram, CircuitLayerCategory.Component.ToString());
            _chf = _f.RotateAt(_rds.RotAngle, _rds.RotPoint);
            acts.Add(GetChangeGeomAction(cl, _f, _chf));

            // When repositioning is on, text is changed using the rotated fit box and the
            // direction info; otherwise it is rotated along with the device.
            if (_textReposiotion)
            {
                acts.AddRange(GetComponentFollowTextChangeAction(_chf.FitBox, _dui));
            }
            else
            {
                acts.AddRange(GetFollowTextRotateActions(_f.UniqueName));
            }
            acts.AddRange(GetFollowSymbolRotateActions(_f.UniqueName, _chf));
            return acts;
        }
        protected override void Register()
        {
            _rds.AddRotator(_f.UniqueName, this);
            // This must run before the child loop, because each RotatorPin receives
            // _textReposiotion.
            SetTextPosiotion();
            var schm = FindQueries.Schm(_rds.Diagram, _f);
            foreach (var cname in schm.ChildIds.Keys)
            {
                // Children that already have an actor are skipped, so nothing registered earlier
                // is registered again here.
                if (_rds.ContainsActor(cname)) continue;
                var pin = CircuitFindHelper.FindFigure(_rds.Diagram, cname, CircuitLayerCategory.Pin);
                if (pin != null)
                {
                    var dir = DirectionUtil.GetPinDirectionFromPinOwner(_rds.Diagram, _f, pin);
                    var dui = GetDirectionUpdateInfo(dir);
                    new RotatorPin(_rds, pin, dui.FirstItem, _textReposiotion);
                }
                else
                {
                    // Selected non-pin children get no RotatorConnector from this device.
                    if (_rds.Selected(cname)) continue;
                    var figure = CircuitFindHelper.FindFigure(_rds.Diagram, cname, CircuitLayerCategory.WireUnderName);
                    if (figure != null)
                    {
                        new RotatorConnector(_rds, figure);
                    }
                }
            }
            RegisterConnectedWires(schm);
        }
        private void SetTextPosiotion()
        {
            // 설계문서에도 최근에 실수한 경우가 있는데, 실배선 위치는 이동시키지 말자
            _textReposiotion = true;
            // Text repositioning stays on unless the device's schematic record exists and has type
            // 2001.
            SchmConn cc = FindQueries.Schm(_rds.Diagram, _f);
            if (cc != null && cc.Type == 2001)
                _textReposiotion = false;
        }
    }
}
