// Stand-in for a System.Data.SQLite.EF6 build that matches the System.Data.SQLite 2.0.4 driver (none is served).
// Build-time tool: rewrites the copy of System.Data.SQLite.EF6.dll in an output folder so that
//  1. SQLiteProviderManifest calls the driver's 4-argument SQLiteConnection.ParseConnectionString(string, bool, bool, bool)
//     instead of the 3-argument form 2.0.4 no longer has;
//  2. the SQL it generates after INSERT/UPDATE uses SQLite's standard changes() instead of last_rows_affected(),
//     which only the provider's own native interop defines.
// Usage: dotnet EfSqlitePatch.dll <path to System.Data.SQLite.EF6.dll>   (a file already patched is left as it is)
using System;
using System.IO;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;

namespace EfSqlitePatch
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string path = args[0];
            ModuleDefinition module;
            for (int attempt = 1; ; attempt++)
            {
                // A parallel build may still be copying the file in; wait for it.
                try
                {
                    module = ModuleDefinition.ReadModule(new MemoryStream(File.ReadAllBytes(path)));
                    break;
                }
                catch (BadImageFormatException) when (attempt < 10)
                {
                    System.Threading.Thread.Sleep(1000);
                }
            }
            int changed = 0;
            foreach (var method in module.GetTypes().SelectMany(t => t.Methods).Where(m => m.HasBody))
            {
                var il = method.Body.GetILProcessor();
                foreach (var ins in method.Body.Instructions.ToArray())
                {
                    if (ins.Operand is MethodReference called && called.Name == "ParseConnectionString" && called.Parameters.Count == 3)
                    {
                        var fourArgs = new MethodReference(called.Name, called.ReturnType, called.DeclaringType) { HasThis = false };
                        foreach (var p in called.Parameters)
                            fourArgs.Parameters.Add(new ParameterDefinition(p.ParameterType));
                        fourArgs.Parameters.Add(new ParameterDefinition(module.TypeSystem.Boolean)); // strict: false
                        il.InsertBefore(ins, il.Create(OpCodes.Ldc_I4_0));
                        ins.Operand = fourArgs;
                        changed++;
                    }
                    else if (ins.OpCode == OpCodes.Ldstr && ((string)ins.Operand).Contains("last_rows_affected()"))
                    {
                        ins.Operand = ((string)ins.Operand).Replace("last_rows_affected()", "changes()");
                        changed++;
                    }
                }
            }
            if (changed > 0)
                module.Write(path);
            Console.WriteLine($"EfSqlitePatch: {path}: {changed} spot(s) rewritten");
            return 0;
        }
    }
}
