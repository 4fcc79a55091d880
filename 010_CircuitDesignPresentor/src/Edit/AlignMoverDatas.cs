/*
 * Holds the shared state for moving figures in Align mode. It keeps the design, the move offset,
 * the selected figures, the current figure, an AlignMover per figure and id maps for the move. The
 * copy constructor copies references, so both instances share the same dictionaries and movers.
 */
using System;
using System.Collections.Generic;

using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using ZenbeNex;

namespace CircuitDesignPresentor.Edit
{
    public class AlignMoverDatas
    {
        // Align모드에서 마우스 이동을 저장
        private ICircuitDesign _design;
        private Vector2D _offset;
        private IDictionary<String, IFigure> _selections;
        private IFigure _geom;
        private Dictionary<String, AlignMover> _ams;
        private Dictionary<String, int> _moveCompleteSchmIds;
        private Dictionary<String, int> _indicatorMovableMulticoreSchmIds;
        private BatchActions _ba;
        public AlignMoverDatas(AlignMoverDatas amds)
        {
            Diagram = amds.Diagram;
            Offset = amds.Offset;
            SelectedFigures = amds.SelectedFigures;
            MoveCompleteSchmIds = amds.MoveCompleteSchmIds;
            IndicatorMovableMulticoreSchmIds = amds.IndicatorMovableMulticoreSchmIds;
            Geom = amds.Geom;
            AlignMovers = amds.AlignMovers;
            BatchActions = amds.BatchActions;
        }
        /// <summary>
        /// Creates the three dictionaries empty. Diagram, SelectedFigures, Geom and BatchActions
        /// stay null until set, so they must be assigned before Selected or AddAlignMover is
        /// called.
        /// </summary>
        public AlignMoverDatas()
        {
            AlignMovers = new Dictionary<String, AlignMover>();
            MoveCompleteSchmIds = new Dictionary<String, int>();
            IndicatorMovableMulticoreSchmIds = new Dictionary<String, int>();
        }
        public ICircuitDesign Diagram { get => _design; set => _design = value; }
        public Vector2D Offset { get => _offset; set => _offset = value; }
        public IDictionary<string, IFigure> SelectedFigures { get => _selections; set => _selections = value; }
        public IFigure Geom { get => _geom; set => _geom = value; }
        public Dictionary<String, AlignMover> AlignMovers { get => _ams; set => _ams = value; }
        public Dictionary<string, int> MoveCompleteSchmIds { get => _moveCompleteSchmIds; set => _moveCompleteSchmIds = value; }
        public Dictionary<string, int> IndicatorMovableMulticoreSchmIds { get => _indicatorMovableMulticoreSchmIds; set => _indicatorMovableMulticoreSchmIds = value; }
        public BatchActions BatchActions { get => _ba; set => _ba = value; }

        public bool Selected(String id) =>
            SelectedFigures.ContainsKey(id);
        /// <summary>
        /// Keys the mover by Geom.UniqueName, not by anything on am. If that name already has a
        /// mover, the existing one is kept and false is returned, so a second call with the same
        /// Geom adds nothing.
        /// </summary>
        public bool AddAlignMover(AlignMover am)
        {
            if (AlignMovers.ContainsKey(Geom.UniqueName))
                return false;
            AlignMovers.Add(Geom.UniqueName, am);
            return true;
        }
        public bool ContainsAlignMover(String id) =>
            AlignMovers.ContainsKey(id);

    }
}
