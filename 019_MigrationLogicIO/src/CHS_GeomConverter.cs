/*
 * Declares one operation that turns an XML node into an IFigure, given an L_Diagram and parent
 * CHS_Matrix.
 */
using System;
using System.Xml;
using Migration.Logic.Container;
using ZenbeNex;


namespace Migration.Logic.IO {
    public interface CHS_GeomConverter {
        IFigure Convert(XmlNode node, L_Diagram d, CHS_Matrix parentMat);
    }
}
