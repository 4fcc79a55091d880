/*
 * Turns a DXF attribute definition into a text figure by passing its text and stroke colour to a
 * TextConvertor built on the same presentor. Invisible definitions and those with null or empty
 * text yield null, so no figure is made.
 */
namespace ZenbeNex.IO
{
    using System.Collections.Generic;
    using System.Drawing;

    using WW.Cad.Model.Entities;

    public class AttributeConvertor : EntityConvertor, ICadEntityConvertor
    {
        private readonly TextConvertor m_txtConvertor;

        public AttributeConvertor(ICadPresentor cp) : base(cp)
        {
            this.m_txtConvertor = new TextConvertor(cp);
        }

        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            // The entity must be a DxfAttributeDefinition; any other type leaves ad null and the
            // next line throws.
            DxfAttributeDefinition ad = entity as DxfAttributeDefinition;

            if (ad.Invisible)
                return null;

            string txt = ad.Text;
            if (string.IsNullOrEmpty(txt))
                return null;

            System.Drawing.Color sc = this.GetStrokeColor(ad);

            BaseFigure f = this.m_txtConvertor.GetText(ad, txt, sc, iti, dbgFigures);

            return f;
        }
    }
}
