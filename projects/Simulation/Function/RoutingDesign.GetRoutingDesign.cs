// GetRoutingDesign, which the simulation grids call on a double-click and no copy of RoutingDesign
// holds, written from its callers: one read-only drawing per design the picked route runs through,
// with the route drawn over its wire segments. The highlight colours are chosen for this build.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using AccessConfigService;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Network;
using ZenbeNex;

namespace Simulation.Function
{
    public static partial class RoutingDesign
    {
        /// <summary>
        /// Returns one CadControl per design that holds an object of the route, keyed by design id;
        /// each control's Id is the design id and its Tag the design name (the tab caption). The
        /// route is drawn in red; with simulation set, the other routes of the same power pin
        /// (fullrouting) in orange, the picked wire (wireschmid) in blue and the segments glued to
        /// the short-point pins (usewirepins) in magenta. Designs whose drawing cannot be read are
        /// left out.
        /// </summary>
        public static Dictionary<string, CadControl> GetRoutingDesign(IApp app
            , Dictionary<string, Dictionary<string, string>> fullrouting
            , Dictionary<string, string> routing
            , Dictionary<string, string> pindesignmap
            , Dictionary<string, string> conductordesignmap
            , Dictionary<string, EntityManager> ems
            , Dictionary<string, CircuitSheet> sheets
            , Dictionary<string, DesignDB> designs
            , bool simulation
            , List<string> usewirepins
            , string wireschmid)
        {
            Dictionary<string, CadControl> result = new Dictionary<string, CadControl>();
            List<string> routeids = GetArragneAllSchm(routing.Keys.ToList(), pindesignmap, ems, designs);
            List<string> otherids = (simulation && fullrouting != null)
                ? GetArragneAllSchm(fullrouting, pindesignmap, ems, designs) : new List<string>();

            foreach (DesignDB design in designs.Values)
            {
                if (!ems.ContainsKey(design.SchematicConnMgrId)) continue;
                EntityManager schms = ems[design.SchematicConnMgrId];
                if (!routeids.Any(id => schms.Entities.ContainsKey(id))) continue;

                BasicFigureContainer bfc = NetObjGetter.FindFigureContainer(app, design.Id, AccessConfiguration.ActiveModule);
                if (bfc == null) continue;

                CadControl cc = new CadControl();
                cc.FigureContainer = new BasicFigureContainer(cc)
                {
                    SaveFigures = new List<IFigure>(bfc.DefaultFigures),
                    Layers = bfc.Layers,
                    UnvisibleFigureIds = bfc.UnvisibleFigureIds,
                    DashPatterns = bfc.DashPatterns
                };
                cc.Id = design.Id;
                cc.Tag = design.Name;

                foreach (string id in otherids) DrawRouteFigure(cc, id, Color.Orange);
                foreach (string id in routeids) DrawRouteFigure(cc, id, Color.Red);

                if (simulation && !string.IsNullOrEmpty(wireschmid) && schms.Entities.ContainsKey(wireschmid))
                {
                    SchmConn wire = schms.Entities[wireschmid] as SchmConn;
                    foreach (string segid in wire.ChildIds.Keys) DrawRouteFigure(cc, segid, Color.Blue);
                }

                if (simulation && usewirepins != null)
                {
                    foreach (string pinid in usewirepins)
                    {
                        if (!schms.Entities.ContainsKey(pinid)) continue;
                        SchmConn pin = schms.Entities[pinid] as SchmConn;
                        foreach (GluePoint gp in pin.GluePoints)
                            foreach (GlueElement ge in gp.Glueiers)
                                DrawRouteFigure(cc, ge.SchemSegmentId, Color.Magenta);
                    }
                }

                result.Add(design.Id, cc);
            }
            return result;
        }

        private static void DrawRouteFigure(CadControl cc, string id, Color color)
        {
            IFigure fig = cc.FigureContainer.FindFigure(id);
            if (fig != null) DrawingCircuitLine(cc, fig, color);
        }
    }
}
