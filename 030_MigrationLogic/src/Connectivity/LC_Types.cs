/*
 * Maps type-name strings to connectivity categories. Each public constant is a name, and each Is
 * method asks whether a string belongs to its category by looking it up in a private one-entry
 * dictionary. The test is therefore an exact, case-sensitive match: IsPin("LC_Pin") is true, while
 * IsPin("lc_pin") and IsPin("LC_PinX") are false.
 */
using System.Collections.Generic;

namespace Migration.Logic.Connectivity
{
    public static class LC_Types
    {
        /// <summary>
        /// Values such as Connector, Device and Pin equal the Type.Name of LC_Connector, LC_Device
        /// and LC_Pin, which is the form L_ItemContainerMediator uses as container keys.
        /// </summary>
        public static readonly string Connector = "LC_Connector";
        public static readonly string Plug = "LC_Plug";
        public static readonly string Jack = "LC_Jack";
        public static readonly string Device = "LC_Device";
        public static readonly string Pin = "LC_Pin";
        public static readonly string Indicator = "LC_Indicator";
        public static readonly string Multicore = "LC_Multicore";
        public static readonly string Net = "LC_Net";
        public static readonly string Wire = "LC_Wire";
        public static readonly string Shield = "LC_Shield";
        public static readonly string Segment = "LC_Segment";
        public static readonly string Splice = "LC_Splice";
        public static readonly string Node = "LC_Node";
        public static readonly string ParentInfo = "LC_ParentInfo";

        /// <summary>
        /// In this and every other Is method, a null type makes ContainsKey throw
        /// ArgumentNullException instead of returning false; an empty string returns false.
        /// </summary>
        public static bool IsConnector(string type)
        {
            return m_connectorTypes.ContainsKey(type);
        }

        public static bool IsPlug(string type)
        {
            return m_plugTypes.ContainsKey(type);
        }

        public static bool IsJack(string type)
        {
            return m_jackTypes.ContainsKey(type);
        }

        public static bool IsDevice(string type)
        {
            return m_deviceTypes.ContainsKey(type);
        }

        public static bool IsPin(string type)
        {
            return m_pinTypes.ContainsKey(type);
        }
        public static bool IsIndicator(string type)
        {
            return m_indicatorTypes.ContainsKey(type);
        }

        public static bool IsMulticore(string type)
        {
            return m_multicoreTypes.ContainsKey(type);
        }
        public static bool IsNet(string type)
        {
            return m_netTypes.ContainsKey(type);
        }
        public static bool IsWire(string type)
        {
            return m_wireTypes.ContainsKey(type);
        }

        public static bool IsShield(string type)
        {
            return m_shieldTypes.ContainsKey(type);
        }

        public static bool IsSegment(string type)
        {
            return m_segmentTypes.ContainsKey(type);
        }

        public static bool IsSplice(string type)
        {
            return m_spliceTypes.ContainsKey(type);
        }
        public static bool IsNode(string type)
        {
            return m_nodeTypes.ContainsKey(type);
        }

        public static bool IsParentInfo(string type)
        {
            return m_parentInfoTypes.ContainsKey(type);
        }

        /// <summary>
        /// Static field initializers run in textual order, so these sets are built after the name
        /// constants above are assigned. Moving them above the constants would insert null keys and
        /// make the type initializer throw. Only the keys matter here, because every value is 0 and
        /// no method reads it. Adding a second name to a set widens its Is method with no other
        /// change.
        /// </summary>
        private static Dictionary<string, int> m_connectorTypes = new Dictionary<string, int>() { { Connector, 0 } };
        private static Dictionary<string, int> m_plugTypes = new Dictionary<string, int>() { { Plug, 0 } };
        private static Dictionary<string, int> m_jackTypes = new Dictionary<string, int>() { { Jack, 0 } };
        private static Dictionary<string, int> m_deviceTypes = new Dictionary<string, int>() { { Device, 0 } };
        private static Dictionary<string, int> m_pinTypes = new Dictionary<string, int>() { { Pin, 0 } };
        private static Dictionary<string, int> m_indicatorTypes = new Dictionary<string, int>() { { Indicator, 0 } };
        private static Dictionary<string, int> m_multicoreTypes = new Dictionary<string, int>() { { Multicore, 0 } };
        private static Dictionary<string, int> m_netTypes = new Dictionary<string, int>() { { Net, 0 } };
        private static Dictionary<string, int> m_wireTypes = new Dictionary<string, int>() { {Wire, 0} };
        private static Dictionary<string, int> m_shieldTypes = new Dictionary<string, int>() { { Shield, 0 } };
        private static Dictionary<string, int> m_segmentTypes = new Dictionary<string, int>() { { Segment, 0 } };
        private static Dictionary<string, int> m_spliceTypes = new Dictionary<string, int>() { { Splice, 0 } };
        private static Dictionary<string, int> m_nodeTypes = new Dictionary<string, int> { {Node, 0} };
        private static Dictionary<string, int> m_parentInfoTypes = new Dictionary<string, int> { {ParentInfo, 0} };
    }
}
