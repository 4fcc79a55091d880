/*
 * Defines the ProgramType enumeration, whose only member is Total, with value zero.
 */
using System.Windows.Forms;

namespace CADVizorSetting.Module
{
    public enum ProgramType
    {
        Total,
    }

}
