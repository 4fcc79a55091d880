/*
 * Abstract action base that holds a circuit design, the cache manager built from that design's
 * project, a list of sub-actions and a list of design/entity pairs; subclasses implement
 * UpdateModel.
 */
using System.Collections.Generic;

using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;

using GuiLabs.Undo;
using Lemonade;
using CircuitDesignPackage;
// using CircuitDesignPackage.Lib; (no file declares this namespace)

namespace CircuitDesignPresentor.Gui.Property.Generator
{
    public abstract class Mapper : AbstractAction
    {
        protected ICircuitDesign _design;
        protected CacheProjectManager _cpm;
        protected List<AbstractAction> _actions;
        protected List<Pair<ICircuitDesign, ICircuitEntity>> _parentPair;

        public abstract void UpdateModel();

        public Mapper(ICircuitDesign dgn)
        {
            _cpm = CircuitDesignPackage.Document.CacheProjectManager.FromMemory(dgn.Project);
            _design = dgn;
            _parentPair = new List<Pair<ICircuitDesign, ICircuitEntity>>();
        }

        /// <summary>
        /// Replaces _actions, which stays null until this runs, but appends to _parentPair without
        /// clearing it, so each call adds one design/entity pair per item and an empty list adds
        /// none.
        /// </summary>
        public virtual void Init(List<SchmConn> psc, Act act)
        {
            _actions = new List<AbstractAction>();

            foreach (var item in psc)
                _parentPair.Add(new Pair<ICircuitDesign, ICircuitEntity>() { FirstItem = _design, SecondItem = item });
        }

    }
}
