/*
 * Keeps static lookup tables from numeric type codes or names to UI classes, definition objects
 * and runtime-compiled script types. Configure scans an assembly's types for marker attributes and
 * definition container classes and fills the code-keyed tables, which the TryResolve methods and
 * GetPartialSmartEnum then read. Nothing is found for a code until the assembly that declares it
 * has been configured. The dynamic-assembly methods instead load script source through services
 * from Settings.ServiceProvider, compile it with CSharpCompilerHelper and cache the first matching
 * type by name, so a script compiles only once after it succeeds. ClearDynamics empties several of
 * the code-keyed tables.
 */
using QuataVik.SME.Common.Directories;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Core.UI.DropDowns;
using System.Collections.Concurrent;
using System.Reflection;
using QuataVik.SME.Core.UI.Documents;
using System.Collections.Generic;
using System;
using QuataVik.SME.Common.MetaData;
using Serilog;
using System.Linq;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.MetaData;
using Microsoft.CodeAnalysis;
using Microsoft.Extensions.DependencyInjection;
using QuataVik.SME.Common.PersistableObject;
using DataViewDefinition = QuataVik.SME.Core.UI.MetaData.DataViewDefinition;

namespace QuataVik.SME.Core.UI.Services;
public class DefinitionMappingsService
{
	/// <summary>
	/// Keyed by simple type name compared case-insensitively, so same-named types in different
	/// namespaces share one entry.
	/// </summary>
	private static readonly Dictionary<string, Type> _partialSmartEnumsByTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
	/// <summary>
	/// Concurrent dictionaries keyed by the short codes read from attributes or from each
	/// definition's POType.
	/// </summary>
	private static readonly ConcurrentDictionary<short, DocDefinition> _documentDefsByTypes = new ConcurrentDictionary<short, DocDefinition>();
	private static readonly ConcurrentDictionary<short, Type> _documentWindowsByTypes = new ConcurrentDictionary<short, Type>();
	private static readonly ConcurrentDictionary<short, Type> _directoryWindowsByTypes = new ConcurrentDictionary<short, Type>();
	private static readonly ConcurrentDictionary<short, Type> _directoryDocumentWindowsByTypes = new ConcurrentDictionary<short, Type>();
	private static readonly ConcurrentDictionary<short, Type> _dataViewsByTypes = new ConcurrentDictionary<short, Type>();
	private static readonly ConcurrentDictionary<short, DirectoryDefinition> _directoryDefsByTypes = new ConcurrentDictionary<short, DirectoryDefinition>();
	private static readonly ConcurrentDictionary<short, Type> _dropDownsByTypes = new ConcurrentDictionary<short, Type>();
	/// <summary>
	/// The four script caches below are plain dictionaries, filled only by the Resolve methods and
	/// never by Configure.
	/// </summary>
	private static readonly Dictionary<string, Type> _dictionaryUserScriptsByTypes = new Dictionary<string, Type>();
	private static readonly Dictionary<string, Type> _dvsByTypes = new Dictionary<string, Type>();
	private static readonly Dictionary<string, Type> _dvdByTypes = new Dictionary<string, Type>();
	private static readonly Dictionary<string, Type> _cfByTypes = new Dictionary<string, Type>();
	/// <summary>
	/// Each type lands in at most one table, because the else-if chain stops at the first category
	/// it matches, in the order shown. TryAdd keeps the first type registered for a code, so a
	/// later type with the same code, from this or another configured assembly, is ignored without
	/// error.
	/// </summary>
	public static void Configure(Assembly assembly)
	{
		foreach (Type type in assembly.GetTypes())
		{
			if (IsPartialSmartEnum(type, out var isWithAllValues))
			{
				AddPartialSmartEnums(type, isWithAllValues);
			}
			else if (IsDocumentDefinitions(type))
			{
				FillDocumentDefinitions(type);
			}
			else if (IsDirectoryDefinitions(type))
			{
				FillDirectoryDefinitions(type);
			}
			else if (IsDocumentWindow(type, out var docType))
			{
				_ = _documentWindowsByTypes.TryAdd(docType, type);
			}
			else if (IsDirectoryWindow(type, out var dirType))
			{
				_ = _directoryWindowsByTypes.TryAdd(dirType, type);
			}
			else if (IsDirectoryDocumentWindow(type, out var dirDocType))
			{
				_ = _directoryDocumentWindowsByTypes.TryAdd(dirDocType, type);
			}
			else if (IsDataView(type, out var dataProviderType))
			{
				_ = _dataViewsByTypes.TryAdd(dataProviderType, type);
			}
			else if (IsDropDown(type, out var dropDownType))
			{
				_ = _dropDownsByTypes.TryAdd(dropDownType, type);
			}
		}
	}
	private static void AddPartialSmartEnums(Type type, bool isWithAllValues)
	{
		// The first type with a given name wins unless a later one carries a WithAllValues
		// attribute, which replaces it. For example, partial X followed by WithAllValues X stores
		// the second type, while WithAllValues X followed by partial X keeps the first.
		if (!_partialSmartEnumsByTypes.TryAdd(type.Name, type))
		{
			if (isWithAllValues)
			{
				_partialSmartEnumsByTypes[type.Name] = type;
			}
		}
	}
	/// <summary>
	/// Empties the partial smart enum, definition, window and data view tables. Drop-downs and
	/// compiled script types stay registered.
	/// </summary>
	public static void ClearDynamics()
	{
		_partialSmartEnumsByTypes.Clear();
		_documentDefsByTypes.Clear();
		_documentWindowsByTypes.Clear();
		_directoryWindowsByTypes.Clear();
		_directoryDocumentWindowsByTypes.Clear();
		_dataViewsByTypes.Clear();
		_directoryDefsByTypes.Clear();
	}

	private static bool IsPartialSmartEnum(Type type, out bool isWithAllValues)
	{
		// Inherit is false, so only attributes declared on the type itself count. One
		// WithAllValues attribute among several is enough to set the flag.
		if (type.IsDefined(typeof(SmartEnumPartialAttribute), false))
		{
			var attributes = type.GetCustomAttributes<SmartEnumPartialAttribute>();
			isWithAllValues = attributes.Any(p => p.SmartEnumType == SmartEnumType.WithAllValues);
			return true;
		}
		isWithAllValues = false;
		return false;
	}
	public static bool IsDropDown(Type type, out short dropDownType)
	{
		if (type.IsDefined(typeof(DropDownAttribute), false))
		{
			var attribute = type.GetCustomAttribute<DropDownAttribute>();
			dropDownType = attribute.DropDownType;
			return true;
		}

		// Non-matching types get zero, so callers must test the returned bool rather than the
		// code.
		dropDownType = 0;
		return false;
	}
	public static bool IsDocumentWindow(Type type, out short docType)
	{
		if (type.IsDefined(typeof(DocumentWindowAttribute), false))
		{
			var attribute = (DocumentWindowAttribute)Attribute.GetCustomAttribute(type, typeof(DocumentWindowAttribute));
			docType = attribute.DocType;
			return true;
		}

		docType = 0;
		return false;
	}
	public static bool IsDirectoryWindow(Type type, out short dirType)
	{
		if (type.IsDefined(typeof(DirectoryWindowAttribute), false))
		{
			var attribute = (DirectoryWindowAttribute)Attribute.GetCustomAttribute(type, typeof(DirectoryWindowAttribute));
			dirType = attribute.DirectoryType;
			return true;
		}

		dirType = 0;
		return false;
	}
	public static bool IsDirectoryDocumentWindow(Type type, out short dirType)
	{
		if (type.IsDefined(typeof(DirectoryDocumentWindowAttribute), false))
		{
			var attribute = (DirectoryDocumentWindowAttribute)Attribute.GetCustomAttribute(type, typeof(DirectoryDocumentWindowAttribute));
			dirType = attribute.DirectoryType;
			return true;
		}

		dirType = 0;
		return false;
	}
	public static bool IsDataView(Type type, out short dataProviderType)
	{
		if (type.IsDefined(typeof(DataViewAttribute), false))
		{
			var attribute = (DataViewAttribute)Attribute.GetCustomAttribute(type, typeof(DataViewAttribute));
			dataProviderType = attribute.DataProviderType;
			return true;
		}

		dataProviderType = 0;
		return false;
	}
	/// <summary>
	/// Returns null for an unknown name instead of throwing.
	/// </summary>
	public static Type GetPartialSmartEnum(string name)
	{
		_ = _partialSmartEnumsByTypes.TryGetValue(name, out var type);
		return type;
	}
	private static bool IsDocumentDefinitions(Type type)
	{
		// Matches the container class itself or a direct subclass only. A class two levels down is
		// not treated as a definition container.
		if ((type == typeof(AllDocDefinitions)) || (type.BaseType == typeof(AllDocDefinitions))) return true;
		else return false;
	}
	private static bool IsDirectoryDefinitions(Type type)
	{
		if ((type == typeof(AllDirectoryDefinitions)) || (type.BaseType == typeof(AllDirectoryDefinitions))) return true;
		else return false;
	}
	private static void FillDocumentDefinitions(Type type)
	{
		// Needs a public parameterless constructor. Every public property must return a
		// DocDefinition: any other value becomes null through the as cast, and the null-forgiving
		// access then throws. Duplicate POType values keep the first definition.
		var instance = Activator.CreateInstance(type);
		foreach (var property in type.GetProperties())
		{
			var definition = property.GetValue(instance) as DocDefinition;
			_ = _documentDefsByTypes.TryAdd(definition!.POType, definition!);
		}
	}
	private static void FillDirectoryDefinitions(Type type)
	{
		// Follows the same rules as the document definitions, with DirectoryDefinition values.
		var instance = Activator.CreateInstance(type);
		foreach (var property in type.GetProperties())
		{
			var definition = property.GetValue(instance) as DirectoryDefinition;
			_ = _directoryDefsByTypes.TryAdd(definition!.POType, definition!);
		}
	}
	/// <summary>
	/// Each TryResolve reads one table filled by Configure and, for an unknown code, returns false
	/// with a null out value.
	/// </summary>
	public static bool TryResolveDocumentDefinition(short docType, out DocDefinition definition) => _documentDefsByTypes.TryGetValue(docType, out definition);
	public static bool TryResolveDocumentWindow(short docType, out Type docWindow) => _documentWindowsByTypes.TryGetValue(docType, out docWindow);
	public static bool TryResolveDirectoryDefinition(short dirType, out DirectoryDefinition definition) => _directoryDefsByTypes.TryGetValue(dirType, out definition);
	public static bool TryResolveDirectoryWindow(short dirType, out Type dirWindow) => _directoryWindowsByTypes.TryGetValue(dirType, out dirWindow);
	public static bool TryResolveDirectoryDocumentWindow(short dirType, out Type definition) => _directoryDocumentWindowsByTypes.TryGetValue(dirType, out definition);
	public static bool TryResolveDataView(short dataProviderType, out Type dataView) => _dataViewsByTypes.TryGetValue(dataProviderType, out dataView);
	public static bool TryResolveDropDown(short dropDownType, out Type dropDown) => _dropDownsByTypes.TryGetValue(dropDownType, out dropDown);
	#region Dynamic Assemblies
	/// <summary>
	/// Cached by name alone, so a later call with the same name but a different inheritType returns
	/// the type found first.
	/// </summary>
	public static Type ResolveUserScript(string name, Type inheritType)
	{
		if (_dictionaryUserScriptsByTypes.TryGetValue(name, out Type userScriptType))
		{
			return userScriptType;
		}
		// On a cache miss, the script source is loaded and compiled under the logical name
		// UserScript_ followed by the name, with loadAssembly true.
		UserScriptDefinition definition = Settings.ServiceProvider.GetRequiredService<IUserScriptService>().Load(name);
		if (CSharpCompilerHelper.TryCompile(logicalName: $"UserScript_{name}", source: definition.Script!, loadAssembly: true,
			out Assembly assembly, out IEnumerable<Diagnostic> diagnostics))
		{
			var types = assembly.GetTypes();
			foreach (Type type in types)
			{
				// IsSubclassOf requires a real class derivation. The first match in GetTypes order
				// is cached and returned, and an assembly with no match throws.
				if (type.IsSubclassOf(inheritType))
				{
					_dictionaryUserScriptsByTypes.Add(name, type);
					return type;
				}
			}
			throw new InvalidOperationException($"The class derived from {inheritType.Name} not found for user script {name}.");
		}
		// Compiler diagnostics are logged one per line before the exception. Nothing is cached, so
		// the next call compiles again.
		Log.ForContext(typeof(DefinitionMappingsService)).Error(string.Join("\r\n", diagnostics));
		throw new InvalidOperationException($"User script {name} C# compilation error.");
	}
	/// <summary>
	/// Returns null when no definition in the group mentions DataViewSettingsHandler. That null is
	/// not cached, so every such call loads the group's definitions again.
	/// </summary>
	public static Type ResolveDVS(string group)
	{
		if (_dvsByTypes.TryGetValue(group, out Type type))
		{
			return type;
		}
		Type dvsType = typeof(IDataViewSettingsHandler);
		var names = Settings.ServiceProvider.GetRequiredService<IDVDService>().Load(group);
		foreach (var name in names)
		{

			DataViewDefinition definition = Settings.ServiceProvider.GetRequiredService<IDVDService>().Load(group, name);
			// Selection is a plain text search. The first definition whose script contains the
			// word is compiled, and later ones are never examined, even if that compile fails.
			if (definition.Script != null && definition.Script.Contains("DataViewSettingsHandler"))
			{
				if (CSharpCompilerHelper.TryCompile(logicalName: $"DVS_{group}", source: definition.Script!, loadAssembly: true,
					out Assembly assembly, out IEnumerable<Diagnostic> diagnostics))
				{
					var types = assembly.GetTypes();
					foreach (Type dvs in types)
					{
						// IsAssignableFrom accepts any type implementing the handler interface,
						// unlike the subclass check used for user scripts.
						if (dvsType.IsAssignableFrom(dvs))
						{
							_dvsByTypes.Add(group, dvs);
							return dvs;
						}
					}
					throw new InvalidOperationException($"The class derived from {dvsType.Name} not found for user script {group}.");
				}
				Log.ForContext(typeof(DefinitionMappingsService)).Error(string.Join("\r\n", diagnostics));
				throw new InvalidOperationException($"User script {group} C# compilation error.");
			}
		}
		return null;
	}
	public static Type ResolveDVD(string group, string name)
	{
		// The cache key is the definition name only, so the same name in two groups resolves to
		// whichever was compiled first.
		if (_dvdByTypes.TryGetValue(name, out Type type))
		{
			return type;
		}
		Type dvdType = typeof(IDataProviderExtensionHandler);
		DataViewDefinition definition = Settings.ServiceProvider.GetRequiredService<IDVDService>().Load(group, name);
		// A definition without a script yields null, and that null is not cached.
		if (definition.Script != null)
		{
			if (CSharpCompilerHelper.TryCompile(logicalName: $"DVD_{name}", source: definition.Script!, loadAssembly: true,
				out Assembly assembly, out IEnumerable<Diagnostic> diagnostics))
			{
				var types = assembly.GetTypes();
				foreach (Type dvs in types)
				{
					if (dvdType.IsAssignableFrom(dvs))
					{
						_dvdByTypes.Add(name, dvs);
						return dvs;
					}
				}
				throw new InvalidOperationException($"The class derived from {dvdType.Name} not found for DVD {name}.");
			}
			Log.ForContext(typeof(DefinitionMappingsService)).Error(string.Join("\r\n", diagnostics));
			throw new InvalidOperationException($"DVD {name} C# compilation error.");
		}
		return null;
	}
	public static Type ResolveCF(string group, string name)
	{
		if (_cfByTypes.TryGetValue(name, out Type type))
		{
			return type;
		}
		Type cfType = typeof(IContextFunctionHandler);
		ContextFunctionDefinition definition = Settings.ServiceProvider.GetRequiredService<IContextFunctionService>().Load(group, name);
		// Every loaded definition goes to the compiler, so unlike ResolveDVD this method never
		// returns null: it either yields a type or throws.
		if (CSharpCompilerHelper.TryCompile(logicalName: $"CF_{name}", source: definition.Script!, loadAssembly: true,
			out Assembly assembly, out IEnumerable<Diagnostic> diagnostics))
		{
			var types = assembly.GetTypes();
			foreach (Type dvs in types)
			{
				if (cfType.IsAssignableFrom(dvs))
				{
					_cfByTypes.Add(name, dvs);
					return dvs;
				}
			}
			throw new InvalidOperationException($"The class derived from {cfType.Name} not found for CF {name}.");
		}
		Log.ForContext(typeof(DefinitionMappingsService)).Error(string.Join("\r\n", diagnostics));
		throw new InvalidOperationException($"CF {name} C# compilation error.");
	}
	#endregion Dynamic Assemblies
}
