/*
 * Maps an EntityType name to its integer value, or -1 for a null or unknown name. The lookup table
 * is built on the first call and reused by later calls.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;


namespace CircuitDesignPresentor.Util
{
    public static class ItemTypeConverter
    {
        // class name --> enum (int) mapping
        private static IDictionary<string, int> m_itemCategories;

        public static int Convert(string className)
        {
            // Building on first use means the enum is read only once.
            StartCategoryMapping();                 

            if (className == null) return -1;
            if (!m_itemCategories.ContainsKey(className)) return -1;

            return m_itemCategories[className];
        }

        private static void StartCategoryMapping()
        {
            if (m_itemCategories != null) return;

            m_itemCategories = new Dictionary<string, int>();

            var entity = Enum.GetValues(typeof(CircuitDesignPackage.EntityType));
            var names = Enum.GetNames(typeof(CircuitDesignPackage.EntityType));
            // Starting at 1 leaves out the first name in GetValues order, so Convert returns -1
            // for that name. GetNames uses the same order, which keeps each name paired with its
            // own value.
            for (int i= 1; i< entity.Length; i++)
            {
                string name = names[i];
                int ix = (int)entity.GetValue(i);
                m_itemCategories.Add(name, ix);
            }
        }
    }
}
