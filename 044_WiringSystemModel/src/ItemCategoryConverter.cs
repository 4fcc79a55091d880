/*
 * Translates between item categories, their enum member names and model CLR types, using two
 * static tables that are built once. m_types maps ItemCategory to Type and is filled by the static
 * constructor through InitTypes. m_itemCategories maps enum member names to int values and is
 * built from Enum.GetNames and Enum.GetValues on the first Convert call. Convert and ToValue look
 * up by name, and ToType looks up by category. A miss gives None or null rather than an exception.
 */
using System;
using System.Collections.Generic;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;


namespace WiringSystem.Model
{
    public static class ItemCategoryConverter
    {
        static ItemCategoryConverter()
        {
            // Running InitTypes from the static constructor fills m_types before any member of the
            // class is used, so ToType needs no null check of its own.
            InitTypes();
        }


        public static int Convert(string className)
        {
            // Builds the name table on first use; the null check inside StartCategoryMapping makes
            // later calls return at once.
            StartCategoryMapping();

            // Dictionary lookups throw ArgumentNullException on a null key, so null is answered
            // with None first.
            if (className == null) return (int)ItemCategory.None;
            if (m_itemCategories.ContainsKey(className) == false) return (int)ItemCategory.None;
            return m_itemCategories[className];
        }

        /// <summary>
        /// The category of an item type, by its name, as Convert gives it (None for a type that has
        /// no category).
        /// </summary>
        public static int ToValue(Type type)
        {
            // Type.Name has no namespace, so typeof(Node) gives "Node", which matches the enum
            // member Node and returns (int)ItemCategory.Node; a null type throws
            // NullReferenceException.
            return Convert(type.Name);
        }

        public static Type ToType(ItemCategory catg)
        {
            // Only categories registered in InitTypes resolve. Node, Segment and Routing are not
            // registered, so for example ToType(ItemCategory.Node) returns null.
            if (!m_types.ContainsKey(catg)) return null;
            return m_types[catg];
        }


        public static void InitTypes()
        {
            // Dictionary.Add throws on a duplicate key, so this guard is what lets the public
            // InitTypes be called again after the static constructor without an ArgumentException.
            if (m_types != null ) return;
            m_types = new Dictionary<ItemCategory, Type>();

            m_types.Add(ItemCategory.CircuitReference, typeof(CircuitReference));
            m_types.Add(ItemCategory.CavityAssignment, typeof(CavityAssignment));
            m_types.Add(ItemCategory.Circuit, typeof(Circuit));
            m_types.Add(ItemCategory.ContactPoint, typeof(ContactPoint));
            m_types.Add(ItemCategory.SlotAssignment, typeof(SlotAssignment));

            m_types.Add(ItemCategory.ChildGrommetAssignment, typeof(ChildGrommetAssignment));
            m_types.Add(ItemCategory.ChildMultiSegmentLocationAssignment, typeof(ChildMultiSegmentLocationAssignment));
            m_types.Add(ItemCategory.ChildProtectionAssignment, typeof(ChildProtectionAssignment));
            m_types.Add(ItemCategory.ClipAssignment, typeof(ClipAssignment));
            m_types.Add(ItemCategory.ComponentAssignment, typeof(ComponentAssignment));
            m_types.Add(ItemCategory.ConnectorAssignment, typeof(ConnectorAssignment));
            m_types.Add(ItemCategory.CoreAssignment, typeof(CoreAssignment));
            m_types.Add(ItemCategory.CrossTapeAssignment, typeof(CrossTapeAssignment));
            m_types.Add(ItemCategory.DefaultAssignment, typeof(DefaultAssignment));
            m_types.Add(ItemCategory.DiodeAssignment, typeof(DiodeAssignment));
            m_types.Add(ItemCategory.EtcAssignment, typeof(EtcAssignment));
            m_types.Add(ItemCategory.FuseAssignment, typeof(FuseAssignment));
            m_types.Add(ItemCategory.GrommetAssignment, typeof(GrommetAssignment));
            m_types.Add(ItemCategory.JigAssignment, typeof(JigAssignment));
            m_types.Add(ItemCategory.MarkingTapeAssignment, typeof(MarkingTapeAssignment));
            m_types.Add(ItemCategory.MultiSegmentLocationAssignment, typeof(MultiSegmentLocationAssignment));
            m_types.Add(ItemCategory.NullAssignment, typeof(NullAssignment));
            m_types.Add(ItemCategory.OptionTapeAssignment, typeof(OptionTapeAssignment));
            m_types.Add(ItemCategory.ProtectionAssignment, typeof(ProtectionAssignment));
            m_types.Add(ItemCategory.RelayAssignment, typeof(RelayAssignment));
            m_types.Add(ItemCategory.ShrinkTubeAssignment, typeof(ShrinkTubeAssignment));
            m_types.Add(ItemCategory.SpecialWireAssignment, typeof(SpecialWireAssignment));
            m_types.Add(ItemCategory.StripSplitJointAssignment, typeof(StripSplitJointAssignment));
            m_types.Add(ItemCategory.TemplateAssignment, typeof(TemplateAssignment));
            m_types.Add(ItemCategory.TubeAssignment, typeof(TubeAssignment));
            m_types.Add(ItemCategory.UltraSonicAssignment, typeof(UltraSonicAssignment));
            m_types.Add(ItemCategory.UserMemoAssignment, typeof(UserMemoAssignment));
            m_types.Add(ItemCategory.WireAssignment, typeof(WireAssignment));
            m_types.Add(ItemCategory.WireProtectionAssignment, typeof(WireProtectionAssignment));        
        }

        private static void StartCategoryMapping()
        {
            if (m_itemCategories != null) return;

            m_itemCategories = new Dictionary<string, int>();

            // GetValues and GetNames return members in the same order, so keys[idx] and
            // arr.GetValue(idx) describe the same member.
            Array arr = Enum.GetValues(typeof(ItemCategory));
            string[] keys = Enum.GetNames(typeof(ItemCategory));

            int count = arr.Length;
            // Starting at 1 skips the member at index 0 of that order, so its name is not in the
            // table and Convert gives None for it through the missing-key branch.
            for (int idx = 1; idx < count; idx++)
            {
                string key = keys[idx];
                int value = (int)(arr.GetValue(idx));
                m_itemCategories.Add(key, value);
            }
        }

        static IDictionary<string, int> m_itemCategories;
        static Dictionary<ItemCategory, Type> m_types;
    }
}
