/*
 * Exports the designs of a project, or a single chosen design, into one PDF on a BackgroundWorker
 * thread, reporting progress from 0 to 100. Work fetches the DesignDB records and sorts them. It
 * then builds Design objects in CreateDocuments, loads and refreshes each diagram in LoadDiagrams,
 * and writes one page per diagram through CircuitDiagramPdfWriter. All writers share one
 * PdfWriteDiagramInfos, which carries section rects, section names, filter ids, zoom destinations
 * and bookmarks from page to page. Only after every page is written are the named destinations and
 * outlines added and the document closed. AfterCompleteWork opens the file only when Work ran to
 * its end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;

using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.IO;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;


namespace ProjectSystem.IO
{
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    // using Lemonade.UndoManager; (no file declares this namespace)

    public class CircuitProjectPdfExporter : IDataIO
    {
        private readonly AboveApp _app;
        private readonly ProjectDB _project;

        /// <summary>
        /// Full path of the output PDF. It is created with FileMode.Create, deleted when the page
        /// loop is cancelled, and opened by AfterCompleteWork after a complete run.
        /// </summary>
        private readonly string _fileName = "";
        /// <summary>
        /// CreateDocuments, LoadDiagrams and the page loop each reset this to 0 and count up, so
        /// WorkingNumber restarts with each phase.
        /// </summary>
        private int _currentWriteDiagramNumber;
        /// <summary>
        /// Set in Work from the sorted list, so it is 1 when a single diagram is selected. Totals
        /// returns it.
        /// </summary>
        private int _numOfDiagrams;

        private IOStatus _status;

        // 회로도 선택필터 관련[대기전력, 전압강하, Open_Fuse등 
        private readonly Dictionary<string, Int32> _filterSchmIds;
        /// <summary>
        /// When non-null and non-empty, the ids that FindQueries returns for these options are
        /// added to pwdis for each diagram before it is written.
        /// </summary>
        private List<string> _selectFilterOptions;
        /// <summary>
        /// When non-null, a diagram whose query result is null or empty gets no drawing.
        /// </summary>
        private string _inputFilterOption;
        /// <summary>
        /// Handed to PdfWriteDiagramInfos as ColorPrint.
        /// </summary>
        private bool _color;

        /// <summary>
        /// Set only after the page loop and bookmarks finish; every cancel path leaves it false.
        /// </summary>
        private bool _complete = false;

        /// <summary>
        /// PrintAllArea and DiagramSelected start false, so by default every design is exported at
        /// its sheet size.
        /// </summary>
        public CircuitProjectPdfExporter(AboveApp app, ProjectDB project, string withFullPathFileName,
                                            List<string> selectFilterOptions, string inputFilterOption, bool color = false)
        {
            _app = app;
            _project = project;
            _fileName = withFullPathFileName;
            _currentWriteDiagramNumber = 0;

            _status = IOStatus.IsReadyToRender;

            _filterSchmIds = new Dictionary<string, Int32>();
            _selectFilterOptions = selectFilterOptions;
            _inputFilterOption = inputFilterOption;

            _color = color;
            PrintAllArea = false;
            DiagramSelected = false;
        }

        /// <summary>
        /// When true, RealPageSize takes the page from the diagram's document area instead of the
        /// sheet size.
        /// </summary>
        public Boolean PrintAllArea
        {
            get; set;
        }

        // 회로도를 선택하여 선택된 회로도만 PDF로 export.
        public Boolean DiagramSelected
        {
            get; set;
        }

        /// <summary>
        /// Read only when DiagramSelected is true. It must be a key of the fetched design
        /// dictionary.
        /// </summary>
        public String DiagramDesignId
        {
            get; set;
        }

        /// <summary>
        /// The progress budget is 10 for loading the project, 20 for CreateDocuments, 40 for
        /// LoadDiagrams and 30 shared across the pages, so 10 + 20 + 40 + 30 = 100. Any stage that
        /// returns null or finds nothing sets e.Cancel and returns.
        /// </summary>
        public void Work(Object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = sender as BackgroundWorker;

            var projectId = this._project.Id;
            var moduleName = AccessConfigService.AccessConfiguration.ActiveModule;

            var prjName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, moduleName);

            var dgnDocs = NetObjGetter.FindDocuments<DesignDB>(prjName, NetDataPkg.CollectionNames.Project, projectId, "DesignDB");

            // With no designs, the export stops before any file is created.
            if (dgnDocs.Count == 0)
            {
                e.Cancel = true;
                return;
            }

            // Narrows the dictionary to the one requested design. The indexer throws if
            // DiagramDesignId is not one of its keys.
            if (DiagramSelected && DiagramDesignId != String.Empty)
            {
                var dgndb = dgnDocs[DiagramDesignId];
                dgnDocs.Clear();
                dgnDocs.Add(DiagramDesignId, dgndb);
            }

            var dgns = new List<DesignDB>(dgnDocs.Values);
            // This order sets the page order, and it is also the order used by CreateDocuments and
            // LoadDiagrams.
            dgns.Sort(Compares.ByDiagramSequece);

            int amountLoad = 30;
            _numOfDiagrams = dgns.Count;

            // Share of the last 30 points given to each page. For example, with 4 diagrams each
            // page adds 7.5.
            double partsRenderPercent = (1.0 / _numOfDiagrams) * amountLoad;

            IProject pj = _app.ProjectTree.FindProject(projectId);

            // Progress를 보고하기 위해 0.0~100.0 사이의 Percent를 사용한다.
            // 따라서, BackgroundWorker의 ReportProgress 함수에 Percent를 적당한 값으로 사용하면 된다.
            double currProgressPercent = (0);

            _status = IOStatus.IsLoadingProject;
            if (bw != null) bw.ReportProgress((int)currProgressPercent);

            // The cache manager's connection, entity and object-creation managers are installed on
            // the project, so later refreshes in LoadDiagrams run against them.
            var cpm = new CacheProjectManager(pj);

            if (pj == null)
            {
                e.Cancel = true;
                return;
            }

            pj.ClearModifiedShareEntityMgr();
            pj.ShareConnMgrFromMemory = cpm.ShareConnMgr;
            pj.ShareEntityMgrFromMemory = cpm.EntityMgr;
            pj.ObjectCreationMgrFromMemory = cpm.ObjectCreationMgr;

            _status = IOStatus.IsLoadingProjectCompleted;
            currProgressPercent += 10;

            if (bw != null) bw.ReportProgress((int)currProgressPercent);
            Thread.Sleep(500);

            _status = IOStatus.IsCreatingDocuments;
            if (bw != null) bw.ReportProgress((int)currProgressPercent);
            // Moves progress from 10 up to 30. A null result means some design could not be found.
            var dgnFExts = CreateDocuments(dgns, bw, (int)currProgressPercent, 20);

            if (dgnFExts == null)
            {
                e.Cancel = true;
                return;
            }

            _status = IOStatus.IsCreatingDocumentsCompleted;

            currProgressPercent += 20; // total Progress 50
            if (bw != null) bw.ReportProgress((int)currProgressPercent);
            Thread.Sleep(500);

            // Its default page size is replaced before every page by SetPageSize in the loop.
            Document iTextPdfDocument = new Document();

            int pageNumber = 0;

            // FileMode.Create overwrites an existing file at this path. The stream is closed
            // through writer.Close.
            var writer = PdfWriter.GetInstance(iTextPdfDocument, new FileStream(_fileName, FileMode.Create));


            // Create Write Inovation Infos
            var pwdis = new PdfWriteDiagramInfos(writer)
            {
                Documents = dgnFExts,
                ColorPrint = _color,
                PdfDocument = iTextPdfDocument,
            };
            // Section rects need only the Design objects, so they are set before loading. Section
            // names need the loaded diagrams, so they wait for SetDiagramSectionNames.
            SetDiagramSectionRects(pwdis);

            _status = IOStatus.IsLoadingDiagrams;
            if (bw != null) bw.ReportProgress((int)currProgressPercent);

            // Moves progress from 30 up to 70 while each diagram is loaded, given images and
            // refreshed.
            Dictionary<string, ICircuitDesign> diagrams =
                LoadDiagrams(dgns, pwdis, cpm, pj, bw, (int)currProgressPercent, 40);

            if (diagrams == null)
            {
                e.Cancel = true;

                return;
            }

            _status = IOStatus.IsLoadingDiagramsCompleted;

            currProgressPercent += 40; // total Progress 90
            if (bw != null) bw.ReportProgress((int)currProgressPercent);
            Thread.Sleep(500);

            pwdis.Diagrams = diagrams;
            SetDiagramSectionNames(pwdis);

            // Resets the counter so WorkingNumber now counts pages.
            _currentWriteDiagramNumber = 0;

            foreach (DesignDB dgndb in dgns)
            {
                _currentWriteDiagramNumber++;

                _status = IOStatus.IsExportingDiagrams;
                if (bw != null) bw.ReportProgress((int)currProgressPercent);

                // Both lookups use dgndb.Id. pwdis.Documents is keyed by the Design's Id in
                // CreateDocuments, so the two ids must match.
                var icd = pwdis.Diagrams[dgndb.Id];
                Design dgn = pwdis.Documents[dgndb.Id];
                CircuitSheet shs = dgn.Sheet;

                // Millimetre sheets use 2.8345 points per unit (72/25.4). Any other unit is taken
                // as inches, at 72 points per unit. For example, a 420 mm wide sheet gives about
                // 1190 pt plus two margins.
                if (shs.Unit.Equals("mm")) pwdis.Scale = 2.8345;
                else pwdis.Scale = 72.0;

                // The page size depends on the scale chosen just above, and on PrintAllArea.
                Rectangle rectPage = RealPageSize(icd, shs, (float)pwdis.Scale, (float)pwdis.MarinX, (float)pwdis.MarinY);

                // The size is set before NewPage and Open so that the page begun here uses it.
                iTextPdfDocument.SetPageSize(new RectangleReadOnly(rectPage));
                iTextPdfDocument.NewPage();
                iTextPdfDocument.Open();

                // Counts pages begun, including those for diagrams that the input filter skips,
                // and hands the count to the writer through pwdis.
                pageNumber++;
                pwdis.PageNumber = pageNumber;


                if (_selectFilterOptions != null && _selectFilterOptions.Count > 0)
                {
                    List<string> list = FindQueries.GetSelectionOptionUnfilteredSchmIds(icd, _selectFilterOptions);
                    pwdis.AddUnFilteredSchmIds(dgndb.Id, list);
                }

                if (_inputFilterOption != null)
                {
                    List<string> list = FindQueries.GetInputOptionUnfilteredSchmIds(icd, _inputFilterOption);
                    if (list == null || list.Count == 0)
                    {
                        // Marking the page as not empty makes the next NewPage really advance, so
                        // a skipped diagram still takes a blank page and page numbers stay in step
                        // with pageNumber. Skipped diagrams add no progress and skip the cancel
                        // check.
                        writer.PageEmpty = false;
                        continue;
                    }
                    pwdis.AddUnFilteredSchmIds(dgndb.Id, list);
                }


                // Draws this diagram onto the current page. Destinations and bookmarks are
                // gathered into pwdis along the way.
                CircuitDiagramPdfWriter cdpw = new CircuitDiagramPdfWriter(icd, pwdis);
                cdpw.SelectedDiagram = DiagramSelected;
                cdpw.Write();

                _status = IOStatus.IsExportedDiagrams;

                currProgressPercent += partsRenderPercent;

                if (bw != null)
                {
                    // The last page reports exactly 100, so rounding of the fractional shares
                    // cannot leave the bar short.
                    if (_currentWriteDiagramNumber == _numOfDiagrams) bw.ReportProgress(100);
                    else bw.ReportProgress((int)currProgressPercent);
                }

                // On cancel, the document and writer are closed first so the partial file is
                // released before it is deleted.
                if (Cancel(bw, e))
                {
                    iTextPdfDocument.Close();
                    writer.Close();

                    File.Delete(_fileName);
                    e.Cancel = true;

                    return;
                }
            }

            // Added after the loop so every page a destination or bookmark refers to already
            // exists.
            CreateZoomFitDestinations(pwdis);
            AddBookmarks(pwdis);

            if (currProgressPercent < 100) bw.ReportProgress(100);

            _complete = true;

            iTextPdfDocument.Close();
            writer.Close();
        }

        /// <summary>
        /// In sheet mode, for example, a 420 × 297 mm sheet at scale 2.8345 with margins m gives
        /// about (1190.5 + 2m) × (841.8 + 2m). The sizes are swapped only when the sheet is marked
        /// HorizontalLong but came out taller than wide. In all-area mode, the document area's box
        /// is scaled and the two margins are added only to the right and top. The lower-left corner
        /// stays at the scaled minimum, so a MinX of 10 mm gives left ≈ 28.3.
        /// </summary>
        private Rectangle RealPageSize(ICircuitDesign icd, CircuitSheet sheet, float scale, float marginX, float marginY)
        {
            if (!PrintAllArea)
            {
                float sheetWidth = (float)sheet.Width;
                float sheetHeight = (float)sheet.Height;

                float width = sheetWidth * scale + marginX * 2;
                float height = sheetHeight * scale + marginY * 2;

                if (sheet.HorizontalLong && width < height)
                    Lemonade.UsefulUtil.Swap(ref width, ref height); // Vertical

                return new Rectangle(width, height);
            }
            
            IMinMaxBox realPage = icd.Presentor.FigureContainer.DocumentArea;

            var left = (Single)realPage.MinX;
            var bottom = (Single)realPage.MinY;
            var right = (Single)realPage.MaxX;
            var top = (Single)realPage.MaxY;

            left *= scale;
            bottom *= scale;
            right *= scale;
            top *= scale;

            right += 2f * marginX;
            top += 2f * marginY;

            return new Rectangle(left, bottom, right, top);
        }
        /// <summary>
        /// Registers each Design's section rects in pwdis, one AddSectionRects call per design.
        /// </summary>
        private void SetDiagramSectionRects(PdfWriteDiagramInfos pwdis)
        {
            foreach (Design dgn in pwdis.Documents.Values)
            {
                pwdis.AddSectionRects(dgn);
            }
        }

        /// <summary>
        /// Creates a temporary writer for each loaded diagram only to run SetSectionNames against
        /// the shared pwdis. It draws nothing.
        /// </summary>
        private void SetDiagramSectionNames(PdfWriteDiagramInfos pwdis)
        {
            foreach (ICircuitDesign icd in pwdis.Diagrams.Values)
            {
                var cprt = new CircuitDiagramPdfWriter(icd, pwdis);

                cprt.SetSectionNames();
            }
        }

        /// <summary>
        /// Spreads amount over the designs. For example, start 10, amount 20 and 4 designs report
        /// 15, 20, 25 and 30, then a final 30. The first design that FindDesign cannot resolve
        /// returns null and abandons the rest. The Add call throws on a duplicate Design Id.
        /// </summary>
        private Dictionary<string, Design> CreateDocuments(List<DesignDB> dgns, BackgroundWorker bw,
                                                       int startProgress, int amount)
        {
            _currentWriteDiagramNumber = 0;
            var dgnFExts = new Dictionary<string, Design>();

            int num = dgns.Count;
            double percentOld = startProgress;
            double percent = (double)amount / num;

            foreach (DesignDB dgndb in dgns)
            {
                var dFE = CircuitDesignPresentor.Update.DiagramRefresher.FindDesign(dgndb, null);
                if (dFE == null) return null;

                _currentWriteDiagramNumber++;

                dFE.FromDB = dgndb;
                dgnFExts.Add(dFE.Id, dFE);

                percentOld += percent;
                bw.ReportProgress((int)percentOld);
            }

            bw.ReportProgress(startProgress + amount);
            return dgnFExts;
        }

        /// <summary>
        /// Each design gets its own CadControl, and the loader gets the Design dictionary built by
        /// CreateDocuments. After loading, the project, the images and a refresh against the cache
        /// manager are applied before the diagram is stored under its DesignDB Id. A failed load
        /// returns null, which makes Work cancel. Progress is spread as in CreateDocuments.
        /// </summary>
        private Dictionary<string, ICircuitDesign> LoadDiagrams(List<DesignDB> dgns,
                PdfWriteDiagramInfos pwdis, CacheProjectManager cpm, IProject project,
                                        BackgroundWorker bw, int startProgress, int amount)
        {
            _currentWriteDiagramNumber = 0;
            var diagrams = new Dictionary<string, ICircuitDesign>();

            int num = dgns.Count;
            double percentOld = startProgress;
            double percent = (double)amount / num;

            foreach (DesignDB dgndb in dgns)
            {
                var cad = new CadControl(); // Will be removed by GC

                var loader = new DiagramMsgPackLoader(_app, dgndb, pwdis.Documents);

                ICircuitDesign icd = loader.LoadForPdf(cad);

                if (icd == null)
                {
                    return null;
                }

                _currentWriteDiagramNumber++;

                icd.Project = project;

                var imgLoader = new DiagramImageLoader(_app, icd);
                imgLoader.Load();

                var rr = new CircuitDesignPresentor.Update.DiagramRefresher(icd, cpm, pwdis.Documents);
                rr.Refresh();

                diagrams.Add(dgndb.Id, icd);

                percentOld += percent;
                bw.ReportProgress((int)percentOld);
            }

            bw.ReportProgress(startProgress + amount);
            return diagrams;
        }

        /// <summary>
        /// Each recorded destination becomes a named FIT destination on its page, so a link
        /// elsewhere in the PDF can jump to it by zfd.Id.
        /// </summary>
        private static void CreateZoomFitDestinations(PdfWriteDiagramInfos pwdis)
        {
            PdfWriter writer = pwdis.Pwi;
            PdfContentByte cb = writer.DirectContent;

            foreach (PdfZoomFitDestination zfd in pwdis.Pzfds)
            {
                PdfIndirectReference destinationPage = writer.GetPageReference(zfd.Page);
                var destinationZoomFit = new PdfDestination(PdfDestination.FIT, zfd.Left, zfd.Bottom, zfd.Right, zfd.Top);
                destinationZoomFit.AddPage(destinationPage);
                cb.LocalDestination(zfd.Id, destinationZoomFit);
            }
        }

        /// <summary>
        /// The outline order follows the enumeration order of pwdis.Bookmarks.Values. Each entry is
        /// a Hashtable in the form PdfWriter.Outlines takes.
        /// </summary>
        private void AddBookmarks(PdfWriteDiagramInfos pwdis)
        {
            var outlines = new ArrayList();

            foreach (Hashtable bookmark in pwdis.Bookmarks.Values)
            {
                outlines.Add(bookmark);
            }

            pwdis.Pwi.Outlines = outlines;
        }

        /// <summary>
        /// Only checks the flag and sets e.Cancel. Callers do their own cleanup, such as deleting
        /// the partial file in Work.
        /// </summary>
        private bool Cancel(BackgroundWorker bw, DoWorkEventArgs e)
        {
            if (bw != null && bw.CancellationPending)
            {
                Thread.Sleep(1200);
                e.Cancel = true;

                return true;
            }

            return false;
        }

        #region IOemitolor 구현

        /// <summary>
        /// Nothing is undone here. It always returns true.
        /// </summary>
        public bool Rollback()
        {
            return true;
        }

        public object RollbackFault
        {
            get { return null; }
        }

        /// <summary>
        /// Opens the finished PDF with the system's handler for the file. Any exception from
        /// Process.Start is ignored, so the export still counts as done.
        /// </summary>
        public void AfterCompleteWork()
        {
            if (_complete)
            {
                try
                {
                    Process.Start(_fileName);
                }
                catch (Exception)
                {
                }
                finally
                {
                }
            }
        }

        public int Totals
        {
            get { return _numOfDiagrams; }
        }

        public int WorkingNumber
        {
            get { return _currentWriteDiagramNumber; }
        }

        public IOStatus Status
        {
            get { return _status; }
        }

        #endregion
    }
}
