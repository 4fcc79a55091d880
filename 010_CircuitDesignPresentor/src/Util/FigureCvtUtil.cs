/*
 * Gives figures new GUID unique names, recursing into compound figures. Every nested leaf figure
 * gets a new name, while the compound figures themselves keep their existing names.
 */
using ZenbeNex;
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Util
{
    public static class FigureCvtUtil
    {
        public static void ReAssignID(List<IFigure> figures)
        {
            foreach (var figure in figures)
            {
                ReAssignID(figure);
            }
        }

        public static void ReAssignID(IFigure figure)
        {
            // Null figures are skipped, including null items in a list.
            if (figure == null)
                return;

            ICompoundFigure compundFigure = figure as ICompoundFigure;
            if (compundFigure == null)
            {
                figure.UniqueName = System.Guid.NewGuid().ToString();
            }
            else
            {
                foreach (var item in compundFigure.Figures)
                {
                    ReAssignID(item);
                }
            }
        }
    }
}
