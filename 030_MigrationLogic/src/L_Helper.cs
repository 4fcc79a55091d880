/*
 * Static helpers for the logic model: id prefixes built from type names, null-tolerant add, remove
 * and find over dictionaries, and lookups from a connectivity id to its diagram occurrences or its
 * model part. The dictionary helpers back the map wrappers in L_Diagram, L_Share, L_SchemOccurence
 * and LSC_Node. FindSchemIds and GetModel both test a type string through LC_Types and read the
 * design's ConnectivityDocument by connectivity id. GetModel then prefers the design's
 * ModelDocument and falls back to the project's ShareModelDocument. All GenerateId overloads share
 * one StringBuilder held in a static field.
 */
using Lemonade;
using Migration.Logic.Container;
using Migration.Logic.Connectivity;
using Migration.Logic.Model;
using Migration.Logic.SchemConnectivity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Migration.Logic
{
    public static class L_Helper
    {
        /// <summary>
        /// Creates the single StringBuilder that every GenerateId overload clears and reuses.
        /// </summary>
        static L_Helper()
        {
            m_sb = new StringBuilder();
        }

        /// <summary>
        /// Returns the compile-time name of T followed by an underscore; for example,
        /// GenerateId&lt;LSC_Pin&gt;() gives "LSC_Pin_". Nothing here makes the result unique, so
        /// two calls for the same T return equal strings.
        /// </summary>
        public static string GenerateId<T>() where T : class, L_ILogicEntity
        {
            m_sb.Clear();
            Type type = typeof(T);

            m_sb.Append(type.Name);
            m_sb.Append("_");

            return m_sb.ToString();
        }

        /// <summary>
        /// Uses the runtime type: an L_Wire passed as L_ILogicEntity gives "L_Wire_", whereas
        /// GenerateId&lt;L_Base&gt;() gives "L_Base_".
        /// </summary>
        public static string GenerateId(L_ILogicEntity entity)
        {
            Type type = entity.GetType();

            m_sb.Clear();

            m_sb.Append(type.Name);
            m_sb.Append("_");

            return m_sb.ToString();
        }

        /// <summary>
        /// Gives the same result as the L_ILogicEntity overload, but accepts any object; a null obj
        /// throws on GetType.
        /// </summary>
        public static string GenerateId(Object obj)
        {
            Type type = obj.GetType();

            m_sb.Clear();

            m_sb.Append(type.Name);
            m_sb.Append("_");

            return m_sb.ToString();
        }

        /// <summary>
        /// Returns false only for a null item. When the key already exists, the stored value is
        /// kept, the new item is dropped, and the result is still true, so true does not prove the
        /// item was stored. A null key throws from ContainsKey.
        /// </summary>
        public static bool AddItem<K, V>(Dictionary<K, V> map, K key, V item)
        {
            if (item == null)
                return false;

            if (!map.ContainsKey(key))
            {
                map.Add(key, item);
            }
            return true;
        }

        /// <summary>
        /// Only string keys can succeed: for any other K the cast yields null and the method
        /// returns false. A null or empty string key also returns false; otherwise the result is
        /// Dictionary.Remove's, which is false when the key was absent.
        /// </summary>
        public static bool RemoveItem<K, V>(Dictionary<K, V> map, K key)
        {
            String skey = key as String;

            if (String.IsNullOrEmpty(skey))
                return false;

            if (key == null)
                return false;

            Boolean result = map.Remove(key);

            return result;
        }

        /// <summary>
        /// Returns default(V), which is null for the reference types used here, when the key is
        /// absent; a null key throws from ContainsKey.
        /// </summary>
        public static V FindItem<K, V>(Dictionary<K, V> map, K key)
        {
            if (!map.ContainsKey(key))
                return default(V);

            return map[key];
        }

        /// <summary>
        /// Returns the schem ids of a pin, wire or shield on the given diagram, taken from the
        /// occurrence the connectivity item holds for diagram.BaseId. The result is that
        /// occurrence's live SchemMap.Keys, so later AddSchem or RemoveSchem calls show through it.
        /// A type that is none of the three returns null rather than an empty list.
        /// </summary>
        public static IEnumerable<String> FindSchemIds(
            L_Design design, 
            L_Diagram diagram, 
            string connectivityId, 
            string type)
        {
            IEnumerable<String> schemIds = null;

            // A pin, wire or shield that is missing, or not drawn on this diagram, gives an empty list.
            if (LC_Types.IsPin(type))
            {
                L_ConnectivityDocument cdoc = design.ConnectivityDocument;
                L_SchemConnectivityDocument sdoc = diagram.SchemConnectivity;

                LC_Base lcItem = FindItem<String, LC_Pin>(cdoc.LC_Pins, connectivityId);
                if (lcItem == null)
                    return new List<string>();

                L_SchemOccurence occur = lcItem.FindSchemOccurence(diagram.BaseId);
                if (occur == null)
                    return new List<string>();

                schemIds = occur.SchemIds;
            }
            else if (LC_Types.IsWire(type))
            {
                L_ConnectivityDocument cdoc = design.ConnectivityDocument;
                L_SchemConnectivityDocument sdoc = diagram.SchemConnectivity;

                // Unlike the pin and shield branches, this looks the wire up without FindItem; an
                // absent id and a null stored value both end in an empty list.
                if (cdoc.LC_Wires.ContainsKey(connectivityId))
                {
                    LC_Base lcItem = cdoc.LC_Wires[connectivityId];

                    if (lcItem == null)
                        return new List<string>();

                    L_SchemOccurence occur = lcItem.FindSchemOccurence(diagram.BaseId);
                    if (occur == null)
                        return new List<string>();

                    schemIds = occur.SchemIds;
                }
                else
                    return new List<string>();
            }
            else if (LC_Types.IsShield(type))
            {
                L_ConnectivityDocument cdoc = design.ConnectivityDocument;
                L_SchemConnectivityDocument sdoc = diagram.SchemConnectivity;

                LC_Base lcItem = FindItem<String, LC_Shield>(cdoc.LC_Shields, connectivityId);
                if (lcItem == null)
                    return new List<string>();

                L_SchemOccurence occur = lcItem.FindSchemOccurence(diagram.BaseId);
                if (occur == null)
                    return new List<string>();

                schemIds = occur.SchemIds;
            }

            return schemIds;
        }

        /// <summary>
        /// Passes each entity to container.AddItem in enumeration order; a null entities sequence
        /// throws before any item is added.
        /// </summary>
        public static void AddLogicEntities(L_ItemContainerMediator container,
            IEnumerable<L_ILogicEntity> entities )
        {
            foreach(var item in entities)
            {
                container.AddItem(item);
            }
        }

        /// <summary>
        /// Resolves a connectivity item and its model part as a pair. FirstItem is the item from
        /// design.ConnectivityDocument cast to U, and SecondItem is the model cast to V. The type
        /// string selects one of six branches, tested in the order wire, net, shield, device,
        /// connector, pin; any other type returns both slots as default. An as cast that does not
        /// match leaves its slot null instead of throwing.
        /// </summary>
        public static Pair<U, V> GetModel<U, V>(
            L_Project project,
            L_Design design,
            string connectivityId,
            string type
            )
            where U : LC_Base 
            where V : L_Base
        {
            Pair<U, V> result = new Pair<U, V>(default(U), default(V));

            if (LC_Types.IsWire(type))
            {
                if (design.ConnectivityDocument.LC_Wires.ContainsKey(connectivityId))
                {
                    U item = design.ConnectivityDocument.LC_Wires[connectivityId] as U;
                    result.FirstItem = item;

                    // A null cast result ends the lookup here, since there is then no ModelId or
                    // ShareModelId to follow.
                    if (item == null)
                    {
                        return result;
                    }
                    String projectModelId = item.ModelId;

                    String shareModelId = item.ShareModelId;

                    // A non-empty ModelId found in the design's ModelDocument wins and returns at
                    // once. An empty ModelId, or one the design lacks, falls through to the shared
                    // model.
                    if (!String.IsNullOrEmpty(projectModelId))
                    {
                        if (design.ModelDocument.L_Wires.ContainsKey(projectModelId))
                        {
                            result.SecondItem = design.ModelDocument.L_Wires[projectModelId] as V;

                            return result;
                        }
                    }

                    // Example: with ModelId "" and ShareModelId "S1", and S1 present in the
                    // project's ShareModelDocument, the result is the pair (wire, shared L_Wire).
                    // ShareModelId goes straight to ContainsKey, so it must not be null.
                    if (project.ShareModelDocument.L_Wires.ContainsKey(shareModelId))
                    {
                        result.SecondItem = project.ShareModelDocument.L_Wires[shareModelId] as V;
                    }
                }
            }
            else if (LC_Types.IsNet(type))
            {
                // Uses the same design-first, then shared lookup as the wire branch, against the
                // L_Nets maps.
                if (design.ConnectivityDocument.LC_Nets.ContainsKey(connectivityId))
                {
                    U item = design.ConnectivityDocument.LC_Nets[connectivityId] as U;
                    result.FirstItem = item;


                    if (item == null)
                    {
                        return result;
                    }
                    String projectModelId = item.ModelId;

                    String shareModelId = item.ShareModelId;

                    if (!String.IsNullOrEmpty(projectModelId))
                    {
                        if (design.ModelDocument.L_Nets.ContainsKey(projectModelId))
                        {
                            result.SecondItem = design.ModelDocument.L_Nets[projectModelId] as V;

                            return result;
                        }
                    }

                    if (project.ShareModelDocument.L_Nets.ContainsKey(shareModelId))
                    {
                        result.SecondItem = project.ShareModelDocument.L_Nets[shareModelId] as V;
                    }
                }
            }
            else if (LC_Types.IsShield(type))
            {
                if (design.ConnectivityDocument.LC_Shields.ContainsKey(connectivityId))
                {
                    U item = design.ConnectivityDocument.LC_Shields[connectivityId] as U;
                    result.FirstItem = item;

                    if (item == null)
                    {
                        return result;
                    }
                    String projectModelId = item.ModelId;

                    String shareModelId = item.ShareModelId;

                    if (!String.IsNullOrEmpty(projectModelId))
                    {
                        if (design.ModelDocument.L_Shields.ContainsKey(projectModelId))
                        {
                            result.SecondItem = design.ModelDocument.L_Shields[projectModelId] as V;

                            return result;
                        }
                    }

                    if (project.ShareModelDocument.L_Shields.ContainsKey(shareModelId))
                    {
                        result.SecondItem = project.ShareModelDocument.L_Shields[shareModelId] as V;
                    }
                }
            }
            else if (LC_Types.IsDevice(type))
            {
                if (design.ConnectivityDocument.LC_Devices.ContainsKey(connectivityId))
                {
                    U item = design.ConnectivityDocument.LC_Devices[connectivityId] as U;
                    result.FirstItem = item;

                    if (item == null)
                    {
                        return result;
                    }
                    String projectModelId = item.ModelId;

                    String shareModelId = item.ShareModelId;

                    if (!String.IsNullOrEmpty(projectModelId))
                    {
                        if (design.ModelDocument.L_Devices.ContainsKey(projectModelId))
                        {
                            result.SecondItem = design.ModelDocument.L_Devices[projectModelId] as V;

                            return result;
                        }
                    }

                    if (project.ShareModelDocument.L_Devices.ContainsKey(shareModelId))
                    {
                        result.SecondItem = project.ShareModelDocument.L_Devices[shareModelId] as V;
                    }
                }
            }
            else if (LC_Types.IsConnector(type))
            {
                if (design.ConnectivityDocument.LC_Connectors.ContainsKey(connectivityId))
                {
                    U item = design.ConnectivityDocument.LC_Connectors[connectivityId] as U;
                    result.FirstItem = item;

                    if (item == null)
                    {
                        return result;
                    }
                    String projectModelId = item.ModelId;

                    String shareModelId = item.ShareModelId;

                    if (!String.IsNullOrEmpty(projectModelId))
                    {
                        if (design.ModelDocument.L_Connectors.ContainsKey(projectModelId))
                        {
                            result.SecondItem = design.ModelDocument.L_Connectors[projectModelId] as V;

                            return result;
                        }
                    }

                    if (project.ShareModelDocument.L_Connectors.ContainsKey(shareModelId))
                    {
                        result.SecondItem = project.ShareModelDocument.L_Connectors[shareModelId] as V;
                    }
                }
            }
            else if (LC_Types.IsPin(type))
            {
                // Uses the same design-first, then shared lookup, against the L_Pins maps.
                if (design.ConnectivityDocument.LC_Pins.ContainsKey(connectivityId))
                {
                    U item = design.ConnectivityDocument.LC_Pins[connectivityId] as U;
                    result.FirstItem = item;

                    if (item == null)
                    {
                        return result;
                    }
                    String projectModelId = item.ModelId;

                    String shareModelId = item.ShareModelId;

                    if (!String.IsNullOrEmpty(projectModelId))
                    {
                        if (design.ModelDocument.L_Pins.ContainsKey(projectModelId))
                        {
                            result.SecondItem = design.ModelDocument.L_Pins[projectModelId] as V;

                            return result;
                        }
                    }

                    if (project.ShareModelDocument.L_Pins.ContainsKey(shareModelId))
                        result.SecondItem = project.ShareModelDocument.L_Pins[shareModelId] as V;
                }
            }

            return result;
        }

        /// <summary>
        /// Shared by all GenerateId overloads, which clear it first. ToString copies each result
        /// out before the next call clears the buffer.
        /// </summary>
        private static StringBuilder m_sb;
    }
}
