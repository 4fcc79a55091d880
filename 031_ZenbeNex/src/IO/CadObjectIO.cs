/*
 * Converts DXF arc entities and attribute-definition entities into figures. ArcConvertor scales
 * the center and radius by the insert scale. When either scale factor is negative, it mirrors the
 * start and end angles and keeps the arc on the mirrored side. AttributeConvertor drops invisible
 * or empty definitions and passes the rest, with their stroke color, to a TextConvertor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using WW.Cad.Model.Entities;
using Lemonade.Mathmatics;
using ZenbeNex.Model.Figure;
using WW.Cad.Model;
using ZenbeNex.Util;
using WW.Cad.Geometry;
// using Lemonade.Geometry; (no file declares this namespace)
using WW.Cad.Model.Tables;
using WW.Cad.Base;
using ZenbeNex.Kernel;
using WW.Cad.Drawing;

namespace ZenbeNex.IO
{
    public class ArcConvertor : ICadEntityConvertor
    {
        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            DxfArc a = entity as DxfArc;
            double cx = a.Center.X;
            double cy = a.Center.Y;
            double r = a.Radius;

            // The entity angles are converted to degrees here, the unit ArcFigure and the
            // GeometryUtil angle helpers are given in this method.
            double stAngle = MathUtil.RadianToDegree(a.StartAngle);
            double enAngle = MathUtil.RadianToDegree(a.EndAngle);


            double sx = iti.SX;
            double sy = iti.SY;

            // With both scales positive, the radius is scaled by sx alone, so a different sy
            // changes only the center's Y.
            if (sx > 0 && sy > 0) return new ArcFigure(cx * sx, cy * sy, r * sx , stAngle, enAngle);

            //拡大が負の図形のパターン
            double absScaleX = Math.Abs(sx);
            // Unit vectors at the start angle, the end angle and the middle of the sweep are
            // flipped on each axis whose scale is negative, and the angles are recomputed from
            // them. For example, an arc from 0° to 90° with sx = -1 gives a start of 180°, an end
            // of 90° and a middle of 135°.
            PointD antiVector1 = GeometryUtil.GetRotatePointByAngle(0, 0, 1, 0, stAngle);
            PointD antiVector2 = GeometryUtil.GetRotatePointByAngle(0, 0, 1, 0, enAngle);
            double sweepAngle = GeometryUtil.GetSweepAngle(stAngle, enAngle);
            PointD antiVectorCenter = GeometryUtil.GetRotatePointByAngle(0, 0, 1, 0, stAngle + sweepAngle * 0.5);

            double xk = 1;
            double yk = 1;
            if (sx < 0) xk = -1;
            if (sy < 0) yk = -1;

            antiVector1.X = antiVector1.X * xk;
            antiVector1.Y = antiVector1.Y * yk;
            antiVector2.X = antiVector2.X * xk;
            antiVector2.Y = antiVector2.Y * yk;
            antiVectorCenter.X = antiVectorCenter.X * xk;
            antiVectorCenter.Y = antiVectorCenter.Y * yk;

            double newStAngle = GeometryUtil.GetAngle(0, 0, antiVector1.X, antiVector1.Y);
            double newEnAngle = GeometryUtil.GetAngle(0, 0, antiVector2.X, antiVector2.Y);
            // Mirroring can reverse the direction of the arc. If the mirrored middle point is not
            // on the arc from the new start to the new end, the two angles are swapped.
            if (!GeometryUtil.IsPointOnArc(antiVectorCenter, 0, 0, 1, newStAngle, newEnAngle))
            {
                GeometryUtil.Swap(ref newStAngle, ref newEnAngle);
            }

            // The center keeps the signed scale, so it lands at its mirrored position. The radius
            // uses |sx| so it stays positive.
            return new ArcFigure(cx * sx, cy * sy, r * absScaleX, newStAngle, newEnAngle);
  
        }
    }


    /// <summary>
    /// 属性定義から図形情報のクラスに変換をおこなうクラスです。
    /// </summary>
	public class AttributeConvertor : EntityConvertor , ICadEntityConvertor
	{
        private readonly TextConvertor m_txtConvertor;

		/// <summary>
		/// The TextConvertor gets the same presenter as the base class.
		/// </summary>
		public AttributeConvertor(ICadPresentor cp ) : base(cp )
		{
		    m_txtConvertor = new TextConvertor(cp);
		}

		#region ICadEntityConvertor メンバ
        /// <summary>
		/// 与えられたエンティティを図形情報のクラスに変換します。
		/// </summary>
		/// <param name="entity">
		/// 変換対象のエンティティ
		/// </param>
		/// <returns>
		/// 変換されたFigure
		/// </returns>
		public IFigure Convert(DxfEntity entity , InsertTransformInfo iti, List<IFigure> dbgFigures)
		{
			DxfAttributeDefinition a = entity as DxfAttributeDefinition;

			// Invisible definitions and empty texts yield null, so no figure is produced for them.
			if (a.Invisible == true) return null;
			string txtVal = a.Text;
			if( string.IsNullOrEmpty(txtVal) )	return null;
			// The stroke color comes from the base EntityConvertor. TextConvertor then builds the
			// text figure with the insert transform.
			Color strokeColor = GetStrokeColor(a);

			BaseFigure t = m_txtConvertor.GetText(a, txtVal, strokeColor, iti, dbgFigures);
			return t;
		}
		#endregion
	}
}
