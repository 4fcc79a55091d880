/*
 * Point entities are not converted; Convert returns null for every input.
 */
namespace ZenbeNex.IO
{
    using System;
    using System.Collections.Generic;
    using WW.Cad.Model.Entities;

    public class PointConvertor : ICadEntityConvertor
    {
        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            return null;
        }
    }
}
