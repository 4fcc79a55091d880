using System;

using GuiLabs.Undo;
// using Lemonade.Mathmatics.Geometries; (no file declares this namespace)

// using Lemonade.CadSytemInterface.Geometry; (no file declares this namespace)
// using Lemonade.CadSytemInterface.Context; (no file declares this namespace)

using ZenbeNex.Controller;
using ZenbeNex.Command.Matrix;

namespace ZenbeNex.Command {
#if DEBUG
    internal static class DebugAction {

        public static void PrintOut(
            string actionName,
            BaseFigure figure,
            bool undo)
        {

            System.Diagnostics.Debug.WriteLine("");
            System.Diagnostics.Debug.WriteLine("+----------------------------------------------------+");
            System.Diagnostics.Debug.WriteLine("Action name : " + actionName);

            if (undo)
                System.Diagnostics.Debug.WriteLine("Category    : UnExecute");
            else
                System.Diagnostics.Debug.WriteLine("Category    : Execute");

            var type = figure.GetType();

            System.Diagnostics.Debug.WriteLine("Figure type : " + type.FullName);
            System.Diagnostics.Debug.WriteLine("Figure ID   : " + figure.UniqueName);
            System.Diagnostics.Debug.WriteLine("+----------------------------------------------------+");
            System.Diagnostics.Debug.WriteLine("");
        }
    }
#endif

    public class CreateFigureAction : AbstractAction {

        private readonly BaseFigureAction m_action;

        // ---------------------------------------
        public CreateFigureAction(
            IFigure figure, 
            IFigureContainer ctner,
            ISelectionService selSvc,
			int indexAt = -1) {

            Name = "CreateFigureAction";

            m_action = new BaseFigureAction(
                figure, ctner, selSvc, indexAt);
        }

        // ---------------------------------------

        protected override void ExecuteCore()
        {
            
            m_action.AddFigure();
        }

        // ---------------------------------------

        protected override void UnExecuteCore()
        {

            m_action.DeleteFigure();
        }

        // ---------------------------------------

    }
}
