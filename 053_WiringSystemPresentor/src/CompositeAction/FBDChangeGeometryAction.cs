using System;
using System.Collections.Generic;
using System.Linq;
using GuiLabs.Undo;
using ZenbeNex;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.SingleAction;
// using ZenbeNex.Actions; (no file declares this namespace)
using ZenbeNex.Command;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.Parts;
using ZenbeNex.Kernel;
// using ZenbeNex.Figures.Splines; (no file declares this namespace)
// using WiringSystem.Presentor.Controller.SingleAction; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
using Lemonade.Mathmatics;
// using WiringSystem.Model.Circuits; (no file declares this namespace)
using System.Windows.Forms;
// using ZenbeNex.Assignments; (no file declares this namespace)
// using WiringSystem.Presentor.Serialize; (no file declares this namespace)
// using WiringSystem.Model.Manufacturing; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)


namespace WiringSystem.Presentor.CompositeAction
{
    /// <summary>
    /// Swaps the geometry of each original figure for its paired copy as one undoable step.
    /// </summary>
    public class FBDChangeGeometryAction : CompositeAction
    {
        private List<IFigure> m_oriFigureList = new List<IFigure>();
        private List<IFigure> m_copyFigureList = new List<IFigure>();

        public FBDChangeGeometryAction(IHarnessDesign design, List<IFigure> oriFigureList, List<IFigure> copyFigureList)
            : base(design)
        {
                this.m_oriFigureList = oriFigureList;
                this.m_copyFigureList = copyFigureList;
        }

        /// <summary>
        /// The lists are matched by index. If their counts differ, nothing is returned and no
        /// figure is changed; there is no partial update.
        /// </summary>
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> actionList = new List<AbstractAction>();
                List<SegmentAttachInfo> attInfoList = new List<SegmentAttachInfo>();

                if (m_oriFigureList.Count == m_copyFigureList.Count)
                {
                    for (int i = 0; i < m_oriFigureList.Count; i++)
                    {
                        actionList.Add(new ChangeGeometryAction(m_oriFigureList[i], m_copyFigureList[i]));
                    }
                }
                return actionList;
            }
        }

    }
}
