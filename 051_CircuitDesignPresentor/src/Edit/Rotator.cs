/*
 * Runs one rotation of the current selection. It builds a RotatorDatas holding the diagram,
 * selection, pivot, angle and move offset, and creates an actor for each selected figure the
 * filter does not skip. The actors' constructors register further actors for connected pins,
 * wires, connectors and owners. Each registered actor then produces its undoable actions. After
 * that, wire texts and pin indicators collected in the shared state are rearranged. The rotated
 * figures are kept for ResultGeoms.
 */
using CircuitDesignPackage;
using CircuitDesignPresentor.Edit.MFG;
using GuiLabs.Undo;
using ZenbeNex;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Edit.Behavior;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Etc;

namespace CircuitDesignPresentor.Edit
{
    public class Rotator
    {
        readonly ICircuitDesign _diagram;
        readonly PointD _rotPoint;
        readonly int _rotAngle;
        DefaultSkipFilter _filter;
        /// <summary>
        /// Rotated figures in the order of rds.Rotators; filled by Do.
        /// </summary>
        List<IFigure> _results;
        /// <summary>
        /// Offset applied to each rotated figure once it has been rotated.
        /// </summary>
        Vector2D _mv;

        public Rotator(ICircuitDesign diagram, PointD rotPoint, int rotAngle, Vector2D mv)
        {
            _diagram = diagram;
            _rotPoint = rotPoint;
            _rotAngle = rotAngle;
            _filter = new DefaultSkipFilter();
            _mv = mv;
            _results = new List<IFigure>();
        }

        /// <summary>
        /// Rotate 작업을 완료한다.
        /// </summary>
        /// <returns></returns>
        public List<IAction> Do()
        {
            List<IAction> result = new List<IAction>();

            //----- 선택 정보 검색
            var selecteds = _diagram.Presentor.SelectionService.SelectionFigures;
            // The loop runs over a copy of the selection values, while the dictionary itself goes
            // into rds for lookups.
            List<IFigure> selectedFigures = new List<IFigure>(selecteds.Values);
            SelectionType sltType = EditHelper.GetSelectionType(selectedFigures);

            // One RotatorDatas instance is shared by all actors; its constructor also creates the
            // Rotators, completed-id and wire-text dictionaries.
            RotatorDatas rds = new RotatorDatas
            {
                Diagram = _diagram,
                Selecteds = selecteds,
                BatchActions = new CircuitDesignPackage.Document.BatchActions(),
                RotPoint = _rotPoint, RotAngle = _rotAngle, MoveOffset = _mv
            };

            //----- 액추에이터 생성자 분리
            foreach (IFigure f in selectedFigures)
            {
                EntityType fe = (EntityType)f.Category;
                // Figures whose category passes the default skip filter get no actor.
                if (_filter.Pass(f.Category)) continue;

                CreateRotateActor(f, rds);
            }

            //----- Rotate 수행
            foreach (RotateActor ra in rds.Rotators.Values)
            {
                result.AddRange(ra.Do());
                ra.ResultGeom.Move(_mv);    // ScenarioView 상태 보정을 위해 이동만큼 이행
                _results.Add(ra.ResultGeom);
            }

            //----- Wire Text 재배치
            foreach (var kvp in rds.TextRelayoutWireSchms)
            {
                string schmWireId = kvp.Key;
                var changeSegments = kvp.Value.Values;

                List<IAction> actions = GetRelayoutWireTextActions(rds, schmWireId, changeSegments);
                result.AddRange(actions);
            }

            //----- Pin 표시기 재배치
            CacheProjectManager cpm = CacheProjectManager.FromMemory(_diagram.Project);
            foreach (IndicatorReGenInfo c in rds.BatchActions.IndicatorReGenInfoMap.Values)
            {
                IndicatorReGenerator irg = new IndicatorReGenerator(_diagram, c, cpm);
                result.AddRange(irg.Do());
            }

            return result;
        }

        /// <summary>
        /// Filled by Do; empty before it runs.
        /// </summary>
        public List<IFigure> ResultGeoms
        {
            get { return _results; }
        }

        /// <summary>
        /// Picks the actor kind from the entity category. The new actor registers itself in rds
        /// from its constructor, so the instance is not kept. Categories not listed get no actor
        /// from the switch.
        /// </summary>
        private void CreateRotateActor(IFigure f, RotatorDatas rds)
        {
            EntityType fe = (EntityType)f.Category;
            switch (fe)
            {
                case EntityType.Component:
                case EntityType.Chassis:
                    new RotatorDevice(rds, f);
                    break;
                case EntityType.Connector:
                    new RotatorConnector(rds, f);
                    break;
                case EntityType.Wire:
                case EntityType.Node:
                    new RotatorWire(rds, f);
                    break;
                case EntityType.Splice:
                    new RotatorSplice(rds, f);
                    break;

                case EntityType.MFGMaterial:
                case EntityType.MFGEquipment:
                case EntityType.MFGTool:
                case EntityType.MFGConveyor:
                case EntityType.MFGSymbol:
                    new MFG.RotatorObject(rds, f);
                    break;
                default:
                    break;
            }

            // Default 기하에 대해서는 회전만 해 줌.
            if (f.Category < 0) new RotatorDefaultGeom(rds, f); 
        }
        /// <summary>
        /// All segments of one wire go to a single arranger along with rds.
        /// </summary>
        private List<IAction> GetRelayoutWireTextActions(RotatorDatas rds, string schmWireId, IEnumerable<IFigure> segments)
        {
            FollowTextArrangerWire ftaw = new FollowTextArrangerWire(this._diagram, rds, segments, schmWireId);
            return ftaw.Do();
        }
    }
}
