using System;
using System.Collections.Generic;
using WW.Cad.Model.Entities;
using Zenrevex.Geometry;
using Zenrevex.Geometry.Segment;
using Zenrevex.Geometry.Shapes;
using Zenrevex.Mathmatics;
using WW.Cad.Model;
using Zenrevex.Mathmatics.Triangle;
using Zenrevex.Geometry.Figures;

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
