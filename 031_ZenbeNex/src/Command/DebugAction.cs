/*
 * Writes a framed block to debug output naming an action, whether it is execute or undo, and the
 * figure's full type name and unique name. Debug.WriteLine calls are compiled only in DEBUG
 * builds. A null figure throws at GetType.
 */
using System.Diagnostics;

namespace ZenbeNex.Command
{
    static class DebugAction
    {
        public static void PrintOut(string actionName, BaseFigure figure, bool undo)
        {
            Debug.WriteLine("");
            Debug.WriteLine("+----------------------------------------------------+");
            Debug.WriteLine("Action name : " + actionName);
            if (undo) Debug.WriteLine("Category    : UnExecute");
            else Debug.WriteLine("Category    : Execute");

            var type = figure.GetType();
            Debug.WriteLine("Figure type : " + type.FullName);
            Debug.WriteLine("Figure ID   : " + figure.UniqueName);
            Debug.WriteLine("+----------------------------------------------------+");
            Debug.WriteLine("");
        }
    }
}
