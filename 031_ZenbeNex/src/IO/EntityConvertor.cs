/*
 * Base for converters that turn DXF entities into figures, plus helpers they share.
 * SetFigureProperties applies stroke colour and then dash pattern. Colour comes from the entity,
 * from its insert, or is a fixed white for dimensions, and dash patterns are cached by line type
 * name in the presenter's figure container. Text helpers map font names to a few text styles and
 * strip MTEXT formatting codes. The explode helpers flatten a model into scaled 2D polylines
 * through the library's wireframe factory.
 */
using ZenbeNex.Util;
using Lemonade.Core;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using WW.Cad.Drawing;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Drawing;
using WW.Math.Geometry;
using Color = System.Drawing.Color;
namespace ZenbeNex.IO{
	/// <summary>
	/// 개별 Dxf Entity를 변환 하는 Class의 상위 Class
	/// </summary>
	public abstract class EntityConvertor{
		protected ICadPresentor m_cadPresentor;

		public const string DXF_ZERO_LAYER = "0";
		public const string DXF_NEWLINE_SEPARATOR = "\\P";
		public const string DXF_NEWLINE_SEPARATOR2 = "\r\n";

		/// <summary>
		/// Scratch model owned by this instance; only ConvertDxfText uses it, to hold the Standard
		/// text style.
		/// </summary>
		DxfModel m_dxf2007;
		/// <summary>
		/// Style names already added through GetDxfStyle by this instance, so each name is added at
		/// most once.
		/// </summary>
		List<string> m_styleNames;

		protected EntityConvertor( ICadPresentor cp ){
			m_cadPresentor = cp;
			m_dxf2007 = new DxfModel( DxfVersion.AutoCad2007 );
			m_styleNames = new List<string>();
		}

		/// <summary>
		/// Dxf Entity의 속성을 변환된 Figure에 입힘
		/// </summary>
		/// <param name="figure">변환된 Figure</param>
		/// <param name="insert">Dxf Block</param>
		/// <param name="entity">변환 entity</param>
		public void SetFigureProperties( IFigure figure, DxfInsert insert, DxfEntity entity ){
			SetStrokeColor( figure, insert, entity );
			SetStrokePattern( figure, entity );
		}

		/// <summary>
		/// When fullString contains '{', splitString is copied without braces and without backslash
		/// codes, each code running from the backslash through the next ';'; otherwise splitString
		/// is returned unchanged. E.g. "{\fArial;AB}" passed as both arguments: the braces are
		/// skipped, "\fArial;" is skipped as a code, and the result is "AB".
		/// </summary>
		protected string GetWords( string fullString, string splitString ){
			string result = "";

			if ( fullString.Contains( "{" ) ){
				bool isKeyword = false;
				for ( int i = 0; i < splitString.Length; i++ ){
					string ch = splitString.Substring( i, 1 );
					if ( ch.Equals( "{" ) ) continue;
					else if ( ch.Equals( "}" ) ) continue;
					else if ( ch.Equals( "\\" ) && !isKeyword ){
						isKeyword = true;
						continue;
					} else if ( ch.Equals( ";" ) & isKeyword ){
						isKeyword = false;
						continue;
					} else if ( isKeyword ) continue;

					result += ch;
				}
			} else result = splitString;

			return result;
		}

		/// <summary>
		/// Maps a font name to one of four style names by comparing upper-cased text. Null, empty,
		/// paths containing a backslash and unknown names all give Standard; "gulim" or "굴림" give
		/// "굴림체", and "romans" gives "ATTTXT". The style is created in model on first use and is
		/// then looked up by name.
		/// </summary>
		protected DxfTextStyle GetDxfStyle( DxfModel model, string fontName ){
			string styleName;
			if ( string.IsNullOrEmpty( fontName ) )
				styleName = "Standard";
			else if ( fontName.Contains( "\\" ) )
				styleName = "Standard";
			else if ( fontName.ToUpper().Equals( "ARIAL" ) )
				styleName = "Standard";
			else if ( fontName.ToUpper().Equals( "STANDARD" ) )
				styleName = "Standard";
			else if ( fontName.ToUpper().Equals( "돋움체" ) )
				styleName = "돋움체";
			else if ( fontName.ToUpper().Equals( "굴림체" ) )
				styleName = "굴림체";
			else if ( fontName.ToUpper().Equals( "굴림" ) )
				styleName = "굴림체";
			else if ( fontName.ToUpper().Equals( "GULIM" ) )
				styleName = "굴림체";
			else if ( fontName.ToUpper().Equals( "ROMANS" ) )
				styleName = "ATTTXT";
			else styleName = "Standard";

			if ( !m_styleNames.Contains( styleName ) ){
				DxfTextStyle textStyle = new DxfTextStyle( styleName, styleName );
				model.TextStyles.Add( textStyle );
				m_styleNames.Add( styleName );
			}

			return model.TextStyles[styleName];
		}

		/// <summary>
		/// Puts the text on a detached DxfText that uses the scratch model's Standard style and
		/// returns its SimplifiedText, or an empty string when that is null.
		/// </summary>
		protected string ConvertDxfText( string text ){
			string newText = string.Empty;
			DxfTextStyle dxfStyle = GetDxfStyle( m_dxf2007, "Standard" );

			DxfText dxfText = new DxfText();
			dxfText.Text = text;
			dxfText.Style = dxfStyle;
			if ( dxfText.SimplifiedText != null )
				newText = dxfText.SimplifiedText;

			return newText;
		}

		/// <summary>
		/// Each polyline the factory produces from model is scaled by sx and sy. One with fewer
		/// than two points becomes a dot at its first point; the others keep their closed flag. The
		/// multiline caps are appended last, and everything is returned as one compound.
		/// </summary>
		protected BaseFigure GetExplodeSegments( DxfModel model, DxfMLine mLine, double sx, double sy ){

			List<Polyline2D> polylines = PolygonWireframeGraphicsFactory.ConvertModelToPolylines( model, new GraphicsConfig( ArgbColor.FromRgb( 0, 0, 0 ) ) );
			List<IFigure> addedFigures = new List<IFigure>();

			foreach ( Polyline2D poly in polylines ){
				int pointCount = poly.Count;
				List<PointD> points = new List<PointD>();
				for ( int i = 0; i < pointCount; i++ ){
					WW.Math.Point2D p = poly[i];
					points.Add( new PointD( p.X * sx, p.Y * sy ) );
				}

				if ( pointCount < 2 ){
					addedFigures.Add( new DotPointFigure( points[0].X, points[0].Y ) );
					continue;
				}

				addedFigures.Add( new PolylineFigure( points.ToArray(), poly.Closed ) );
			}

			AddSegmentsByMultiline( addedFigures, polylines, mLine, sx, sy );

			return new CompoundFigure( addedFigures );
		}

		/// <summary>
		/// Adds the two cap segments of a multiline, at the first and last segment index; their end
		/// points are scaled by sx and sy like the polylines. Does nothing for the "ONE_LINE" style
		/// or when there are fewer than two polylines.
		/// </summary>
		private void AddSegmentsByMultiline( List<IFigure> addedFigures, List<Polyline2D> polylines, DxfMLine mLine, double sx, double sy ){
			if ( null == mLine ) return;
			if ( mLine.Style.Name.Equals( "ONE_LINE" ) ) return;

			int polylineCount = polylines.Count;
			if ( polylineCount < 2 ) return;

			int segCount = mLine.Segments.Count;
			// Caps sit at the first and last vertex index, e.g. 4 segments give indices 0 and 3,
			// and each cap joins the same-index points of the first and last polyline.
			int firstPointIdx = 0, secondPointIdx = segCount - 1;

			Polyline2D firstPoly = polylines[0], secondPoly = polylines[polylineCount - 1];
			SegmentFigure fig = GetSegmentOnMultiLine( firstPoly, secondPoly, firstPointIdx, sx, sy );
			if ( null != fig ) addedFigures.Add( fig );

			fig = GetSegmentOnMultiLine( firstPoly, secondPoly, secondPointIdx, sx, sy );
			if ( null != fig ) addedFigures.Add( fig );
		}

		/// <summary>
		/// Returns null when either polyline has no point at pointIdx. The end points are scaled by
		/// sx and sy.
		/// </summary>
		private SegmentFigure GetSegmentOnMultiLine( Polyline2D poly1, Polyline2D poly2, int pointIdx, double sx, double sy ){
			if ( poly1.Count > pointIdx && poly2.Count > pointIdx )
				return new SegmentFigure(
					poly1[pointIdx].X * sx, poly1[pointIdx].Y * sy,
					poly2[pointIdx].X * sx, poly2[pointIdx].Y * sy );
			else return null;
		}

		/// <summary>
		/// Concatenates the scaled points of every polyline into one array, dropping polyline
		/// boundaries and closed flags; e.g. polylines of 3 and 4 points give 7 points.
		/// </summary>
		protected PointD[] GetExplodePolygon( DxfModel model, InsertTransformInfo iti ){
			double sx = iti.SX;
			double sy = iti.SY;

			List<Polyline2D> polylines = PolygonWireframeGraphicsFactory.ConvertModelToPolylines( model, new GraphicsConfig( ArgbColor.FromRgb( 0, 0, 0 ) ) );
			List<PointD> points = new List<PointD>();

			foreach ( Polyline2D poly in polylines ){
				int pointCount = poly.Count;
				for ( int i = 0; i < pointCount; i++ ){
					WW.Math.Point2D p = poly[i];
					points.Add( new PointD( p.X * sx, p.Y * sy ) );
				}
			}

			return points.ToArray();
		}

		/// <summary>
		/// Dimensions are stroked white, together with their direct children. Inside an insert the
		/// insert's colour is used, and it reaches a compound figure's children only when the
		/// insert is on layer "0". Otherwise the entity's own colour applies.
		/// </summary>
		private void SetStrokeColor( IFigure figure, DxfInsert insert, DxfEntity entity ){
			Color bgColor;
			if ( entity is DxfDimension ){
				bgColor = Color.White;
				figure.StrokeColor = bgColor;
				SetCompoundFigureStrokeColor( figure, bgColor );
			} else if ( insert != null ){
				bgColor = GetStrokeColor( insert );
				figure.StrokeColor = bgColor;
				if ( insert.Layer.Name.Equals( DXF_ZERO_LAYER ) ){
					SetCompoundFigureStrokeColor( figure, bgColor );
				}
			} else {
				bgColor = GetStrokeColor( entity );
				figure.StrokeColor = bgColor;
			}
		}

		/// <summary>
		/// Only direct children are recoloured. Figures with holes keep their colour, whether at
		/// the top or as children, and children of nested compounds are not reached.
		/// </summary>
		private void SetCompoundFigureStrokeColor( IFigure figure, Color color ){
			WithHoleCompoundFigure whComFigure;
			if ( ( whComFigure = figure as WithHoleCompoundFigure ) != null ) return;

			CompoundFigure comFigure;
			if ( ( comFigure = figure as CompoundFigure ) != null ){
				foreach ( IFigure f in comFigure.Figures ){
					WithHoleCompoundFigure fig;
					if ( ( fig = f as WithHoleCompoundFigure ) != null ) continue;
					f.StrokeColor = color;
				}
			}
		}

		/// <summary>
		/// ByLayer and ByBlock both take the entity's layer colour; colours map through the classic
		/// AutoCAD palette.
		/// </summary>
		protected Color GetStrokeColor( DxfEntity entity ){
			Color result;
			if ( entity.Color.ColorType == ColorType.ByLayer ||
				 entity.Color.ColorType == ColorType.ByBlock ){
				int c = entity.Layer.Color.ToArgb( DxfIndexedColorSet.AcadClassicIndexedColors );
				result = Color.FromArgb( c );
			} else {
				int c = entity.Color.ToArgb( DxfIndexedColorSet.AcadClassicIndexedColors );
				result = Color.FromArgb( c );
			}
			return result;
		}

		/// <summary>
		/// The first entity with a given line type name fixes the cached pattern for every later
		/// one. Element lengths are stored as absolute values, e.g. 0.5 and -0.25 become {0.5,
		/// 0.25}.
		/// </summary>
		protected void SetStrokePattern( IFigure figure, DxfEntity entity ){
			//실선인 경우
			int elemCount = entity.LineType.Elements.Count;
			if ( 0 == elemCount ) return;

			string name = entity.LineType.Name;
			float[] dashPattern = new float[elemCount];
			if ( m_cadPresentor.FigureContainer.DashPatterns.ContainsKey( name ) ){
				figure.DashPattern = m_cadPresentor.FigureContainer.GetDashPattern( name );
			} else {
				for ( int i = 0; i < elemCount; i++ ){
					dashPattern[i] = (float)System.Math.Abs( entity.LineType.Elements[i].Length );
				}
				m_cadPresentor.FigureContainer.AddDashPattern( name, dashPattern );
				figure.DashPattern = dashPattern;
			}
		}

		/// <summary>
		/// True when every polyline vertex has a bulge within tolerance of zero, meaning all edges
		/// are straight. Null gives false, and a path with no vertices gives true.
		/// </summary>
		protected bool IsClosedPolygonBoundary( DxfHatch.BoundaryPath bndPath ){
			if ( null == bndPath ) return false;

			foreach ( DxfHatch.BoundaryPath.Polyline.Vertex v in bndPath.PolylineData.Vertices ){
				if ( !GeometryUtil.CloseToTolerance( v.Bulge ) )
					return false;
			}

			return true;
		}

	}

}
