/*
 * Supplies static editing helpers for a circuit design view. One group decides from figure
 * categories and the live selection whether figures may be rotated, mirrored, scaled or moved, and
 * builds undoable change and move actions. Another group first builds a layer table with
 * GenerateMfgLayerCopyInfos. The collectors then walk SchmConn child, match and follow links and
 * fill that table's LayerCopyInfo entries, or a ChildInfo, with matching original and copied
 * figures. Cavity helpers read a connector's cavity texts and contacts into WireInputData rows and
 * work out the next cavity numbers or letters. The rest builds temporary arrows, dimension lines
 * and texts, and moves line endpoints to axis-aligned, parallel or unit-length positions.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor.Action;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using CdtFigType = CircuitDesignPackage.Tags;
using TagName = CircuitDesignPackage.Tags;

namespace CircuitDesignPresentor.Edit
{
    /// <summary>
    /// All members are static and the class keeps no mutable fields. Working state lives in the
    /// design, the selection service and the LayerCopyInfo or ChildInfo objects the caller passes
    /// in.
    /// </summary>
    public static class EditHelper
    {
        #region Constants

        /// <summary>
        /// Distance from an arrow's tip back to its base in MakeDimensionArrow, multiplied there by
        /// the view scale. At scale 1 the base sits 2.5 units from the line end.
        /// </summary>
        public const double ArrowLength = 2.5;
        /// <summary>
        /// Half the base width of a dimension arrow, applied on each side of the base point and
        /// multiplied by the scale. At scale 1 the base spans about 0.85 units.
        /// </summary>
        public const double HalfWidth = 0.42500000000000004;
        public const double DimensionTextHeight = 2.5;
        /// <summary>
        /// Gap between a dimension line and the near edge of its text. MakeDimensionText shifts the
        /// text centre by half the text height plus this, e.g. 2.5 * 0.5 + 0.625 = 1.875.
        /// </summary>
        public const double DimensionTextOffset = 0.625;
        /// <summary>
        /// Length by which MakeRefLine carries a reference line past the dimension line.
        /// </summary>
        public const double DimensionHelperLineExtLen = 1.25;
        public const string LeaderlineDimensionTag = "Leaderline";
        public const string LinearAlignDimensionTag = "LinearAlign";

        #endregion Constants

        #region static methods

        public static double GetTextMargin(ICircuitDesign diagram, double scale)
        {
            // The margin is one horizontal grid step at the given scale, e.g. a step of 2.5 at
            // scale 2 gives 5.
            return diagram.Sheet.GridStepX * scale;
        }

        public static bool CanRotate(IEnumerable<IFigure> fs)
        {
            // A figure counts when DefaultSkipFilter does not pass its category. One counted
            // figure is enough to allow the operation; an empty or fully skipped set gives false.
            DefaultSkipFilter filter = new DefaultSkipFilter();

            foreach (IFigure f in fs)
            {
                if (filter.Pass(f.Category)) 
                    continue;

                return true;
            }

            return false;
        }

        public static bool CanMfgRotate(IEnumerable<IFigure> fs)
        {
            // The dictionary serves only as a set of blocked categories and its values are never
            // read. One figure in any of these five CatgVis categories blocks the whole selection,
            // and an empty selection returns true.
            Dictionary<int, int> limits = new Dictionary<int, int>();
            limits.Add((int)CatgVis.CavityStyle, 0);
            limits.Add((int)CatgVis.CavityNum, 0);
            limits.Add((int)CatgVis.SpaceGridDim, 0);
            limits.Add((int)CatgVis.FreeDim, 0);
            limits.Add((int)CatgVis.MatchingConnectorWithCavityTable, 0);

            foreach (IFigure f in fs)
            {
                if (!limits.ContainsKey(f.Category))
                    continue;

                return false;
            }

            return true;
        }

        public static bool CanMirror(IEnumerable<IFigure> fs)
        {
            // Mirroring follows exactly the same category rule as rotating.
            return CanRotate(fs);
        }

        public static bool CanMfgMirror(IEnumerable<IFigure> fs)
        {
            // The Mfg mirror, scale, align and move checks below all defer to the same
            // blocked-category list as CanMfgRotate.
            return CanMfgRotate(fs);
        }

        public static bool CanScale(ICircuitDesign diagram)
        {
            if (diagram == null)
                return false;

            // Reads the live selection. A null diagram or an empty selection is refused before the
            // per-figure check in the private overload runs.
            int selectedFiguresCount = diagram.Presentor.SelectionService.SelectionFigures.Count;

            if (selectedFiguresCount <= 0)
                return false;

            return CanScale(diagram.Presentor.SelectionService.SelectionFigures.Values);
        }

        public static bool CanMfgScale(IEnumerable<IFigure> fs)
        {
            return CanMfgRotate(fs);
        }

        public static bool CanMfgAlign(IEnumerable<IFigure> fs)
        {
            return CanMfgRotate(fs);
        }

        public static bool CanMove(ICircuitDesign diagram)
        {
            if (diagram == null)
                return false;

            int selectedFiguresCount = diagram.Presentor.SelectionService.SelectionFigures.Count;

            if (selectedFiguresCount <= 0)
                return false;

            return CanMove(diagram.Presentor.SelectionService.SelectionFigures.Values);
        }

        public static bool CanMfgMove(IEnumerable<IFigure> fs)
        {
            return CanMfgRotate(fs);
        }

        public static bool ValidScaleFactor(ICircuitDesign diagram, double factor)
        {
            // Rejects negative, NaN and infinite factors. A factor of exactly 0 is not below 0.0,
            // so it goes on to the tolerance test.
            if (factor < 0.0 || double.IsNaN(factor) || double.IsInfinity(factor))
                return false;

            double tol = diagram.App.Settings.Tolerence;

            double lowerBound = 1.0 - tol;
            double upperBound = 1.0 + tol;

            // Factors strictly inside (1 - tol, 1 + tol) would leave the figures unchanged and are
            // refused. With tol 0.01, 1.005 gives false, while 1.01 and 0.5 give true because the
            // bounds themselves are excluded.
            if (factor > lowerBound && factor < upperBound)
                return false;

            return true;
        }

        /// <summary>
        /// Allows scaling only when every figure has a category of 0 or below and none is a cavity
        /// table or a wire spec table. An empty set gives true, but the public overload never
        /// passes one.
        /// </summary>
        private static bool CanScale(IEnumerable<IFigure> fs)
        {
            foreach (IFigure f in fs)
            {
                EntityType category = (EntityType)f.Category;

                if (category == EntityType.FigCavityTable || category == EntityType.FigWireSpecTable)
                    return false;

                if (f.Category > 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Same rule as CanScale, except that cavity tables may move; only wire spec tables and
        /// positive categories block.
        /// </summary>
        private static bool CanMove(IEnumerable<IFigure> fs)
        {
            foreach (IFigure f in fs)
            {
                EntityType category = (EntityType)f.Category;

                if (category == EntityType.FigWireSpecTable)
                    return false;

                if (f.Category > 0)
                    return false;
            }

            return true;
        }

        public static IAction GetChangeGeomAction(ICircuitDesign diagram, ILayer lyr, IFigure orgGeom, IFigure chgGeom)
        {
            return GetChangeGeomAction(diagram.Presentor.SelectionService, diagram.Presentor.FigureContainer, lyr, orgGeom, chgGeom);
        }

        public static IAction GetChangeGeomAction(ISelectionService svc, IFigureContainer fc, ILayer lyr, IFigure orgGeom, IFigure chgGeom)
        {
            // Returns null instead of an action when either figure is missing, so callers must
            // check before queuing it.
            if (orgGeom == null || chgGeom == null)
                return null;

            // The pair is aligned before ChangeFigureAction is built, so the action captures the
            // aligned state. Stroke style is applied to the original from the changed figure, and
            // a changed text takes the original text's font family and style.
            orgGeom.SetStrokeStyle(chgGeom);

            if (orgGeom is IText orgText && chgGeom is IText chgText)
                chgText.SetFont(orgText.FontFamilyName, orgText.FontStyle);

			IFigureController ctrl = null;
            
            // Controllers are keyed by the figure's UniqueName. A figure that has one gets a
            // ControllerMaintainAction attached to the change action; without one that property
            // stays null.
            if (svc.FigureControllers.ContainsKey(orgGeom.UniqueName))
                ctrl = svc.FigureControllers[orgGeom.UniqueName];

            ControllerMaintainAction cma = null;
            
            if(ctrl != null)
                cma = new ControllerMaintainAction(svc, ctrl, orgGeom, chgGeom);

            return new ChangeFigureAction(orgGeom, chgGeom, lyr, svc, fc) { ControllerMaintainAction = cma };
        }

        public static void AddMoveAction(ISelectionService svc, IFigure f)
        {
            // The offset tracker keeps two totals. When micro-grid moving is on, the micro-grid
            // total replaces the plain logical movement. Either way the action is only queued on
            // AfterMouseUpActions and is not run here.
            if (!svc.FigureMoveOffset.MicroGridMove)
            {
                MoveAction action = new MoveAction(f, new Lemonade.Mathmatics.Vector2D(svc.FigureMoveOffset.TotalLogicalMovement));
                svc.AfterMouseUpActions.Add(action);
            }
            else
            {
                MoveAction action = new MoveAction(f, new Lemonade.Mathmatics.Vector2D(svc.FigureMoveOffset.TotalMicroGridLogicalMovement));
                svc.AfterMouseUpActions.Add(action);
            }
        }

        public static IRectangle2D GetDocumentRegion(IEnumerable<IFigure> fs, SelectionType selType, double grid)
        {
            // Bounds start from inverted extremes so that the first counted figure sets all four.
            // Y grows upward here, so top takes the maximum and bottom the minimum. If no figure
            // is counted, the bounds keep these starting values.
            double left = double.MaxValue;
            double right = double.MinValue;
            double top = double.MinValue;
            double bottom = double.MaxValue;
            DefaultSkipFilter filter = new DefaultSkipFilter();

            foreach (IFigure f in fs)
            {
                if (filter.Pass(f.Category))
                    continue;

                IRectangle2D r = f.FitBox;

                if (r.Left < left)
                    left = r.Left;

                if (r.Right > right)
                    right = r.Right;

                if (r.Top > top)
                    top = r.Top;

                if (r.Bottom < bottom)
                    bottom = r.Bottom;
            }

            // Snapping applies when at least one grid figure (category 0 or above) is selected. A
            // selection of only free figures keeps its exact bounds.
            if (selType == SelectionType.Mixed || selType == SelectionType.OnlyGrid)
            {
                left = GeometryUtil.SnapToGrid(left, grid);
                right = GeometryUtil.SnapToGrid(right, grid);
                top = GeometryUtil.SnapToGrid(top, grid);
                bottom = GeometryUtil.SnapToGrid(bottom, grid);
            }

            // Rectangle2D is built from its lower-left corner, e.g. left 1, right 4, bottom 2 and
            // top 6 give (1, 2, 3, 4).
            return new Rectangle2D(left, bottom, right - left, top - bottom);
        }

        public static SelectionType GetSelectionType(IEnumerable<IFigure> selectedFigures)
        {
            int nGridF = 0;
            int nFreeF = 0;

            foreach (IFigure rf in selectedFigures)
            {
                // Negative categories count as free figures; zero and positive ones count as grid
                // figures. An empty sequence ends as None.
                int catg = rf.Category;

                if (catg < 0)
                {
                    nFreeF++;
                }
                else
                {
                    nGridF++;
                }
            }

            if (nFreeF > 0 && nGridF > 0)
                return SelectionType.Mixed;

            if (nFreeF == 0 && nGridF > 0)
                return SelectionType.OnlyGrid;

            if (nFreeF > 0 && nGridF == 0)
                return SelectionType.OnlyFree;

            return SelectionType.None;
        }

        public static void DrawNoteGraphics(Graphics g, IEnumerable<NoteGraphics> notes)
        {
            if (notes == null)
                return;

            // Applies a uniform 15x scale. With the 1.2 step below, consecutive notes sit 18 page
            // units apart.
            g.ScaleTransform(15, 15);

            float y = 0;

            foreach (NoteGraphics note in notes)
            {
                g.DrawString(note.Content, GraphicsFactory.GetFont(note.FontName), note.Brush, 0, 1.2f * y);
                y++;
            }

            // ResetTransform clears the whole transform, including any transform the caller set
            // before this call, not just this scale.
            g.ResetTransform();
        }

        public static Dictionary<int, LayerCopyInfo> GenerateMfgLayerCopyInfos(ICircuitDesign design)
        {
            Dictionary<int, LayerCopyInfo> datums = new Dictionary<int, LayerCopyInfo>();

            // Each pair holds a key and a layer name. Add below throws on a repeated key, so the
            // values used for Node and Segment cannot equal 0, 3, 5 or 8.
            List<Pair<int, string>> layerCatgUids = new List<Pair<int, string>>();

            // Keyed as the readers key it: 0, 3, 5 and 8 as this class and the topology tools
            // index it, the nodes and segments under the layers the node creators draw them on,
            // the texts (8) on the annotation layer the building TextCreator (010) writes MFG texts to.
            layerCatgUids.Add(new Pair<int, string>(0, MfgLayerCategory.DesignHistory.ToString()));
            layerCatgUids.Add(new Pair<int, string>((int)MfgLayerCategory.Node, MfgLayerCategory.Node.ToString()));
            layerCatgUids.Add(new Pair<int, string>((int)MfgLayerCategory.Segment, MfgLayerCategory.Segment.ToString()));
            layerCatgUids.Add(new Pair<int, string>(8, MfgLayerCategory.Anno.ToString()));
            layerCatgUids.Add(new Pair<int, string>(5, MfgLayerCategory.Lead.ToString()));
            layerCatgUids.Add(new Pair<int, string>(3, MfgLayerCategory.Cavity.ToString()));

            foreach(Pair<int, string> lcu in layerCatgUids)
            {
                // A layer is looked up by name for every entry, including entry 0, whose layer is
                // set to null afterwards.
                ILayer lyr = AppHelper.GetLayer(design, lcu.SecondItem);

                datums.Add(lcu.FirstItem, new LayerCopyInfo() { Layer = lyr, Name = lcu.SecondItem });
            }

            // The entry 0 keeps its name but has a null layer. In the design overload
            // of AddOrgNCpys this makes the lookup fall back to the whole figure container.
            datums[0].Layer = null;

            // The other names the edit tools and the deletor read the same layers by.
            foreach (int k in new int[] { (int)MfgLayerCategory.Mark, (int)MfgLayerCategory.NodeSchm, (int)MfgLayerCategory.SchmSymbol, (int)CircuitLayerCategory.JuncLayer1 })
                datums[k] = datums[(int)MfgLayerCategory.Node];
            // Alias keys store the same LayerCopyInfo instance as their base key. Figures
            // collected under an alias therefore land in the shared Orgs and Cpys lists, so the
            // base entries must exist before the aliases are assigned.
            datums[(int)MfgLayerCategory.HarnessSchm] = datums[(int)MfgLayerCategory.Segment];
            datums[(int)MfgLayerCategory.DimText] = datums[(int)CircuitLayerCategory.ExprLayer] = datums[8];
            datums[(int)MfgLayerCategory.Joint] = datums[3];
            

            return datums;
        }

        public static void AddAttachOrgNCpys(ICircuitDesign design, Dictionary<int, LayerCopyInfo> lcis, SchmConn schm)
        {
            if (schm == null)
                return;

            // Children and follow schms are looked up on the Cavity entry (3) and follow texts on
            // the annotation entry (8). Follow schm ids are also tried on entry 5, so one id may
            // yield figures on both layers.
            AddOrgNCpys(design, lcis, 3, new List<string>(schm.ChildIds.Keys));
            AddOrgNCpys(design, lcis, 8, new List<string>(schm.FollowTexts.Values));
            AddOrgNCpys(design, lcis, 3, new List<string>(schm.FollowSchms.Values));
            AddOrgNCpys(design, lcis, 5, new List<string>(schm.FollowSchms.Values));
            

            // Recurses through every child SchmConn. A child that FindQueries.Schm cannot resolve
            // arrives as null and stops at the guard above.
            foreach(string childId in schm.ChildIds.Keys)
            {
                SchmConn childSchm = FindQueries.Schm(design, childId);

                AddAttachOrgNCpys(design, lcis, childSchm);
            }
        }

        public static void AddOrgNCpy(string k, LayerCopyInfo lci)
        {
            // Uses lci.Layer directly, so the entry must have a layer. Entry 0 from
            // GenerateMfgLayerCopyInfos has none and suits only the design overload below.
            ILayer lyr = lci.Layer;

            IFigure ofig = lyr.FindFigure(k);

            if (ofig == null)
                return;

            IFigure cfig = ofig.Copy();

            cfig.Category = ofig.Category;

            // Orgs and Cpys grow together, so index i of Cpys is always the copy of index i of
            // Orgs.
            lci.Orgs.Add(ofig);
            lci.Cpys.Add(cfig);
        }

        public static void AddOrgNCpys(ICircuitDesign design, Dictionary<int, LayerCopyInfo> lcis, int layerCatg, List<string> keys)
        {
            // Throws if layerCatg has no entry. Keys that are missing on the layer are skipped
            // without notice.
            LayerCopyInfo lci = lcis[layerCatg];

            ILayer lyr = lci.Layer;

            foreach (string key in keys)
            {
                IFigure ofig = null;

                // A null layer, as on entry 0, widens the search to the presentor's whole figure
                // container.
                if (lyr != null)
                {
                    ofig = lyr.FindFigure(key);
                }
                else
                {
                    ofig = design.Presentor.FigureContainer.FindFigure(key);
                }

                if (ofig == null)
                    continue;

                IFigure cfig = ofig.Copy();

                cfig.Category = ofig.Category;

                lci.Orgs.Add(ofig);
                lci.Cpys.Add(cfig);
            }            
        }

        public static ChildInfo GetChildOrgNCpys(ICircuitDesign design, Dictionary<int, LayerCopyInfo> lcis, SchmConn schm, double parentX, double parentY)
        {
            // ParentX and ParentY are only stored here. The collected figures go into this
            // ChildInfo, not into the LayerCopyInfo lists.
            ChildInfo ci = new ChildInfo() { ParentX = parentX, ParentY = parentY };
            
            AddChildOrgNCpys(design, lcis, schm, ci);

            return ci;
        }

        public static void AddChildOrgNCpys(ICircuitDesign design, Dictionary<int, LayerCopyInfo> lcis, SchmConn schm, ChildInfo ci)
        {
            if (schm == null)
                return;

            // Unlike AddAttachOrgNCpys, this also gathers match ids. It reads through the
            // ChildInfo overload, which needs a non-null layer on entries 3, 5 and 8.
            AddOrgNCpys(lcis, 3, new List<string>(schm.MatchIds.Keys), ci);
            AddOrgNCpys(lcis, 3, new List<string>(schm.ChildIds.Keys), ci);
            AddOrgNCpys(lcis, 8, new List<string>(schm.FollowTexts.Values), ci);
            AddOrgNCpys(lcis, 3, new List<string>(schm.FollowSchms.Values), ci);
            AddOrgNCpys(lcis, 5, new List<string>(schm.FollowSchms.Values), ci);                        

            foreach (string matchId in schm.MatchIds.Keys)
            {
                SchmConn matSchm = FindQueries.Schm(design, matchId);
                if (matSchm == null)
                    continue;

                // Only matched schms of dimension or leader-line type are followed further, so
                // their own children and texts are collected with the parent. Other matches
                // contribute only their own figure.
                if(matSchm.Type == (int)EntityType.MfgDimension || matSchm.Type == (int)EntityType.Leaderline)
                    AddChildOrgNCpys(design, lcis, matSchm, ci);
            }

            foreach (string childId in schm.ChildIds.Keys)
            {
                SchmConn childSchm = FindQueries.Schm(design, childId);

                AddChildOrgNCpys(design, lcis, childSchm, ci);
            }
        }

        public static void AddOrgNCpys(Dictionary<int, LayerCopyInfo> lcis, int layerCatg, List<string> keys, ChildInfo ci)
        {
            // Works like the design overload, but results go into ci and a null layer is not
            // handled.
            LayerCopyInfo lci = lcis[layerCatg];

            ILayer lyr = lci.Layer;            

            foreach (string key in keys)
            {
                IFigure ofig = lyr.FindFigure(key);

                if (ofig == null)
                    continue;

                IFigure cfig = ofig.Copy();

                cfig.Category = ofig.Category;

                ci.Orgs.Add(ofig);
                ci.Cpys.Add(cfig);
            }
        }

        public static Dictionary<string, SchmConn> GetChildSchms(ICircuitDesign design, string parentId)
        {
            Dictionary<string, SchmConn> adds = new Dictionary<string, SchmConn>();

            // An unknown parent id yields an empty dictionary rather than null.
            SchmConn parentSchm = FindQueries.Schm(design, parentId);

            if (parentSchm == null)
                return adds;

            AddChildSchms(design, parentSchm, adds);

            return adds;
        }

        public static Dictionary<string, SchmConn> GetParentSchms(ICircuitDesign design, SchmConn schm)
        {
            Dictionary<string, SchmConn> adds = new Dictionary<string, SchmConn>();
            
            if (schm == null)
                return adds;

            // Walks upward through ParentId; the starting schm itself is not added.
            AddParentSchm(design, schm, adds);

            return adds;
        }

        public static Dictionary<string, SchmConn> GetChildSchms(ICircuitDesign design, SchmConn schm)
        {
            Dictionary<string, SchmConn> adds = new Dictionary<string, SchmConn>();

            if (schm == null)
                return adds;

            // Only the descendants are collected; the starting schm is not included.
            AddChildSchms(design, schm, adds);

            return adds;
        }

        private static void AddChildSchms(ICircuitDesign design, SchmConn schm, Dictionary<string, SchmConn> adds)
        {
            if (schm == null)
                return;

            foreach (string childId in schm.ChildIds.Keys)
            {
                SchmConn childSchm = FindQueries.Schm(design, childId);

                if (childSchm == null)
                    continue;

                // The seen check keeps each descendant once, even when several parents list it,
                // and keeps the walk from entering it a second time.
                if (adds.ContainsKey(childId))
                    continue;

                adds.Add(childId, childSchm);

                AddChildSchms(design, childSchm, adds);
            }
        }

        private static void AddParentSchm(ICircuitDesign design, SchmConn schm, Dictionary<string, SchmConn> adds)
        {
            if (schm == null)
                return;

            string parentId = schm.ParentId;

            // A null or empty ParentId marks the top of the chain. A ParentId that does not
            // resolve also ends the walk.
            if (string.IsNullOrEmpty(parentId))
                return;

            SchmConn parentSchm = FindQueries.Schm(design, parentId);

            if (parentSchm == null)
                return;

            if (!adds.ContainsKey(parentId))
                adds.Add(parentId, parentSchm);

            AddParentSchm(design, parentSchm, adds);

        }

        public static IFigure GetRotationDirectionArrow(PointType pt, ILineSegment ls, double dist, double g)
        {
            // The arrow tip is placed on the chosen end point: the start by default, or the end
            // for PointType.EndPoint.
            PointD p = new PointD(ls.X1, ls.Y1);

            if (pt == PointType.EndPoint)
                p = new PointD(ls.X2, ls.Y2);

            List<PointD> arrowPoints = GetArrowPoints(p, g);

            FillPolylineFigure arrow = new FillPolylineFigure(arrowPoints.ToArray(), Color.WhiteSmoke) { IsClosed = true, CanDrawOutline = false };

            // The arrow from GetArrowPoints is mirrored about p.X and then rotated around p by the
            // angle GeometryUtil gives from the line centre to p.
            IFigure arrowDir = arrow.MirrorY(p.X);

            PointD lineDir = new PointD(ls.CenterX, ls.CenterY);

            double angleDeg = GeometryUtil.RotationAngleDegree(lineDir.X, lineDir.Y, p.X, p.Y);

            IFigure rotatDir = arrowDir.RotateAt(angleDeg, p);

            // Equals the full arrow length from GetArrowPoints (3 * g * 0.25).
            double headWid = g * 0.25 * 3;
            
            // v points from the chosen end toward the other end. The move below therefore pulls
            // the arrow inward along the segment by its own length plus dist; e.g. g 4 and dist 1
            // shift it 3 + 1 = 4 units.
            Vector2D v = new Vector2D(ls.X2 - ls.X1, ls.Y2 - ls.Y1);

            if (pt == PointType.EndPoint)
                v = new Vector2D(ls.X1 - ls.X2, ls.Y1 - ls.Y2);

            v.ToNormalize();

            PointD newP = new PointD(0, 0);

            double newDist = headWid + dist;

            newP.X = p.X + v.X * newDist;
            newP.Y = p.Y + v.Y * newDist;

            Vector2D finalV = new Vector2D(newP.X - p.X, newP.Y - p.Y);

            rotatDir.Move(finalV);

            return rotatDir;
        }

        public static Pair<IFigure, IFigure> GetLengthenDirectionArrows(ILineSegment ls, double g)
        {
            Vector2D v = new Vector2D(-(ls.Y2 - ls.Y1), ls.X2 - ls.X1);

            v.ToNormalize();

            v.X = v.X * 0.0;
            v.Y = v.Y * 0.0;

            PointD lsCenter = new PointD(ls.CenterX + v.X, ls.CenterY + v.Y);

            PointD p1 = new PointD(ls.X1 + v.X, ls.Y1 + v.Y);

            PointD p2 = new PointD(ls.X2 + v.X, ls.Y2 + v.Y);

            // Each arrow sits on an end point and is turned by the angle from the line centre
            // toward that end, so the two arrows face opposite ways along the line.
            IFigure arrow1 = GetArrow(p1, lsCenter, g);

            IFigure arrow2 = GetArrow(p2, lsCenter, g);

            return new Pair<IFigure, IFigure>(arrow1, arrow2);
        }

        public static IFigure GetArrow(PointD p, PointD c, double g)
        {
            List<PointD> arrowPoints = GetArrowPoints(p, g);

            FillPolylineFigure arrow = new FillPolylineFigure(arrowPoints.ToArray(), Color.WhiteSmoke) { IsClosed = true, CanDrawOutline = false };

            // The arrow is rotated around its own tip by the angle GeometryUtil gives from c to p,
            // so only its body swings.
            double angleDeg = GeometryUtil.RotationAngleDegree(c.X, c.Y, p.X, p.Y);

            IFigure rotatedArrow = arrow.RotateAt(angleDeg, p);

            return rotatedArrow;
        }

        public static List<PointD> GetArrowPoints(PointD p, double g)
        {
            // All offsets are multiples of a quarter grid step. The seven points outline an arrow
            // that points toward +X with its tip at p.
            double dist = g * 0.25;

            List<PointD> arrowPoints = new List<PointD>();            

            // The tip comes first, then the upper half of the head and shaft, then the lower half
            // mirrored in Y. With g 4 (dist 1) and p at (0,0), the head corners are at (-1, ±1)
            // and the shaft runs from x -1 to -3 at y ±0.5, so the arrow is 3 long and 2 wide.
            arrowPoints.Add(new PointD(p));

            arrowPoints.Add(new PointD(p.X - dist, p.Y + dist));
            arrowPoints.Add(new PointD(p.X - dist, p.Y + dist * 0.5));
            arrowPoints.Add(new PointD(p.X - dist * 3, p.Y + dist * 0.5));

            arrowPoints.Add(new PointD(p.X - dist * 3, p.Y - dist * 0.5));
            arrowPoints.Add(new PointD(p.X - dist, p.Y - dist * 0.5));
            arrowPoints.Add(new PointD(p.X - dist, p.Y - dist));
            
            return arrowPoints;
        }

        public static List<TextFigure> GetCavityFsFromConnectorFigure(ICircuitDesign design, string connectorId)
        {
            // Looks on the Cavity layer for a compound figure named by the connector schm's Id.
            // Null means there is no such compound figure; an empty list means it has no text
            // children.
            ILayer cLayer = AppHelper.GetLayer(design, MfgLayerCategory.Cavity);

            SchmConn cSchm = FindQueries.Schm(design, connectorId);

            CompoundFigure cFig = cLayer.FindFigure(cSchm.Id) as CompoundFigure;

            if (cFig == null)
                return null;

            List<TextFigure> fs = new List<TextFigure>();

            // Only direct children are checked, so texts nested in inner compounds are not
            // returned.
            foreach (IFigure f in cFig.Figures)
            {
                TextFigure tf = f as TextFigure;

                if (tf == null)
                    continue;

                fs.Add(tf);
            }

            return fs;
        }

        public static List<TextFigure> GetCavityFs(ICircuitDesign design, string connectorId)
        {
            SchmConn connSchm = FindQueries.Schm(design, connectorId);

            ILayer cavityLyr = AppHelper.GetLayer(design, MfgLayerCategory.Cavity);

            List<TextFigure> fs = new List<TextFigure>();

            // ChildIds maps a figure id to a type tag, and only entries tagged CitCavityNum are
            // read, in the dictionary's enumeration order. Ids that are absent from the Cavity
            // layer or are not text figures are dropped.
            foreach (KeyValuePair<string, string> b in connSchm.ChildIds)
            {
                string figId = b.Key;
                string figType = b.Value;

                if (figType.Equals(CdtFigType.CitCavityNum))
                {
                    TextFigure f = cavityLyr.FindFigure(figId) as TextFigure;

                    if (f != null)
                        fs.Add(f);
                }
            }

            return fs;
        }

        /// <summary>
        /// Same as the id overload, but takes the connector schm directly instead of looking it up.
        /// </summary>
        public static List<TextFigure> GetCavityFs(ICircuitDesign design, SchmConn connSchm)
        {
            ILayer cavityLyr = AppHelper.GetLayer(design, MfgLayerCategory.Cavity);

            List<TextFigure> fs = new List<TextFigure>();

            foreach (KeyValuePair<string, string> b in connSchm.ChildIds)
            {
                string figId = b.Key;
                string figType = b.Value;

                if (figType.Equals(CdtFigType.CitCavityNum))
                {
                    TextFigure f = cavityLyr.FindFigure(figId) as TextFigure;

                    if (f != null)
                        fs.Add(f);
                }
            }

            return fs;
        }

        public static List<string> UpdateCavityNumbers(List<WireInputData> wids, List<TextFigure> cfs, int uptNumOfCavities)
        {
            List<string> ret = new List<string>();

            int widCvtyNum = 0;

            // The mode is chosen from the last row only. Any digit anywhere in its CavityNum means
            // numbered cavities; otherwise they are lettered. wids must not be empty.
            bool isNumCvty = Regex.IsMatch(wids[wids.Count - 1].CavityNum, @"\d");

            //number cavity
            if (isNumCvty)
            {
                // A value that contains digits but does not parse as a whole (such as "3a") leaves
                // widCvtyNum at 0, so numbering then restarts at 1.
                int.TryParse(wids[wids.Count - 1].CavityNum, out widCvtyNum);


                // Returns the numbers above the last used one, up to the new count. A last value
                // of "4" with uptNumOfCavities 6 gives "5" and "6"; a count of 4 or less gives an
                // empty list.
                for (int i = 1; i <= uptNumOfCavities; i++)
                {
                    if (i <= widCvtyNum)
                        continue;

                    ret.Add(i.ToString());
                }
            }
            else
            {
                // Lettered mode runs only when cfs holds no null entry; otherwise the result stays
                // empty.
                int idx = cfs.FindIndex(c => c == null);

                if (idx == -1)
                {
                    for (int i = 0; i < uptNumOfCavities; i++)
                    {
                        // Index i maps to character 65 + i, which is 'A' for i 0. Indexes 26 and
                        // up fall past 'Z' and are skipped, so at most 26 letters come back.
                        int asciiStart = i + 65;

                        char asciiCvty = Convert.ToChar(asciiStart);

                        if (asciiCvty < 'A' || asciiCvty > 'Z')
                            continue;

                        string cavity = asciiCvty.ToString();

                        // Letters already shown by a cavity text are left out. With 4 cavities and
                        // existing texts A and C, the result is B and D.
                        if (cfs.Any(cf => cf.Text == cavity))
                            continue;

                        ret.Add(cavity);
                    }
                }                
            }

            return ret;
        }

        public static List<WireInputData> GetWireInputDatum(ICircuitDesign design, string connectorId)
        {
            List<WireInputData> widDatum = new List<WireInputData>();

            // Each cavity text yields one row per child of its SchmConn, filled from the matching
            // WhpaContact when the child resolves to one. A child without a contact still gives a
            // row that holds only the cavity id and number.
            List<TextFigure> cavityTfs = GetCavityFs(design, connectorId);

            foreach (TextFigure tf in cavityTfs)
            {
                IText cavity = tf;

                if (cavity == null)
                    continue;                

                // The cavity text's UniqueName also serves as its schm id.
                SchmConn cavitySchm = FindQueries.Schm(design, tf.UniqueName);

                foreach (string childId in cavitySchm.ChildIds.Keys)
                {
                    WireInputData wid = new WireInputData() { CavityId = tf.UniqueName, CavityNum = cavity.Text};

                    WhpaContact c = FindQueries.EntityGeneral<WhpaContact>(design, childId);

                    if(c != null)
                    {
                        wid.Material = c.Material;
                        wid.Name = c.ConnectionName;
                        wid.Csa = c.Csa;
                        wid.Color = c.Color;
                        wid.OptionExpression = c.OptionExpression;
                        wid.AdjLen = c.AdjLen;                        
                        wid.Direction = c.Direction;
                        wid.WireId = c.Id;
                    }                        

                    widDatum.Add(wid);
                }

                // A cavity with no children still gets one bare row, so every cavity appears at
                // least once.
                if (cavitySchm.ChildIds.Count == 0)
                {
                    widDatum.Add(new WireInputData() { CavityId = tf.UniqueName, CavityNum = cavity.Text });
                }
            }

            WireInputDataSorter wis = new WireInputDataSorter(design);
            // Rows are ordered by WireInputDataSorter before returning; the cavity order collected
            // above is not kept.
            widDatum.Sort(new Comparison<WireInputData>(wis.Sort));

            return widDatum;
        }

        public static double GetWireSpecElementTxtHeight(ICircuitDesign design, SchmConn cvtySchm)
        {
            // The text height is 57.5% of the wire name cell's height, e.g. a cell 4 high gives
            // 2.3. Without a cell, the height falls back to 2.0.
            IRectangle2D fitbox = FindCellRectInCavityInfoTable(design, cvtySchm, TagName.CitWireName);

            if (fitbox != null)
            {
                return fitbox.Height * 0.575;
            }
            else
                return 2.0;
        }

        public static IRectangle2D FindCellRectInCavityInfoTable(ICircuitDesign design, SchmConn cvtySchm, string tag)
        {
            string cvtTblId = "";

            // The first MatchIds entry tagged CitRow names the cavity info table; any later CitRow
            // entries are ignored.
            foreach (KeyValuePair<string, string> kvp in cvtySchm.MatchIds)
            {
                string matchId = kvp.Key;
                string matchType = kvp.Value;

                if (!matchType.Equals(CdtFigType.CitRow))
                    continue;

                cvtTblId = matchId;
                break;
            }

            if (string.IsNullOrEmpty(cvtTblId))
                return null;

            ILayer cvtyLayer = AppHelper.GetLayer(design, MfgLayerCategory.Cavity);

            CompoundFigure cvtTable = cvtyLayer.FindFigure(cvtTblId) as CompoundFigure;

            if (cvtTable == null)
                return null;

            // Returns the fit box of the first direct child whose Tag is a non-empty string equal
            // to tag. Children with other tags or non-string tags are passed over.
            foreach (IFigure f in cvtTable.Figures)
            {
                string ftag = f.Tag as string;

                if (string.IsNullOrEmpty(ftag))
                    continue;

                if (!ftag.Equals(tag))
                    continue;

                return f.FitBox;
            }

            return null;
        }

        public static IRectangle2D FindCellRectInCavityInfoTable(ICircuitDesign design, IFigure cvtTable, string tag)
        {
            // cvtTable must be a CompoundFigure. This overload searches it directly, without going
            // through the schm and the layer.
            CompoundFigure cvtfig = cvtTable as CompoundFigure;

            foreach (IFigure f in cvtfig.Figures)
            {
                string ftag = f.Tag as string;

                if (string.IsNullOrEmpty(ftag))
                    continue;

                if (!ftag.Equals(tag))
                    continue;

                return f.FitBox;
            }

            return null;
        }

        public static List<string> Options(ICircuitDesign d, string module)
        {
            // A module without an option manager gives an empty list; otherwise the entity keys
            // are returned as option names.
            EntityManager opMgr = d.Project.GetOptionMgrFromDB(module);

            if (opMgr == null)
                return new List<string>();

            return new List<string>(opMgr.Entities.Keys);
        }

        public static Dictionary<string, List<WhpaContact>> Contacts(ICircuitDesign d)
        {
            List<WhpaContact> wcs = d.CDocument.EntityMgr.Convert<WhpaContact>();

            Dictionary<string, List<WhpaContact>> ret = new Dictionary<string, List<WhpaContact>>();

            // Groups contacts by ConnectionName. Within each group, contacts keep their order from
            // the entity manager.
            foreach (WhpaContact wc in wcs)
            {
                if (!ret.ContainsKey(wc.ConnectionName))
                    ret.Add(wc.ConnectionName, new List<WhpaContact>());

                ret[wc.ConnectionName].Add(wc);
            }

            return ret;
        }

        public static List<WireInputData> CopyWids(List<WireInputData> wis)
        {
            List<WireInputData> nwis = new List<WireInputData>();

            foreach (WireInputData wi in wis)
            {
                // Each row is copied through the WireInputData copy constructor, so the new list
                // holds new row objects.
                WireInputData nwi = new WireInputData(wi);
                nwis.Add(nwi);
            }

            return nwis;
        }

        public static List<WireInputData> CopyWids(List<WireInputData> wis, Dictionary<string, WireInputData> uptWis, Dictionary<string, string> contactIds)
        {
            List<WireInputData> nwis = new List<WireInputData>();

            foreach (WireInputData wi in wis)
            {
                WireInputData nwi = new WireInputData(wi);

                // A row is updated only when its wire name has an updated row and its WireId is
                // listed in contactIds. Even then, only Material, Csa and Color change.
                if (uptWis.ContainsKey(wi.Name) && contactIds.ContainsKey(wi.WireId))
                {
                    WireInputData uwi = uptWis[wi.Name];

                    nwi.Material = uwi.Material;
                    nwi.Csa = uwi.Csa;
                    nwi.Color = uwi.Color;                   
                }

                nwis.Add(nwi);
            }

            return nwis;
        }

        public static Dictionary<string, WireInputData> ToWidsByWireName(List<WireInputData> wis)
        {
            Dictionary<string, WireInputData> widsByWireName = new Dictionary<string, WireInputData>();

            foreach (WireInputData wi in wis)
            {
                // When names repeat, the first row with that name is kept.
                if (!widsByWireName.ContainsKey(wi.Name))
                    widsByWireName.Add(wi.Name, wi);
            }

            return widsByWireName;
        }

        public static List<SchmConn> FindAllChilds(ICircuitDesign design, SchmConn rootSchm)
        {
            List<SchmConn> childs = new List<SchmConn>();

            // Collects descendants depth first, each parent before its own children; the root
            // itself is not included.
            FindAllChildRecursive(design, rootSchm, childs);

            return childs;
        }

        private static void FindAllChildRecursive(ICircuitDesign design, SchmConn schm, List<SchmConn> childs)
        {
            if(schm == null)
                return;

            foreach (string childId in schm.ChildIds.Keys)
            {
                // Unlike AddChildSchms, there is no seen check, so a schm reachable from two
                // parents is listed twice. Unresolved ids are not listed, and their recursion
                // stops at the null guard.
                SchmConn childSchm = FindQueries.Schm(design, childId);

                if(childSchm != null)
                    childs.Add(childSchm);

                FindAllChildRecursive(design, childSchm, childs);
            }
        }

        #endregion
        
        /// <summary>
        /// 주어진 figure에 대한 category를 라벨로 하는, 제조 카테고리를 판단해주는 메서드
        /// default로 entityType에 대한 정보가 설정 된 경우에만 고려하고, 레이어에 대해서는 미고려
        /// </summary>
        public static bool IsMfgConnectorType(int catg)
        {
            // Exactly these three CatgVis categories count as connector types; any other category
            // gives false.
            if (catg == (int)CatgVis.Connector || catg == (int)CatgVis.MatchingConnector || catg == (int)CatgVis.MatchingConnectorWithCavityTable)
            {
                return true;
            }
 
            return false;
        }

        /// <summary>
        /// * 샘플 figure 수정 금지
        /// 어떤 cavity figure가 주어졌을 때, 해당 cavity figure에 대한 현황과 일치하거나 가장 유사한 것으로, 샘플 figure를 찾아서 boundary를 반환해주는 메서드
        /// cavity figure에 주어진 matchId에 대해, layer를 market으로 lookup 하여 figure의 존재 여부를 확인(remove된 경우 등)
        /// </summary>
        public static IRect FindCavitySampleCellRect(ILayer lyr, SchmConn cavitySchm)
        {            
            if (cavitySchm == null)
                return null;

            foreach (string matchId in cavitySchm.MatchIds.Keys)
            {
                // Match ids are tried in order. The first one that resolves to a compound figure
                // on lyr whose first child is an IRect wins.
                CompoundFigure sample = lyr.FindFigure(matchId) as CompoundFigure;

                if (sample == null)
                    continue;

                if (sample.Figures.Count == 0)
                    continue;

                // Only the first child is checked. The returned IRect is the sample's own child,
                // not a copy.
                IRect smpRect = sample.Figures[0] as IRect;

                if (smpRect == null)
                    continue;

                return smpRect;
            }

            return null;
        }
        /// <summary>
        /// * line의 figure의 속성 변경.
        /// </summary>
        public static void MakeOrthogonal(ILineSegment ls, bool p2Dragging)
        {
            if (ls == null)
                return;

            // The shorter of the two spans is collapsed: a mostly vertical line becomes vertical,
            // otherwise horizontal, and equal spans count as horizontal. The dragged end moves
            // while the other stays, e.g. dragging P2 of (0,0)-(3,10) gives (0,0)-(0,10).
            double xAbsDifference = Math.Abs(ls.X2 - ls.X1);
            double yAbsDifference = Math.Abs(ls.Y2 - ls.Y1);

            if (xAbsDifference < yAbsDifference)
            {
                if (p2Dragging)
                {
                    ls.X2 = ls.X1;
                }
                else
                {
                    ls.X1 = ls.X2;
                }
            }
            else
            {
                if (p2Dragging)
                {
                    ls.Y2 = ls.Y1;
                }
                else
                {
                    ls.Y1 = ls.Y2;
                }
            }
        }

        /// <summary>
        /// 주어진 선분과 화살표 종류(시작 또는 끝) 및 반지름 여부에 따라 화살표 방향설정하여 주는 메서드.
        /// </summary>
        public static FillPolylineFigure MakeDimensionArrow(IView view, ILineSegment ls, bool atStartPoint, bool leaderLine)
        {
            if (ls == null)
                return null;

            double pntsDistance = ls.Length;

            // Leader lines shorter than this get no arrow, and the method returns null, so callers
            // must allow for that.
            double minArrowLength = 3.125;

            if (pntsDistance < minArrowLength && leaderLine)            
            {
                return null;
            }

            double x1 = ls.X1;
            double y1 = ls.Y1;

            Vector2D v = new Vector2D(ls.X2 - ls.X1, ls.Y2 - ls.Y1);
            v.ToNormalize();

            // By default v is flipped only for the end arrow. Each arrow's base then lies inside
            // the line, with its tip at its own end.
            bool arrowReverse = !atStartPoint;
            
            // Dimension lines shorter than 5.25 have no room for inside arrows. The start arrow
            // flips and the end arrow keeps v, putting both arrows outside the line and pointing
            // inward. For (0,0)-(4,0), the start base lands at (-2.5,0) and the end base at
            // (6.5,0).
            if (!leaderLine && pntsDistance < 5.25)
            {
                arrowReverse = true;
                if (!atStartPoint)
                    arrowReverse = false;
            }

            if (!atStartPoint)
            {                
                x1 = ls.X2;
                y1 = ls.Y2;
            }

            if (arrowReverse)
            {
                v.X = -v.X;
                v.Y = -v.Y;
            }

            double scale = 1.0;

            List<IFigure> fs;
            // The scale comes from the last compound figure among the view's highlightable
            // figures. With none, arrows keep their base size.
            if ((fs = view.HilightableFigures) != null)
            {
                foreach (IFigure f in fs)
                {
                    CompoundFigure fc;

                    if ((fc = f as CompoundFigure) != null)
                    {
                        scale = fc.ScaleFactor;
                    }
                }
            }

            Vector2D p1 = new Vector2D(x1 + v.X * ArrowLength * scale, y1 + v.Y * ArrowLength * scale);

            // Perpendiculars on both sides of the shaft give the two base corners; the tip is the
            // line end itself.
            Vector2D left = new Vector2D(-v.Y, v.X);
            Vector2D right = new Vector2D(-left.X, -left.Y);

            double lx = p1.X + left.X * HalfWidth * scale;
            double ly = p1.Y + left.Y * HalfWidth * scale;

            double rx = p1.X + right.X * HalfWidth * scale;
            double ry = p1.Y + right.Y * HalfWidth * scale;

            List<PointD> pos = new List<PointD>()
            {
                new PointD(x1, y1),
                new PointD(lx, ly),
                new PointD(rx, ry),
            };

            // The arrow is filled and stroked in the colour complementary to the view's surface.
            Color arrowColor = GraphicsHelper.GetComplementaryColor(view.SurfaceColor);

            FillPolylineFigure arrow = new FillPolylineFigure(pos.ToArray(), arrowColor)
            {
                StrokeColor = arrowColor,
            };

            return arrow;
        }

        /// <summary>
        /// Linear Alignment dimension의 축 라인 및 각 dimension 화살표 선분을 이동시켜주는 메서드
        /// </summary>
        public static List<IFigure> UpdateLinearAlignDimensionFigures(IView view, PointD bp, PointD sp, PointD ep)
        {
            // sp와 ep를 지나는 바운더리 직교선을 찾고, bp를 맞닿는 직교선을 찾아서 해당 위치로 선을 재조정함.
            Vector2D slp1 = new Vector2D(ep.X - sp.X, ep.Y - sp.Y);
            // slp1 and slp2 run along sp to ep in both directions, and nslp1 and nslp2 along its
            // normal in both directions. Rays in both senses are needed because bp may lie on
            // either side, and the feet may fall before or after bp.
            slp1.ToNormalize();

            Vector2D slp2 = new Vector2D(-slp1.X, -slp1.Y);

            Vector2D nslp1 = new Vector2D(-slp1.Y, slp1.X);
            Vector2D nslp2 = new Vector2D(-nslp1.X, -nslp1.Y);

            Vector2D bpv = new Vector2D(bp.X, bp.Y);

            // ip1 and ip2 are where the line through bp, parallel to sp-ep, meets the normals
            // through sp and ep; they are the feet of sp and ep on that line.
            PointD ip1 = IntersectionPoint(bpv, slp1, slp2, new Vector2D(sp.X, sp.Y), nslp1, nslp2);
            PointD ip2 = IntersectionPoint(bpv, slp1, slp2, new Vector2D(ep.X, ep.Y), nslp1, nslp2);

            SegmentFigure ls = new SegmentFigure(ip1, ip2);

            SegmentFigure rl1 = MakeRefLine(sp, ip1);
            SegmentFigure rl2 = MakeRefLine(ep, ip2);

            // The arrows are built in non-leader mode, so they never come back null here and flip
            // outside on short lines.
            FillPolylineFigure arrow1 = MakeDimensionArrow(view, ls, true, false);
            FillPolylineFigure arrow2 = MakeDimensionArrow(view, ls, false, false);

            // The returned list is ordered: dimension line, the two reference lines, then the
            // start arrow and the end arrow.
            List<IFigure> fs = new List<IFigure>()
            {
                ls,
                rl1,
                rl2,
                arrow1,
                arrow2,
            };

            return fs;
        }

        /// <summary>
        /// 텍스트 피겨 형성 및 회전 하여 주는 메서드            
        /// 회전 시, 항상 라인과 평행을 이루도록, 특히 180도 각도에서도 좌표의 위치가 이동되도록 주의해야 함.
        /// </summary>
        public static TextFigure MakeDimensionText(IView view, ILineSegment ls, double textHeight, string dimFormat)
        {
            double v = ls.Length;
            // The text is the line length in dimFormat, e.g. a length of 12.345 with "0.00" gives
            // "12.35".
            string vStr = v.ToString(dimFormat);

            PointD c = new PointD(ls.CenterX, ls.CenterY);
            TextFigure newFig = new TextFigure(vStr, c, textHeight);

            // Bound boxes are set from the view handler before FitBox is read for centring.
            FigureItemUtil.SetTextBoundBoxes(newFig, view.ViewHandler);

            double centerX = newFig.FitBox.CenterX;
            double centerY = newFig.FitBox.CenterY;

            // Moves the text so its box centre lands on the line centre, which is also the pivot
            // for the rotation below.
            Vector2D mv = new Vector2D(c.X - centerX, c.Y - centerY);

            newFig.Move(mv);

            PointD rp = new PointD(newFig.FitBox.CenterX, newFig.FitBox.CenterY);

            double a = GeometryUtil.GetAngle(ls.X1, ls.Y1, ls.X2, ls.Y2);

            PointD p1 = new PointD(ls.X1, ls.Y1);
            PointD p2 = new PointD(ls.X2, ls.Y2);

            //회전각 조정
            if (a > 90 && a < 270)
            {
                // For angles strictly between 90 and 270, the endpoints are swapped and the angle
                // is recomputed from the reversed direction. A line drawn either way is then
                // rotated alike; exactly 90 and 270 are left as they are.
                UsefulUtil.Swap(ref p1, ref p2);

                a = GeometryUtil.GetAngle(p1, p2);
            }

            newFig = newFig.RotateAt(a, rp) as TextFigure;

            // 좌표 이동
            double temp = textHeight * 0.5 + DimensionTextOffset;

            // The offset runs along the left normal of p1 to p2. Because p1 and p2 may have been
            // swapped, both drawing directions of a line put the text on the same side.
            Vector2D lineSlope = new Vector2D(p2.X - p1.X, p2.Y - p1.Y);
            lineSlope.ToNormalize();

            Vector2D lineNormal = new Vector2D(-lineSlope.Y, lineSlope.X);

            lineNormal.X = lineNormal.X * temp;
            lineNormal.Y = lineNormal.Y * temp;

            newFig.Move(lineNormal);

            return newFig;
        }

        private static PointD IntersectionPoint(Vector2D lmp, Vector2D lfv, Vector2D lrv, Vector2D indicator, Vector2D fnv, Vector2D rnv)
        {
            // Tries the four ray pairings in turn with tolerance 1e-8 and returns the first hit;
            // an empty PointD means no hit.
            PointD ip1 = IntersectionAlgorithm.RayRay(lmp, lfv, indicator, fnv, 1e-8);

            if (!ip1.IsEmpty)
                return ip1;

            PointD ip2 = IntersectionAlgorithm.RayRay(lmp, lfv, indicator, rnv, 1e-8);

            if (!ip2.IsEmpty)
                return ip2;

            PointD ip3 = IntersectionAlgorithm.RayRay(lmp, lrv, indicator, fnv, 1e-8);

            if (!ip3.IsEmpty)
                return ip3;

            PointD ip4 = IntersectionAlgorithm.RayRay(lmp, lrv, indicator, rnv, 1e-8);

            if (!ip4.IsEmpty)
                return ip4;

            // If no pairing meets, (0,0) is returned.
            return new PointD(0, 0);
        }

        private static SegmentFigure MakeRefLine(PointD p1, PointD p2)
        {
            double dist = GeometryUtil.GetDistance(p1, p2);

            // Points closer than 0.0001 give a zero-length segment at p1, so a near-zero vector is
            // never normalised.
            if (dist < 0.0001)
                return new SegmentFigure(p1.X, p1.Y, p1.X, p1.Y);

            Vector2D v = new Vector2D(p2.X - p1.X, p2.Y - p1.Y);
            v.ToNormalize();

            double extLen = DimensionHelperLineExtLen;
            // Extends past p2, away from p1, e.g. p1 (0,0) and p2 (0,10) give an end at (0,11.25).
            PointD ep = new PointD(p2.X + v.X * extLen, p2.Y + v.Y * extLen);

            return new SegmentFigure(p1, ep);
        }

        /// <summary>
        /// 선분에 대한 속성 변경
        /// </summary>
        public static void SetLine(ILineSegment srcLs, ILineSegment dstLs)
        {
            if (srcLs == null || dstLs == null)
                return;

            dstLs.X1 = srcLs.X1;
            dstLs.Y1 = srcLs.Y1;
            dstLs.X2 = srcLs.X2;
            dstLs.Y2 = srcLs.Y2;
        }
        /// <summary>
        /// 역순으로 선분에 대한 속성 변경
        /// </summary>
        public static void RevSetLine(ILineSegment srcLs, ILineSegment dstLs)
        {
            if (srcLs == null || dstLs == null)
                return;

            // The endpoints are swapped in the destination: dst's start becomes src's end.
            dstLs.X1 = srcLs.X2;
            dstLs.Y1 = srcLs.Y2;
            dstLs.X2 = srcLs.X1;
            dstLs.Y2 = srcLs.Y1;
        }

        /// <summary>
        /// 마이크로 그리드의 조정을 통한 마이크로 그리드 만족 여부 상황에 대한 여부를 판단하는 메서드.
        /// </summary>
        public static bool ProperMfgSegment(double length, double mimOneUnitLength)
        {
            // The tolerance is 2.5% of the unit. With a unit of 2, the check fails when the
            // snapped length is below 1.95, e.g. a snapped length of 0, and passes at 2.
            double rSnapLength = GeometryUtil.SnapToGrid(length, mimOneUnitLength);

            double dif = mimOneUnitLength * 0.025;

            if(rSnapLength + dif < mimOneUnitLength)
                return false;

            return true;
        }

        /// <summary>
        /// 현 선분에 대한 orthogonal한 포인트를 구하여 주는 메서드
        /// </summary>
        public static PointD OrthogonalPoint(ILineSegment ls, bool startControlPoint)
        {
            PointD sp = new PointD(ls.X1, ls.Y1);
            PointD ep = new PointD(ls.X2, ls.Y2);

            // When the start control point moves, the end point is the anchor and the start is
            // adjusted; otherwise the start anchors and the end moves.
            if (startControlPoint)
                return OrthogonalPoint(ep, sp);
            else
                return OrthogonalPoint(sp, ep);
        }

        public static PointD OrthogonalPoint(PointD p1, PointD p2)
        {
            // Keeps p2 but takes from p1 the coordinate with the smaller difference, so p1 to the
            // result is axis-aligned. p1 (0,0) and p2 (3,10) give (0,10); equal differences give a
            // horizontal result.
            PointD ep = new PointD(p2);

            double xAbsDifference = Math.Abs(p2.X - p1.X);
            double yAbsDifference = Math.Abs(p2.Y - p1.Y);

            if (xAbsDifference < yAbsDifference)
            {
                ep.X = p1.X;
            }
            else
            {
                ep.Y = p1.Y;
            }

            return ep;
        }
        /// <summary>
        /// 기준 선분과 평행한 포인트를 구하여 주는 메서드
        /// </summary>
        public static PointD ParallelPoint(ILineSegment parallelRefLs, ILineSegment applyLs, bool reverse)
        {
            double x0 = applyLs.X1;
            double y0 = applyLs.Y1;

            // With reverse set, the walk starts from applyLs's end instead of its start.
            if (reverse)
            {   
                x0 = applyLs.X2;
                y0 = applyLs.Y2;
            }

            double initDist = applyLs.Length;
            
            ILineSegment ils = parallelRefLs;
            Vector2D v = new Vector2D(ils.X2 - ils.X1, ils.Y2 - ils.Y1);
            v.ToNormalize();

            // The result lies applyLs's length away along the reference direction. A reference of
            // (0,0)-(0,5) and applyLs (1,1)-(4,5), which is 5 long, give (1,6).
            double x = x0 + initDist * v.X;
            double y = y0 + initDist * v.Y;

            PointD edp = new PointD(x, y);

            return edp;
        }

        /// <summary>
        /// 기본 로직이유지, 반전 여부에 대해 조절 가능하도록 제작
        /// </summary>
        public static PointD FitToUnitLengthPoint(ILineSegment ls, double oneUnit, bool startControlPoint)
        {
            // The length is snapped to the unit grid and measured from the fixed end. With
            // startControlPoint set, the copy is reversed so the anchor is X2,Y2 and the returned
            // point replaces the start. ls itself is not changed.
            double lslength = GeometryUtil.SnapToGrid(ls.Length, oneUnit);

            LineSegment nls = new LineSegment(ls);

            if (startControlPoint)
                RevSetLine(ls, nls);

            Vector2D v = Slope(nls);
            
            double x = nls.X1 + lslength * v.X;
            double y = nls.Y1 + lslength * v.Y;

            return new PointD(x, y);
        }

        /// <summary>
        /// 라인의 중앙으로 가는 mv를 구하여 주는 메서드
        /// </summary>
        public static Vector2D ToLineCenterMv(ILineSegment ls, IRectangle2D r, double length)
        {
            Vector2D v = Slope(ls);

            double oldX = r.CenterX;
            double oldY = r.CenterY;
            
            double lx = ls.X1;
            double ly = ls.Y1;

            // Takes half the given length along the line from X1,Y1. Passing ls.Length puts r's
            // centre on the line midpoint, e.g. line (0,0)-(10,0) and a box centred at (2,3) give
            // a move of (3,-3).
            double ld = length * 0.5;

            Vector2D mv = new Vector2D(lx + ld * v.X - oldX, ly + ld * v.Y - oldY);

            return mv;
        }

        public static Vector2D Slope(ILineSegment ls)
        {
            // Unit direction from the start to the end, shared by the helpers above.
            Vector2D slp = new Vector2D(ls.X2 - ls.X1, ls.Y2 - ls.Y1);
            slp.ToNormalize();

            return slp;
        }        
    }
    }
