/*
 * Compiles C# source text in memory with Roslyn and, when asked, loads the result into the running
 * process. TryCompile parses the source and builds a class-library compilation. Its references
 * come from GetAssemblyReferences, which turns the paths from GetAssemblyPaths into metadata
 * references. Error-level diagnostics are returned through an out parameter. GetAssemblyPaths
 * collects the runtime's platform assembly list, a fixed set of framework, library and client
 * assemblies found through their types, and one UI module assembly chosen by the configured system
 * type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Windows;
using System.Xml.Serialization;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using Ardalis.SmartEnum;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Emit;
using Serilog;

namespace QuataVik.SME.Core.UI.MetaData
{
    public static class CSharpCompilerHelper
    {
        /// <summary>
        /// Returns false with errorDiagnostics set when compilation or emission reports errors;
        /// warnings never block success. With loadAssembly false the source is only checked and
        /// nothing is emitted, so true comes back with assembly still null.
        /// </summary>
        public static bool TryCompile(
            string logicalName,
            string source,
            bool loadAssembly,
            out Assembly? assembly,
            out IEnumerable<Diagnostic>? errorDiagnostics)
        {
            assembly = null;
            errorDiagnostics = null;
            var references =
                GetAssemblyReferences();

            // A random name gives each compiled assembly its own identity, so repeated calls that
            // load into the same default context do not share an assembly name.
            string assemblyName = Path.GetRandomFileName();

            OptimizationLevel level =
                OptimizationLevel.Release;

            SyntaxTree syntaxTree =
                CSharpSyntaxTree.ParseText(source,
                    CSharpParseOptions.Default
                        .WithLanguageVersion(LanguageVersion.Latest));

            CSharpCompilation compilation =
                CSharpCompilation.Create(
                    assemblyName,
                    [syntaxTree],
                    references,
                    new CSharpCompilationOptions(
                        outputKind: OutputKind.DynamicallyLinkedLibrary)
                        .WithOptimizationLevel(level)
                        .WithPlatform(Platform.AnyCpu));

            // The Where query is deferred: Any() below runs it, and a caller that enumerates the
            // out value runs it again.
            errorDiagnostics =
                compilation
                    .GetDiagnostics()
                    .Where(x => x.Severity ==
                                DiagnosticSeverity.Error);

            if (errorDiagnostics.Any()) return false;

            if (loadAssembly)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    EmitResult result =
                        compilation.Emit(ms);

                    if (result.Success)
                    {
                        // Emit leaves the stream positioned at its end; rewinding lets
                        // LoadFromStream read the image from the first byte.
                        ms.Seek(0, SeekOrigin.Begin);
                        // The default load context is not collectible, so every assembly loaded
                        // here stays in memory for the life of the process.
                        assembly = AssemblyLoadContext
                            .Default.LoadFromStream(ms);
                        return true;
                    }

                    // Emission can still fail after a clean diagnostic check, so its own errors
                    // replace the empty compile-time result.
                    errorDiagnostics =
                        result
                            .Diagnostics
                            .Where(x => x.Severity ==
                                        DiagnosticSeverity.Error);
                }

                return false;
            }

            return true;
        }

        internal static IEnumerable<MetadataReference>
            GetAssemblyReferences()
        {
            // ToList creates the references once, instead of again each time the sequence is
            // enumerated.
            return GetAssemblyPaths()
                .Select(p =>
                    MetadataReference.CreateFromFile(p))
                .ToList();
        }

        /// <summary>
        /// The runtime's TRUSTED_PLATFORM_ASSEMBLIES value is a list of assembly paths joined by
        /// the path separator. Splitting it into a case-insensitive set means each Add below does
        /// nothing when that location is already present, in any casing.
        /// </summary>
        internal static List<string> GetAssemblyPaths()
        {
            // Always load the same set of assemblies from the runtime folder
            var trustedAssemblies =
                ((string)
                    AppContext.GetData(
                        "TRUSTED_PLATFORM_ASSEMBLIES"))
                .Split(Path.PathSeparator)
                .ToHashSet(
                    StringComparer
                        .InvariantCultureIgnoreCase);

            // add specific framework assemblies
            trustedAssemblies
                .Add(typeof(object).Assembly.Location);
            trustedAssemblies
                .Add(typeof(TypeConverter).Assembly.Location);
            trustedAssemblies
                .Add(typeof(IServiceProvider).Assembly.Location);
            trustedAssemblies
                .Add(typeof(IXmlSerializable).Assembly.Location);
            trustedAssemblies
                .Add(typeof(DbParameter).Assembly.Location);
            trustedAssemblies
                .Add(typeof(HashSet<>).Assembly.Location);
            trustedAssemblies
                .Add(typeof(System.Collections.Concurrent
                    .ConcurrentStack<>).Assembly.Location);
            trustedAssemblies
                .Add(typeof(Component).Assembly.Location);

            // add some external assemblies
            trustedAssemblies
                .Add(typeof(Log).Assembly.Location);
            trustedAssemblies
                .Add(typeof(Enumerable).Assembly.Location);
            trustedAssemblies
                .Add(typeof(SmartEnum<>).Assembly.Location);
            trustedAssemblies
                .Add(typeof(JsonElement).Assembly.Location);
            trustedAssemblies
                .Add(typeof(JavaScriptEncoder).Assembly.Location);

            // add client and Windows assemblies
            trustedAssemblies
                .Add(typeof(QuataVik.SME.Client.Data.DataProvider).Assembly.Location);
            trustedAssemblies
                .Add(typeof(AsyncHelper).Assembly.Location);
            trustedAssemblies
                .Add(typeof(DialogWindow).Assembly.Location);
            trustedAssemblies
                .Add(typeof(MessageBoxResult).Assembly.Location);

            string fileName = null;
            // The module assembly is looked for in the same folder as the assembly that contains
            // DialogWindow.
            string folderDi = Path.GetDirectoryName(typeof(DialogWindow).Assembly.Location);

            // Only Trade, Accountant and SalesManagement map to a file name; any other system type
            // adds no module assembly.
            if (Settings.SystemType == SystemTypes.Trade)
                fileName = "QuataVik.SME.Trade.UI.dll";
            else if (Settings.SystemType == SystemTypes.Accountant)
                fileName = "QuataVik.SME.Accountant.UI.dll";
            else if (Settings.SystemType == SystemTypes.SalesManagement)
                fileName = "QuataVik.SME.SM.UI.dll";
            
            if (fileName != null)
            {
                // For the Trade system type this yields the DialogWindow folder combined with
                // QuataVik.SME.Trade.UI.dll.
                trustedAssemblies.Add(Path.Combine(folderDi, fileName));
            }

            
            return trustedAssemblies.ToList();
        }
    }
}
