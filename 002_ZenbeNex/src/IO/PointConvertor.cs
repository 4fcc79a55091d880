using System;
using System.Collections.Generic;
using WW.Cad.Model.Entities;
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Geometry.Segment; (no file declares this namespace)
// using Lemonade.Geometry.Shapes; (no file declares this namespace)
using Lemonade.Mathmatics;
using WW.Cad.Model;
// using Lemonade.Mathmatics.Triangle; (no file declares this namespace)
// using Lemonade.Geometry.Figures; (no file declares this namespace)

namespace ZenbeNex.IO
{
    public class PointConvertor : ICadEntityConvertor
    {
        #region ICadEntityConvertor Members

        /// <summary>
        /// Imported point entities always yield no figure; callers must accept null from this
        /// convertor.
        /// </summary>
        public IFigure Convert(WW.Cad.Model.Entities.DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            return null;
        }

        #endregion

    }
}
