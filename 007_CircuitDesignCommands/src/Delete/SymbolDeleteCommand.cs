using System.Collections.Generic;
using System.Windows.Forms;

using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
// using ZenbeNex.SnapPoints; (no file declares this namespace)
// using ZenbeNex.Parameters; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;

using CommPackage;

using NetDataPkg;
using LocalizationPackage;

using CircuitDesignPackage;
// using CircuitDesignPackage.Action; (no file declares this namespace)
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Document;

using CircuitDesignPresentor;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Network;
// using CircuitDesignPresentor.Utility; (no file declares this namespace)
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Delete;
using CircuitDesignPresentor.Create;
// using CircuitDesignPresentor.Tree; (no file declares this namespace)

namespace CircuitDesignCommands.Delete
{
    /// <summary>
    /// Deletes the selected primitive figures of the schematic.
    /// </summary>
    public class SymbolDeleteCommand : CircuitCommand
    {
        #region Variables
        private IDictionary<string, IFigure> m_selectionFigures;
        private IList<IFigure> m_copySelectionFigures;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="design">The design on which this command will be executed.</param>
        public SymbolDeleteCommand(ICircuitDesign design)
            : base(design)
        {
            // The selection is copied at construction, so later selection changes do not alter
            // what Run deletes.
            _design = design;
            m_selectionFigures = _design.Presentor.SelectionService.SelectionFigures;
            m_copySelectionFigures = new List<IFigure>(m_selectionFigures.Values);
            _design.Presentor.View.RenderAll(true);
        }

        #endregion

        #region Method

        public override bool Run()
        {
            // An empty selection returns false; a selection without basic figures still returns
            // true.
            if (m_copySelectionFigures.Count == 0) return false;

            CollectedCompositeAction compound = new CollectedCompositeAction(_design);
            foreach (IFigure fig in m_copySelectionFigures)
            {
                // Only basic figures are deleted; compound figures in the selection are left as
                // they are.
                if (AppHelper.IsPrimitiveFigure(fig))
                {
                    DefaultFigureDeletion del = new DefaultFigureDeletion(_design, fig);
                    compound.AddCompositeAction(del);
                }
            }
            if (compound.NumberOfCompositeActions > 0)
            {
                // Executed once as a composite, so all deletions form one step.
                compound.Execute();
                _design.Presentor.View.RenderAll(true);
            }
            return true;
        }

        #endregion
    }
}
