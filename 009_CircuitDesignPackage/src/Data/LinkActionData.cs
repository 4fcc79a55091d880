/*
 * Collects the pending link changes of circuit entities in six id-keyed maps, covering updates and
 * creations of pin owners, wires and pins, plus a list of other undo actions. The constructor and
 * Clear start every map and the list empty. AddPinOwnerCreateMap and AddWireCreateMap accept only
 * entries flagged for creation and keep the first entry per connectivity id. Merge folds another
 * instance in with the same first-wins rule through MergeDic1 and appends its other actions.
 * IsHidePin is a separate check that looks at a pin's glue points and inner matches according to
 * its parent's type.
 */
using System.Collections.Generic;
using GuiLabs.Undo;

namespace CircuitDesignPackage.Data
{
    /// <summary>
    /// Entity 의 Link 정보를 가진다
    /// </summary>
    public class LinkActionData
    {
        #region Fields

        /// <summary>
        /// Every map is keyed by a string id. The pin owner and wire creation maps are keyed by the
        /// Id of the entry's connectivity object, as their Add methods show.
        /// </summary>
        private Dictionary<string, PinOwnerUpdateInfo> pinOwnerUpdateMap;
        private Dictionary<string, WireUpdateInfo> wireUpdateMap;
        private Dictionary<string, PinUpdateInfo> pinUpdateMap;
        private Dictionary<string, PinOwnerCreationInfo> pinOwnerCreateMap;
        private Dictionary<string, WireCreationInfo> wireCreateMap;
        private Dictionary<string, PinCreationResult> pinCreateMap;
        /// <summary>
        /// Holds actions that fit none of the maps, in insertion order; unlike the maps, this list
        /// is not de-duplicated on merge.
        /// </summary>
        private List<AbstractAction> etcActions;

        #endregion

        #region Properties

        public Dictionary<string, PinOwnerUpdateInfo> PinOwnerUpdateMap
        {
            get { return pinOwnerUpdateMap; }
            set { pinOwnerUpdateMap = value; }
        }

        public Dictionary<string, WireUpdateInfo> WireUpdateMap
        {
            get { return wireUpdateMap; }
            set { wireUpdateMap = value; }
        }

        public Dictionary<string, PinUpdateInfo> PinUpdateMap
        {
            get { return pinUpdateMap; }
            set { pinUpdateMap = value; }
        }

        public Dictionary<string, PinOwnerCreationInfo> PinOwnerCreateMap
        {
            get { return pinOwnerCreateMap; }
            set { pinOwnerCreateMap = value; }
        }

        public Dictionary<string, WireCreationInfo> WireCreateMap
        {
            get { return wireCreateMap; }
            set { wireCreateMap = value; }
        }

        public Dictionary<string, PinCreationResult> PinCreateMap
        {
            get { return pinCreateMap; }
            set { pinCreateMap = value; }
        }

        public List<AbstractAction> EtcActions
        {
            get { return etcActions; }
            set { etcActions = value; }
        }

        #endregion

        #region Constructors

        public LinkActionData()
        {
            // Clear also serves as initialisation, so no map or list is null after construction.
            Clear();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Replaces every collection with a new empty one rather than emptying the old one. A
        /// collection obtained earlier through a property keeps its old contents.
        /// </summary>
        public void Clear()
        {
            PinOwnerUpdateMap = new Dictionary<string, PinOwnerUpdateInfo>();
            WireUpdateMap = new Dictionary<string, WireUpdateInfo>();
            PinUpdateMap = new Dictionary<string, PinUpdateInfo>();
            PinOwnerCreateMap = new Dictionary<string, PinOwnerCreationInfo>();
            WireCreateMap = new Dictionary<string, WireCreationInfo>();
            PinCreateMap = new Dictionary<string, PinCreationResult>();
            EtcActions = new List<AbstractAction>();
        }

        public void AddPinOwnerCreateMap(PinOwnerCreationInfo poci)
        {
            if (poci == null)
                return;

            // 신규 생성 대상만 넣는다. (효율성)
            if (!poci.IsCreation)
                return;

            // The first entry wins: a later creation info with the same connectivity id is
            // dropped, not replaced.
            if (!PinOwnerCreateMap.ContainsKey(poci.Cvty.Id))
                PinOwnerCreateMap.Add(poci.Cvty.Id, poci);
        }

        public void AddWireCreateMap(WireCreationInfo wci)
        {
            if (wci == null)
                return;

            // 신규 생성 대상만 넣는다. (효율성)
            if (!wci.IsCreation)
                return;

            if (!WireCreateMap.ContainsKey(wci.WireCvty.Id))
                WireCreateMap.Add(wci.WireCvty.Id, wci);
        }

        /// <summary>
        /// Returns true for a pin whose parent is a connector, MConnector, plug or jack and that
        /// has at least one glue point. It also returns true when the parent is a device and the
        /// pin has a glue point or an inner match id. Every other parent type, None included, gives
        /// false.
        /// </summary>
        public bool IsHidePin(CircuitDesignPackage.Connectivity.SchmConn pinSchm, EntityType parentType)
        {
            if (parentType == EntityType.None)
                return false;

            switch (parentType)
            {
                case EntityType.Connector:
                case EntityType.MConnector:
                case EntityType.Plug:
                case EntityType.Jack:
                    if (pinSchm.GluePoints.Count > 0)
                        return true;
                    break;

                case EntityType.Device:
                    if (pinSchm.GluePoints.Count > 0)
                        return true;

                    if (pinSchm.InnerMatchIds.Count > 0)
                        return true;
                    break;
            }

            return false;
        }

        /// <summary>
        /// 두 개의 객체 정보를 하나로 Merge 후 true 반환, 서로 동일하면 false 반환
        /// </summary>
        public bool Merge(LinkActionData lad)
        {
            if (lad == null)
                return false;

            // Equals is not overridden in this class, so this is reference equality: merging an
            // instance into itself returns false and changes nothing.
            if (this.Equals(lad))
                return false;

            // Keys already present here keep their values; only keys that are new to this instance
            // are taken from lad.
            MergeDic1<string, PinOwnerUpdateInfo>(PinOwnerUpdateMap, lad.PinOwnerUpdateMap);
            MergeDic1<string, WireUpdateInfo>(WireUpdateMap, lad.WireUpdateMap);
            MergeDic1<string, PinUpdateInfo>(PinUpdateMap, lad.PinUpdateMap);
            MergeDic1<string, PinOwnerCreationInfo>(PinOwnerCreateMap, lad.PinOwnerCreateMap);
            MergeDic1<string, WireCreationInfo>(WireCreateMap, lad.WireCreateMap);
            MergeDic1<string, PinCreationResult>(PinCreateMap, lad.PinCreateMap);

            // Appends lad's actions after the existing ones in lad's order, with no duplicate
            // check.
            EtcActions.AddRange(lad.EtcActions);

            return true;
        }

        /// <summary>
        /// Returns a new dictionary holding the union of both inputs and leaves the inputs
        /// untouched. On a shared key, dic1's value wins: for example {a:1} and {a:2,b:3} give
        /// {a:1,b:3}.
        /// </summary>
        public Dictionary<TKey, TValue> Merge<TKey, TValue>(Dictionary<TKey, TValue> dic1, Dictionary<TKey, TValue> dic2)
        {
            Dictionary<TKey, TValue> newDic = new Dictionary<TKey, TValue>();

            foreach (var keyVal in dic1)
            {
                if (newDic.ContainsKey(keyVal.Key))
                    continue;

                newDic.Add(keyVal.Key, keyVal.Value);
            }

            foreach (var keyVal in dic2)
            {
                if (newDic.ContainsKey(keyVal.Key))
                    continue;

                newDic.Add(keyVal.Key, keyVal.Value);
            }

            return newDic;
        }

        /// <summary>
        /// In-place counterpart of Merge that adds to dic1 only the keys it lacks, so dic2 never
        /// overwrites an existing value: {a:1} merged with {a:2,b:3} becomes {a:1,b:3}.
        /// </summary>
        public void MergeDic1<TKey, TValue>(Dictionary<TKey, TValue> dic1, Dictionary<TKey, TValue> dic2)
        {
            foreach (var keyVal in dic2)
            {
                if (dic1.ContainsKey(keyVal.Key))
                    continue;

                dic1.Add(keyVal.Key, keyVal.Value);
            }
        }

        #endregion
    }
}
