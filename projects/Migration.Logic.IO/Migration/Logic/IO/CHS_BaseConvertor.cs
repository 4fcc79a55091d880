// Written from its callers (CHS_ConductorConvertor, CHS_SpliceConvertor and CHS_PropertiedGraphicConvertor of
// 019_MigrationLogicIO, which derive from it and read m_project, m_design, m_diagram and m_cad): no file of the tree held it.
using Migration.Logic.Container;
using ZenbeNex;

namespace Migration.Logic.IO
{
    /// <summary>
    /// What every CHS schematic converter works on: the project and design being imported, the
    /// diagram the elements belong to (its scale turns XML units into drawing units) and the CAD
    /// presentor whose view measures texts (null when nothing is shown).
    /// </summary>
    public abstract class CHS_BaseConvertor
    {
        protected L_Project m_project;
        protected L_Design m_design;
        protected L_Diagram m_diagram;
        protected ICadPresentor m_cad;

        protected CHS_BaseConvertor(L_Project project, L_Design design, L_Diagram diagram, ICadPresentor cad)
        {
            m_project = project;
            m_design = design;
            m_diagram = diagram;
            m_cad = cad;
        }

        public L_Diagram Diagram
        {
            get { return m_diagram; }
            set { m_diagram = value; }
        }
    }
}
