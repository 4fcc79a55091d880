/*
 * Bundles a figure container, its list of figures and the symbol document into one record, which
 * RequestDataList stores per id.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using ZenbeNex;
using System.Collections.Generic;

namespace CircuitDesignPackage
{
    public class SymbolData
    {
        private BasicFigureContainer lBfc;
        private List<IFigure> lFigures;
        private SymbolDocument lSymbolDoc;

        public BasicFigureContainer LBfc
        {
            get { return lBfc; }
            set { lBfc = value; }
        }

        public List<IFigure> LFigures
        {
            get { return lFigures; }
            set { lFigures = value; }
        }

        public SymbolDocument LSymbolDoc
        {
            get { return lSymbolDoc; }
            set { lSymbolDoc = value; }
        }

        /// <summary>
        /// Stores the arguments without checks or copying; the list field refers to the same List
        /// the caller passed, so later changes to that list show here.
        /// </summary>
        public SymbolData(BasicFigureContainer bfc, List<IFigure> figs, SymbolDocument doc)
        {
            lBfc = bfc;
            lFigures = figs;
            lSymbolDoc = doc;
        }
    }
}
