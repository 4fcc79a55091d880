/*
 * Base for adders that take copied schematic connections along with a PasterFilterResult; Contains
 * tells whether an old id exists in the copy document.
 */
namespace CircuitDesignPresentor
{
    using CircuitDesignPackage;
    using CircuitDesignPackage.Connectivity;
    using CircuitDesignPackage.Document;
    using CircuitDesignPackage.Entity;
    using ZenbeNex;
    using System;

    public abstract class PasterAdder
    {
        protected readonly CopyDocument _doc;
        protected readonly ICircuitDesign _design;

        public PasterAdder(ICircuitDesign design, CopyDocument doc)
        {
            this._design = design;
            this._doc = doc;
        }

        protected bool Contains(string oldSchmId)
        {
            return this._doc.SchmMgr.Contains(oldSchmId);
        }

        /// <summary>
        /// Implemented by subclasses for each copied schematic connection passed in.
        /// </summary>
        public abstract void Add(SchmConn schm, PasterFilterResult pfr);
    }
}
