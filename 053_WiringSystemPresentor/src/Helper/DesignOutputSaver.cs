using System.Windows.Forms;
using DevExpress.XtraEditors;
// using WiringSystem.Model.Attribute; (no file declares this namespace)
// using WiringSystem.Model.PartReport; (no file declares this namespace)
using WiringSystem.Presentor.Management;
using WiringSystem.Model.Parts;

namespace WiringSystem.Presentor.Helper
{
    /// <summary>
    /// Keeps a part-number output and a design passed in by the caller.
    /// </summary>
    public class DesignOutputSaver
    {
        private PartNumberDesingOutput m_partNumberDesignOutput;
        private IHarnessDesign m_harnessDesign;

        public DesignOutputSaver(PartNumberDesingOutput pdo, IHarnessDesign design)
        {
            m_partNumberDesignOutput = pdo;
            m_harnessDesign = design;
        }
    }
}
