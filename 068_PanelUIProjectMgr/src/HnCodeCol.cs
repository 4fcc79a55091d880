/*
 * Named zero-based column positions, so code can index columns by name instead of bare numbers.
 */
using System.Windows.Forms;

namespace PanelUI.ProjectMgr
{
    #region 列索引
    public class HnCodeCol
    {
        public const int Name = 0;
        public const int Desc = 1;
        public const int RowId = 2;
        public const int OldName = 3;
    }
    #endregion



   
}
