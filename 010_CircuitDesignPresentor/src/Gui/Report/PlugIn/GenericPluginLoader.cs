/*
 * Loads each .NET assembly found directly in a folder and creates one instance of every concrete
 * class that implements the interface T. It returns null when the folder does not exist, and an
 * empty collection when no type matches.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;

namespace CircuitDesignPresentor.Gui.Report.PlugIn
{
    public static class GenericPluginLoader<T>
    {
        /// <summary>
        /// Assembly를 path로 부터 로드해서 T의 Instance를 생성하여 Collection형태로 리턴한다.
        /// </summary>
        /// <param name="path">Assembly 파일이 있는 path</param>
        /// <returns>T instance collection</returns>
        public static ICollection<T> LoadPlugins(string path)
        {
            string[] dllFileNames = null;

            if (Directory.Exists(path))
            {
                // Only the top directory is searched, for files ending in .dll.
                dllFileNames = Directory.GetFiles(path, "*.dll");

                ICollection<Assembly> assemblies = new List<Assembly>(dllFileNames.Length);
                foreach (string dllFile in dllFileNames)
                {
                    // GetAssemblyName throws on a DLL that is not a .NET assembly; such a DLL is
                    // skipped.
                    AssemblyName an;
                    try
                    {
                        an = AssemblyName.GetAssemblyName(dllFile);
                    }
                    catch (BadImageFormatException)
                    {
                        continue;
                    }
                    System.Reflection.Assembly assembly = System.Reflection.Assembly.Load(an);
                    assemblies.Add(assembly);
                }

                Type pluginType = typeof(T);
                ICollection<Type> pluginTypes = new List<Type>();
                foreach (var assembly in assemblies)
                {
                    if (assembly != null)
                    {
                        Type[] types = assembly.GetTypes();
                        foreach (Type type in types)
                        {
                            if (type.IsInterface || type.IsAbstract)
                            {
                                continue;
                            }
                            else
                            {
                                // Matching goes by the interface's full name through GetInterface,
                                // so T must be an interface; a class derived from a class T is not
                                // found.
                                if (type.GetInterface(pluginType.FullName) != null)
                                {
                                    pluginTypes.Add(type);
                                }
                            }
                        }
                    }
                }

                ICollection<T> plugins = new List<T>(pluginTypes.Count);
                foreach (Type type in pluginTypes)
                {
                    // Activator.CreateInstance needs a public parameterless constructor.
                    // Exceptions from it or from GetTypes are not caught and propagate out of the
                    // method.
                    T plugin = (T)Activator.CreateInstance(type);
                    plugins.Add(plugin);
                }
                return plugins;
            }
            else
                return null;
        }
    }
}
