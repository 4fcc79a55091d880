using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System;
using System.Xml;


namespace Migration.Logic.IO
{
    //--- <PropertiedGraphics anchor="false" id="3225B7B6DC494F87BEC462A47473449D9BDF">
    //<GraphicsGroup id="3225B7B6DC494F87BEC462A47473449D9BDF" symbol="None">
    //<Polyline x="0" y="0" id="16F38A4643333C66F4CBE20C7789DE476251" lineStyle="Solid" pattern-colour="Black">
    //	<vertex x="18.99999829659192" y="-0.0000283024710001238" />
    //	<vertex x="16.99999829659192" y="-2.000010111041037" />
    //	<vertex x="14.99999829659192" y="1.9999897889410038" />
    //	<vertex x="13.99999829659192" y="0.00001288283699533004" />
    //</Polyline>
    //</GraphicsGroup>
    //</PropertiedGraphics>

    public class CHS_PolylineConverter : CHS_GeomConverter
    {
        /// <summary>
        /// Produces an open polyline from the node's vertices, moved into parent coordinates when a
        /// matrix is given.
        /// </summary>
        public IFigure Convert(XmlNode node, Container.L_Diagram d, CHS_Matrix mat)
        {
            var pts = CHS_Convertor.GetPolylinePoints(node, d);
            // With a null matrix the points are left as read from the node.
            if (mat != null) CHS_Convertor.Transform(ref pts, mat);

            PolylineFigure f = new PolylineFigure(pts);
            return f;
        }
    }
}
