// Written from its caller (CHS_ConductorConvertor.ConvertSchem of 019_MigrationLogicIO, which asks for the value an
// attribute text of a wire, net or shield shows, by the text's "nameref"), CHS_PinContainerConvertor (connectors and
// devices) and CHS_PinConvertor (pins): no file of the tree held it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Migration.Logic.Connectivity;
using Migration.Logic.Model;

namespace Migration.Logic.IO
{
    /// <summary>
    /// The value shown by an attribute text of a conductor, part or pin. The text names the
    /// attribute it shows (NameReference); the value is looked up first among the attributes of the
    /// entity's model (L_Base.Attributes), then among the model's own fields (Name, PartNumber,
    /// Color, CSA, Length, ...), then among the fields of its connectivity entry (Name, BaseId, ...).
    /// Names are compared without regard to case, spaces, '_' and '-'. Nothing found gives "".
    /// </summary>
    public static class CHS_AttrTxtGetter
    {
        public static string GetWireValue(LC_Wire wire, L_Wire model, string nameReference)
        {
            return GetValue(wire, model, nameReference);
        }

        public static string GetNetValue(LC_Net net, L_Net model, string nameReference)
        {
            return GetValue(net, model, nameReference);
        }

        public static string GetShieldValue(LC_Shield shield, L_Shield model, string nameReference)
        {
            return GetValue(shield, model, nameReference);
        }

        /// <summary>The value for any connectivity entry and its model (either may be null).</summary>
        public static string GetValue(LC_Base entity, L_Base model, string nameReference)
        {
            if (string.IsNullOrEmpty(nameReference)) return "";
            string key = Normalize(nameReference);

            if (model != null && model.Attributes != null)
            {
                foreach (KeyValuePair<string, string> kv in model.Attributes)
                {
                    if (Normalize(kv.Key) == key) return kv.Value ?? "";
                }
            }

            string value;
            if (model != null && TryGetProperty(model, key, out value)) return value;
            if (entity != null && TryGetProperty(entity, key, out value)) return value;
            return "";
        }

        private static bool TryGetProperty(object source, string key, out string value)
        {
            value = "";
            foreach (PropertyInfo p in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!p.CanRead || p.GetIndexParameters().Length != 0) continue;
                if (Normalize(p.Name) != key) continue;

                object v = p.GetValue(source, null);
                if (v == null || v is System.Collections.ICollection) return false;
                value = Convert.ToString(v, CultureInfo.InvariantCulture);
                return true;
            }
            return false;
        }

        private static string Normalize(string name)
        {
            var chars = new List<char>(name.Length);
            foreach (char c in name)
            {
                if (c == ' ' || c == '_' || c == '-') continue;
                chars.Add(char.ToLowerInvariant(c));
            }
            return new string(chars.ToArray());
        }
    }
}
