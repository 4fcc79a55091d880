/*
 * Lets the process load dependency assemblies that are embedded as manifest resources in this
 * assembly. The static constructor calls Initialize, which hooks AppDomain.AssemblyResolve. When
 * the runtime cannot find an assembly, ResolveAssembly picks a resource whose name ends with the
 * requested simple name plus ".dll". It reads that resource's bytes, loads them once and caches
 * the result under the resource name.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CircuitDesignPresentor.Helper.MFG.CatiaRoutingV6
{
    public class EntryPoint
    {
        // Assemblies already loaded from resources, keyed by resource name, so that repeated
        // requests return the same instance.
        private static readonly Dictionary<string, Assembly> LoadedAssemblies = new Dictionary<string, Assembly>();
        static EntryPoint()
        {
            Initialize(); // Initialize를 명시적으로 호출
        }

        public static void Initialize()
        {
            AppDomain.CurrentDomain.AssemblyResolve += ResolveAssembly;
            Console.WriteLine("Initialize method executed. V6");
        }

        private static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            Assembly thisAssembly = Assembly.GetExecutingAssembly();
            string assemblyName = args.Name.Substring(0, args.Name.IndexOf(',')) + ".dll";

            // Matching is by suffix because embedded resource names may carry a namespace or
            // folder prefix; "Bar.dll" also matches a resource ending in "FooBar.dll", and the
            // first match in manifest order wins.
            var assemblyLibraryNames = thisAssembly.GetManifestResourceNames()
                .Where(s => s.EndsWith(assemblyName));

            var listAssemblyLibraryNames = assemblyLibraryNames.ToList();
            // Returning null tells the runtime this handler cannot supply the assembly, so the
            // load fails as it would without the handler.
            if (!listAssemblyLibraryNames.Any()) return null;
            
            var res = listAssemblyLibraryNames.First();

            // The lock serialises concurrent resolve events, so each resource is turned into at
            // most one Assembly; loading the same bytes twice with Assembly.Load creates two
            // distinct assemblies whose types do not match.
            lock (LoadedAssemblies)
            {
                Assembly cached;
                if (LoadedAssemblies.TryGetValue(res, out cached)) return cached;

                Stream assemblyStream = thisAssembly.GetManifestResourceStream(res);
                if (assemblyStream == null) return null;

                byte[] assemblyData = new byte[assemblyStream.Length];
                assemblyStream.Read(assemblyData, 0, assemblyData.Length);
                Assembly loaded = Assembly.Load(assemblyData);
                LoadedAssemblies[res] = loaded;
                return loaded;
            }
        }
    }
}
