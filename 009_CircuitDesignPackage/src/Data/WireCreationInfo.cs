/*
 * Collects what is needed to create a wire: its entity, connectivity, schematic connection and
 * usage, plus segment schematics keyed by Id and segment figures keyed by UniqueName. The From and
 * To properties return the first and last values the dictionaries enumerate. IsCreation is true
 * once any segment schematic is held, and all four From and To properties return null until then.
 * AddPinOne and AddPinTwo name up to two added pins, and AddPinCount counts them.
 */
using System.Linq;
using System.Collections.Generic;

using ZenbeNex;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Manager;

namespace CircuitDesignPackage.Data
{
    public class WireCreationInfo
    {
        public EntityPack Wire { get; set; }
        public EntityConn WireCvty { get; set; }
        public SchmConn WireSchm { get; set; }
        public Usage WireUsage { get; set; }

        public Dictionary<string, SchmConn> SegmentSchms { get; set; }
        public Dictionary<string, IFigure> Segments { get; set; }

        public string AddPinOne;
        public string AddPinTwo;

        public bool Merge { get; set; }

        /// <summary>
        /// Chaining to the parameterless constructor creates both dictionaries before
        /// SetSegmentSchms and SetSegments add to them.
        /// </summary>
        public WireCreationInfo(EntityPack wireEnt, EntityConn wireCvty, SchmConn wireSchm, IEnumerable<SchmConn> segSchms, List<IFigure> segments, Usage wireUsage = null)
            : this()
        {
            Wire = wireEnt;
            WireCvty = wireCvty;
            WireSchm = wireSchm;
            WireUsage = wireUsage;
            SetSegmentSchms(segSchms);
            SetSegments(segments);
        }

        /// <summary>
        /// Segment figures and usage are left unset, so SegmentFrom and SegmentTo return null even
        /// when IsCreation is true.
        /// </summary>
        public WireCreationInfo(EntityPack wireEnt, EntityConn wireCvty, SchmConn wireSchm, IEnumerable<SchmConn> segSchms)
            : this(wireEnt, wireCvty, wireSchm, segSchms, null, null) { }

        public WireCreationInfo()
        {
            SegmentSchms = new Dictionary<string, SchmConn>();
            Segments = new Dictionary<string, IFigure>();
        }

        public void SetSegmentSchms(IEnumerable<SchmConn> segSchms)
        {
            if (segSchms == null) return;

            foreach (SchmConn sc in segSchms)
            {
                // A duplicate id is skipped, so the first SchmConn with that id is kept. A null
                // element throws when sc.Id is read.
                if (!SegmentSchms.ContainsKey(sc.Id))
                    SegmentSchms.Add(sc.Id, sc);
            }
        }

        public void SetSegments(IEnumerable<IFigure> segments)
        {
            if (segments == null) return;

            foreach (IFigure fig in segments)
            {
                // As with the schematics, the first figure with a given UniqueName wins.
                if (!Segments.ContainsKey(fig.UniqueName))
                    Segments.Add(fig.UniqueName, fig);
            }
        }

        public SchmConn SegmentSchmFrom
        {
            get
            {
                // No empty check is needed after this, because IsCreation already requires at
                // least one entry.
                if (!IsCreation) return null;

                return SegmentSchms.Values.First();
            }
        }

        public SchmConn SegmentSchmTo
        {
            get
            {
                if (!IsCreation) return null;

                return SegmentSchms.Values.Last();
            }
        }

        public IFigure SegmentFrom
        {
            get
            {
                if (!IsCreation) return null;

                // Segments can still be empty while SegmentSchms is not, so this guard is separate
                // from IsCreation.
                if (Segments == null) return null;
                if (Segments.Count == 0) return null;

                return Segments.Values.First();
            }
        }

        public IFigure SegmentTo
        {
            get
            {
                if (!IsCreation) return null;

                if (Segments == null) return null;
                if (Segments.Count == 0) return null;
                return Segments.Values.Last();
            }
        }

        public int AddPinCount
        {
            get 
            {
                // For example, AddPinOne "A" and an empty AddPinTwo give 1.
                int count = 0;
                if (!string.IsNullOrEmpty(AddPinOne)) count++;
                if (!string.IsNullOrEmpty(AddPinTwo)) count++;

                return count;
            }
        }

        public bool IsCreation
        {
            get
            {
                if (SegmentSchms == null) return false;
                if (SegmentSchms.Count == 0) return false;
                return true;
            }
        }
    }
}
