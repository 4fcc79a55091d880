/*
 * Static helpers that route circuit-design requests through the design's presentor: layer lookup
 * by name or by integer category code, selection and controller queries keyed by figure id,
 * mouse-to-CAD coordinate conversion with grid snapping, joining and splitting circuit ids, and
 * type and angle helpers. Integer codes go through a code-to-layer-name table, filled on first
 * use, before the named layer is fetched from the figure container. Three static dictionaries are
 * shared by all callers, and only TryFindType takes a lock. Grid steps come from the design's
 * sheet, or from the application grid setting when no sheet is attached.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ZenbeNex;
using ZenbeNex.Util;
using ZenbeNex.View;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;

using Lemonade.Mathmatics;

namespace CircuitDesignPackage
{
    public static class AppHelper
    {
        /// <summary>
        /// Caches resolved model types by full type name; TryFindType also stores misses as null,
        /// so a name that failed is not searched again.
        /// </summary>
        private static Dictionary<string, Type> m_typeCache = new Dictionary<string, Type>();
        /// <summary>
        /// Maps integer figure category codes to layer category names; InitFigureCatgToLayerCatg
        /// fills it once and GetLayerCategory reads it.
        /// </summary>
        private static Dictionary<int, string> m_layerCategoryCache = new Dictionary<int, string>();
        /// <summary>
        /// Node radius and option tape offset are these fractions of the sheet's horizontal grid
        /// step.
        /// </summary>
        private const double NODE_SCALE = 0.3;
        private const double OPTION_TAPE_SCALE = 0.2;
        /// <summary>
        /// Slack in degrees that GetRotationAngleOnSegment allows when comparing against quadrant
        /// boundaries.
        /// </summary>
        private const float ANGLE_TOLERANCE = 0.0001f;
        /// <summary>
        /// Set of FigureCategory enum values as ints, built on the first IsPrimitiveFigure call.
        /// </summary>
        private static Dictionary<int, int> m_primitiveTypeMap;

        public static ILayer GetLayer(this Document.ICircuitDesign design, int entityType)
        {
            // A code missing from the category table yields an empty name, which is still passed
            // on to the string overload.
            string layerCateg = GetLayerCategory(entityType);
            return GetLayer(design, layerCateg);
        }

        public static ILayer GetLayer(this Document.ICircuitDesign design, CircuitLayerCategory clc)
        {
            // The enum member's name is used as the layer name, so layer names in the container
            // must match these member names.
            string layerCateg = clc.ToString();
            return GetLayer(design, layerCateg);
        }

        public static ILayer GetLayer(this Document.ICircuitDesign design, MfgLayerCategory mlc)
        {
            string layerCateg = mlc.ToString();
            return GetLayer(design, layerCateg);
        }

        public static ILayer GetLayer(this Document.ICircuitDesign design, string layerCatgName)
        {
            // Returns null rather than throwing when the presentor has no figure container yet.
            if (design.Presentor.FigureContainer == null) return null;

            ILayer layer = design.Presentor.FigureContainer.GetLayer(layerCatgName);
            return layer;
        }

        public static double GetNodeRadius(Document.ICircuitDesign design)
        {
            System.Diagnostics.Debug.Assert(design != null);
            // Example: a grid step of 2 gives a radius of 0.6.
            return design.Sheet.GridStepX * NODE_SCALE;
        }

        public static double GetOptionTapeOffset(Document.ICircuitDesign design)
        {
            System.Diagnostics.Debug.Assert(design != null);
            // Example: a grid step of 2 gives an offset of 0.4.
            return design.Sheet.GridStepX * OPTION_TAPE_SCALE;
        }


        public static bool ContainsController(Document.ICircuitDesign design, 
                                              string figureId)
        {
            // Controllers are keyed by figure id; GhostFigureInController and Controller call this
            // before indexing, so a missing id yields null instead of a KeyNotFoundException.
            return design.Presentor.SelectionService.FigureControllers.ContainsKey(figureId);
        }


        public static IFigure GhostFigureInController(Document.ICircuitDesign design, 
                                                      string figureId)
        {
            if (ContainsController(design, figureId))
            {               
                return design.Presentor.SelectionService.FigureControllers[figureId].GhostFigure;
            }
            return null;
        }

        public static IFigureController Controller(Document.ICircuitDesign design, string figureId)
        {
            if (ContainsController(design, figureId))
            {
                return design.Presentor.SelectionService.FigureControllers[figureId];
            }
            return null;
        }

        /// <summary>
        /// A figure counts as selected when its id is a key of the service's selection map.
        /// </summary>
        public static bool Selected(ISelectionService svc, string figureId)
        {
            return svc.SelectionFigures.ContainsKey(figureId);
        }

        public static bool NotSelected(ISelectionService svc, string figureId)
        {
            return Selected(svc, figureId) == false;
        }

        public static bool NotSelected(Document.ICircuitDesign icd, string figureId)
        {
            return NotSelected(icd.Presentor.SelectionService, figureId);
        }

        public static void SetPoint(Document.ICircuitDesign design, Point mouseLocation, ref PointD point)
        {
            // Converts without snapping; SetSnapPoint is the snapping counterpart.
            ViewUtil.ConvertToCadCoord(design.Presentor.View, mouseLocation, ref point);
        }

        public static void SetSnapPoint(Document.ICircuitDesign design, Point mouseLocation, ref PointD point)
        {
            double stepX = 0.0;
            double stepY = 0.0;
            // Without a sheet both axes use the same application-wide grid value; with a sheet, X
            // and Y can use different steps.
            if (design.Sheet == null)
            {
                stepX = CircuitAppSettings.Grid;
                stepY = CircuitAppSettings.Grid;
            }
            else
            {
                stepX = design.Sheet.GridStepX;
                stepY = design.Sheet.GridStepY;
            }

            ViewUtil.ConvertToCadCoord(design.Presentor.View, mouseLocation, ref point, stepX, stepY);
        }

        public static PointD GetSnapPoint(Document.ICircuitDesign design, PointD cadLocation)
        {
            double stepX = 0.0;
            double stepY = 0.0;
            if (design.Sheet == null)
            {
                stepX = CircuitAppSettings.Grid;
                stepY = CircuitAppSettings.Grid;
            }
            else
            {
                stepX = design.Sheet.GridStepX;
                stepY = design.Sheet.GridStepY;
            }
            // Same fallback as SetSnapPoint, but the input is already in CAD coordinates, so only
            // the snap is applied.
            return GeometryUtil.SnapToGrid(cadLocation, new PointD(stepX, stepY));
        }

        public static PointD GetSnapPoint(PointD cadLocation, double grid)
        {
            // Snaps both axes to one square grid step.
            return GeometryUtil.SnapToGrid(cadLocation, new PointD(grid, grid));
        }

        public static PointD GetSnapPoint(IView view, Point mouseLocation)
        {
            PointD rtn = new PointD(0.0, 0.0);
            // The view must be a CadControl, and the grid comes from the selection service's move
            // offset rather than from the sheet.
            CadControl ctl = view as CadControl;
            ISnapController snapController = ctl.SnapController;
            ISelectionService svc = ctl.SelectionService;
            IFigureMoveOffset offset = svc.FigureMoveOffset;
            double gridX = offset.GridX;
            double gridY = offset.GridY;
            // Pixel coordinates are turned into CAD positions one axis at a time, then each axis
            // is snapped to its own grid step.
            rtn.X = view.ViewHandler.XPixelToPosition(mouseLocation.X);
            rtn.Y = view.ViewHandler.YPixelToPosition(mouseLocation.Y);
            double x = GeometryUtil.SnapToGrid(rtn.X, gridX);
            double y = GeometryUtil.SnapToGrid(rtn.Y, gridY);
            rtn.X = x;
            rtn.Y = y;
            return rtn;
        }

        public static string GetViewHandleId(Document.ICircuitDesign design)
        {
            // A missing design, a missing view, or a view that is not a WinForms Control each give
            // an empty string.
            if (design == null) return string.Empty;
            if (design.Presentor.View == null) return string.Empty;
            Control ctrl = design.Presentor.View as Control;
            if (ctrl == null) return string.Empty;
            // Reading Handle creates the window handle if the control has none yet.
            return ctrl.Handle.ToString();
        }
        
        public static string MakeCircuitId(string fromContactPointId, string toContactPointId)
        {            
            // Example: "C1" and "C2" give "C1|C2", and ParseCircuitId splits that back, provided
            // neither id contains '|'.
            return fromContactPointId + "|" + toContactPointId;
        }

        public static string[] ParseCircuitId(string id)
        {
            
            // Null, empty and whitespace-only ids give a one-element array holding an empty
            // string, so callers always get at least one element.
            if (string.IsNullOrEmpty(id))
            {
                return new string[] { string.Empty };
            }
            if (string.IsNullOrWhiteSpace(id))
            {
                return new string[] { string.Empty };
            }
            // An id with no '|' comes back as a single element; more separators give more parts.
            return id.Split('|');
        }

        public static bool IsPrimitiveFigures(IEnumerable<IFigure> figures)
        {
            // The lookup table is rebuilt on every call; IsPrimitiveFigure keeps a cached one
            // instead.
            var fcs = System.Enum.GetValues(typeof(FigureCategory));
            Dictionary<int, int> allFigCates = new Dictionary<int, int>();
            foreach (var f in fcs)
            {
                allFigCates.Add((int)f, (int)f);
            }
            // Fails on the first figure whose category is not a FigureCategory value; an empty
            // sequence returns true.
            foreach (var f in figures)
            {
                if (allFigCates.ContainsKey(f.Category) == false) return false;
            }
            return true;
        }

        public static bool ExistGroup(IEnumerable<IFigure> fs)
        {
            // True when any figure has category -89.
            var groups = fs.Where(f => f.Category == -89).ToList();
            return groups.Count > 0;
        }

        public static bool IsPrimitiveFigure(IFigure figure)
        {
            // Filled on first use; later calls reuse the map.
            if (m_primitiveTypeMap == null)
            {
                var fcs = System.Enum.GetValues(typeof(FigureCategory));
                m_primitiveTypeMap = new Dictionary<int, int>();
                foreach (var f in fcs)
                {
                    m_primitiveTypeMap.Add((int)f, (int)f);
                }
            }
            if (m_primitiveTypeMap.ContainsKey(figure.Category) == false) return false;
            return true;
        }
        
        public static Type GetModelType(EntityType category)
        {
            // The type name is this namespace plus the EntityType member name.
            string nameSpace = "WiringSystem.Model.PartAssignments";
            string suffixName = Enum.GetName(typeof(EntityType), category);

            string typeName = nameSpace + "." + suffixName;
            // Type.GetType with a name that is not assembly-qualified searches only the calling
            // assembly and the core library; TryFindType scans every loaded assembly instead.
            Type t = Type.GetType(typeName);
            if (t != null)
            {
                if (m_typeCache == null)
                    m_typeCache = new Dictionary<string, Type>();

                // The cache is consulted only after a successful resolution, and names that fail
                // to resolve are never stored here.
                if (m_typeCache.ContainsKey(typeName))
                    return m_typeCache[typeName];
                else
                {
                    m_typeCache.Add(typeName, t);
                    return t;
                }
            }
            return null;
        }

        public static Boolean TryFindType(EntityType category, out Type t)
        {
            // The whole lookup, including the assembly scan and the cache write, runs under a lock
            // on the cache dictionary.
            lock (m_typeCache)
            {
                string nameSpace = "WiringSystem.Model.PartAssignments";
                string suffixName = Enum.GetName(typeof(EntityType), category);

                string typeName = nameSpace + "." + suffixName;

                if (!m_typeCache.TryGetValue(typeName, out t))
                {
                    var AssemblyFullNames = AppDomain.CurrentDomain.GetAssemblies();

                    // Assemblies are tried in the order the AppDomain returns them, and the first
                    // one that defines the name wins.
                    foreach (var aasemblyName in AssemblyFullNames)
                    {
                        t = aasemblyName.GetType(typeName);
                        if (t != null)
                            break;
                    }

                    // A null result is cached too, so a later call for the same name returns false
                    // without scanning.
                    m_typeCache[typeName] = t;
                }
            }
            return t != null;
        }
        public static int GetCurrentLineType(IFigure segmentFigure)
        {
            // A plain segment counts as one line, and a rich segment counts its offset lines plus
            // one when its base line is shown: two offset lines with the base line give 3.
            // Anything else gives -1.
            SegmentFigure segFig = segmentFigure as SegmentFigure;
            if (segFig != null)
            {
                return 1;
            }

            RichSegmentFigure richSegFig = segmentFigure as RichSegmentFigure;
            if (richSegFig != null)
            {
                if (richSegFig.ShowBaseLine)
                    return richSegFig.OffsetLines.Count + 1;
                return richSegFig.OffsetLines.Count;
            }
            return -1;
        }

        public static string GetLayerCategory(IFigure harnessFigure)
        {
            return GetLayerCategory(harnessFigure.Category);
        }

        public static string GetLayerCategory(int entityType)
        {
            // Fills the table on first call.
            InitFigureCatgToLayerCatg();
            if (m_layerCategoryCache.ContainsKey(entityType))
                return m_layerCategoryCache[entityType];
            return string.Empty;
        }

        public static TextFigure GetSingleSelTextFigure(Document.ICircuitDesign design)
        {
            if (design == null) return null;
            ICadPresentor presentor = design.Presentor;
            int selCnt = presentor.SelectionService.SelectionFigures.Count;
            // Only an exact single selection qualifies; zero or several selected figures give
            // null.
            if (selCnt == 0 || selCnt > 1) return null;
            // The selection values are copied into a list so the first one can be taken.
            IFigure figure = new List<IFigure>(presentor.SelectionService.SelectionFigures.Values)[0];
            TextFigure tf = figure as TextFigure;
            // A single selected figure that is not a TextFigure also gives null.
            if (tf == null) return null;
            else return tf;
        }

        private static void InitFigureCatgToLayerCatg()
        {
            // This guard makes the fill happen once; a second run would throw, because
            // Dictionary.Add rejects existing keys.
            if (m_layerCategoryCache.Count > 0) return;
            // Layer names are the ToString names of the category enum members, so they match the
            // names the enum-based GetLayer overloads ask for.
            List<string> ccs = new List<string>();
            ccs.Add(CircuitLayerCategory.Device.ToString());
            ccs.Add(CircuitLayerCategory.Connector.ToString());
            ccs.Add(CircuitLayerCategory.Splice.ToString());
            ccs.Add(CircuitLayerCategory.GeneralPin.ToString());
            ccs.Add(CircuitLayerCategory.Conductor.ToString());
            ccs.Add(CircuitLayerCategory.Multicore.ToString());
            ccs.Add(CircuitLayerCategory.Annotation.ToString());
            ccs.Add(CircuitLayerCategory.Symbol.ToString());
            // Several codes can share one layer name, but each code may appear only once.
            m_layerCategoryCache.Add(2000, ccs[0]);
            m_layerCategoryCache.Add(2001, ccs[0]);
            m_layerCategoryCache.Add(3000, ccs[1]);
            m_layerCategoryCache.Add(3001, ccs[1]);
            m_layerCategoryCache.Add(3002, ccs[1]);
            m_layerCategoryCache.Add(3003, ccs[1]);
            m_layerCategoryCache.Add(4000, ccs[2]);
            m_layerCategoryCache.Add(4002, ccs[2]);
            m_layerCategoryCache.Add(4001, ccs[2]);
            m_layerCategoryCache.Add(1000, ccs[3]);
            m_layerCategoryCache.Add(5000, ccs[4]);
            m_layerCategoryCache.Add(5001, ccs[4]);
            m_layerCategoryCache.Add(5003, ccs[4]);
            m_layerCategoryCache.Add(5002, ccs[4]);
            m_layerCategoryCache.Add(6005, ccs[5]);
            m_layerCategoryCache.Add(6001, ccs[5]);
            m_layerCategoryCache.Add(6002, ccs[5]);
            m_layerCategoryCache.Add(6003, ccs[5]);
            m_layerCategoryCache.Add(-1000, ccs[6]);
            m_layerCategoryCache.Add(-2000, ccs[7]);
            m_layerCategoryCache.Add(-3000, ccs[7]);

            // Manufacturing layer names; most codes in this block map to the Others layer.
            List<string> mccs = new List<string>();
            mccs.Add(MfgLayerCategory.Node.ToString());
            mccs.Add(MfgLayerCategory.Segment.ToString());
            mccs.Add(MfgLayerCategory.Others.ToString());
            mccs.Add(MfgLayerCategory.Annotation.ToString());
            m_layerCategoryCache.Add(-7000, mccs[0]);
            m_layerCategoryCache.Add(-6999, mccs[1]);
            m_layerCategoryCache.Add(-6000, mccs[2]);
            m_layerCategoryCache.Add(-8000, mccs[2]);
            m_layerCategoryCache.Add(-7999, mccs[2]);
            m_layerCategoryCache.Add(-7998, mccs[2]);
            m_layerCategoryCache.Add(-7997, mccs[2]);
            m_layerCategoryCache.Add(-7996, mccs[2]);
            m_layerCategoryCache.Add(-7995, mccs[2]);
            m_layerCategoryCache.Add(-9000, mccs[2]);
            m_layerCategoryCache.Add(-8999, mccs[2]);
            m_layerCategoryCache.Add(-8998, mccs[2]);
            m_layerCategoryCache.Add(-8997, mccs[2]);
            m_layerCategoryCache.Add(-8996, mccs[2]);
            m_layerCategoryCache.Add(-8995, mccs[2]);
            m_layerCategoryCache.Add(-10000, mccs[2]);
            m_layerCategoryCache.Add(-9995, mccs[2]);
            m_layerCategoryCache.Add(-9994, mccs[2]);
            m_layerCategoryCache.Add(-9999, mccs[2]);
            m_layerCategoryCache.Add(-9998, mccs[2]);
            m_layerCategoryCache.Add(-9997, mccs[2]);
            m_layerCategoryCache.Add(-12000, mccs[2]);
            m_layerCategoryCache.Add(-11999, mccs[2]);
            m_layerCategoryCache.Add(-9990, mccs[2]);
            m_layerCategoryCache.Add(-9989, mccs[2]);
            m_layerCategoryCache.Add(-9988, mccs[2]);
            m_layerCategoryCache.Add(-9987, mccs[2]);
            m_layerCategoryCache.Add(-9991, mccs[2]);

            // Symbol layer names for the last two codes.
            List<string> scs = new List<string>();
            scs.Add(SymbolLayerCategory.HoleBoundary.ToString());
            scs.Add(SymbolLayerCategory.SymbolPin.ToString());
            m_layerCategoryCache.Add(-4000, scs[0]);
            m_layerCategoryCache.Add(-5000, scs[1]);
        }

        public static double GetRotationAngleOnSegment(ILineSegment lineSegment)
        {
            double a = lineSegment.X1;
            double b = lineSegment.Y1;
            double r = GeometryUtil.GetDistance(a, b, lineSegment.X2, lineSegment.Y2);
            // The end point's angle is measured around the start point, using the segment length
            // as the radius.
            double angle = GeometryUtil.GetCircularRotateAngle(a, b, r, lineSegment.X2, lineSegment.Y2);
            // Angles between 90 and 180 degrees are turned by 180: 135 becomes 315, and 180
            // becomes 360, which the wrap check brings to 0.
            if (angle > 90.0 + ANGLE_TOLERANCE && angle < 180.0 + ANGLE_TOLERANCE)
            {
                double tempAngle = angle + 180.0;
                if (tempAngle + ANGLE_TOLERANCE > 360.0)
                {
                    return tempAngle - 360.0;
                }
                return angle + 180.0;

            }
            else if (angle > 180.0 + ANGLE_TOLERANCE && angle < 270.0 + ANGLE_TOLERANCE)
            {
                // Angles between 180 and 270 degrees are turned back by 180: 200 becomes 20.
                return angle - 180.0;
            }
            else
            {
                // Other angles, such as 45 or 300, are returned unchanged.
                return angle;
            }
        }
    }
}
