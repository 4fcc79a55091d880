using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using ZenbeNex;
using Lemonade.Mathmatics;
using System.Drawing;

using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
// using NetDataPkg.Macro; (no file declares this namespace)
// using NetDataPkg.Net; (no file declares this namespace)

namespace Simulation.Function
{
    /// <summary>
    /// Static helpers for routing: two overloads collect the ids of schematic connections that
    /// belong to a set of routing ids, and one adds a highlighted copy of a segment figure to a CAD
    /// control.
    /// </summary>
    public static class RoutingDesign
    {
        /// <summary>
        /// 获取所有走线上的连线关系
        /// </summary>
        public static List<string> GetArragneAllSchm(List<string> routingids, Dictionary<string, string> pindesignmap, Dictionary<string, EntityManager> ems, Dictionary<string, DesignDB> designs)
        {
            List<string> allrouting = new List<string>();
            // This lookup maps a parent or segment id to the connection ids attached to it. It is
            // built from every entity manager before any routing id is resolved.
            Dictionary<string, List<string>> schmConn = new Dictionary<string, List<string>>();
            foreach (var em in ems)
            {
                if (em.Value.Entities.Count() == 0)
                {
                    continue;
                }
                // A manager is scanned only when its first entity is a SchmConn, so empty managers
                // and managers of other entity kinds are skipped.
                SchmConn cons = em.Value.Entities.First().Value as SchmConn;
                if (cons == null)
                {
                    continue;
                }

                foreach (var conn in em.Value.Entities.Values)
                {
                    SchmConn con = conn as SchmConn;
                    // VCC and GND connections are left out of the lookup, so power and ground nets
                    // do not pull their members into a route.
                    if (con.Type == SymbolInstPinTypes.VCC)
                    {
                        continue;
                    }
                    if (con.Type == SymbolInstPinTypes.GND)
                    {
                        continue;
                    }

                    // A connection with a parent id is listed under that parent, so a routing id
                    // that names the parent brings in all of its children.
                    if (con.ParentId != "")
                    {
                        if (!schmConn.ContainsKey(con.ParentId))
                        {
                            schmConn.Add(con.ParentId, new List<string>() { con.Id });
                        }
                        else
                        {
                            schmConn[con.ParentId].Add(con.Id);
                        }
                    }

                    // For a pin, each glue element's segment id maps to the pin id. For example,
                    // segment S glued to pins P1 and P2 gives S -> [P1, P2].
                    if (con.Type == SymbolInstPinTypes.PIN)//计算引脚上的连线段
                    {
                        foreach (GluePoint glue in con.GluePoints)
                        {
                            foreach (GlueElement glueelement in glue.Glueiers)
                            {
                                if (!schmConn.ContainsKey(glueelement.SchemSegmentId))
                                {
                                    schmConn.Add(glueelement.SchemSegmentId, new List<string>() { con.Id });
                                }
                                else
                                    schmConn[glueelement.SchemSegmentId].Add(con.Id);
                            }
                        }
                    }
                }
            }

            foreach (string id in routingids)
            {
                // An id found in pindesignmap is resolved in the design named for it, together
                // with its parent entity. The id and the parent's id are each added only if they
                // are not already present.
                if (pindesignmap.ContainsKey(id))
                {
                    SchmConn entity = EntityGetFunction.GetSchmConn(id, "", designs[pindesignmap[id]], ems);

                    SchmConn pin = EntityGetFunction.GetSchmConn(entity.ParentId, "", designs[pindesignmap[id]], ems);
                    if (!allrouting.Contains(id))
                        allrouting.Add(id);
                    if (!allrouting.Contains(pin.Id))
                        allrouting.Add(pin.Id);
                }
                else
                {
                    // Any other id is added together with every id mapped to it, so segment S from
                    // the example above yields S, P1 and P2.
                    allrouting.Add(id);
                    if (schmConn.ContainsKey(id))
                        allrouting.AddRange(schmConn[id]);
                }
            }


            return allrouting;
        }
        /// <summary>
        /// 获取所有走线上的连线关系
        /// </summary>
        public static List<string> GetArragneAllSchm(Dictionary<string, Dictionary<string, string>> fullroutingids, Dictionary<string, string> pindesignmap, Dictionary<string, EntityManager> ems, Dictionary<string, DesignDB> designs)
        {
            // This overload gives the same kind of result as the first one, but its routing ids
            // are the keys of the inner dictionaries. Outer keys and inner values are not read,
            // and parent-child links are not added to the lookup.
            List<string> allrouting = new List<string>();
            Dictionary<string, List<string>> schmConn = new Dictionary<string, List<string>>();
            foreach (var em in ems)
            {
                if (em.Value.Entities.Count() == 0)
                {
                    continue;
                }
                SchmConn cons = em.Value.Entities.First().Value as SchmConn;
                if (cons == null)
                {
                    continue;
                }

                foreach (var conn in em.Value.Entities.Values)
                {
                    SchmConn con = conn as SchmConn;
                    if (con.Type == SymbolInstPinTypes.VCC)
                    {
                        continue;
                    }
                    if (con.Type == SymbolInstPinTypes.GND)
                    {
                        continue;
                    }

                    if (con.Type == SymbolInstPinTypes.PIN)//计算引脚上的连线段
                    {
                        foreach (GluePoint glue in con.GluePoints)
                        {
                            foreach (GlueElement glueelement in glue.Glueiers)
                            {
                                if (!schmConn.ContainsKey(glueelement.SchemSegmentId))
                                {
                                    schmConn.Add(glueelement.SchemSegmentId, new List<string>() { con.Id });
                                }
                                else
                                    schmConn[glueelement.SchemSegmentId].Add(con.Id);
                            }
                        }
                    }
                }
            }

            // Each inner key is handled the same way as one routing id in the first overload.
            foreach (var keyvalue in fullroutingids)
            {
                foreach (var kv in keyvalue.Value)
                {
                    if (pindesignmap.ContainsKey(kv.Key))
                    {
                        SchmConn entity = EntityGetFunction.GetSchmConn(kv.Key, "", designs[pindesignmap[kv.Key]], ems);

                        SchmConn pin = EntityGetFunction.GetSchmConn(entity.ParentId, "", designs[pindesignmap[kv.Key]], ems);

                        if (!allrouting.Contains(kv.Key))
                            allrouting.Add(kv.Key);
                        if (!allrouting.Contains(pin.Id))
                            allrouting.Add(pin.Id);
                    }
                    else
                    {
                        allrouting.Add(kv.Key);
                        if (schmConn.ContainsKey(kv.Key))
                            allrouting.AddRange(schmConn[kv.Key]);
                    }
                }
            }

            // Distinct removes repeats, such as a pin glued to two routed segments, which the else
            // branch can append more than once.
            return allrouting.Distinct().ToList();
        }

        /// <summary>
        /// 高亮路径信息
        /// </summary>
        public static void DrawingCircuitLine(CadControl control,IFigure fig,Color color)
        {
            // Only segment figures can be highlighted, and any other figure is ignored.
            SegmentFigure seg = fig as SegmentFigure;
            if (seg == null)
                return;
            PointD start = new PointD();
            start.X = seg.X1;
            start.Y = seg.Y1;
            // The highlight is a new segment with the same end points, name and category, so the
            // original figure is left unchanged.
            SegmentFigure selectedSegment = new SegmentFigure(start, new PointD() { X = seg.X2, Y = seg.Y2 });
            selectedSegment.UniqueName = fig.UniqueName;
            selectedSegment.Category = seg.Category;
            selectedSegment.StrokeColor = color;
            // The thickness is the original plus 5, so a segment of thickness 1 is highlighted at
            // 6.
            selectedSegment.StrokeThickness = seg.StrokeThickness + 5;
            control.FigureContainer.AddFigure(selectedSegment);
            // Bounding boxes are set on the new figure after it has been added to the control's
            // container.
            selectedSegment.SetBoundBoxes();
        }
    }
}
