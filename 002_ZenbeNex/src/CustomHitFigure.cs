/*
 * Subclass of CompoundFigure that adds no behaviour of its own; both constructors pass straight to
 * the base, one with a figure list and one empty.
 */
using System.Collections.Generic;

using ZenbeNex.Kernel;
using ZenbeNex.View;

namespace ZenbeNex
{
    public class CustomHitFigure : CompoundFigure
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="figures">矢量图元列表</param>
        public CustomHitFigure(IEnumerable<IFigure> figures) : base(figures)
        {
        }

        public CustomHitFigure() : base()
        {
        }
    }
}
