/*
 * Resolves assemblies from compressed copies embedded in the executing assembly's manifest
 * resources. Attach hooks ResolveAssembly onto the AppDomain's AssemblyResolve event, so each
 * failed load is offered to it by display name. It first returns any already-loaded assembly with
 * the same simple name and culture. Otherwise it looks up a lowercased key in the static tables
 * filled by the static constructor, inflates the matching ".zip" resource and loads the bytes,
 * along with the symbol file when one is listed. Names that resolve nowhere are recorded in
 * nullCache, so later requests for them return null at once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Costura
{
    internal static class AssemblyLoader
    {
        /// <summary>
        /// Keyed by the full requested display name as received, not by the lowercased lookup key;
        /// the bool value is never read.
        /// </summary>
        private static readonly Dictionary<string, bool> nullCache;

        /// <summary>
        /// Maps a lowercased simple name, prefixed by the culture name for satellite assemblies, to
        /// the manifest resource that holds it.
        /// </summary>
        private static readonly Dictionary<string, string> assemblyNames;

        /// <summary>
        /// Uses the same keys as assemblyNames, but only some assemblies have an entry here.
        /// </summary>
        private static readonly Dictionary<string, string> symbolNames;

        /// <summary>
        /// A null culture and the invariant culture both give "", so the two compare as equal
        /// below.
        /// </summary>
        private static string CultureToString(CultureInfo culture)
        {
            if (culture == null)
            {
                return "";
            }
            return culture.Name;
        }

        private static System.Reflection.Assembly ReadExistingAssembly(System.Reflection.AssemblyName name)
        {
            System.AppDomain currentDomain= AppDomain.CurrentDomain;
            System.Reflection.Assembly[] assemblies = currentDomain.GetAssemblies();
            System.Reflection.Assembly[] array = assemblies;
            foreach (System.Reflection.Assembly obj in array)
            {
                System.Reflection.AssemblyName name2 = obj.GetName();
                // Only the simple name and culture are compared, ignoring case; version and public
                // key token are not checked, so any loaded version satisfies the request.
                if (string.Equals(name2.Name, name.Name, System.StringComparison.InvariantCultureIgnoreCase) && string.Equals(CultureToString(name2.CultureInfo), CultureToString(name.CultureInfo), System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return obj;
                }
            }
            return null;
        }

        private static void CopyTo(System.IO.Stream source, System.IO.Stream destination)
        {
            byte[] array = new byte[81920];
            int count;
            // Copies in 81920-byte chunks until Read returns 0 at the end of the source.
            while ((count = source.Read(array, 0, array.Length)) != 0)
            {
                destination.Write(array, 0, count);
            }
        }

        private static System.IO.Stream LoadStream(string fullname)
        {
            System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            // ".zip" resources are deflate-compressed. They are fully inflated into memory,
            // rewound to position 0 for the caller, and the compressed stream is disposed. Other
            // resources are returned raw.
            if (fullname.EndsWith(".zip"))
            {
                using (System.IO.Stream compressedStream = executingAssembly.GetManifestResourceStream(fullname))
                using (System.IO.Compression.DeflateStream deflateStream = new System.IO.Compression.DeflateStream(compressedStream, System.IO.Compression.CompressionMode.Decompress))
                {
                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                    CopyTo(deflateStream, memoryStream);
                    memoryStream.Position = 0L;
                    return memoryStream;
                }
            }
            return executingAssembly.GetManifestResourceStream(fullname);
        }

        private static System.IO.Stream LoadStream(Dictionary<string, string> resourceNames, string name)
        {
            string value;
            // An unknown key gives null, which callers treat as "not embedded".
            if (resourceNames.TryGetValue(name, out value))
            {
                return LoadStream(value);
            }
            return null;
        }

        private static byte[] ReadStream(System.IO.Stream stream)
        {
            // The buffer is sized from stream.Length, which the MemoryStream produced by
            // LoadStream for ".zip" resources supports.
            byte[] buffer = new byte[stream.Length];
            stream.Read(buffer, 0, buffer.Length);
            return buffer;
        }

        private static System.Reflection.Assembly ReadFromEmbeddedResources(Dictionary<string, string> assemblyNames, Dictionary<string, string> symbolNames, System.Reflection.AssemblyName requestedAssemblyName)
        {
            // "Foo, Culture=neutral" gives key "foo"; for a satellite "Foo.resources" with culture
            // "fr" the key becomes "fr.foo.resources", matching the table layout. A neutral
            // culture has an empty Name, so no prefix is added.
            string key = requestedAssemblyName.Name.ToLowerInvariant();
            if (requestedAssemblyName.CultureInfo != null && !string.IsNullOrEmpty(requestedAssemblyName.CultureInfo.Name))
            {
                key = string.Format("{0}.{1}", requestedAssemblyName.CultureInfo.Name, key);
            }
            byte[] rawAssembly;
            using (System.IO.Stream stream = LoadStream(assemblyNames, key))
            {
                if (stream == null)
                {
                    return null;
                }
                rawAssembly = ReadStream(stream);
            }
            // Symbols are optional: when listed they are loaded together with the assembly,
            // otherwise the assembly is loaded alone.
            using (System.IO.Stream stream2 = LoadStream(symbolNames, key))
            {
                if (stream2 != null)
                {
                    byte[] rawSymbolStore = ReadStream(stream2);
                    return System.Reflection.Assembly.Load(rawAssembly, rawSymbolStore);
                }
            }
            return System.Reflection.Assembly.Load(rawAssembly);
        }

        public static System.Reflection.Assembly ResolveAssembly(string assemblyName)
        {
            // Names that failed before return null straight away, without scanning loaded
            // assemblies again.
            if (nullCache.ContainsKey(assemblyName))
            {
                return null;
            }
            System.Reflection.AssemblyName assemblyName2 = new System.Reflection.AssemblyName(assemblyName);
            System.Reflection.Assembly assembly = ReadExistingAssembly(assemblyName2);
            if (assembly != null)
            {
                return assembly;
            }
            assembly = ReadFromEmbeddedResources(assemblyNames, symbolNames, assemblyName2);
            if (assembly == null)
            {
                // The ContainsKey check above keeps the same name from being added twice.
                nullCache.Add(assemblyName, true);
                // Only when Flags equals Retargetable exactly is a normal load by name attempted;
                // even when that succeeds, the name stays in nullCache, so later requests for it
                // return null.
                if (assemblyName2.Flags == System.Reflection.AssemblyNameFlags.Retargetable)
                {
                    assembly = System.Reflection.Assembly.Load(assemblyName2);
                }
            }
            return assembly;
        }

        /// <summary>
        /// Fills the tables once before first use; all keys are lowercase, and three assemblies
        /// also have symbol resources.
        /// </summary>
        static AssemblyLoader()
        {
            nullCache = new Dictionary<string, bool>();
            assemblyNames = new Dictionary<string, string>();
            symbolNames = new Dictionary<string, string>();
            assemblyNames.Add("contracts", "costura.contracts.dll.zip");
            symbolNames.Add("contracts", "costura.contracts.pdb.zip");
            assemblyNames.Add("de.zedgraph.resources", "costura.de.zedgraph.resources.dll.zip");
            assemblyNames.Add("entityframework", "costura.entityframework.dll.zip");
            assemblyNames.Add("es.zedgraph.resources", "costura.es.zedgraph.resources.dll.zip");
            assemblyNames.Add("fr.zedgraph.resources", "costura.fr.zedgraph.resources.dll.zip");
            assemblyNames.Add("hu.zedgraph.resources", "costura.hu.zedgraph.resources.dll.zip");
            assemblyNames.Add("it.zedgraph.resources", "costura.it.zedgraph.resources.dll.zip");
            assemblyNames.Add("ja.zedgraph.resources", "costura.ja.zedgraph.resources.dll.zip");
            assemblyNames.Add("lumenworks.framework.io", "costura.lumenworks.framework.io.dll.zip");
            assemblyNames.Add("newtonsoft.json", "costura.newtonsoft.json.dll.zip");
            assemblyNames.Add("pt.zedgraph.resources", "costura.pt.zedgraph.resources.dll.zip");
            assemblyNames.Add("ru.zedgraph.resources", "costura.ru.zedgraph.resources.dll.zip");
            assemblyNames.Add("sk.zedgraph.resources", "costura.sk.zedgraph.resources.dll.zip");
            assemblyNames.Add("sv.zedgraph.resources", "costura.sv.zedgraph.resources.dll.zip");
            assemblyNames.Add("synergyserverscripting", "costura.synergyserverscripting.dll.zip");
            symbolNames.Add("synergyserverscripting", "costura.synergyserverscripting.pdb.zip");
            assemblyNames.Add("tr.zedgraph.resources", "costura.tr.zedgraph.resources.dll.zip");
            assemblyNames.Add("zedgraph", "costura.zedgraph.dll.zip");
            assemblyNames.Add("zetalongpaths", "costura.zetalongpaths.dll.zip");
            symbolNames.Add("zetalongpaths", "costura.zetalongpaths.pdb.zip");
            assemblyNames.Add("zh-cn.zedgraph.resources", "costura.zh-cn.zedgraph.resources.dll.zip");
            assemblyNames.Add("zh-tw.zedgraph.resources", "costura.zh-tw.zedgraph.resources.dll.zip");
        }

        /// <summary>
        /// Each call subscribes another handler to the current AppDomain.
        /// </summary>
        public static void Attach()
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            // e.Name is the requested assembly's full display name, which ResolveAssembly parses.
            ResolveEventHandler resolveEventHandler = new ResolveEventHandler((object s, ResolveEventArgs e) => ResolveAssembly(e.Name));
            currentDomain.AssemblyResolve += resolveEventHandler;
        }
    }
}
