/*
 * Dispatches each DXF entity to a converter registered under its entity type name and stamps the
 * result with the entity handle. The constructor fills a pool with one converter per type, and the
 * insert converter also receives this collection. ToFigure is the entry point, and Dispose
 * releases the converters that are disposable.
 */
using Lemonade.Core;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using WW.Cad.Model.Entities;
using Lemonade;

namespace ZenbeNex.IO{

	public class EntityConvertorCollection : EntityConvertor{
		/// <summary>
		/// Keyed by the type strings below. ToFigure looks up entity.EntityType, so a key must
		/// match that string exactly to be found.
		/// </summary>
		readonly ObjectPool<string, ICadEntityConvertor> m_convertorPool;

		public const string DXF_POLYLINE = "POLYLINE";
		public const string DXF_LINE = "LINE";
		public const string DXF_CIRCLE = "CIRCLE";
		public const string DXF_TEXT = "TEXT";
		public const string DXF_HATCH = "HATCH";
		public const string DXF_SOLID = "SOLID";
		public const string DXF_ARC = "ARC";
		public const string DXF_LWPOLYLINE = "LWPOLYLINE";
		public const string DXF_SPLINE = "SPLINE";
		public const string DXF_INSERT = "INSERT";
		public const string DXF_MLINE = "MLINE";
		public const string DXF_ELLIPSE = "ELLIPSE";
		public const string DXF_ATTRIBUTE = "ATTDEF";
		public const string DXF_RICH_ONE_LINE = "ONE_LINE";
		public const string DXF_RICH_TWO_LINE = "TWO_LINE";
		public const string DXF_POINT = "POINT";
		public const string DXF_MTEXT = "MTEXT";
		public const string DXF_LEADER = "LEADER";
		public const string DXF_MLEADER = "MULTILEADER";
		public const string DXF_OLE2_FRAME = "OLE2FRAME";
		public const string DXF_IMAGE = "IMAGE";
		public const string DXF_ACAD_TABLE = "ACAD_TABLE";
		public const string DXF_DIMENSION = "DIMENSION";

		/// <summary>
		/// Registration happens once here, and the same converter instance serves every ToFigure
		/// call for its type, so any state it holds persists between entities.
		/// </summary>
		public EntityConvertorCollection( ICadPresentor cp ) : base( cp ){
			m_convertorPool = new ObjectPool<string, ICadEntityConvertor>();
			m_convertorPool.Register( DXF_POLYLINE, new PolylineConvertor( cp ) );
			m_convertorPool.Register( DXF_LINE, new LineConvertor() );
			m_convertorPool.Register( DXF_CIRCLE, new CircleConvertor( cp ) );
			m_convertorPool.Register( DXF_TEXT, new TextConvertor( cp ) );
			m_convertorPool.Register( DXF_HATCH, new HatchConvertor( cp ) );
			m_convertorPool.Register( DXF_SOLID, new SolidConvertor( cp ) );
			m_convertorPool.Register( DXF_ARC, new ArcConvertor() );
			m_convertorPool.Register( DXF_LWPOLYLINE, new LwPolylineConvertor( cp ) );
			m_convertorPool.Register( DXF_SPLINE, new SplineConvertor() );
			m_convertorPool.Register( DXF_INSERT, new InsertConvertor( cp, this ) );
			m_convertorPool.Register( DXF_MLINE, new MultiLineConvertor( cp ) );
			m_convertorPool.Register( DXF_ELLIPSE, new EllipseConvertor( cp ) );
			m_convertorPool.Register( DXF_ATTRIBUTE, new AttributeConvertor( cp ) );
			m_convertorPool.Register( DXF_POINT, new PointConvertor() );
			m_convertorPool.Register( DXF_MTEXT, new MultiTextConvertor( cp ) );
			m_convertorPool.Register( DXF_LEADER, new LeaderConvertor( cp ) );
			m_convertorPool.Register( DXF_MLEADER, new MultiLeaderConvertor( cp ) );
			m_convertorPool.Register( DXF_OLE2_FRAME, new Ole2FrameConvertor() );
			m_convertorPool.Register( DXF_IMAGE, new ImageConvertor() );
			m_convertorPool.Register( DXF_ACAD_TABLE, new TableConvertor( cp ) );
			m_convertorPool.Register( DXF_DIMENSION, new DimensionConvertor( cp ));
		}

		/// <summary>
		/// The class declares no IDisposable, so the owner must call this explicitly; converters
		/// that are not IDisposable are skipped.
		/// </summary>
		public void Dispose(){
			IEnumerable<ICadEntityConvertor> convertors = m_convertorPool.GetValues();
			foreach ( ICadEntityConvertor convertor in convertors ){
				IDisposable dis = convertor as IDisposable;
				if ( dis != null ) dis.Dispose();
			}
		}

		/// <summary>
		/// Dxf Entity를 변환하여 IFigure 를 생성한다.
		/// </summary>
		/// <param name="entity"> Dxf Entity </param>
		/// <param name="iti"> Transform 속성 </param>
		/// <param name="dbgFigures"> 디버깅용 IFigure가 들어갈 리스트</param>
		/// <returns> 변환된 IFigure </returns>
		public IFigure ToFigure( DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures ){
			// An unregistered type is logged and gives null. A converter that returns null also
			// gives null, and no name is set.
			if ( m_convertorPool.Contains( entity.EntityType ) ){
				ICadEntityConvertor convertor = m_convertorPool.GetValue( entity.EntityType );
				IFigure fig = convertor.Convert( entity, iti, dbgFigures );
				if ( fig != null ){
					// The handle becomes the figure's UniqueName in upper-case hex, e.g. 255 gives
					// "FF". Convert.ToInt32 throws for a handle above int.MaxValue.
					int hnd = Convert.ToInt32( entity.Handle );
					string shnd = string.Format( "{0:X}", hnd );
					fig.UniqueName = shnd;
				}
				return fig;
			} else {
				WriteLineWrapper.Println( "Don't translate entity : " + entity.EntityType );
				return null;
			}
		}
	}

}
