/*
 * Keeps a map from full assembly name to each assembly loaded after Init, and uses it to answer
 * AppDomain assembly resolve requests. Init must run before any load or resolve event, because
 * both handlers use the dictionary it creates. When a requested name is not in the map, the
 * resolve handler sends the names of three Visma business libraries to TryLoadVismaBusinessDll. It
 * returns null for any other name, which the runtime treats as not found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DraneRen.Helpers
{
    /// <summary>
    /// Hjälpdel för att hitta dll-filer.
    /// </summary>
    public static class AssemblyLocator
    {
        public static void Init()
        {
            // Calling Init again replaces the map with an empty one and adds both handlers a
            // second time.
            assemblies = new Dictionary<string, Assembly>();
            AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(CurrentDomain_AssemblyLoad);
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }

        // AssemblyResolve läses in innan den försöker hitta assembly:n.
        static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            Assembly assembly = null;
            // The lookup uses args.Name, which must equal a stored FullName exactly, including
            // version and culture.
            if (!assemblies.TryGetValue(args.Name, out assembly))
            {
                // The trailing comma matches a full display name; the Equals branch below covers a
                // bare simple name. "Visma.BusinessModel.Meta, Version=..." does not contain
                // "Visma.BusinessModel," because a dot follows BusinessModel, so each test picks
                // one DLL.
                if (args.Name.Contains("Visma.BusinessServices.Client,"))
                {
                    return TryLoadVismaBusinessDll("Visma.BusinessServices.Client.dll");
                }
                else if (args.Name.Equals("Visma.BusinessServices.Client"))
                {
                    return TryLoadVismaBusinessDll("Visma.BusinessServices.Client.dll");
                }
                else if (args.Name.Contains("Visma.BusinessModel,"))
                {
                    return TryLoadVismaBusinessDll("Visma.BusinessModel.dll");
                }
                else if (args.Name.Contains("Visma.BusinessModel.Meta,"))
                {
                    return TryLoadVismaBusinessDll("Visma.BusinessModel.Meta.dll");
                }
            }
            return assembly;
        }

        static void CurrentDomain_AssemblyLoad(object sender, AssemblyLoadEventArgs args)
        {
            Assembly assembly = args.LoadedAssembly;
            // Indexer assignment, not Add, so a later assembly with the same full name replaces
            // the earlier one without throwing.
            assemblies[assembly.FullName] = assembly;
        }

        // I den här variabeln sparas alla assembly:er som är laddade i programmet
        private static Dictionary<string, Assembly> assemblies;

        private static Assembly TryLoadVismaBusinessDll(string dllfile)
        {
            return null;
        }        
    }
}
