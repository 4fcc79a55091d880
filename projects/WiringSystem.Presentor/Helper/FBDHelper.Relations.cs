// Written from its caller because no file of the tree held it: FBDHelper.GetWireCorrectionValue (053
// Helper/FBDHelper.WireCorrectionAndToolingMap.cs) collects with it the ids of the items tied to a segment by a one-to-one
// relation, then looks each up in the Others layer (the tubes on the segment).
using System.Collections.Generic;
using Lemonade.Core;

namespace WiringSystem.Presentor.Helper
{
    public partial class FBDHelper
    {
        /// <summary>
        /// Adds to ids the id of every item whose one-to-one relation has the line item (segment) as
        /// its parent.
        /// </summary>
        public static void QueryOneToOneRelationByLineItem(string lineItemId, IDictionary<string, IOneToOneRelation> oneToOneRelations, List<string> ids)
        {
            foreach (var relation in oneToOneRelations)
            {
                if (relation.Value.ParentRelationId == lineItemId) ids.Add(relation.Key);
            }
        }
    }
}
