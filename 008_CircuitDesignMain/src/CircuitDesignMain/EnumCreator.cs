/*
 * Builds an int-backed enum type at runtime from a list of strings, and separately reads a list of
 * names from Permissions.xml in the application's startup folder. CreateEnum defines a dynamic
 * assembly in the current AppDomain and adds one literal per string. ReadPermissionXml first
 * streams the file and copies each qualifying "Node" element into its own XmlDocument. It then
 * pulls one text value from each copy, so its result is a list of strings like the one CreateEnum
 * takes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Reflection.Emit;
using System.Reflection;

namespace CircuitDesignMain
{
    internal class EnumCreator
    {
        public static Type CreateEnum(List<string> values)
        {
            AppDomain myDomain = AppDomain.CurrentDomain;
            AssemblyName myAsmName = new AssemblyName("TempAssembly");
            // Each call defines another dynamic assembly named TempAssembly in the current domain.
            AssemblyBuilder myAsmBuilder = myDomain.DefineDynamicAssembly(myAsmName, AssemblyBuilderAccess.RunAndSave);
            ModuleBuilder myModBuilder = myAsmBuilder.DefineDynamicModule(myAsmName.Name, myAsmName.Name + ".dll");
            EnumBuilder myEnumBuilder = myModBuilder.DefineEnum("EnumValues", TypeAttributes.Public, typeof(int));

            foreach (var value in values)
            {
                // The value is the string's first position in the list, so ["A","B"] gives A=0,
                // B=1, and a repeated string reuses its first index.
                myEnumBuilder.DefineLiteral(value, values.IndexOf(value));
            }

            var type = myEnumBuilder.CreateType();

            return type;
        }

        public static List<string> ReadPermissionXml()
        {
            XmlTextReader reader = new XmlTextReader(Application.StartupPath+"/Permissions.xml");
            reader.XmlResolver = null;
            var xmlList = new List<XmlDocument>();
            var nameList = new List<string>();
            try
            {
                while (!reader.EOF)
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "Node" && reader.IsStartElement())
                    {
                        var doc = new XmlDocument();
                        doc.XmlResolver = null;
                        // ReadOuterXml moves the reader past the whole element, so the skips below
                        // still make progress without calling Read.
                        doc.LoadXml(reader.ReadOuterXml());
                        var rootNode = doc.ChildNodes[0];
                        var attribute = rootNode.Attributes["ParentId"];

                        if (attribute == null) continue;

                        if (attribute.Value == "-1") continue;

                        xmlList.Add(doc);
                    }
                    else
                    {
                        reader.Read();
                    }
                }
            }
            catch (Exception ex)
            {
                // A read error only goes to debug output; documents collected before the failure
                // are still processed below.
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
            finally
            {
                reader.Close();
            }

            foreach (var xmlDoc in xmlList)
            {
                var rootNode = xmlDoc.HasChildNodes ? xmlDoc.ChildNodes[0] : null;
                if (rootNode == null) continue;
                var firstChildNode = rootNode.HasChildNodes ? rootNode.ChildNodes[0] : null;
                if (firstChildNode == null) continue;

                // For <Node ParentId="3"><Title>Read</Title></Node> this is the text node inside
                // Title, giving "Read".
                var secondChildNode = firstChildNode.HasChildNodes ? firstChildNode.ChildNodes[0] : null;
                if (secondChildNode == null) continue;
                if (string.IsNullOrEmpty(secondChildNode.InnerText)) continue;

                nameList.Add(secondChildNode.InnerText);
            }

            return nameList;
        }
    }
}
