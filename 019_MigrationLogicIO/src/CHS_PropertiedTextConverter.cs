/*
 * Reads propertied-text info from a node into a CHS_PropertiedText that is reused across calls.
 * CHS_AttrTextConvertor then turns it into a figure, using the view handler, which may be null.
 * The matrix argument is not used.
 */
using ZenbeNex;
using ZenbeNex.View;
using System.Collections.Generic;
using System.Xml;

namespace Migration.Logic.IO
{
    public class CHS_PropertiedTextConverter : CHS_GeomConverter
    {
        private CHS_PropertiedText m_propertyTxt;
        private IViewHandler m_vh;
        /// <summary>
        /// This list is shared by every call on this instance and is never cleared here.
        /// </summary>
        List<IFigure> m_dbgFigures = new List<IFigure>();
        public CHS_PropertiedTextConverter(IViewHandler vh)
        {
            m_vh = vh;
            m_propertyTxt = new CHS_PropertiedText();
        }

        public IFigure Convert(XmlNode node, Container.L_Diagram d, CHS_Matrix mat)
        {
            CHS_Convertor.GetPropertiedTextInfo(node, d, ref m_propertyTxt);
            IFigure cf1 = CHS_AttrTextConvertor.ToPropertiedTextOnSingle(m_propertyTxt, m_vh, m_dbgFigures);
            return cf1;
        }
        
    }
}
