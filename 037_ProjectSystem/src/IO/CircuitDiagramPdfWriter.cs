/*
 * Renders one circuit design onto the current PDF page with iTextSharp and records navigation data
 * for the figures whose connectivity is shared. Write scales each figure by the page scale, shifts
 * it by the margins and draws it. For each shared usage and schm it also collects a zoom-fit
 * destination and a click link; once drawing ends, each link becomes a JavaScript popup menu
 * listing where that usage appears in other designs. State shared across diagrams lives in the
 * PdfWriteDiagramInfos object: bookmarks, destinations, section names and filtered ids. Write
 * changes the design's own figures in place by splitting text lines, thickening strokes and
 * nudging text, so the source figures do not keep their original values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Lemonade;
using ZenbeNex.Kernel;
using ZenbeNex;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.IO;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Network;
using NetDataPkg;
// using CADvizorMongoRepository; (no file declares this namespace)
// using Lemonade.Core.Logging; (no file declares this namespace)
// using Lemonade.Core.Exception; (no file declares this namespace)
// using Lemonade.Core.IO; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
// using CadTools; (no file declares this namespace)

namespace ProjectSystem.IO
{
    /// <summary>
    /// Pairs one design with the shared write state; all drawing, destinations, bookmarks and
    /// annotations go to the PdfWriter and collections held by _pwdis.
    /// </summary>
    public class CircuitDiagramPdfWriter
    {
        /// <summary>
        /// When true, GotoMenus skips designs that are not in _pwdis.Documents instead of looking
        /// them up.
        /// </summary>
        public bool SelectedDiagram { get; set; }

        /// <summary>
        /// The design being written; Write reads its figures from its presentor and changes them.
        /// </summary>
        private readonly ICircuitDesign _diagram;
        private readonly PdfWriteDiagramInfos _pwdis;

        /// <summary>
        /// Padding that RefineHitRect adds on each side of a thin hit rectangle; Write sets it
        /// before any rectangle is refined.
        /// </summary>
        private float _adjustGap = 1f;

        public CircuitDiagramPdfWriter(ICircuitDesign diagram, PdfWriteDiagramInfos pwdis)
        {
            _diagram = diagram;
            _pwdis = pwdis;
        }

        /// <summary>
        /// Records the sheet section name of the unscaled fit box for each figure that resolves to
        /// a shared usage and schm, keyed by schm id per document; when several figures share one
        /// schm, the first one stored wins.
        /// </summary>
        public void SetSectionNames()
        {
            ICadPresentor cad = _diagram.Presentor;
            foreach (IFigure sf in cad.FigureContainer.AllFigures)
            {
                Pair<Usage, SchmConn> usageAndSchm = EnableSharedUsageAndSchm(sf);
                if (usageAndSchm != null)
                {
                    AddSectionName(usageAndSchm.SecondItem, sf.FitBox);
                }
            }
        }

        /// <summary>
        /// Draws every eligible figure, then builds link annotations from the links gathered during
        /// drawing.
        /// </summary>
        public void Write()
        {
            IApp app =_diagram.App;
            // Fonts are registered only when the design has an app.
            if(app != null ) app.RegisterFontFileNames();

            //Rev.01 (TA팀 요청) FlowDwg 전용 대응 로직 추가
            Change_CircuitTagInColorBlock_MFG(_diagram.Presentor);


            // A quarter of one scaled grid step, e.g. GridStepX 10 at Scale 0.5 gives 1.25 of
            // padding.
            _adjustGap = (float)(_diagram.Sheet.GridStepX * _pwdis.Scale * 0.25); //+20150602 PdfGoToLink설정 범위 확대?

            ICadPresentor presentor = _diagram.Presentor;
            // A tenth of one scaled grid step; with GridStepX 10 and Scale 0.5 the drawer gets 0.5
            // as its smallest brush.
            double minBrushSize = _diagram.Sheet.GridStepX * _pwdis.Scale * 0.1;

            PdfFigureDrawer drawer =
                new PdfFigureDrawer(_diagram.Project.App, _diagram, (float)minBrushSize, _pwdis);

            PdfWriter pw = _pwdis.Pwi;
            PdfContentByte cb = pw.DirectContent;
            List<PdfZoomFitDestination> fitDestinations = _pwdis.Pzfds;

            PointD referencePoint = new PointD(0.0, 0.0);
            // Figures are scaled about the origin and then moved by the margins, so a page point
            // is model point × Scale + margin; GetWirePdfZoomFitDestination applies the same
            // formula by hand.
            Vector2D shiftVector = new Vector2D(_pwdis.MarinX, _pwdis.MarinY);

            // Black stroke and fill with a 0.25 line width are the defaults on the direct content
            // before any figure is drawn.
            cb.SetColorStroke(iTextSharp.text.Color.BLACK);
            cb.SetColorFill(iTextSharp.text.Color.BLACK);

            cb.SetLineWidth(0.25f);

            // One bookmark per page, pointing at this design's page.
            this.AddBookmark();

            // Registers an empty entry so the lookup below always finds this document; figures
            // whose unique name is in the map are neither drawn nor linked.
            if (!_pwdis.UnFilteredSchmIdsPerDocument.ContainsKey(_diagram.Id))
                _pwdis.AddUnFilteredSchmIds(_diagram.Id, new List<string>());
            Dictionary<string, int> unFilteredSchmIds = _pwdis.UnFilteredSchmIdsPerDocument[_diagram.Id];
           

            // Links are only gathered here; the annotations are created after the loop, once the
            // tags have been reverted.
            List<PdfGoToLink> goLinks = new List<PdfGoToLink>();

            // Splitting multi-line text first means AllFigures below already holds one figure per
            // line.
            FixMultiTextLineValue(presentor);
            foreach (IFigure sf in presentor.FigureContainer.AllFigures)
            {
                // NAME figures, hidden figures and filtered ids are skipped before anything is
                // drawn.
                if (sf.Category == (int)CircuitCategory.NAME)
                    continue;
                if( presentor.FigureContainer.UnvisibleFigureIds.ContainsKey(sf.UniqueName) )
                    continue;
                if (unFilteredSchmIds.ContainsKey(sf.UniqueName))
                    continue;

                // A plain figure is adjusted directly, and a compound figure has each direct child
                // adjusted; these changes are made on the source figures, not on the scaled copy.
                ICompoundFigure baseFigure1 = sf as ICompoundFigure;
                if (baseFigure1 == null)
                {
                    // Strokes thicker than 3 are multiplied by six, so 4 becomes 24.
                    if (sf.StrokeThickness > 3)
                    {
                        sf.StrokeThickness *= 6;
                    }
                    // Text figures get their position nudged by category and rotation.
                    if (sf as TextFigure != null)
                    {
                        FixfigureValue(sf);
                    }

                }
                else
                {
                    foreach (var itemfigure in (sf as ICompoundFigure).Figures)
                    {

                        if (itemfigure.StrokeThickness > 3)
                        {
                            itemfigure.StrokeThickness *= 6;
                        }
                        if (itemfigure as TextFigure != null)
                        {
                            FixfigureValue(itemfigure);
                        }
                    }
                }


                // The scaled copy receives the source's unique name, category and tag so the
                // drawer sees the same identity as the source.
                IFigure translatedFigure = sf.ScaleAt(_pwdis.Scale, referencePoint);
                translatedFigure.Move(shiftVector);
                translatedFigure.UniqueName = sf.UniqueName;
                translatedFigure.Category = sf.Category;
                translatedFigure.Tag = sf.Tag;
                // Every figure is drawn here; the rest of the loop only records its destination
                // and link.
                drawer.Draw(translatedFigure, cb, true);

                // Sharing is decided from the source figure, while the hit box comes from the
                // scaled copy.
                Pair<Usage, SchmConn> usageAndSchm = EnableSharedUsageAndSchm(sf);
                if (usageAndSchm == null)
                    continue;
                else
                {
                    Usage u = usageAndSchm.FirstItem;
                    SchmConn s = usageAndSchm.SecondItem;
                    if (u == null || s == null)
                        continue;


                    // The box is in page space because it comes from the translated figure.
                    IRectangle2D rect = translatedFigure.FitBox;
                    float left = (float)rect.Left;
                    float bottom = (float)rect.Bottom;
                    float right = (float)rect.Right;
                    float top = (float)rect.Top;

                    // Boxes narrower or shorter than one unit are widened by _adjustGap on both
                    // sides.
                    RefineHitRect(ref left, ref bottom, ref right, ref top);

                    // An off-page connector's destination spans the combined box of its child
                    // schms rather than its own box; with no child figure it uses its own box.
                    PdfZoomFitDestination ff = null;
                    if (sf.Category == (int)CircuitCategory.OffpageConnector)
                        ff = GetWirePdfZoomFitDestination(s);
                    // Falls back to the figure's own refined box when no child destination exists
                    // or the figure is not an off-page connector.
                    fitDestinations.Add(ff ?? new PdfZoomFitDestination(_pwdis.PageNumber, s.Id, left, bottom, right, top));

                    // Without share data the destination is still recorded, but no popup link is
                    // made and the figure is drawn without one.
                    ShareConn sharedSchm = FindQueries.ShareConnectivity(_diagram, u.Id);
                    if (sharedSchm == null)
                    {
                        continue;
                    }

                    // One link per shared figure; it can carry several click rectangles that all
                    // open the same menu.
                    PdfGoToLink goLink = new PdfGoToLink(u, s, sharedSchm);
                    Rectangle clickHitRect = new Rectangle(left, bottom, right, top);
                    goLink.ClickRects.Add(clickHitRect);

                    // An off-page connector also gets click rectangles over each follow schm
                    // figure, so clicking any of them opens the same menu.
                    if (sf.Category == (int)CircuitCategory.OffpageConnector && s != null)
                    {
                        // This schm is looked up from the figure itself, whereas s has already
                        // been resolved to the parent schm for an off-page connector.
                        SchmConn schm = CircuitDesignPackage.FindQueries.Schm(_diagram, sf);
                        if (schm != null)
                        {
                            // Order keys without an entry in FollowSchms are skipped.
                            List<string> orders = schm.UsedOffPageSchmAttrIds;

                            foreach (string orderKey in orders)
                            {
                                if (schm.FollowSchms.Count == 0)
                                    continue;
                                if (!schm.FollowSchms.ContainsKey(orderKey))
                                    continue;

                                string schmId = schm.FollowSchms[orderKey];
                                IFigure schmFigure = _diagram.Presentor.FigureContainer.FindFigure(schmId);

                                if (schmFigure == null) continue;

                                // Each follow figure's box is scaled and shifted the same way as
                                // the main figures, but RefineHitRect does not widen it.
                                RectangleFigure schmRec = new RectangleFigure(schmFigure.FitBox);
                                RectangleFigure schmRec2 = schmRec.ScaleAt(_pwdis.Scale, referencePoint) as RectangleFigure;

                                schmRec2.Move(shiftVector);

                                Rectangle clickHitRect2 = new Rectangle((float)schmRec2.X1, (float)schmRec2.Y1, (float)schmRec2.X2, (float)schmRec2.Y2);
                                goLink.ClickRects.Add(clickHitRect2);
                            }//foreach (string orderKey in orders)
                        }
                    }

                    goLinks.Add(goLink);
                }

            } // foreach (IFigure sf in presentor.FigureContainer.AllFigures)

            // Rev.01 (TA팀 요청) FlowDwg 전용 대응 
            Revert_CircuitTagInColorBlock_MFG(_diagram.Presentor);

            // Runs after drawing and after the tags are reverted.
            CreatePageJumpLinkMenus(goLinks);

        }


        // 자동 줄바꿈 기능에 대하여 작용
        private void FixMultiTextLineValue(ICadPresentor cad)
        {
            // The figures are copied into a queue first so that the container can be changed while
            // the queue is worked through.
            IEnumerable<IFigure> figures = cad.FigureContainer.AllFigures;
            Queue<IFigure> ff = new Queue<IFigure>();
            // 1 : queuing
            foreach (IFigure f in figures)
            {
                ff.Enqueue(f);
            }
            // 2 : update
            while (ff.Count > 0)
            {
                IFigure f = ff.Dequeue();
                if ((f as TextFigure) == null)
                    continue;

                // Split always returns at least one element, so every text figure is deleted and
                // added back as copies, including single-line text, which comes back as one
                // unmoved copy.
                string[] textSplit = (f as TextFigure).Text.Split(new[] { Environment.NewLine }, StringSplitOptions.None);

                if (textSplit.Length != 0)
                {
                    cad.FigureContainer.DeleteFigure(f);
                }

                for (int i = 0; i < textSplit.Length; i++)
                {
                    IFigure newf = f.Copy();
                    (newf as TextFigure).Text = textSplit[i];

                    // Line i is moved by i text heights across the reading direction; at rotation
                    // 0 with height 2.5, the third line (i = 2) moves by (0, -5). Any other angle
                    // leaves every copy at the original position.
                    if (newf.RotationAngle == 90)
                    {
                        Vector2D v = new Vector2D((((newf as TextFigure).Height) * i), 0); // y로 내려가고 이동은 +
                        newf.Move(v);
                    }
                    else if (newf.RotationAngle == 180)
                    {
                        Vector2D v = new Vector2D(0, (((newf as TextFigure).Height) * i)); // x로 내려가고 이동은 +
                        newf.Move(v);
                    }
                    else if (newf.RotationAngle == 270)
                    {
                        Vector2D v = new Vector2D((((newf as TextFigure).Height) * -i), 0);
                        newf.Move(v);
                    }
                    else if (newf.RotationAngle == 0)
                    {
                        Vector2D v = new Vector2D(0, (((newf as TextFigure).Height) * -i));
                        newf.Move(v);
                    }
                    // The new copies are not queued again, so they are not split a second time.
                    cad.FigureContainer.AddFigure(newf);
                }
            }
        }

        /// <summary>
        /// Nudges a text figure's position in model units by fixed offsets picked by category and
        /// rotation; Write calls it only for TextFigure instances.
        /// </summary>
        private void FixfigureValue(IFigure f)
        {
            TextFigure ftemp = f as TextFigure;

            bool _isEquilID = f.Category == (int)CircuitCategory.RefId ? true : false;
            bool _isOffPageText = f.Category == (int)CircuitCategory.InstanceText ? true : false;
            bool isDesignId = f.Category == (int)CircuitCategory.ExportHint ? true : false;

            // AttrText, RefId, InstanceText and ExportHint text take this branch; every other
            // category takes the branch further down.
            if (f.Category == (int)CircuitCategory.AttrText || _isEquilID || _isOffPageText || isDesignId)
            {
                if (ftemp.RotationAngle == 0)
                {
                    if (_isEquilID == false)
                    {
                        // X ends up equal to FitBox.X, and Y becomes 2·Y − FitBox.Y; for example Y
                        // 10 with FitBox.Y 9 gives 11.
                        ftemp.X = (ftemp.X + ftemp.FitBox.X - ftemp.X);
                        ftemp.Y = ((ftemp.Y + ftemp.Y) - ftemp.FitBox.Y);

                        // The box's top minus its Y, compared below with the text height.
                        double fitboxUpper = (ftemp.FitBox.Top) - ftemp.FitBox.Y;
                        double textFigureHeight = ftemp.Height;

                        Vector2D vectorForY = new Vector2D(0, 0.5);

                        // When the box is more than 0.25 taller than the text, the excess is taken
                        // off the upward 0.5 step; a box height of 4 with a text height of 3 gives
                        // a move of 0.5 − 1 = −0.5.
                        if (fitboxUpper > (textFigureHeight + 0.25))
                        {
                            vectorForY.Y -= (fitboxUpper - textFigureHeight);
                        }

                        ftemp.Move(vectorForY);
                    }
                    else if (_isEquilID == true) //칼라블락 텍스트 삼각형 모양 방향 수정(CircuitRef 태그제외)
                    {
                        // At 0 degrees, RefId text is only shifted right by 0.5.
                        ftemp.X += 0.5;
                    }
                }
                else if (ftemp.RotationAngle == 90) //ShieldLine 셀 90도 회전보정 
                {
                    if (_isEquilID == false)
                    {
                        ftemp.X -= 0.5;
                        ftemp.Y += 0.5;
                    }
                }
                else if (ftemp.RotationAngle == 180) //ShieldLine 셀 180도 backward 회전보정 
                {
                    if (_isEquilID == false)
                    {
                        ftemp.X -= 0.5; //x축 보정
                        ftemp.Y -= 0.2; //y축 보정
                    }
                }
                else if (ftemp.RotationAngle == 270) //ShieldLine 셀 270도 회전보정 
                {
                    // Unlike the 90 and 180 degree branches, this one applies to RefId text as
                    // well.
                    ftemp.X += 0.4; //x축 보정
                    ftemp.Y -= 1; //y축 보정
                }
            }
            else if (f.Category != (int)CircuitCategory.InstanceText) //+InstanceText( OffPageConnector) 의 경우 이상한 출력structure를 띄며 ( 텍스트와 OFFPATH line 값 분리출력 XY 좌표값틀림
            {
                // Angles above 90 and below 250 fall through to the final branch.
                if (ftemp.RotationAngle <= 90)
                {
                    ftemp.Y += 0.7; // y축 보정
                    ftemp.X += -0.2; // x축 보정
                }
                else if (ftemp.RotationAngle >= 250 && ftemp.RotationAngle < 300)
                {
                    ftemp.X += 0.3; // x축 보정
                    ftemp.Y += -0.7; // y축 보정
                }
                else if (ftemp.RotationAngle >= 300)
                {
                    ftemp.X += 0.7; // x축 보정
                    ftemp.Y += 0.1;
                }
                else // 180도 회전시켜 역방향 했을때
                {
                    ftemp.X += 0.1; // x축 보정
                    ftemp.Y += -0.7; // y축 보정
                }
            }
        }

        /// <summary>
        /// Adds a GoTo bookmark titled with the design name, using an XYZ destination at the page's
        /// left edge and full height with zoom 0, which keeps the current zoom.
        /// </summary>
        private void AddBookmark()
        {
            PdfWriter pw = _pwdis.Pwi;
            int pageNumber = _pwdis.PageNumber;
            Rectangle pageSize = pw.PageSize;

            Hashtable bookmark = new Hashtable();
            bookmark.Add("Action", "GoTo");
            bookmark.Add("Title", _diagram.Name);
            bookmark.Add("Page", _pwdis.PageNumber + " XYZ 0 " + 
                                                      pageSize.Height + " 0");

            // Bookmarks are keyed by page number.
            _pwdis.Bookmarks.Add(pageNumber, bookmark);
        }

        /// <summary>
        /// Builds a destination around the union of the child schms' fit boxes, scaled and shifted
        /// to page space; with no child figure found it returns null.
        /// </summary>
        private PdfZoomFitDestination GetWirePdfZoomFitDestination(SchmConn s)
        {
            List<SchmConn> childSchms = FindQueries.ChildSchmsBySchmId(_diagram, s.Id);
            // The bounds start inverted, so the first child box found replaces all four.
            double left = double.MaxValue;
            double right = double.MinValue;
            double bottom = double.MaxValue;
            double top = double.MinValue;

            foreach (SchmConn childS in childSchms)
            {
                IFigure figure = CircuitFindHelper.FindFigure(_diagram, childS.Id, CircuitLayerCategory.SchmFigure);
                if (figure == null)
                    continue;

                IRectangle2D rect = figure.FitBox;
                if (rect.Left < left)
                    left = rect.Left;
                if (rect.Right > right)
                    right = rect.Right;
                if (rect.Bottom < bottom)
                    bottom = rect.Bottom;
                if (rect.Top > top)
                    top = rect.Top;
            }

            // left can exceed right only when no child figure was found.
            if (left > right)
                return null;

            // Scales and shifts the union box into page space, matching the transform Write uses
            // for the figures.
            return new PdfZoomFitDestination(_pwdis.PageNumber, s.Id, ((float)(left * _pwdis.Scale + _pwdis.MarinX)),
                                                                 ((float)(bottom * _pwdis.Scale + _pwdis.MarinY)),
                                                                 ((float)(right * _pwdis.Scale + _pwdis.MarinX)),
                                                                 ((float)(top * _pwdis.Scale + _pwdis.MarinY)));
        }



        /// <summary>
        /// Stores the section name for a schm once per document; later calls for the same schm id
        /// are ignored.
        /// </summary>
        private void AddSectionName(SchmConn s, IRectangle2D rect)
        {
            string docId = _diagram.Id;
            if (!_pwdis.SectionNamesPerDocument.ContainsKey(docId))
                _pwdis.SectionNamesPerDocument.Add(docId, new Dictionary<string, string>());

            Dictionary<string, string> sNamesMap = _pwdis.SectionNamesPerDocument[docId];

            if (sNamesMap.ContainsKey(s.Id)) //SchmConnectivity (PDFWI에서 불러오는 다큐맨드 전체 현재 SchmConnectivity 중복방지 == SchmConnectivity 개수 1개 이상 사용됨) 
                return;

            // The section is computed from the model-space fit box that SetSectionNames passes in.
            string sectionName = _pwdis.SheetSectionName(docId, rect);
            sNamesMap.Add(s.Id, sectionName);
        }

        /// <summary>
        /// Widens a degenerate hit box; a width of 0.4 with a gap of 1.25 becomes 2.9. The test
        /// against 1 also covers negative widths.
        /// </summary>
        private void RefineHitRect(ref float l, ref float b, ref float r, ref float t)
        {
            float tempx = r - l;
            if (tempx < 1 || tempx < 0)
            {
                l -= _adjustGap;
                r += _adjustGap;
            }
            float tempy = t - b;
            if (tempy < 1 || tempy < 0)
            {
                b -= _adjustGap;
                t += _adjustGap;
            }
        }

        /// <summary>
        /// Returns null unless the figure maps to a schm, is not HotLine or Attr, and has shared
        /// connectivity; an off-page connector is first resolved to its parent schm, so the
        /// returned schm is the parent.
        /// </summary>
        private Pair<Usage, SchmConn> EnableSharedUsageAndSchm(IFigure f)
        {
            SchmConn sc = FindQueries.Schm(_diagram, f);
            if (sc == null) return null;

            int categoryNumber = f.Category;
            if (f.Category == (int)CircuitCategory.HotLine || f.Category == (int)CircuitCategory.Attr) return null;

            if (categoryNumber == (int)CircuitCategory.OffpageConnector )
                sc = FindQueries.Schm(_diagram, sc.ParentId);
            if (sc == null) return null;

            EntityConn cvty = FindQueries.Cvty(_diagram, sc);//Cvty: connectivity
            if (cvty == null) return null;
            if (!cvty.Shared) return null;

            // The usage itself may be null; Write draws the figure without a link in that case.
            Usage u = FindQueries.Usage(_diagram, cvty.EntityId);
            // The usage itself may be null; Write then skips the figure's destination and link.
            return new Pair<Usage, SchmConn>(u, sc);
        }

        /// <summary>
        /// Builds one JavaScript popup menu per link and attaches it to every click rectangle as a
        /// link annotation with no highlight and a zero border.
        /// </summary>
        private void CreatePageJumpLinkMenus(IEnumerable<PdfGoToLink> goLinks)
        {
            PdfWriter pw = _pwdis.Pwi;
            foreach (PdfGoToLink sgl in goLinks)
            {
                // Menu entries pair a label with a target schm id.
                List<Pair<string, string>> menus = GotoMenus(sgl.Usage, sgl.SchmConn, sgl.ShareConn);
                string scriptDest = PdfJavaScriptBuilder.PopupMenu(menus);

                foreach (Rectangle clickHitRect in sgl.ClickRects)
                {
                    PdfAnnotation linkDest = PdfAnnotation.CreateLink(pw, clickHitRect,
                        PdfAnnotation.HIGHLIGHT_NONE, PdfAction.JavaScript(scriptDest, pw));

                    linkDest.Color = iTextSharp.text.Color.WHITE;


                    linkDest.Put(PdfName.BORDER, new PdfBorderArray(0, 0, 0));
                    pw.AddAnnotation(linkDest);
                }
            }
        }

        /// <summary>
        /// Lists every other occurrence of the usage in the designs named by the share data,
        /// excluding the current schm, labelled with the design's page sequence, name and section,
        /// then sorts them by page and label.
        /// </summary>
        private List<Pair<string, string>> GotoMenus(Usage u, SchmConn s, ShareConn sc)
        {
            Dictionary<string, int>.KeyCollection keys = sc.UsedSchemCountPerDesignMap.Keys; //doc
            Dictionary<string, string> menuKeysMap = new Dictionary<string, string>();
            List<PdfGoToMenu> sortedMenus = new List<PdfGoToMenu>();

            foreach (string dId in keys)
            {
                if (SelectedDiagram && !_pwdis.Documents.ContainsKey(dId))
                    continue;

                Design otherDesign = _pwdis.Documents[dId];
                EntityManager em = otherDesign.UsageMgr;
                // The same usage id is looked up in the other design's usage manager.
                Usage otherUsage = em.Find<Usage>(u.Id);

                // Counts occurrences per label within one design, while menuKeysMap tracks labels
                // across all designs.
                Dictionary<string, int> nameTimesMap = new Dictionary<string, int>();
                foreach (SchemUsageItem sui in otherUsage.SchemUsageItems)
                {
                    string otherSchmId = sui.Id;
                    if (otherSchmId.Equals(s.Id))
                        continue;

                    string sectionName = _pwdis.SheetSectionName(dId, otherSchmId);
                    int number = ((CircuitDocument)otherDesign.FromDB).SequenceNumber;

                    string key = "Page" + number + " " + otherDesign.Name + " / " + sectionName;

                    if (nameTimesMap.ContainsKey(key))
                        nameTimesMap[key]++;
                    else
                        nameTimesMap.Add(key, 1);

                    // A label already in the menu gets a count suffix, so a third identical
                    // occurrence becomes "...(3)".
                    if (menuKeysMap.ContainsKey(key))
                    {
                        key = key + "(" + nameTimesMap[key] + ")";

                        PdfGoToMenu m = new PdfGoToMenu(number, key, otherSchmId);
                        sortedMenus.Add(m);
                        menuKeysMap.Add(key, otherSchmId);
                    }
                    else
                    {
                        PdfGoToMenu m = new PdfGoToMenu(number, key, otherSchmId);
                        sortedMenus.Add(m);
                        menuKeysMap.Add(key, otherSchmId);
                    }
                }
            }

            // Sorted by page number first, then by label.
            sortedMenus.Sort(CompareGotoMenu);
            List<Pair<string, string>> menus = new List<Pair<string, string>>();
            foreach (PdfGoToMenu m in sortedMenus)
            {
                menus.Add(new Pair<string, string>(m.Name, m.CommandId));
            }

            return menus;
        }

        /// <summary>
        /// Orders by page number ascending, then by a culture-sensitive comparison of the names.
        /// </summary>
        private int CompareGotoMenu(PdfGoToMenu m1, PdfGoToMenu m2)
        {
            if (m1.PageNumber < m2.PageNumber) return -1;
            if (m1.PageNumber > m2.PageNumber) return 1;

            int c = m1.Name.CompareTo(m2.Name);

            return c;
        }

        // Rev.01 (TA팀 요청) FlowDwg 전용 대응 로직 추가

        /// <summary> 
        /// Flow dwg를 대상으로 칼라블락에 해당하는 텍스트의 Tag값을 임시 변경합니다.
        /// </summary>
        private void Change_CircuitTagInColorBlock_MFG(ICadPresentor cad)
        {
            // Runs only when the active module is MF; the revert method checks the same condition,
            // so tags are restored only when they were changed.
            if (AccessConfigService.AccessConfiguration.ActiveModule != CommPackage.Apps.MF.ToString())
                return;

            // For each CircuitReference text inside a compound figure, every compound figure is
            // searched for a [ColorBlock] filled polyline whose box strictly contains the text's
            // centre.
            foreach (IFigure f in cad.FigureContainer.AllFigures)
            {
                var cf = f as CompoundFigure;
                if (cf == null || cf.Figures == null)
                    continue;

                foreach (IFigure textFigure in cf.Figures)
                {
                    if (textFigure.Tag == null || textFigure.Tag.ToString() != "CircuitReference")
                        continue;

                    foreach (IFigure colorcf in cad.FigureContainer.AllFigures)
                    {
                        var cf1 = colorcf as CompoundFigure;
                        if (cf1 == null || cf1.Figures == null)
                        {
                            continue;
                        }

                        bool isContain = false;
                        foreach (IFigure colorpolyline in cf1.Figures)
                        {
                            if (colorpolyline.Tag == null || colorpolyline.Tag.ToString() != "[ColorBlock]")
                                continue;

                            FillPolylineFigure temppoly = colorpolyline as FillPolylineFigure;
                            if (temppoly == null)
                                continue;


                            if (colorpolyline.FitBox.Left < textFigure.FitBox.CenterX
                                && textFigure.FitBox.CenterX < colorpolyline.FitBox.Right
                                && colorpolyline.FitBox.Bottom < textFigure.FitBox.CenterY
                                && textFigure.FitBox.CenterY < colorpolyline.FitBox.Top)
                            {
                                // A near-black fill, with every channel under 20 (e.g. RGB
                                // 10,10,10), adds the [BackColorBlack] marker to the tag that the
                                // drawer receives.
                                if (temppoly.FillColor.R < 20 && temppoly.FillColor.G < 20 && temppoly.FillColor.B < 20)
                                {
                                    textFigure.Tag = textFigure.Tag + "[BackColorBlack]";
                                }
                                isContain = true;
                                // The search stops at the first containing block, whether or not
                                // it is black.
                                break;
                            }
                        }

                        if (isContain)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary> 
        /// Flow dwg를 대상으로 CircuitReference 태그를 가진 텍스트의 Tag값을 원복합니다.
        /// </summary>
        private void Revert_CircuitTagInColorBlock_MFG(ICadPresentor cad)
        {
            // Removes every [BackColorBlack] marker from the direct children of compound figures,
            // leaving each changed tag as a string.
            if (AccessConfigService.AccessConfiguration.ActiveModule != CommPackage.Apps.MF.ToString())
                return;

            foreach (IFigure f in cad.FigureContainer.AllFigures)
            {
                var cf = f as CompoundFigure;
                if (cf == null || cf.Figures == null)
                    continue;

                foreach (IFigure textFigure in cf.Figures)
                {
                    if (textFigure.Tag == null)
                        continue;

                    if (textFigure.Tag.ToString().Contains("[BackColorBlack]"))
                    {
                        textFigure.Tag = textFigure.Tag.ToString().Replace("[BackColorBlack]", "");
                    }
                }
            }
        }
    }
}
