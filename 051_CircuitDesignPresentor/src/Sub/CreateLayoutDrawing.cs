/*
 * Builds a layout-drawing sheet as a list of figures: a basic sheet form, a title block placed
 * against the form, helper-made box figures, and copies of design figures fitted inside the form.
 * GetLayoutDrawing calls GetFigures, which makes this group's wire color blocks, dashed leader
 * lines to clip nodes, bundle segments and dotted outlines of earlier connectors in the same
 * leading index. GetFigures also returns the ids of hidden or other-group items, which the copy
 * loop then skips. The gathered figures are moved so their extents center on the form and are
 * scaled uniformly to fit it with a 5% margin. The group string must begin with two two-digit
 * numbers.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace CircuitDesignPresentor.Sub
{
    /// <summary>
    /// State is set once in the constructor from the design active at that moment, so a later
    /// change of active design is not seen by an existing instance.
    /// </summary>
    public class CreateLayoutDrawing
    {
        private IApp _app;
        private ICircuitDesign _design;
        private MFGPartNumberData _part;
        private string _group;
        private GroupDetailData _gData;
        private Dictionary<string, string> _uf;
        private ZenbeNex.View.IViewHandler _vh;


        public CreateLayoutDrawing(IApp app, MFGPartNumberData part, string gp, GroupDetailData gData)
        {
            _app = app;
            _design = _app.ActiveDesign;
            _part = part;
            _group = gp;
            _gData = gData;
            // Keys are ids or unique names of items to leave out of the drawing; only the keys are
            // ever checked.
            _uf = SubHelper.GetPartDrawingUnvisibleFs(_design, part);
            _vh = app.ActiveDesign.Presentor.View.ViewHandler;
        }


        /// <summary>
        /// The result keeps this order: form, title, box figures, then the fitted layout figures;
        /// redColor is passed to GetFigures to draw leaders and bundles in crimson.
        /// </summary>
        public List<IFigure> GetLayoutDrawing(bool redColor = false)
        {
            List<IFigure> dFs = new List<IFigure>();

            IFigure basicForm = new GBasicForm(_group).CreateFigure();
            IFigure titletable = new GTitle(_app, "Layout drawing", _part, _group, _gData, false).CreateFigure();
            // Shifts the title by (formLeft - titleLeft, formTop - titleBottom), so its left edge
            // meets the form's left edge and its bottom edge lands on the form's top edge.
            titletable.Move(new Vector2D(basicForm.FitBox.Left - titletable.FitBox.Left, basicForm.FitBox.Top - titletable.FitBox.Bottom));

            dFs.Add(basicForm);
            dFs.Add(titletable);

            List<IFigure> fvFs = SubHelper.GetBoxFigureList(_vh, dFs, _group);
            dFs.AddRange(fvFs);

            // The first figure on the Figure layer serves as a frame; if the layer is missing or
            // empty, no area filter is applied below.
            ILayer cl = _design.Presentor.FigureContainer.GetLayer(CircuitLayerCategory.Figure.ToString());
            IFigure cif = null;
            if (cl != null)
            {
                if (cl.Figures.Count() > 0)
                {
                    cif = cl.Figures.First();
                }
            }

            List<IFigure> lFs = new List<IFigure>();
            var figs = GetFigures(redColor);
            var fFs = _design.Presentor.FigureContainer.AllFigures;
            // 불필요한 도형 제거
            foreach (var fF in fFs)
            {
                // Keys of Item1 are Whpa ids, so this skip works only where those ids equal figure
                // unique names.
                if (figs.Item1.ContainsKey(fF.UniqueName)) continue;
                if (fF is BackFillTextFigure) continue;

                if (cif != null)
                {
                    if (fF.UniqueName == cif.UniqueName) continue;
                    // Keeps only figures whose fit box overlaps the frame; the comparisons are
                    // strict, so touching edges count, e.g. frame Left 0 and figure Right 0 is
                    // kept, Right -1 is skipped.
                    if (fF.FitBox.Right < cif.FitBox.Left) continue;
                    if (fF.FitBox.Left > cif.FitBox.Right) continue;
                    if (fF.FitBox.Bottom > cif.FitBox.Top) continue;
                    if (fF.FitBox.Top < cif.FitBox.Bottom) continue;
                }

                string tag = fF.Tag == null ? "" : fF.Tag.ToString();
                if (tag == "CircuitReference") continue;
                // The copy, not the design figure, is added and later moved and scaled.
                IFigure f = fF.Copy();
                f.Category = fF.Category;
                if (f.Category == (-8000))
                    SubHelper.ChangeFigureColor(f, Color.White);
                lFs.Add(f);
            }

            foreach (var fF in figs.Item2)
            {
                string tag = fF.Tag == null ? "" : fF.Tag.ToString();
                // A bundle segment is widened into a filled band from the lines offset by +1 and
                // -1; corners go upper start, upper end, lower end, lower start so the outline
                // does not cross itself.
                if (tag == "[Bundle]")
                {
                    ILineSegment ls = fF as ILineSegment;
                    if (ls == null) continue;
                    ILineSegment uL = GeometryUtil.GetOffsetLineSegmentOnUpper(ls, 1.0);
                    ILineSegment dL = GeometryUtil.GetOffsetLineSegmentOnUpper(ls, -1.0);
                    PointD[] sPDs = new PointD[4];
                    sPDs[0] = new PointD(uL.X1, uL.Y1);
                    sPDs[1] = new PointD(uL.X2, uL.Y2);
                    sPDs[2] = new PointD(dL.X2, dL.Y2);
                    sPDs[3] = new PointD(dL.X1, dL.Y1);
                    FillPolylineFigure sPF = new FillPolylineFigure(sPDs, Color.Crimson, false);
                    sPF.StrokeColor = Color.Crimson;
                    sPF.Tag = tag;
                    lFs.Add(sPF);
                }
                else if (tag == "[Line]")
                {
                    // Leaders created dashed by nl are drawn solid in the final sheet.
                    fF.StrokeDashStyle = DashStyle.Solid;
                    lFs.Add(fF);
                }
                else
                {
                    lFs.Add(fF);
                }
            }

            // 도면의 위치 보정 후 이동
            double left = MFGHelper.GetPtLeft(lFs);
            // The extents are taken once, before moving, and serve both the centering and the
            // scale ratio.
            double right = MFGHelper.GetPtRight(lFs);
            double top = MFGHelper.GetPtTop(lFs);
            double bottom = MFGHelper.GetPtBottom(lFs);
            // E.g. extents 0..200 by 0..100 give a center of (100,50); with a form center of
            // (300,200) every figure moves by (200,150).
            PointD pd1 = new PointD((right + left) / 2, (top + bottom) / 2);
            PointD pd2 = new PointD(basicForm.FitBox.CenterX, basicForm.FitBox.CenterY);
            foreach (IFigure f in lFs)
            {
                f.Move(new Vector2D(pd2.X - pd1.X, pd2.Y - pd1.Y));
            }

            // 그림의 크기를 기본 시트의 크기에 맞도록 보정
            double width1 = right - left;
            double height1 = top - bottom;

            // A per-axis ratio with a 5% margin; a zero width gives infinity here, so the height
            // ratio is then chosen.
            double width2 = basicForm.FitBox.Width / width1 * 0.95;
            double height2 = basicForm.FitBox.Height / height1 * 0.95;

            // Taking the smaller ratio keeps the aspect ratio and fits both axes, e.g. form
            // 400x300 with extents 200x100 gives 1.9 and 2.85, so 1.9.
            double zoomRatio = width2 < height2 ? width2 : height2;
            for (int i = 0; i < lFs.Count; i++)
                lFs[i] = lFs[i].ScaleAt(zoomRatio, pd2);

            dFs.AddRange(lFs);

            return dFs;
        }

        //2. 가이드라인 보여야 되는 컨덕터
        public Tuple<Dictionary<string, string>, List<IFigure>> GetFigures(bool redColor = false)
        {
            // Item1 collects ids excluded because they are hidden or belong to another group;
            // Item2 collects the new figures to draw.
            Dictionary<string, string> uFDs = new Dictionary<string, string>();
            List<IFigure> fFs = new List<IFigure>();

            // Characters 0-1 and 2-3 of the group parse as integers; a shorter string or
            // non-digits makes Substring or Convert.ToInt32 throw.
            int pIndex = Convert.ToInt32(_group.Substring(0, 2));
            int lIndex = Convert.ToInt32(_group.Substring(2, 2));
            ILayer cbLayer = AppHelper.GetLayer(_design, MfgLayerCategory.Circuit_block);
            ILayer clLayer = AppHelper.GetLayer(_design, MfgLayerCategory.Circuit_line_fixing_clip);
            ILayer scbLayer = AppHelper.GetLayer(_design, MfgLayerCategory.Circuit_block_connector);
            EtcHelper eHelper = new EtcHelper(MFGMemCachedLib.LibColor);

            Dictionary<string, MFGWireData> wMaps = SubExClass.WireMap(_design);
            IEnumerable<Whpa> whPs = SubExClass.Whpas(_design);
            IEnumerable<SchmConn> schms = SubExClass.Schms(_design);

            // This color is used for leaders and bundle segments; connector outlines use their own
            // group's color.
            var col = SubHelper.GetColorByGroup(_group);
            if (redColor) col = Color.Crimson;
            List<string> sIds = new List<string>();
            // One leader per DataId; sIds gathers distinct parent ids of schematic connections
            // reached from wires.
            Dictionary<string, IFigure> nIds = new Dictionary<string, IFigure>();
            foreach (var whP in whPs)
            {
                // Such items are recorded once in uFDs and get no figures.
                if (_uf.ContainsKey(whP.Id) || whP.Group != _group)
                {
                    if (!uFDs.ContainsKey(whP.Id)) uFDs.Add(whP.Id, whP.Id);
                    continue;
                }

                if (whP.Type == FigureTypeFinal.WIR)
                {
                    // A wire needs a wire-map entry by name and a circuit block figure by id
                    // before anything is drawn for it.
                    if (!wMaps.ContainsKey(whP.Name)) continue;

                    IFigure f = cbLayer.FindFigure(whP.Id);
                    if (f == null) continue;
                    if (_uf.ContainsKey(f.UniqueName)) continue;

                    // The color block is made at the block's height from the wire's COL and SQUA
                    // and is centered on the block.
                    IFigure cbf = eHelper.GetColorBlock(_vh, f.FitBox.Height, wMaps[whP.Name].COL, wMaps[whP.Name].SQUA);
                    if (cbf == null) continue;

                    cbf.Move(new Vector2D(f.FitBox.CenterX - cbf.FitBox.CenterX, f.FitBox.CenterY - cbf.FitBox.CenterY));

                    fFs.Add(cbf);

                    // The parent id is kept even when no leader is drawn later, so its segments
                    // still become bundles.
                    SchmConn schm = schms.Where(x => x.FollowTexts.ContainsKey(whP.Id)).FirstOrDefault();
                    if (schm == null) continue;
                    if (!sIds.Contains(schm.ParentId))
                        sIds.Add(schm.ParentId);

                    if (f.DataId == null) continue;

                    if (!nIds.ContainsKey(f.DataId))
                    {
                        IFigure nF1 = clLayer.FindFigure(schm.ParentId);
                        if (nF1 == null) continue;

                        // The connector name is the DataId text before the first '|'; a leader is
                        // drawn only when that connector belongs to a different group.
                        string connName = f.DataId.Split('|')[0];
                        string grp = SubHelper.GetGroupByConnName(_app, connName);
                        if (grp == _group) continue;

                        nIds.Add(f.DataId, nl(nF1, f, col));

                    }
                    else
                    {
                        // Replaces the leader when its center Y is below this block's center, e.g.
                        // leader center 10 and block center 20 means the leader is redrawn from
                        // this block.
                        if (nIds[f.DataId].FitBox.CenterY < f.FitBox.CenterY)
                        {
                            IFigure nF1 = clLayer.FindFigure(schm.ParentId);
                            if (nF1 == null) continue;

                            string connName = f.DataId.Split('|')[0];
                            string grp = SubHelper.GetGroupByConnName(_app, connName);
                            if (grp == _group) continue;

                            nIds[f.DataId] = nl(nF1, f, col);
                        }
                    }
                }
            }
            fFs.AddRange(nIds.Values);

            // Segments for the collected node ids are copied, thickened to 3, recolored and tagged
            // so GetLayoutDrawing turns them into bands.
            List<IFigure> cFs = MFGHelper.GetSegmentFiguresByNodeIds(_design, sIds);
            foreach (IFigure fF in cFs)
            {
                if (_uf.ContainsKey(fF.UniqueName)) continue;

                IFigure nf = fF.Copy();
                nf.StrokeColor = col;
                nf.StrokeThickness = 3.0f;
                nf.Tag = "[Bundle]";
                fFs.Add(nf);
            }

            foreach (Whpa whp in whPs)
            {
                if (!(whp.Type == FigureTypeFinal.CON)) continue;
                if (String.IsNullOrEmpty(whp.Group)) continue;
                if (_uf.ContainsKey(whp.Id)) continue;

                int cIndex = Convert.ToInt32(whp.Group.Substring(0, 2));
                int ctIndex = Convert.ToInt32(whp.Group.Substring(2, 2));
                // Only connectors with the same leading index and a smaller second index are
                // outlined, e.g. for group 0305 a 0302 connector is drawn but 0306 or 0405 are
                // not.
                if (cIndex != pIndex) continue;

                if (ctIndex < lIndex)
                {
                    IFigure f = scbLayer.FindFigure(whp.Id);
                    if (f == null) continue;

                    PointD[] pDs = new PointD[] {new PointD(f.FitBox.Left, f.FitBox.Top), new PointD(f.FitBox.Right, f.FitBox.Top),
                                                    new PointD(f.FitBox.Right, f.FitBox.Bottom), new PointD(f.FitBox.Left,  f.FitBox.Bottom)};
                    PolylineFigure pf = new PolylineFigure(pDs, true);
                    pf.StrokeColor = SubHelper.GetColorByGroup(whp.Group);
                    pf.StrokeDashStyle = DashStyle.Dot;
                    fFs.Add(pf);

                    // The group number, location and part number labels are copied out of the
                    // compound figure by their tags.
                    if (f is CompoundFigure cf)
                    {
                        var nf = cf.Figures.Where(x => x.Tag != null && x.Tag.ToString().Equals("GroupNumber")).FirstOrDefault();
                        if (nf != null) fFs.Add(nf.Copy());

                        var nf2 = cf.Figures.Where(x => x.Tag != null && x.Tag.ToString().Equals("ConnLocation")).FirstOrDefault();
                        if (nf2 != null) fFs.Add(nf2.Copy());

                        var nf3 = cf.Figures.Where(x => x.Tag != null && x.Tag.ToString().Equals("PartNumber")).FirstOrDefault();
                        if (nf3 != null) fFs.Add(nf3.Copy());
                    }
                }
            }

            return new Tuple<Dictionary<string, string>, List<IFigure>>(uFDs, fFs);
        }

        /// <summary>
        /// Draws a dashed line from the circuit block's center to the node figure's center, tagged
        /// so GetLayoutDrawing makes it solid.
        /// </summary>
        private static SegmentFigure nl(IFigure nodeF, IFigure cirF, Color color)
        {
            SegmentFigure sF = new SegmentFigure(cirF.FitBox.CenterX, cirF.FitBox.CenterY, nodeF.FitBox.CenterX, nodeF.FitBox.CenterY);
            sF.StrokeColor = color;
            sF.Tag = "[Line]";
            sF.StrokeDashStyle = DashStyle.Dash;
            return sF;
        }
    }
}
