/*
 * Contracts for three roles: a keyword name search with case and exact-match options, a single
 * action whose Do reports success, and fore colors for table-layout and bottom-panel controls.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ProjectSystem
{
    public interface INameFinder
    {
        bool Find(string lueString, bool optionChanged, bool exactMatch, bool upperLowerSeparation, out string result);
        void Init();
        bool Clear(bool changeKeyword);
        string KeyWord { get; set; }
    }
    public interface IProjectAction
    {
        bool Do();
    }
    public interface IStageControl
    {
        void TableLayoutForeColor(Control ctrl, Color color);
        void BottomPanelForeColor(Control ctrl, Color color);
    }
}
