/*
 * Mirror support. MirrorDefaultGeom mirrors one figure about an axis and turns the result into a
 * geometry-change action for the figure's layer. MirrorDatas is the state shared by all mirror
 * actors of one operation: the diagram, axis and position, the current selection, and batch
 * actions. It also keeps a registry of actors keyed by figure unique name, a set of completed ids,
 * and changed wire segments grouped by wire for later text relayout. Each actor registers itself
 * in its constructor, so the registry lets only the first actor for a given figure name be
 * recorded.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Etc;
using ZenbeNex;
using GuiLabs.Undo;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Windows.Forms;
using WW.Cad.Drawing;
namespace CircuitDesignPresentor.Edit
{
    internal class MirrorDefaultGeom : MirrorActor
    {
        public MirrorDefaultGeom(MirrorDatas mds, IFigure f)
            : base(mds, f)
        {
            // Creating the actor is enough to enlist it. If an actor for the same UniqueName is
            // already registered, AddMirrorer returns false and this one is not recorded.
            Register();
        }
        public override List<IAction> Do()
        {
            List<IAction> actions = new List<IAction>();
            BackOrgLinePattern(_f);
            // Mirror returns a new figure. When it returns null, an empty action list is returned
            // and no layer change is queued.
            _chf = _f.Mirror(_mds.Axis, _mds.AxisPosition);

            if (_chf == null)
                return actions;

            // The Tag is carried over so the mirrored figure keeps the same tag data, such as the
            // link tokens read when deleting cell texts.
            _chf.Tag = _f.Tag;

            // The layer is looked up from the original figure's category, and the action swaps _f
            // for _chf in it.
            ILayer layer = AppHelper.GetLayer(_mds.Diagram, _f.Category);
            IAction action = GetChangeGeomAction(layer, _f, _chf);
            actions.Add(action);

            return actions;
        }
        protected override void Register()
        {
            _mds.AddMirrorer(_f.UniqueName, this);
        }
    }
    internal class MirrorDatas : IContainsActor
    {
        private ICircuitDesign _diagram;
        private double _axisPosition;
        private Axis _axis;
        private IDictionary<string, IFigure> _selecteds;
        private Dictionary<string, MirrorActor> _mirrors;
        private Dictionary<string, int> _completeSchmIds;
        private Dictionary<string, Dictionary<string, IFigure>> _textRelayoutWireSchms;
        private BatchActions _batchActions;
        public MirrorDatas()
        {
            Mirrors = new Dictionary<string, MirrorActor>();
            CompleteSchmIds = new Dictionary<string, int>();
            TextRelayoutWireSchms = new Dictionary<string, Dictionary<string, IFigure>>();
        }
        /// <summary>
        /// Only the diagram, axis, position, selection and batch actions are copied. Mirrors,
        /// CompleteSchmIds and TextRelayoutWireSchms are left unset here, so they must be assigned
        /// before the registry or relayout methods are called on the copy.
        /// </summary>
        public MirrorDatas(MirrorDatas mds)
        {
            Diagram = mds.Diagram;

            AxisPosition = mds.AxisPosition;
            Axis = mds.Axis;
            Selecteds = mds.Selecteds;
            BatchActions = mds.BatchActions;
        }
        public ICircuitDesign Diagram { get => _diagram; set => _diagram = value; }

        public double AxisPosition { get => _axisPosition; set => _axisPosition = value; }
        public Axis Axis { get => _axis; set => _axis = value; }
        public IDictionary<string, IFigure> Selecteds { get => _selecteds; set => _selecteds = value; }
        public Dictionary<string, MirrorActor> Mirrors { get => _mirrors; set => _mirrors = value; }
        /// <summary>
        /// Used as a set: AddCompleteSchm always stores 0 as the value.
        /// </summary>
        public Dictionary<string, int> CompleteSchmIds { get => _completeSchmIds; set => _completeSchmIds = value; }
        public Dictionary<string, Dictionary<string, IFigure>> TextRelayoutWireSchms { get => _textRelayoutWireSchms; set => _textRelayoutWireSchms = value; }

        public BatchActions BatchActions { get => _batchActions; set => _batchActions = value; }

        public bool Selected(string id)
        {
            return Selecteds.ContainsKey(id);
        }
        public bool ContainsActor(string id)
        {
            return Mirrors.ContainsKey(id);
        }
        /// <summary>
        /// The first registration for an id wins. A later call returns false and leaves the
        /// existing actor in place.
        /// </summary>
        public bool AddMirrorer(string id, MirrorActor ma)
        {
            if (ContainsActor(id))
                return false;
            Mirrors.Add(id, ma);
            return true;
        }
        public bool ContainsCompleteSchm(string id)
        {
            return CompleteSchmIds.ContainsKey(id);
        }
        public bool AddCompleteSchm(string id)
        {
            if (ContainsCompleteSchm(id))
                return false;
            CompleteSchmIds.Add(id, 0);
            return true;
        }

        /// <summary>
        /// Segments are grouped by wire id, and the inner dictionary is created on first use. A
        /// repeated segment id returns false and keeps the first figure, so adding (W1, S1, a) and
        /// then (W1, S1, b) leaves a stored.
        /// </summary>
        public bool AddWireSegmentSchmForTextLayout(string schmWireId, string schmSegmentId, IFigure changeSegment)
        {
            if (!TextRelayoutWireSchms.ContainsKey(schmWireId))
                TextRelayoutWireSchms.Add(schmWireId, new Dictionary<string, IFigure>());

            var segments = TextRelayoutWireSchms[schmWireId];
            if (!segments.ContainsKey(schmSegmentId))
            {
                segments.Add(schmSegmentId, changeSegment);
                return true;
            }

            return false;
        }
    }
}
