/*
 * Collects L_ShareOccurence entries for one shared entity, keyed by each occurrence's
 * ConnectivityId and managed through the L_Helper map functions. Empty reports whether any entries
 * remain.
 */
using System;
using System.Collections.Generic;

namespace Migration.Logic.Model
{
    public class L_Share : L_ILogicEntity
    {
        public L_Share()
        {
            BaseId = "";
            OccurenceMap = new Dictionary<string, L_ShareOccurence>();
        }

        public string BaseId { get; set; }

        protected Dictionary<String, L_ShareOccurence> OccurenceMap { get; set; }

        public bool AddOccurence(L_ShareOccurence occur)
        {
            return L_Helper.AddItem<string, L_ShareOccurence>(OccurenceMap, occur.ConnectivityId, occur);
        }

        /// <summary>
        /// AddOccurence keys entries by ConnectivityId, so the designId passed here and to Find is
        /// matched against ConnectivityId values.
        /// </summary>
        public bool RemoveOccurence(String designId)
        {
            return L_Helper.RemoveItem<string, L_ShareOccurence>(OccurenceMap, designId);
        }

        public L_ShareOccurence Find(String designId)
        {
            return L_Helper.FindItem<string, L_ShareOccurence>(OccurenceMap, designId);
        }

        public IEnumerable<L_ShareOccurence> Occurences
        {
            get
            {
                return OccurenceMap.Values;
            }
        }

        public bool Empty
        {
            get { return OccurenceMap.Count == 0; }
        }
    }
}
