/*
 * Declares Office's tri-state option values, which Shapes.AddPicture takes for its link and save
 * flags.
 */
namespace Microsoft.Office.Core
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("2DF8D04C-5BFA-101B-BDE5-00AA0044DE52")]
    [TypeIdentifier]
    [CompilerGenerated]
    public enum MsoTriState
    {
        msoCTrue = 1,
        msoFalse = 0,
        msoTriStateMixed = -2,
        msoTriStateToggle = -3,
        msoTrue = -1
    }
}
