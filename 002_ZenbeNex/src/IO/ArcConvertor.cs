/*
 * Converts a DXF arc into an ArcFigure, applying the scale of the block insert it comes from. With
 * both scales positive, the centre and radius are simply scaled. A negative scale mirrors the arc,
 * so its end angles are recomputed from mirrored points on a unit circle and swapped if needed.
 */
using System.Collections.Generic;

using WW.Cad.Model.Entities;

using ZenbeNex.Util;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
namespace ZenbeNex.IO
{
    public class ArcConvertor : ICadEntityConvertor
    {
        #region ICadEntityConvertor 成员

        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            // The entity must be a DxfArc; any other type leaves arc null.
            DxfArc arc = entity as DxfArc;

            double cx = arc.Center.X;                               //圆弧中心点
            double cy = arc.Center.Y;
            double radius = arc.Radius;                             //半径

            double sa = MathUtil.RadianToDegree(arc.StartAngle);    //转换为角度制
            double ea = MathUtil.RadianToDegree(arc.EndAngle);

            double sx = iti.SX;                                     //图块插入时的比例
            double sy = iti.SY;
            // A zero scale also takes the mirror branch, where its sign stays +1.
            if (sx > 0 && sy > 0)                                   //图块插入时比例大于零
                return new ArcFigure(cx * sx, cy * sy, radius * sx, sa, ea);
            else                                                    //图块插入时比例小于零
            {
                double absX = System.Math.Abs(sx);
                PointD p1 = GeometryUtil.GetRotatePointByAngle(0, 0, 1, 0, sa);     //圆弧起点
                PointD p2 = GeometryUtil.GetRotatePointByAngle(0, 0, 1, 0, ea);     //圆弧终点
                double sweepAngle = GeometryUtil.GetSweepAngle(sa, ea);             //扫掠角
                PointD pm = GeometryUtil.GetRotatePointByAngle(0, 0, 1, 0, sa + sweepAngle * 0.5);  //圆弧中点
                //1 原点 2 x轴上一个点， 3角度 4 , 5 x轴上一点绕(1)旋转3角度后的点坐标
                double signX = 1, signY = 1;

                // Only the sign of each scale matters here; the sizes are applied to the centre
                // and radius on return.
                if (sx < 0) signX = -1;
                if (sy < 0) signY = -1;
                p1.X = p1.X * signX;
                p1.Y = p1.Y * signY;
                p2.X = p2.X * signX;
                p2.Y = p2.Y * signY;
                pm.X = pm.X * signX;
                pm.Y = pm.Y * signY;
                double a = GeometryUtil.GetAngle(0, 0, p1.X, p1.Y);                     //接收一个直线上的两点， 计算与x轴正方向的夹角。
                double a1 = GeometryUtil.GetAngle(0, 0, p2.X, p2.Y);

                // Mirroring turns the arc the other way, so the mirrored midpoint picks which of
                // the two arcs between a and a1 is the real one. E.g. sa=0, ea=90, sx=-1: start
                // maps to 180, end to 90, midpoint to 135, and a swap gives 90 to 180.
                if (!GeometryUtil.IsPointOnArc(pm, 0, 0, 1, a, a1))                     //圆弧中点不在圆弧上
                    GeometryUtil.Swap(ref a, ref a1);                                   //调换圆弧起点和终点
                // The radius uses only the size of sx; sy does not affect it.
                return new ArcFigure(cx * sx, cy * sy, radius * absX, a, a1);
            }
        }

        #endregion
    }
}
