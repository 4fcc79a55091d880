/*
 * Moves drawings between DXF/DWG files and the figure model. Two dialog-driven loaders return
 * either a netDxf DxfDocument or a WW.Cad DxfModel, and Open loads a given path without a dialog.
 * Save walks every figure of a CadControl and converts each supported kind into a netDxf entity on
 * its own layer. It then asks for a file name and writes the DXF version matching the chosen
 * filter. Each dialog is disposed after use, and cancelling leaves the loaders returning null and
 * Save writing nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using netDxf;
using netDxf.Entities;
using netDxf.Tables;
using netDxf.Header;

using WW.Cad.Model;
using WW.Cad.IO;

namespace ZenbeNex.IO
{
	public class DxfFileInterface
	{
		/// <summary>
		/// Returns null when the dialog is cancelled. On OK it returns a new document, loaded only
		/// when the chosen name is non-empty.
		/// </summary>
		public static DxfDocument OpenWithFileDialog()
		{
			DxfDocument doc_ = null;

            var openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "dxf files (*.dxf)|*.dxf|All files (*.*)|*.*";
			openFileDialog.FilterIndex = 1;
			
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				doc_ = new DxfDocument();
				string file = openFileDialog.FileName;
				if (file.Length != 0)
				{
					doc_.Load(file);
				}
			}
			openFileDialog.Dispose();
			return doc_;
		}

		/// <summary>
		/// Returns null unless the user confirms a non-empty file name. The reader is picked by a
		/// case-insensitive extension check, so "plan.DWG" goes to DwgReader and any other
		/// extension, or none, goes to DxfReader.
		/// </summary>
		public static DxfModel LoadWwDxfModelWithFileDialog()
		{			
            var openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "AutoCad files (*.dxf, *.dwg)|*.dxf;*.dwg";
			string file = null;

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				// The try wraps only reading FileName, so exceptions thrown later by DwgReader or
				// DxfReader reach the caller.
				try
				{
                    file = openFileDialog.FileName;                    
                }
				catch (Exception ex)
				{
					MessageBox.Show("Error occurred: " + ex.Message);
				}
			}

			DxfModel model = null;
			if (!string.IsNullOrEmpty(file))
			{
				string extension = Path.GetExtension(file);
				if (string.Compare(extension, ".dwg", true) == 0)
				{
					model = DwgReader.Read(file);
				}
				else
				{
					model = DxfReader.Read(file);
				}
			}
			openFileDialog.Dispose();
			return model;
		}

		/// <summary>
		/// An empty path gives an empty, unloaded document, while a null path throws on Length.
		/// </summary>
		public static DxfDocument Open(string filePath)
		{
			var doc = new DxfDocument();
			if (filePath.Length != 0)
			{
				doc.Load(filePath);
			}
			return doc;
		}

		/// <summary>
		/// Matches the filter string that OpenWithFileDialog sets.
		/// </summary>
		public static string DxfFileFilter()
		{
			return "dxf files (*.dxf)|*.dxf|All files (*.*)|*.*";
		}


		/// <summary>
		/// The whole document is built before the save dialog is shown, so conversion runs even
		/// when the user then cancels.
		/// </summary>
		public static void Save(CadControl cadview)
		{
			var doc = new DxfDocument();

			// Iterates over a copy of AllFigures. The foreach casts each item to BaseFigure, so
			// every figure in the container must derive from it.
			var cellarr = new List<IFigure>(cadview.FigureContainer.AllFigures);
			var figures = cellarr.ToArray();
			foreach (BaseFigure figure in figures)
			{
				// Types are tested in this order and the first match wins. Figures of any other
				// type are skipped and not written.
				if (figure is PointFigure)
				{
					var m_point = figure as PointFigure;
					float posx = (float)m_point.X;
					float posy = (float)m_point.Y;

					// Coordinates are narrowed from double to float and Z is fixed at 0.
					Point point = new Point(new Vector3f(posx, posy, 0.0f));
					// Each entity gets a new layer named after its kind, with a fixed colour index
					// from 1 to 8 per kind. The entity's own colour comes from StrokeColor.
					point.Layer = new Layer("POINT");
					point.Layer.Color.Index = (short)1;
					point.Color = new AciColor(m_point.StrokeColor);
                    point.Thickness = m_point.StrokeThickness;

					doc.AddEntity(point);
				}
				else if (figure is SegmentFigure)
				{
					var m_line = figure as SegmentFigure;

					float startx = (float)m_line.X1;
					float starty = (float)m_line.Y1;
					float endx = (float)m_line.X2;
					float endy = (float)m_line.Y2;

					Line line = new Line(new Vector3f(startx, starty, 0.0f),
											new Vector3f(endx, endy, 0.0f));
					line.Layer = new Layer("LINE");
					line.Layer.Color.Index = (short)2;
					line.Color = new AciColor(m_line.StrokeColor);
                    line.Thickness = m_line.StrokeThickness;

					doc.AddEntity(line);
				}
				else if (figure is PolylineFigure)
				{
					var m_poly = figure as PolylineFigure;

					var vertexlist = new List<LightWeightPolylineVertex>();
					foreach (Mathmatics.PointD point in m_poly.Points)
					{
						vertexlist.Add(new LightWeightPolylineVertex((float)point.X, (float)point.Y));
					}
					// Closed or open as the figure's own closed flag says.
					LightWeightPolyline lwp = new LightWeightPolyline(vertexlist,m_poly.IsClosed);
					lwp.Layer = new Layer("POLYLINE");
					lwp.Layer.Color.Index = (short)3;
					lwp.Color = new AciColor(m_poly.StrokeColor);
                    lwp.Thickness = m_poly.StrokeThickness;

					doc.AddEntity(lwp);
				}
				else if (figure is BezierSplineFigure)
				{
					var m_bezier = figure as BezierSplineFigure;

					// The Bezier points are passed on unchanged as the NURBS vertex list.
					var verticelist = new List<NurbsVertex>();
					foreach (Mathmatics.PointD point in m_bezier.Points)
					{
						verticelist.Add(new NurbsVertex((float)point.X, (float)point.Y));
					}
					var nc = new NurbsCurve(verticelist, 3);
					nc.Layer = new Layer("NURBSCURVE");
					nc.Layer.Color.Index = (short)4;
					nc.Color = new AciColor(m_bezier.StrokeColor);
                    nc.Thickness = m_bezier.StrokeThickness;

					doc.AddEntity(nc);
				}
				else if (figure is ArcFigure)
				{
					var m_arc = figure as ArcFigure;

					float posx = (float)m_arc.CenterX;
					float posy = (float)m_arc.CenterY;
					float radius = (float)m_arc.Radius;
					float start = (float)m_arc.StartAngle;
					float end = (float)m_arc.EndAngle;

					// Start and end angles are passed as stored, without unit conversion.
					Arc arc = new Arc(new Vector3f(posx, posy, 0.0f), radius, start, end);
					arc.Layer = new Layer("ARC");
					arc.Layer.Color.Index = (short)5;
					arc.Color = new AciColor(m_arc.StrokeColor);
					arc.Thickness = m_arc.StrokeThickness;


					doc.AddEntity(arc);
				}
				else if (figure is CircleFigure)
				{
					var m_circle = figure as CircleFigure;

					float posx = (float)m_circle.CenterX;
					float posy = (float)m_circle.CenterY;
					float radius = (float)m_circle.Radius;

					Circle circle = new Circle(new Vector3f(posx, posy, 0.0f), radius);
					circle.Layer = new Layer("CIRCLE");
					circle.Layer.Color.Index = (short)6;
					circle.Color = new AciColor(m_circle.StrokeColor);
                    circle.Thickness = m_circle.StrokeThickness;

					doc.AddEntity(circle);
				}
				else if (figure is RectangleFigure)
				{
					var m_rect = figure as RectangleFigure;

					// The rectangle becomes a closed four-vertex polyline going around its
					// corners: X1=0, Y1=0, X2=4, Y2=2 gives (0,0), (4,0), (4,2), (0,2).
					var vertexlist = new List<LightWeightPolylineVertex>();
					vertexlist.Add(new LightWeightPolylineVertex((float)m_rect.X1,(float)m_rect.Y1));
					vertexlist.Add(new LightWeightPolylineVertex((float)m_rect.X2,(float)m_rect.Y1));
					vertexlist.Add(new LightWeightPolylineVertex((float)m_rect.X2,(float)m_rect.Y2));
					vertexlist.Add(new LightWeightPolylineVertex((float)m_rect.X1,(float)m_rect.Y2));

					LightWeightPolyline lwp = new LightWeightPolyline(vertexlist,true);
					lwp.Layer = new Layer("RECTANGLE");
					lwp.Layer.Color.Index = (short)7;
					lwp.Color = new AciColor(m_rect.StrokeColor);
                    lwp.Thickness = m_rect.StrokeThickness;

					doc.AddEntity(lwp);
				}
				else if (figure is TextFigure)
				{
					var m_text = figure as TextFigure;

					float posx = (float)m_text.X;
					float posy = (float)m_text.Y;
					float height = (float)m_text.Height;
					string fontstyle = m_text.FontStyle.ToString();

					TextStyle ts = new TextStyle(m_text.FontFamilyName,"");
					Text text = new Text(m_text.Text,new Vector3f(posx,posy,0.0f),height,ts);
					text.Layer = new Layer("TEXT");
					text.Layer.Color.Index = (short)8;
					text.Color = new AciColor(m_text.StrokeColor);
					text.Height = (float)height;
					// Text is anchored top-left at (X, Y), and no thickness is copied for it.
					text.Alignment = TextAlignment.TopLeft;
					doc.AddEntity(text);

				}
			}




			SaveFileDialog openFileDialog = new SaveFileDialog();
			// FilterIndex is 1-based, so the value 4 preselects the fourth entry.
			openFileDialog.Filter = "AutoCad12(*.dxf)|*.dxf|AutoCad200(*.dxf)|*.dxf|AutoCad2004(*.dxf)|*.dxf|AutoCad2007(*.dxf)|*.dxf";
			openFileDialog.FilterIndex = 4;

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				string fileName = openFileDialog.FileName;
				var filterindex = openFileDialog.FilterIndex;
				// Maps the filter the user picked to a DxfVersion: the second entry writes
				// AutoCad2000. Any other index writes nothing.
				if (filterindex == 1)
					doc.Save(fileName, DxfVersion.AutoCad12);
				else if (filterindex == 2)
					doc.Save(fileName, DxfVersion.AutoCad2000);
				else if (filterindex == 3)
					doc.Save(fileName, DxfVersion.AutoCad2004);
				else if (filterindex == 4)
					doc.Save(fileName, DxfVersion.AutoCad2007);
			}
			openFileDialog.Dispose();
		}
	}
}
