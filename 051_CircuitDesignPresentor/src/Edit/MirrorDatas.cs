/*
 * Holds the state that one mirror operation shares between Mirrorer and its actors: the diagram,
 * the axis and its position, the current selection, the actors keyed by figure unique name, and
 * the wire-text relayout data.
 */
using System.Collections.Generic;
using ZenbeNex;

using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.Edit
{
    internal class MirrorDatas : IContainsActor
    {
        public MirrorDatas()
        {
            Mirrors = new Dictionary<string, MirrorActor>();
            CompleteSchmIds = new Dictionary<string, int>();
            TextRelayoutWireSchms = new Dictionary<string, Dictionary<string,IFigure>>();
        }

        /// <summary>
        /// Diagram, Selecteds and BatchActions are shared by reference and the axis values are
        /// copied. The actor, complete-schematic and relayout dictionaries are not copied.
        /// </summary>
        public MirrorDatas(MirrorDatas mds)
        {
            Diagram = mds.Diagram;
            AxisPosition = mds.AxisPosition;
            Axis = mds.Axis;
            Selecteds = mds.Selecteds;
            BatchActions = mds.BatchActions;
        }
        
        public CircuitDesignPackage.Document.ICircuitDesign Diagram { get; set; }
        public double AxisPosition { get; set; }
        public Axis Axis { get; set; }
        public IDictionary<string, IFigure> Selecteds { get; set; }
        public Dictionary<string, MirrorActor> Mirrors { get; set; }
        /// <summary>
        /// Used as a set; the stored value is always 0.
        /// </summary>
        public Dictionary<string, int> CompleteSchmIds { get; set; }
        /// <summary>
        /// Maps a wire schematic id to its segment ids, each with its changed segment figure.
        /// </summary>
        public Dictionary<string, Dictionary<string,IFigure>> TextRelayoutWireSchms { get; set; }
        public BatchActions BatchActions { get; set; }

        public bool Selected(string id)
        {
            return Selecteds.ContainsKey(id);
        }
        public bool ContainsActor(string id)
        {
            return Mirrors.ContainsKey(id);
        }
        /// <summary>
        /// A duplicate id is ignored and returns false, so the first actor recorded for a figure is
        /// the one whose Do runs.
        /// </summary>
        public bool AddMirrorer(string id, MirrorActor ma)
        {
            if (ContainsActor(id)) return false;
            Mirrors.Add(id, ma);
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
        /// Creates the inner map on the first use of a wire id. For a segment already present, the
        /// first figure is kept and false is returned.
        /// </summary>
        public bool AddWireSegmentSchmForTextLayout(string schmWireId, string schmSegmentId, IFigure changeSegment)
        {
            if (!TextRelayoutWireSchms.ContainsKey(schmWireId)) TextRelayoutWireSchms.Add(schmWireId,new Dictionary<string,IFigure>());
            Dictionary<string,IFigure> m = TextRelayoutWireSchms[schmWireId];
            if (!m.ContainsKey(schmSegmentId))
            {
                m.Add(schmSegmentId,changeSegment);
                return true;
            }
            return false;
        }
    }
}
