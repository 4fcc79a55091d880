/*
 * Turns every top-level entity of a loaded DXF model into a figure through a convertor collection,
 * stamping figure properties on each result. One Convert call disposes both the convertors and the
 * model, so each instance serves a single conversion.
 */
using System;
using System.Collections.Generic;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using DxfUtil = WW.Cad.Model.Entities.DxfEntityExtensions;
using Cad = ZenbeNex;

namespace ZenbeNex.IO
{
    public class AutoCadFileToFigureConverter : IFigureConverter
    {
        private readonly DxfModel m_dxfModel;
        private readonly EntityConvertorCollection m_convertCollection;

        private List<Cad.IFigure> m_debugFigures;

        public AutoCadFileToFigureConverter(ICadPresentor cadPresentor, DxfModel dxfModel)
        {
            m_dxfModel = dxfModel;
            m_debugFigures = new List<Cad.IFigure>();
            m_convertCollection = new EntityConvertorCollection(cadPresentor);
        }

        public IList<Cad.IFigure> Convert()
        {
            var results = new List<Cad.IFigure>();
            if (null == m_dxfModel)
                return results;

            // One transform object is shared across all top-level entities.
            InsertTransformInfo iti = new InsertTransformInfo();
            foreach (var dxfEntity in m_dxfModel.Entities)
            {
                // The growing results list is passed along, so a convertor can add figures to it
                // directly.
                var result = m_convertCollection.ToFigure(dxfEntity, iti, results);
                if (null != result)
                {
                    // Only non-null results are kept; entity types that are not handled are
                    // dropped here.
                    m_convertCollection.SetFigureProperties(result, null, dxfEntity);
                    results.Add(result);
                }
            }
            m_convertCollection.Dispose();
            m_dxfModel.Dispose();
            return results;
        }


        private void AddDbgFiguresOnAttribute(DxfAttributeDefinition attr)
        {
        }

    }
}
