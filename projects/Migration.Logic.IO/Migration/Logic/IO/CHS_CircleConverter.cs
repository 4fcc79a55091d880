// Written from its callers (CHS_CommentSymbolConvertor and CHS_PropertiedGraphicConvertor of 019_MigrationLogicIO, which
// register it for circle elements next to CHS_RectConverter and the other CHS_GeomConverter classes): no file of the
// tree held it. It follows CHS_RectConverter and the circle branch of CHS_SpliceConvertor.ConvertSchem.
using System.Xml;
using ZenbeNex;
using ZenbeNex.Kernel;

namespace Migration.Logic.IO
{
    /// <summary>Turns a circle element into a circle figure placed by the owner's matrix.</summary>
    public class CHS_CircleConverter : CHS_GeomConverter
    {
        private Circle m_circle;

        public CHS_CircleConverter()
        {
            m_circle = new Circle(0, 0, 0);
        }

        public IFigure Convert(XmlNode node, Container.L_Diagram d, CHS_Matrix mat)
        {
            CHS_Convertor.GetCircle(node, d, ref m_circle);
            // A null matrix keeps the centre and radius as read.
            if (mat != null) CHS_Convertor.Transform(ref m_circle, mat);

            // The figure is built from the shared circle right after it is filled.
            return new CircleFigure(m_circle);
        }
    }
}
