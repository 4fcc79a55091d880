/*
 * Holds an insertion point and a list of figures to move. The constructor starts the point at (0,
 * 0) and the list empty, so callers can add to Moves straight away.
 */
using System.Collections.Generic;
using ZenbeNex;

namespace CircuitDesignPresentor.Create
{
    /// <summary>
    /// 用于插入空腔的辅助类
    /// </summary>
    public class InsertCavityInfo
    {
        public InsertCavityInfo()
        {
            this.InsertX = 0;
            this.InsertY = 0;
            this.Moves = new List<IFigure>();
        }

        /// <summary>
        /// 插入x坐标
        /// </summary>
        public double InsertX { get; set; }
        /// <summary>
        /// 插入y坐标
        /// </summary>
        public double InsertY { get; set; }
        /// <summary>
        /// 移动节点
        /// </summary>
        public List<IFigure> Moves { get; set; }
    }
}
