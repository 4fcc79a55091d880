/*
 * Draws one circuit design onto the current page of a shared PDF writer and adds clickable popup
 * menus that jump to other places using the same shared usage. Write first tags some
 * circuit-reference figures that sit inside dark color blocks. It then draws each visible,
 * unfiltered figure, scaled by the page scale and shifted by the margins, and collects zoom-fit
 * destinations and go-to links for figures tied to shared connectivity. Finally it removes the
 * tags and turns the links into JavaScript link annotations. Page number, bookmarks, destinations,
 * section names and the design table all live in the PdfWriteDiagramInfos object held in _pwdis.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Helper;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using System.Collections;
using System.Collections.Generic;

namespace ProjectSystem.IO
{
    public class CircuitDiagramPdfWriter
    {       
        /// <summary>
        /// When true, the goto menus list only designs present in _pwdis.Documents (taken from the 037 copy).
        /// </summary>
        public bool SelectedDiagram { get; set; }
        private readonly ICircuitDesign _diagram;       
        private readonly PdfWriteDiagramInfos _pwdis;
        /// <summary>
        /// Padding added to each side of a thin hit box. Write replaces it with a quarter grid step
        /// in page units before any hit box is refined.
        /// </summary>
        private float _adjustGap = 1f;

        public CircuitDiagramPdfWriter(ICircuitDesign diagram, PdfWriteDiagramInfos pwdis)
        {
            _diagram = diagram;
            _pwdis = pwdis;
        }

        /// <summary>
        /// Walks every figure, hidden or filtered ones included, and records a section name for
        /// each shared connection from the figure's unscaled fit box. For a given connection id,
        /// only the first figure found sets the name.
        /// </summary>
        public void SetSectionNames()
        {
            ICadPresentor presentor = _diagram.Presentor;
            foreach (IFigure f in presentor.FigureContainer.AllFigures)
            {
                Pair<Usage, SchmConn> schmAndUsage = EnableSharedUsageAndSchm(f);
                if (schmAndUsage != null)
                {
                    AddSectionName(schmAndUsage.SecondItem, f.FitBox);
                }
            }
        }

        public void Write()
        {
            IApp app = _diagram.App;
            if (app != null) app.RegisterFontFileNames();
            // Must run before the draw loop so the drawer sees the added tag suffix; the matching
            // Revert call after the loop strips it again.
            Change_CircuitTagInColorBlock_MFG(_diagram.Presentor);

            // Example: GridStepX 5 and Scale 2 give a gap of 5 * 2 * 0.25 = 2.5 page units.
            _adjustGap = (float)(_diagram.Sheet.GridStepX * _pwdis.Scale * 0.25);

            ICadPresentor presentor = _diagram.Presentor;
            // A tenth of a grid step in page units, passed to the drawer; with the numbers above
            // it is 1.
            double rouphHitScale = _diagram.Sheet.GridStepX * _pwdis.Scale * 0.1;

            PdfFigureDrawer fd = new PdfFigureDrawer(_diagram.Project.App, _diagram, (float)rouphHitScale, _pwdis);

            PdfWriter pw = _pwdis.Pwi;
            PdfContentByte cb = pw.DirectContent;

            List<PdfZoomFitDestination> zoomFitDestinations = _pwdis.Pzfds;
            // Scaling about the origin and then moving by the margins maps a model point x to x *
            // Scale + MarinX, the same formula GetWirePdfZoomFitDestination applies by hand.
            PointD relativeCenter = new PointD(0, 0);
            Vector2D baseMoveAmount = new Vector2D(_pwdis.MarinX, _pwdis.MarinY);
            cb.SetColorStroke(iTextSharp.text.Color.BLACK);
            cb.SetColorFill(iTextSharp.text.Color.BLACK);
            cb.SetLineWidth(0.25f);

            AddBookmark();

            // Ensures an entry exists so the lookup below cannot miss; figures listed under this
            // design are skipped entirely, with no drawing and no link.
            if (!_pwdis.UnFilteredSchmIdsPerDocument.ContainsKey(_diagram.Id))
                _pwdis.AddUnFilteredSchmIds(_diagram.Id, new List<string>());
            var filtered = _pwdis.UnFilteredSchmIdsPerDocument[_diagram.Id];

            var goLinks = new List<PdfGoToLink>();
            foreach (IFigure f in presentor.FigureContainer.AllFigures)
            {
                if (presentor.FigureContainer.UnvisibleFigureIds.ContainsKey(f.UniqueName))
                    continue;
                if (filtered.ContainsKey(f.UniqueName))
                    continue;

                // The scaled and moved result takes the original's unique name, category and tag
                // before it is passed to the drawer.
                var toDraw = f.ScaleAt(_pwdis.Scale, relativeCenter);
                toDraw.Move(baseMoveAmount);
                toDraw.UniqueName = f.UniqueName;
                toDraw.Category = f.Category;
                toDraw.Tag = f.Tag;
                // Every figure is drawn here; the rest of the loop only adds its zoom target and
                // link.
                fd.Draw(toDraw, cb, true);

                Pair<Usage, SchmConn> schmAndUsage = EnableSharedUsageAndSchm(f);
                if (schmAndUsage == null) continue;
                Usage usage = schmAndUsage.FirstItem;
                SchmConn schmConn = schmAndUsage.SecondItem;
                // A shared pair with no usage or no connection is drawn with no link or zoom target.
                if (usage == null || schmConn == null) continue;
                // The hit box comes from the page-space box of the drawn figure, so it already
                // includes scale and margins.
                IRectangle2D r = toDraw.FitBox;
                float left = (float)r.Left, bottom = (float)r.Bottom, right = (float)r.Right, top = (float)r.Top;
                RefineHitRect(ref left, ref bottom, ref right, ref top);

                // A wire's zoom target spans its child figures; with none, as for any other figure,
                // it is the hit box.
                PdfZoomFitDestination dest = null;
                if (f.Category == 5003)
                    dest = GetWirePdfZoomFitDestination(schmConn);
                zoomFitDestinations.Add(dest ?? new PdfZoomFitDestination(_pwdis.PageNumber, schmConn.Id, left, bottom, right, top));

                // The share entry is looked up by usage id; its per-design map later drives the
                // menu entries.
                ShareConn shared = FindQueries.ShareConnectivity(_diagram, usage.Id);
                // Without a share entry the zoom target has already been added, and the figure is
                // drawn without a link.
                if (shared == null) continue;
                // One link per figure; its first click area is the padded hit box.
                var goTo = new PdfGoToLink(usage, schmConn, shared);
                var regionRect = new Rectangle(left, bottom, right, top);

                goTo.ClickRects.Add(regionRect);

                // For category 5003, the figures reached through UsedOffPageSchmAttrIds and
                // FollowSchms also become click areas, so clicking them opens the same menu.
                if (f.Category == 5003 && schmConn != null)
                {
                    var s = FindQueries.Schm(_diagram, f);
                    if (s != null)
                    {
                        var children = s.UsedOffPageSchmAttrIds;
                        foreach (var attrId in children)
                        {
                            // Attribute ids with no FollowSchms entry are ignored.
                            if (!s.FollowSchms.ContainsKey(attrId)) continue;
                            var usedOffPageSchmId = s.FollowSchms[attrId];
                            var childF = _diagram.Presentor.FigureContainer.FindFigure(usedOffPageSchmId);

                            if (childF != null)
                            {
                                // The fit box is wrapped in a RectangleFigure so it can be scaled
                                // and moved with the same calls as drawn figures. Unlike the main
                                // hit box, it is not padded.
                                var r1 = new RectangleFigure(childF.FitBox);
                                var r2 = r1.ScaleAt(_pwdis.Scale, relativeCenter) as RectangleFigure;
                                r2.Move(baseMoveAmount);
                                var usedOffSchemRect = new Rectangle((float)r2.X1, (float)r2.Y1, (float)r2.X2, (float)r2.Y2);
                                goTo.ClickRects.Add(usedOffSchemRect);
                            }
                        }
                    }
                }

                goLinks.Add(goTo);
            }

            Revert_CircuitTagInColorBlock_MFG(_diagram.Presentor);
            // Menus are built only after all figures are processed, from the links gathered above.
            CreatePageJumpLinkMenus(goLinks);
        }

        /// <summary>
        /// Adds one bookmark per page, keyed by page number. The value uses the PDF XYZ destination
        /// form: left 0, top at the page height and zoom 0, which keeps the viewer's current zoom.
        /// </summary>
        private void AddBookmark()
        {
            PdfWriter pw = _pwdis.Pwi;

            int pageNumber = _pwdis.PageNumber;
            Rectangle pageSize = pw.PageSize;

            var d = new Hashtable();
            d.Add("Action", "GoTo");
            d.Add("Title", _diagram.Name);
            d.Add("Page", _pwdis.PageNumber + " XYZ 0 " + pageSize.Height + " 0");
            _pwdis.Bookmarks.Add(pageNumber, d);
        }

        /// <summary>
        /// Returns the union of the fit boxes of the connection's child figures, converted to page
        /// space. Children without a figure are skipped.
        /// </summary>
        private PdfZoomFitDestination GetWirePdfZoomFitDestination(SchmConn s)
        {
            var children = FindQueries.ChildSchmsBySchmId(_diagram, s.Id);
            double l, b, r, t;
            // Seeds for the bounding box. When no child figure is found, null is returned.
            l = double.MaxValue; r = double.MinValue; b = double.MaxValue; t = double.MinValue;
            foreach (var child in children)
            {
                var childFigure = CircuitFindHelper.FindFigure(_diagram, child.Id, CircuitLayerCategory.SchmConn);
                if (childFigure == null)
                    continue;
                var rect = childFigure.FitBox;
                if (rect.Left < l) l = rect.Left;
                if (rect.Right > r) r = rect.Right;
                if (rect.Bottom < b) b = rect.Bottom;
                if (rect.Top > t) t = rect.Top;
            }
            // The seeds leave l above r only when no child figure was found. Example: child boxes
            // (0,0)-(10,5) and (20,-3)-(25,2) give l 0, r 25, b -3, t 5. With scale 2 and margins
            // 10, the result is 10, 4, 60, 20.
            if (l > r) return null;
            // The box is scaled and shifted to page space as the drawn figures are.
            return new PdfZoomFitDestination(_pwdis.PageNumber, s.Id, (float)(l * _pwdis.Scale + _pwdis.MarinX), (float)(b * _pwdis.Scale + _pwdis.MarinY),
                (float)(r * _pwdis.Scale + _pwdis.MarinX), (float)(t * _pwdis.Scale + _pwdis.MarinY));
        }

        /// <summary>
        /// Creates the per-design table on first use. A connection id that already has a name keeps
        /// it.
        /// </summary>
        private void AddSectionName(SchmConn s, IRectangle2D rect)
        {
            string docId = _diagram.Id;
            if (!_pwdis.SectionNamesPerDocument.ContainsKey(docId))
                _pwdis.SectionNamesPerDocument.Add(docId, new Dictionary<string, string>());
            var sectionNames = _pwdis.SectionNamesPerDocument[docId];
            if (sectionNames.ContainsKey(s.Id))
                return;
            var name = _pwdis.SheetSectionName(docId, rect);
            sectionNames.Add(s.Id, name);
        }

        /// <summary>
        /// Each axis shorter than one page unit is widened by _adjustGap on both sides. Example: a
        /// vertical line with width 0 and gap 2.5 becomes 5 units wide, so it can still be clicked.
        /// </summary>
        private void RefineHitRect(ref float l, ref float b, ref float r, ref float t)
        {
            float width = r - l;
            if (width < 1f || width < 0f)
            {
                l = l - _adjustGap;
                r = r + _adjustGap;
            }

            float height = t - b;
            if (height < 1f || height < 0f)
            {
                b = b - _adjustGap;
                t = t + _adjustGap;
            }
        }

        /// <summary>
        /// Resolves a figure to its shared usage and connection, or returns null. Categories 1000
        /// and 6005 never qualify. For category 5003 the parent connection is used instead. The
        /// connectivity must exist and be shared. The returned usage may be null; Write checks for
        /// that, SetSectionNames does not need it.
        /// </summary>
        private Pair<Usage, SchmConn> EnableSharedUsageAndSchm(IFigure f)
        {
            SchmConn schmConn = FindQueries.Schm(_diagram, f);

            if (schmConn == null) return null;
            if (f.Category == 1000 || f.Category == 6005) return null;
            if (f.Category == 5003)
                schmConn = FindQueries.Schm(_diagram, schmConn.ParentId);
            if (schmConn == null) return null;
            EntityConn cvty = FindQueries.Cvty(_diagram, schmConn);
            if (cvty == null) return null;
            if (!cvty.Shared) return null;

            Usage consumer = FindQueries.Usage(_diagram, cvty.EntityId);
            return new Pair<Usage, SchmConn>(consumer, schmConn);
        }

        /// <summary>
        /// Each click rectangle gets its own annotation, all running the same popup script. White
        /// color and a zero border with HIGHLIGHT_NONE leave no visible frame on the page.
        /// </summary>
        private void CreatePageJumpLinkMenus(IEnumerable<PdfGoToLink> goLinks)
        {
            PdfWriter writer = _pwdis.Pwi;
            foreach (var gLink in goLinks)
            {
                List<Pair<string, string>> menus = GotoMenus(gLink.Usage, gLink.SchmConn, gLink.ShareConn);
                string script = PdfJavaScriptBuilder.PopupMenu(menus);
                foreach (Rectangle rect in gLink.ClickRects)
                {
                    var goLink = PdfAnnotation.CreateLink(writer, rect, PdfAnnotation.HIGHLIGHT_NONE, PdfAction.JavaScript(script, writer));
                    goLink.Color = iTextSharp.text.Color.WHITE;
                    goLink.Put(PdfName.BORDER, new PdfBorderArray(0f, 0f, 0f));
                    writer.AddAnnotation(goLink);
                }                
            }
        }

        /// <summary>
        /// Builds the entries of the popup menu. For each design named in the share map, the usage
        /// with the same id is found in that design's usage manager. Each of its schem usage items
        /// becomes an entry, except the clicked connection itself. Entries are labelled with the
        /// design's sequence number, name and section, and the list is returned as label and
        /// connection-id pairs.
        /// </summary>
        private List<Pair<string, string>> GotoMenus(Usage u, SchmConn s, ShareConn sc)
        {
            var designIds = sc.UsedSchemCountPerDesignMap.Keys;
            var sectionSchmId = new Dictionary<string, string>();
            var menus = new List<PdfGoToMenu>();
            foreach (var designId in designIds)
            {
                // With SelectedDiagram set, designs that are not in Documents are skipped.
                if (SelectedDiagram && !_pwdis.Documents.ContainsKey(designId)) continue;
                Design consumerDocument = _pwdis.Documents[designId];
                EntityManager mgr = consumerDocument.UsageMgr;
                Usage consumer = mgr.Find<Usage>(u.Id);
                var menus1 = new Dictionary<string, int>();
                foreach (SchemUsageItem consumerItem in consumer.SchemUsageItems)
                {
                    string consumerSchmId = consumerItem.Id;
                    if (consumerSchmId.Equals(s.Id)) continue;
                    string sectionName = _pwdis.SheetSectionName(designId, consumerSchmId);
                    // The page shown comes from the target design's SequenceNumber, not from the
                    // page being written.
                    int pageNumber = ((CircuitDocument)consumerDocument.FromDB).SequenceNumber;
                    string label = "Page" + pageNumber + " " + consumerDocument.Name + " / " + sectionName;
                    // menus1 counts labels within one design; sectionSchmId holds every label
                    // already used across designs. Example: two items in section A1 of design Main
                    // with sequence number 3. The first is labelled "Page3 Main / A1", the second
                    // "Page3 Main / A1(2)".
                    if (menus1.ContainsKey(label))
                        menus1[label]++;
                    else
                        menus1.Add(label, 1);

                    if (sectionSchmId.ContainsKey(label))
                    {
                        string newLabel = label + "(" + menus1[label].ToString() + ")";
                        menus.Add(new PdfGoToMenu(pageNumber, newLabel, consumerSchmId));
                        sectionSchmId.Add(newLabel, consumerSchmId);
                    }
                    else
                    {
                        menus.Add(new PdfGoToMenu(pageNumber, label, consumerSchmId));
                        sectionSchmId.Add(label, consumerSchmId);
                    }
                }
            }
            // Entries are ordered by page number, then by label.
            menus.Sort(CompareGotoMenu);
            var menus2 = new List<Pair<string, string>>();
            foreach (PdfGoToMenu menu in menus)
            {
                menus2.Add(new Pair<string, string>(menu.Name, menu.CommandId));
            }
            return menus2;
        }

        /// <summary>
        /// Labels on the same page are compared with string.CompareTo, which is culture-sensitive.
        /// </summary>
        private int CompareGotoMenu(PdfGoToMenu m1, PdfGoToMenu m2)
        {
            if (m1.PageNumber < m2.PageNumber) return -1;
            else if (m1.PageNumber > m2.PageNumber) return 1;
            else { int ret = m1.Name.CompareTo(m2.Name); return ret; }
        }

        /// <summary>
        /// Runs only when the active module is the EMX app. Each compound-figure child tagged
        /// exactly "CircuitReference" is checked against every compound figure for a fill-polyline
        /// child tagged "[ColorBlock]" whose box contains the reference's center. The first such
        /// block ends the search. If its fill is dark, "[BackColorBlack]" is appended to the
        /// reference's tag.
        /// </summary>
        private void Change_CircuitTagInColorBlock_MFG(ICadPresentor cad)
        {
            if (AccessConfigService.AccessConfiguration.ActiveModule != CommPackage.Apps.EMX.ToString()) return;

            //Figures
            //1. Figure Loop
            foreach (IFigure f in cad.FigureContainer.AllFigures)
            {
                var cf1 = f as CompoundFigure;
                if (cf1 == null || cf1.Figures == null) continue;

                //Find 'CircuitReference' Figure in CompoundFigure
                foreach (IFigure f1 in cf1.Figures)
                {
                    if (f1.Tag == null || f1.Tag.ToString() != "CircuitReference")
                        continue;

                    foreach (IFigure f2 in cad.FigureContainer.AllFigures)
                    {
                        var cf2 = f2 as CompoundFigure;
                        if (cf2 == null || cf2.Figures == null) continue;

                        //Find compare with ColorBlock

                        bool todo = false;
                        foreach (IFigure f3 in cf2.Figures)
                        {
                            if (f3.Tag == null || f3.Tag.ToString() != "[ColorBlock]")
                                continue;

                            var p3 = f3 as FillPolylineFigure;
                            if (p3 == null)
                                continue;

                            // The containment test is strict: a center lying exactly on a block's
                            // edge does not match.
                            if (f3.FitBox.Left < f1.FitBox.CenterX && f1.FitBox.CenterX < f3.FitBox.Right &&
                                f3.FitBox.Bottom < f1.FitBox.CenterY && f1.FitBox.CenterY < f3.FitBox.Top)
                            {
                                // Dark here means each of R, G and B is below 20; for example (10,
                                // 10, 10) qualifies and (10, 10, 30) does not.
                                if (p3.FillColor.R < 20 && p3.FillColor.G < 20 && p3.FillColor.B < 20)
                                {
                                    f1.Tag = f1.Tag + "[BackColorBlack]";
                                }

                                // Any containing block, dark or not, stops the search for this
                                // reference.
                                todo = true;
                                break;
                            }
                        }

                        if (todo) break;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same module gate as Change_CircuitTagInColorBlock_MFG. It removes the suffix
        /// from every compound child whose tag contains it, not only from the tags changed in this
        /// run.
        /// </summary>
        private void Revert_CircuitTagInColorBlock_MFG(ICadPresentor cad)
        {
            if (AccessConfigService.AccessConfiguration.ActiveModule != CommPackage.Apps.EMX.ToString()) return;

            //Figures
            //1. Figure Loop
            foreach (IFigure f in cad.FigureContainer.AllFigures)
            {
                var cf1 = f as CompoundFigure;
                if (cf1 == null || cf1.Figures == null) continue;

                foreach (IFigure f1 in cf1.Figures)
                {
                    if (f1.Tag == null) continue;

                    if (f1.Tag.ToString().Contains("[BackColorBlack]"))
                    {
                        f1.Tag = f1.Tag.ToString().Replace("[BackColorBlack]", "");
                    }
                }
            }
        }
    }
}
