using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System;
using System.Xml;

namespace Migration.Logic.IO
{
    //--  <PropertiedGraphics id="348406721BBF4134B0534F061EF9DD7433A2" anchor="false">
    //<GraphicsGroup id="348406721BBF4134B0534F061EF9DD7433A2" symbol="None">
    //<Polygon thickness="0.3543307" fill="true" stroke="true" fillColour="4226713030" strokeColour="4226713030" lineStyle="Dot" pattern-colour="White" id="E61F95CDC9FD1D8BD42D09BF680FF4C761DB" x="0" y="0">
    //  <corner index="0" x="37" y="-11" />
    //  <corner index="1" x="42" y="-11" />
    //  <corner index="2" x="42" y="-13" />
    //  <corner index="3" x="37" y="-13" />
    //</Polygon>
    //</GraphicsGroup>
    //</PropertiedGraphics>

    public class CHS_PolygonConverter : CHS_GeomConverter
    {
        /// <summary>
        /// Produces a closed polyline from the node's points.
        /// </summary>
        public IFigure Convert(XmlNode node, Container.L_Diagram d, CHS_Matrix mat)
        {
            var pts = CHS_Convertor.GetPolylinePoints(node, d);
            // With a null matrix the points are left as read from the node.
            if (mat != null) CHS_Convertor.Transform(ref pts, mat);
            PolylineFigure f = new PolylineFigure(pts) {IsClosed = true};

            return f;
        }
    }
}
