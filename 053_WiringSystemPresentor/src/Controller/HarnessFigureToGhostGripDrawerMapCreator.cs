using System.Collections.Generic;
using WiringSystem.Model;
using ZenbeNex;
// using WiringSystem.Model.PartConfigDefinitions; (no file declares this namespace)
// using ZenbeNex.Drawers.GhostGripDrawers; (no file declares this namespace)


namespace WiringSystem.Presentor.Controller
{
    public class HarnessFigureToGhostGripDrawerMapCreator : Lemonade.ICreator<IDictionary<int, int>>
    {
        #region ICreator Members

        public IDictionary<int, int> Create()
        {
            // The offset is 101: -(-101). The node-segment category 1030 maps to the ghost-grip
            // drawer key TableSegment + 101.
            int plusNum = -101;
            plusNum = -plusNum;
            var parts = new Dictionary<int, int> { 
                { 1030, (int)FigureCategory.TableSegment + plusNum},                
                };
            return parts;
        }

        #endregion
    }
}
