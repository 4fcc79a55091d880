// using CADvizorMongoRepository; (no file declares this namespace)
using CircuitDesignPackage;
using CommPackage;
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using ZenbeNex;
// using ZenbeNex.CadEntities; (no file declares this namespace)
// using ZenbeNex.CadEntities.CircuitModel; (no file declares this namespace)
// using ZenbeNex.CadEntities.Connector; (no file declares this namespace)
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using LocalizationPackage;
using MongoDB.Bson;
using MongoDB.Driver;
using MsgPack;
using MsgPack.Serialization;
using NetDataAccess;
// using NetDataPkgV1; (no file declares this namespace)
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
using WW.Math.Geometry;
using Color = System.Drawing.Color;

namespace CircuitDesignPresentor.Sub
{
    /// <summary>
    /// Converts a list of figures into a DXF model and writes it as a DXF or DWG file. Each
    /// distinct image is also written as a PNG file in the same folder, and the model refers to
    /// those files. Excute and ExcuteDlg set the output folder and file name. Run then picks the
    /// version and writer from m_filterIdx, builds the model through GetDxfModels and
    /// CompoundToBlock, and saves the images. GetColor and GetColorIndex turn figure colours into
    /// palette indexes or true colours for every entity. Every method shares the fields, so values
    /// set by one export stay on the instance for the next.
    /// </summary>
    public class ExportToCadFile_Sub
    {
        /// <summary>
        /// Names of text styles already present in the model. AddTextStyleList rebuilds this list
        /// for each new model and GetDxfStyle adds to it, so GetDxfStyle can only run after
        /// AddTextStyleList has been called for the same model.
        /// </summary>
        List<string> styleNames;
        /// <summary>
        /// Output folder. Run joins it directly to m_cadFileName and to each image key with no
        /// separator in between, so it must end with a directory separator. ExcuteDlg appends one
        /// itself, while Excute stores the caller's path exactly as given.
        /// </summary>
        string m_path = null;
        string m_cadFileName = null;
        /// <summary>
        /// Drives two choices in Run. Indexes 1 and 3 give AutoCAD 2007 and 2 and 4 give AutoCAD
        /// 2010. Indexes 1 and 2 are written as DXF and anything else as DWG. Only SetPath changes
        /// it, so with the default of 2, Excute and ExcuteDlg both write AutoCAD 2010 DXF.
        /// </summary>
        int m_filterIdx = 2;
        /// <summary>
        /// UniqueNames of figures whose colours GetColor keeps as true RGB; SetMfgFixColorMap fills
        /// it. Only the keys are read, and the values are always empty strings. The map is never
        /// cleared, so names added by one export still apply to later exports on the same instance.
        /// </summary>
        Dictionary<string, string> _fixColorFigureIdMap = new Dictionary<string, string>();//MFG inner엔지니어링치수의 배경색을 고정하기 위한 맵, DXF 출력시 파랗게 나옴
        //AutoCAD2007, AutoCAD2010, AutoCAD2007, AutoCAD2010
        public ExportToCadFile_Sub()
        {

        }

        /// <summary>
        /// Exports without asking the user. The target directory is created when missing, then Run
        /// builds and writes the files. Any exception, including one thrown inside Run, is only
        /// written to debug output, so the caller gets no sign that the export failed.
        /// </summary>
        public void Excute(List<IFigure> fs, string path, string fileName)
        {
            m_path = path;
            m_cadFileName = fileName;

            try
            {
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);

                Run(fs);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }

        }

        /// <summary>
        /// Asks the user for the target file, remembers its folder in the application settings,
        /// exports, and then opens the folder. m_filterIdx is left untouched, so the output format
        /// is whatever the field holds, AutoCAD 2010 DXF by default, whatever extension the user
        /// typed. Exceptions from Run are not caught here and reach the caller.
        /// </summary>
        public void ExcuteDlg(List<IFigure> fs, string fileName)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "DXF File(*.dxf)|";
            saveFileDialog.FilterIndex = 3;
            // The dialog starts in the folder stored by the last save through this method.
            saveFileDialog.InitialDirectory = CircuitDesignPresentor.Properties.Settings.Default.SavePath;
            saveFileDialog.FileName = fileName;
            // Cancelling leaves every field unchanged and writes nothing.
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;

            // GetDirectoryName returns the folder without a trailing separator, so one is added
            // below before Run concatenates names onto it.
            m_path = Path.GetDirectoryName(saveFileDialog.FileName);

            // For "C:\out\plan.dxf", m_path becomes "C:\out\" and m_cadFileName becomes
            // "plan.dxf". An empty folder name is left as it is.
            if (!String.IsNullOrEmpty(m_path) && !m_path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                this.m_path = m_path + Path.DirectorySeparatorChar.ToString();

            m_cadFileName = Path.GetFileName(saveFileDialog.FileName);//MFG 레이아웃파일명_FNI_ExcelFileName
            // The folder is stored before Run, so it is remembered even if the export that follows
            // fails.
            CircuitDesignPresentor.Properties.Settings.Default.SavePath = m_path;
            CircuitDesignPresentor.Properties.Settings.Default.Save();

            Run(fs);
            // The folder opens once the files are written.
            System.Diagnostics.Process.Start(m_path);
        }

        /// <summary>
        /// Lets the user pick a file and one of four formats. On OK it sets m_path, m_cadFileName
        /// and m_filterIdx and returns true; on cancel it changes nothing and returns false. The
        /// filter order, two DXF entries then two DWG entries, matches the index tests in Run.
        /// </summary>
        bool SetPath()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            saveFileDialog.Filter = "AutoCAD2007(*.dxf)|*.dxf|AutoCAD2010(*.dxf)|*.dxf|AutoCAD2007(*.dwg)|*.dwg|AutoCAD2010(*.dwg)|*.dwg";
            saveFileDialog.FilterIndex = 1;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // For "C:\out\plan.dxf", m_path is "C:\out". Removing that text and then every
                // backslash leaves "plan.dxf". m_path gets no trailing separator on this path.
                m_path = SplitFilePath(saveFileDialog.FileName);
                m_cadFileName = saveFileDialog.FileName.Replace(m_path, "");
                m_cadFileName = m_cadFileName.Replace(@"\", "");
                // Run reads this index for both the DXF version and the DXF-or-DWG choice.
                m_filterIdx = saveFileDialog.FilterIndex;
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Returns everything before the last backslash, joined back with backslashes.
        /// "C:\out\plan.dxf" splits into "C:", "out" and "plan.dxf" and yields "C:\out". A string
        /// with no backslash is a single segment, so the result is empty. Forward slashes are not
        /// treated as separators.
        /// </summary>
        string SplitFilePath(string filePath)
        {
            string buffPath = "";
            string[] strngArray = filePath.Split(new Char[] { '\\' });

            int end = strngArray.Length;

            for (int i = 0; i < end - 1; i++)
            {
                if (i == 0)
                {
                    buffPath = strngArray[i];
                }
                else
                {
                    buffPath = buffPath + @"\" + strngArray[i];
                }
            }

            return buffPath;
        }


        #region Run

        /// <summary>
        /// Builds and writes one export. In the MFG module it first fills the fixed-colour map. It
        /// then turns the figures into a model, writes the CAD file and the PNG images the model
        /// refers to, and drops its references before forcing a collection. An empty figure list
        /// shows a message and writes nothing.
        /// </summary>
        void Run(List<IFigure> fs)
        {
            // The map must be filled before GetDxfModels runs, because GetColor reads it while the
            // colour of every entity is chosen.
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Mfg.ToString())
                SetMfgFixColorMap(fs);//MFG inner엔지니어링치수의 배경색을 고정하기 위한 맵 셋팅, DXF 출력시 파랗게 나옴

            // Indexes 1 and 3 select 2007, 2 and 4 select 2010, and any other value keeps this
            // 2007 default.
            DxfVersion ver = DxfVersion.AutoCad2007;

            if (m_filterIdx == 1 || m_filterIdx == 3)
                ver = DxfVersion.AutoCad2007;
            if (m_filterIdx == 2 || m_filterIdx == 4)
                ver = DxfVersion.AutoCad2010;

            // GetDxfModels returns null only for an empty figure list. Otherwise it returns the
            // model, the image map and the image definition map, in that order, and they are read
            // below by position.
            List<object> lst = GetDxfModels(fs, ver);

            DxfModel model = null;
            Dictionary<string, Image> imageMap = null;

            if (lst == null)
            {
                XtraMessageBox.Show("DXF 모델 정보를 변환 실패");
                return;
            }

            model = lst[0] as DxfModel;
            imageMap = lst[1] as Dictionary<string, Image>;


            // Makes sure the folder exists before writing, whichever entry point set m_path.
            DirectoryInfo di = new DirectoryInfo(m_path);
            if (!di.Exists)
                di.Create();

            // A plain concatenation: with m_path "C:\out\" and name "plan.dxf" the file is
            // "C:\out\plan.dxf".
            string file = m_path + m_cadFileName;
            // Indexes 1 and 2 go to the DXF writer with false as its third argument; every other
            // index, including 3 and 4, goes to the DWG writer.
            if (m_filterIdx == 1 || m_filterIdx == 2)
                DxfWriter.Write(file, model, false);
            else
                DwgWriter.Write(file, model);

            // Each image is saved as m_path + key + ".png". GetDxfModels stored this same path in
            // the matching DxfImageDef, so the drawing and the files line up as long as m_path is
            // unchanged between the two steps.
            if (imageMap.Count != 0)
            {
                foreach (KeyValuePair<string, Image> imgkp in imageMap)
                {
                    string path = m_path + imgkp.Key + ".png";

                    // A file that already exists with that name is kept rather than overwritten,
                    // so an image left from an earlier export stays in place.
                    if (File.Exists(path))
                    {
                        continue;
                    }

                    Image img = imgkp.Value;
                    // The map's image is copied into a new Bitmap, which is saved as PNG, and the
                    // map's image is then disposed.
                    Bitmap bm = new Bitmap(img);
                    bm.Save(path, ImageFormat.Png);
                    img.Dispose();
                }
            }


            // 객체의 메모리 해제를 위하여 추가
            lst = null;
            model = null;
            imageMap = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // ----

            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Mfg.ToString())
                XtraMessageBox.Show("Complete save file. (dxf)");

        }

        /// <summary>
        /// Creates a new model of the given version from the figures. It returns a three-item list:
        /// the model, the images to save, and the image definitions, all keyed alike. It returns
        /// null for an empty list. Figures are handled in list order, and each one takes the first
        /// branch whose type test it passes, so the order of the tests matters where types overlap.
        /// Compound and rich segment figures become blocks placed by inserts; all other figures
        /// become model entities directly.
        /// </summary>
        List<object> GetDxfModels(List<IFigure> fs, DxfVersion version)
        {
            // A null result makes Run show its conversion failure message.
            if (fs.Count == 0)
                return null;

            // A fresh model on each call, so blocks, styles and images from separate exports never
            // mix.
            DxfModel model = new DxfModel(version);

            Dictionary<string, Image> imageMap = new Dictionary<string, Image>();
            Dictionary<string, DxfImageDef> imageDefMap = new Dictionary<string, DxfImageDef>();
            // Must run before any text is converted, because it resets the style name list that
            // GetDxfStyle checks.
            AddTextStyleList(model); //Text style

            model.DefaultTextStyle.FontFilename = "Arial";
            model.Header.PlotStyleMode = PlotStyleMode.ColorDependent; //Plot style table
            model.Header.InsUnits = DrawingUnits.Millimeters;          //Insertion units

            #region 요소 출력

            // The two maps go into the list while still empty. The loop fills them afterwards, and
            // the list holds references to them, so Run sees the filled maps.
            List<object> lst = new List<object>();
            lst.Add(model);
            lst.Add(imageMap);
            lst.Add(imageDefMap);

            foreach (IFigure f in fs)
            {
                //---l새로운 color index----
                EntityColor colorIndex = GetColor(f.StrokeColor, f.UniqueName, f.Tag, false);
                //---


                if (f is FillCircleFigure)
                {
                    // A top-level filled circle whose stroke is fully transparent by ARGB is
                    // skipped entirely, with neither fill nor outline written. Inside blocks the
                    // test is made on the fill colour instead.
                    if (f.StrokeColor.ToArgb() == Color.Transparent.ToArgb())
                    {
                        continue;
                    }

                    FillCircleFigure fillCircleF = f as FillCircleFigure;
                    float centerX = (float)fillCircleF.CenterX;
                    float centerY = (float)fillCircleF.CenterY;
                    float radius = (float)fillCircleF.Radius;

                    // The fill goes through GetColor with isHatch true, so a white fill maps to
                    // index 255 and a black fill to 0, where lines would get 7.
                    EntityColor hatchColorIndex = GetColor((f as FillCircleFigure).FillColor, f.UniqueName, f.Tag, true);

                    // The hatch is added before the outline circle, so each filled circle yields
                    // two entities.
                    DxfHatch hatch = CircuitDesignPresentor.Util.DxfConvertUtil.AddCircleHatch(f, hatchColorIndex, centerX, centerY, radius);

                    if (hatch != null)
                        model.Entities.Add(hatch);

                    ////Circle
                    DxfCircle circle = new DxfCircle(colorIndex, new Point3D(centerX, centerY, 0), radius);

                    if (circle != null)
                        model.Entities.Add(circle);
                }
                else if (f is FillPolylineFigure)
                {
                    FillPolylineFigure fillPolyF = f as FillPolylineFigure;

                    // The hatch colour comes from the fill colour, while the outline uses the
                    // stroke colour computed above.
                    EntityColor hatchColorIndex = GetColor(fillPolyF.FillColor, f.UniqueName, f.Tag, true);

                    // A grey fill of 128,128,128 at alpha 200 is swapped for LightGray. ToArgb
                    // includes alpha, so the same grey at another alpha keeps its own colour.
                    // LightGray is 211,211,211, which IsWhiteColor treats as white, so the hatch
                    // gets index 255 unless the fixed map or a tag keeps it as RGB.
                    if (fillPolyF.FillColor.ToArgb() == Color.FromArgb(200, 128, 128, 128).ToArgb())
                    {
                        Color tempColor = Color.FromKnownColor(System.Drawing.KnownColor.LightGray);
                        hatchColorIndex = GetColor(tempColor, f.UniqueName, f.Tag, true);
                    }

                    // The same vertices, in the figure's point order, feed both the hatch boundary
                    // and the outline polyline.
                    List<DxfHatch.BoundaryPath.Polyline.Vertex> hatchVertexs = new List<DxfHatch.BoundaryPath.Polyline.Vertex>();
                    List<Point2D> points = new List<Point2D>();
                    foreach (var item in fillPolyF.Points)
                    {
                        points.Add(new Point2D(item.X, item.Y));
                        hatchVertexs.Add(new DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(item.X, item.Y)));
                    }
                    var hatchVertex = hatchVertexs.ToArray();

                    //Hatch 채우기
                    var hatch = CircuitDesignPresentor.Util.DxfConvertUtil.AddDxfPolylineHatch(hatchVertex, hatchColorIndex, (f as PolylineFigure).IsClosed);

                    if (hatch != null)
                        model.Entities.Add(hatch);

                    //Polyline
                    DxfPolyline2D poly2D = new DxfPolyline2D(colorIndex, points);
                    // The outline takes the figure's closed flag, the same flag that was passed to
                    // the hatch.
                    if (poly2D != null)
                    {
                        (poly2D as DxfPolyline2DBase).Closed = (fillPolyF as PolylineFigure).IsClosed;
                        model.Entities.Add(poly2D);
                    }
                }
                else if (f is FillRectFigure)
                {
                    FillRectFigure fillRectF = f as FillRectFigure;

                    // Fill and outline colours are split as for filled polylines; no grey swap is
                    // made for rectangles.
                    EntityColor hatchColorIndex = GetColor(fillRectF.FillColor, f.UniqueName, f.Tag, true);

                    List<Point2D> points = new List<Point2D>();
                    List<DxfHatch.BoundaryPath.Polyline.Vertex> hatchVertexs = new List<DxfHatch.BoundaryPath.Polyline.Vertex>();

                    // When the figure exposes a boundary polygon, its points are used as given.
                    // Otherwise the corners are taken from X1,Y1 and X2,Y2 in the order (X1,Y1),
                    // (X2,Y1), (X2,Y2), (X1,Y2). For X1=0, Y1=0, X2=10 and Y2=5 that gives 0,0
                    // then 10,0 then 10,5 then 0,5.
                    IPolygonBoundary polyPart = f as IPolygonBoundary;
                    if (polyPart != null && polyPart.BoundaryPolygon != null)
                    {
                        for (int cnt = polyPart.BoundaryPolygon.Points.Length, j = 0; j < cnt; j++)
                        {
                            var pnt = polyPart.BoundaryPolygon.Points[j];
                            points.Add(new Point2D(pnt.X, pnt.Y));
                            hatchVertexs.Add(new DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(pnt.X, pnt.Y)));
                        }
                    }
                    else
                    {
                        points.Add(new Point2D(fillRectF.X1, fillRectF.Y1));
                        points.Add(new Point2D(fillRectF.X2, fillRectF.Y1));
                        points.Add(new Point2D(fillRectF.X2, fillRectF.Y2));
                        points.Add(new Point2D(fillRectF.X1, fillRectF.Y2));

                        hatchVertexs.Add(new DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(fillRectF.X1, fillRectF.Y1)));
                        hatchVertexs.Add(new DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(fillRectF.X2, fillRectF.Y1)));
                        hatchVertexs.Add(new DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(fillRectF.X2, fillRectF.Y2)));
                        hatchVertexs.Add(new DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(fillRectF.X1, fillRectF.Y2)));

                    }

                    DxfHatch.BoundaryPath.Polyline.Vertex[] hatchVertex = hatchVertexs.ToArray();

                    //Hatch 채우기
                    DxfHatch hatch = CircuitDesignPresentor.Util.DxfConvertUtil.AddDxfPolylineHatch(hatchVertex, hatchColorIndex, true);

                    // The rectangle's hatch and outline are always closed, whichever points were
                    // used.
                    if (hatch != null)
                        model.Entities.Add(hatch);

                    //Polyline
                    DxfPolyline2D poly2D = new DxfPolyline2D(colorIndex, points);

                    if (poly2D != null)
                    {
                        (poly2D as DxfPolyline2DBase).Closed = true;
                        model.Entities.Add(poly2D);
                    }
                }
                else if (f is CompoundFigure)
                {
                    CompoundFigure compound = f as CompoundFigure;
                    // CompoundToBlock may add image entities straight to the model and fill the
                    // shared image maps while it builds the block.
                    DxfBlock block = CompoundToBlock(compound, model, imageMap, imageDefMap);
                    // The insert point is the FitBox centre, which is also the block's base point,
                    // so the block contents land at the same coordinates as the original figures.
                    DxfInsert inst = new DxfInsert(block, new Point3D(f.FitBox.CenterX, f.FitBox.CenterY, 0));
                    // Block names come from the compound's UniqueName. When a block of that name
                    // already exists, neither the block nor an insert is added for this figure.
                    // Images inside the compound are in the model by then anyway, because
                    // CompoundToBlock adds them to the model rather than to the block.
                    if (!model.Blocks.Contains(block.Name))
                    {
                        if (inst != null)
                        {
                            model.Blocks.Add(block);
                            model.Entities.Add(inst);
                        }
                    }

                }
                else if (f is RichSegmentFigure)
                {
                    RichSegmentFigure richF = f as RichSegmentFigure;
                    // The segments are wrapped in a new compound so that CompoundToBlock can
                    // convert them like any other compound.
                    CompoundFigure comp = new CompoundFigure(richF.AllSegments);
                    DxfBlock block = CompoundToBlock(comp, model, imageMap, imageDefMap);
                    Random ran = new Random();
                    // A random suffix from 0 to 89 is appended to the block name. The block is
                    // then added without the name check used for compounds.
                    block.Name = block.Name + ran.Next(0, 90).ToString();
                    DxfInsert inst = new DxfInsert(block, new Point3D(f.FitBox.CenterX, f.FitBox.CenterY, 0));
                    if (inst != null)
                    {
                        // The insert carries the rich figure's own stroke colour, computed from
                        // its UniqueName and Tag.
                        inst.Color = colorIndex;
                        model.Blocks.Add(block);
                        model.Entities.Add(inst);
                    }

                }
                else if (f is SegmentFigure)
                {
                    // Segments with a fully transparent stroke are skipped.
                    if (f.StrokeColor.ToArgb() == Color.Transparent.ToArgb())
                    {
                        continue;
                    }

                    //Polyline
                    DxfLine line = CircuitDesignPresentor.Util.DxfConvertUtil.AddSegmentFigure(f, colorIndex);

                    if (line != null)
                        model.Entities.Add(line);

                }
                else if (f is RichPolylineFigure)
                {
                    RichPolylineFigure richF = f as RichPolylineFigure;
                    // Every child polyline is converted with the parent's stroke colour, not with
                    // its own.
                    List<IFigure> list = richF.AllPolylines;

                    foreach (var item in richF.AllPolylines)
                    {
                        //Polyline
                        DxfPolyline2D poly2d = CircuitDesignPresentor.Util.DxfConvertUtil.AddDxfPolylineFigure(item, colorIndex);

                        if (poly2d != null)
                            model.Entities.Add(poly2d);
                    }
                }
                else if (f is PolylineFigure)
                {
                    //Polyline
                    DxfPolyline2D poly2d = CircuitDesignPresentor.Util.DxfConvertUtil.AddDxfPolylineFigure(f, colorIndex);

                    if (poly2d != null)
                        model.Entities.Add(poly2d);
                }
                else if (f is ArcFigure)
                {
                    ArcFigure arc = f as ArcFigure;

                    if (arc != null)
                    {
                        // An arc whose centre X is infinite is skipped; no other coordinate is
                        // checked.
                        if (double.IsInfinity(arc.CenterX))
                        {
                            continue;
                        }
                    }
                    DxfArc arcCad = CircuitDesignPresentor.Util.DxfConvertUtil.AddDxfArcFigure(f, colorIndex);
                    if (arcCad != null)
                        model.Entities.Add(arcCad);
                }
                else if (f is PixelCircleFigure)
                {
                    // The pixel circle is read through ICircle and its colour is set after the
                    // circle is built, not passed to a converter.
                    ICircle cir = f as ICircle;
                    double centerX = cir.CenterX;
                    double centerY = cir.CenterY;
                    double radius = cir.Radius;
                    DxfCircle circle = new DxfCircle(new Point3D(centerX, centerY, 0), radius);
                    circle.Color = colorIndex;
                    model.Entities.Add(circle);
                }
                else if (f is CircleFigure)
                {
                    DxfCircle circle = CircuitDesignPresentor.Util.DxfConvertUtil.AddDxfCircleFigure(f, colorIndex);
                    if (circle != null)
                        model.Entities.Add(circle);
                }
                else if (f is RectangleFigure)
                {
                    DxfPolyline2D poly2d = CircuitDesignPresentor.Util.DxfConvertUtil.AddDxfRectangleFigure(f, colorIndex);

                    if (poly2d != null)
                        model.Entities.Add(poly2d);
                }
                else if (f is BezierSplineFigure)
                {
                    DxfSpline spline = CircuitDesignPresentor.Util.DxfConvertUtil.AddBezierSplineFigure(f, colorIndex);
                    if (spline != null)
                        model.Entities.Add(spline);
                }
                else if (f is BezierFigure)
                {
                    DxfSpline spline = CircuitDesignPresentor.Util.DxfConvertUtil.AddBezierFigure(f, colorIndex);

                    if (spline != null)
                        model.Entities.Add(spline);
                }
                else if (f is PointFigure)
                {
                    // Point coordinates pass through float, so values with many significant digits
                    // are rounded before the point is created.
                    PointFigure pnt = f as PointFigure;
                    float centerX = (float)pnt.X;
                    float centerY = (float)pnt.Y;

                    DxfPoint pnt2D = new DxfPoint(centerX, centerY, 0);

                    if (pnt2D != null)
                    {
                        pnt2D.Color = colorIndex;
                        model.Entities.Add(pnt2D);
                    }
                }
                else if (f is TextFigure)
                {
                    TextFigure tf = f as TextFigure;

                    // Text uses its fill colour, not its stroke, as the entity colour. The
                    // transparency test below also uses the fill and comes after the colour has
                    // been computed.
                    EntityColor textColorIndex = GetColor(tf.FillColor, f.UniqueName, f.Tag, false);
                    if (tf.FillColor.ToArgb() == Color.Transparent.ToArgb())
                    {
                        continue;
                    }
                    // Cyan text is written as black, which GetColorIndex's black rule turns into
                    // index 7, unless the fixed map or a tag keeps it as RGB 0,0,0.
                    if (tf.FillColor.ToArgb() == Color.Cyan.ToArgb())
                        textColorIndex = GetColor(Color.Black, f.UniqueName, f.Tag, false);

                    float centerX = (float)tf.X;
                    float centerY = (float)tf.Y;
                    float height = (float)tf.Height;
                    // The text style depends on the font family; GetDxfStyle holds the mapping.
                    DxfTextStyle dxfStyle = GetDxfStyle(model, tf.FontFamilyName);

                    //add
                    if (tf.Text.Contains("\r\n"))
                    {
                        // Text containing a CR LF pair becomes multiline text; a lone LF does not
                        // trigger this, so such text goes out as single-line text. Text must be
                        // non-null here, since Contains is called on it directly.
                        DxfMText MText = CircuitDesignPresentor.Util.DxfConvertUtil.AddDxfMTextFigure(tf, textColorIndex, dxfStyle);

                        if (MText != null)
                            model.Entities.Add(MText);
                    }
                    else
                    {
                        DxfText text = CircuitDesignPresentor.Util.DxfConvertUtil.AddDxfTextFigure(tf, textColorIndex, dxfStyle);

                        if (text != null)
                            model.Entities.Add(text);
                    }
                }
                else if (f is ImageFigure)
                {
                    // Image figures share their key, PNG file and image definition with every
                    // other image that has the same key, whether at the top level or inside
                    // blocks.
                    ImageFigure imgFigure = f as ImageFigure;

                    //ImgResourceID 기준으로 key값 부여
                    if (imgFigure.Tag == null)
                    {
                        // A figure without a tag gets its resource ID as its tag, or a new GUID
                        // when there is no ID. This changes the figure itself, so the same key is
                        // used again in later exports.
                        if (!String.IsNullOrEmpty(imgFigure.ImgResourceID))
                            imgFigure.Tag = imgFigure.ImgResourceID;
                        else
                            imgFigure.Tag = Guid.NewGuid().ToString();
                    }

                    // The key names both the PNG file and the image definition. Removing
                    // "ConnectorImage_" lets a tag with that prefix and the same tag without it
                    // share one file and one definition.
                    string key = imgFigure.Tag.ToString();

                    if (key.Contains("ConnectorImage_"))
                        key = key.Replace("ConnectorImage_", "");

                    //BSON -> Image 
                    if (imgFigure.ImgBlob != null)
                    {
                        // Pixel data is stored once per key, and only when the figure has a blob;
                        // a clone of ImgSrc is preferred over decoding the blob. A figure without
                        // a blob still gets a definition and an entity but adds no image to the
                        // map, so this export writes no PNG for it.
                        if (!imageMap.ContainsKey(key))
                        {
                            if (imgFigure.ImgSrc != null)
                            {
                                Image img = imgFigure.ImgSrc.Clone() as Image;
                                if (img != null)
                                    imageMap.Add(key, img);
                            }
                            else
                            {
                                using (var ms = new MemoryStream(imgFigure.ImgBlob))
                                {
                                    Image img = Image.FromStream(ms);
                                    imageMap.Add(key, img);
                                }
                            }
                        }
                    }

                    // px is Width over PixelSizeX and py is Height over PixelSizeY. For Width 100,
                    // PixelSizeX 50, Height 60 and PixelSizeY 20 this gives px 2 and py 3.
                    double px = imgFigure.Width / imgFigure.PixelSizeX;
                    double py = imgFigure.Height / imgFigure.PixelSizeY;

                    // The larger value is replaced by 1.1 times the smaller. With px 2 and py 3,
                    // py becomes 2.2; with px 3 and py 2, px becomes 2.2. Equal values take the
                    // else branch, so px becomes 1.1 times py.
                    if (px < py)
                        py = px * 1.1;
                    else
                        px = py * 1.1;

                    Lemonade.Mathmatics.Vector2D xV = new Lemonade.Mathmatics.Vector2D(px, 0);
                    Lemonade.Mathmatics.Vector2D yV = new Lemonade.Mathmatics.Vector2D(0, py);
                    PointD pX = new PointD(px, 0);
                    PointD pY = new PointD(0, py);

                    DxfImageDef imgDef = null;
                    // Every image entity with the same key uses this one definition.
                    if (imageDefMap.ContainsKey(key))
                    {
                        imgDef = imageDefMap[key];
                    }
                    else
                    {
                        imgDef = new DxfImageDef(model);
                        // This is the same m_path + key + ".png" path that Run writes the PNG to.
                        string curLayoutImagePath = this.m_path + key + ".png";
                        imgDef.Filename = curLayoutImagePath;
                        imageDefMap.Add(key, imgDef);
                        // The definition is added to model.Images once, when it is first created.
                        model.Images.Add(imgDef);
                    }

                    // These values are written on every use, so when figures share a key the last
                    // figure's pixel sizes end up in the shared definition. For PixelSizeX 50 and
                    // PixelSizeY 20, Size is 50 by 20 and DefaultPixelSize is 0.02 by 0.05.
                    imgDef.DefaultPixelSize = new Size2D(1.0 / imgFigure.PixelSizeX, 1.0 / imgFigure.PixelSizeY);
                    imgDef.Size = new Size2D(imgFigure.PixelSizeX, imgFigure.PixelSizeY);
                    imgDef.ImageIsLoaded = true;
                    DxfImage dxfImg = new DxfImage();
                    dxfImg.ImageDef = imgDef;
                    // The axes run along plain X and Y with lengths px and py, and the image is
                    // anchored at the figure's X1,Y1 corner before any rotation.
                    dxfImg.XAxis = new Vector3D(pX.X, pX.Y, 0);
                    dxfImg.YAxis = new Vector3D(pY.X, pY.Y, 0);
                    dxfImg.InsertionPoint = new Point3D(imgFigure.X1, imgFigure.Y1, 0);
                    dxfImg.ImageDisplayFlags = ImageDisplayFlags.Show | ImageDisplayFlags.ShowWhenNotAligned;

                    // Only angles above 0.001 degrees trigger the rotation. The angle is converted
                    // to radians for RotateZ.
                    if (imgFigure.RotationAngle > 0.001)
                    {
                        double rotateAngle = MathUtil.DegreeToRadian(imgFigure.RotationAngle);
                        // The rotation turns the image about its insertion corner X1,Y1 rather
                        // than the origin. That is why the image is moved to the origin first and
                        // back afterwards.
                        Matrix4D translate = WW.Math.Transformation4D.Translation(-imgFigure.X1, -imgFigure.Y1, 0);
                        Matrix4D rotate = WW.Math.Transformation4D.RotateZ(rotateAngle);
                        Matrix4D moveTo = WW.Math.Transformation4D.Translation(imgFigure.X1, imgFigure.Y1, 0);
                        //rotate(all) = m3(이동된 위치로)*m2(회전)*m1(원래 위치로)
                        Matrix4D det = moveTo * rotate * translate;
                        TransformConfig transformConfig = new TransformConfig();
                        dxfImg.TransformMe(transformConfig, det);
                    }

                    // Boundary vertices are set after any transform, as the last step before the
                    // entity is added.
                    dxfImg.SetDefaultBoundaryVertices();

                    model.Entities.Add(dxfImg);
                }
            }
            #endregion
            return lst;
        }

        /// <summary>
        /// Converts a compound into a block named after its UniqueName. The block holds every leaf
        /// figure, flattened through GetBaseFigure, and its base point is the compound's FitBox
        /// centre. Converter results are added to the block without a null test. Image figures go
        /// to model.Entities at absolute coordinates, not into the block. The image maps are shared
        /// with the caller, so images inside blocks are saved like top-level ones. Compounds tagged
        /// TappingMaterial or [TerminalDirection] get an extra rule for fill colours.
        /// </summary>
        DxfBlock CompoundToBlock(CompoundFigure cf, DxfModel model, Dictionary<string, Image> imageMap, Dictionary<string, DxfImageDef> imageDefMap)
        {
            IList<BaseFigure> baseF = GetBaseFigure(cf);

            // The caller adds this block only when no block with the same name exists yet.
            DxfBlock block = new DxfBlock(cf.UniqueName);

            #region 요소 출력

            // Each leaf gets its stroke colour through GetColor by its own UniqueName and Tag. Any
            // retagging by GetBaseFigure has already happened at this point.
            foreach (BaseFigure f in baseF)
            {
                //---l새로운 color index----
                EntityColor colorIndex = GetColor(f.StrokeColor, f.UniqueName, f.Tag, false);
                //---

                if (f is FillCircleFigure)
                {
                    FillCircleFigure fillCircleF = f as FillCircleFigure;
                    // Filled figures in a block are skipped when their fill equals
                    // Color.Transparent, and their outline is skipped with the fill. Color
                    // equality in System.Drawing also compares the known-colour identity, so a
                    // fully transparent colour built with FromArgb does not match; the top-level
                    // code compares ToArgb instead.
                    if (fillCircleF.FillColor == Color.Transparent)
                    {
                        continue;
                    }

                    float centerX = (float)fillCircleF.CenterX;
                    float centerY = (float)fillCircleF.CenterY;
                    float radius = (float)fillCircleF.Radius;

                    EntityColor hatchColorIndex = GetColor((f as FillCircleFigure).FillColor, f.UniqueName, f.Tag, true);

                    DxfHatch hatch = CircuitDesignPresentor.Util.DxfConvertUtil.AddCircleHatch(f, hatchColorIndex, centerX, centerY, radius);
                    block.Entities.Add(hatch);

                    ////Circle
                    DxfCircle circle = new DxfCircle(colorIndex, new Point3D(centerX, centerY, 0), radius);
                    block.Entities.Add(circle);
                }
                else if (f is FillPolylineFigure)
                {
                    FillPolylineFigure fillPolyF = f as FillPolylineFigure;
                    if (fillPolyF.FillColor == Color.Transparent)
                    {
                        continue;
                    }

                    EntityColor hatchColorIndex = GetColor(fillPolyF.FillColor, f.UniqueName, f.Tag, true);

                    // This is the same LightGray swap as at the top level. The tag rule below runs
                    // afterwards on the original fill colour, so for tagged compounds the swap has
                    // no effect.
                    if (fillPolyF.FillColor.ToArgb() == Color.FromArgb(200, 128, 128, 128).ToArgb())
                    {
                        Color tempColor = Color.FromKnownColor(System.Drawing.KnownColor.LightGray);
                        hatchColorIndex = GetColor(tempColor, f.UniqueName, f.Tag, true);
                    }
                    // For these tagged compounds the fill goes straight through GetColorIndex,
                    // bypassing the tag and fixed-map rules. A colour with no palette entry gives
                    // 999, which is outside the palette range, so it falls back to true RGB.
                    if (cf.Tag != null && (cf.Tag.Equals("TappingMaterial") || cf.Tag.Equals("[TerminalDirection]")))
                    {
                        short tempColorIndex = GetColorIndex(fillPolyF.FillColor, false);
                        hatchColorIndex = tempColorIndex < 256 ? EntityColor.CreateFromColorIndex(ColorType.ByColorIndex, tempColorIndex) : EntityColor.CreateFromRgb(fillPolyF.FillColor.R, fillPolyF.FillColor.G, fillPolyF.FillColor.B);

                    }

                    List<DxfHatch.BoundaryPath.Polyline.Vertex> hatchVertexs = new List<DxfHatch.BoundaryPath.Polyline.Vertex>();
                    List<Point2D> points = new List<Point2D>();
                    foreach (var item in fillPolyF.Points)
                    {
                        points.Add(new Point2D(item.X, item.Y));
                        hatchVertexs.Add(new DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(item.X, item.Y)));
                    }
                    var hatchVertex = hatchVertexs.ToArray();

                    //Hatch 채우기
                    DxfHatch hatch = CircuitDesignPresentor.Util.DxfConvertUtil.AddDxfPolylineHatch(hatchVertex, hatchColorIndex, (f as PolylineFigure).IsClosed);
                    block.Entities.Add(hatch);

                    //Polyline
                    DxfPolyline2D poly2D = new DxfPolyline2D(colorIndex, points);
                    (poly2D as DxfPolyline2DBase).Closed = (fillPolyF as PolylineFigure).IsClosed;
                    block.Entities.Add(poly2D);
                }
                else if (f is FillRectFigure)
                {
                    FillRectFigure fillRectF = f as FillRectFigure;
                    if (fillRectF.FillColor == Color.Transparent)
                    {
                        continue;
                    }

                    EntityColor hatchColorIndex = GetColor(fillRectF.FillColor, f.UniqueName, f.Tag, true);

                    // The same tag override as for filled polylines, applied to the rectangle's
                    // own fill colour.
                    if (cf.Tag != null && (cf.Tag.Equals("TappingMaterial") || cf.Tag.Equals("[TerminalDirection]")))
                    {
                        short tempColorIndex = GetColorIndex(fillRectF.FillColor, false);
                        hatchColorIndex = tempColorIndex < 256 ? EntityColor.CreateFromColorIndex(ColorType.ByColorIndex, tempColorIndex) : EntityColor.CreateFromRgb(fillRectF.FillColor.R, fillRectF.FillColor.G, fillRectF.FillColor.B);

                    }

                    List<Point2D> points = new List<Point2D>();
                    List<DxfHatch.BoundaryPath.Polyline.Vertex> hatchVertexs = new List<DxfHatch.BoundaryPath.Polyline.Vertex>();

                    IPolygonBoundary polyPart = f as IPolygonBoundary;
                    // Boundary points, or else the four corners, are taken in the same order as in
                    // the top-level rectangle branch.
                    if (polyPart != null && polyPart.BoundaryPolygon != null)
                    {
                        for (int cnt = polyPart.BoundaryPolygon.Points.Length, i = 0; i < cnt; i++)
                        {
                            var pnt = polyPart.BoundaryPolygon.Points[i];
                            points.Add(new Point2D(pnt.X, pnt.Y));
                            hatchVertexs.Add(new DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(pnt.X, pnt.Y)));
                        }
                    }
                    else
                    {
                        points.Add(new Point2D(fillRectF.X1, fillRectF.Y1));
                        points.Add(new Point2D(fillRectF.X2, fillRectF.Y1));
                        points.Add(new Point2D(fillRectF.X2, fillRectF.Y2));
                        points.Add(new Point2D(fillRectF.X1, fillRectF.Y2));

                        hatchVertexs.Add(new DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(fillRectF.X1, fillRectF.Y1)));
                        hatchVertexs.Add(new DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(fillRectF.X2, fillRectF.Y1)));
                        hatchVertexs.Add(new DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(fillRectF.X2, fillRectF.Y2)));
                        hatchVertexs.Add(new DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(fillRectF.X1, fillRectF.Y2)));

                    }

                    DxfHatch.BoundaryPath.Polyline.Vertex[] hatchVertex = hatchVertexs.ToArray();

                    //Hatch 채우기
                    DxfHatch hatch = CircuitDesignPresentor.Util.DxfConvertUtil.AddDxfPolylineHatch(hatchVertex, hatchColorIndex, true);
                    block.Entities.Add(hatch);

                    //Polyline
                    DxfPolyline2D poly2D = new DxfPolyline2D(colorIndex, points);
                    (poly2D as DxfPolyline2DBase).Closed = true;
                    block.Entities.Add(poly2D);
                }
                else if (f is RichSegmentFigure) //compound 재귀 적용
                {
                    // A rich segment inside a compound is converted to a block of its own, and
                    // only that block's entities are merged into this one. The inner block itself
                    // is never added to the model.
                    RichSegmentFigure rsf = f as RichSegmentFigure;
                    CompoundFigure comp = new CompoundFigure(rsf.AllSegments);
                    DxfBlock inBlock = CompoundToBlock(comp, model, imageMap, imageDefMap);
                    block.Entities.AddRange(inBlock.Entities);
                }
                else if (f is SegmentFigure)
                {
                    //Polyline
                    DxfLine line = CircuitDesignPresentor.Util.DxfConvertUtil.AddSegmentFigure(f, colorIndex);

                    block.Entities.Add(line);
                }
                else if (f is RichPolylineFigure)
                {
                    RichPolylineFigure richF = f as RichPolylineFigure;
                    // Every child polyline uses the parent's stroke colour, as at the top level.
                    List<IFigure> list = richF.AllPolylines;

                    foreach (var item in richF.AllPolylines)
                    {
                        //Polyline
                        DxfPolyline2D poly2d = CircuitDesignPresentor.Util.DxfConvertUtil.AddDxfPolylineFigure(item, colorIndex);
                        block.Entities.Add(poly2d);
                    }
                }
                else if (f is PolylineFigure)
                {
                    //Polyline
                    DxfPolyline2D poly2d = CircuitDesignPresentor.Util.DxfConvertUtil.AddDxfPolylineFigure(f, colorIndex);

                    block.Entities.Add(poly2d);
                }
                else if (f is ArcFigure)
                {
                    // Arcs are not filtered for an infinite centre here, unlike at the top level.
                    DxfArc arc = CircuitDesignPresentor.Util.DxfConvertUtil.AddDxfArcFigure(f, colorIndex);
                    block.Entities.Add(arc);
                }
                else if (f is CircleFigure)
                {
                    DxfCircle arc = CircuitDesignPresentor.Util.DxfConvertUtil.AddDxfCircleFigure(f, colorIndex);
                    block.Entities.Add(arc);
                }
                else if (f is RectangleFigure)
                {
                    // Rectangles tagged "SymbolHoleArea" are skipped when their stroke is fully
                    // transparent. All other rectangles are written whatever their stroke.
                    if (Convert.ToString(f.Tag) == "SymbolHoleArea")
                    {
                        if (f.StrokeColor.ToArgb() == Color.Transparent.ToArgb())
                        {
                            continue;
                        }
                    }

                    DxfPolyline2D poly2d = CircuitDesignPresentor.Util.DxfConvertUtil.AddDxfRectangleFigure(f, colorIndex);
                    block.Entities.Add(poly2d);
                }
                else if (f is BezierSplineFigure)
                {
                    DxfSpline spline = CircuitDesignPresentor.Util.DxfConvertUtil.AddBezierSplineFigure(f, colorIndex);
                    block.Entities.Add(spline);
                }
                else if (f is BezierFigure)
                {
                    DxfSpline spline = CircuitDesignPresentor.Util.DxfConvertUtil.AddBezierFigure(f, colorIndex);
                    block.Entities.Add(spline);
                }
                else if (f is PointFigure)
                {
                    // Points are handled as at the top level: coordinates go through float and the
                    // stroke colour is set afterwards.
                    PointFigure pnt = f as PointFigure;
                    float centerX = (float)pnt.X;
                    float centerY = (float)pnt.Y;

                    DxfPoint pnt2D = new DxfPoint(centerX, centerY, 0);
                    pnt2D.Color = colorIndex;
                    block.Entities.Add(pnt2D);

                }
                else if (f is TextFigure)
                {
                    TextFigure tf = f as TextFigure;
                    // Null or empty text is skipped first, then text with a transparent fill.
                    if (string.IsNullOrEmpty(tf.Text))
                    {
                        continue;
                    }

                    if (tf.FillColor == Color.Transparent) //투명 문자 정보 내보내기 null
                    {
                        continue;
                    }
                    // The colour rules match the top level: the fill colour is used, and cyan
                    // becomes black.
                    EntityColor textColorIndex = GetColor((tf as TextFigure).FillColor, f.UniqueName, f.Tag, false);
                    if (tf.FillColor.ToArgb() == Color.Cyan.ToArgb())
                        textColorIndex = GetColor(Color.Black, f.UniqueName, f.Tag, false);

                    float centerX = (float)tf.X;
                    float centerY = (float)tf.Y;
                    float height = (float)tf.Height;
                    DxfTextStyle dxfStyle = GetDxfStyle(model, tf.FontFamilyName);

                    //add
                    if (tf.Text.Contains("\r\n"))
                    {
                        DxfMText MText = CircuitDesignPresentor.Util.DxfConvertUtil.AddDxfMTextFigure(tf, textColorIndex, dxfStyle);
                        block.Entities.Add(MText);
                    }
                    else
                    {
                        DxfText text = CircuitDesignPresentor.Util.DxfConvertUtil.AddDxfTextFigure(tf, textColorIndex, dxfStyle);
                        block.Entities.Add(text);
                    }
                }
                else if (f is ImageFigure)
                {
                    // The key and caching rules match the top-level image branch and use the same
                    // maps, so an image used both inside and outside blocks is stored and saved
                    // once.
                    ImageFigure imgFigure = f as ImageFigure;

                    //ImgResourceID 기준으로 key값 부여
                    if (imgFigure.Tag == null)
                    {
                        if (!String.IsNullOrEmpty(imgFigure.ImgResourceID))
                            imgFigure.Tag = imgFigure.ImgResourceID;
                        else
                            imgFigure.Tag = Guid.NewGuid().ToString();
                    }

                    string key = imgFigure.Tag.ToString();

                    if (key.Contains("ConnectorImage_"))
                        key = key.Replace("ConnectorImage_", "");

                    //BSON -> Image 
                    if (imgFigure.ImgBlob != null)
                    {
                        if (!imageMap.ContainsKey(key))
                        {
                            if (imgFigure.ImgSrc != null)
                            {
                                Image img = imgFigure.ImgSrc.Clone() as Image;
                                if (img != null)
                                    imageMap.Add(key, img);
                            }
                            else
                            {
                                using (var ms = new MemoryStream(imgFigure.ImgBlob))
                                {
                                    Image img = Image.FromStream(ms);
                                    imageMap.Add(key, img);
                                }
                            }
                        }
                    }

                    // px and py are used as computed here. The 1.1 aspect rule from the top level
                    // is not applied, so Width 100 over 50 and Height 60 over 20 keep axes of 2
                    // and 3.
                    double px = imgFigure.Width / imgFigure.PixelSizeX;
                    double py = imgFigure.Height / imgFigure.PixelSizeY;

                    Lemonade.Mathmatics.Vector2D xV = new Lemonade.Mathmatics.Vector2D(px, 0);
                    Lemonade.Mathmatics.Vector2D yV = new Lemonade.Mathmatics.Vector2D(0, py);
                    PointD pX = new PointD(px, 0);
                    PointD pY = new PointD(0, py);

                    DxfImageDef imgDef = null;
                    if (imageDefMap.ContainsKey(key))
                    {
                        imgDef = imageDefMap[key];
                    }
                    else
                    {
                        imgDef = new DxfImageDef(model);
                        string curLayoutImagePath = this.m_path + key + ".png";
                        imgDef.Filename = curLayoutImagePath;
                        imageDefMap.Add(key, imgDef);
                        model.Images.Add(imgDef);
                    }

                    imgDef.DefaultPixelSize = new Size2D(1.0 / imgFigure.PixelSizeX, 1.0 / imgFigure.PixelSizeY);
                    imgDef.Size = new Size2D(imgFigure.PixelSizeX, imgFigure.PixelSizeY);
                    imgDef.ImageIsLoaded = true;

                    DxfImage dxfImg = new DxfImage();
                    dxfImg.ImageDef = imgDef;
                    dxfImg.XAxis = new Vector3D(pX.X, pX.Y, 0);
                    dxfImg.YAxis = new Vector3D(pY.X, pY.Y, 0);
                    dxfImg.InsertionPoint = new Point3D(imgFigure.X1, imgFigure.Y1, 0);
                    dxfImg.ImageDisplayFlags = ImageDisplayFlags.Show | ImageDisplayFlags.ShowWhenNotAligned;

                    if (imgFigure.RotationAngle > 0.001)
                    {
                        double rotateAngle = MathUtil.DegreeToRadian(imgFigure.RotationAngle);
                        Matrix4D translate = WW.Math.Transformation4D.Translation(-imgFigure.X1, -imgFigure.Y1, 0);
                        Matrix4D rotate = WW.Math.Transformation4D.RotateZ(rotateAngle);
                        Matrix4D moveTo = WW.Math.Transformation4D.Translation(imgFigure.X1, imgFigure.Y1, 0);
                        //rotate(all) = m3(이동된 위치로)*m2(회전)*m1(원래 위치로)
                        Matrix4D det = moveTo * rotate * translate;
                        TransformConfig transformConfig = new TransformConfig();
                        dxfImg.TransformMe(transformConfig, det);
                    }

                    dxfImg.SetDefaultBoundaryVertices();
                    // The image entity goes into the model at the figure's own coordinates, not
                    // into the block, so the block's insert has no effect on its placement.
                    model.Entities.Add(dxfImg);
                }
            }

            // The base point is the FitBox centre, and GetDxfModels uses the same point for the
            // insert, so the insert adds no offset.
            Vector3D bp = new Vector3D(cf.FitBox.CenterX, cf.FitBox.CenterY, 0);

            block.BasePoint = bp;

            #endregion
            return block;
        }

        /// <summary>
        /// Resets styleNames to "Standard" and "ATTTXT" and adds the ATTTXT style to the model.
        /// Each call starts a fresh list, matching the new model that GetDxfModels creates.
        /// "Standard" is listed without being added, so it is taken from the model as it stands.
        /// </summary>
        void AddTextStyleList(DxfModel model)
        {
            styleNames = new List<string>();
            styleNames.Add("Standard");

            List<DxfTextStyle> dxfTextArray = new List<DxfTextStyle>();

            var romans = new DxfTextStyle("ATTTXT", "romans"); // romans도 굴림으로 했더니 사각틀이
            // The ATTTXT style uses the romans font at a width factor of 0.65 as stored in single
            // precision, which is what the long literal holds.
            romans.WidthFactor = 0.6499999761581421;
            dxfTextArray.Add(romans);
            styleNames.Add(romans.Name);
            foreach (DxfTextStyle item in dxfTextArray)
            {
                model.TextStyles.Add(item);
            }
        }

        /// <summary>
        /// Maps a font family name to a style name, ignoring case. A style of that name is added to
        /// the model the first time it is needed, and the model's style is returned. Empty names,
        /// names containing a backslash, Arial, Standard and any unlisted font all map to Standard.
        /// GULIM maps to the Korean Gulim style name, and ROMANS maps to ATTTXT. For "Gulim",
        /// ToUpper gives "GULIM", so the style is created on the first call and reused after that.
        /// </summary>
        DxfTextStyle GetDxfStyle(DxfModel model, string fontName)
        {
            var ttfFileName = string.IsNullOrEmpty(fontName) ? "Standard" : fontName.Contains("\\") ? "Standard" :
                fontName.ToUpper().Equals("ARIAL") ? "Standard" : fontName.ToUpper().Equals("STANDARD") ? "Standard" :
                fontName.ToUpper().Equals("GULIM") ? "굴림" : fontName.ToUpper().Equals("GULIM") ? "굴림체" :
                fontName.ToUpper().Equals("ROMANS") ? "ATTTXT" : "Standard";

            if (!styleNames.Contains(ttfFileName))
            {
                var newStyle = new DxfTextStyle(ttfFileName, ttfFileName);
                model.TextStyles.Add(newStyle);
                styleNames.Add(ttfFileName);
            }
            // model.TextStyles is looked up by style name.
            return model.TextStyles[ttfFileName];
        }

        /// <summary>
        /// Flattens a compound into its leaf figures, depth first in list order; each nested
        /// compound is replaced by its own leaves. When the compound's tag is "CircuitBlock", every
        /// direct child's Tag is first overwritten with "[StandardColor]", so GetColor writes those
        /// children as true RGB. Children of nested compounds keep their own tags. The overwrite
        /// changes the figures themselves and remains after the export.
        /// </summary>
        IList<BaseFigure> GetBaseFigure(CompoundFigure compoundF)
        {
            if (compoundF.Tag != null)
            {
                if (compoundF.Tag.ToString() == "CircuitBlock")
                {
                    foreach (var item in compoundF.Figures)
                    {
                        item.Tag = "[StandardColor]";
                    }
                }
            }

            List<BaseFigure> outFigures = new List<BaseFigure>();

            IList<IFigure> figures = compoundF.Figures;

            // Each child is cast to BaseFigure, so every figure in Figures must be one.
            foreach (BaseFigure item in figures)
            {
                if (item is CompoundFigure)
                {
                    outFigures.AddRange(GetBaseFigure(item as CompoundFigure));
                }
                else
                {
                    outFigures.Add(item);
                }
            }
            return outFigures;
        }

        /// <summary>
        /// Picks an entity colour in a fixed order. Figures named in the fixed-colour map get true
        /// RGB, as do tags containing "[ColorBlock]" and tags equal to "[StandardColor]" or
        /// "[SqText]". Otherwise the palette index from GetColorIndex is used when it is below 256,
        /// and true RGB when it is not. Alpha is dropped in every case. uniqueName must not be
        /// null, since Dictionary.ContainsKey throws on a null key. For example, untagged 255,0,0
        /// gives index 10, and 10,10,10 counts as black and gives 7 for lines. 10,20,30 matches
        /// nothing, so it gives 999 and falls back to RGB.
        /// </summary>
        EntityColor GetColor(Color color, string uniqueName, object tag, bool isHatch)
        {

            if (_fixColorFigureIdMap.ContainsKey(uniqueName))
                return EntityColor.CreateFromRgb(color.R, color.G, color.B);

            // A null tag becomes an empty string, so none of the tag rules match it.
            var tagStr = tag == null ? "" : tag.ToString();
            if (tagStr.Contains("[ColorBlock]"))
                return EntityColor.CreateFromRgb(color.R, color.G, color.B);

            //10203-explode 도면 배경색 흰색 문제 해결을 위한
            if (tagStr == "[StandardColor]" || tagStr == "[SqText]")
                return EntityColor.CreateFromRgb(color.R, color.G, color.B);

            var colorIndex = GetColorIndex(color, isHatch);


            if (colorIndex < 256)
                return EntityColor.CreateFromColorIndex(ColorType.ByColorIndex, colorIndex);

            return EntityColor.CreateFromRgb(color.R, color.G, color.B);
        }

        /// <summary>
        /// Maps an RGB colour to a palette index by exact match, ignoring alpha; the first matching
        /// rule wins. White-like colours give 255 for hatches and 7 otherwise; black-like ones give
        /// 0 for hatches and 7 otherwise. Next comes a short list of extra colours, then the
        /// palette table in index order. Anything not listed returns 999. For example, 255,165,0
        /// gives 40 from the extra list, and 189,94,0 gives 32 from the table.
        /// </summary>
        short GetColorIndex(Color color, bool isHatch)
        {
            if (IsWhiteColor(color)) return (short)(isHatch ? 255 : 7);

            if (IsBlackColor(color)) return (short)(isHatch ? 0 : 7);

            #region 코드 분리
            var r = color.R;
            var g = color.G;
            var b = color.B;

            // The extra colours are checked before the table, so they win where both cover a
            // colour. For example, 255,128,0 gives 30 here, and 0,192,0 gives 92 even though the
            // table lists 0,189,0 for that index.
            if (r == 240 && g == 0 && b == 0) return 10;
            if (r == 169 && g == 169 && b == 169) return 7;
            if (r == 245 && g == 245 && b == 245) return 7;
            if (r == 255 && g == 128 && b == 0) return 30;
            if (r == 255 && g == 192 && b == 128) return 31;
            if (r == 255 && g == 140 && b == 0) return 40;
            if (r == 255 && g == 165 && b == 0) return 40;
            if (r == 255 && g == 192 && b == 0) return 40;
            if (r == 222 && g == 184 && b == 135) return 40;
            if (r == 255 && g == 215 && b == 0) return 50;
            if (r == 0 && g == 176 && b == 80) return 82;
            if (r == 124 && g == 252 && b == 0) return 90;
            if (r == 0 && g == 192 && b == 0) return 92;
            if (r == 0 && g == 128 && b == 0) return 94;
            if (r == 0 && g == 100 && b == 0) return 94;
            if (r == 72 && g == 209 && b == 204) return 130;
            if (r == 75 && g == 172 && b == 198) return 130;
            if (r == 0 && g == 0 && b == 0) return 0;

            // The table runs in index order from 8 and 9 through groups of ten from 10 to 249.
            // Within a group, even offsets hold the plain shades and odd offsets the paler ones.
            if (r == 65 && g == 65 && b == 65) return 8;
            if (r == 128 && g == 128 && b == 128) return 9;
            if (r == 255 && g == 0 && b == 0) return 10;
            if (r == 255 && g == 170 && b == 170) return 11;
            if (r == 189 && g == 0 && b == 0) return 12;
            if (r == 189 && g == 126 && b == 126) return 13;
            if (r == 129 && g == 0 && b == 0) return 14;
            if (r == 129 && g == 86 && b == 86) return 15;
            if (r == 104 && g == 0 && b == 0) return 16;
            if (r == 104 && g == 69 && b == 69) return 17;
            if (r == 79 && g == 0 && b == 0) return 18;
            if (r == 79 && g == 53 && b == 53) return 19;

            if (r == 255 && g == 63 && b == 0) return 20;
            if (r == 255 && g == 191 && b == 170) return 21;
            if (r == 189 && g == 46 && b == 0) return 22;
            if (r == 189 && g == 141 && b == 126) return 23;
            if (r == 129 && g == 31 && b == 0) return 24;
            if (r == 129 && g == 96 && b == 86) return 25;
            if (r == 104 && g == 25 && b == 0) return 26;
            if (r == 104 && g == 78 && b == 69) return 27;
            if (r == 79 && g == 19 && b == 0) return 28;
            if (r == 79 && g == 59 && b == 53) return 29;

            if (r == 255 && g == 127 && b == 0) return 30;
            if (r == 255 && g == 212 && b == 170) return 31;
            if (r == 189 && g == 94 && b == 0) return 32;
            if (r == 189 && g == 157 && b == 126) return 33;
            if (r == 129 && g == 64 && b == 0) return 34;
            if (r == 129 && g == 107 && b == 86) return 35;
            if (r == 104 && g == 52 && b == 0) return 36;
            if (r == 104 && g == 86 && b == 69) return 37;
            if (r == 79 && g == 39 && b == 0) return 38;
            if (r == 79 && g == 66 && b == 53) return 39;

            if (r == 255 && g == 191 && b == 0) return 40;
            if (r == 255 && g == 234 && b == 170) return 41;
            if (r == 189 && g == 141 && b == 0) return 42;
            if (r == 189 && g == 173 && b == 126) return 43;
            if (r == 129 && g == 96 && b == 0) return 44;
            if (r == 129 && g == 118 && b == 86) return 45;
            if (r == 104 && g == 78 && b == 0) return 46;
            if (r == 104 && g == 95 && b == 69) return 47;
            if (r == 79 && g == 59 && b == 0) return 48;
            if (r == 79 && g == 73 && b == 53) return 49;

            if (r == 255 && g == 255 && b == 0) return 50;
            if (r == 255 && g == 255 && b == 170) return 51;
            if (r == 189 && g == 189 && b == 0) return 52;
            if (r == 189 && g == 189 && b == 126) return 53;
            if (r == 129 && g == 129 && b == 0) return 54;
            if (r == 129 && g == 129 && b == 86) return 55;
            if (r == 104 && g == 104 && b == 0) return 56;
            if (r == 104 && g == 104 && b == 69) return 57;
            if (r == 79 && g == 79 && b == 0) return 58;
            if (r == 79 && g == 79 && b == 53) return 59;

            if (r == 191 && g == 255 && b == 0) return 60;
            if (r == 234 && g == 255 && b == 170) return 61;
            if (r == 141 && g == 189 && b == 0) return 62;
            if (r == 173 && g == 189 && b == 126) return 63;
            if (r == 96 && g == 129 && b == 0) return 64;
            if (r == 118 && g == 129 && b == 86) return 65;
            if (r == 78 && g == 104 && b == 0) return 66;
            if (r == 95 && g == 104 && b == 69) return 67;
            if (r == 59 && g == 79 && b == 0) return 68;
            if (r == 73 && g == 79 && b == 53) return 69;

            if (r == 127 && g == 255 && b == 0) return 70;
            if (r == 212 && g == 255 && b == 170) return 71;
            if (r == 94 && g == 189 && b == 0) return 72;
            if (r == 157 && g == 189 && b == 126) return 73;
            if (r == 64 && g == 129 && b == 0) return 74;
            if (r == 107 && g == 129 && b == 86) return 75;
            if (r == 52 && g == 104 && b == 0) return 76;
            if (r == 86 && g == 104 && b == 69) return 77;
            if (r == 39 && g == 79 && b == 0) return 78;
            if (r == 66 && g == 79 && b == 53) return 79;

            if (r == 63 && g == 255 && b == 0) return 80;
            if (r == 191 && g == 255 && b == 170) return 81;
            if (r == 46 && g == 189 && b == 0) return 82;
            if (r == 141 && g == 189 && b == 126) return 83;
            if (r == 31 && g == 129 && b == 0) return 84;
            if (r == 96 && g == 129 && b == 86) return 85;
            if (r == 25 && g == 104 && b == 0) return 86;
            if (r == 78 && g == 104 && b == 69) return 87;
            if (r == 19 && g == 79 && b == 0) return 88;
            if (r == 59 && g == 79 && b == 53) return 89;

            if (r == 0 && g == 255 && b == 0) return 90;
            if (r == 170 && g == 255 && b == 170) return 91;
            if (r == 0 && g == 189 && b == 0) return 92;
            if (r == 126 && g == 189 && b == 126) return 93;
            if (r == 0 && g == 129 && b == 0) return 94;
            if (r == 86 && g == 129 && b == 86) return 95;
            if (r == 0 && g == 104 && b == 0) return 96;
            if (r == 69 && g == 104 && b == 69) return 97;
            if (r == 0 && g == 79 && b == 0) return 98;
            if (r == 53 && g == 79 && b == 53) return 99;

            if (r == 0 && g == 255 && b == 63) return 100;
            if (r == 170 && g == 255 && b == 191) return 101;
            if (r == 0 && g == 189 && b == 46) return 102;
            if (r == 126 && g == 189 && b == 141) return 103;
            if (r == 0 && g == 129 && b == 31) return 104;
            if (r == 86 && g == 129 && b == 96) return 105;
            if (r == 0 && g == 104 && b == 25) return 106;
            if (r == 69 && g == 104 && b == 78) return 107;
            if (r == 0 && g == 79 && b == 19) return 108;
            if (r == 53 && g == 79 && b == 59) return 109;

            if (r == 0 && g == 255 && b == 127) return 110;
            if (r == 170 && g == 255 && b == 212) return 111;
            if (r == 0 && g == 189 && b == 94) return 112;
            if (r == 126 && g == 189 && b == 157) return 113;
            if (r == 0 && g == 129 && b == 64) return 114;
            if (r == 86 && g == 129 && b == 107) return 115;
            if (r == 0 && g == 104 && b == 52) return 116;
            if (r == 69 && g == 104 && b == 86) return 117;
            if (r == 0 && g == 79 && b == 39) return 118;
            if (r == 53 && g == 79 && b == 66) return 119;

            if (r == 0 && g == 255 && b == 191) return 120;
            if (r == 170 && g == 255 && b == 234) return 121;
            if (r == 0 && g == 189 && b == 141) return 122;
            if (r == 126 && g == 189 && b == 173) return 123;
            if (r == 0 && g == 129 && b == 96) return 124;
            if (r == 86 && g == 129 && b == 118) return 125;
            if (r == 0 && g == 104 && b == 78) return 126;
            if (r == 69 && g == 104 && b == 95) return 127;
            if (r == 0 && g == 79 && b == 59) return 128;
            if (r == 53 && g == 79 && b == 73) return 129;

            if (r == 0 && g == 255 && b == 255) return 130;
            if (r == 170 && g == 255 && b == 255) return 131;
            if (r == 0 && g == 189 && b == 189) return 132;
            if (r == 126 && g == 189 && b == 189) return 133;
            if (r == 0 && g == 129 && b == 129) return 134;
            if (r == 86 && g == 129 && b == 129) return 135;
            if (r == 0 && g == 104 && b == 104) return 136;
            if (r == 69 && g == 104 && b == 104) return 137;
            if (r == 0 && g == 79 && b == 79) return 138;
            if (r == 53 && g == 79 && b == 79) return 139;

            if (r == 0 && g == 191 && b == 255) return 140;
            if (r == 170 && g == 234 && b == 255) return 141;
            if (r == 0 && g == 141 && b == 189) return 142;
            if (r == 126 && g == 173 && b == 189) return 143;
            if (r == 0 && g == 96 && b == 129) return 144;
            if (r == 86 && g == 118 && b == 129) return 145;
            if (r == 0 && g == 78 && b == 104) return 146;
            if (r == 69 && g == 95 && b == 104) return 147;
            if (r == 0 && g == 59 && b == 79) return 148;
            if (r == 53 && g == 73 && b == 79) return 149;

            if (r == 0 && g == 127 && b == 255) return 150;
            if (r == 170 && g == 212 && b == 255) return 151;
            if (r == 0 && g == 94 && b == 189) return 152;
            if (r == 126 && g == 157 && b == 189) return 153;
            if (r == 0 && g == 64 && b == 129) return 154;
            if (r == 86 && g == 107 && b == 129) return 155;
            if (r == 0 && g == 52 && b == 104) return 156;
            if (r == 69 && g == 86 && b == 104) return 157;
            if (r == 0 && g == 39 && b == 79) return 158;
            if (r == 53 && g == 66 && b == 79) return 159;

            if (r == 0 && g == 63 && b == 255) return 160;
            if (r == 170 && g == 191 && b == 255) return 161;
            if (r == 0 && g == 46 && b == 189) return 162;
            if (r == 126 && g == 141 && b == 189) return 163;
            if (r == 0 && g == 31 && b == 129) return 164;
            if (r == 86 && g == 96 && b == 129) return 165;
            if (r == 0 && g == 25 && b == 104) return 166;
            if (r == 69 && g == 78 && b == 104) return 167;
            if (r == 0 && g == 19 && b == 79) return 168;
            if (r == 53 && g == 59 && b == 79) return 169;

            if (r == 0 && g == 0 && b == 255) return 170;
            if (r == 170 && g == 170 && b == 255) return 171;
            if (r == 0 && g == 0 && b == 189) return 172;
            if (r == 126 && g == 126 && b == 189) return 173;
            if (r == 0 && g == 0 && b == 129) return 174;
            if (r == 86 && g == 86 && b == 129) return 175;
            if (r == 0 && g == 0 && b == 104) return 176;
            if (r == 69 && g == 69 && b == 104) return 177;
            if (r == 0 && g == 0 && b == 79) return 178;
            if (r == 53 && g == 53 && b == 79) return 179;

            if (r == 63 && g == 0 && b == 255) return 180;
            if (r == 191 && g == 170 && b == 255) return 181;
            if (r == 46 && g == 0 && b == 189) return 182;
            if (r == 141 && g == 126 && b == 189) return 183;
            if (r == 31 && g == 0 && b == 129) return 184;
            if (r == 96 && g == 86 && b == 129) return 185;
            if (r == 25 && g == 0 && b == 104) return 186;
            if (r == 78 && g == 69 && b == 104) return 187;
            if (r == 19 && g == 0 && b == 79) return 188;
            if (r == 59 && g == 53 && b == 79) return 189;

            if (r == 127 && g == 0 && b == 255) return 190;
            if (r == 212 && g == 170 && b == 255) return 191;
            if (r == 94 && g == 0 && b == 189) return 192;
            if (r == 157 && g == 126 && b == 189) return 193;
            if (r == 64 && g == 0 && b == 129) return 194;
            if (r == 107 && g == 86 && b == 129) return 195;
            if (r == 52 && g == 0 && b == 104) return 196;
            if (r == 86 && g == 69 && b == 104) return 197;
            if (r == 39 && g == 0 && b == 79) return 198;
            if (r == 66 && g == 53 && b == 79) return 199;

            if (r == 191 && g == 0 && b == 255) return 200;
            if (r == 234 && g == 170 && b == 255) return 201;
            if (r == 141 && g == 0 && b == 189) return 202;
            if (r == 173 && g == 126 && b == 189) return 203;
            if (r == 96 && g == 0 && b == 129) return 204;
            if (r == 118 && g == 86 && b == 129) return 205;
            if (r == 78 && g == 0 && b == 104) return 206;
            if (r == 95 && g == 69 && b == 104) return 207;
            if (r == 59 && g == 0 && b == 79) return 208;
            if (r == 73 && g == 53 && b == 79) return 209;

            if (r == 255 && g == 0 && b == 255) return 210;
            if (r == 255 && g == 170 && b == 255) return 211;
            if (r == 189 && g == 0 && b == 189) return 212;
            if (r == 189 && g == 126 && b == 189) return 213;
            if (r == 129 && g == 0 && b == 129) return 214;
            if (r == 129 && g == 86 && b == 129) return 215;
            if (r == 104 && g == 0 && b == 104) return 216;
            if (r == 104 && g == 69 && b == 104) return 217;
            if (r == 79 && g == 0 && b == 79) return 218;
            if (r == 79 && g == 53 && b == 79) return 219;

            if (r == 255 && g == 0 && b == 191) return 220;
            if (r == 255 && g == 170 && b == 234) return 221;
            if (r == 189 && g == 0 && b == 141) return 222;
            if (r == 189 && g == 126 && b == 173) return 223;
            if (r == 129 && g == 0 && b == 96) return 224;
            if (r == 129 && g == 86 && b == 118) return 225;
            if (r == 104 && g == 0 && b == 78) return 226;
            if (r == 104 && g == 69 && b == 95) return 227;
            if (r == 79 && g == 0 && b == 59) return 228;
            if (r == 79 && g == 53 && b == 73) return 229;

            if (r == 255 && g == 0 && b == 127) return 230;
            if (r == 255 && g == 170 && b == 212) return 231;
            if (r == 189 && g == 0 && b == 94) return 232;
            if (r == 189 && g == 126 && b == 157) return 233;
            if (r == 129 && g == 0 && b == 64) return 234;
            if (r == 129 && g == 86 && b == 107) return 235;
            if (r == 104 && g == 0 && b == 52) return 236;
            if (r == 104 && g == 69 && b == 86) return 237;
            if (r == 79 && g == 0 && b == 39) return 238;
            if (r == 79 && g == 53 && b == 66) return 239;

            if (r == 255 && g == 0 && b == 63) return 240;
            if (r == 255 && g == 170 && b == 191) return 241;
            if (r == 189 && g == 0 && b == 46) return 242;
            if (r == 189 && g == 126 && b == 141) return 243;
            if (r == 129 && g == 0 && b == 31) return 244;
            if (r == 129 && g == 86 && b == 96) return 245;
            if (r == 104 && g == 0 && b == 25) return 246;
            if (r == 104 && g == 69 && b == 78) return 247;
            if (r == 79 && g == 0 && b == 19) return 248;
            if (r == 79 && g == 53 && b == 59) return 249;

            // Greys 250 to 254. The lightest of them, 190,190,190, is still reachable, because
            // only greys above 200 were already taken as white.
            if (r == 51 && g == 51 && b == 51) return 250;
            if (r == 80 && g == 80 && b == 80) return 251;
            if (r == 105 && g == 105 && b == 105) return 252;
            if (r == 130 && g == 130 && b == 130) return 253;
            if (r == 190 && g == 190 && b == 190) return 254;
            #endregion

            if (r == 255 && g == 255 && b == 255) return 7; //White

            // 999 is outside the 0 to 255 range, so GetColor and the tagged-compound code fall
            // back to true RGB.
            return 999;
        }

        /// <summary>
        /// Counts Color.White, Color.WhiteSmoke and any grey whose equal channels are above 200 as
        /// white. Color.FromArgb(255,255,255) fails the first test, because equality also compares
        /// known-colour identity, but it passes the grey test. 210,210,210 counts as white and
        /// 200,200,200 does not.
        /// </summary>
        bool IsWhiteColor(Color color)
        {
            if (color == Color.White) return true;
            if (color == Color.WhiteSmoke) return true;

            if (color.R == color.G && color.R == color.B)
            {
                if (color.R > 200)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Counts Color.Black, Color.BlanchedAlmond and any grey whose equal channels are below 30
        /// as black. 29,29,29 counts as black and 30,30,30 does not. Alpha is ignored by the grey
        /// test.
        /// </summary>
        bool IsBlackColor(Color color)
        {
            if (color == Color.Black) return true;
            if (color == Color.BlanchedAlmond) return true;

            if (color.R == color.G && color.R == color.B)
            {
                if (color.R < 30)
                    return true;
            }

            return false;
        }

        //MFG Data DXF로 내보내기
        private void SetMfgFixColorMap(List<IFigure> fs)
        {
            foreach (var item in fs)
            {
                var compound = item as CompoundFigure;
                if (compound == null || compound.Figures == null)
                    continue;

                foreach (var childCompound in compound.Figures)
                {
                    if (childCompound.Tag == null || childCompound.Tag.ToString() != "CircuitReference")//DXF에서 내부엔지니어링 치수와 배경이 겹쳐 보이는 부분을 해결하기 위한 것
                        continue;

                    // Every top-level compound is searched, including the one that holds the
                    // reference itself.
                    foreach (var item1 in fs)
                    {
                        var compound1 = item1 as CompoundFigure;
                        if (compound1 == null || compound1.Figures == null)
                            continue;

                        var find = false;
                        foreach (var item2 in compound1.Figures)
                        {
                            var fillpoly = item2 as FillPolylineFigure;
                            if (fillpoly == null)
                                continue;
                            // Only the reference's centre point is tested, with edges included,
                            // Bottom taken as the lower Y bound and Top as the upper. A reference
                            // centred at 5,5 matches a polyline box with Left 0, Right 10, Bottom
                            // 0 and Top 10.
                            if (item2.FitBox.Left <= childCompound.FitBox.CenterX &&
                                childCompound.FitBox.CenterX <= item2.FitBox.Right &&

                                    item2.FitBox.Bottom <= childCompound.FitBox.CenterY &&
                                    childCompound.FitBox.CenterY <= item2.FitBox.Top)
                            {

                                // The name may already be present from an earlier match or an
                                // earlier export on this instance, so duplicates are skipped.
                                if (!_fixColorFigureIdMap.ContainsKey(childCompound.UniqueName))
                                    _fixColorFigureIdMap.Add(childCompound.UniqueName, "");

                                find = true;
                                break;
                            }
                        }
                        // After the first containing polyline is found, the search moves on to the
                        // next reference.
                        if (find)
                        {
                            break;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
