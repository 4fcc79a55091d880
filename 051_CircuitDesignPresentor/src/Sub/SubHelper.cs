/*
 * Holds the process-wide caches shared by both parts of SubHelper, and works out which figures of
 * a design stay hidden for a given part number. GetPartDrawingUnvisibleFs checks wire, segment
 * bundle and connector option expressions through Pass, and uses GetSegmentWireMap_Sub to learn
 * which wires run through each segment. The resulting id set is cached per design and part number,
 * and Pass caches each option result per design, part number and expression. Cache keys begin
 * with, or equal, the design id, which lets RemoveSubCacheMemoryMap drop one design's entries.
 * Small helpers build the terminal-direction marker and clamp colour channels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Helper.MFG;
using ZenbeNex;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Sub
{
    public static partial class SubHelper
    {
        public static void Test(IApp app)
        {
            if (app.ActiveDesign == null)
                return;

            var design = app.ActiveDesign;
            var PDB_Name = design.Project.PDB.Name;
            var Design_Name = design.Name;
            var Revision = design.Project.PDB.Revision;

            var Domain = AccessConfigService.AccessConfiguration.Domain;
            var User = AccessConfigService.AccessConfiguration.User;

            var f = design.Presentor.SelectionService.GetSingleSelectedFigure();
        }

        public static void Test2(IApp app)
        {

        }

        /// <summary>
        /// The part number whose options decide visibility and colouring in the Sub helpers. When
        /// it is null, GetPartDrawingUnvisibleFs hides nothing.
        /// </summary>
        public static MFGPartNumberData CurrentPartnumber { get; set; }

        #region Cache
        /// part unvivsible
        static Dictionary<string, Dictionary<string, string>> PartUnvisibleMap = new Dictionary<string, Dictionary<string, string>>();
        /// wire segment
        static Dictionary<string, List<IFigure>> WireSegMap = new Dictionary<string, List<IFigure>>();
        /// option passt
        static Dictionary<string, bool> OptionMap = new Dictionary<string, bool>();
        // wire
        public static Dictionary<string, Whpa> WhpaByNameMap = new Dictionary<string, Whpa>();
        /// <summary>
        /// Keyed by the design id alone, so removal is an exact key match, unlike the joined keys
        /// above.
        /// </summary>
        public static Dictionary<string, Dictionary<string, MFGWireData>> WireMap = new Dictionary<string, Dictionary<string, MFGWireData>>();
        public static Dictionary<string, Dictionary<string, MFGConnectorData>> ConnectorMap = new Dictionary<string, Dictionary<string, MFGConnectorData>>();

        /// <summary>
        /// Drops every cached entry for one design. In the first four maps the design id is joined
        /// with other text, so keys are matched with Contains. Keys are copied to an array before
        /// removal, because a dictionary cannot change while being enumerated. An empty id removes
        /// nothing.
        /// </summary>
        public static void RemoveSubCacheMemoryMap(string designId)
        {
            if (string.IsNullOrEmpty(designId)) return;

            lock (PartUnvisibleMap)
            {
                var removeKeys = PartUnvisibleMap.Where(x => x.Key.Contains(designId)).Select(x => x.Key).ToArray();
                foreach (string key in removeKeys)
                {
                    PartUnvisibleMap.Remove(key);
                }
            }

            lock (WireSegMap)
            {
                var removeKeys = WireSegMap.Where(x => x.Key.Contains(designId)).Select(x => x.Key).ToArray();
                foreach (string key in removeKeys)
                {
                    WireSegMap.Remove(key);
                }
            }

            lock (OptionMap)
            {
                var removeKeys = OptionMap.Where(x => x.Key.Contains(designId)).Select(x => x.Key).ToArray();
                foreach (string key in removeKeys)
                {
                    OptionMap.Remove(key);
                }
            }

            lock (WhpaByNameMap)
            {
                var removeKeys = WhpaByNameMap.Where(x => x.Key.Contains(designId)).Select(x => x.Key).ToArray();
                foreach (string key in removeKeys)
                {
                    WhpaByNameMap.Remove(key);
                }
            }

            lock (WireMap)
            {
                WireMap.Remove(designId);
            }

            lock (ConnectorMap)
            {
                ConnectorMap.Remove(designId);
            }
        }

        #endregion

        #region find unvisible figure
        // part number (conn.wire) => unvisible ids
        public static Dictionary<string, string> GetPartDrawingUnvisibleFs(ICircuitDesign design, MFGPartNumberData part, IEnumerable<Whpa> connMs = null, IEnumerable<Whpa> wireMs = null)
        {
            // Builds the set of figure and schematic ids to hide for part, as a dictionary mapping
            // each id to itself. A null design or part gives an empty result that is not cached.
            // Otherwise the result is cached under design id plus part number, so connMs and
            // wireMs only matter on the first call, and later callers share the same dictionary
            // object.
            Dictionary<string, string> r = new Dictionary<string, string>();

            if (design == null) return r;
            if (part == null) return r;
            if (PartUnvisibleMap.ContainsKey(design.Id + part.PartNumber)) return PartUnvisibleMap[design.Id + part.PartNumber];

            List<string> removeIds = new List<string>();

            // The whpa lists default to all connector and wire part-number whpas of the design.
            if (connMs == null) connMs = SubExClass.Whpas(design, (int)CircuitType.MFG_ConnectorPartNumber);
            if (wireMs == null) wireMs = SubExClass.Whpas(design, (int)CircuitType.MFG_WirePartNumber);

            #region wire
            List<string> applyWires = new List<string>();
            // Step 1: a wire whose option fails is hidden together with its child figures. Names
            // of passing wires are collected for the segment step.
            foreach (var w in wireMs)
            {
                if (Pass(design, part, w.OptionExpression))
                {
                    if (!applyWires.Contains(w.Name)) applyWires.Add(w.Name);
                    continue;
                }

                removeIds.Add(w.Id);

                var fs = MFGHelper.GetChildFigures(design, w.Id);
                removeIds.AddRange(fs.Select(x => x.UniqueName));
            }

            #region segment
            List<string> applySegs = new List<string>();
            {
                // Step 2: maps each segment id to the wires passing through it. A segment stays
                // visible when at least one of its wires passed step 1 and the segment's bundle
                // option passes; the first such wire ends the check for that segment.
                var segmentWireMap = GetSegmentWireMap_Sub(design, part, connMs);

                Parallel.ForEach(segmentWireMap, m =>
                {
                    foreach (MFGWireData wD in m.Value)
                    {
                        if (!applyWires.Contains(wD.WIRE)) continue;

                        var whtBundle = SubExClass.WhtBundle(design, m.Key); // wire

                        if (Pass(design, part, whtBundle.OptionExpression))
                        {
                            lock (applySegs) { applySegs.Add(m.Key); }
                            break;
                        }
                    }
                });
            }
            #endregion

            var segmentLayer = AppHelper.GetLayer(design, MfgLayerCategory.Schematic_Layer_Drawing);
            // Every figure on the drawing layer that is not a kept segment is hidden with its
            // children, including figures that are not in the segment map at all.
            foreach (IFigure f in segmentLayer.Figures)
            {
                if (applySegs.Contains(f.UniqueName)) continue;

                removeIds.Add(f.UniqueName);

                var fs = MFGHelper.GetChildFigures(design, f.UniqueName);
                removeIds.AddRange(fs.Select(x => x.UniqueName));
            }
            #endregion

            #region remove schm
            var connSchms = SubExClass.Schms(design, (int)CircuitType.MFG_WirePartNumber);
            // Step 3: a connector is hidden when its option fails, or when none of the wire
            // part-number schematics under it (ParentId equal to its id) remain visible, which
            // includes having none. This step reads removeIds, so it must run after the wire and
            // segment steps.
            foreach (var w in connMs)
            {
                if (!Pass(design, part, w.OptionExpression))
                {
                    removeIds.Add(w.Id);

                    var fs = MFGHelper.GetChildFigures(design, w.Id);
                    removeIds.AddRange(fs.Select(x => x.UniqueName));

                    continue;
                }

                var target = connSchms.Where(x => x.ParentId == w.Id);
                target = target.Where(x => !removeIds.Contains(x.Id));

                if (target.Count() == 0)
                {
                    removeIds.Add(w.Id);

                    var fs = MFGHelper.GetChildFigures(design, w.Id);
                    removeIds.AddRange(fs.Select(x => x.UniqueName));
                }
            }

            var wireSchms = SubExClass.Schms(design, (int)CircuitType.Schematic_Wire);
            // Step 4: a schematic wire stays only if some glue point has a glueier whose segment
            // id is not hidden. A wire with no glue points or glueiers is hidden.
            foreach (var w in wireSchms)
            {
                var f = false;

                foreach (var gp in w.GluePoints)
                {
                    foreach (var ee in gp.Glueiers)
                    {
                        if (removeIds.Contains(ee.SchemSegmentId)) continue;

                        f = true;
                        break;
                    }

                    if (f) break;
                }

                if (f) continue;

                removeIds.Add(w.Id);
            }
            #endregion

            // removeIds can hold repeats, such as a child figure reached from two parents; the
            // dictionary keeps each id once.
            foreach (var id in removeIds)
            {
                if (!r.ContainsKey(id)) r.Add(id, id);
            }

            // Two callers may compute the same key at once. The first stored result stays in the
            // cache, while each caller returns the dictionary it built.
            lock (PartUnvisibleMap)
            {
                if (!PartUnvisibleMap.ContainsKey(design.Id + part.PartNumber)) PartUnvisibleMap.Add(design.Id + part.PartNumber, r);
            }

            return r;
        }

        /// <summary>
        /// Maps each segment figure's unique name to the data of the wires, reached from the given
        /// connectors, whose APPCODE option passes for part. The segment figures for each wire are
        /// cached in WireSegMap under design id plus wire name. An entry is added to a segment's
        /// list only if the list does not already contain it.
        /// </summary>
        public static Dictionary<string, List<MFGWireData>> GetSegmentWireMap_Sub(ICircuitDesign design, MFGPartNumberData part, IEnumerable<Whpa> connMs)
        {
            Dictionary<string, List<MFGWireData>> r = new Dictionary<string, List<MFGWireData>>();

            if (design == null) return r;

            foreach (var conn in connMs)
            {
                var wireMap = MFGHelper.GetWiresByConnName(design, conn.Name);

                foreach (var map in wireMap)
                {
                    // pass
                    if (!Pass(design, part, map.Value.APPCODE)) continue;

                    var key = design.Id + map.Key;
                    // wire end schm
                    if (!WireSegMap.ContainsKey(key))
                    {
                        List<string> fooMessages = new List<string>();
                        var wireNodeSchms = MFGHelper.GetNodeSchmByWireName(design, map.Key, ref fooMessages, connMs);
                        // When no node schematics are found, nothing is cached, so the lookup is
                        // tried again on the next call.
                        if (wireNodeSchms == null) continue;

                        var segFs = MFGHelper.GetSegmentFiguresByNodeSchms(design, wireNodeSchms);

                        lock (WireSegMap)
                        {
                            // Checked again under the lock, because another caller may have filled
                            // the key since the first test.
                            if (!WireSegMap.ContainsKey(key))
                                WireSegMap.Add(key, segFs);
                        }
                    }
                    // A null cached list is skipped.
                    if (WireSegMap[key] == null) continue;

                    // inner segment
                    foreach (var f in WireSegMap[key])
                    {
                        if (r.ContainsKey(f.UniqueName))
                        {
                            if (!r[f.UniqueName].Contains(map.Value)) r[f.UniqueName].Add(map.Value);
                        }
                        else
                        {
                            List<MFGWireData> wireNames = new List<MFGWireData> { map.Value };
                            r.Add(f.UniqueName, wireNames);
                        }
                    }
                }
            }

            return r;
        }
        #endregion

        #region pass
        /// <summary>
        /// Returns whether opt holds for part; an empty option always passes. A null part is keyed
        /// with an empty part number and passed on as null. Results are cached under design id +
        /// part number + option text. If two callers compute the same key together, the first
        /// result is stored.
        /// </summary>
        public static bool Pass(ICircuitDesign design, MFGPartNumberData part, string opt)
        {
            if (string.IsNullOrEmpty(opt)) return true;

            string partNumber = part == null ? "" : part.PartNumber;
            string key = design.Id + partNumber + opt;

            // The read is taken under the lock because parallel callers such as the segment loop
            // above may add at the same time.
            bool cachedValue;
            bool found;
            lock (OptionMap) { found = OptionMap.TryGetValue(key, out cachedValue); }
            if (found)
            {
                return cachedValue;
            }
            else
            {
                var f = MFGPartnumberHelper.Pass(part, opt);
                lock (OptionMap)
                {
                    if (!OptionMap.ContainsKey(key)) OptionMap.Add(key, f);
                }

                return f;
            }
        }
        #endregion

        #region terminal direction
        /// <summary>
        /// Returns a new filled polyline built from fixed coordinates in the given colour;
        /// GetTerminalInsertDirection uses it as the marker shape.
        /// </summary>
        public static FillPolylineFigure GetTerminalDirectionF(Color color)
        {
            FillPolylineFigure directionF = new FillPolylineFigure(new PointD[]
            {
                new PointD(558.50, 130.58),
                new PointD(558.50, 132.44),
                new PointD(558.67, 133.10),
                new PointD(559.02, 133.61),
                new PointD(559.73, 133.88),
                new PointD(560.60, 133.59),
                new PointD(560.94, 133.13),
                new PointD(561.13, 132.44),
                new PointD(561.31, 133.13),
                new PointD(561.66, 133.59),
                new PointD(562.52, 133.88),
                new PointD(563.23, 133.61),
                new PointD(563.58, 133.10),
                new PointD(563.76, 132.44),
                new PointD(563.76, 130.58),
                new PointD(558.50, 130.58)
            }, color);

            return directionF;
        }

        /// <summary>
        /// Builds a direction marker for U, D, L or R, coloured red, blue, gray or green and
        /// rotated by 0, 180, 90 or 270 degrees. Any other character, including lower case, gives
        /// null. The rotation is about the origin, not about the marker itself, so the marker's
        /// position changes with the direction.
        /// </summary>
        public static IFigure GetTerminalInsertDirection(char direction)
        {
            Color color;
            double angle = 0;

            if (direction == 'U')
            {
                color = Color.Red;
                angle = 0;
            }
            else if (direction == 'D')
            {
                color = Color.Blue;
                angle = 180;
            }
            else if (direction == 'L')
            {
                color = Color.Gray;
                angle = 90;
            }
            else if (direction == 'R')
            {
                color = Color.Green;
                angle = 270;
            }
            else
            {
                return null;
            }

            var directionF = GetTerminalDirectionF(color);
            IFigure rotated = directionF.RotateAt(angle, new PointD(0, 0));
            rotated.StrokeColor = Color.Black;
            rotated.StrokeThickness = 4f;
            rotated.Tag = "[TerminalDirection]";

            return rotated;
        }
        #endregion

        /// <summary>
        /// Clamps a channel value to 0..255: 300 gives 255, and -5 gives 0.
        /// </summary>
        internal static int nr(int val)
        {
            if (val > 255) return 255;
            if (val < 0) return 0;

            return val;
        }
    }
}
