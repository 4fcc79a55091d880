/*
 * Builds enum types at run time and reads caption strings from a permissions file. CreateEnum
 * turns any list of names into an int-backed enum whose literals are numbered by position.
 * ReadPermissionXml collects text values from the Node elements of Permissions.xml beside the
 * executable. The two methods are static and share no state.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using System.Xml;

namespace CircuitDesignMain
{
    class EnumCreator
    {
        /// <summary>
        /// Each call defines a new dynamic assembly named TempAssembly in the current domain and
        /// returns a fresh EnumValues type. Names must be distinct, valid identifiers, because
        /// DefineLiteral rejects a repeated name.
        /// </summary>
        public static Type CreateEnum(List<string> values)
        {
            AppDomain myDomain = AppDomain.CurrentDomain;
            AssemblyName myAsmName = new AssemblyName("TempAssembly");
            AssemblyBuilder myAsmBuilder = myDomain.DefineDynamicAssembly(myAsmName,
               AssemblyBuilderAccess.RunAndSave);

            ModuleBuilder myModBuilder =
                myAsmBuilder.DefineDynamicModule(myAsmName.Name,
                myAsmName.Name + ".dll");

            EnumBuilder myEnumBuilder = myModBuilder.DefineEnum("EnumValues",
                TypeAttributes.Public,
                typeof(int));

            foreach (string value in values)
            {
                // IndexOf returns the first position of a name, so for values [A, B, C] the
                // literals are A=0, B=1 and C=2.
                myEnumBuilder.DefineLiteral(value, values.IndexOf(value));
            }
            Type outType = myEnumBuilder.CreateType();

            return outType;
        }

        public static List<string> ReadPermissionXml()
        {
            // The file is read forward-only. A parse error stops reading and is written to the
            // debug output, and the Node elements gathered before it are still processed.
            XmlTextReader reader = new XmlTextReader(Application.StartupPath + "/Permissions.xml");
            reader.XmlResolver = null;
            List<XmlDocument> docList = new List<XmlDocument>();
            List<string> strList = new List<string>();
            try
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "Node" && reader.IsStartElement())
                    {
                        XmlDocument doc = new XmlDocument();
                        // ReadOuterXml consumes the whole element and moves the reader past it, so
                        // Node elements nested inside it are not visited separately.
                        doc.LoadXml(reader.ReadOuterXml());

                        var root =  doc.ChildNodes[0];
                        XmlAttribute att = root.Attributes["ParentId"];
                        if (att == null) continue;
                        // Nodes with no ParentId, or with ParentId -1, are skipped, so only child
                        // nodes contribute text.
                        if (att.Value == "-1") continue;
                        docList.Add(doc);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
            finally
            {
                reader.Close();
            }

            foreach (XmlDocument doc in docList)
            {
                // Takes the inner text of the first child of the first child of the Node element.
                // A node missing either level, or whose text is empty, adds nothing.
                XmlNode node = doc.HasChildNodes ? doc.ChildNodes[0] : null;
                if (node == null) continue;
                XmlNode locTextNode = node.HasChildNodes ? node.ChildNodes[0] : null;
                if (locTextNode == null) continue;
                XmlNode textValueNode = locTextNode.HasChildNodes ? locTextNode.ChildNodes[0] : null;
                if (textValueNode == null) continue;
                if (string.IsNullOrEmpty(textValueNode.InnerText)) continue;
                strList.Add(textValueNode.InnerText);
            }
            return strList;
        }
    }

}
