/*
 * Holds the shared state for one rotation: the design, the pivot point, the angle, the selected
 * figures and a map of rotate actors keyed by figure id. The Add methods register an id once and
 * report a duplicate by returning false, so callers can tell whether an id was already handled.
 * The text relayout map groups changed wire segments under their wire, so each segment is recorded
 * only once.
 */
using CircuitDesignPackage.Document;
using ZenbeNex;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Edit
{
    internal class RotatorDatas : IContainsActor
    {
        private ICircuitDesign _diagram;
        private PointD _rotPoint;
        private int _rotAngle;
        private Vector2D _moveOffset;
        private IDictionary<string, IFigure> _selecteds;
        private Dictionary<string, RotateActor> _rotators;
        /// <summary>
        /// Only the keys matter here; AddCompleteSchm always stores 0 as the value.
        /// </summary>
        private Dictionary<string, int > _compleSchmIds;
        /// <summary>
        /// Outer key is a wire id; the inner map goes from segment id to the changed segment
        /// figure.
        /// </summary>
        private Dictionary<string, Dictionary<string, IFigure>> _textRelayoutWireSchms;
        private BatchActions _bActions;

        /// <summary>
        /// Selecteds and BatchActions stay null until they are assigned, so Selecteds must be set
        /// before Selected is called.
        /// </summary>
        public RotatorDatas()
        {
            Rotators = new Dictionary<string, RotateActor>();
            CompleteSchmIds = new Dictionary<string, int>();
            TextRelayoutWireSchms = new Dictionary<string, Dictionary<string, IFigure>>();
        }

        /// <summary>
        /// References are assigned, not cloned, so the new instance shares the source's selection
        /// map, rotator map and batch actions; a rotator added through either instance is seen by
        /// both.
        /// </summary>
        public RotatorDatas(RotatorDatas rds)
        {
            Diagram = rds.Diagram;
            RotPoint = rds.RotPoint;
            RotAngle = rds.RotAngle;
            Selecteds = rds.Selecteds;
            Rotators = rds.Rotators;
            BatchActions = rds.BatchActions;
            MoveOffset = rds.MoveOffset;
        }

        public ICircuitDesign Diagram { get => _diagram; set => _diagram = value; }
        public PointD RotPoint { get => _rotPoint; set => _rotPoint = value; }
        public int RotAngle { get => _rotAngle; set => _rotAngle = value; }
        public Vector2D MoveOffset { get => _moveOffset; set => _moveOffset = value; }
        public IDictionary<string, IFigure> Selecteds { get => _selecteds; set => _selecteds = value; }
        public Dictionary<string, RotateActor> Rotators { get => _rotators; set => _rotators = value; }
        public Dictionary<string, int> CompleteSchmIds { get => _compleSchmIds; set => _compleSchmIds = value; }
        public Dictionary<string, Dictionary<string, IFigure>> TextRelayoutWireSchms { get => _textRelayoutWireSchms; set => _textRelayoutWireSchms = value; }
        public BatchActions BatchActions { get => _bActions; set => _bActions = value; }

        public bool Selected(string id)
        {
            return Selecteds.ContainsKey(id);
        }

        public bool ContainsActor(string id)
        {
            return Rotators.ContainsKey(id);
        }

        /// <summary>
        /// The first actor registered for an id is kept; a later one for the same id is not stored,
        /// and the call returns false.
        /// </summary>
        public bool AddRotator(string id, RotateActor ra)
        {
            if (ContainsActor(id)) return false;

            Rotators.Add(id, ra);
            return true;
        }

        public bool ContainsCompleteSchm(string id)
        {
            return CompleteSchmIds.ContainsKey(id);
        }

        public bool AddCompleteSchm(string id)
        {
            if (ContainsCompleteSchm(id)) return false;

            CompleteSchmIds.Add(id, 0);
            return true;
        }

        /// <summary>
        /// For example, adding wire "W1" with segment "S1" creates the W1 map and returns true, and
        /// adding "S1" again returns false and keeps the first segment figure.
        /// </summary>
        public bool AddWireSegmentSchmForTextLayout(string schmWireId,
            string schmSegmentId, IFigure changeSegment)
        {
            if (!TextRelayoutWireSchms.ContainsKey(schmWireId))
                TextRelayoutWireSchms.Add(schmWireId, new Dictionary<string, IFigure>());

            Dictionary<string, IFigure> rlms = TextRelayoutWireSchms[schmWireId];
            if (!rlms.ContainsKey(schmSegmentId))
            {
                rlms.Add(schmSegmentId, changeSegment);
                return true;
            }
            else return false;
        }
    }
}
