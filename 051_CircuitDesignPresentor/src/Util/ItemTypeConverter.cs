/*
 * Maps EntityType member names to their integer values. The map is built lazily on the first
 * Convert call and then reused for every later call.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage;

namespace CircuitDesignPresentor.Util
{
    public static class ItemTypeConverter
    {
        static IDictionary<string, int> m_itemCategories;

        /// <summary>
        /// Class Name을 Category Code로 변환함.
        /// </summary>
        public static int Convert(string className)
        {
            // Builds the map on first use. A null name, an unknown name, or the name of the
            // skipped first member gives -1.
            StartCategoryMapping();

            if (className == null) return -1;
            if (!m_itemCategories.ContainsKey(className)) return -1;

            return m_itemCategories[className];
        }

        private static void StartCategoryMapping()
        {
            if (m_itemCategories != null)
                return;

            m_itemCategories = new Dictionary<string, int>();

            // GetValues and GetNames both order members by value, so index i in each array refers
            // to the same member.
            Array values = Enum.GetValues(typeof(EntityType));
            string[] cnames = Enum.GetNames(typeof(EntityType));
            int c = values.Length;

            // 0번째는 제거. EntityType행 위에 있는 텍스트를 Entity로 보는 문제가 있어 제거
            for (int i = 1; i < c; i++)
            {
                var name = cnames[i];
                int categoryCode = (int)values.GetValue(i);
                m_itemCategories.Add(name, categoryCode);
            }
        }
    }
}
