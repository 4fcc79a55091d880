/*
 * Loads embedded interop assemblies on demand. The static constructor hooks an AssemblyResolve
 * handler and then loads each listed interop name, so any the runtime cannot find elsewhere come
 * from this assembly's manifest resources. The handler maps a request to a resource, reads its
 * bytes, loads them and caches the result under a lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace CircuitDesignPresentor.Helper.MFG.CatiaRoutingV5
{
    public class EntryPoint
    {
        // Assemblies already loaded from resources, keyed by resource name, so that repeated
        // requests return the same instance.
        private static readonly Dictionary<string, Assembly> LoadedAssemblies = new Dictionary<string, Assembly>();
        /// <summary>
        /// Simple names loaded at startup; a name the runtime cannot locate raises AssemblyResolve,
        /// which is handled below.
        /// </summary>
        static string[] dlls = new string[]
        {
            "Interop.HybridShapeTypeLib",
            "Interop.INFITF",
            "Interop.KnowledgewareTypeLib",
            "Interop.MECMOD",
            "Interop.PARTITF",
            "Interop.ProductStructureTypeLib",
            "Interop.SPATypeLib"
        };

        static EntryPoint()
        {
            Initialize();
        }
        public static void Initialize()
        {
            // The handler must be attached before the loads below, or a missing interop would
            // throw instead of resolving.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(ResolveAssembly);
            Console.WriteLine("Initialize method executed. V5");
            foreach (string name in dlls)
            {
                Assembly asm = Assembly.Load(name);
            }

        }
        private static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            Assembly current = Assembly.GetExecutingAssembly();
            string name = null;
            // "Name, Version=..." becomes "Name.dll"; any resource name ending that way matches,
            // and the first match is used.
            if(args.Name.IndexOf(',') > 0) name = args.Name.Substring(0, args.Name.IndexOf(',')) + ".dll";
            else name = args.Name + ".dll";
            var names = current.GetManifestResourceNames().Where(s => s.EndsWith(name));
            var matchList = names.ToList();
            if (!matchList.Any()) return null;
            var matchString = matchList.First();
            lock (LoadedAssemblies)
            {
                Assembly cached;
                if (LoadedAssemblies.TryGetValue(matchString, out cached)) return cached;
                var stream = current.GetManifestResourceStream(matchString);
                if (stream == null) return null;
                var data = new byte[stream.Length];
                stream.Read(data, 0, data.Length);
                var loaded = Assembly.Load(data);
                LoadedAssemblies[matchString] = loaded;
                return loaded;
            }
        }
    }
}
