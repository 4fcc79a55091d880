/*
 * Collects ghost figures for one multicore schematic id, each keyed by the id of the figure it
 * stands in for; the dictionary is created once in the constructor and its setter is private.
 */
using ZenbeNex;
using System.Collections.Generic;

namespace CircuitDesignPackage.Data
{
    public class IndicatorReGenInfo
    {
        string _multicoreSchmId;
        public string MulticoreSchmId
        {
            get { return _multicoreSchmId; }
            set { _multicoreSchmId = value; }
        }

        Dictionary<string, IFigure> _ghostSegments;
        public Dictionary<string, IFigure> GhostSegments
        {
            get { return _ghostSegments; }
            private set { _ghostSegments = value; }
        }

        public IndicatorReGenInfo(string multicoreSchmId)
        {
            MulticoreSchmId = multicoreSchmId;
            GhostSegments = new Dictionary<string, IFigure>();
        }

        /// <summary>
        /// The first ghost added for an original figure id is kept: a repeated id leaves the stored
        /// figure unchanged and returns false.
        /// </summary>
        public bool AddGhostSegment(string originalFigureId, IFigure ghostFigure)
        {
            if (GhostSegments.ContainsKey(originalFigureId)) return false;
            GhostSegments.Add(originalFigureId, ghostFigure);
            return true;
        }
    }
}
