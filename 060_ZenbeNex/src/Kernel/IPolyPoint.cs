/*
 * Declares a point list that is replaced whole through Points or SetPoints, or read and written by
 * index. It also exposes a count, a read-only SubFitBoxes list and an IsClosed flag.
 */
namespace ZenbeNex.Kernel
{
    using Lemonade.Mathmatics;
    using System.Collections.Generic;
    public interface IPolyPoint
    {
        /// <summary>
        /// 节点集
        /// </summary>
        PointD[] Points { get; set; }

        void SetPoints(PointD[] points);

        PointD GetPointAt(int index);

        double GetPointX(int index);

        double GetPointY(int index);

        void SetPointAt(PointD point,int index );

        /// <summary>
        /// 取得节点数
        /// </summary>
        int NumOfPoints {get;}

        IList<IRectangle2D> SubFitBoxes { get; }

        bool IsClosed { get; set; }
    }
}
