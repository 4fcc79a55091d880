/*
 * Finds plugins in a folder by loading each .NET assembly among its .dll files. It collects every
 * concrete type that implements the interface T and creates one instance of each through its
 * parameterless constructor. Files that are not .NET assemblies are skipped. Types are matched by
 * the interface's full name, so T is expected to be an interface.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace CircuitDesignPackage.Misc
{
    /// <summary>
    /// T 인터페이스를 구현한 Plugin 들을 찾아서 반환함.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public static class GenericPluginLoader<T>
    {
        /// <summary>
        /// Returns null when the directory does not exist, and an empty collection when no type
        /// matches.
        /// </summary>
        public static ICollection<T> LoadPlugins(string path)
        {
            string[] dllFileNames = null;
            if (Directory.Exists(path))
            {
                // Searches only the top level of path; subfolders are not scanned.
                dllFileNames = Directory.GetFiles(path, "*.dll");

                ICollection<Assembly> assemblies = new List<Assembly>(dllFileNames.Length);
                {
                    foreach (string dllFile in dllFileNames)
                    {
                        // Throws for a dll that is not a .NET assembly; such a file is skipped.
                        AssemblyName an;
                        try
                        {
                            an = AssemblyName.GetAssemblyName(dllFile);
                        }
                        catch (BadImageFormatException)
                        {
                            continue;
                        }
                        // Loads by assembly name, which was read from the file just above.
                        Assembly assembly = Assembly.Load(an);
                        assemblies.Add(assembly);
                    }
                }
                Type pluginType = typeof(T);
                ICollection<Type> pluginTypes = new List<Type>();

                foreach (Assembly assembly in assemblies)
                {
                    if (assembly != null)
                    {
                        Type[] types = assembly.GetTypes();

                        foreach (Type type in types)
                        {
                            // Interfaces and abstract classes cannot be instantiated, so they are
                            // skipped.
                            if (type.IsInterface || type.IsAbstract)
                            {
                                continue;
                            }
                            else
                            {
                                // Compares the implemented interface by its full name. A class T
                                // has no interface entry and so finds nothing.
                                if(type.GetInterface(pluginType.FullName) != null)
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
                    // A matching type needs a parameterless constructor, or
                    // Activator.CreateInstance throws.
                    T plugin = (T)Activator.CreateInstance(type);
                    plugins.Add(plugin);
                }

                return plugins;
            }

            return null;
        }
    }
}
