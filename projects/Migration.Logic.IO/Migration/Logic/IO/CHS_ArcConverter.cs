// Written from its callers (CHS_CommentSymbolConvertor and CHS_PropertiedGraphicConvertor of 019_MigrationLogicIO, which
// register it for arc elements next to CHS_RectConverter and the other CHS_GeomConverter classes): no file of the
// tree held it. It follows CHS_RectConverter and the arc branch of CHS_SpliceConvertor.ConvertSchem.
using System.Xml;
using ZenbeNex;
using ZenbeNex.Kernel;

namespace Migration.Logic.IO
{
    /// <summary>Turns an arc element into an arc figure placed by the owner's matrix.</summary>
    public class CHS_ArcConverter : CHS_GeomConverter
    {
        private Arc m_arc;

        public CHS_ArcConverter()
        {
            m_arc = new Arc(0, 0, 0, 0, 0);
        }

        public IFigure Convert(XmlNode node, Container.L_Diagram d, CHS_Matrix mat)
        {
            CHS_Convertor.GetArc(node, d, ref m_arc);
            // A null matrix keeps the arc as read.
            if (mat != null) CHS_Convertor.Transform(ref m_arc, mat);

            // The figure is built from the shared arc right after it is filled.
            return new ArcFigure(m_arc);
        }
    }
}
