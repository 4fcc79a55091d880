using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System;
using System.Xml;

namespace Migration.Logic.IO
{
    //<Rectangle thickness="0.3543307" fill="false" stroke="true" fillColour="4278225366" strokeColour="4278225366" lineStyle="Solid" pattern-colour="White" id="3225E38ABFD35685F4F8EB41C16032404857" rotation="0" x="0" y="0">
    //  <insertionPoint x="21" y="-7" />
    //  <extents x="1" y="1" />
    //</Rectangle>

    //<Rectangle thickness="0.3543307" fill="false" stroke="true" strokeColour="16" lineStyle="Solid" pattern-colour="White" id="2126289894BA4C0357B53AADAE4E00C6CEE2" x="0" y="0">
    //  <insertionPoint x="48" y="-5" />
    //  <extents x="2" y="2" />
    //</Rectangle>

    //<PropertiedGraphics id="310927AB9ACB2EB1507EE99FACFEE6265413" anchor="false">
    //<GraphicsGroup id="310927AB9ACB2EB1507EE99FACFEE6265413" symbol="None">
    //<Rectangle thickness="0.3543307" fill="false" stroke="true" fillColour="4226713030" strokeColour="4226713030" lineStyle="Dot" pattern-colour="White" id="7E12677E0EC1428B450A17B32268C2D4687C" rotation="0" x="12" y="-11">
    //  <insertionPoint x="12" y="-11" />
    //  <extents x="31" y="2" />
    //</Rectangle>
    //</GraphicsGroup>
    //</PropertiedGraphics>

    public class CHS_RectConverter : CHS_GeomConverter
    {
        /// <summary>
        /// Reused rectangle filled by GetRectangle and Transform on each call.
        /// </summary>
        private Rectangle2D m_rectangle;

        public CHS_RectConverter()
        {
            m_rectangle = new Rectangle2D(0, 0, 0, 0);
        }

        public IFigure Convert(XmlNode node, Container.L_Diagram d, CHS_Matrix mat)
        {
            CHS_Convertor.GetRectangle(node, d, ref m_rectangle);
            // A null matrix keeps the insertion point and extents as read; in the third sample the
            // node's x,y equals its insertion point.
            if (mat != null) CHS_Convertor.Transform(ref m_rectangle, mat);

            // The figure is built from the shared rectangle right after it is filled, so each call
            // has to finish before the next overwrites it.
            RectangleFigure f = new RectangleFigure(m_rectangle);
            return f;
        }
    }
}
