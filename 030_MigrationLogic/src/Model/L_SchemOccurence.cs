/*
 * Records where a connectivity item is drawn: SchemMap maps each schem id to a diagram id, and
 * L_Helper.FindSchemIds returns its keys. Add, remove and find go through L_Helper, so re-adding
 * an existing schem id keeps the first diagram id yet returns true.
 */
using System;
using System.Collections.Generic;

namespace Migration.Logic.Model
{
    public class L_SchemOccurence
    {
        public L_SchemOccurence()
        {
            SchemMap = new Dictionary<string, string>();
        }

        public bool AddSchem(String id, string diaid)
        {
            return L_Helper.AddItem<string, string>(SchemMap, id, diaid);
        }

        public bool RemoveSchem(String id)
        {
            return L_Helper.RemoveItem<string, string>(SchemMap, id);
        }

        public string FindSchem(String id)
        {
            return L_Helper.FindItem<string, string>(SchemMap, id);
        }

        public bool ContainsSchem(String id)
        {
            return SchemMap.ContainsKey(id);
        }

        public IEnumerable<String> SchemIds
        {
            get
            {
                return SchemMap.Keys;
            }
        }

        public Dictionary<String, String> SchemMap { get; set; }
    }
}
