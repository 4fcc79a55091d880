/*
 * Converts the figures shown in a CadControl into a CAD drawing model, writes it as a DWG file,
 * and saves the images it references as PNG files in the same folder. Each constructor sets the
 * output folder and file name, either from its arguments or from a save dialog, and then calls
 * Run. Run builds the model through GetDxfModels and writes it, rebuilding the model and trying
 * again when the write throws. GetDxfModels turns each visible figure into hatch, polyline, line,
 * arc, spline, text, image or block-insert entities, and flattens compound figures into blocks
 * through CompoundToBlock and GetBaseFigure. Colors pass through GetColor and getColorIndex, and
 * text styles through getDxfStyle, which shares the styleNames list that addTextStyleList fills.
 * Image keys gathered while the model is built name both each image definition's file path and the
 * PNG that Run later writes, so the two always match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Kernel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
// using Lemonade.Drawing; (no file declares this namespace)

using DevExpress.XtraEditors;

using WiringSystem.Presentor.Helper;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Cad.Model;
using WW.Cad.Drawing;
using WW.Cad.Base;
using WW.Cad.Geometry;
using WW.Cad.Model.Objects;
using WW.Cad.Converters;
using WW.Cad.Tools;
using WW.Cad.IO;
using WW.Math;
using WW.Math.Geometry;

using System.Threading.Tasks;



namespace WiringSystem.Presentor
{
    /// <summary>
    /// All the work happens during construction: each constructor ends in Run once a folder and
    /// file name are known, so creating an instance is the export. The instance fields only carry
    /// state between the helper methods of that one export, and the model-building helpers rebuild
    /// that state from scratch on each call.
    /// </summary>
    public class ExportToCadFile
    {
        /// <summary>
        /// Names of the text styles that already exist in the model being built. addTextStyleList
        /// resets the list for each new model, and getDxfStyle checks it before creating a style so
        /// the same style name is never added to the model twice.
        /// </summary>
        private List<string> styleNames;

        /// <summary>
        /// These layer references are recreated by addLayerList each time a model is built, so
        /// after a retry they point at the newest model's layers. All seven layers are added to the
        /// model, and defaultLayer is also assigned to the inserts made for compound figures.
        /// </summary>
        private DxfLayer defaultLayer;
        private DxfLayer conNoLyr;
        private DxfLayer linkLyr;
        private DxfLayer locLyr;
        private DxfLayer optLyr;
        private DxfLayer othLyr;
        private DxfLayer pinLyr;

        /// <summary>
        /// Holds the ATTTXT style created by addTextStyleList; getDxfStyle selects that style by
        /// name when a figure's font is ROMANS.
        /// </summary>
        private DxfTextStyle attStyle;


        /// <summary>
        /// Folder for the DWG and PNG files, kept without a trailing backslash; Run and the image
        /// definitions join it to file names with a single backslash.
        /// </summary>
        public string m_path = null;
        /// <summary>
        /// File name without its folder; Run strips a ".dwg" or ".DWG" extension from it before it
        /// appends ".DWG".
        /// </summary>
        private string m_cadFileName = null;
        private int m_filterIdx = 0;
        /// <summary>
        /// Read only by the rich-segment branch, where it picks the starting number for a block
        /// name suffix.
        /// </summary>
        private readonly Random m_generator = new Random();

        /// <summary>
        /// Uses the folder and name exactly as given and creates the folder if it is missing. Any
        /// exception from creating the folder or from Run reaches the caller.
        /// </summary>
        public ExportToCadFile(CadControl cadcontrol, string path, string cadfileName, string format = "")
        {
            m_path = path;
            m_cadFileName = cadfileName;
            if (!Directory.Exists(m_path)) Directory.CreateDirectory(m_path);
            this.Run(cadcontrol);
        }

        /// <summary>
        /// Same as the CadControl overload, but it takes the control from the design's Presentor.
        /// If Presentor is not a CadControl, Run receives null and returns without writing
        /// anything, and every exception thrown here is swallowed.
        /// </summary>
        public ExportToCadFile(IHarnessDesign design, string path, string cadfileName, string format = "")
        {
            m_path = path;
            m_cadFileName = cadfileName;
            try
            {
                if (!Directory.Exists(m_path)) Directory.CreateDirectory(m_path);
                this.Run(design.Presentor as CadControl);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Asks for the target through a save dialog, with cadfileName as the suggested name; when
        /// the dialog is cancelled, nothing is exported.
        /// </summary>
        public ExportToCadFile(CadControl cadcontrol, string cadfileName = "")
        {
            m_cadFileName = cadfileName;
            if (SetPath()) this.Run(cadcontrol);
        }

        /// <summary>
        /// Dialog-based variant for a design; a Presentor that is not a CadControl makes Run return
        /// without writing.
        /// </summary>
        public ExportToCadFile(IHarnessDesign design, string cadfileName = "")
        {
            m_cadFileName = cadfileName;

            if (SetPath()) this.Run(design.Presentor as CadControl);
        }

        /// <summary>
        /// Shows the save dialog and, on OK, splits the chosen full path into m_path and
        /// m_cadFileName; it returns false and leaves both untouched when the dialog is closed any
        /// other way.
        /// </summary>
        private bool SetPath()
        {
            SaveFileDialog fileDlg = new SaveFileDialog();
            // The filter string holds four description and pattern pairs separated by "|", and
            // FilterIndex counts from one, so the value 3 preselects the third pair.
            fileDlg.Filter = "AutoCAD2007(*.dxf)|*.dxf|AutoCAD2010(*.dxf)|*.dxf|AutoCAD2007(*.dwg)|*.dwg|AutoCAD2010(*.dwg)|*.dwg";
            fileDlg.FilterIndex = 3;    //2007(*.dwg)
            fileDlg.FileName = m_cadFileName;
            
            if (fileDlg.ShowDialog() != DialogResult.OK) return false;

            // For a chosen file "C:\out\part.dwg", SplitFilePath gives "C:\out" as the folder.
            m_path = SplitFilePath(fileDlg.FileName);
            // Removing the folder text and then every backslash leaves the bare name:
            // "C:\out\part.dwg" becomes "\part.dwg" and then "part.dwg".
            m_cadFileName = fileDlg.FileName.Replace(m_path, "");
            m_cadFileName = m_cadFileName.Replace("\\", "");
            m_filterIdx = fileDlg.FilterIndex;
            return true;

            
        }

        /// <summary>
        /// Joins every backslash-separated piece except the last one, which drops the file name:
        /// "C:\out\sub\a.dwg" gives "C:\out\sub". A path with no backslash gives an empty string,
        /// because the loop never runs.
        /// </summary>
        private string SplitFilePath(string filepath)
        {
            string ret_path = "";
            string[] split_path = filepath.Split('\\');
            int splitLen = split_path.Length;

            for (int i = 0; i < (splitLen - 1); i++)
            {
                if (i == 0)
                {
                    ret_path = split_path[i];
                }
                else
                {
                    ret_path += "\\" + split_path[i];
                }
                
            }
            return ret_path;
        }

        /// <summary>
        /// Builds the model and writes it as a DWG, and then saves the collected images as PNG
        /// files. Each failed write rebuilds the whole model from the control before the next
        /// attempt, so no partly written model is reused.
        /// </summary>
        private void Run(CadControl cadcontrol)
        {
            int retry_idx = 0;
            List<object> resultList;
            DxfModel dwgModel;
            Dictionary<string, Image> imageMap;
            while (true)
            {
                // Slot 0 of the returned list is the model and slot 1 is the image map, so this
                // code depends on the order in which GetDxfModels fills the list.
                resultList = GetDxfModels(cadcontrol);
                // A null result, which comes from a missing control or an empty figure container,
                // ends the export before any folder, DWG or PNG is created.
                if (resultList == null) return;
                dwgModel = resultList[0] as DxfModel;
                imageMap = resultList[1] as Dictionary<string, Image>;
                
                
                //Get folder
                DirectoryInfo direcInfo = new DirectoryInfo(m_path);
                if(!direcInfo.Exists) direcInfo.Create();

                // Only the two exact casings ".dwg" and ".DWG" are removed, and every occurrence
                // of them is removed, so "part.dwg" becomes "part" and is then written as
                // "part.DWG".
                m_cadFileName = m_cadFileName.Replace(".dwg", "");
                m_cadFileName = m_cadFileName.Replace(".DWG", "");
                // With m_path "C:\out" and the name "part", the target is "C:\out\part.DWG"; the
                // model's own Filename gets the name without the folder.
                string filePath = m_path + @"\" + m_cadFileName +".DWG";
                dwgModel.Filename = m_cadFileName + ".DWG";
                try
                {
                    WW.Cad.IO.DwgWriter.Write(filePath, dwgModel);
                    
                    
                }
                catch
                {
                    // The counter allows four retries after the first failure, so at most five
                    // write attempts are made before the error message is shown.
                    if (retry_idx < 4)
                    {
                        retry_idx++;
                        continue;
                    }
                    // After the last failed attempt, a message box naming the file is shown and
                    // the loop ends; the PNG files are still saved afterwards.
                    XtraMessageBox.Show(m_cadFileName + " 품번은 DWG로 저장 할 수 없습니다.\n종료 후 개별 생성이 필요합니다.");

                }
                break;
            }
             
            // Each collected image is written under its key as "<key>.png", which is the same path
            // the image definitions were given in GetDxfModels.
            if (imageMap.Count != 0)
            {
                foreach (KeyValuePair<string, Image> imagePair in imageMap)
                {
                    string imagePath = m_path + @"\" + imagePair.Key + ".png";

                    // An existing PNG is never overwritten, so the first file written for a key
                    // stays in place, even one written by an earlier export into the same folder.
                    if (File.Exists(imagePath)) continue;


                    Image image = imagePair.Value;
                    // The image is copied into a new Bitmap before saving as PNG, and the source
                    // image from the map is disposed once it has been saved.
                    Bitmap img = new Bitmap(image);

                    img.Save(imagePath, System.Drawing.Imaging.ImageFormat.Png);
                    image.Dispose();
                }
            }
            
            // The references are cleared, then a full collection is forced and the code waits for
            // pending finalizers, so the memory held by the model and images is reclaimed before
            // the constructor returns.
            dwgModel = null;
            resultList = null;
            imageMap = null;
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers(); 
             
        }

        /// <summary>
        /// Builds a fresh AutoCad2007 model from the control's figures and returns a three-item
        /// list: the model, the key-to-image map for PNG output, and the key-to-image-definition
        /// map. It returns null when the control is null or holds no figures.
        /// </summary>
        private List<object> GetDxfModels(CadControl cadcontrol)
        {
            if (cadcontrol == null) return null;
            if (cadcontrol.FigureContainer.AllFigures.Count() == 0) return null;

           
            DxfModel model2007 = new DxfModel(DxfVersion.AutoCad2007);//dxf파일 버전 변경 가능
            Dictionary<string, Image> imageMap = new Dictionary<string, Image>();//dxf image 파일에 images용
            Dictionary<string, DxfImageDef> imageDefMap = new Dictionary<string, DxfImageDef>();

            // 기본 Layer
            List<DxfLayer> layerList = this.addLayerList();
            // Registers the seven layers that addLayerList creates; calling addLayerList also
            // resets the layer fields to this model's instances.
            foreach (DxfLayer layer in layerList)
            {
                model2007.Layers.Add(layer);
            }

            // addTextStyleList also resets styleNames, which must happen before the figure loop,
            // because getDxfStyle consults the list for every text figure.
            List<DxfTextStyle> styleList = this.addTextStyleList();
            foreach (DxfTextStyle con in styleList) {
                model2007.TextStyles.Add(con);
            }
            // The model's default text style is given the Arial font file name, and getDxfStyle
            // maps Arial figures to the Standard style.
            model2007.DefaultTextStyle.FontFilename = "Arial";

            // The drawing header is set to use named plot style tables and millimeter insertion
            // units.
            model2007.Header.PlotStyleMode = PlotStyleMode.UseNamedPlotStyleTables;
            model2007.Header.InsUnits = DrawingUnits.Millimeter;

            // The order in which items are added fixes their slots, and Run reads slots 0 and 1 by
            // position. The maps go in by reference, so entries added during the figure loop
            // appear in the returned list.
            List<object> ret = new List<object>();
            ret.Add(model2007);
            ret.Add(imageMap);
            ret.Add(imageDefMap);

            // Each figure is handled by the first type test it passes, so a figure that fits
            // several tests is converted only by the earliest branch; any figure that passes none
            // is dropped from the export.
            foreach (IFigure f in cadcontrol.FigureContainer.AllFigures)
            {

                
                 // The stroke color is resolved for every figure, even one that the visibility
                 // check below then skips.
                 EntityColor penColor = GetColor(f.StrokeColor, f.Tag, false);

                 // Figures that the container reports as invisible, looked up by UniqueName, are
                 // left out of the drawing.
                 if( cadcontrol.FigureContainer.ContainsUnvisibleFigure(f.UniqueName) )
                 {
                      continue;
                 }
                 // A filled circle becomes two entities: a hatch built from its center and radius
                 // in the fill color, added first, followed by an outline circle in the pen color.
                 if (f is FillCircleFigure)
                 {
                     FillCircleFigure fillCircle = f as FillCircleFigure;
                     float cx = (float)fillCircle.CenterX;
                     float cy = (float)fillCircle.CenterY;
                     float r = (float)fillCircle.Radius;
                     EntityColor fillColor = GetColor(fillCircle.FillColor, f.Tag, true);
                     // The helper's result may be null; a null hatch is simply not added, and the
                     // outline circle is still added.
                     DxfHatch hatch = ConvertHelper.AddCircleHatch(f, fillColor, cx, cy, r);
                     if (hatch != null) model2007.Entities.Add(hatch);

                     DxfCircle circle = new DxfCircle(penColor, new Point3D(cx, cy, 0), r);
                     if (circle != null) model2007.Entities.Add(circle);
                 }
                 else if (f is FillPolylineFigure)
                 {
                     
                     FillPolylineFigure polyline = f as FillPolylineFigure;

                     EntityColor fillColor = GetColor(polyline.FillColor, f.Tag, true);
                     // The same points feed two lists: hatch boundary vertices for the fill and
                     // plain 2D points for the outline polyline.
                     List<WW.Cad.Model.Entities.DxfHatch.BoundaryPath.Polyline.Vertex> tmpList = new List<WW.Cad.Model.Entities.DxfHatch.BoundaryPath.Polyline.Vertex>();
                     List<Point2D> pList = new List<Point2D>();
                     foreach (PointD p in polyline.Points)
                     {
                        pList.Add(new Point2D(p.X, p.Y));
                        tmpList.Add(new WW.Cad.Model.Entities.DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(p.X, p.Y)));
                          
                     }
                     WW.Cad.Model.Entities.DxfHatch.BoundaryPath.Polyline.Vertex[] vertexArr = tmpList.ToArray();
                     // The hatch boundary and the outline polyline both follow the figure's
                     // IsClosed flag, so an open filled polyline stays open in the drawing.
                     DxfHatch hatch = ConvertHelper.AddDxfPolylineHatch(vertexArr, fillColor, polyline.IsClosed);
                     if (hatch != null) model2007.Entities.Add(hatch);
                     
                     
                     
                     DxfPolyline2D dxfPolyline2D = new DxfPolyline2D(penColor, pList);
                     if (dxfPolyline2D != null)
                     {
                         dxfPolyline2D.Closed = polyline.IsClosed;
                         model2007.Entities.Add(dxfPolyline2D);
                     }

                     
                 }
                 else if (f is FillRectFigure)
                 {
                      FillRectFigure rectFigure = f as FillRectFigure;
                      EntityColor fillColor = GetColor(rectFigure.FillColor, f.Tag, true);

                      List<Point2D> pList = new List<Point2D>();
                     

                      List<WW.Cad.Model.Entities.DxfHatch.BoundaryPath.Polyline.Vertex> tmpList = new List<WW.Cad.Model.Entities.DxfHatch.BoundaryPath.Polyline.Vertex>();
                      // A filled rectangle uses its boundary polygon when the figure provides one;
                      // otherwise it uses the four corners in the order (X1,Y1), (X2,Y1), (X2,Y2),
                      // (X1,Y2). For example X1=0, Y1=0, X2=10, Y2=5 gives (0,0), (10,0), (10,5),
                      // (0,5). Both the hatch and the outline are always closed.
                      IPolygonBoundary pgBoundary = f as IPolygonBoundary;
                      if (pgBoundary != null && pgBoundary.BoundaryPolygon != null)
                      {

                          int len = pgBoundary.BoundaryPolygon.Points.Length;
                          for (int i = 0; i < len; i++)
                          {
                              PointD p = pgBoundary.BoundaryPolygon.Points[i];
                              pList.Add(new Point2D(p.X, p.Y));
                              tmpList.Add(new WW.Cad.Model.Entities.DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(p.X, p.Y)));
                          }
                      }
                      else
                      {
                          pList.Add(new Point2D(rectFigure.X1, rectFigure.Y1));
                          pList.Add(new Point2D(rectFigure.X2, rectFigure.Y1));
                          pList.Add(new Point2D(rectFigure.X2, rectFigure.Y2));
                          pList.Add(new Point2D(rectFigure.X1, rectFigure.Y2));

                          tmpList.Add(new WW.Cad.Model.Entities.DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(rectFigure.X1, rectFigure.Y1)));
                          tmpList.Add(new WW.Cad.Model.Entities.DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(rectFigure.X2, rectFigure.Y1)));
                          tmpList.Add(new WW.Cad.Model.Entities.DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(rectFigure.X2, rectFigure.Y2)));
                          tmpList.Add(new WW.Cad.Model.Entities.DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(rectFigure.X1, rectFigure.Y2)));
                      }
                      WW.Cad.Model.Entities.DxfHatch.BoundaryPath.Polyline.Vertex[] vertexArr = tmpList.ToArray();
                      DxfHatch hatch = ConvertHelper.AddDxfPolylineHatch(vertexArr, fillColor, true);
                      if (hatch != null) model2007.Entities.Add(hatch);

                      DxfPolyline2D poly = new DxfPolyline2D(penColor, pList);
                      if (poly != null)
                      {
                          poly.Closed = true;
                          model2007.Entities.Add(poly);
                      }
                       
                 }
                 else if (f is CompoundFigure)
                 {
                      // A compound figure becomes a block holding its flattened child entities,
                      // plus an insert that places that block.
                      CompoundFigure compoundF = f as CompoundFigure;
                      // CompoundToBlock may add image entities and image definitions straight to
                      // the model and to the two maps, while it fills the block.
                      DxfBlock compBlk = CompoundToBlock(compoundF, model2007, imageMap, imageDefMap);

                      // The insert point is the center of the figure's FitBox, which
                      // CompoundToBlock also uses as the block's base point, so the child entities
                      // appear at their original coordinates.
                      DxfInsert insert = new DxfInsert(compBlk, new Point3D(f.FitBox.CenterX, f.FitBox.CenterY, 0));

                      // The block name is the compound's UniqueName. When a block of that name is
                      // already in the model, neither this block nor its insert is added, so only
                      // the first compound with a given name reaches the drawing.
                      if (!model2007.Blocks.Contains(compBlk.Name))
                      {
                          if (insert != null)
                          {
                              model2007.Blocks.Add(compBlk);

                              // Compound inserts are placed on the "Default" layer.
                              insert.Layer = defaultLayer;
                              model2007.Entities.Add(insert);
                          }
                      }
                 }
                 else if (f is RichSegmentFigure)
                 {
                      RichSegmentFigure richSegFigure = f as RichSegmentFigure;
                      // The segments are wrapped in a temporary compound so that CompoundToBlock
                      // can turn them into one block, whose base point is that compound's FitBox
                      // center.
                      CompoundFigure richCompound = new CompoundFigure(richSegFigure.AllSegments);
                      DxfBlock richBlk = CompoundToBlock(richCompound, model2007, imageMap, imageDefMap);
                      // Appends a random number from 0 to 89 to the block name, so repeated rich
                      // segments with the same UniqueName get different block names; a number
                      // whose name is already taken is counted up until the name is free.
                      string richName = richBlk.Name;
                      int suffix = m_generator.Next(0,90);
                      while (model2007.Blocks.Contains(richName + suffix)) suffix++;
                      richBlk.Name = richName + suffix;
                      DxfInsert richInsert = new DxfInsert(richBlk, new Point3D(f.FitBox.CenterX, f.FitBox.CenterY, 0));
                      if (richInsert != null)
                      {
                          // The insert takes the figure's pen color, and the block and its insert
                          // are added only after the suffix has made the name unique in the model.
                          richInsert.Color = penColor;
                          model2007.Blocks.Add(richBlk);
                          model2007.Entities.Add(richInsert);
                      }
                 }
                 else if (f is SegmentFigure)
                 {
                      // A plain segment becomes a single line entity in the pen color; a null
                      // result from the helper is skipped.
                      DxfLine dxfLine = ConvertHelper.AddSegmentFigure(f, penColor);
                      if (dxfLine != null) model2007.Entities.Add(dxfLine);
                 }
                 else if (f is PolylineFigure)
                 {
                      // A plain polyline is converted by the helper in the pen color; a null
                      // result is skipped.
                      DxfPolyline2D dxfPolyline2D = ConvertHelper.AddDxfPolylineFigure(f, penColor);
                      if (dxfPolyline2D != null) model2007.Entities.Add(dxfPolyline2D);
                 }
                 else if (f is RichPolylineFigure)
                 {
                      RichPolylineFigure richPolyFigure = f as RichPolylineFigure;
                      List<IFigure> allPolylines = richPolyFigure.AllPolylines;

                      // The polylines are converted in parallel and only the add is serialized by
                      // the lock, so their order in the model's entity list can change from one
                      // export to the next.
                      Parallel.ForEach(richPolyFigure.AllPolylines, (pol) =>
                      {
                          DxfPolyline2D dxfPolyline2D = ConvertHelper.AddDxfPolylineFigure(pol, penColor);
                          lock (model2007.Entities)
                          {
                              if (dxfPolyline2D != null) model2007.Entities.Add(dxfPolyline2D);
                          }
                      });
                 }
                 else if (f is BezierFigure)
                 {
                      // A Bezier figure is converted into a spline entity by the helper; a null
                      // result is skipped.
                      DxfSpline dxfspline = ConvertHelper.AddBezierFigure(f, penColor);
                      if (dxfspline != null) model2007.Entities.Add(dxfspline);
                 }
                 else if (f is BezierSplineFigure)
                 {
                      // A Bezier spline figure is converted into a spline entity by its own
                      // helper; a null result is skipped.
                      DxfSpline dxfspline = ConvertHelper.AddBezierSplineFigure(f, penColor);
                      if (dxfspline != null) model2007.Entities.Add(dxfspline);
                 }
                 else if (f is ArcFigure)
                 {
					 // Arcs whose CenterX is infinite are left out of the drawing before
					 // conversion.
					 ArcFigure arcF = f as ArcFigure;
                     if ( arcF != null ) {
						if(Double.IsInfinity(arcF.CenterX) ) {
							 continue;
						}
					 }

                     DxfArc dxfArc = ConvertHelper.AddDxfArcFigure(f, penColor);
                     if (dxfArc != null) model2007.Entities.Add(dxfArc);
                 }
                 else if (f is CircleFigure)
                 {
                      DxfCircle dxfCircle = ConvertHelper.AddDxfCircleFigure(f, penColor);
                      if (dxfCircle != null) model2007.Entities.Add(dxfCircle);
                 }
                 else if (f is TextFigure)
                 {
                      // Text is drawn with the fill color and the figure's tag; the style comes
                      // from the font family name.
                      TextFigure textF = f as TextFigure;
                      EntityColor fontColor = GetColor(textF.FillColor, f.Tag,false);
                      float x = (float)textF.X;
                      float y = (float)textF.Y;
                      Single fHeight = (float)textF.Height;
                      // getDxfStyle may add a new style to the model the first time a font maps to
                      // a style name that has not been used yet.
                      DxfTextStyle selStyle = this.getDxfStyle(model2007, textF.FontFamilyName);


                      // Text containing a CRLF pair becomes a multi-line text entity; any other
                      // text becomes a single-line text entity.
                      if (textF.Text.Contains("\r\n"))
                      {
                          DxfMText dxfMText = ConvertHelper.AddDxfMTextFigure(textF, fontColor, selStyle);
                          if (dxfMText != null) model2007.Entities.Add(dxfMText);

                      }
                      else
                      {
                          DxfText dxfText = ConvertHelper.AddDxfTextFigure(textF, fontColor, selStyle);
                          if (dxfText != null) model2007.Entities.Add(dxfText);
                      }

                 }
                 else if (f is RectangleFigure)
                 {
                      // A plain rectangle becomes an outline polyline only, with no hatch.
                      RectangleFigure rectFigure = f as RectangleFigure;
                      DxfPolyline2D dxfPolyline2D = ConvertHelper.AddDxfRectangleFigure(f, penColor);
                      if (dxfPolyline2D != null) model2007.Entities.Add(dxfPolyline2D);
                 }
                 else if (f is ImageFigure)
                 {
                      // An image figure becomes an image entity tied to an image definition, which
                      // is shared by every figure with the same key and points at "<key>.png" in
                      // the output folder.
                      ImageFigure imageF = f as ImageFigure;
                      // A missing Tag is filled in on the figure itself, with the resource ID when
                      // there is one and otherwise a new GUID string. Because the figure keeps
                      // this Tag, later exports of the same figure reuse the same key.
                      if (imageF.Tag == null) {
                          if (!String.IsNullOrEmpty(imageF.ImgResourceID)) imageF.Tag = imageF.ImgResourceID;
                          else imageF.Tag = Guid.NewGuid().ToString();
                      }

                      string imgKey = imageF.Tag.ToString();

                      // The "ConnectorImage_" prefix is removed, so the tags "ConnectorImage_A"
                      // and "A" share the key "A" and therefore one PNG file and one image
                      // definition.
                      if (imgKey.Contains("ConnectorImage_")) imgKey = imgKey.Replace("ConnectorImage_","");

                      // An image is collected for PNG output only when the figure has blob data,
                      // and only once per key; the first figure seen for a key supplies the
                      // picture.
                      if (imageF.ImgBlob != null)
                      {
                          if (!imageMap.ContainsKey(imgKey))
                          {
                              // A clone of ImgSrc is preferred over decoding the blob, so the map
                              // owns its own Image, which Run disposes after saving it.
                              if (imageF.ImgSrc != null)
                              {
                                  Image _img = imageF.ImgSrc.Clone() as Image;
                                  if (_img != null) imageMap.Add(imgKey, _img);
                              }
                              else
                              {
                                  // The decoded image is copied to a bitmap, because an image from
                                  // Image.FromStream needs its stream, which is closed here.
                                  using (MemoryStream ms = new MemoryStream(imageF.ImgBlob))
                                  using (Image src = Image.FromStream(ms))
                                  {
                                      Image _img = new Bitmap(src);
                                      imageMap.Add(imgKey, _img);
                                  }
                              }
                          }
                      }

                      // Each value is drawing units per pixel along one axis. For example Width
                      // 100 over 200 pixels gives 0.5, and Height 50 over 50 pixels gives 1.0.
                      double dProportionalHeight = imageF.Width / imageF.PixelSizeX;
                      double dProportionalWidth = imageF.Height / imageF.PixelSizeY;

                      // The smaller scale is kept and the other axis is set to 1.1 times it. In
                      // the example 0.5 < 1.0, so the Y scale becomes 0.55; when the two scales
                      // are equal, say 1.0 each, the X scale becomes 1.1.
                      if (dProportionalHeight < dProportionalWidth)
                          dProportionalWidth = dProportionalHeight * 1.1;
                      else
                          dProportionalHeight = dProportionalWidth * 1.1;

                      Lemonade.Mathmatics.Vector2D sPhoto = new Lemonade.Mathmatics.Vector2D(dProportionalHeight, 0.0);
                      Lemonade.Mathmatics.Vector2D tPhoto = new Lemonade.Mathmatics.Vector2D(0.0, dProportionalWidth);

                      // The image's X axis runs along +X with the X scale and its Y axis along +Y
                      // with the Y scale, so the figure's own rotation is applied separately
                      // below.
                      PointD px = new PointD(dProportionalHeight, 0.0);
                      PointD py = new PointD(0.0, dProportionalWidth);
                      DxfImageDef dxfImageDef = null;
                      // One definition is kept per key, in imageDefMap and in the model's Images,
                      // so several figures showing the same image share it.
                      if( imageDefMap.ContainsKey(imgKey) ) {
                          dxfImageDef = imageDefMap[imgKey];
                      } else { 
                      
                          dxfImageDef = new DxfImageDef(model2007);

                          // The definition's file path is built the same way Run builds the PNG
                          // path, so the two match once the PNG is written.
                          string imgPath = m_path + @"\" + imgKey + ".png";
                          dxfImageDef.Filename = imgPath;
                          imageDefMap.Add(imgKey, dxfImageDef);
                          model2007.Images.Add(dxfImageDef);
                      }

                      // Pixel size and image size are written to the shared definition on every
                      // use, so when several figures share a key, the last one processed sets
                      // these values.
                      dxfImageDef.DefaultPixelSize = new Size2D( 1.0 / imageF.PixelSizeX, 1.0 / imageF.PixelSizeY);
                      dxfImageDef.Size = new Size2D(imageF.PixelSizeX, imageF.PixelSizeY);

                      // The definition is flagged as loaded and given its size directly from the
                      // figure, with no image file read at this point.
                      dxfImageDef.ImageIsLoaded = true;

                      DxfImage dxfImage = new DxfImage();
                      dxfImage.ImageDef = dxfImageDef;
                      dxfImage.XAxis = new Vector3D(px.X, px.Y, 0.0);
                      dxfImage.YAxis = new Vector3D(py.X, py.Y, 0.0);
                      // The lower-left corner of the image sits at the figure's X1, Y1.
                      dxfImage.InsertionPoint = new Point3D(imageF.X1, imageF.Y1, 0);
                      dxfImage.ImageDisplayFlags = WW.Cad.Model.Entities.ImageDisplayFlags.ShowImage | WW.Cad.Model.Entities.ImageDisplayFlags.ShowImageWhenNotAlignedWithScreen;

						//이미지 Rotation Angle
                      if (imageF.RotationAngle > 0.001) 
                      {
                          //회전 처리
                          double radAngle = MathUtil.DegreeToRadian(imageF.RotationAngle);
                          // The three matrices move (X1, Y1) to the origin, rotate about Z, and
                          // move it back; the right-most matrix acts first, so the image turns
                          // about its insertion point. Angles of 0.001 degrees or less, negative
                          // ones included, leave the image unrotated.
                          Matrix4D matrix41 = Transformation4D.Translation(-imageF.X1, -imageF.Y1, 0);
                          Matrix4D matrix42 = Transformation4D.RotateZ(radAngle);
                          Matrix4D matrix43 = Transformation4D.Translation( imageF.X1,  imageF.Y1, 0);
                          Matrix4D retMatrix = matrix43 * matrix42 * matrix41;
                          TransformConfig config = new TransformConfig();
                          dxfImage.TransformMe(config, retMatrix);


                      }
                      // The default clip boundary is set after any rotation, so it matches the
                      // final axes; the image goes straight into the model's entities.
                      dxfImage.SetDefaultBoundaryVertices();
                      model2007.Entities.Add(dxfImage);
                  }
             
            }
            // Adds an "*Active" viewport framed on the container's document area. Any exception
            // while doing so is swallowed, so the model is returned with or without a viewport.
            try
            {
                DxfVPort vport = new DxfVPort("*Active");
                IMinMaxBox docArea = cadcontrol.FigureContainer.DocumentArea;
                // Both ranges must exceed 0.0001 before the viewport is framed, which keeps the
                // aspect-ratio division away from zero; otherwise the viewport keeps its default
                // view.
                if (docArea.RangeX > 0.0001f && docArea.RangeY > 0.0001f)
                {
                    vport.Center = new Point2D(docArea.MinX + docArea.RangeX * 0.5f, docArea.MinY + docArea.RangeY * 0.5f);
                    vport.Height = docArea.RangeY;
                    // A document area from (0, 0) with RangeX 400 and RangeY 200 gives center
                    // (200, 100), height 200 and aspect ratio 2.
                    vport.AspectRatio = docArea.RangeX / docArea.RangeY;
                }
                model2007.VPorts.Add(vport);
            }
            catch
            {
            }
            return ret;
        }

     

       

     

        /// <summary>
        /// Builds a block from the leaf figures of a compound, named by its UniqueName, with its
        /// base point at the compound's FitBox center. Line and shape entities go into the block;
        /// image entities go into the model itself, and new image definitions go into the model and
        /// the maps.
        /// </summary>
        private DxfBlock CompoundToBlock(CompoundFigure cf, DxfModel model, Dictionary<string, Image> imageMap, Dictionary<string,DxfImageDef> imageDefMap)
        {
            // Nested compounds are flattened first, so the block holds leaf figures only; for a
            // CircuitBlock compound this step also retags its direct children.
            IList<BaseFigure> baseFigureList = GetBaseFigure(cf);

            DxfBlock block = new DxfBlock((cf as BaseFigure).UniqueName);

            foreach (BaseFigure f in baseFigureList)
            {
                // Each child's pen color depends on its own tag, which the flattening step may
                // have changed to "[StandardColor]".
                EntityColor penColor = GetColor(f.StrokeColor, f.Tag, false);
                if (f is FillCircleFigure)
                {
                    FillCircleFigure fillCircle = f as FillCircleFigure;
                    float cx = (float)fillCircle.CenterX;
                    float cy = (float)fillCircle.CenterY;
                    float r = (float)fillCircle.Radius;
                    EntityColor fillColor = GetColor(fillCircle.FillColor, f.Tag, true);
                    // Inside a block the hatch comes first and the outline circle second, both
                    // added without null checks.
                    DxfHatch hatch = ConvertHelper.AddCircleHatch(f, fillColor, cx, cy, r);
                    block.Entities.Add(hatch);
                    DxfCircle circle = new DxfCircle(penColor, new Point3D(cx, cy, 0), r);
                    block.Entities.Add(circle);
                }
                else if (f is FillRectFigure) { 
                
                    FillRectFigure rectFigure = f as FillRectFigure;
                    EntityColor fillColor = GetColor(rectFigure.FillColor, f.Tag, true);
                    // For compounds tagged "TappingMaterial" or "[TerminalDirection]", the fill
                    // color is resolved with no tag and as a stroke color. A white fill therefore
                    // maps to index 7 instead of the hatch value 255, and the child's own tag is
                    // ignored.
                    if (cf.Tag != null && (cf.Tag.Equals("TappingMaterial") || cf.Tag.Equals("[TerminalDirection]"))) {
                        fillColor = GetColor(rectFigure.FillColor, null, false);
                    }

                    List<Point2D> pList = new List<Point2D>();


                    List<WW.Cad.Model.Entities.DxfHatch.BoundaryPath.Polyline.Vertex> tmpList = new List<WW.Cad.Model.Entities.DxfHatch.BoundaryPath.Polyline.Vertex>();
                    // As in the top-level loop, the boundary polygon is preferred and the four
                    // corners of X1/Y1/X2/Y2 are the fallback, with both the hatch and the outline
                    // closed.
                    IPolygonBoundary pgBoundary = f as IPolygonBoundary;
                    if (pgBoundary != null && pgBoundary.BoundaryPolygon != null)
                    {

                        int len = pgBoundary.BoundaryPolygon.Points.Length;
                        for (int i = 0; i < len; i++)
                        {
                            PointD p = pgBoundary.BoundaryPolygon.Points[i];
                            pList.Add(new Point2D(p.X, p.Y));
                            tmpList.Add(new WW.Cad.Model.Entities.DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(p.X, p.Y)));
                        }
                    }
                    else
                    {
                        pList.Add(new Point2D(rectFigure.X1, rectFigure.Y1));
                        pList.Add(new Point2D(rectFigure.X2, rectFigure.Y1));
                        pList.Add(new Point2D(rectFigure.X2, rectFigure.Y2));
                        pList.Add(new Point2D(rectFigure.X1, rectFigure.Y2));

                        tmpList.Add(new WW.Cad.Model.Entities.DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(rectFigure.X1, rectFigure.Y1)));
                        tmpList.Add(new WW.Cad.Model.Entities.DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(rectFigure.X2, rectFigure.Y1)));
                        tmpList.Add(new WW.Cad.Model.Entities.DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(rectFigure.X2, rectFigure.Y2)));
                        tmpList.Add(new WW.Cad.Model.Entities.DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(rectFigure.X1, rectFigure.Y2)));
                    }
                    WW.Cad.Model.Entities.DxfHatch.BoundaryPath.Polyline.Vertex[] vertexArr = tmpList.ToArray();
                    DxfHatch hatch = ConvertHelper.AddDxfPolylineHatch(vertexArr, fillColor, true);

                    block.Entities.Add(hatch);



                    DxfPolyline2D poly = new DxfPolyline2D(penColor, pList);
                    
                    poly.Closed = true;
                    block.Entities.Add(poly);

                }
                else if (f is FillPolylineFigure)
                {
                    FillPolylineFigure polyline = f as FillPolylineFigure;

                    EntityColor fillColor = GetColor(polyline.FillColor, f.Tag, true);
                    // The same tag rule as for filled rectangles applies: fills inside
                    // tapping-material and terminal-direction compounds skip the hatch color rules
                    // and the child's tag.
                    if (cf.Tag != null && (cf.Tag.Equals("TappingMaterial") || cf.Tag.Equals("[TerminalDirection]"))) {
                        fillColor = GetColor(polyline.FillColor, null, false);
                    }
                    List<WW.Cad.Model.Entities.DxfHatch.BoundaryPath.Polyline.Vertex> tmpList = new List<WW.Cad.Model.Entities.DxfHatch.BoundaryPath.Polyline.Vertex>(); List<Point2D> pList = new List<Point2D>();
                    foreach (PointD p in polyline.Points)
                    {
                       pList.Add(new Point2D(p.X, p.Y));
                       tmpList.Add(new WW.Cad.Model.Entities.DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(p.X, p.Y)));
                          
                    }
                    WW.Cad.Model.Entities.DxfHatch.BoundaryPath.Polyline.Vertex[] vertexArr = tmpList.ToArray();
                    DxfHatch hatch = ConvertHelper.AddDxfPolylineHatch(vertexArr, fillColor, polyline.IsClosed);
                    block.Entities.Add(hatch);
                    DxfPolyline2D dxfPolyline2D = new DxfPolyline2D(penColor, pList);
                    dxfPolyline2D.Closed = polyline.IsClosed;
                    block.Entities.Add(dxfPolyline2D);

                }
                else if( f is SegmentFigure ) { //단선 하나
                    DxfLine dxfLine = ConvertHelper.AddSegmentFigure(f, penColor);
                    block.Entities.Add(dxfLine);
                }
                else if (f is RichSegmentFigure) //RichSegment는 여러개의 선을 이음.
                {
                    // A nested rich segment is turned into a temporary block whose entities are
                    // then copied into this block; that temporary block is never added to the
                    // model.
                    RichSegmentFigure richSegFigure = f as RichSegmentFigure;
                    CompoundFigure richCompound = new CompoundFigure(richSegFigure.AllSegments);
                    DxfBlock richBlk = CompoundToBlock(richCompound, model, imageMap, imageDefMap);
                    block.Entities.AddRange(richBlk.Entities);
                }
                else if (f is PolylineFigure)
                {
                    DxfPolyline2D dxfPolyline2D = ConvertHelper.AddDxfPolylineFigure(f, penColor);
                    block.Entities.Add(dxfPolyline2D);
                }
                else if (f is RichPolylineFigure)
                {
                    // Parallel conversion with a lock on the block's entity list, so the order of
                    // these polylines inside the block can vary between runs.
                    RichPolylineFigure richPolyFigure = f as RichPolylineFigure;
                    List<IFigure> allPolylines = richPolyFigure.AllPolylines;

                    Parallel.ForEach(richPolyFigure.AllPolylines, (pol) =>
                    {
                        DxfPolyline2D dxfPolyline2D = ConvertHelper.AddDxfPolylineFigure(pol, penColor);
                        lock (block.Entities)
                        {
                            block.Entities.Add(dxfPolyline2D);
                        }
                    });
                }
                else if (f is BezierFigure)
                {
                    DxfSpline dxfspline = ConvertHelper.AddBezierFigure(f, penColor);
                    block.Entities.Add(dxfspline);
                }
                else if (f is BezierSplineFigure)
                {
                    DxfSpline dxfspline = ConvertHelper.AddBezierSplineFigure(f, penColor);
                    block.Entities.Add(dxfspline);
                }
                else if (f is ArcFigure)
                {
                    DxfArc dxfArc = ConvertHelper.AddDxfArcFigure(f, penColor);
                    block.Entities.Add(dxfArc);
                }
                else if (f is CircleFigure)
                {
                    DxfCircle dxfCircle = ConvertHelper.AddDxfCircleFigure(f, penColor);
                    block.Entities.Add(dxfCircle);
                }
                else if (f is TextFigure)
                {
                    TextFigure textF = f as TextFigure;

                    // Text figures with null or empty text are left out of the block.
                    if (string.IsNullOrEmpty(textF.Text))
                    {
                        continue;
                    }
                    
                    EntityColor fontColor = this.GetColor(textF.FillColor, f.Tag,false);
                    float x = (float)textF.X;
                    float y = (float)textF.Y;
                    Single fHeight = (float)textF.Height;
                    // getDxfStyle is called with the model being built, so any style it creates
                    // belongs to that model.
                    DxfTextStyle selStyle = this.getDxfStyle(model, textF.FontFamilyName);

                    if (textF.Text.Contains("\r\n"))
                    {
                        DxfMText dxfMText = ConvertHelper.AddDxfMTextFigure(textF, fontColor, selStyle);
                        block.Entities.Add(dxfMText);

                    }
                    else
                    {
                        DxfText dxfText = ConvertHelper.AddDxfTextFigure(textF, fontColor, selStyle);
                        block.Entities.Add(dxfText);
                    }

                }
                else if (f is RectangleFigure)
                {
                    DxfPolyline2D dxfPolyline2D = ConvertHelper.AddDxfRectangleFigure(f, penColor);
                    block.Entities.Add(dxfPolyline2D);
                }
                else if (f is ImageFigure)
                {
                    // Same keying rules as the top-level image branch: a missing Tag is filled in
                    // on the figure, and the "ConnectorImage_" prefix is stripped.
                    ImageFigure imageF = f as ImageFigure;

                    if (imageF.Tag == null)
                    {
                        /*Load시 Tag가 비워짐 ResourceID 참조 넣어줌*/
                        if (!string.IsNullOrEmpty(imageF.ImgResourceID)) imageF.Tag = imageF.ImgResourceID;
                        else imageF.Tag = Guid.NewGuid().ToString();
                    }

                    string imgKey = imageF.Tag.ToString();
                    if (imgKey.Contains("ConnectorImage_")) imgKey = imgKey.Replace("ConnectorImage_","");


                    if (imageF.ImgBlob != null)
                    {
                        if (!imageMap.ContainsKey(imgKey))
                        {
                            if (imageF.ImgSrc != null)
                            {
                                Image _img = imageF.ImgSrc.Clone() as Image;
                                if (_img != null) imageMap.Add(imgKey, _img);
                            }
                            else
                            {
                                using (MemoryStream ms = new MemoryStream(imageF.ImgBlob))
                                using (Image src = Image.FromStream(ms))
                                {
                                    Image _img = new Bitmap(src);
                                    imageMap.Add(imgKey, _img);
                                }
                            }
                        }
                    }

                    // Here each axis keeps its own units-per-pixel scale, with no 1.1 adjustment;
                    // for example 100 over 200 pixels and 50 over 50 pixels stay 0.5 and 1.0.
                    double dProportionalHeight = imageF.Width / imageF.PixelSizeX;
                    double dProportionalWidth = imageF.Height / imageF.PixelSizeY;

                    Lemonade.Mathmatics.Vector2D sPhoto = new Lemonade.Mathmatics.Vector2D(dProportionalHeight, 0.0);
                    Lemonade.Mathmatics.Vector2D tPhoto = new Lemonade.Mathmatics.Vector2D(0.0, dProportionalWidth);

                    PointD px = new PointD(dProportionalHeight, 0.0);
                    PointD py = new PointD(0.0, dProportionalWidth);
                    DxfImageDef dxfImageDef = null;
                    if (imageDefMap.ContainsKey(imgKey))
                    {
                        dxfImageDef = imageDefMap[imgKey];
                    }
                    else
                    {
                        // A new definition is shared with the top-level loop through imageDefMap,
                        // so one key yields one definition across the whole model.
                        dxfImageDef = new DxfImageDef(model);
                        string imgPath = m_path + @"\" + imgKey + ".png";
                        dxfImageDef.Filename = imgPath;
                        imageDefMap.Add(imgKey, dxfImageDef);
                        model.Images.Add(dxfImageDef);
                    }

                    dxfImageDef.DefaultPixelSize = new Size2D(1.0 / imageF.PixelSizeX, 1.0 / imageF.PixelSizeY);
                    dxfImageDef.Size = new Size2D(imageF.PixelSizeX, imageF.PixelSizeY);
                    dxfImageDef.ImageIsLoaded = true;

                    DxfImage dxfImage = new DxfImage();
                    dxfImage.ImageDef = dxfImageDef;
                    dxfImage.XAxis = new Vector3D(px.X, px.Y, 0.0);
                    dxfImage.YAxis = new Vector3D(py.X, py.Y, 0.0);
                    dxfImage.InsertionPoint = new Point3D(imageF.X1, imageF.Y1, 0.0);
                    dxfImage.ImageDisplayFlags = WW.Cad.Model.Entities.ImageDisplayFlags.ShowImage | WW.Cad.Model.Entities.ImageDisplayFlags.ShowImageWhenNotAlignedWithScreen;

					//이미지 Rotation Angle
                    if (imageF.RotationAngle > 0.001) 
                    {
                        //회전 처리
                        double radAngle = MathUtil.DegreeToRadian(imageF.RotationAngle);
                        Matrix4D matrix41 = Transformation4D.Translation(-imageF.X1, -imageF.Y1, 0);
                        Matrix4D matrix42 = Transformation4D.RotateZ(radAngle);
                        Matrix4D matrix43 = Transformation4D.Translation(imageF.X1, imageF.Y1, 0);
                        Matrix4D retMatrix = matrix43 * matrix42 * matrix41;
                        TransformConfig config = new TransformConfig();
                        dxfImage.TransformMe(config, retMatrix);
                    }
                    dxfImage.SetDefaultBoundaryVertices();
                    // The image entity goes into the model's entities, not the block, so it is
                    // placed at the figure's own coordinates whether or not the block is inserted.
                    model.Entities.Add(dxfImage);
                }

            }

            // The base point is the compound's FitBox center, which matches the insert point used
            // by the callers, so the block's contents keep their absolute positions.
            Vector3D basePoint = new Vector3D((cf as BaseFigure).FitBox.CenterX, (cf as BaseFigure).FitBox.CenterY, 0);
            block.BasePoint = basePoint;
            return block;
        }

        //Layer
        private List<DxfLayer> addLayerList() {
            // Creates the seven layers every model gets and stores each one in its field,
            // replacing the previous model's layers. All of them use line weight 0 and a fixed
            // color index, and they are returned in the order they will be added.
            List<DxfLayer> ret = new List<DxfLayer>();

            // "Default" uses color index 7; the same index is used for CONN_NO and LOCATION, while
            // LINK, OPTION, OTHERS and PIN each get their own index.
            defaultLayer = new DxfLayer(); defaultLayer.Name = "Default";
            defaultLayer.LineWeight = 0; defaultLayer.Color = WW.Cad.Model.Color.CreateFromColorIndex(7);
            ret.Add(defaultLayer);
		
            conNoLyr = new DxfLayer(); conNoLyr.Name = "CONN_NO";
            conNoLyr.LineWeight = 0; conNoLyr.Color = WW.Cad.Model.Color.CreateFromColorIndex(7);
            ret.Add(conNoLyr);

            linkLyr= new DxfLayer(); linkLyr.Name = "LINK";
            linkLyr.LineWeight = 0; linkLyr.Color = WW.Cad.Model.Color.CreateFromColorIndex(4);
            ret.Add(linkLyr);

            locLyr = new DxfLayer(); locLyr.Name = "LOCATION";
            locLyr.LineWeight = 0; locLyr.Color = WW.Cad.Model.Color.CreateFromColorIndex(7);
            ret.Add(locLyr);

            optLyr = new DxfLayer(); optLyr.Name = "OPTION";
            optLyr.LineWeight = 0; optLyr.Color = WW.Cad.Model.Color.CreateFromColorIndex(2);
            ret.Add(optLyr);

            othLyr = new DxfLayer(); othLyr.Name = "OTHERS";
            othLyr.LineWeight = 0; othLyr.Color = WW.Cad.Model.Color.CreateFromColorIndex(1);
            ret.Add(othLyr);

            pinLyr = new DxfLayer(); pinLyr.Name = "PIN";
            pinLyr.LineWeight = 0; pinLyr.Color = WW.Cad.Model.Color.CreateFromColorIndex(6);
            ret.Add(pinLyr);
			
            return ret;
        }

        /// <summary>
        /// Starts a new styleNames list for the model being built and returns the extra styles to
        /// add to it; at present the only extra style is ATTTXT.
        /// </summary>
        private List<DxfTextStyle> addTextStyleList()
        {
            List<DxfTextStyle> styleList = new List<DxfTextStyle>();
            this.styleNames = new List<string>();
            // "Standard" is listed without being created here, so getDxfStyle never creates it and
            // instead looks it up in the model's own style table.
            styleNames.Add("Standard");
            // ATTTXT uses the "romans" font file with a width factor of 0.65; its name is recorded
            // so getDxfStyle does not create it again.
            attStyle = new DxfTextStyle("ATTTXT", "romans");
            attStyle.WidthFactor = 0.65f;
            styleList.Add(attStyle);
            styleNames.Add(attStyle.Name);
            return styleList;
            
        }


        /// <summary>
        /// Maps a figure's font name to a style name, creates that style on first use, and returns
        /// the model's style of that name.
        /// </summary>
        private DxfTextStyle getDxfStyle(DxfModel model, string fontName)
        {
            // Null or empty names, names containing a backslash, Arial, Standard and any unlisted
            // font all map to "Standard"; the matching ignores case. For example "romans" maps to
            // "ATTTXT", while GULIM and GULIMCHE each map to their own Hangul-named style.
            string key = String.IsNullOrEmpty(fontName) ? "Standard" : fontName.Contains("\\") ? "Standard" : fontName.ToUpper().Equals("ARIAL") ? "Standard" : fontName.ToUpper().Equals("STANDARD") ? "Standard" : fontName.ToUpper().Equals("GULIM") ? "굴림" : fontName.ToUpper().Equals("GULIMCHE") ? "굴림체" : fontName.ToUpper().Equals("ROMANS") ? "ATTTXT" : "Standard";
            // A style name seen for the first time becomes a new style whose name and font file
            // are both the key, and it is recorded so later calls reuse it.
            if (!styleNames.Contains(key))
            {
                DxfTextStyle select = new DxfTextStyle(key, key);
                model.TextStyles.Add(select);
                styleNames.Add(key);

            }
            // The returned style is always read back from the model's table by name, so Standard
            // must exist in the model.
            return model.TextStyles[key];
       
        }

        /// <summary>
        /// Scans the installed image encoders in order and returns the first whose MIME type
        /// matches exactly, or null if none matches.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }

        /// <summary>
        /// Flattens a compound depth-first into its leaf figures, keeping child order, with nested
        /// compounds expanded in place.
        /// </summary>
        private IList<BaseFigure> GetBaseFigure(CompoundFigure compoundF)
        {
            if (compoundF.Tag != null)
            {
                // In a CircuitBlock compound every direct child is retagged "[StandardColor]", so
                // GetColor keeps its exact RGB. A nested compound receives that tag itself, so its
                // own children are not retagged.
                if (compoundF.Tag.ToString() == HarnessTags.CircuitBlock)
                {
                    foreach (IFigure f in compoundF.Figures)
                    {
                        f.Tag = "[StandardColor]";
                    }
                }
            }

            List<BaseFigure> resultList = new List<BaseFigure>();
                     
            IList<IFigure> tempSegFigures = compoundF.Figures;
            // The foreach casts each child to BaseFigure, so every child must be a BaseFigure or
            // the cast throws.
            foreach (BaseFigure f in tempSegFigures)
            {
                if (f is CompoundFigure)
                {
                    resultList.AddRange(this.GetBaseFigure(f as CompoundFigure));
                }
                else
                {
                    resultList.Add(f);
                }
            }
            return resultList;
        }

        /// <summary>
        /// Resolves an entity color, with the tag taking priority over the color lookup.
        /// "[StandardColor]" and "[SqText]" keep the exact RGB, and "[StandardMaterial]" forces
        /// index 7. Otherwise a looked-up index below 256 is used as a color index, and anything
        /// else keeps the exact RGB.
        /// </summary>
        private EntityColor GetColor(System.Drawing.Color color, object tag, bool isHatch)
        {
            short colorIndex = getColorIndex(color, isHatch);
            if (tag != null)
            {
                string t = tag.ToString();
                if (!string.IsNullOrEmpty(t))
                {
                    // For example pure red with no tag becomes index 10, while pure red tagged
                    // "[StandardColor]" stays RGB 255,0,0.
                    if (t == "[StandardColor]" || t == "[SqText]") return EntityColor.CreateFromRgb(color.R, color.G, color.B);
                    if (t == "[StandardMaterial]") return EntityColor.CreateFromColorIndex(ColorType.ByColorIndex, 7);
                }
            }

            // getColorIndex returns 999 for any color it does not list, which falls through to
            // exact RGB here; RGB 1,2,3, for example, is kept as RGB.
            if (colorIndex < 256) return EntityColor.CreateFromColorIndex(ColorType.ByColorIndex, colorIndex);
            else return EntityColor.CreateFromRgb(color.R, color.G, color.B);

        }

        /// <summary>
        /// Maps a color to a short index through an ordered chain of exact RGB matches, where the
        /// first match wins. Colors judged white or black by FindHelper come first and depend on
        /// isHatch, and any color not listed gives 999, which GetColor treats as "keep the RGB".
        /// </summary>
        private short getColorIndex(System.Drawing.Color color, bool isHatch)
        {
            int R = color.R;
            int G = color.G;
            int B = color.B;

            //Black, White are 256-color white not use
            if( FindHelper.isWhiteColor(color)) { //흰 종이에 검정색 인쇄_여러 도구 환경에서 호환.
                // A white hatch gets 255, while a white stroke or text gets 7.
                if(isHatch) return 255; //Hatch는 White
                return 7;//black
            } 
			else if ( FindHelper.isBlackColor(color)){
                // A black hatch gets 0, while a black stroke or text gets 7, so white and black
                // strokes share one index.
                if (isHatch) return 0;
                return 7;//black
            }
            else if (R == 240 && G == 0 && B == 0) return 10;//spStandard_Red255_0_0Stroke
            else if (R == 169 && G == 169 && B == 169) return 7;//spStandard_Gray
            else if (R == 245 && G == 245 && B == 245) return 7;//spHarnessPropertyBackColor
            else if (R == 255 && G == 128 && B == 0) return 30;//spTagStandardFill
            else if (R == 255 && G == 192 && B == 128) return 31;//spBranchClampStrokeColor
            else if (R == 255 && G == 140 && B == 0) return 40;//spBundleShieldFill
            else if (R == 255 && G == 165 && B == 0) return 40;//spTagStandardShapeFill
            else if (R == 255 && G == 192 && B == 0) return 40;//Orange_255_192_0
            else if (R == 222 && G == 184 && B == 135) return 40;//Tan_222_184_135
            else if (R == 255 && G == 215 && B == 0) return 50;//Gold_255_215_0
            else if (R == 0 && G == 176 && B == 80) return 82;// Green_0_176_80
            else if (R == 124 && G == 252 && B == 0) return 90;//LawnGreen_124_252_0
            else if (R == 0 && G == 192 && B == 0) return 92;//Green_0_192_0
            else if (R == 0 && G == 128 && B == 0) return 94;//Green_0_128_0
            else if (R == 0 && G == 100 && B == 0) return 94;//DarkGreen_0_100_0
            else if (R == 72 && G == 209 && B == 204) return 130;//MediumTurquoise_72_209_204
            else if (R == 75 && G == 172 && B == 198) return 130;//SkyBlue_75_172_198
            else if (R == 0 && G == 0 && B == 0) return 0; //spStandard_Black
            else if (R == 65 && G == 65 && B == 65) return 8;//Grey_65_65_65
            else if (R == 128 && G == 128 && B == 128) return 9; //spStandard_Gray
            else if (R == 255 && G == 0 && B == 0) return 10; //spStandard_Red
            else if (R == 255 && G == 170 && B == 170) return 11; //Red_255_170_170
            else if (R == 189 && G == 0 && B == 0) return 12; //Red_189_0_0
            else if (R == 189 && G == 126 && B == 126) return 13; //Red_189_126_126
            else if (R == 129 && G == 0 && B == 0) return 14; //Red_129_0_0
            else if (R == 129 && G == 86 && B == 86) return 15; //Red_129_86_86
            else if (R == 104 && G == 0 && B == 0) return 16; //Red_104_0_0
            else if (R == 104 && G == 69 && B == 69) return 17; //Red_104_69_69
            else if (R == 79 && G == 0 && B == 0) return 18; //Red_79_0_0
            else if (R == 79 && G == 53 && B == 53) return 19; //Red_79_53_53
            else if (R == 255 && G == 63 && B == 0) return 20; //Red_OrangeRed_255_63_0
            else if (R == 255 && G == 191 && B == 170) return 21; //Red_OrangeRed_255_191_170
            else if (R == 189 && G == 46 && B == 0) return 22; //Red_OrangeRed_189_46_0
            else if (R == 189 && G == 141 && B == 126) return 23; //Red_OrangeRed_189_141_126
            else if (R == 129 && G == 31 && B == 0) return 24; //Red_OrangeRed_129_31_0
            else if (R == 129 && G == 96 && B == 86) return 25; //Red_OrangeRed_129_96_86
            else if (R == 104 && G == 25 && B == 0) return 26; //Red_OrangeRed_104_25_0
            else if (R == 104 && G == 78 && B == 69) return 27; //Red_OrangeRed_104_78_69
            else if (R == 79 && G == 19 && B == 0) return 28; //Red_OrangeRed_79_19_0
            else if (R == 79 && G == 59 && B == 53) return 29; //Red_OrangeRed_79_59_53
            else if (R == 255 && G == 127 && B == 0) return 30; //Orange_255_127_0
            else if (R == 255 && G == 212 && B == 170) return 31; //Orange_255_212_170
            else if (R == 189 && G == 94 && B == 0) return 32; //Orange_189_94_0
            else if (R == 189 && G == 157 && B == 126) return 33; //Orange_189_157_126
            else if (R == 129 && G == 64 && B == 0) return 34; //Brown_129_64_0
            else if (R == 129 && G == 107 && B == 86) return 35; //Brown_129_107_86
            else if (R == 104 && G == 52 && B == 0) return 36; //Brown_104_52_0
            else if (R == 104 && G == 86 && B == 69) return 37; //Brown_104_86_69
            else if (R == 79 && G == 39 && B == 0) return 38; //Brown_79_39_0
            else if (R == 79 && G == 66 && B == 53) return 39; //Brown_79_66_53
            else if (R == 255 && G == 191 && B == 0) return 40; //Orange_255_191_0
            else if (R == 255 && G == 234 && B == 170) return 41; //Orange_255_234_170
            else if (R == 189 && G == 141 && B == 0) return 42; //Orange_189_141_0
            else if (R == 189 && G == 173 && B == 126) return 43; //Orange_189_173_126
            else if (R == 129 && G == 96 && B == 0) return 44; //Orange_129_96_0
            else if (R == 129 && G == 118 && B == 86) return 45; //Orange_129_118_86
            else if (R == 104 && G == 78 && B == 0) return 46; //Orange_104_78_0
            else if (R == 104 && G == 95 && B == 69) return 47; //Orange_104_95_69
            else if (R == 79 && G == 59 && B == 0) return 48; //Orange_79_59_0
            else if (R == 79 && G == 73 && B == 53) return 49; //Orange_79_73_53
            else if (R == 255 && G == 255 && B == 0) return 50; //Yellow_255_255_0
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
            else if (R == 255 && G == 255 && B == 255) return 7; //spStandard_White
            else return 999;

                         
        
        }

    }
}
