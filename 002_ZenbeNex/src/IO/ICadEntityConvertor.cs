/*
 * Converts one DXF entity into a figure, given its insert transform.
 */
using System.Collections.Generic;
using WW.Cad.Model.Entities;

namespace ZenbeNex.IO
{
    public interface ICadEntityConvertor
    {
        IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures);
    }
}
