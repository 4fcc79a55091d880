/*
 * Expands routing ids into the schematic entity ids that belong with them, and draws a highlighted
 * copy of a circuit segment. Both expansion overloads first scan every entity manager whose first
 * entity is a SchmConn and build a lookup from an id to related connector ids. They then walk the
 * requested ids. Ids found in the pin-to-design map are resolved through EntityGetFunction, and
 * the entity and its parent are added. Any other id is added together with its lookup entries.
 * DrawingCircuitLine is independent of the other two methods and only adds a figure to a CAD
 * control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Schematic;
using Lemonade.Mathmatics;
using ZenbeNex;
using System.Drawing;

namespace Simulation.Function
{
    public static partial class RoutingDesign
    {
        /// <summary>
        /// Results follow the order of routingids and are not passed through Distinct, so only the
        /// pin branch guards against repeats.
        /// </summary>
        public static List<string> GetArragneAllSchm(List<string> routingids,Dictionary<string,string> pindesignmap, Dictionary<string, EntityManager> ems, Dictionary<string, DesignDB> designs)
        {
            List<string> schemids = new List<string>();
            // Maps a parent id to its child connector ids, and a glued segment id to the ids of
            // Type -3000 connectors holding it.
            Dictionary<string, List<string>> dic = new Dictionary<string, List<string>>();
            foreach (var design in ems)
            {
                if (design.Value.Entities.Count==0)continue;
                // A manager is scanned only when its first entity is a SchmConn; every entity in
                // it is then cast to SchmConn.
                SchmConn sc = design.Value.Entities.First().Value as SchmConn;
                if (sc == null) continue;
                foreach (var ent in design.Value.Entities.Values)
                {
                    SchmConn conn = (SchmConn)ent;
                    // Types 1000 and -5000 are left out of both kinds of lookup entry.
                    if (conn.Type == 1000) continue;
                    if (conn.Type == -5000) continue;
                    // Example: connector A with ParentId P gives dic[P] = [A], so a routing id P
                    // that is not in the pin map yields P, then A.
                    if (conn.ParentId != "")
                    {
                        if (!dic.ContainsKey(conn.ParentId))
                        {
                            dic.Add(conn.ParentId,new List<string>(){conn.Id});                           
                        }
                        else
                        {
                            dic[conn.ParentId].Add(conn.Id);                           
                        }
                    }
                    if (conn.Type == -3000)
                    {
                        foreach (GluePoint gp in conn.GluePoints)
                        {
                            foreach (GlueElement ge in gp.Glueiers)
                            {
                                if (!dic.ContainsKey(ge.SchemSegmentId))
                                    dic.Add(ge.SchemSegmentId, new List<string>() { conn.Id });
                                else dic[ge.SchemSegmentId].Add(conn.Id);
                            }
                        }
                    }
                }
            }
            foreach(string s in routingids)
            {
                // A pin id is resolved in the design named by pindesignmap; the pin and its parent
                // connector are each added at most once.
                if (pindesignmap.ContainsKey(s))
                {
                    SchmConn sc1 = EntityGetFunction.GetSchmConn(s, "", designs[pindesignmap[s]], ems);
                    SchmConn parent = EntityGetFunction.GetSchmConn(sc1.ParentId, "", designs[pindesignmap[s]], ems);
                    if (!schemids.Contains(s)) schemids.Add(s);
                    if (!schemids.Contains(parent.Id)) schemids.Add(parent.Id);
                }
                else
                {
                    schemids.Add(s);
                    if (dic.ContainsKey(s))
                        schemids.AddRange(dic[s]);
                }
            }
            return schemids;
        }
        /// <summary>
        /// Same expansion, but it runs over the keys of every inner dictionary. Its lookup holds
        /// only glue-point entries, with no parent-child ones. The result goes through Distinct,
        /// which keeps first occurrences in order.
        /// </summary>
        public static List<string> GetArragneAllSchm(Dictionary<string,Dictionary<string,string>> fullroutingids, Dictionary<string, string> pindesignmap, Dictionary<string, EntityManager> ems, Dictionary<string, DesignDB> designs)
        {
            List<string> schemids = new List<string>();
            Dictionary<string, List<string>> dic = new Dictionary<string, List<string>>();
            foreach (var design in ems)
            {
                if (design.Value.Entities.Count == 0) continue;
                SchmConn sc = design.Value.Entities.First().Value as SchmConn;
                if (sc == null) continue;
                foreach (var ent in design.Value.Entities.Values)
                {
                    SchmConn conn = (SchmConn)ent;
                    if (conn.Type == 1000) continue;
                    if (conn.Type == -5000) continue;
                    if (conn.Type == -3000)
                    {
                        foreach (GluePoint gp in conn.GluePoints)
                        {
                            foreach (GlueElement ge in gp.Glueiers)
                            {
                                if (!dic.ContainsKey(ge.SchemSegmentId))
                                    dic.Add(ge.SchemSegmentId, new List<string>() { conn.Id });
                                else dic[ge.SchemSegmentId].Add(conn.Id);
                            }
                        }
                    }
                }
            }
            foreach(var v in fullroutingids)
            {
                foreach(var id in v.Value)
                {
                    if (pindesignmap.ContainsKey(id.Key))
                    {
                        SchmConn sc1 = EntityGetFunction.GetSchmConn(id.Key, "", designs[pindesignmap[id.Key]], ems);
                        SchmConn parent = EntityGetFunction.GetSchmConn(sc1.ParentId, "", designs[pindesignmap[id.Key]], ems);
                        if (!schemids.Contains(id.Key)) schemids.Add(id.Key);
                        if (!schemids.Contains(parent.Id)) schemids.Add(parent.Id);
                    }
                    else
                    {
                        schemids.Add(id.Key);
                        if (dic.ContainsKey(id.Key))
                            schemids.AddRange(dic[id.Key]);
                    }
                }
            }
            return schemids.Distinct().ToList();
        }
        /// <summary>
        /// Adds a copy of a segment figure in the given color, 5 units thicker than the source,
        /// keeping its UniqueName and Category; any other figure type is ignored.
        /// </summary>
        public static void DrawingCircuitLine(CadControl control, IFigure fig,Color color)
        {
            SegmentFigure seg = fig as SegmentFigure;
            if (seg == null) return;
            SegmentFigure fig11 = new SegmentFigure(new PointD() {X=seg.X1,Y=seg.Y1 },new PointD() { X = seg.X2, Y = seg.Y2 });
            fig11.UniqueName = fig.UniqueName;
            fig11.Category = seg.Category;
            fig11.StrokeColor = color;
            fig11.StrokeThickness = seg.StrokeThickness + 5;
            control.FigureContainer.AddFigure(fig11);
            // Bound boxes for the copy are set after it has been added to the container.
            fig11.SetBoundBoxes();
        }
    }
}
