/*
 * Static helpers for DXF and DWG file input and output, built on two libraries. A netDxf
 * DxfDocument is used to open and save; a WW.Cad DxfModel is read through DwgReader or DxfReader.
 * The loaders return null when the user cancels or no file name is given, and both figure
 * converters in this namespace return an empty list for a null input. Save walks every figure of a
 * CadControl and maps each known figure type to a netDxf entity on a layer named after its kind.
 * Only after that does it ask for a target file, where the chosen filter picks the DXF version
 * written.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex.IO;
using netDxf;
using netDxf.Entities;
using netDxf.Header;
using netDxf.Tables;
using WW.Cad.IO;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using DxfDocument = netDxf.DxfDocument;
using DxfDocumentEntity = netDxf.Entities.IEntityObject;
using Path = System.IO.Path;

namespace ZenbeNex.IO
{
    using Layer = netDxf.Tables.Layer;
    public class DxfFileInterface
    {
        #region static dxf
        /// <summary>
        /// Returns null if the dialog is not confirmed with OK. On OK, a fresh document is loaded
        /// from the chosen path, and the dialog is disposed either way.
        /// </summary>
        public static DxfDocument OpenWithFileDialog()
        {
            DxfDocument dxfDoc = null;
            var openDialog = new OpenFileDialog();
            openDialog.Filter = "dxf files (*.dxf)|*.dxf|All files (*.*)|*.*";
            openDialog.FilterIndex = 1;
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                dxfDoc = new DxfDocument(); //must create new doc
                var filePath = openDialog.FileName;
                if (filePath.Length > 0)
                {
                    dxfDoc.Load(filePath);
                }
            }
            openDialog.Dispose();
            return dxfDoc;
        }

        /// <summary>
        /// The extension check ignores case, so ".DWG" and ".dwg" both go to DwgReader. Every other
        /// extension, including none, goes to DxfReader. A null or empty name returns null without
        /// reading anything.
        /// </summary>
        public static DxfModel LoadWwDxfModel(string filename)
        {
            DxfModel m = null;
            if (!String.IsNullOrEmpty(filename))
            {
                var ext = Path.GetExtension(filename);
                if (String.Compare(ext, ".dwg", true) == 0)
                {
                    m = DwgReader.Read(filename);
                }
                else
                {
                    m = DxfReader.Read(filename);
                }
            }
            return m;
        }

        /// <summary>
        /// Follows the same extension dispatch as LoadWwDxfModel, with a dialog limited to .dxf and
        /// .dwg. On cancel, filename stays null and null is returned.
        /// </summary>
        public static DxfModel LoadWwDxfModelWithFileDialog()
        {
            var openDialog = new OpenFileDialog();
            openDialog.Filter = "AutoCad files (*.dxf, *.dwg)|*.dxf;*.dwg" ;
            string filename = null;
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                // Only reading FileName is inside the try; exceptions from DwgReader or DxfReader
                // reach the caller.
                try
                {
                    filename = openDialog.FileName;
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error occurred: " + e.Message);
                }
            }
            DxfModel m = null;
            if (!String.IsNullOrEmpty(filename))
            {
                var ext = Path.GetExtension(filename);
                if (String.Compare(ext, ".dwg", true) == 0)
                {
                    m = DwgReader.Read(filename);
                }
                else
                {
                    m = DxfReader.Read(filename);
                }
            }
            openDialog.Dispose();
            return m;
        }

        /// <summary>
        /// Always returns a new document. An empty path gives an empty, unloaded document, and
        /// filePath must not be null because Length is read.
        /// </summary>
        public static DxfDocument Open(string filePath)
        {
            DxfDocument dxfDoc = new DxfDocument();
            if (filePath.Length > 0)
            {
                dxfDoc.Load(filePath);
            }
            return dxfDoc;
        }

        /// <summary>
        /// Same filter string that OpenWithFileDialog uses.
        /// </summary>
        public static string DxfFileFilter()
        {
            return "dxf files (*.dxf)|*.dxf|All files (*.*)|*.*";
        }

        /// <summary>
        /// Figures are snapshotted into an array before iterating. The is-checks run in order, so a
        /// figure takes the first listed type it matches. A figure matching none of them is left
        /// out of the file. Coordinates are narrowed to float, and z is always 0.
        /// </summary>
        public static void Save(CadControl cadview)
        {
            DxfDocument dxfSaver = new DxfDocument();

            var figureLst = new List<IFigure>(cadview.FigureContainer.AllFigures);
            var figures = figureLst.ToArray();
            foreach (var figure in figures)
            {
                if (figure is PointFigure)
                {
                    var f = figure as PointFigure;
                    float f1 = (float)f.X;
                    float f2 = (float)f.Y;
                    var obj = new netDxf.Entities.Point(new Vector3f(f1, f2, 0));
                    // Each entity gets a new Layer named after its kind, with a fixed layer color
                    // index that runs from 1 for points to 8 for text. The entity's own color
                    // comes from the figure's StrokeColor.
                    obj.Layer = new Layer("POINT");
                    obj.Layer.Color.Index = (short)1;
                    obj.Color = new netDxf.AciColor(f.StrokeColor);
                    obj.Thickness = f.StrokeThickness;
                    dxfSaver.AddEntity(obj);
                }
                else if (figure is SegmentFigure)
                {
                    var f = figure as SegmentFigure;
                    float f1 = (float)f.X1;
                    float f2 = (float)f.Y1;
                    float f3 = (float)f.X2;
                    float f4 = (float)f.Y2;
                    var obj = new netDxf.Entities.Line(new Vector3f(f1, f2, 0), new Vector3f(f3, f4, 0));
                    obj.Layer = new Layer("LINE");
                    obj.Layer.Color.Index = (short)2;
                    obj.Color = new netDxf.AciColor(f.StrokeColor);
                    obj.Thickness = f.StrokeThickness;
                    dxfSaver.AddEntity(obj);
                }
                else if (figure is PolylineFigure)
                {
                    var lineF = figure as PolylineFigure;
                    List<LightWeightPolylineVertex> vectors = new List<LightWeightPolylineVertex>();
                    foreach (var pointF in lineF.Points)
                    {
                        vectors.Add(new netDxf.Entities.LightWeightPolylineVertex((float)pointF.X, (float)pointF.Y));
                    }
                    // Written closed or open as the figure's own closed flag says.
                    var obj = new netDxf.Entities.LightWeightPolyline(vectors, lineF.IsClosed);
                    obj.Layer = new Layer("POLYLINE");
                    obj.Layer.Color.Index = (short)3;
                    obj.Color = new netDxf.AciColor(lineF.StrokeColor);
                    obj.Thickness = lineF.StrokeThickness;
                    dxfSaver.AddEntity(obj);
                }
                else if (figure is BezierSplineFigure)
                {
                    // The spline's points become the NURBS vertices unchanged.
                    var looseCurveF = figure as BezierSplineFigure;
                    List<NurbsVertex> points = new List<NurbsVertex>();
                    foreach (var pointF in looseCurveF.Points)
                    {
                        points.Add(new netDxf.Entities.NurbsVertex((float)pointF.X, (float)pointF.Y));
                    }
                    var obj = new netDxf.Entities.NurbsCurve(points, 3);
                    obj.Layer = new Layer("NURBSCURVE");
                    obj.Layer.Color.Index = (short)4;
                    obj.Color = new netDxf.AciColor(looseCurveF.StrokeColor);
                    obj.Thickness = looseCurveF.StrokeThickness;
                    dxfSaver.AddEntity(obj);
                }
                else if (figure is ArcFigure)
                {
                    var arcF = figure as ArcFigure;
                    float f1 = (float)arcF.CenterX;
                    float f2 = (float)arcF.CenterY;
                    float f3 = (float)arcF.Radius;
                    float f4 = (float)arcF.StartAngle;
                    float f5 = (float)arcF.EndAngle;
                    // Start and end angles are written as ArcFigure stores them;
                    // DxfToFigureConverter reads Arc angles back the same way.
                    var obj = new Arc(new Vector3f(f1, f2, 0), f3, f4, f5);
                    obj.Layer = new Layer("ARC");
                    obj.Layer.Color.Index = (short)5;
                    obj.Color = new netDxf.AciColor(arcF.StrokeColor);
                    obj.Thickness = arcF.StrokeThickness;
                    dxfSaver.AddEntity(obj);
                }
                else if (figure is CircleFigure)
                {
                    var circleF = figure as CircleFigure;
                    float f1 = (float)circleF.CenterX;
                    float f2 = (float)circleF.CenterY;
                    float f3 = (float)circleF.Radius;
                    var obj = new netDxf.Entities.Circle(new Vector3f(f1, f2, 0), f3);
                    obj.Layer = new Layer("CIRCLE");
                    obj.Layer.Color.Index = (short)6;
                    obj.Color = new netDxf.AciColor(circleF.StrokeColor);
                    obj.Thickness = circleF.StrokeThickness;
                    dxfSaver.AddEntity(obj);
                }
                else if (figure is RectangleFigure)
                {
                    var rectF = figure as RectangleFigure;
                    List<LightWeightPolylineVertex> vectors = new List<LightWeightPolylineVertex>();
                    // The rectangle is written as a closed four-vertex polyline built from its two
                    // corners. Example: X1=0, Y1=0, X2=4, Y2=3 gives (0,0), (4,0), (4,3), (0,3).
                    // Read back by DxfToFigureConverter, it becomes a PolylineFigure.
                    vectors.Add(new netDxf.Entities.LightWeightPolylineVertex((float)rectF.X1, (float)rectF.Y1));
                    vectors.Add(new netDxf.Entities.LightWeightPolylineVertex((float)rectF.X2, (float)rectF.Y1));
                    vectors.Add(new netDxf.Entities.LightWeightPolylineVertex((float)rectF.X2, (float)rectF.Y2));
                    vectors.Add(new netDxf.Entities.LightWeightPolylineVertex((float)rectF.X1, (float)rectF.Y2));
                    var obj = new netDxf.Entities.LightWeightPolyline(vectors, true);
                    obj.Layer = new Layer("RECTANGLE");
                    obj.Layer.Color.Index = (short)7;
                    obj.Color = new netDxf.AciColor(rectF.StrokeColor);
                    obj.Thickness = rectF.StrokeThickness;
                    dxfSaver.AddEntity(obj);
                }
                else if (figure is TextFigure)
                {
                    var textF = figure as TextFigure;
                    float f1 = (float)textF.X;
                    float f2 = (float)textF.Y;
                    float f3 = (float)textF.Height;
                    // The text style is named after the figure's font family. With TopLeft
                    // alignment, (X, Y) is the text's top-left anchor.
                    var fontTextyle = new TextStyle(textF.FontFamilyName, "");
                    var obj = new netDxf.Entities.Text(textF.Text, new Vector3f(f1, f2, 0), f3, fontTextyle);
                    obj.Layer = new Layer("TEXT");
                    obj.Layer.Color.Index = (short)8;
                    obj.Color = new netDxf.AciColor(textF.StrokeColor);
                    obj.Height = f3;
                    obj.Alignment = TextAlignment.TopLeft;
                    dxfSaver.AddEntity(obj);
                }
            }
            var saveDialog = new SaveFileDialog();
            saveDialog.Filter = "AutoCad12(*.dxf)|*.dxf|AutoCad200(*.dxf)|*.dxf|AutoCad2004(*.dxf)|*.dxf|AutoCad2007(*.dxf)|*.dxf";
            // FilterIndex is 1-based: 1 writes R12, 2 writes 2000, 3 writes 2004, and 4, the
            // default, writes 2007. On cancel nothing is written and the built document is
            // dropped.
            saveDialog.FilterIndex = 4;
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                var filename = saveDialog.FileName;
                int filterIndex = saveDialog.FilterIndex;
                if (filterIndex == 1)
                    dxfSaver.Save(filename, netDxf.Header.DxfVersion.AutoCad12);
                else if (filterIndex == 2)
                    dxfSaver.Save(filename, netDxf.Header.DxfVersion.AutoCad2000);
                else if (filterIndex == 3)
                    dxfSaver.Save(filename, netDxf.Header.DxfVersion.AutoCad2004);
                else if (filterIndex == 4)
                    dxfSaver.Save(filename, netDxf.Header.DxfVersion.AutoCad2007);
            }
            saveDialog.Dispose();
        }
        #endregion
    }
}
