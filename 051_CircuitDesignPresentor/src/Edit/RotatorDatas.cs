/*
 * Holds the state of one rotation, shared by Rotator and every actor: the pivot, angle, move
 * offset, current selection and the actors registered so far, keyed by unique name. The Add
 * methods ignore duplicates and report whether the entry was new, so the first registration for an
 * id wins. Wire segments whose text needs arranging are grouped by wire id, for Rotator to process
 * once all actors have run.
 */
using CircuitDesignPackage.Document;
using ZenbeNex;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Edit
{
    class RotatorDatas : IContainsActor
    {
        public RotatorDatas()
        {
            Rotators = new Dictionary<string, RotateActor>();
            CompleteSchmIds = new Dictionary<string, int>();
            TextRelayoutWireSchms = new Dictionary<string, Dictionary<string, IFigure>>();
        }
        /// <summary>
        /// The copy shares the Selecteds, Rotators and BatchActions references with its source, so
        /// an actor registered through either one appears in both.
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

        public ICircuitDesign Diagram { get; set; }
        public PointD RotPoint { get; set; }
        public int RotAngle { get; set; }
        public Vector2D MoveOffset { get; set; }
        public IDictionary<string, IFigure> Selecteds { get; set; }
        public Dictionary<string, RotateActor> Rotators { get; set; }
        /// <summary>
        /// Used as a set of ids; only the keys matter, and each value is 0.
        /// </summary>
        public Dictionary<string, int> CompleteSchmIds { get; set; }
        public Dictionary<string, Dictionary<string, IFigure>> TextRelayoutWireSchms { get; set; }
        public BatchActions BatchActions { get; set; }

        public bool Selected(string id)
        {
            return Selecteds.ContainsKey(id);
        }
        public bool ContainsActor(string id)
        {
            return Rotators.ContainsKey(id);
        }
        /// <summary>
        /// Returns false and keeps the existing actor when the id is already registered.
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

            CompleteSchmIds.Add(id, default(int));
            return true;
        }
        /// <summary>
        /// Creates a wire's group on first use. If the segment id is already in the group, the
        /// first figure is kept and the method returns false.
        /// </summary>
        public bool AddWireSegmentSchmForTextLayout(string schmWireId, string schmSegmentId, IFigure changeSegment)
        {
            if (!TextRelayoutWireSchms.ContainsKey(schmWireId)) TextRelayoutWireSchms.Add(schmWireId, new Dictionary<string, IFigure>());
            Dictionary<string, IFigure> sgs = TextRelayoutWireSchms[schmWireId];
            if (!sgs.ContainsKey(schmSegmentId))
            {
                sgs.Add(schmSegmentId, changeSegment);
                return true;
            }
            else return false;
        }
    }
}
