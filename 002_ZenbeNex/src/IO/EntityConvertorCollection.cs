/*
 * Dispatches each DXF entity to a convertor registered under its entity type name and names the
 * resulting figure after the entity's handle. The pool is filled once in the constructor, with one
 * instance per type, and the insert convertor is given this collection itself. Unregistered types
 * are logged and yield null. Dispose releases every convertor that implements IDisposable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WW.Cad.Model;
using WW.Cad.Model.Tables;
using WW.Cad.Model.Entities;
using ConstValue = ZenbeNex.Resource.ConstValueResource;
using DxfConstValue = WW.Cad.Base.DxfConstantValue;
using Color = System.Drawing.Color;
using ZenbeNex.Kernel;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using CadGeo = Lemonade.Geometry.Graphic;
// using Lemonade.Geometry.Controller; (no file declares this namespace)
using ZenbeNex;

namespace ZenbeNex.IO
{
	public class EntityConvertorCollection : EntityConvertor
	{
        /// <summary>
        /// These names are the keys matched against DxfEntity.EntityType, so each must equal the
        /// type string the library reports.
        /// </summary>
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

		/// <summary>
		/// Holds one convertor per entity type, and that instance is reused for every entity of the
		/// type.
		/// </summary>
		private readonly ObjectPool<string, ICadEntityConvertor> m_convertorPool;
		public EntityConvertorCollection (ICadPresentor cp) : base(cp)
		{
			m_convertorPool = new ObjectPool<string, ICadEntityConvertor>();
            m_convertorPool.Register(DXF_POLYLINE, new PolylineConvertor(cp));
            m_convertorPool.Register(DXF_LINE, new LineConvertor());
            m_convertorPool.Register(DXF_CIRCLE, new CircleConvertor(cp));
            m_convertorPool.Register(DXF_TEXT, new TextConvertor(cp));
            m_convertorPool.Register(DXF_HATCH, new HatchConvertor(cp));
            m_convertorPool.Register(DXF_SOLID, new SolidConvertor(cp));
            m_convertorPool.Register(DXF_ARC, new ArcConvertor());
            m_convertorPool.Register(DXF_LWPOLYLINE, new LwPolylineConvertor(cp));
            m_convertorPool.Register(DXF_SPLINE, new SplineConvertor());
            // The insert convertor is handed this collection as well as the presentor.
            m_convertorPool.Register(DXF_INSERT, new InsertConvertor(cp, this));
            m_convertorPool.Register(DXF_MLINE, new MultiLineConvertor(cp));
            m_convertorPool.Register(DXF_ELLIPSE, new EllipseConvertor(cp));
            m_convertorPool.Register(DXF_ATTRIBUTE, new AttributeConvertor(cp));
            m_convertorPool.Register(DXF_POINT, new PointConvertor());
            m_convertorPool.Register(DXF_MTEXT, new MultiTextConvertor(cp));
            m_convertorPool.Register(DXF_LEADER, new LeaderConvertor(cp));
            m_convertorPool.Register(DXF_MLEADER, new MultiLeaderConvertor(cp));
            m_convertorPool.Register(DXF_OLE2_FRAME, new Ole2FrameConvertor());
            m_convertorPool.Register(DXF_IMAGE, new ImageConvertor());
		}

		public void Dispose ()
		{
			// Convertors that are not IDisposable are skipped; the pool itself is not emptied.
			IEnumerable<ICadEntityConvertor> values = this.m_convertorPool.GetValues ();
			foreach (ICadEntityConvertor current in values) {
				IDisposable disposable = current as IDisposable;
				if (disposable != null) {
					disposable.Dispose();
				}
			}
		}
		public IFigure ToFigure (DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
		{
            if (m_convertorPool.Contains(entity.EntityType))
            {
                ICadEntityConvertor convertor = m_convertorPool.GetValue(entity.EntityType);
                IFigure figure = convertor.Convert(entity, iti, dbgFigures);
                if (figure != null) {
                    // The entity handle becomes the figure's unique name in uppercase hex, so
                    // handle 255 gives "FF". Only non-null figures are named.
                    int id = System.Convert.ToInt32(((DxfHandledObject)entity).Handle);
                    string uniqueName = String.Format("{0:X}", id);
                    figure.UniqueName = uniqueName;
                }
                return figure;
            }
            else
            {
                // Unhandled types are only logged, and the caller gets null to skip.
                WriteLineWrapper.Println("Don't translate entity : " + entity.EntityType);
                return null;
            }
		}
	}
}
