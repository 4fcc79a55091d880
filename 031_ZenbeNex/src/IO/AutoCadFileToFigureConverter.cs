/*
 * Turns each top-level entity of a loaded WW.Cad DxfModel into a figure. Each entity goes to an
 * EntityConvertorCollection, which builds the figure and then copies display properties onto it.
 * One InsertTransformInfo is shared by every entity in the pass. At the end of Convert, both the
 * converter collection and the model given to the constructor are disposed, so neither should be
 * used afterwards.
 */
using System.Collections.Generic;
using WW.Cad.IO;
using WW.Cad.Model;
using ZenbeNex.Control;
using System.Windows.Forms;
using ZenbeNex.View;


namespace ZenbeNex.IO
{
    public class AutoCadFileToFigureConverter: IFigureConverter
    {
        DxfModel m_dxfModel;
        EntityConvertorCollection m_convertCollection;

        private List<IFigure> m_debugFigures; //for debug

        public AutoCadFileToFigureConverter(ICadPresentor cadPresentor, DxfModel dxfModel)
        {
            this.m_dxfModel = dxfModel;
            this.m_debugFigures = new List<IFigure>();
            this.m_convertCollection = new EntityConvertorCollection(cadPresentor);
        }

        public IList<IFigure> Convert()
        {
            // A null model gives an empty list, and nothing is disposed on that path.
            if (this.m_dxfModel == null)
                return new List<IFigure>();
            var figureCollection = new List<IFigure>();
            var ipi = new InsertTransformInfo();
            
            foreach (var entity in this.m_dxfModel.Entities)
            {
                var figure = this.m_convertCollection.ToFigure(entity, ipi, figureCollection);
                // Entities for which no figure is produced are left out of the result. For a
                // non-insert entity, item is null and only the raw entity carries its properties.
                if (figure != null)
                {
                    var item = entity as WW.Cad.Model.Entities.DxfInsert;
                    this.m_convertCollection.SetFigureProperties(figure,item,entity);
                    figureCollection.Add(figure);                    
                }
            }

            m_convertCollection.Dispose();
            m_dxfModel.Dispose();

            return figureCollection;
        }
    }
}
