/*
 * Static helpers for a circuit-design editor. They decide from figure categories and selection
 * counts whether rotate, mirror, scale, move and their manufacturing variants are allowed, and
 * they wrap figure changes and moves into actions. They walk SchmConn parent, child, match and
 * follow id maps recursively to gather original figures plus category-preserving copies per
 * manufacturing layer, read cavity and wire-input data from the CAVITY_INFO layer, and build arrow
 * and dimension figures or constrain line segments. The methods share no mutable state. The
 * manufacturing copy helpers expect the dictionary from GenerateMfgLayerCopyInfos, keyed by
 * MfgLayerCategory, so every category they index is present.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.AccessControl;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor.Action;
using DevExpress.XtraTreeList;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Edit
{
    public static class EditHelper
    {
        /// <summary>
        /// Distance from an arrow tip back to its base in MakeDimensionArrow.
        /// </summary>
        public const double ArrowLength = 2.5;
        /// <summary>
        /// Offset from the arrow base to each of its two side corners in MakeDimensionArrow, so the
        /// base is twice this wide.
        /// </summary>
        public const double HalfWidth = 0.42500000000000004;
        public const double DimensionTextHeight = 2.5;
        /// <summary>
        /// Added to half the text height in MakeDimensionText to give the perpendicular gap between
        /// a dimension line and its text.
        /// </summary>
        public const double DimensionTextOffset = 0.625;
        /// <summary>
        /// How far MakeRefLine extends a reference line past the dimension line.
        /// </summary>
        public const double DimensionHelperLineExtLen = 1.25;
        public const string LeaderlineDimensionTag = "Leaderline";
        public const string LinearAlignDimensionTag = "LinearAlign";

        /// <summary>
        /// Margin is one horizontal grid step scaled, e.g. GridStepX 2.5 at scale 2 gives 5.
        /// </summary>
        public static double GetTextMargin(ICircuitDesign diagram, double scale)
        {
            return diagram.Sheet.GridStepX * scale;
        }

        #region 변형처리가능여부판별

        /// <summary>
        /// True as soon as one figure's category is not passed by the skip filter. Returns false
        /// for an empty sequence or when the filter passes every category.
        /// </summary>
        public static bool CanRotate(IEnumerable<IFigure> fs)
        {
            DefaultSkipFilter dsf = new DefaultSkipFilter();
            foreach (IFigure f in fs)
            {
                if (!dsf.Pass(f.Category)) return true;
            }
            return false;
        }

        public static bool CanMfgRotate(IEnumerable<IFigure> fs)
        {
            // The dictionary is used only as a set of blocked categories and its values are never
            // read. Any figure in one of these four categories blocks the operation, and an empty
            // sequence yields true.
            Dictionary<int, int> pass = new Dictionary<int, int> { { -7000, 0 }, { -6999, 0 }, { -9998, 0 }, { -7999, 0 } };
            foreach (IFigure f in fs)
            {
                if (pass.ContainsKey(f.Category)) return false;
            }
            return true;
        }

        /// <summary>
        /// Mirroring follows exactly the same category rule as rotation.
        /// </summary>
        public static bool CanMirror(IEnumerable<IFigure> fs)
        {
            return CanRotate(fs);
        }

        /// <summary>
        /// Manufacturing mirror, scale, align and move all share the blocked-category set of
        /// CanMfgRotate.
        /// </summary>
        public static bool CanMfgMirror(IEnumerable<IFigure> fs)
        {
            return CanMfgRotate(fs);
        }

        /// <summary>
        /// A null design or an empty selection gives false before the private category check runs
        /// on the selected figures.
        /// </summary>
        public static bool CanScale(ICircuitDesign diagram)
        {
            if (diagram == null) return false;
            int selCnt = diagram.Presentor.SelectionService.SelectionFigures.Count;
            if (selCnt <= 0) return false;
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

        /// <summary>
        /// Same guards as CanScale, followed by the private move check on the selected figures.
        /// </summary>
        public static bool CanMove(ICircuitDesign diagram)
        {
            if (diagram == null) return false;
            int selCnt = diagram.Presentor.SelectionService.SelectionFigures.Count;
            if (selCnt <= 0) return false;
            return CanMove(diagram.Presentor.SelectionService.SelectionFigures.Values);
        }

        public static bool CanMfgMove(IEnumerable<IFigure> fs)
        {
            return CanMfgRotate(fs);
        }

        /// <summary>
        /// Rejects negative, NaN and infinite factors, and any factor strictly inside the tolerance
        /// band around 1. With tolerance 0.001, 1.0005 gives false and 1.001 gives true because
        /// both bounds are exclusive. Zero is not rejected: it is not negative and lies outside the
        /// band.
        /// </summary>
        public static bool ValidScaleFactor(ICircuitDesign diagram, double factor)
        {
            if (factor < 0d || double.IsNaN(factor) || double.IsInfinity(factor)) return false;
            double tolerence = diagram.App.Settings.Tolerence;
            double down = 1d - tolerence;
            double up = 1d + tolerence;
            if (factor > down && factor < up) return false;
            return true;
        }

        /// <summary>
        /// Fails for part_schm or connector_schm and for any positive category, so only
        /// non-positive categories outside those two pass. An empty sequence gives true, but the
        /// public overload never calls this with an empty selection.
        /// </summary>
        private static bool CanScale(IEnumerable<IFigure> fs)
        {
            EntityType et;
            foreach (IFigure f in fs)
            {
                et = (EntityType)f.Category;
                if (et == EntityType.part_schm || et == EntityType.connector_schm) return false;
                if (f.Category > 0) return false;
            }
            return true;
        }

        /// <summary>
        /// Like the private CanScale, but connector_schm is not named here. It is rejected only if
        /// its value is positive.
        /// </summary>
        private static bool CanMove(IEnumerable<IFigure> fs)
        {
            EntityType et;
            foreach (IFigure f in fs)
            {
                et = (EntityType)f.Category;
                if (et == EntityType.part_schm) return false;
                if (f.Category > 0) return false;
            }
            return true;
        }

        /// <summary>
        /// Resolves the selection service and figure container from the design's presentor and
        /// delegates.
        /// </summary>
        public static IAction GetChangeGeomAction(ICircuitDesign diagram, ILayer lyr, IFigure orgGeom, IFigure chgGeom)
        {
            return GetChangeGeomAction(diagram.Presentor.SelectionService, diagram.Presentor.FigureContainer, lyr, orgGeom, chgGeom);
        }

        /// <summary>
        /// Null on either figure yields null. Before the action is built, orgGeom.SetStrokeStyle is
        /// called with chgGeom, and when both are text the original's font family and style are set
        /// on chgGeom. These calls happen even though the method only returns an action. A
        /// controller registered under the original's unique name is carried through a
        /// ControllerMaintainAction attached to the change action.
        /// </summary>
        public static IAction GetChangeGeomAction(ISelectionService svc, IFigureContainer fc, ILayer lyr, IFigure orgGeom, IFigure chgGeom)
        {
            if (orgGeom == null || chgGeom == null) return null;
            orgGeom.SetStrokeStyle(chgGeom);
            IText org = orgGeom as IText;
            IText chg = chgGeom as IText;
            if (org != null && chg != null) chg.SetFont(org.FontFamilyName, org.FontStyle);

            IFigureController ctrler = null;
            if (svc.FigureControllers.ContainsKey(orgGeom.UniqueName)) ctrler = svc.FigureControllers[orgGeom.UniqueName];
            ControllerMaintainAction cma = null;
            if (ctrler != null) cma = new ControllerMaintainAction(svc, ctrler, orgGeom, chgGeom);
            return new ChangeFigureAction(orgGeom, chgGeom, lyr, svc, fc) { ControllerMaintainAction = cma };
        }

        /// <summary>
        /// The move is not executed here. It is appended to AfterMouseUpActions, and it uses the
        /// micro-grid total when MicroGridMove is on and the plain logical total otherwise.
        /// </summary>
        public static void AddMoveAction(ISelectionService svc, IFigure f)
        {
            MoveAction ma;
            if (!svc.FigureMoveOffset.MicroGridMove)
            {
                ma = new MoveAction(f, new Vector2D(svc.FigureMoveOffset.TotalLogicalMovement));
                svc.AfterMouseUpActions.Add(ma);
            }
            else
            {
                ma = new MoveAction(f, new Vector2D(svc.FigureMoveOffset.TotalMicroGridLogicalMovement));
                svc.AfterMouseUpActions.Add(ma);
            }
        }

        #endregion

        #region 영역선택

        /// <summary>
        /// Bounding box of the fit boxes of figures the skip filter does not pass. Top tracks the
        /// maximum and Bottom the minimum, so y grows upward and the rectangle is built from (left,
        /// bottom, width, height). Fit boxes x 1..4 and 3..7 with y 0..2 give Rectangle2D(1, 0, 6,
        /// 2). With no counted figure the sentinels remain and width and height come out as
        /// negative infinity before snapping.
        /// </summary>
        public static IRectangle2D GetDocumentRegion(IEnumerable<IFigure> fs, SelectionType selType, double grid)
        {
            double l = double.MaxValue;
            double r = double.MinValue;
            double t = double.MinValue;
            double b = double.MaxValue;
            DefaultSkipFilter sf = new DefaultSkipFilter();

            IRectangle2D rect;
            foreach (IFigure f in fs)
            {
                if (sf.Pass(f.Category)) continue;
                rect = f.FitBox;
                if (rect.Left < l) l = rect.Left;
                if (rect.Right > r) r = rect.Right;
                if (rect.Top > t) t = rect.Top;
                if (rect.Bottom < b) b = rect.Bottom;
            }

            // Edges are snapped to the grid only when the selection holds at least one figure with
            // a non-negative category.
            if (selType == SelectionType.Mixed || selType == SelectionType.OnlyGrid)
            {
                l = GeometryUtil.SnapToGrid(l, grid);
                r = GeometryUtil.SnapToGrid(r, grid);
                t = GeometryUtil.SnapToGrid(t, grid);
                b = GeometryUtil.SnapToGrid(b, grid);
            }
            return new Rectangle2D(l, b, r - l, t - b);
        }

        /// <summary>
        /// Negative categories count as free-layer figures, and zero or positive ones count as grid
        /// figures. An empty sequence yields None.
        /// </summary>
        public static SelectionType GetSelectionType(IEnumerable<IFigure> selectedFigures)
        {
            int normalCnt = 0;
            int freeLayerCnt = 0;
            foreach (IFigure f in selectedFigures)
            {
                int catg = f.Category;
                if (catg < 0)
                {
                    freeLayerCnt++;
                }
                else
                {
                    normalCnt++;
                }
            }
            if (freeLayerCnt > 0 && normalCnt > 0) return SelectionType.Mixed;
            if (freeLayerCnt == 0 && normalCnt > 0) return SelectionType.OnlyGrid;
            if (freeLayerCnt > 0 && normalCnt == 0) return SelectionType.OnlyFree;
            return SelectionType.None;
        }

        /// <summary>
        /// Scales the drawing by 15 and draws each note at x 0 and y 1.2 times its index in scaled
        /// units, i.e. 18 device units apart. ResetTransform at the end clears any transform the
        /// caller had set as well, not only this scale.
        /// </summary>
        public static void DrawNoteGraphics(Graphics g, IEnumerable<NoteGraphics> notes)
        {
            if (notes == null) return;
            g.ScaleTransform(15, 15);
            float cnt = 0;
            foreach (NoteGraphics note in notes)
            {
                g.DrawString(note.Content, GraphicsFactory.GetFont(note.FontName), note.Brush, 0, 1.2f * cnt);
                cnt++;
            }
            g.ResetTransform();
        }

        #endregion

        #region 제조도면관련함수

        /// <summary>
        /// Builds one LayerCopyInfo per manufacturing category, looking each layer up by the enum
        /// member's name.
        /// </summary>
        public static Dictionary<int, LayerCopyInfo> GenerateMfgLayerCopyInfos(ICircuitDesign design)
        {
            Dictionary<int, LayerCopyInfo> lcis = new Dictionary<int, LayerCopyInfo>();
            List<Pair<int, string>> lc = new List<Pair<int, string>>();
            lc.Add(new Pair<int, string>((int)MfgLayerCategory.FREE, MfgLayerCategory.FREE.ToString()));
            lc.Add(new Pair<int, string>((int)MfgLayerCategory.PLANE, MfgLayerCategory.PLANE.ToString()));
            lc.Add(new Pair<int, string>((int)MfgLayerCategory.SCHEMATIC, MfgLayerCategory.SCHEMATIC.ToString()));
            lc.Add(new Pair<int, string>((int)MfgLayerCategory.WIRE_INFO, MfgLayerCategory.WIRE_INFO.ToString()));
            lc.Add(new Pair<int, string>((int)MfgLayerCategory.DIMENSION_RULE, MfgLayerCategory.DIMENSION_RULE.ToString()));
            lc.Add(new Pair<int, string>((int)MfgLayerCategory.CAVITY_INFO, MfgLayerCategory.CAVITY_INFO.ToString()));
            ILayer lyr;
            foreach (Pair<int, string> pr in lc)
            {
                lyr = AppHelper.GetLayer(design, pr.SecondItem);
                lcis.Add(pr.FirstItem, new LayerCopyInfo { Layer = lyr, Name = pr.SecondItem });
            }
            // FREE gets a null layer, which makes the design overload of AddOrgNCpys search the
            // presentor's whole figure container for FREE keys.
            lcis[(int)MfgLayerCategory.FREE].Layer = null;
            return lcis;
        }

        /// <summary>
        /// ChildIds keys are looked up on CAVITY_INFO and FollowTexts values on WIRE_INFO.
        /// FollowSchms values are searched on both CAVITY_INFO and DIMENSION_RULE, so an id
        /// contributes wherever a layer holds it. The method then recurses into each ChildIds schm,
        /// and unresolved ones stop at the null guard. No visited set is kept, so the walk ends
        /// only if ChildIds links are acyclic, and an id reached twice is copied twice.
        /// </summary>
        public static void AddAttachOrgNCpys(ICircuitDesign design, Dictionary<int, LayerCopyInfo> lcis, SchmConn schm)
        {
            if (schm == null) return;
            AddOrgNCpys(design, lcis, (int)MfgLayerCategory.CAVITY_INFO, new List<string>(schm.ChildIds.Keys));
            AddOrgNCpys(design, lcis, (int)MfgLayerCategory.WIRE_INFO, new List<string>(schm.FollowTexts.Values));
            AddOrgNCpys(design, lcis, (int)MfgLayerCategory.CAVITY_INFO, new List<string>(schm.FollowSchms.Values));
            AddOrgNCpys(design, lcis, (int)MfgLayerCategory.DIMENSION_RULE, new List<string>(schm.FollowSchms.Values));
            foreach (string key in schm.ChildIds.Keys)
            {
                SchmConn ss = FindQueries.Schm(design, key);
                AddAttachOrgNCpys(design, lcis, ss);
            }
        }

        /// <summary>
        /// lci.Layer must be non-null here because there is no container fallback. Orgs and Cpys
        /// grow together, so index i in one matches index i in the other.
        /// </summary>
        public static void AddOrgNCpy(string k, LayerCopyInfo lci)
        {
            ILayer lyr = lci.Layer;
            IFigure org = lyr.FindFigure(k);
            if (org == null) return;
            IFigure cpy = org.Copy();
            cpy.Category = org.Category;
            lci.Orgs.Add(org);
            lci.Cpys.Add(cpy);
        }

        /// <summary>
        /// Looks keys up on the category's layer, or on the whole figure container when that layer
        /// is null, as for FREE. Keys that find no figure are skipped, and each hit adds its
        /// original and a copy carrying the original's category.
        /// </summary>
        public static void AddOrgNCpys(ICircuitDesign design, Dictionary<int, LayerCopyInfo> lcis, int layerCatg, List<string> keys)
        {
            LayerCopyInfo lci = lcis[layerCatg];
            ILayer lyr = lci.Layer;
            IFigure org, cpy;
            foreach (string k in keys)
            {
                org = null;
                if (lyr != null)
                {
                    org = lyr.FindFigure(k);
                }
                else
                {
                    org = design.Presentor.FigureContainer.FindFigure(k);
                }
                if (org == null) continue;
                cpy = org.Copy();
                cpy.Category = org.Category;
                lci.Orgs.Add(org);
                lci.Cpys.Add(cpy);
            }
        }

        /// <summary>
        /// lcis only supplies the layers to search. The originals and copies go into the returned
        /// ChildInfo together with the parent coordinates.
        /// </summary>
        public static ChildInfo GetChildOrgNCpys(ICircuitDesign design, Dictionary<int, LayerCopyInfo> lcis, SchmConn schm, double parentX, double parentY)
        {
            ChildInfo ci = new ChildInfo { ParentX = parentX, ParentY = parentY };
            AddChildOrgNCpys(design, lcis, schm, ci);
            return ci;
        }

        /// <summary>
        /// Like AddAttachOrgNCpys, but MatchIds keys are also gathered from CAVITY_INFO, and
        /// results accumulate in ci instead of the LayerCopyInfo lists.
        /// </summary>
        public static void AddChildOrgNCpys(ICircuitDesign design, Dictionary<int, LayerCopyInfo> lcis, SchmConn schm, ChildInfo ci)
        {
            if (schm == null) return;
            AddOrgNCpys(lcis, (int)MfgLayerCategory.CAVITY_INFO, new List<string>(schm.MatchIds.Keys), ci);
            AddOrgNCpys(lcis, (int)MfgLayerCategory.CAVITY_INFO, new List<string>(schm.ChildIds.Keys), ci);
            AddOrgNCpys(lcis, (int)MfgLayerCategory.WIRE_INFO, new List<string>(schm.FollowTexts.Values), ci);
            AddOrgNCpys(lcis, (int)MfgLayerCategory.CAVITY_INFO, new List<string>(schm.FollowSchms.Values), ci);
            AddOrgNCpys(lcis, (int)MfgLayerCategory.DIMENSION_RULE, new List<string>(schm.FollowSchms.Values), ci);
            SchmConn child;
            // Only bundle and magic instance schms are followed from MatchIds. Every ChildIds
            // entry is followed. A key that resolves to nothing is skipped.
            foreach (string key in schm.MatchIds.Keys)
            {
                child = FindQueries.Schm(design, key);
                if (child == null) continue;
                if (child.Type == (int)EntityType.bundle_inst_schm || child.Type == (int)EntityType.magic_inst_schm)
                    AddChildOrgNCpys(design, lcis, child, ci);
            }
            // An unresolved child is passed on as null and ends at the guard at the top of the
            // recursive call.
            foreach (string key in schm.ChildIds.Keys)
            {
                child = FindQueries.Schm(design, key);
                AddChildOrgNCpys(design, lcis, child, ci);
            }
        }

        /// <summary>
        /// No fallback for a null layer, so layerCatg must map to an entry whose Layer is set,
        /// which FREE is not.
        /// </summary>
        public static void AddOrgNCpys(Dictionary<int, LayerCopyInfo> lcis, int layerCatg, List<string> keys, ChildInfo ci)
        {
            LayerCopyInfo lci = lcis[layerCatg];
            ILayer lyr = lci.Layer;
            IFigure org, cpy;
            foreach (string k in keys)
            {
                org = lyr.FindFigure(k);
                if (org == null) continue;
                cpy = org.Copy();
                cpy.Category = org.Category;
                ci.Orgs.Add(org);
                ci.Cpys.Add(cpy);
            }
        }

        /// <summary>
        /// An unknown parent id yields an empty dictionary. Otherwise every descendant is keyed by
        /// its id, and the parent itself is not included.
        /// </summary>
        public static Dictionary<string, SchmConn> GetChildSchms(ICircuitDesign design, string parentId)
        {
            Dictionary<string, SchmConn> childs = new Dictionary<string, SchmConn>();
            SchmConn parent = FindQueries.Schm(design, parentId);
            if (parent == null) return childs;
            AddChildSchms(design, parent, childs);
            return childs;
        }

        /// <summary>
        /// The result holds the ancestors of schm, keyed by id, and excludes schm itself.
        /// </summary>
        public static Dictionary<string, SchmConn> GetParentSchms(ICircuitDesign design, SchmConn schm)
        {
            Dictionary<string, SchmConn> childs = new Dictionary<string, SchmConn>();
            if (schm == null) return childs;
            AddParentSchm(design, schm, childs);
            return childs;
        }

        public static Dictionary<string, SchmConn> GetChildSchms(ICircuitDesign design, SchmConn schm)
        {
            Dictionary<string, SchmConn> childs = new Dictionary<string, SchmConn>();
            if (schm == null) return childs;
            AddChildSchms(design, schm, childs);
            return childs;
        }

        /// <summary>
        /// Depth-first walk. The ContainsKey check comes before the recursive call, so a child
        /// already collected is not walked again, and shared children and cycles among descendants
        /// terminate.
        /// </summary>
        private static void AddChildSchms(ICircuitDesign design, SchmConn schm, Dictionary<string, SchmConn> adds)
        {
            if (schm == null) return;
            SchmConn child;
            foreach (string key in schm.ChildIds.Keys)
            {
                child = FindQueries.Schm(design, key);
                if (child == null) continue;
                if (adds.ContainsKey(key)) continue;
                adds.Add(key, child);
                AddChildSchms(design, child, adds);
            }
        }

        /// <summary>
        /// Climbs ParentId links until an empty id or one that resolves to nothing. The ContainsKey
        /// check only prevents a duplicate add, and the climb continues past an id already present.
        /// </summary>
        private static void AddParentSchm(ICircuitDesign design, SchmConn schm, Dictionary<string, SchmConn> adds)
        {
            if (schm == null) return;
            string parentId = schm.ParentId;
            if (string.IsNullOrEmpty(parentId)) return;
            SchmConn parent = FindQueries.Schm(design, parentId);
            if (parent == null) return;
            if (!adds.ContainsKey(parentId)) adds.Add(parentId, parent);
            AddParentSchm(design, parent, adds);
        }

        #endregion

        #region 화살표생성

        /// <summary>
        /// Puts an arrow at the chosen end of the segment, mirrors it with MirrorY at p.X, and
        /// turns it by the angle from the segment centre to that end. It then shifts it back along
        /// the segment, toward the other end, by dist plus the arrow's own length of 0.75 g.
        /// </summary>
        public static IFigure GetRotationDirectionArrow(PointType pt, ILineSegment ls, double dist, double g)
        {
            PointD p = new PointD(ls.X1, ls.Y1);
            if (pt == PointType.End) p = new PointD(ls.X2, ls.Y2);
            List<PointD> pts = GetArrowPoints(p, g);
            FillPolylineFigure arr = new FillPolylineFigure(pts.ToArray(), Color.WhiteSmoke) { IsClosed = true, CanDrawOutline = false };
            IFigure f1 = arr.MirrorY(p.X);
            PointD c = new PointD(ls.CenterX, ls.CenterY);
            double angle = GeometryUtil.RotationAngleDegree(c.X, c.Y, p.X, p.Y);
            IFigure f2 = f1.RotateAt(angle, p);

            // 길이방향확장화살표와의 충돌을 피하기 위한 처리
            double dist2 = g * 0.25 * 3;
            // Direction from the chosen end toward the other end. With g 4 and dist 2 on
            // (0,0)-(10,0) at the start, the shift is 3 + 2 = 5, so the arrow moves by (5,0).
            Vector2D mv = new Vector2D(ls.X2 - ls.X1, ls.Y2 - ls.Y1);
            if (pt == PointType.End) mv = new Vector2D(ls.X1 - ls.X2, ls.Y1 - ls.Y2);
            mv.ToNormalize();
            PointD d = new PointD(0, 0);
            double dist3 = dist2 + dist;
            d.X = p.X + mv.X * dist3;
            d.Y = p.Y + mv.Y * dist3;

            Vector2D mv2 = new Vector2D(d.X - p.X, d.Y - p.Y);
            f2.Move(mv2);
            return f2;
        }

        /// <summary>
        /// The perpendicular offset is multiplied by zero, so cp, p1 and p2 lie exactly on the
        /// segment. Each arrow sits at one end and is turned by the angle from the centre to that
        /// end.
        /// </summary>
        public static Pair<IFigure, IFigure> GetLengthenDirectionArrows(ILineSegment ls, double g)
        {
            Vector2D slope = new Vector2D(-(ls.Y2 - ls.Y1), ls.X2 - ls.X1);
            slope.ToNormalize();
            slope.X *= 0;
            slope.Y *= 0;

            PointD cp = new PointD(ls.CenterX + slope.X, ls.CenterY + slope.Y);
            PointD p1 = new PointD(ls.X1 + slope.X, ls.Y1 + slope.Y);
            PointD p2 = new PointD(ls.X2 + slope.X, ls.Y2 + slope.Y);

            IFigure leftArrow = GetArrow(p1, cp, g);
            IFigure rightArrow = GetArrow(p2, cp, g);

            return new Pair<IFigure, IFigure>(leftArrow, rightArrow);
        }

        /// <summary>
        /// The unrotated arrow from GetArrowPoints points toward +x with its tip at p. It is turned
        /// about p by the angle GeometryUtil.RotationAngleDegree gives from c to p.
        /// </summary>
        public static IFigure GetArrow(PointD p, PointD c, double g)
        {
            List<PointD> pts = GetArrowPoints(p, g);
            FillPolylineFigure arr = new FillPolylineFigure(pts.ToArray(), Color.WhiteSmoke) { IsClosed = true, CanDrawOutline = false };
            double angle = GeometryUtil.RotationAngleDegree(c.X, c.Y, p.X, p.Y);
            IFigure f2 = arr.RotateAt(angle, p);
            return f2;
        }

        /// <summary>
        /// Seven-point closed outline with the tip at p. The head corners are at plus or minus
        /// size, the shaft is size wide and reaches back to 3 size. With g 4, size is 1: tip (0,0),
        /// head corners (-1,±1), shaft from (-1,±0.5) to (-3,±0.5).
        /// </summary>
        public static List<PointD> GetArrowPoints(PointD p, double g)
        {
            double size = g * 0.25;
            return new List<PointD>
            {
                new PointD(p),
                new PointD(p.X - size, p.Y + size),
                new PointD(p.X - size, p.Y + size * 0.5),
                new PointD(p.X - size * 3, p.Y + size * 0.5),
                new PointD(p.X - size * 3, p.Y - size * 0.5),
                new PointD(p.X - size, p.Y - size * 0.5),
                new PointD(p.X - size, p.Y - size)
            };
        }
        #endregion

        #region 커넥터에서 WireInputData 얻기

        /// <summary>
        /// connectorId must resolve to a schm because its Id is read without a check. The result is
        /// null when CAVITY_INFO holds no compound figure under that id; otherwise it holds only
        /// the table's direct TextFigure children.
        /// </summary>
        public static List<TextFigure> GetCavityFsFromConnectorFigure(ICircuitDesign design, string connectorId)
        {
            ILayer lyr = AppHelper.GetLayer(design, MfgLayerCategory.CAVITY_INFO);
            SchmConn connSchm = FindQueries.Schm(design, connectorId);
            CompoundFigure table = lyr.FindFigure(connSchm.Id) as CompoundFigure;
            if (table == null) return null;
            List<TextFigure> result = new List<TextFigure>();
            TextFigure tf;
            foreach (IFigure f in table.Figures)
            {
                tf = f as TextFigure;
                if (tf == null) continue;
                result.Add(tf);
            }
            return result;
        }

        /// <summary>
        /// Only ChildIds entries whose value is "cit_cavity_num" are looked up, and ids without a
        /// TextFigure on CAVITY_INFO are dropped, so the list may be empty. connectorId must
        /// resolve.
        /// </summary>
        public static List<TextFigure> GetCavityFs(ICircuitDesign design, string connectorId)
        {
            SchmConn connSchm = FindQueries.Schm(design, connectorId);
            ILayer lyr = AppHelper.GetLayer(design, MfgLayerCategory.CAVITY_INFO);
            List<TextFigure> result = new List<TextFigure>();
            string key;
            string value;
            TextFigure cf;
            foreach (KeyValuePair<string, string> p in connSchm.ChildIds)
            {
                key = p.Key;
                value = p.Value;
                if (value.Equals("cit_cavity_num"))
                {
                    cf = lyr.FindFigure(key) as TextFigure;
                    if (cf != null) result.Add(cf);
                }
            }
            return result;
        }

        /// <summary>
        /// Same selection as the id overload, but the schm is supplied directly and must be
        /// non-null.
        /// </summary>
        public static List<TextFigure> GetCavityFs(ICircuitDesign design, SchmConn connSchm)
        {
            ILayer lyr = AppHelper.GetLayer(design, MfgLayerCategory.CAVITY_INFO);
            List<TextFigure> result = new List<TextFigure>();
            string key;
            string value;
            TextFigure cf;
            foreach (KeyValuePair<string, string> p in connSchm.ChildIds)
            {
                key = p.Key;
                value = p.Value;
                if (value.Equals("cit_cavity_num"))
                {
                    cf = lyr.FindFigure(key) as TextFigure;
                    if (cf != null) result.Add(cf);
                }
            }
            return result;
        }

        /// <summary>
        /// wids must be non-empty because its last entry decides the mode. If that CavityNum
        /// contains any digit, the whole string is parsed, and on a parse failure such as "3A" num
        /// stays 0. The result is then every number above num up to uptNumOfCavities: last "3" with
        /// 5 gives "4","5".
        /// </summary>
        public static List<string> UpdateCavityNumbers(List<WireInputData> wids, List<TextFigure> cfs, int uptNumOfCavities)
        {
            List<string> needNums = new List<string>();
            int num = 0;
            // 블럭 배열 이었을 때,
            bool isNumeric = Regex.IsMatch(wids[wids.Count - 1].CavityNum, "\\d");
            if (isNumeric)
            {
                int.TryParse(wids[wids.Count - 1].CavityNum, out num);
                for (int i = 1; i <= uptNumOfCavities; i++)
                {
                    if (i <= num) continue;
                    needNums.Add(i.ToString());
                }
                return needNums;
            }

            // 문자 배열 이었을 때,
            int lastIdx = cfs.FindIndex(c => c == null);
            if (lastIdx == -1)
            {
                for (int i = 0; i < uptNumOfCavities; i++)
                {
                    int bia = i + 65;
                    char chs = System.Convert.ToChar(bia);
                    if (chs >= 'A' && chs <= 'Z')
                    {
                        string cavity = chs.ToString();
                        if (cfs.Any(cf => ((IText)cf).Text == cavity)) continue;
                        needNums.Add(cavity);
                    }
                }
            }
            return needNums;
        }
        
        /// <summary>
        /// Each cavity yields one entry per ChildIds child, filled from the WhpaContact when the
        /// child resolves to one and left with only cavity id and number when it does not. A cavity
        /// with no children still yields one bare entry. Every cavity figure must resolve to a
        /// schm. The list is ordered by WireInputDataSorter.
        /// </summary>
        public static List<WireInputData> GetWireInputDatum(ICircuitDesign design, string connectorId)
        {
            List<WireInputData> result = new List<WireInputData>();
            List<TextFigure> cfs = GetCavityFs(design, connectorId);
            IText iText;
            SchmConn cs;
            WireInputData wid;
            WhpaContact wc;
            foreach (TextFigure cf in cfs)
            {
                iText = cf;
                if (iText == null) continue;
                cs = FindQueries.Schm(design, cf.UniqueName);
                foreach (string childId in cs.ChildIds.Keys)
                {
                    wid = new WireInputData { CavityId = cf.UniqueName, CavityNum = iText.Text };
                    wc = FindQueries.EntityGeneral<WhpaContact>(design, childId);
                    if (wc != null)
                    {
                        wid.Material = wc.Material;
                        wid.Name = wc.ConnectionName;
                        wid.Csa = wc.Csa;
                        wid.Color = wc.Color;
                        wid.OptionExpression = wc.OptionExpression;
                        wid.AdjLen = wc.AdjLen;
                        wid.Direction = wc.Direction;
                        wid.WireId = wc.Id;
                    }
                    result.Add(wid);
                }
                if (cs.ChildIds.Count == 0)
                {
                    result.Add(new WireInputData { CavityId = cf.UniqueName, CavityNum = iText.Text });
                }
            }
            WireInputDataSorter wis = new WireInputDataSorter(design);
            result.Sort(wis.Sort);
            return result;
        }

        /// <summary>
        /// Text height is 0.575 of the wire-name cell's height, e.g. a 4-high cell gives 2.3.
        /// </summary>
        public static double GetWireSpecElementTxtHeight(ICircuitDesign design, SchmConn cvtySchm)
        {
            IRectangle2D wireNameCellRect = FindCellRectInCavityInfoTable(design, cvtySchm, "cit_wire_name");
            if (wireNameCellRect != null)
            {
                return wireNameCellRect.Height * 0.575;
            }
            return 2; // default height value.
        }

        /// <summary>
        /// Uses the first MatchIds entry, in enumeration order, whose value is "cit_row" as the row
        /// figure id on CAVITY_INFO. It returns the fit box of the first child whose Tag is a
        /// string equal to tag. Tags that are not strings, or are empty, are skipped, and any miss
        /// yields null.
        /// </summary>
        public static IRectangle2D FindCellRectInCavityInfoTable(ICircuitDesign design, SchmConn cvtySchm, string tag)
        {
            string childId = "";
            string key;
            string value;
            foreach (KeyValuePair<string, string> p in cvtySchm.MatchIds)
            {
                key = p.Key;
                value = p.Value;
                if (value.Equals("cit_row"))
                {
                    childId = key;
                    break;
                }
            }
            if (string.IsNullOrEmpty(childId)) return null;
            ILayer lyr = AppHelper.GetLayer(design, MfgLayerCategory.CAVITY_INFO);
            CompoundFigure comp = lyr.FindFigure(childId) as CompoundFigure;
            if (comp == null) return null;
            string cfTag;
            foreach (IFigure cell in comp.Figures)
            {
                cfTag = cell.Tag as string;
                if (string.IsNullOrEmpty(cfTag)) continue;
                if (cfTag.Equals(tag)) return cell.FitBox;
            }
            return null;
        }

        /// <summary>
        /// cvtTable must be a CompoundFigure because its Figures are read without a check. design
        /// is not used, and the match rule is the same as in the schm overload.
        /// </summary>
        public static IRectangle2D FindCellRectInCavityInfoTable(ICircuitDesign design, IFigure cvtTable, string tag)
        {
            CompoundFigure wireTable = cvtTable as CompoundFigure;
            string cfTag;
            foreach (IFigure child in wireTable.Figures)
            {
                cfTag = child.Tag as string;
                if (string.IsNullOrEmpty(cfTag)) continue;
                if (cfTag.Equals(tag)) return child.FitBox;
            }
            return null;
        }

        /// <summary>
        /// Returns the entity keys of the module's option manager, or an empty list when the
        /// project returns none.
        /// </summary>
        public static List<string> Options(ICircuitDesign d, string module)
        {
            EntityManager em = d.Project.GetOptionMgrFromDB(module);
            if (em == null) return new List<string>();
            return new List<string>(em.Entities.Keys);
        }

        /// <summary>
        /// Groups every WhpaContact by ConnectionName, keeping the order in which Convert returns
        /// them within each group.
        /// </summary>
        public static Dictionary<string, List<WhpaContact>> Contacts(ICircuitDesign d)
        {
            List<WhpaContact> wcs = d.CDocument.EntityMgr.Convert<WhpaContact>();
            Dictionary<string, List<WhpaContact>> result = new Dictionary<string, List<WhpaContact>>();
            foreach (WhpaContact wc in wcs)
            {
                if (!result.ContainsKey(wc.ConnectionName)) result.Add(wc.ConnectionName, new List<WhpaContact>());
                result[wc.ConnectionName].Add(wc);
            }
            return result;
        }

        /// <summary>
        /// Each item goes through the WireInputData copy constructor, so the new list does not
        /// share the input list.
        /// </summary>
        public static List<WireInputData> CopyWids(List<WireInputData> wis)
        {
            List<WireInputData> copies = new List<WireInputData>();
            WireInputData copy;
            foreach (WireInputData wi in wis)
            {
                copy = new WireInputData(wi);
                copies.Add(copy);
            }
            return copies;
        }

        /// <summary>
        /// Material, Csa and Color are taken from uptWis only when both the wire name is in uptWis
        /// and the wire id is in contactIds. All other fields, and all other items, stay as copied.
        /// </summary>
        public static List<WireInputData> CopyWids(List<WireInputData> wis, Dictionary<string, WireInputData> uptWis, Dictionary<string, string> contactIds)
        {
            List<WireInputData> copies = new List<WireInputData>();
            WireInputData copy, compWi;
            foreach (WireInputData wi in wis)
            {
                copy = new WireInputData(wi);
                if (uptWis.ContainsKey(wi.Name) && contactIds.ContainsKey(wi.WireId))
                {
                    compWi = uptWis[wi.Name];
                    copy.Material = compWi.Material;
                    copy.Csa = compWi.Csa;
                    copy.Color = compWi.Color;
                }
                copies.Add(copy);
            }
            return copies;
        }

        /// <summary>
        /// When names repeat, the first WireInputData for a name wins.
        /// </summary>
        public static Dictionary<string, WireInputData> ToWidsByWireName(List<WireInputData> wis)
        {
            Dictionary<string, WireInputData> wids = new Dictionary<string, WireInputData>();
            foreach (WireInputData wi in wis)
            {
                if (!wids.ContainsKey(wi.Name)) wids.Add(wi.Name, wi);
            }
            return wids;
        }
        #endregion

        #region 기타

        /// <summary>
        /// Pre-order depth-first list of descendants, excluding the root. Unlike AddChildSchms
        /// there is no duplicate check, so a child reachable by two paths appears twice.
        /// </summary>
        public static List<SchmConn> FindAllChilds(ICircuitDesign design, SchmConn rootSchm)
        {
            List<SchmConn> childs = new List<SchmConn>();
            FindAllChildRecursive(design, rootSchm, childs);
            return childs;
        }

        private static void FindAllChildRecursive(ICircuitDesign design, SchmConn schm, List<SchmConn> childs)
        {
            if (schm == null) return;
            SchmConn child;
            foreach (string childId in schm.ChildIds.Keys)
            {
                child = FindQueries.Schm(design, childId);
                if (child != null) childs.Add(child);
                FindAllChildRecursive(design, child, childs);
            }
        }

        /// <summary>
        /// Only connector_inst_schm, cascade_inst_schm and casing_connector_schm count as
        /// manufacturing connectors.
        /// </summary>
        public static bool IsMfgConnectorType(int catg)
        {
            if (catg == (int)EntityType.connector_inst_schm || catg == (int)EntityType.cascade_inst_schm ||
                catg == (int)EntityType.casing_connector_schm)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the first child of the first compound figure reached through MatchIds whose
        /// first child is an IRect. Compounds that are empty, or whose first child is not an IRect,
        /// are skipped.
        /// </summary>
        public static IRect FindCavitySampleCellRect(ILayer lyr, SchmConn cavitySchm)
        {
            if (cavitySchm == null) return null;
            CompoundFigure cfCvty;
            IRect result;
            foreach (string key in cavitySchm.MatchIds.Keys)
            {
                cfCvty = lyr.FindFigure(key) as CompoundFigure;
                if (cfCvty == null) continue;
                if (cfCvty.Figures.Count == 0) continue;
                result = cfCvty.Figures[0] as IRect;
                if (result == null) continue;
                return result;
            }
            return null;
        }

        /// <summary>
        /// Mutates ls so it becomes vertical when the y extent is larger and horizontal otherwise,
        /// ties included, moving only the dragged end. (0,0)-(3,10) with p2 dragged becomes
        /// (0,0)-(0,10).
        /// </summary>
        public static void MakeOrthogonal(ILineSegment ls, bool p2Dragging)
        {
            if (ls == null) return;
            double x = System.Math.Abs(ls.X2 - ls.X1);
            double y = System.Math.Abs(ls.Y2 - ls.Y1);
            if (x < y)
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
        /// Text is centred on the segment midpoint only after SetTextBoundBoxes has measured it,
        /// since the fit box drives the centring shift.
        /// </summary>
        public static TextFigure MakeDimensionText(IView view, ILineSegment ls, double textHeight, string dimFormat)
        {
            double len = ls.Length;
            string lenText = len.ToString(dimFormat);
            PointD locP = new PointD(ls.CenterX, ls.CenterY);
            TextFigure dimText = new TextFigure(lenText, locP, textHeight);
            FigureItemUtil.SetTextBoundBoxes(dimText, view.ViewHandler);
            double x = dimText.FitBox.CenterX;
            double y = dimText.FitBox.CenterY;
            Vector2D mv = new Vector2D(locP.X - x, locP.Y - y);
            dimText.Move(mv);

            PointD mp = new PointD(dimText.FitBox.CenterX, dimText.FitBox.CenterY);
            double angle = GeometryUtil.GetAngle(ls.X1, ls.Y1, ls.X2, ls.Y2);
            PointD sp = new PointD(ls.X1, ls.Y1);
            PointD ep = new PointD(ls.X2, ls.Y2);
            // For angles strictly between 90 and 270 the endpoints are swapped and the angle is
            // taken from the reversed direction, keeping the rotation outside that range.
            if (angle > 90 && angle < 270)
            {
                UsefulUtil.Swap(ref sp, ref ep);
                angle = GeometryUtil.GetAngle(sp, ep);
            }
            dimText = dimText.RotateAt(angle, mp) as TextFigure;
            // Shift is half the text height plus DimensionTextOffset along the left normal of sp
            // to ep. With height 2.5 on a left-to-right horizontal line, the text moves up by
            // 1.875.
            double txtOffset = textHeight * 0.5 + DimensionTextOffset;
            Vector2D lsSlope = new Vector2D(ep.X - sp.X, ep.Y - sp.Y);
            lsSlope.ToNormalize();
            Vector2D offVec = new Vector2D(-lsSlope.Y, lsSlope.X);
            offVec.X = offVec.X * txtOffset;
            offVec.Y = offVec.Y * txtOffset;
            dimText.Move(offVec);
            return dimText;
        }

        /// <summary>
        /// Tries the four ray pairs in this order and returns the first non-empty hit, with a
        /// tolerance of 1e-8. If none meets, it returns (0,0).
        /// </summary>
        private static PointD IntersectionPoint(Vector2D lmp, Vector2D lfv, Vector2D lrv, Vector2D indicator, Vector2D fnv, Vector2D rnv)
        {
            PointD sp1 = IntersectionAlgorithm.RayRay(lmp, lfv, indicator, fnv, 0.00000001);
            if (!sp1.IsEmpty) return sp1;
            PointD sp2 = IntersectionAlgorithm.RayRay(lmp, lfv, indicator, rnv, 0.00000001);
            if (!sp2.IsEmpty) return sp2;
            PointD sp3 = IntersectionAlgorithm.RayRay(lmp, lrv, indicator, fnv, 0.00000001);
            if (!sp3.IsEmpty) return sp3;
            PointD sp4 = IntersectionAlgorithm.RayRay(lmp, lrv, indicator, rnv, 0.00000001);
            if (!sp4.IsEmpty) return sp4;
            return new PointD(0, 0);
        }

        public static FillPolylineFigure MakeDimensionArrow(IView view, ILineSegment ls, bool atStartPoint, bool leaderLine)
        {
            double chgLen = ls.Length;
            double limitLen = 3.125; // 2.5(LP) + 0.625(osen). To view from pen's sight, displaying of arrow figure(s) should be prohibited only for a leader line in short length, not a linear align.
            if (chgLen < limitLen && leaderLine)
            {
                return null;
            }

            // Without reversal the base lies inside the segment with the tip at the chosen end, so
            // both arrows point outward at the ends. A linear-align segment shorter than 5.25
            // flips this: the base goes beyond the end and the arrow points inward. A length-4
            // segment gets its start arrow based at start minus 2.5 along the segment.
            double mx = ls.X1;
            double my = ls.Y1;
            Vector2D mvec = new Vector2D(ls.X2 - ls.X1, ls.Y2 - ls.Y1);
            mvec.ToNormalize();
            bool reverse = !atStartPoint;
            if (!leaderLine)
            {
                if (chgLen < 5.25)
                {
                    reverse = true;
                    if (!atStartPoint) reverse = false;
                }
            }
            if (!atStartPoint)
            {
                mx = ls.X2;
                my = ls.Y2;
            }
            if (reverse)
            {
                mvec.X = -mvec.X;
                mvec.Y = -mvec.Y;
            }

            double topX = mx + (mvec.X * ArrowLength);
            double topY = my + (mvec.Y * ArrowLength);
            Vector2D hwlVec = new Vector2D(-mvec.Y, mvec.X);
            Vector2D hwrVec = new Vector2D(-hwlVec.X, -hwlVec.Y);
            double hwlX = topX + (hwlVec.X * HalfWidth);
            double hwlY = topY + (hwlVec.Y * HalfWidth);
            double hwrX = topX + (hwrVec.X * HalfWidth);
            double hwrY = topY + (hwrVec.Y * HalfWidth);

            List<PointD> arr = new List<PointD>
            { new PointD(mx, my), new PointD(hwlX, hwlY), new PointD(hwrX, hwrY) };
            // The arrow is filled and stroked in the complement of the view's surface colour.
            Color arrowColor = GraphicsHelper.GetComplementaryColor(view.SurfaceColor);
            FillPolylineFigure retval = new FillPolylineFigure(arr.ToArray(), arrowColor) { StrokeColor = arrowColor };
            return retval;
        }

        /// <summary>
        /// The dimension line passes through bp parallel to sp to ep, and sp and ep are projected
        /// onto it along either perpendicular. With sp (0,0), ep (10,0) and bp (3,5), the
        /// projections are (0,5) and (10,5) and the reference lines run up to y 6.25. Both arrows
        /// use leaderLine false and are never null. The order is segment, two reference lines, two
        /// arrows.
        /// </summary>
        public static List<IFigure> UpdateLinearAlignDimensionFigures(IView view, PointD bp, PointD sp, PointD ep)
        {
            Vector2D dimSlope = new Vector2D(ep.X - sp.X, ep.Y - sp.Y);
            dimSlope.ToNormalize();
            Vector2D drs = new Vector2D(-dimSlope.X, -dimSlope.Y);
            Vector2D dvs = new Vector2D(-dimSlope.Y, dimSlope.X);
            Vector2D dvRev = new Vector2D(-dvs.X, -dvs.Y);
            Vector2D vec = new Vector2D(bp.X, bp.Y);
            PointD ip = IntersectionPoint(vec, dimSlope, drs,
                        new Vector2D(sp.X, sp.Y), dvs, dvRev);
            PointD ip2 = IntersectionPoint(vec, dimSlope, drs,
                        new Vector2D(ep.X, ep.Y), dvs, dvRev);
            SegmentFigure dimSegment = new SegmentFigure(ip, ip2);
            SegmentFigure refLine = MakeRefLine(sp, ip);
            SegmentFigure refLine2 = MakeRefLine(ep, ip2);
            FillPolylineFigure dimArrow = MakeDimensionArrow(view, dimSegment, true, false);
            FillPolylineFigure dimArrow2 = MakeDimensionArrow(view, dimSegment, false, false);
            List<IFigure> retval = new List<IFigure> { dimSegment, refLine, refLine2, dimArrow, dimArrow2 };
            return retval;
        }

        /// <summary>
        /// Points closer than 1e-4 give a zero-length segment at p1. Otherwise the line runs from
        /// p1 through p2 and extends DimensionHelperLineExtLen past p2.
        /// </summary>
        private static SegmentFigure MakeRefLine(PointD p1, PointD p2)
        {
            double dist = GeometryUtil.GetDistance(p1, p2);
            if (dist < 0.0001) return new SegmentFigure(p1.X, p1.Y, p1.X, p1.Y);
            Vector2D slope = new Vector2D(p2.X - p1.X, p2.Y - p1.Y);
            slope.ToNormalize();
            double otherLen = DimensionHelperLineExtLen;
            PointD ep = new PointD(p2.X + (slope.X * otherLen), p2.Y + (slope.Y * otherLen));
            return new SegmentFigure(p1, ep);
        }

        /// <summary>
        /// Copies the endpoints in order onto dstLs. Either argument null does nothing.
        /// </summary>
        public static void SetLine(ILineSegment srcLs, ILineSegment dstLs)
        {
            if (srcLs == null || dstLs == null) return;
            dstLs.X1 = srcLs.X1;
            dstLs.Y1 = srcLs.Y1;
            dstLs.X2 = srcLs.X2;
            dstLs.Y2 = srcLs.Y2;
        }

        /// <summary>
        /// Copies the endpoints swapped, so dstLs runs from srcLs's end to its start.
        /// </summary>
        public static void RevSetLine(ILineSegment srcLs, ILineSegment dstLs)
        {
            if (srcLs == null || dstLs == null) return;
            dstLs.X1 = srcLs.X2;
            dstLs.Y1 = srcLs.Y2;
            dstLs.X2 = srcLs.X1;
            dstLs.Y2 = srcLs.Y1;
        }

        /// <summary>
        /// Fails when the snapped length plus 2.5% of one unit is still below one unit. With unit
        /// 10, a length that snaps to 0 gives 0.25 &lt; 10 and fails, while one that snaps to 10
        /// passes.
        /// </summary>
        public static bool ProperMfgSegment(double length, double mimOneUnitLength)
        {
            double fitToUnitLength = GeometryUtil.SnapToGrid(length, mimOneUnitLength);
            double margin = mimOneUnitLength * 0.025;
            if (fitToUnitLength + margin < mimOneUnitLength) return false;
            return true;
        }

        /// <summary>
        /// Keeps the other endpoint fixed and returns the corrected position for the moving one,
        /// the start when startControlPoint is true and the end otherwise.
        /// </summary>
        public static PointD OrthogonalPoint(ILineSegment ls, bool startControlPoint)
        {
            PointD ls1 = new PointD(ls.X1, ls.Y1);
            PointD ls2 = new PointD(ls.X2, ls.Y2);
            if (startControlPoint) return OrthogonalPoint(ls2, ls1);
            return OrthogonalPoint(ls1, ls2);
        }

        /// <summary>
        /// Returns p2 with one coordinate copied from p1 along the smaller extent, so p1 (0,0) and
        /// p2 (3,10) give (0,10). Equal extents copy Y.
        /// </summary>
        public static PointD OrthogonalPoint(PointD p1, PointD p2)
        {
            PointD retval = new PointD(p2);
            double x = System.Math.Abs(p2.X - p1.X);
            double y = System.Math.Abs(p2.Y - p1.Y);
            if (x < y)
            {
                retval.X = p1.X;
            }
            else
            {
                retval.Y = p1.Y;
            }
            return retval;
        }

        /// <summary>
        /// Starts at applyLs's start, or at its end when reverse is true, and steps applyLs's
        /// length along the unit direction of parallelRefLs. A length-5 line against a reference
        /// pointing +y from (2,2) gives (2,7).
        /// </summary>
        public static PointD ParallelPoint(ILineSegment parallelRefLs, ILineSegment applyLs, bool reverse)
        {
            double ax = applyLs.X1;
            double ay = applyLs.Y1;

            if (reverse)
            {
                ax = applyLs.X2;
                ay = applyLs.Y2;
            }

            double alen = applyLs.Length;
            ILineSegment refLine = parallelRefLs;
            Vector2D slope = new Vector2D(refLine.X2 - refLine.X1, refLine.Y2 - refLine.Y1);
            slope.ToNormalize();
            double x = ax + alen * slope.X;
            double y = ay + alen * slope.Y;
            PointD retval = new PointD(x, y);
            return retval;
        }

        /// <summary>
        /// Works on a copy, so ls is unchanged. For a start control point the copy is reversed,
        /// making the end the anchor and the direction run end to start. The returned point lies at
        /// the snapped length from the anchor.
        /// </summary>
        public static PointD FitToUnitLengthPoint(ILineSegment ls, double oneUnit, bool startControlPoint)
        {
            double len = GeometryUtil.SnapToGrid(ls.Length, oneUnit);
            LineSegment mls = new LineSegment(ls);
            if (startControlPoint) RevSetLine(ls, mls);
            Vector2D slope = Slope(mls);
            double x = mls.X1 + (len * slope.X);
            double y = mls.Y1 + (len * slope.Y);
            return new PointD(x, y);
        }

        /// <summary>
        /// Moves r's centre onto the point half of length along ls from its start. That is ls's own
        /// midpoint only when length equals ls.Length.
        /// </summary>
        public static Vector2D ToLineCenterMv(ILineSegment ls, IRectangle2D r, double length)
        {
            Vector2D slope = Slope(ls);
            double rCenX = r.CenterX;
            double rCenY = r.CenterY;
            double lsX1 = ls.X1;
            double lsY1 = ls.Y1;
            double halfLength = length * 0.5;
            Vector2D retval = new Vector2D(
                                    lsX1 + (halfLength * slope.X) - rCenX,
                                    lsY1 + (halfLength * slope.Y) - rCenY);
            return retval;
        }

        /// <summary>
        /// Unit direction from ls's start to its end.
        /// </summary>
        public static Vector2D Slope(ILineSegment ls)
        {
            Vector2D retval = new Vector2D(ls.X2 - ls.X1, ls.Y2 - ls.Y1);
            retval.ToNormalize();
            return retval;
        }
        #endregion
    }
}
