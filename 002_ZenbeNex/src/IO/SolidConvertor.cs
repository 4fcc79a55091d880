/*
 * Turns a WW.Cad solid entity into a FillPolylineFigure in the entity's stroke colour, scaling
 * each corner by the insert's X and Y factors.
 */
using System.Collections.Generic;
using WW.Cad.Model.Entities;
using WW.Math;

namespace ZenbeNex.IO
{
	public class SolidConvertor : EntityConvertor, ICadEntityConvertor
    {
        public SolidConvertor(ICadPresentor cp)
            : base(cp)
        {
        }

		#region ICadEntityConvertor Members

		public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
		{
			var sx = iti.SX;
			var sy = iti.SY;

			var solid = entity as DxfSolid;

			var plist = new List<Lemonade.Mathmatics.PointD>();
			foreach (var p in solid.Points)
			{
				plist.Add(new Lemonade.Mathmatics.PointD(p.X * sx, p.Y * sy));
			}

			// DXF solids list their third and fourth corners in zigzag order. Swapping them makes
			// an outline, so (0,0), (1,0), (0,1), (1,1) becomes (0,0), (1,0), (1,1), (0,1).
			if (solid.Points.Count >= 4)
			{
				var temp = new Lemonade.Mathmatics.PointD(plist[2]);
				var temp2 = new Lemonade.Mathmatics.PointD(plist[3]);
				plist[2] = temp2;
				plist[3] = temp;
			}


			System.Drawing.Color stroke = GetStrokeColor(solid);

			return new FillPolylineFigure(plist.ToArray(), stroke, false);
		}

		#endregion
	}
}
