/*
 * Supplies static helpers for reading the imported XML: recursive and direct child searches,
 * attribute lookups with defaults, text alignment and font parsing, and type tests. The type tests
 * use dictionaries as plain sets that the static constructor fills once with every value set to 0,
 * so each Is method is an exact, case-sensitive key test. The node-name map used by
 * ToSchemConnectivityName is built lazily on its first call instead. After building, no method
 * changes these shared tables.
 */
namespace Migration.Logic.IO
{
    using System;
    using System.Collections.Generic;
    using System.Xml;

    public static class CHS_XmlHelper
    {
        /// <summary>
        /// Built on first use by BuildChsNodeNameToObjNameMap rather than in the static
        /// constructor.
        /// </summary>
        static Dictionary<string, string> m_chsNodeNameToObjectNameMap;
        /// <summary>
        /// Set-like tables in which only the keys matter; every int value is 0.
        /// </summary>
        static Dictionary<string, int> m_deviceTypes;
        static Dictionary<string, int> m_spliceTypes;
        static Dictionary<string, int> m_connectorTypes;
        static Dictionary<string, int> m_wireTypes;
        static Dictionary<string, int> m_netTypes;
        static Dictionary<string, int> m_plugTypes;
        static Dictionary<string, int> m_jackTypes;
        static Dictionary<string, int> m_pinMaterialTypes;
        static Dictionary<string, int> m_idTypes;
        static Dictionary<string, int> m_baseIdTypes;
        static Dictionary<string, int> m_nameTypes;
        static Dictionary<string, int> m_diagramTypes;
        static Dictionary<string, int> m_gridTypes;
        static Dictionary<string, int> m_gridUnitTypes;
        static Dictionary<string, int> m_spacingTypes;

        static Dictionary<string, int> m_connectivityTypes;
        static Dictionary<string, int> m_sharedPinMgrTypes;
        static Dictionary<string, int> m_preferencemgrTypes;
        static Dictionary<string, int> m_sharedConductorTypes;

        static Dictionary<string, int> m_transformTypes;

        /// <summary>
        /// The literal is matched as a whole string, so the same numbers written with different
        /// spacing or digits, such as 0 -1 1 0 0 0, do not match.
        /// </summary>
        static Dictionary<string, int> m_rev90RotateVals;

        static Dictionary<string, int> m_logicalDesignTypes;

        /// <summary>
        /// Spellings accepted as true. The test is case-sensitive, so tRue is false, while the
        /// listed YES_USE_ASCENT_ABOVE_BASELINE also counts as true.
        /// </summary>
        static Dictionary<string, int> m_trueAttrVals;

        /// <summary>
        /// Font substitutions applied by ReplaceFont; fonts not listed pass through unchanged.
        /// </summary>
        static Dictionary<string, string> m_replaceFonts;

        /// <summary>
        /// Runs once before the class is first used, so the lookups never see empty tables. Adding
        /// a duplicate key here would throw a TypeInitializationException on first use of the
        /// class.
        /// </summary>
        static CHS_XmlHelper(){
            
            m_deviceTypes = new Dictionary<string, int>();
            m_deviceTypes.Add("1", 0);

            m_spliceTypes = new Dictionary<string, int>();
            m_spliceTypes.Add("2", 0);

            m_connectorTypes = new Dictionary<string, int>();
            m_connectorTypes.Add("3", 0);
            m_connectorTypes.Add("4", 0);
            m_connectorTypes.Add("5", 0);
            m_connectorTypes.Add("6", 0);

            m_wireTypes = new Dictionary<string, int>();
            m_wireTypes.Add(CHS_Attrs.Wire, 0);

            m_netTypes = new Dictionary<string, int>();
            m_netTypes.Add(CHS_Attrs.Net, 0);

            m_plugTypes = new Dictionary<string, int>();
            m_plugTypes.Add(CHS_Attrs.Plug, 0);
            m_plugTypes.Add(CHS_Attrs.InlinePlug, 0);

            m_jackTypes = new Dictionary<string, int>();
            m_jackTypes.Add(CHS_Attrs.Jack, 0);
            m_jackTypes.Add(CHS_Attrs.InlineJack, 0);

            m_pinMaterialTypes = new Dictionary<string, int>();
            m_pinMaterialTypes.Add(CHS_Attrs.PinMaterial, 0);

            m_idTypes = new Dictionary<string, int>();
            m_idTypes.Add(CHS_Attrs.Id, 0);

            m_baseIdTypes = new Dictionary<string, int>();
            m_baseIdTypes.Add(CHS_Attrs.BaseId, 0);

            m_nameTypes = new Dictionary<string, int>();
            m_nameTypes.Add(CHS_Attrs.Name, 0);

            m_diagramTypes = new Dictionary<string, int>();
            m_diagramTypes.Add(CHS_Elements.Diagram, 0);

            m_gridTypes = new Dictionary<string, int>();
            m_gridTypes.Add(CHS_DiagramAttrs.Grid, 0);

            m_gridUnitTypes = new Dictionary<string, int>();
            m_gridUnitTypes.Add(CHS_DiagramAttrs.GridUnit, 0);

            m_spacingTypes = new Dictionary<string, int>();
            m_spacingTypes.Add(CHS_DiagramAttrs.Spacing, 0);

            m_connectivityTypes = new Dictionary<string, int>();
            m_connectivityTypes.Add(CHS_Elements.Connectivity, 0);

            m_sharedPinMgrTypes = new Dictionary<string, int>();
            m_sharedPinMgrTypes.Add(CHS_Elements.SharedPinMgr, 0);

            m_sharedConductorTypes = new Dictionary<string, int>();
            m_sharedConductorTypes.Add(CHS_Elements.SharedConductorMgr, 0);

            m_preferencemgrTypes = new Dictionary<string, int>();
            m_preferencemgrTypes.Add(CHS_Elements.Preferencemgr, 0);

            m_transformTypes = new Dictionary<string, int>();
            m_transformTypes.Add(CHS_Attrs.Transform, 0);

            m_rev90RotateVals = new Dictionary<string, int>();
            m_rev90RotateVals.Add("0.0 -1.0 1.0 0.0 0.0 0.0", 0);            

            m_logicalDesignTypes = new Dictionary<string, int>();
            m_logicalDesignTypes.Add(CHS_Elements.LogicalDesign, 0);
            
            m_trueAttrVals = new Dictionary<string, int>();
            m_trueAttrVals.Add("YES", 0);
            m_trueAttrVals.Add("Yes", 0);
            m_trueAttrVals.Add("yes", 0);
            m_trueAttrVals.Add("TRUE", 0);
            m_trueAttrVals.Add("True", 0);
            m_trueAttrVals.Add("true", 0);
            m_trueAttrVals.Add("YES_USE_ASCENT_ABOVE_BASELINE", 0);

            m_replaceFonts = new Dictionary<string, string>();
            m_replaceFonts.Add("Lucida Sans", "Tahoma");
        }

        /// <summary>
        /// Depth-first search that returns the first node named nodeName in document order,
        /// including the node itself. A null node gives null. Each child is tested and its subtree
        /// searched before the next sibling is tried.
        /// </summary>
        public static XmlNode FindNode(XmlNode node, string nodeName)
        {
            if (null == node)
                return null;

            if (node.Name.Equals(nodeName))
                return node;

            foreach (var subnode in node.ChildNodes)
            {
                XmlNode sub = subnode as XmlNode;
                if (null == sub)
                {
                    continue;
                }

                if (sub.Name.Equals(nodeName))
                    return sub;

                XmlNode found = FindNode(sub, nodeName);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Returns only direct children with the exact name, in document order, or an empty list
        /// when none match. Deeper descendants are not searched, and a null node throws.
        /// </summary>
        public static List<XmlNode> GetChildNodes(XmlNode node, string childNodeName)
        {
            List<XmlNode> childs = new List<XmlNode>();
            foreach (var subnode in node.ChildNodes)
            {
                XmlNode sub = subnode as XmlNode;
                if (null == sub)
                {
                    continue;
                }

                if (sub.Name.Equals(childNodeName))
                    childs.Add(sub);
            }

            return childs;
        }

        /// <summary>
        /// Maps a schematic node name to its connectivity type name. Device and ground device nodes
        /// both map to the device type, and any other name throws KeyNotFoundException.
        /// </summary>
        public static string ToSchemConnectivityName(XmlNode node)
        {
            BuildChsNodeNameToObjNameMap();
            return m_chsNodeNameToObjectNameMap[node.Name];
        }

        /// <summary>
        /// Builds the map only while it is still null, so later calls reuse it.
        /// </summary>
        private static void BuildChsNodeNameToObjNameMap()
        {
            if (m_chsNodeNameToObjectNameMap != null)
                return;
            m_chsNodeNameToObjectNameMap = new Dictionary<string, string>();
            m_chsNodeNameToObjectNameMap.Add(CHS_SchemNodes.Connector, Logic.SchemConnectivity.LSC_Types.Connector);
            m_chsNodeNameToObjectNameMap.Add(CHS_SchemNodes.Device, Logic.SchemConnectivity.LSC_Types.Device);
            m_chsNodeNameToObjectNameMap.Add(CHS_SchemNodes.GroundDevice, Logic.SchemConnectivity.LSC_Types.Device);
        }

        /// <summary>
        /// Searches the descendants of xme, not xme itself, and returns the first element named
        /// name in document order. It returns null when xme is null, when name is null or empty, or
        /// when nothing matches.
        /// </summary>
        public static XmlElement GetChildElement(XmlElement xme, string name)
        {
            if (xme == null || string.IsNullOrEmpty(name))
                return null;

            XmlElement res = null;

            foreach (var subNode in xme.ChildNodes)
            {
                // Non-element children such as text or comments become null here, and FindElement
                // ignores them.
                System.Xml.XmlElement subEle = subNode as System.Xml.XmlElement;
                FindElement(subEle, name, ref res);
            }

            return res;
        }

        /// <summary>
        /// A missing attribute yields an empty string rather than null, and a null attrs throws.
        /// </summary>
        public static string GetAttrVal(Dictionary<string,string> attrs,string attr)
        {
            if(attrs.ContainsKey(attr))
                return attrs[attr];
            return "";
        }

        /// <summary>
        /// Once findXme is set, every further call returns at once, so the first match is kept and
        /// the rest of the search is cut short.
        /// </summary>
        private static void FindElement(XmlElement xme, string name, ref XmlElement findXme)
        {
            if (xme == null)
                return;
            if (findXme != null)
                return;
            if (xme.Name.Equals(name))
            {
                findXme = xme;
            }
            else
            {
                foreach (var subNode in xme.ChildNodes)
                {
                    System.Xml.XmlElement subEle = subNode as System.Xml.XmlElement;
                    FindElement(subEle, name,ref findXme);
                }
            }
        }

        /// <summary>
        /// TryParse writes 0 to val on failure, so basicVal has to be restored. For example,
        /// Convert("abc", 5) returns 5. Parsing follows the current culture, so Convert("2.5", 5)
        /// returns 2.5 only where a dot is the decimal separator.
        /// </summary>
        public static double Convert(string s, double basicVal)
        {
            double val = basicVal;
            if (!double.TryParse(s, out val))
                val = basicVal;

            return val;
        }

        /// <summary>
        /// Returns false when recenter is absent; otherwise returns true only for a value in the
        /// set of true spellings.
        /// </summary>
        public static bool ReCenterAttrVal(Dictionary<string, string> attrs)
        {
            if(!attrs.ContainsKey(CHS_TextAttrs.ReCenter))
                return false;
            string val = attrs[CHS_TextAttrs.ReCenter];
            return m_trueAttrVals.ContainsKey(val);
        }

        /// <summary>
        /// Returns NotDefine when hjust is absent. The words left and middle map to their own
        /// values, and every other value, unknown ones included, maps to Right.
        /// </summary>
        public static CHS_TextHorizontalAlign  TextHoriAlign(Dictionary<string, string> attrs)
        {
            if (!attrs.ContainsKey(CHS_TextAttrs.HorizontalAdjustment))
                return CHS_TextHorizontalAlign.NotDefine;

            string val = attrs[CHS_TextAttrs.HorizontalAdjustment];
            if (val.Equals(CHS_TextAttrs.AlignLeft))
            {
                return CHS_TextHorizontalAlign.Left;
            }
            else if (val.Equals(CHS_TextAttrs.AlignMiddle))
            {
                return CHS_TextHorizontalAlign.Middle;
            }
            else
            {
                return CHS_TextHorizontalAlign.Right;
            }
        }

        /// <summary>
        /// Returns NotDefine when vjust is absent. The words top and center map directly and any
        /// other value maps to Bottom, so middle, which is valid for hjust, becomes Bottom here.
        /// </summary>
        public static CHS_TextVerticalAlign  TextVertAlign(Dictionary<string, string> attrs)
        {
            if (!attrs.ContainsKey(CHS_TextAttrs.VerticalAdjustment))
                return CHS_TextVerticalAlign.NotDefine;

            string val = attrs[CHS_TextAttrs.VerticalAdjustment];
            if (val.Equals(CHS_TextAttrs.AlignTop))
            {
                return CHS_TextVerticalAlign.Top;
            }
            else if (val.Equals(CHS_TextAttrs.AlignCenter))
            {
                return CHS_TextVerticalAlign.Center;
            }
            else
            {
                return CHS_TextVerticalAlign.Bottom;
            }
        }

        /// <summary>
        /// Returns the substitute for a listed font, such as Tahoma for Lucida Sans, and otherwise
        /// the name given. A null font throws from the dictionary lookup.
        /// </summary>
        public static string  ReplaceFont(string font)
        {
            if(m_replaceFonts.ContainsKey(font))
                return m_replaceFonts[font] ;
            return font;
        }

        /// <summary>
        /// Matches the type string exactly against the codes set up in the static constructor. A
        /// null type throws ArgumentNullException, and the same holds for every Is method below.
        /// </summary>
        public static bool IsConnector(string type)
        {
            return m_connectorTypes.ContainsKey(type);
        }

        public static bool IsDevice(string type)
        {
            return m_deviceTypes.ContainsKey(type);
        }

        public static bool IsSplice(string type)
        {
            return m_spliceTypes.ContainsKey(type);
        }

        public static bool IsWire(string type)
        {
            return m_wireTypes.ContainsKey(type);
        }

        public static bool IsNet(string type)
        {
            return m_netTypes.ContainsKey(type);
        }

        /// <summary>
        /// Inline plugs count as plugs here, and IsJack likewise counts inline jacks as jacks.
        /// </summary>
        public static bool IsPlug(string type)
        {
            return m_plugTypes.ContainsKey(type);
        }

        public static bool IsJack(string type)
        {
            return m_jackTypes.ContainsKey(type);
        }

        public static bool IsPinMaterial(string type)
        {
            return m_pinMaterialTypes.ContainsKey(type);
        }

        public static bool IsId(string type)
        {
            return m_idTypes.ContainsKey(type);
        }

        public static bool IsBaseId(string type)
        {
            return m_baseIdTypes.ContainsKey(type);
        }

        public static bool IsName(string type)
        {
            return m_nameTypes.ContainsKey(type);
        }

        public static bool IsDiagram(string type)
        {
            return m_diagramTypes.ContainsKey(type);
        }

        public static bool IsGrid(string type)
        {
            return m_gridTypes.ContainsKey(type);
        }

        public static bool IsGridUnit(string type)
        {
            return m_gridUnitTypes.ContainsKey(type);
        }

        public static bool IsSpacing(string type)
        {
            return m_spacingTypes.ContainsKey(type);
        }

        public static bool IsConnectivity(string type)
        {
            return m_connectivityTypes.ContainsKey(type);
        }

        public static bool IsSharedPinMgr(string type)
        {
            return m_sharedPinMgrTypes.ContainsKey(type);
        }

        public static bool IsPreferencemgr(string type)
        {
            return m_preferencemgrTypes.ContainsKey(type);
        }

        public static bool IsSharedConductorMgr(string type)
        {
            return m_sharedConductorTypes.ContainsKey(type);
        }

        public static bool IsTransform(string type)
        {
            return m_transformTypes.ContainsKey(type);
        }

        /// <summary>
        /// Compares the whole value string against the single stored literal without any numeric
        /// parsing.
        /// </summary>
        public static bool IsReverse90Rotation(string val)
        {
            return m_rev90RotateVals.ContainsKey(val);
        }

        public static bool IsLogicalDesign(string type)
        {
            return m_logicalDesignTypes.ContainsKey(type);
        }
    }
}
