// Written from its callers (CHS_ConductorConvertor, CHS_SpliceConvertor, CHS_Importer, SchemConvertor.cs,
// CHS_SchemPin.cs and CHS_SchemPinContainer.cs of 019_MigrationLogicIO): no file of the tree held these classes.
using System.Collections.Generic;
using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Kernel;

namespace Migration.Logic.IO
{
    /// <summary>
    /// A schematic element of a CHS diagram: its id, the id of the connectivity element it shows
    /// (the "connref" attribute) and the figures made for it.
    /// </summary>
    public class CHS_Schem
    {
        public CHS_Schem()
        {
            Id = "";
            ConnectionReferenceId = "";
            Figures = new List<IFigure>();
        }

        public string Id { get; set; }

        public string ConnectionReferenceId { get; set; }

        public List<IFigure> Figures { get; set; }

        /// <summary>Takes Id and ConnectionReferenceId from the attributes of the element, where present.</summary>
        public virtual void Set(Dictionary<string, string> attrs)
        {
            if (attrs == null) return;
            string value;
            if (attrs.TryGetValue(CHS_ConnectivityAttrs.Id, out value)) Id = value;
            if (attrs.TryGetValue(CHS_ConnectivityAttrs.ConnectionReference, out value)) ConnectionReferenceId = value;
        }

        /// <summary>The ids of the elements, in list order.</summary>
        public static List<string> ToList<T>(IEnumerable<T> schems) where T : CHS_Schem
        {
            var ids = new List<string>();
            if (schems == null) return ids;
            foreach (var s in schems) ids.Add(s.Id);
            return ids;
        }

        /// <summary>Id to connection reference id of the elements; a repeated id keeps its first entry.</summary>
        public static Dictionary<string, string> ToDictionary<T>(IEnumerable<T> schems) where T : CHS_Schem
        {
            var map = new Dictionary<string, string>();
            if (schems == null) return map;
            foreach (var s in schems)
            {
                if (!map.ContainsKey(s.Id)) map.Add(s.Id, s.ConnectionReferenceId);
            }
            return map;
        }
    }

    /// <summary>A straight piece of a schematic conductor.</summary>
    public class CHS_SchemSegment : CHS_Schem
    {
        public LineSegment Line { get; set; }
    }

    /// <summary>An end of a schematic conductor that is not joined to a pin (drawn as a port symbol).</summary>
    public class CHS_SchemPort : CHS_Schem
    {
        public CHS_SchemPort()
        {
            Location = new Vector2D(0, 0);
        }

        public Vector2D Location { get; set; }
    }

    /// <summary>A schematic wire, net or shield: its segments and its loose ends.</summary>
    public class CHS_SchemConductor : CHS_Schem
    {
        public CHS_SchemConductor()
        {
            SchemSegments = new List<CHS_SchemSegment>();
            SchemPorts = new List<CHS_SchemPort>();
        }

        public List<CHS_SchemSegment> SchemSegments { get; set; }

        public List<CHS_SchemPort> SchemPorts { get; set; }

        public List<string> SchemSegmentIds
        {
            get { return ToList<CHS_SchemSegment>(SchemSegments); }
        }
    }

    /// <summary>A schematic splice with its pin.</summary>
    public class CHS_SchemSplice : CHS_Schem
    {
        public CHS_SchemPin SchemPin { get; set; }
    }
}
