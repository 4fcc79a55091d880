using System.Collections.Generic;

using CircuitDesignPackage.Document;
using GuiLabs.Undo;

using CircuitDesignPresentor.Action;

namespace CircuitDesignPresentor.Delete
{
    /// <summary>
    /// Delete가 끝난 후 그 후처리를 위해 어떤 것들이 영향을 받았는지 보관한다
    /// </summary>
    public class DelResultInfo
    {
        /// <summary>
        /// Stored but never read in this class.
        /// </summary>
        readonly private ICircuitDesign _design = null;

        /// <summary>
        /// Both collections start empty so callers can add to them right away without null checks.
        /// </summary>
        public DelResultInfo(ICircuitDesign design)
        {
            _design = design;
            Actions = new List<AbstractAction>();
            EnforceUpdatedDesignIds = new Dictionary<string, int>();
        }

        List<AbstractAction> _actions;

        /// <summary>
        /// Delete를 처리하는 과정에서 Undo기록에 추가된 Action들. 
        /// </summary>
        public List<AbstractAction> Actions
        {
            get { return _actions; }
            set { _actions = value; }
        }

        /// <summary>
        /// Only the keys are meaningful to a reader of this map; the int value is a placeholder,
        /// and a dictionary keeps each design Id at most once.
        /// </summary>
        Dictionary<string, int> _enforceUpdatedDesignIds;

        /// <summary>
        /// 연결관계가 갱신된 Design들의 Id의 Map
        /// </summary>
        public Dictionary<string, int> EnforceUpdatedDesignIds
        {
            get { return _enforceUpdatedDesignIds; }
            set { _enforceUpdatedDesignIds = value; }
        }
    }
}
