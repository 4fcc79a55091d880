using System;
using System.Collections.Generic;
// using Lemonade.Extension; (no file declares this namespace)
using Lemonade.Mathmatics;
using System.Drawing;
using WW.Cad.Model.Entities;

namespace ZenbeNex.IO
{
    /// <summary>
    /// Represents an ole2 frame converter.
    /// </summary>
    public class Ole2FrameConvertor : ICadEntityConvertor
    {
        Dictionary<string, Pair<string, Image>> m_imgPool = new Dictionary<string, Pair<string, Image>>();

        /// <summary>
        /// Converts.
        /// </summary>
        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            // 暂时将OLE2Frame 转换为Nothing, 通过调研目前为不是很重要的图形暂不支持
            return null;
        }
    }
}
