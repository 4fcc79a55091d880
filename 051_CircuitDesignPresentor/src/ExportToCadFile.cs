// using CadDataTypes; (no file declares this namespace)
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Util;
using CommPackage;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using NetDataPkg;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WW.Cad.Drawing;
using WW.Cad.IO;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using WW.Cad.Model.Tables;
using WW.Math;
using Color = System.Drawing.Color;

namespace CircuitDesignPresentor
{
    /// <summary>
    /// Converts the figures of a CadControl into a DxfModel and writes it as DXF or DWG, saving
    /// each embedded picture beside it as a PNG that the drawing points to by path. The public
    /// Excute overloads set the output folder and file name, and Run picks the version and the
    /// writer. GetDxfModels and CompoundToBlock build the entities while sharing the image maps,
    /// the text style list and the fixed-colour map kept in fields.
    /// </summary>
    public class ExportToCadFile
    {
        /// <summary>
        /// Names of text styles already registered in the current model. AddTextStyleList rebuilds
        /// it at the start of each GetDxfModels call and GetDxfStyle extends it, so GetDxfStyle
        /// must not run before AddTextStyleList.
        /// </summary>
        List<string> styleNames;

        /// <summary>
        /// Output folder, ending in a backslash when SetPath sets it; Run and the image definitions
        /// build full paths by appending names to it directly.
        /// </summary>
        private string m_path = null;
        private string m_cadFileName = null;
        /// <summary>
        /// Save-dialog filter position: 1 and 2 write DXF, 3 and 4 write DWG; 1 and 3 select Dxf21,
        /// 2 and 4 select Dxf24. It keeps the last dialog choice, so the path-based Excute reuses
        /// the previous choice, or 2 (DXF, Dxf24) if no dialog has been shown.
        /// </summary>
        private int m_filterIdx = 2;
        /// <summary>
        /// One generator for the whole instance; it supplies the random suffix for blocks made from
        /// RichSegmentFigure, so suffixes differ between figures in one export.
        /// </summary>
        private readonly Random m_generator = new Random();

        /// <summary>
        /// Keys are UniqueName values of figures whose colours are exported as exact RGB; values
        /// are always empty strings and are never read. SetMfgFixColorMap fills it and nothing
        /// clears it, so entries carry over between exports on the same instance.
        /// </summary>
        private Dictionary <string, string> _fixColorFigureIdMap = new Dictionary <string, string>();

        public ExportToCadFile()
        {
        }

        /// <summary>
        /// Exports to a caller-given folder and file name without a dialog. path must end with a
        /// directory separator, because Run joins folder and name by plain concatenation: "D:\out\"
        /// and "a.dxf" give "D:\out\a.dxf", but "D:\out" would give "D:\outa.dxf". The format is
        /// whatever m_filterIdx already holds.
        /// </summary>
        public void Excute(ZenbeNex.CadControl cad, string path, string fileName)
        {
            // The fields are set before the folder check so that Run and the image definitions use
            // this folder and name.
            m_path = path;
            m_cadFileName = fileName;
            // Any exception from folder creation or from the export is caught here and only
            // written to debug output, so the caller gets no signal of failure.
            try
            {
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                Run(cad);
            }
            catch(Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Lets the user choose the target in a save dialog and exports the design's presentor only
        /// when the dialog is confirmed. Unlike the other overload, this one does not catch
        /// exceptions from the export.
        /// </summary>
        public void Excute(ICircuitDesign design)
        {
            if(SetPath())
                Run(design.Presentor as CadControl);
        }

        /// <summary>
        /// Shows the save dialog on the desktop with the first filter preselected. On OK it stores
        /// folder, file name and filter index in the fields and returns true; otherwise it leaves
        /// them unchanged and returns false.
        /// </summary>
        private bool SetPath()
        {
            SaveFileDialog saveFileDlg = new SaveFileDialog();
            saveFileDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            saveFileDlg.Filter = "AutoCAD2007(*.dxf)|*.dxf|AutoCAD2010(*.dxf)|*.dxf|AutoCAD2007(*.dwg)|*.dwg|AutoCAD2010(*.dwg)|*.dwg";
            saveFileDlg.FilterIndex = 1;

            if(saveFileDlg.ShowDialog() == DialogResult.OK)
            {
                // Example: "D:\work\plan.dxf" gives the folder "D:\work" plus a trailing
                // backslash. Removing that folder and any leftover backslashes from the full name
                // leaves "plan.dxf".
                m_path = SplitFilePath(saveFileDlg.FileName) + "\\";
                m_cadFileName = saveFileDlg.FileName.Replace(m_path, "");
                m_cadFileName = m_cadFileName.Replace("\\", "");
                // The chosen filter index later decides both the DXF version and whether the DXF
                // or the DWG writer is used.
                m_filterIdx = saveFileDlg.FilterIndex;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns everything before the last backslash, rejoined with backslashes.
        /// "D:\work\plan.dxf" splits into three parts and the loop keeps the first two, giving
        /// "D:\work". A path with no backslash gives the empty string.
        /// </summary>
        private string SplitFilePath(string filePath)
        {
            string str = "";

            string[] arr = filePath.Split('\\');
            int end = arr.Length;

            for (int i = 0; i < end - 1; i++)
            {
                if (i == 0)
                {
                    str = arr[i];
                }
                else
                {
                    str = str + "\\" + arr[i];
                }
            }

            return str;
        }

        /// <summary>
        /// Builds the model, writes the drawing, then writes the PNGs. The image files come after
        /// GetDxfModels because the map of images to save is only filled while figures are
        /// converted. m_path must already be set, since each image definition stores m_path + name
        /// + ".png" as its file path.
        /// </summary>
        private void Run(CadControl cadcontrol)
        {
            // Only when the active module is Mfg are CircuitReference figures found and marked, so
            // that GetColor keeps their exact RGB.
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Mfg.ToString())
                SetMfgFixColorMap(cadcontrol);

            DxfModel dxfModel = null;
            // The version defaults to Dxf21; filter indices 2 and 4 switch it to Dxf24, and any
            // index outside 1 to 4 keeps Dxf21.
            DxfVersion version = DxfVersion.Dxf21;

            if(m_filterIdx == 1 || m_filterIdx == 3)
            {
                version = DxfVersion.Dxf21;
            }

            if(m_filterIdx == 2 || m_filterIdx == 4)
            {
                version = DxfVersion.Dxf24;
            }

            var models = GetDxfModels(cadcontrol, version);

            // GetDxfModels returns null when there is no control or no figure, and then nothing is
            // written.
            if (models == null)
                return;

            // Slots of the returned list: 0 holds the DxfModel, 1 holds the images to save keyed
            // by name, and 2 holds the image definitions.
            dxfModel = models[0] as DxfModel;
            Dictionary<string, Image> imageDic = models[1] as Dictionary<string, Image>;

            // The folder is checked again here because the dialog-based path never creates it;
            // Create also makes any missing parent folders.
            DirectoryInfo index = new DirectoryInfo(m_path);
            if (!index.Exists)
                index.Create();

            // The extension comes from the chosen file name, while the writer below follows the
            // filter index alone.
            string path = m_path + m_cadFileName;

            // Indices 1 and 2 use the DXF writer and every other value uses the DWG writer, so the
            // default of 2 produces DXF.
            if (m_filterIdx == 1 || m_filterIdx == 2)
                DxfWriter.Write(path, dxfModel, false);
            else
                DwgWriter.Write(path, dxfModel);

            if (imageDic.Count != 0)
            {
                foreach (var pair in imageDic)
                {
                    // The PNG name matches the Filename given to the DxfImageDef with the same
                    // key, so the drawing finds its images next to it. A file that already exists
                    // is kept and not overwritten.
                    var fileName = m_path + pair.Key + ".png";
                    if (File.Exists(fileName))
                        continue;
                    Image img = pair.Value;
                    // Each image is copied into a new Bitmap for saving and the source is disposed
                    // after the save, so an entry that has been written can't be used again.
                    Bitmap bitmap = new Bitmap(img);
                    bitmap.Save(fileName, ImageFormat.Png);
                    img.Dispose();
                }
            }


            models = null;
            dxfModel = null;
            imageDic = null;



            // After the references are dropped, a full collection is forced and pending finalizers
            // are awaited before returning.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Walks every visible figure in sorted order and appends DXF entities, blocks and image
        /// definitions to a new model, choosing a branch by the figure's runtime type. The first
        /// matching branch wins, so a figure that passes several checks is handled by the earliest;
        /// keep specific types above broader ones when reordering. Images met anywhere are
        /// collected in imageMap for Run to write, with one DxfImageDef per name.
        /// </summary>
        private List<object> GetDxfModels(CadControl cadcontrol, DxfVersion version)
        {
            if (cadcontrol == null || cadcontrol.FigureContainer.AllFigures.Count() == 0)
                return null;

            // All entities, styles, blocks, image definitions and the viewport go into this one
            // model.
            DxfModel dxfModel = new DxfModel(version);

            // imageMap collects the images Run will save as PNG. imageDefMap keeps one DxfImageDef
            // per image name across the model and all its blocks. imagesByResouceId holds pictures
            // decoded from stored attachments, for image figures that carry no bytes of their own.
            Dictionary<string, Image> imageMap = new Dictionary<string, Image>();
            Dictionary<string, DxfImageDef> imageDefMap = new Dictionary<string, DxfImageDef>();
            Dictionary<string, Image> imagesByResouceId = new Dictionary<string, Image>();
            // The keys of the extracted image figures are resource ids. They are used to fetch
            // matching attachment documents from the library database of the current domain.
            var imageFiguresBase64 = IOHelper.ExtractImageFiguresForLoad(cadcontrol.FigureContainer);

            var resourceIdList = new List<string>(imageFiguresBase64.Keys);


            string mongoName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.APP_LIBRARY.ToString());
            var Attachments = NetObjGetter.FindDocuments<SzAttachmentFile>(mongoName, CollectionNames.Attachment, resourceIdList);

            // Registers the fixed text styles and resets styleNames; this must come before any
            // GetDxfStyle call in the loop below.
            AddTextStyleList(dxfModel);

            // After the styles are registered, the model's default text style is pointed at the
            // "Arial" font file name.
            dxfModel.DefaultTextStyle.FontFilename = "Arial";

            // Units are declared as millimetres, and figure coordinates are written without
            // scaling.
            dxfModel.Header.PlotStyleMode = PlotStyleMode.Use_StyleID;
            dxfModel.Header.InsUnits = DrawingUnits.Millimeters;


            // The list is returned as built after the loop; the maps inside it are filled in place
            // while figures are converted.
            List<object> retModels = new List<object>();
            retModels.Add(dxfModel);
            retModels.Add(imageMap);
            retModels.Add(imageDefMap);

            if (Attachments != null && Attachments.Count() != 0)
            {
                foreach (var pair in Attachments)
                {
                    string resourceId = pair.Key;
                    byte[] file = pair.Value.Content;

                    // An attachment whose bytes fail to decode, or whose resource id was already
                    // added, is dropped silently. Image figures that rely on it then get no
                    // picture file.
                    try
                    {
                        Image img = ImageUtil.ByteArrayToImage(file);

                        imagesByResouceId.Add(resourceId, img);
                    }
                    catch (Exception ex)
                    {

                    }
                }
            }


            // Figures are handled in the order the helper returns, which is also the order in
            // which their entities are appended.
            var figures = CircuitFindHelper.SortFigures(cadcontrol.FigureContainer);

            // The view handler supplies the pixel-to-drawing conversion used for pixel-sized
            // circles.
            var viewHandler = cadcontrol.ViewHandler;

            foreach (var figure in figures)
            {
                // Figures that the container reports as invisible are skipped entirely.
                if (cadcontrol.FigureContainer.ContainsUnvisibleFigure(figure.UniqueName))
                    continue;

                // This is the stroke colour for outline entities. Filled shapes fetch a separate
                // hatch colour with isHatch set, which maps white and black differently in
                // GetColorIndex.
                EntityColor entiColor = GetColor(figure.StrokeColor, figure.UniqueName, figure.Tag, false);

                // Filled shapes emit the hatch first and the outline second, so in entity order
                // the outline follows the fill.
                if (figure is FillCircleFigure)
                {
                    FillCircleFigure circle = figure as FillCircleFigure;
                    float X = (float)circle.CenterX;
                    float Y = (float)circle.CenterY;
                    float r = (float)circle.Radius;

                    EntityColor hatchColor = GetColor(circle.FillColor, figure.UniqueName, figure.Tag, true);

                    DxfHatch hatch = DxfConvertUtil.AddCircleHatch(figure, hatchColor, X, Y, r);

                    if (hatch != null)
                        dxfModel.Entities.Add(hatch);


                    DxfCircle dxfcircle = new DxfCircle(entiColor, new Point3D(X, Y, 0), r);

                    if (dxfcircle != null)
                        dxfModel.Entities.Add(dxfcircle);
                }

                else if (figure is FillPolylineFigure)
                {
                    FillPolylineFigure polyline = figure as FillPolylineFigure;

                    EntityColor hatchColor = GetColor(polyline.FillColor, figure.UniqueName, figure.Tag, true);

                    // The same points are built twice, as hatch boundary vertices and as polyline
                    // points, so the fill and the outline share one shape. Both follow the
                    // figure's IsClosed.
                    List<DxfHatch.BoundaryPath.Polyline.Vertex> Vertexs = new List<DxfHatch.BoundaryPath.Polyline.Vertex>();
                    List<Point2D> point2D = new List<Point2D>();
                    foreach (PointD point in polyline.Points)
                    {
                        point2D.Add(new Point2D(point.X, point.Y));
                        Vertexs.Add(new DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(point.X, point.Y)));
                    }

                    DxfHatch.BoundaryPath.Polyline.Vertex[] arrVertexs = Vertexs.ToArray();

                    DxfHatch hatch = DxfConvertUtil.AddDxfPolylineHatch(arrVertexs, hatchColor, polyline.IsClosed);

                    if (hatch != null)
                        dxfModel.Entities.Add(hatch);


                    // The outline uses the stroke colour and is closed or open to match the fill.
                    DxfPolyline2D dxfpolyline = new DxfPolyline2D(entiColor, point2D);

                    if (dxfpolyline != null)
                    {
                        dxfpolyline.Closed = polyline.IsClosed;
                        dxfModel.Entities.Add(dxfpolyline);
                    }
                }

                else if (figure is FillRectFigure)
                {
                    FillRectFigure rect = figure as FillRectFigure;

                    EntityColor hatchColor = GetColor(rect.FillColor, figure.UniqueName, figure.Tag, true);

                    List<Point2D> Points = new List<Point2D>();
                    List<DxfHatch.BoundaryPath.Polyline.Vertex> Vertexs = new List<DxfHatch.BoundaryPath.Polyline.Vertex>();

                    // A boundary polygon, when the figure provides one, is used instead of the
                    // four corners from X1, Y1, X2, Y2. Either way the hatch and the outline are
                    // closed.
                    IPolygonBoundary pg = figure as IPolygonBoundary;

                    if (pg != null && pg.BoundaryPolygon != null)
                    {
                        int end = pg.BoundaryPolygon.Points.Length;

                        for (int i = 0; i < end; i++)
                        {
                            PointD pt = pg.BoundaryPolygon.Points[i];
                            Points.Add(new Point2D(pt.X, pt.Y));
                            Vertexs.Add(new DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(pt.X, pt.Y)));
                        }
                    }
                    else
                    {
                        Points.Add(new Point2D(rect.X1, rect.Y1));
                        Points.Add(new Point2D(rect.X2, rect.Y1));
                        Points.Add(new Point2D(rect.X2, rect.Y2));
                        Points.Add(new Point2D(rect.X1, rect.Y2));

                        Vertexs.Add(new DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(rect.X1, rect.Y1)));
                        Vertexs.Add(new DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(rect.X2, rect.Y1)));
                        Vertexs.Add(new DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(rect.X2, rect.Y2)));
                        Vertexs.Add(new DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(rect.X1, rect.Y2)));
                    }

                    DxfHatch.BoundaryPath.Polyline.Vertex[] arrVertexs = Vertexs.ToArray();

                    DxfHatch hatch = DxfConvertUtil.AddDxfPolylineHatch(arrVertexs, hatchColor, true);

                    if (hatch != null)
                        dxfModel.Entities.Add(hatch);


                    DxfPolyline2D dxfpolyline = new DxfPolyline2D(entiColor, Points);

                    if (dxfpolyline != null)
                    {
                        dxfpolyline.Closed = true;
                        dxfModel.Entities.Add(dxfpolyline);
                    }
                }

                else if (figure is CompoundFigure)
                {
                    // The compound becomes one block holding its flattened child geometry, plus
                    // one insert. Insertion point and base point are both FitBox.X, FitBox.Y, so
                    // the insert adds no offset and children stay at their drawing coordinates.
                    // Example: a FitBox at (120, 40) gives insert (120, 40) and base (120, 40), so
                    // a child line at (130, 45) lands at (130, 45).
                    CompoundFigure compoundF = figure as CompoundFigure;

                    DxfBlock dxb = CompoundToBlock(compoundF, dxfModel, imageMap, imageDefMap, imagesByResouceId);
                    DxfInsert dxinsert = new DxfInsert(dxb, new Point3D(figure.FitBox.X, figure.FitBox.Y, 0));
                    // This replaces the FitBox-centre base point set by CompoundToBlock, so that
                    // it equals the insertion point above.
                    dxb.BasePoint = new WW.Math.Vector3D { X = figure.FitBox.X, Y = figure.FitBox.Y };

                    //중복된 오류가 나옴, 이전에 생성된 Block 데이터가 없는지 확인
                    if (!dxfModel.Blocks.Contains(dxb.Name))
                    {
                        // When a block with the same UniqueName already exists, both the new block
                        // and its insert are left out, so a second compound sharing that name is
                        // not drawn. Image entities that CompoundToBlock already put straight into
                        // the model remain.
                        if (dxinsert != null)
                        {
                            dxfModel.Blocks.Add(dxb);
                            dxfModel.Entities.Add(dxinsert);
                        }
                    }
                }

                else if (figure is RichSegmentFigure)
                {
                    // The segments are wrapped in a temporary CompoundFigure, converted through
                    // CompoundToBlock, then renamed with a suffix. Example: a block named "S" with
                    // suffix 37 becomes "S37"; if "S37" exists it tries "S38" and so on. The
                    // insertion point and the base point are both the FitBox centre, so the
                    // geometry keeps its coordinates.
                    RichSegmentFigure segmentF = figure as RichSegmentFigure;
                    CompoundFigure convert = new CompoundFigure(segmentF.AllSegments);
                    DxfBlock dxb = CompoundToBlock(convert, dxfModel, imageMap, imageDefMap, imagesByResouceId);

                    //ItemID에 정의된 이름으로 Block을 생성할 때 같은 세그먼트를 다른 아이템에 사용하면서 중복되는 것은 체크해서 추가함. 
                    // Random suffix in the range 0 to 89 keeps block names apart when the same
                    // segments are used by several items; a suffix whose name is already taken is
                    // counted up until the name is free. One Random is shared by all figures.
                    string blockName = dxb.Name;
                    int suffix = m_generator.Next(0, 90);
                    while (dxfModel.Blocks.Contains(blockName + suffix)) suffix++;
                    dxb.Name = blockName + suffix;

                    DxfInsert dxinsert = new DxfInsert(dxb, new Point3D(figure.FitBox.CenterX, figure.FitBox.CenterY, 0));
                    if (dxinsert != null)
                    {
                        // Only the insert gets the stroke colour; entities inside the block keep
                        // the colours their own figures gave them.
                        dxinsert.Color = entiColor;

                        dxfModel.Blocks.Add(dxb);
                        dxfModel.Entities.Add(dxinsert);
                    }
                }

                else if (figure is SegmentFigure)
                {
                    // A single segment becomes one line entity; a null result from the helper is
                    // skipped.
                    DxfLine line = DxfConvertUtil.AddSegmentFigure(figure, entiColor);
                    if (line != null) dxfModel.Entities.Add(line);
                }

                else if (figure is RichPolylineFigure)
                {
                    RichPolylineFigure polylineF = figure as RichPolylineFigure;

                    var figureList = polylineF.AllPolylines;

                    // Each sub-polyline becomes its own 2D polyline, all using the parent's stroke
                    // colour.
                    foreach (IFigure ifig in polylineF.AllPolylines)
                    {
                        DxfPolyline2D entity = DxfConvertUtil.AddDxfPolylineFigure(ifig, entiColor);
                        if (entity != null) dxfModel.Entities.Add(entity);
                    }
                }

                else if (figure is PolylineFigure)
                {
                    DxfPolyline2D entity = DxfConvertUtil.AddDxfPolylineFigure(figure, entiColor);
                    if (entity != null) dxfModel.Entities.Add(entity);
                }

                else if (figure is ArcFigure)
                {
                    ArcFigure arcF = figure as ArcFigure;

                    if (arcF != null)
                    {
                        // An arc whose centre X is infinite is skipped and produces no output.
                        if (double.IsInfinity(arcF.CenterX))
                            continue;
                    }

                    DxfArc arc = DxfConvertUtil.AddDxfArcFigure(figure, entiColor);
                    if (arc != null) dxfModel.Entities.Add(arc);
                }

                else if (figure is PixelCircleFigure)
                {
                    // PixelCircleFigure stores its radius in screen pixels, so the radius is
                    // turned into drawing units here; the centre is used as stored.
                    ICircle content = figure as ICircle;
                    double x = content.CenterX;
                    double y = content.CenterY;
                    double r = content.Radius;


                    if (figure is PinFigure)
                    {
                        // Pins take their radius from the grid step instead: a GridX of 10 gives
                        // 10 × 2.8345 × 0.1 = 2.8345.
                        r = cadcontrol.SelectionService.FigureMoveOffset.GridX * 2.8345 * 0.1;
                    }
                    else
                    {
                        // Subtracting the position of pixel 0 removes the view offset and leaves
                        // only the scaled length. If XPixelToPosition(p) were 0.5p + 100, a radius
                        // of 8 would give 104 − 100 = 4.
                        r = viewHandler.XPixelToPosition(content.Radius) - viewHandler.XPixelToPosition(0);
                    }

                    // The circle is built directly with the computed radius, and its colour is set
                    // after construction.
                    DxfCircle entity = new DxfCircle(new Point3D(x, y, 0), r);
                    entity.Color = entiColor;
                    dxfModel.Entities.Add(entity);
                }

                else if (figure is CircleFigure)
                {
                    DxfCircle entity = DxfConvertUtil.AddDxfCircleFigure(figure, entiColor);
                    if (entity != null) dxfModel.Entities.Add(entity);
                }

                else if (figure is RectangleFigure)
                {
                    DxfPolyline2D rect = DxfConvertUtil.AddDxfRectangleFigure(figure, entiColor);
                    if (rect != null) dxfModel.Entities.Add(rect);
                }

                else if (figure is BezierSplineFigure)
                {
                    DxfSpline entity = DxfConvertUtil.AddBezierSplineFigure(figure, entiColor);
                    if (entity != null) dxfModel.Entities.Add(entity);
                }

                else if (figure is BezierFigure)
                {
                    DxfSpline entity = DxfConvertUtil.AddBezierFigure(figure, entiColor);
                    if (entity != null) dxfModel.Entities.Add(entity);
                }

                else if (figure is PointFigure)
                {
                    PointFigure pf = figure as PointFigure;

                    float x = (float)pf.X;
                    float y = (float)pf.Y;

                    // The point keeps the stroke colour; the casts to float narrow its
                    // coordinates.
                    DxfPoint point = new DxfPoint(x, y, 0);

                    if (point != null)
                    {
                        point.Color = entiColor;
                        dxfModel.Entities.Add(point);
                    }
                }

                else if (figure is TextFigure)
                {
                    TextFigure textf = figure as TextFigure;

                    // Text uses its fill colour, not the stroke colour taken above.
                    EntityColor textColor = GetColor(textf.FillColor, figure.UniqueName, figure.Tag, false);

                    float x = (float)textf.X;
                    float y = (float)textf.Y;
                    float h = (float)textf.Height;

                    // The style is chosen from the font family and is created in the model if
                    // needed.
                    var txtStyle = GetDxfStyle(dxfModel, textf.FontFamilyName);

                    // Only the "\r\n" pair selects multi-line text; a lone "\n" still goes to
                    // single-line text.
                    if (textf.Text.Contains("\r\n"))
                    {
                        DxfMText text = DxfConvertUtil.AddDxfMTextFigure(textf, textColor, txtStyle);
                        if (text != null) dxfModel.Entities.Add(text);
                    }
                    else
                    {
                        DxfText text = DxfConvertUtil.AddDxfTextFigure(textf, textColor, txtStyle);
                        if (text != null) dxfModel.Entities.Add(text);
                    }
                }

                else if (figure is ImageFigure)
                {
                    ImageFigure image = figure as ImageFigure;
                    // A figure without a tag is given one that stays on it: its resource id, or a
                    // new GUID when the id is empty. The tag then serves as the image's key in
                    // both maps and as its PNG file name.
                    if (image.Tag == null)
                    {
                        if (!String.IsNullOrEmpty(image.ImgResourceID))
                            image.Tag = image.ImgResourceID;
                        else
                            image.Tag = Guid.NewGuid().ToString();
                    }

                    string name = image.Tag.ToString();
                    // Removing the "ConnectorImage_" part lets a connector image share its key,
                    // and so its PNG and definition, with an image keyed by the bare id.
                    if (name.Contains("ConnectorImage_"))
                        name = name.Replace("ConnectorImage_", "");

                    // Picture source, with the first found winning per key. With bytes present, it
                    // is a clone of ImgSrc or, failing that, a decode of ImgBlob. Without bytes,
                    // it is the attachment fetched for that key. A key already in imageMap keeps
                    // its first picture.
                    if (image.ImgBlob != null)
                    {
                        if (!imageMap.ContainsKey(name))
                        {
                            if (image.ImgSrc != null)
                            {
                                Image img2 = image.ImgSrc.Clone() as Image;
                                if (img2 != null)
                                    imageMap.Add(name, img2);
                            }
                            else
                            {
                                // Image.FromStream needs its stream for the life of the image, so
                                // the decoded picture is copied into a new Bitmap before the
                                // stream and the source are disposed.
                                using (MemoryStream ms = new MemoryStream(image.ImgBlob))
                                using (Image src = Image.FromStream(ms))
                                {
                                    Image img2 = new Bitmap(src);
                                    imageMap.Add(name, img2);
                                }
                            }
                        }
                    }
                    else if (imagesByResouceId.ContainsKey(name) && !imageMap.ContainsKey(name))
                    {
                        // Only an attachment whose id equals the stripped key can supply the
                        // picture here.
                        imageMap.Add(name, imagesByResouceId[name]);
                    }

                    // Width and height in drawing units come from pixel count and pixel size, then
                    // the longer side is set to 1.1 times the shorter. Example: Width 80 and
                    // Height 120 with pixel sizes of 1 give 80 and 120; width is smaller, so
                    // height becomes 88. With two equal sides of 100, the else branch sets width
                    // to 110.
                    double width = image.Width / image.PixelSizeX;
                    double height = image.Height / image.PixelSizeY;

                    if (width < height)
                        height = width * 1.1;
                    else
                        width = height * 1.1;

                    Lemonade.Mathmatics.Vector2D xAxis = new Lemonade.Mathmatics.Vector2D(width, 0);
                    Lemonade.Mathmatics.Vector2D yAxis = new Lemonade.Mathmatics.Vector2D(0, height);

                    // The entity's axis vectors come from these points: the x axis spans the image
                    // width and the y axis its height, in drawing units.
                    PointD xAxis2 = new PointD(width, 0);
                    PointD yAxis2 = new PointD(0, height);

                    DxfImageDef dxfImageDef = null;

                    // There is one definition per key. Later images with the same key reuse the
                    // definition and its PNG path, and each image that uses it overwrites the size
                    // values set below.
                    if (imageDefMap.ContainsKey(name))
                    {
                        dxfImageDef = imageDefMap[name];
                    }
                    else
                    {
                        dxfImageDef = new DxfImageDef(dxfModel);
                        // The path is built under m_path, and Run writes the PNG to exactly this
                        // path.
                        string fileName = m_path + name + ".png";
                        dxfImageDef.Filename = fileName;
                        imageDefMap.Add(name, dxfImageDef);
                        dxfModel.Images.Add(dxfImageDef);
                    }

                    // DefaultPixelSize is the reciprocal of the pixel size: a PixelSizeX of 4
                    // gives 0.25.
                    dxfImageDef.DefaultPixelSize = new Size2D(1 / image.PixelSizeX, 1 / image.PixelSizeY);
                    dxfImageDef.Size = new Size2D(image.PixelSizeX, image.PixelSizeY);
                    dxfImageDef.ImageIsLoaded = true;


                    var dxfImageEntity = new DxfImage();

                    dxfImageEntity.ImageDef = dxfImageDef;
                    dxfImageEntity.XAxis = new WW.Math.Vector3D(xAxis2.X, xAxis2.Y, 0);
                    dxfImageEntity.YAxis = new WW.Math.Vector3D(yAxis2.X, yAxis2.Y, 0);
                    // The image is anchored at X1, Y1 and extends from there along the two axes.
                    dxfImageEntity.InsertionPoint = new WW.Math.Point3D(image.X1, image.Y1, 0);
                    dxfImageEntity.ImageDisplayFlags = ImageDisplayFlags.ShowImage | ImageDisplayFlags.ShowImageWhenNotAlignedWithScreen;


                    // Only angles above 0.001 degrees are applied, so zero and negative angles
                    // leave the image unrotated. The matrix moves X1, Y1 to the origin, rotates
                    // about Z and moves back, turning the image about its insertion point. With
                    // X1, Y1 at (10, 5) and 90 degrees, the point (20, 5) ends at (10, 15).
                    if (image.RotationAngle > 0.001)
                    {
                        double radian = MathUtil.DegreeToRadian(image.RotationAngle);
                        Matrix4D m1 = Transformation4D.Translation(-image.X1, -image.Y1, 0);
                        Matrix4D rotateMatrix = Transformation4D.RotateZ(radian);
                        Matrix4D m2 = Transformation4D.Translation(image.X1, image.Y1, 0);

                        // Matrix products apply right to left, so m1 runs first, then the
                        // rotation, then m2.
                        var matrix = m2 * rotateMatrix * m1;
                        TransformConfig tc = new TransformConfig();
                        dxfImageEntity.TransformMe(tc, matrix);

                    }
                    // Boundary vertices are set last, after the axes and any rotation are in
                    // place.
                    dxfImageEntity.SetDefaultBoundaryVertices();

                    dxfModel.Entities.Add(dxfImageEntity);
                }
            }

            // Adds one viewport centred on the document area. Example: MinX 0, RangeX 400, MinY 0,
            // RangeY 200 give centre (200, 100), height 200 and aspect ratio 2. Ranges of 0.0001
            // or less leave the viewport's own defaults and avoid dividing by a near-zero height.
            // Any exception here is ignored, so the model is still returned.
            try
            {
                DxfVPort vport = new DxfVPort("*Active"); // One viewport with zero or more subdivisions
                var da = cadcontrol.FigureContainer.DocumentArea;
                if (da.RangeX > 0.0001f && da.RangeY > 0.0001f)
                {
                    vport.Center = new Point2D(da.MinX + da.RangeX * .5, da.MinY + da.RangeY * .5);
                    vport.Height = da.RangeY;
                    vport.AspectRatio = da.RangeX / da.RangeY;
                }
                dxfModel.VPorts.Add(vport);
            }
            catch
            {

            }

            return retModels;
        }

        /// <summary>
        /// Flattens a compound into a block named by its UniqueName, with its base point at the
        /// FitBox centre. Nested compounds contribute their leaf figures, and nested
        /// RichSegmentFigure blocks are merged by copying their entities in. Images are the
        /// exception: their entities go into the model, not the block, so they are placed by their
        /// own coordinates and are not repeated by inserts.
        /// </summary>
        private DxfBlock CompoundToBlock(CompoundFigure cf, DxfModel model, Dictionary<string, Image> imageMap, Dictionary<string, DxfImageDef> imageDefMap, Dictionary<string, Image> imagesByResouceId)
        {
            // Flattening happens first. It may retag the children of a CircuitBlock compound,
            // which changes the colours chosen in this loop.
            IList<BaseFigure> figures = GetBaseFigure(cf);
            // The block name is the compound's UniqueName, which GetDxfModels uses to detect
            // duplicate blocks.
            DxfBlock dxfBlock = new DxfBlock(cf.UniqueName);

            foreach (BaseFigure figure in figures)
            {
                EntityColor entiColor = GetColor(figure.StrokeColor, figure.UniqueName, figure.Tag, false);

                if (figure is FillCircleFigure)
                {
                    FillCircleFigure circle = figure as FillCircleFigure;
                    float X = (float)circle.CenterX;
                    float Y = (float)circle.CenterY;
                    float r = (float)circle.Radius;

                    EntityColor hatchColor = GetColor(circle.FillColor, figure.UniqueName, figure.Tag, true);

                    DxfHatch hatch = DxfConvertUtil.AddCircleHatch(figure, hatchColor, X, Y, r);
                    dxfBlock.Entities.Add(hatch);


                    DxfCircle dxfcircle = new DxfCircle(entiColor, new WW.Math.Point3D(X, Y, 0), r);
                    dxfBlock.Entities.Add(dxfcircle);
                }

                else if (figure is FillPolylineFigure)
                {
                    FillPolylineFigure polyline = figure as FillPolylineFigure;

                    EntityColor hatchColor = GetColor(polyline.FillColor, figure.UniqueName, figure.Tag, true);

                    // For compounds tagged "TappingMaterial" or "[TerminalDirection]", the fill
                    // colour is mapped as a stroke colour, skipping the tag and fixed-colour
                    // checks in GetColor. White then gives 7 instead of 255, black gives 7 instead
                    // of 0, and an unmatched colour falls back to RGB.
                    if (cf.Tag != null)
                    {
                        if (cf.Tag.Equals("TappingMaterial") || (cf.Tag).Equals("[TerminalDirection]"))
                        {
                            short colorIndex = GetColorIndex(polyline.FillColor, false);
                            hatchColor = colorIndex < 256 ? EntityColor.CreateFromColorIndex(ColorType.ByColorIndex, colorIndex) : EntityColor.CreateFromRgb(polyline.FillColor.R, polyline.FillColor.G, polyline.FillColor.B);
                        }
                    }

                    List<DxfHatch.BoundaryPath.Polyline.Vertex> Vertexs = new List<DxfHatch.BoundaryPath.Polyline.Vertex>();
                    List<Point2D> point2D = new List<Point2D>();
                    foreach (PointD point in polyline.Points)
                    {
                        point2D.Add(new WW.Math.Point2D(point.X, point.Y));
                        Vertexs.Add(new DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(point.X, point.Y)));
                    }

                    DxfHatch.BoundaryPath.Polyline.Vertex[] arrVertexs = Vertexs.ToArray();

                    DxfHatch hatch = DxfConvertUtil.AddDxfPolylineHatch(arrVertexs, hatchColor, polyline.IsClosed);
                    dxfBlock.Entities.Add(hatch);

                    DxfPolyline2D dxfpolyline = new DxfPolyline2D(entiColor, point2D);
                    dxfpolyline.Closed = polyline.IsClosed;
                    dxfBlock.Entities.Add(dxfpolyline);
                }

                else if (figure is FillRectFigure)
                {
                    FillRectFigure rect = figure as FillRectFigure;

                    EntityColor hatchColor = GetColor(rect.FillColor, figure.UniqueName, figure.Tag, true);

                    // The same colour override as for filled polylines, keyed on the enclosing
                    // compound's tag.
                    if (cf.Tag != null)
                    {
                        if (cf.Tag.Equals("TappingMaterial") || (cf.Tag).Equals("[TerminalDirection]"))
                        {
                            short colorIndex = GetColorIndex(rect.FillColor, false);
                            hatchColor = colorIndex < 256 ? EntityColor.CreateFromColorIndex(ColorType.ByColorIndex, colorIndex) : EntityColor.CreateFromRgb(rect.FillColor.R, rect.FillColor.G, rect.FillColor.B);
                        }
                    }

                    List<Point2D> Points = new List<Point2D>();
                    List<DxfHatch.BoundaryPath.Polyline.Vertex> Vertexs = new List<DxfHatch.BoundaryPath.Polyline.Vertex>();


                    {
                        // The same boundary choice as in the top-level path: the polygon if
                        // present, otherwise the four corners.
                        IPolygonBoundary pg = figure as IPolygonBoundary;

                        if (pg != null && pg.BoundaryPolygon != null)
                        {
                            int end = pg.BoundaryPolygon.Points.Length;

                            for (int i = 0; i < end; i++)
                            {
                                PointD pt = pg.BoundaryPolygon.Points[i];
                                Points.Add(new Point2D(pt.X, pt.Y));
                                Vertexs.Add(new DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(pt.X, pt.Y)));
                            }
                        }
                        else
                        {
                            Points.Add(new Point2D(rect.X1, rect.Y1));
                            Points.Add(new Point2D(rect.X2, rect.Y1));
                            Points.Add(new Point2D(rect.X2, rect.Y2));
                            Points.Add(new Point2D(rect.X1, rect.Y2));

                            Vertexs.Add(new DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(rect.X1, rect.Y1)));
                            Vertexs.Add(new DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(rect.X2, rect.Y1)));
                            Vertexs.Add(new DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(rect.X2, rect.Y2)));
                            Vertexs.Add(new DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(rect.X1, rect.Y2)));
                        }

                    }

                    DxfHatch.BoundaryPath.Polyline.Vertex[] arrVertexs = Vertexs.ToArray();

                    DxfHatch hatch = DxfConvertUtil.AddDxfPolylineHatch(arrVertexs, hatchColor, true);
                    dxfBlock.Entities.Add(hatch);

                    DxfPolyline2D dxfpolyline = new DxfPolyline2D(entiColor, Points);
                    dxfpolyline.Closed = true;
                    dxfBlock.Entities.Add(dxfpolyline);
                }

                else if (figure is RichSegmentFigure)
                {
                    // This mirrors the top-level handling but without renaming; the nested block
                    // itself is never added to the model.
                    RichSegmentFigure segmentF = figure as RichSegmentFigure;
                    CompoundFigure convert = new CompoundFigure(segmentF.AllSegments);
                    DxfBlock dxb = CompoundToBlock(convert, model, imageMap, imageDefMap, imagesByResouceId);
                    // Only the nested block's entities are copied into this block; nested image
                    // entities have already gone into the model directly.
                    dxfBlock.Entities.AddRange(dxb.Entities);
                }

                else if (figure is SegmentFigure)
                {
                    DxfLine entity = DxfConvertUtil.AddSegmentFigure(figure, entiColor);
                    dxfBlock.Entities.Add(entity);
                }

                else if (figure is RichPolylineFigure)
                {
                    RichPolylineFigure polylineF = figure as RichPolylineFigure;

                    var figureList = polylineF.AllPolylines;

                    foreach (IFigure ifig in polylineF.AllPolylines)
                    {
                        DxfPolyline2D entity = DxfConvertUtil.AddDxfPolylineFigure(ifig, entiColor);
                        dxfBlock.Entities.Add(entity);
                    }
                }

                else if (figure is PolylineFigure)
                {
                    DxfPolyline2D entity = DxfConvertUtil.AddDxfPolylineFigure(figure, entiColor);
                    dxfBlock.Entities.Add(entity);
                }

                else if (figure is ArcFigure)
                {
                    DxfArc entity = DxfConvertUtil.AddDxfArcFigure(figure, entiColor);
                    dxfBlock.Entities.Add(entity);
                }

                else if (figure is CircleFigure)
                {
                    DxfCircle entity = DxfConvertUtil.AddDxfCircleFigure(figure, entiColor);
                    dxfBlock.Entities.Add(entity);
                }

                else if (figure is RectangleFigure)
                {
                    DxfPolyline2D rect = DxfConvertUtil.AddDxfRectangleFigure(figure, entiColor);
                    dxfBlock.Entities.Add(rect);
                }

                else if (figure is BezierSplineFigure)
                {
                    DxfSpline entity = DxfConvertUtil.AddBezierSplineFigure(figure, entiColor);
                    dxfBlock.Entities.Add(entity);
                }

                else if (figure is BezierFigure)
                {
                    DxfSpline entity = DxfConvertUtil.AddBezierFigure(figure, entiColor);
                    dxfBlock.Entities.Add(entity);
                }

                else if (figure is PointFigure)
                {
                    PointFigure pf = figure as PointFigure;

                    float X = (float)pf.X;
                    float Y = (float)pf.Y;

                    DxfPoint point = new DxfPoint(X, Y, 0);
                    point.Color = entiColor;
                    dxfBlock.Entities.Add(point);
                }

                else if (figure is TextFigure)
                {
                    TextFigure textf = figure as TextFigure;

                    // Null or empty text is skipped here.
                    if (string.IsNullOrEmpty(textf.Text))
                        continue;

                    EntityColor textColor = GetColor(textf.FillColor, figure.UniqueName, figure.Tag, false);

                    float x = (float)textf.X;
                    float y = (float)textf.Y;
                    float h = (float)textf.Height;

                    // The style comes from the shared model, so styles created here are available
                    // to the whole drawing.
                    var txtStyle = GetDxfStyle(model, textf.FontFamilyName);

                    if (textf.Text.Contains("\r\n"))
                    {
                        DxfMText text = DxfConvertUtil.AddDxfMTextFigure(textf, textColor, txtStyle);
                        dxfBlock.Entities.Add(text);
                    }
                    else
                    {
                        DxfText text = DxfConvertUtil.AddDxfTextFigure(textf, textColor, txtStyle);
                        dxfBlock.Entities.Add(text);
                    }
                }

                else if (figure is ImageFigure)
                {
                    ImageFigure image = figure as ImageFigure;
                    // Tagging, keying and picture selection are the same as in GetDxfModels. The
                    // maps are shared, so an image met both at top level and inside a block gets
                    // one PNG and one definition.
                    if (image.Tag == null)
                    {
                        if (!String.IsNullOrEmpty(image.ImgResourceID))
                            image.Tag = image.ImgResourceID;
                        else
                            image.Tag = Guid.NewGuid().ToString();

                    }
                    string name = image.Tag.ToString();
                    if (name.Contains("ConnectorImage_"))
                        name = name.Replace("ConnectorImage_", "");

                    if (image.ImgBlob != null)
                    {
                        if (!imageMap.ContainsKey(name))
                        {
                            if (image.ImgSrc != null)
                            {
                                Image img2 = image.ImgSrc.Clone() as Image;
                                if (img2 != null)
                                    imageMap.Add(name, img2);
                            }
                            else
                            {
                                using (MemoryStream ms = new MemoryStream(image.ImgBlob))
                                using (Image src = Image.FromStream(ms))
                                {
                                    Image img2 = new Bitmap(src);
                                    imageMap.Add(name, img2);
                                }
                            }
                        }
                    }
                    else if (imagesByResouceId.ContainsKey(name) && !imageMap.ContainsKey(name))
                    {
                        imageMap.Add(name, imagesByResouceId[name]);
                    }

                    // No 1.1 aspect adjustment is applied here, unlike the top-level image path,
                    // so the entity keeps the width and height derived from its pixels.
                    double width = image.Width / image.PixelSizeX;
                    double height = image.Height / image.PixelSizeY;

                    Lemonade.Mathmatics.Vector2D xAxis = new Lemonade.Mathmatics.Vector2D(width, 0);
                    Lemonade.Mathmatics.Vector2D yAxis = new Lemonade.Mathmatics.Vector2D(0, height);

                    PointD xAxis2 = new PointD(width, 0);
                    PointD yAxis2 = new PointD(0, height);

                    DxfImageDef dxfImageDef = null;

                    if (imageDefMap.ContainsKey(name))
                    {
                        dxfImageDef = imageDefMap[name];
                    }
                    else
                    {
                        dxfImageDef = new DxfImageDef(model);
                        string fileName = m_path + name + ".png";
                        dxfImageDef.Filename = fileName;
                        imageDefMap.Add(name, dxfImageDef);
                        model.Images.Add(dxfImageDef);
                    }

                    dxfImageDef.DefaultPixelSize = new Size2D(1 / image.PixelSizeX, 1 / image.PixelSizeY);
                    dxfImageDef.Size = new Size2D(image.PixelSizeX, image.PixelSizeY);
                    dxfImageDef.ImageIsLoaded = true;


                    var dxfImageEntity = new DxfImage();

                    dxfImageEntity.ImageDef = dxfImageDef;
                    dxfImageEntity.XAxis = new WW.Math.Vector3D(xAxis2.X, xAxis2.Y, 0);
                    dxfImageEntity.YAxis = new WW.Math.Vector3D(yAxis2.X, yAxis2.Y, 0);
                    dxfImageEntity.InsertionPoint = new WW.Math.Point3D(image.X1, image.Y1, 0);
                    dxfImageEntity.ImageDisplayFlags =  ImageDisplayFlags.ShowImage | ImageDisplayFlags.ShowImageWhenNotAlignedWithScreen;

                    if (image.RotationAngle > 0.001)
                    {
                        double radian = MathUtil.DegreeToRadian(image.RotationAngle);
                        Matrix4D m1 = Transformation4D.Translation(-image.X1, -image.Y1, 0);
                        Matrix4D rotateMatrix = Transformation4D.RotateZ(radian);
                        Matrix4D m2 = Transformation4D.Translation(image.X1, image.Y1, 0);

                        var matrix = m2 * rotateMatrix * m1;
                        TransformConfig tc = new TransformConfig();
                        dxfImageEntity.TransformMe(tc, matrix);
                    }
                    dxfImageEntity.SetDefaultBoundaryVertices();

                    // This entity is added to the model, not to dxfBlock.
                    model.Entities.Add(dxfImageEntity);
                }
            }

            // Callers place their inserts at this same point, or, for CompoundFigure, reset both
            // to FitBox.X, FitBox.Y.
            WW.Math.Vector3D vector = new WW.Math.Vector3D(cf.FitBox.CenterX, cf.FitBox.CenterY, 0);
            dxfBlock.BasePoint = vector;

            return dxfBlock;
        }

        /// <summary>
        /// Starts styleNames with "Standard" and "ATTTXT". Only ATTTXT is added to the model here,
        /// using the "romans" font with width factor 0.65; "Standard" is listed without being
        /// added.
        /// </summary>
        private void AddTextStyleList(DxfModel model)
        {
            // Recreating the list on each export drops style names left from a previous model.
            styleNames = new List<string>();
            styleNames.Add("Standard");

            List<DxfTextStyle> styleList = new List<DxfTextStyle>();

            DxfTextStyle TextStyleATTTXT = new DxfTextStyle("ATTTXT");
            TextStyleATTTXT.FontFilename = "romans";
            TextStyleATTTXT.WidthFactor = 0.65f;
            styleList.Add(TextStyleATTTXT);
            styleNames.Add(TextStyleATTTXT.Name);

            foreach (var textStyle in styleList)
            {
                model.TextStyles.Add(textStyle);
            }
        }

        /// <summary>
        /// Maps a font name, ignoring case, to a style name and returns that style from the model,
        /// creating it on first use. Null, empty, names containing a backslash, ARIAL, STANDARD and
        /// any unlisted font give "Standard". ROMANS gives "ATTTXT", and the two Gulim names give
        /// their own styles. Example: "Times New Roman" gives "Standard".
        /// </summary>
        private DxfTextStyle GetDxfStyle(DxfModel model, string fontName)
        {
            string styleName = string.IsNullOrEmpty(fontName) ? "Standard" :
                                    fontName.Contains("\\") ? "Standard" :
                                        fontName.ToUpper().Equals("ARIAL") ? "Standard" :
                                            fontName.ToUpper().Equals("STANDARD") ? "Standard" :
                                                fontName.ToUpper().Equals("GULIM") ? "굴림" :
                                                    fontName.ToUpper().Equals("GULIMCHE") ? "굴림체" :
                                                        fontName.ToUpper().Equals("ROMANS") ? "ATTTXT" :
                                                            "Standard";

            // A style is created only for names not yet listed, and it takes the font name exactly
            // as passed. The first "gulim" creates that style with font "gulim", and a later
            // "GULIM" reuses it.
            if (!styleNames.Contains(styleName))
            {
                DxfTextStyle style = new DxfTextStyle(styleName, fontName);
                model.TextStyles.Add(style);
                styleNames.Add(styleName);
            }

            // Lookup by name requires the model to hold the style; "Standard" is not added by this
            // class.
            return model.TextStyles[styleName];
        }

        /// <summary>
        /// Returns the non-compound figures of a compound in depth-first order. Every child must be
        /// a BaseFigure, since the foreach casts each one. For a compound tagged "CircuitBlock",
        /// each direct child's tag is overwritten with "[StandardColor]" before flattening. The
        /// change stays on the figures, and GetColor then exports them as exact RGB. Children of
        /// nested compounds are not retagged by the outer compound's tag.
        /// </summary>
        private IList<BaseFigure> GetBaseFigure(CompoundFigure compoundF)
        {
            if (compoundF.Tag != null)
            {
                if (compoundF.Tag.ToString() == "CircuitBlock")
                {
                    foreach (IFigure figure in compoundF.Figures)
                    {
                        figure.Tag = "[StandardColor]";
                    }
                }
            }


            List<BaseFigure> r = new List<BaseFigure>();
            IList<IFigure> cfs = compoundF.Figures;
            foreach (BaseFigure figure in cfs)
            {
                if (figure is CompoundFigure)
                {
                    r.AddRange(GetBaseFigure(figure as CompoundFigure));
                }
                else
                {
                    r.Add(figure);
                }
            }
            return r;
        }

        /// <summary>
        /// Chooses between an exact RGB colour and a colour index. RGB is kept for figures listed
        /// in _fixColorFigureIdMap, for tags containing "[ColorBlock]", and for tags equal to
        /// "[StandardColor]" or "[SqText]". Otherwise GetColorIndex is asked and an index below 256
        /// is used. uniqueName must not be null, because Dictionary.ContainsKey throws on a null
        /// key. Alpha is ignored.
        /// </summary>
        private EntityColor GetColor(Color color, string uniqueName, object tag, bool isHatch)
        {
            if(_fixColorFigureIdMap.ContainsKey(uniqueName))
                return EntityColor.CreateFromRgb((byte)color.R, (byte)color.G, (byte)color.B);

            // A null tag becomes the empty string, which matches none of the tag tests below.
            string str = tag == null ? "" : tag.ToString();

            // This is a substring test, so any tag containing the marker qualifies; the next test
            // needs an exact match.
            if (str.Contains("[ColorBlock]"))
                return EntityColor.CreateFromRgb((byte)color.R, (byte)color.G, (byte)color.B);

            if (str == "[StandardColor]" || str == "[SqText]")
                return EntityColor.CreateFromRgb((byte)color.R, (byte)color.G, (byte)color.B);

            short index = GetColorIndex(color, isHatch);

            // Values from 0 to 255 become colour-index colours, while 999 and any other value of
            // 256 or more use RGB.
            return index < 256 ? EntityColor.CreateFromColorIndex(ColorType.ByColorIndex, index) : EntityColor.CreateFromRgb((byte)color.R, (byte)color.G, (byte)color.B);

        }

        /// <summary>
        /// Maps a colour to an index by exact RGB match, with the first match winning. Near-white
        /// and near-black greys are decided first and depend on isHatch; listed colours follow, and
        /// anything unlisted returns 999. Example: (255, 128, 0) returns 30, and (255, 127, 0) also
        /// returns 30 through a later entry. (12, 34, 56) returns 999, so GetColor keeps it as RGB.
        /// </summary>
        private short GetColorIndex(Color color, bool isHatch)
        {
            int R = color.R;
            int G = color.G;
            int B = color.B;

            // White returns 255 for hatches but 7 for strokes. Black returns 0 for hatches and
            // also 7 for strokes, so white and black outlines share one index.
            if (IsWhiteColor(color))
            {
                if (isHatch)
                    return 255;
                else
                    return 7;
            }

            else if (IsBlackColor(color))
            {
                if (isHatch)
                    return 0;
                else
                    return 7;
            }

            else if (R == 240 && G == 0 && B == 0) return 10; //Red     
            else if (R == 169 && G == 169 && B == 169) return 7; //Darkgray
            else if (R == 245 && G == 245 && B == 245) return 7; //WhiteSmoke

            else if (R == 255 && G == 128 && B == 0)
                return 30; //Orange
            else if (R == 255 && G == 192 && B == 128)
                return 31; //Burlywood 
            else if (R == 255 && G == 140 && B == 0)
                return 40; //DarkOrange 
            else if (R == 255 && G == 165 && B == 0)
                return 40; //Orange
            else if (R == 255 && G == 192 && B == 0)
                return 40; //Gold
            else if (R == 222 && G == 184 && B == 135)
                return 40; //BurlyWood 
            else if (R == 255 && G == 215 && B == 0) return 50; //Gold

            else if (R == 0 && G == 176 && B == 80) return 82;//Hunter's green
            else if (R == 124 && G == 252 && B == 0) return 90; //LawnGreen
            else if (R == 0 && G == 192 && B == 0) return 92; //Green
            else if (R == 0 && G == 128 && B == 0) return 94; //DarkGreen
            else if (R == 0 && G == 100 && B == 0) return 94; //Green

            else if (R == 72 && G == 209 && B == 204) return 130; //MediumTurquoise
            else if (R == 75 && G == 172 && B == 198)
                return 130; //Vista blue

            else if (R == 0 && G == 0 && B == 0) return 0;
            else if (R == 65 && G == 65 && B == 65) return 8;
            else if (R == 128 && G == 128 && B == 128) return 9;
            else if (R == 255 && G == 0 && B == 0) return 10;
            else if (R == 255 && G == 170 && B == 170) return 11;
            else if (R == 189 && G == 0 && B == 0) return 12;
            else if (R == 189 && G == 126 && B == 126) return 13;
            else if (R == 129 && G == 0 && B == 0) return 14;
            else if (R == 129 && G == 86 && B == 86) return 15;
            else if (R == 104 && G == 0 && B == 0) return 16;
            else if (R == 104 && G == 69 && B == 69) return 17;
            else if (R == 79 && G == 0 && B == 0) return 18;
            else if (R == 79 && G == 53 && B == 53) return 19;
            else if (R == 255 && G == 63 && B == 0) return 20;
            else if (R == 255 && G == 191 && B == 170) return 21;
            else if (R == 189 && G == 46 && B == 0) return 22;
            else if (R == 189 && G == 141 && B == 126) return 23;
            else if (R == 129 && G == 31 && B == 0) return 24;
            else if (R == 129 && G == 96 && B == 86) return 25;
            else if (R == 104 && G == 25 && B == 0) return 26;
            else if (R == 104 && G == 78 && B == 69) return 27;
            else if (R == 79 && G == 19 && B == 0) return 28;
            else if (R == 79 && G == 59 && B == 53) return 29;
            else if (R == 255 && G == 127 && B == 0) return 30;
            else if (R == 255 && G == 212 && B == 170) return 31;
            else if (R == 189 && G == 94 && B == 0) return 32;
            else if (R == 189 && G == 157 && B == 126) return 33;
            else if (R == 129 && G == 64 && B == 0) return 34;
            else if (R == 129 && G == 107 && B == 86) return 35;
            else if (R == 104 && G == 52 && B == 0) return 36;
            else if (R == 104 && G == 86 && B == 69) return 37;
            else if (R == 79 && G == 39 && B == 0) return 38;
            else if (R == 79 && G == 66 && B == 53) return 39;
            else if (R == 255 && G == 191 && B == 0) return 40;
            else if (R == 255 && G == 234 && B == 170) return 41;
            else if (R == 189 && G == 141 && B == 0) return 42;
            else if (R == 189 && G == 173 && B == 126) return 43;
            else if (R == 129 && G == 96 && B == 0) return 44;
            else if (R == 129 && G == 118 && B == 86) return 45;
            else if (R == 104 && G == 78 && B == 0) return 46;
            else if (R == 104 && G == 95 && B == 69) return 47;
            else if (R == 79 && G == 59 && B == 0) return 48;
            else if (R == 79 && G == 73 && B == 53) return 49;
            else if (R == 255 && G == 255 && B == 0) return 50;
            else if (R == 255 && G == 255 && B == 170) return 51;
            else if (R == 189 && G == 189 && B == 0) return 52;
            else if (R == 189 && G == 189 && B == 126) return 53;
            else if (R == 129 && G == 129 && B == 0) return 54;
            else if (R == 129 && G == 129 && B == 86) return 55;
            else if (R == 104 && G == 104 && B == 0) return 56;
            else if (R == 104 && G == 104 && B == 69) return 57;
            else if (R == 79 && G == 79 && B == 0) return 58;
            else if (R == 79 && G == 79 && B == 53) return 59;
            else if (R == 191 && G == 255 && B == 0) return 60;
            else if (R == 234 && G == 255 && B == 170) return 61;
            else if (R == 141 && G == 189 && B == 0) return 62;
            else if (R == 173 && G == 189 && B == 126) return 63;
            else if (R == 96 && G == 129 && B == 0) return 64;
            else if (R == 118 && G == 129 && B == 86) return 65;
            else if (R == 78 && G == 104 && B == 0) return 66;
            else if (R == 95 && G == 104 && B == 69) return 67;
            else if (R == 59 && G == 79 && B == 0) return 68;
            else if (R == 73 && G == 79 && B == 53) return 69;
            else if (R == 127 && G == 255 && B == 0) return 70;
            else if (R == 212 && G == 255 && B == 170) return 71;
            else if (R == 94 && G == 189 && B == 0) return 72;
            else if (R == 157 && G == 189 && B == 126) return 73;
            else if (R == 64 && G == 129 && B == 0) return 74;
            else if (R == 107 && G == 129 && B == 86) return 75;
            else if (R == 52 && G == 104 && B == 0) return 76;
            else if (R == 86 && G == 104 && B == 69) return 77;
            else if (R == 39 && G == 79 && B == 0) return 78;
            else if (R == 66 && G == 79 && B == 53) return 79;
            else if (R == 63 && G == 255 && B == 0) return 80;
            else if (R == 191 && G == 255 && B == 170) return 81;
            else if (R == 46 && G == 189 && B == 0) return 82;
            else if (R == 141 && G == 189 && B == 126) return 83;
            else if (R == 31 && G == 129 && B == 0) return 84;
            else if (R == 96 && G == 129 && B == 86) return 85;
            else if (R == 25 && G == 104 && B == 0) return 86;
            else if (R == 78 && G == 104 && B == 69) return 87;
            else if (R == 19 && G == 79 && B == 0) return 88;
            else if (R == 59 && G == 79 && B == 53) return 89;
            else if (R == 0 && G == 255 && B == 0) return 90;
            else if (R == 170 && G == 255 && B == 170) return 91;
            else if (R == 0 && G == 189 && B == 0) return 92;
            else if (R == 126 && G == 189 && B == 126) return 93;
            else if (R == 0 && G == 129 && B == 0) return 94;
            else if (R == 86 && G == 129 && B == 86) return 95;
            else if (R == 0 && G == 104 && B == 0) return 96;
            else if (R == 69 && G == 104 && B == 69) return 97;
            else if (R == 0 && G == 79 && B == 0) return 98;
            else if (R == 53 && G == 79 && B == 53) return 99;
            else if (R == 0 && G == 255 && B == 63) return 100;
            else if (R == 170 && G == 255 && B == 191) return 101;
            else if (R == 0 && G == 189 && B == 46) return 102;
            else if (R == 126 && G == 189 && B == 141) return 103;
            else if (R == 0 && G == 129 && B == 31) return 104;
            else if (R == 86 && G == 129 && B == 96) return 105;
            else if (R == 0 && G == 104 && B == 25) return 106;
            else if (R == 69 && G == 104 && B == 78) return 107;
            else if (R == 0 && G == 79 && B == 19) return 108;
            else if (R == 53 && G == 79 && B == 59) return 109;
            else if (R == 0 && G == 255 && B == 127) return 110;
            else if (R == 170 && G == 255 && B == 212) return 111;
            else if (R == 0 && G == 189 && B == 94) return 112;
            else if (R == 126 && G == 189 && B == 157) return 113;
            else if (R == 0 && G == 129 && B == 64) return 114;
            else if (R == 86 && G == 129 && B == 107) return 115;
            else if (R == 0 && G == 104 && B == 52) return 116;
            else if (R == 69 && G == 104 && B == 86) return 117;
            else if (R == 0 && G == 79 && B == 39) return 118;
            else if (R == 53 && G == 79 && B == 66) return 119;
            else if (R == 0 && G == 255 && B == 191) return 120;
            else if (R == 170 && G == 255 && B == 234) return 121;
            else if (R == 0 && G == 189 && B == 141) return 122;
            else if (R == 126 && G == 189 && B == 173) return 123;
            else if (R == 0 && G == 129 && B == 96) return 124;
            else if (R == 86 && G == 129 && B == 118) return 125;
            else if (R == 0 && G == 104 && B == 78) return 126;
            else if (R == 69 && G == 104 && B == 95) return 127;
            else if (R == 0 && G == 79 && B == 59) return 128;
            else if (R == 53 && G == 79 && B == 73) return 129;
            else if (R == 0 && G == 255 && B == 255) return 130;
            else if (R == 170 && G == 255 && B == 255) return 131;
            else if (R == 0 && G == 189 && B == 189) return 132;
            else if (R == 126 && G == 189 && B == 189) return 133;
            else if (R == 0 && G == 129 && B == 129) return 134;
            else if (R == 86 && G == 129 && B == 129) return 135;
            else if (R == 0 && G == 104 && B == 104) return 136;
            else if (R == 69 && G == 104 && B == 104) return 137;
            else if (R == 0 && G == 79 && B == 79) return 138;
            else if (R == 53 && G == 79 && B == 79) return 139;
            else if (R == 0 && G == 191 && B == 255) return 140;
            else if (R == 170 && G == 234 && B == 255) return 141;
            else if (R == 0 && G == 141 && B == 189) return 142;
            else if (R == 126 && G == 173 && B == 189) return 143;
            else if (R == 0 && G == 96 && B == 129) return 144;
            else if (R == 86 && G == 118 && B == 129) return 145;
            else if (R == 0 && G == 78 && B == 104) return 146;
            else if (R == 69 && G == 95 && B == 104) return 147;
            else if (R == 0 && G == 59 && B == 79) return 148;
            else if (R == 53 && G == 73 && B == 79) return 149;
            else if (R == 0 && G == 127 && B == 255) return 150;
            else if (R == 170 && G == 212 && B == 255) return 151;
            else if (R == 0 && G == 94 && B == 189) return 152;
            else if (R == 126 && G == 157 && B == 189) return 153;
            else if (R == 0 && G == 64 && B == 129) return 154;
            else if (R == 86 && G == 107 && B == 129) return 155;
            else if (R == 0 && G == 52 && B == 104) return 156;
            else if (R == 69 && G == 86 && B == 104) return 157;
            else if (R == 0 && G == 39 && B == 79) return 158;
            else if (R == 53 && G == 66 && B == 79) return 159;
            else if (R == 0 && G == 63 && B == 255) return 160;
            else if (R == 170 && G == 191 && B == 255) return 161;
            else if (R == 0 && G == 46 && B == 189) return 162;
            else if (R == 126 && G == 141 && B == 189) return 163;
            else if (R == 0 && G == 31 && B == 129) return 164;
            else if (R == 86 && G == 96 && B == 129) return 165;
            else if (R == 0 && G == 25 && B == 104) return 166;
            else if (R == 69 && G == 78 && B == 104) return 167;
            else if (R == 0 && G == 19 && B == 79) return 168;
            else if (R == 53 && G == 59 && B == 79) return 169;
            else if (R == 0 && G == 0 && B == 255) return 170;
            else if (R == 170 && G == 170 && B == 255) return 171;
            else if (R == 0 && G == 0 && B == 189) return 172;
            else if (R == 126 && G == 126 && B == 189) return 173;
            else if (R == 0 && G == 0 && B == 129) return 174;
            else if (R == 86 && G == 86 && B == 129) return 175;
            else if (R == 0 && G == 0 && B == 104) return 176;
            else if (R == 69 && G == 69 && B == 104) return 177;
            else if (R == 0 && G == 0 && B == 79) return 178;
            else if (R == 53 && G == 53 && B == 79) return 179;
            else if (R == 63 && G == 0 && B == 255) return 180;
            else if (R == 191 && G == 170 && B == 255) return 181;
            else if (R == 46 && G == 0 && B == 189) return 182;
            else if (R == 141 && G == 126 && B == 189) return 183;
            else if (R == 31 && G == 0 && B == 129) return 184;
            else if (R == 96 && G == 86 && B == 129) return 185;
            else if (R == 25 && G == 0 && B == 104) return 186;
            else if (R == 78 && G == 69 && B == 104) return 187;
            else if (R == 19 && G == 0 && B == 79) return 188;
            else if (R == 59 && G == 53 && B == 79) return 189;
            else if (R == 127 && G == 0 && B == 255) return 190;
            else if (R == 212 && G == 170 && B == 255) return 191;
            else if (R == 94 && G == 0 && B == 189) return 192;
            else if (R == 157 && G == 126 && B == 189) return 193;
            else if (R == 64 && G == 0 && B == 129) return 194;
            else if (R == 107 && G == 86 && B == 129) return 195;
            else if (R == 52 && G == 0 && B == 104) return 196;
            else if (R == 86 && G == 69 && B == 104) return 197;
            else if (R == 39 && G == 0 && B == 79) return 198;
            else if (R == 66 && G == 53 && B == 79) return 199;
            else if (R == 191 && G == 0 && B == 255) return 200;
            else if (R == 234 && G == 170 && B == 255) return 201;
            else if (R == 141 && G == 0 && B == 189) return 202;
            else if (R == 173 && G == 126 && B == 189) return 203;
            else if (R == 96 && G == 0 && B == 129) return 204;
            else if (R == 118 && G == 86 && B == 129) return 205;
            else if (R == 78 && G == 0 && B == 104) return 206;
            else if (R == 95 && G == 69 && B == 104) return 207;
            else if (R == 59 && G == 0 && B == 79) return 208;
            else if (R == 73 && G == 53 && B == 79) return 209;
            else if (R == 255 && G == 0 && B == 255) return 210;
            else if (R == 255 && G == 170 && B == 255) return 211;
            else if (R == 189 && G == 0 && B == 189) return 212;
            else if (R == 189 && G == 126 && B == 189) return 213;
            else if (R == 129 && G == 0 && B == 129) return 214;
            else if (R == 129 && G == 86 && B == 129) return 215;
            else if (R == 104 && G == 0 && B == 104) return 216;
            else if (R == 104 && G == 69 && B == 104) return 217;
            else if (R == 79 && G == 0 && B == 79) return 218;
            else if (R == 79 && G == 53 && B == 79) return 219;
            else if (R == 255 && G == 0 && B == 191) return 220;
            else if (R == 255 && G == 170 && B == 234) return 221;
            else if (R == 189 && G == 0 && B == 141) return 222;
            else if (R == 189 && G == 126 && B == 173) return 223;
            else if (R == 129 && G == 0 && B == 96) return 224;
            else if (R == 129 && G == 86 && B == 118) return 225;
            else if (R == 104 && G == 0 && B == 78) return 226;
            else if (R == 104 && G == 69 && B == 95) return 227;
            else if (R == 79 && G == 0 && B == 59) return 228;
            else if (R == 79 && G == 53 && B == 73) return 229;
            else if (R == 255 && G == 0 && B == 127) return 230;
            else if (R == 255 && G == 170 && B == 212) return 231;
            else if (R == 189 && G == 0 && B == 94) return 232;
            else if (R == 189 && G == 126 && B == 157) return 233;
            else if (R == 129 && G == 0 && B == 64) return 234;
            else if (R == 129 && G == 86 && B == 107) return 235;
            else if (R == 104 && G == 0 && B == 52) return 236;
            else if (R == 104 && G == 69 && B == 86) return 237;
            else if (R == 79 && G == 0 && B == 39) return 238;
            else if (R == 79 && G == 53 && B == 66) return 239;
            else if (R == 255 && G == 0 && B == 63) return 240;
            else if (R == 255 && G == 170 && B == 191) return 241;
            else if (R == 189 && G == 0 && B == 46) return 242;
            else if (R == 189 && G == 126 && B == 141) return 243;
            else if (R == 129 && G == 0 && B == 31) return 244;
            else if (R == 129 && G == 86 && B == 96) return 245;
            else if (R == 104 && G == 0 && B == 25) return 246;
            else if (R == 104 && G == 69 && B == 78) return 247;
            else if (R == 79 && G == 0 && B == 19) return 248;
            else if (R == 79 && G == 53 && B == 59) return 249;
            else if (R == 51 && G == 51 && B == 51) return 250;
            else if (R == 80 && G == 80 && B == 80) return 251;
            else if (R == 105 && G == 105 && B == 105) return 252;
            else if (R == 130 && G == 130 && B == 130) return 253;
            else if (R == 190 && G == 190 && B == 190) return 254;
            else if (R == 255 && G == 255 && B == 255) return 7;

            else return 999;
        }

        /// <summary>
        /// True for Color.White, for Color.WhiteSmoke, or for any grey whose equal R, G and B
        /// exceed 200. (201, 201, 201) counts as white, but (200, 200, 200) and (250, 250, 249) do
        /// not. Color equality also compares the known-colour state, so the grey test is what
        /// catches whites that have no colour name.
        /// </summary>
        private bool IsWhiteColor(Color color)
        {
            if (color == Color.White)
                return true;
            else if (color == Color.WhiteSmoke)
                return true;
            else
            {
                // Only exact greys reach the threshold test; a colour with any differing channel
                // is never white here.
                if (color.R == color.G && color.R == color.B)
                {
                    if (color.R > 200)
                        return true;
                }

                return false;
            }

        }

        /// <summary>
        /// True for Color.Black, for Color.BlanchedAlmond, or for any grey below 30 on all equal
        /// channels: (29, 29, 29) counts, (30, 30, 30) does not. Because Color equality also
        /// compares the known-colour state, a colour built from BlanchedAlmond's values without its
        /// name does not match here.
        /// </summary>
        private bool IsBlackColor(Color color)
        {
            if (color == Color.Black)
                return true;
            else if (color == Color.BlanchedAlmond)
                return true;
            else
            {
                if (color.R == color.G && color.R == color.B)
                {
                    if (color.R < 30)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Marks each child tagged "CircuitReference" inside a CompoundFigure whose FitBox centre
        /// lies within the FitBox of some FillPolylineFigure child of any CompoundFigure, its own
        /// included. The bounds are inclusive, and a match needs Bottom ≤ centre Y ≤ Top. Marked
        /// UniqueNames go into _fixColorFigureIdMap, so GetColor exports them as exact RGB. The
        /// work grows with the square of the compound count.
        /// </summary>
        private void SetMfgFixColorMap(ICadPresentor cad)
        {
            foreach (var allFigure in cad.FigureContainer.AllFigures)
            {
                var fig = allFigure as CompoundFigure;
                // Only CompoundFigure entries that have a child list are scanned, both here and in
                // the inner search.
                if (fig == null || fig.Figures == null)
                    continue;
                foreach (var figure in fig.Figures)
                {
                    if (figure.Tag == null || figure.Tag.ToString() != "CircuitReference")
                        continue;
                    foreach (var allFigure2 in cad.FigureContainer.AllFigures)
                    {
                        var fig2 = allFigure2 as CompoundFigure;
                        if (fig2 == null || fig2.Figures == null)
                            continue;
                        bool isFind = false;
                        // Within one compound, the search stops at the first containing filled
                        // polyline.
                        foreach (var figure2 in fig2.Figures)
                        {
                            var poly = figure2 as FillPolylineFigure;
                            if (poly == null)
                                continue;
                            // The containment test uses the reference child's FitBox centre
                            // against the polyline's FitBox on both axes.
                            if (figure2.FitBox.Left <= figure.FitBox.CenterX && 
                                figure.FitBox.CenterX <= figure2.FitBox.Right &&
                                figure2.FitBox.Bottom <= figure.FitBox.CenterY &&
                                figure.FitBox.CenterY <= figure2.FitBox.Top)
                            {
                                // The ContainsKey check keeps a figure found again, or met again
                                // in a later export on the same instance, from throwing on a
                                // duplicate key.
                                if (!_fixColorFigureIdMap.ContainsKey(figure.UniqueName))
                                    _fixColorFigureIdMap.Add(figure.UniqueName, "");
                                isFind = true;
                                break;
                            }
                        }
                        // Once a containing polyline is found, the remaining compounds are not
                        // searched for this child.
                        if (isFind)
                            break;
                    }
                }
            }
        }




    }
}
