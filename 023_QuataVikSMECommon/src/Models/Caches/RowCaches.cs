/*
 * Row types for caches and the response shapes that carry their changes. Each row derives from
 * CacheRowBase, exposes its key as a JSON string through KeyJSON and carries a byte-array
 * timestamp; CacheRowBase<TKey> parses that JSON back into a typed Key. A response lists rows to
 * merge, either typed or as one JSON string, and keys to delete, together with a cache timestamp
 * and a row-level maximum timestamp. Several rows with get-only properties mark their full
 * constructor with JsonConstructorAttribute so System.Text.Json can fill them.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Common.MetaData.Document;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.SmartEnums;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Common.Models.Caches;

/// <summary>
/// Untyped form of CacheResponse&lt;T&gt;: rows to merge travel as one JSON string instead of a
/// typed list.
/// </summary>
public class CacheResponse
{
    public byte[]? TS { get; set; }
    public byte[]? RowsMaxTS { get; set; }
    public string? MergeJSON { get; set; } 
    public List<string>? Delete { get; set; }
}
/// <summary>
/// The new() constraint lets callers create T without arguments, which most row types here support
/// through a parameterless constructor; CacheRowJSON has none.
/// </summary>
public class CacheResponse<T> where T : CacheRowBase, new()
{
    public byte[]? TS { get; set; }
    public byte[]? RowsMaxTS { get; set; }
    public List<T>? Merge { get; set; }
    public List<string>? Delete { get; set; }
}

/// <summary>
/// Adds an integer Id and overrides GetId to return it; no other class here overrides GetId, so
/// calling it on those rows throws NotImplementedException.
/// </summary>
public class CacheRowBaseWithIdName<TKey> : CacheRowBaseWithName<TKey>
{
    public int Id { get; set; }
    public override int GetId()
    {
        return Id;
    }
}
public class CacheRowBaseWithName<TKey> : CacheRowBase<TKey>
{
    public string? Name { get; set; }
}
public class CacheRowBase<TKey> : CacheRowBase
{    
    /// <summary>
    /// Key re-parses KeyJSON on every read, and JsonIgnore keeps it out of serialized output.
    /// Example: a BanksCacheRow with Code AB has KeyJSON "AB" including the quotes, which Key reads
    /// back as AB.
    /// </summary>
    [JsonIgnore]
    public TKey Key => JsonSerializer.Deserialize<TKey>(KeyJSON)!;
}

public class CacheRowBase
{
    /// <summary>
    /// The base KeyJSON is null; every row type below overrides it with the JSON of its own key
    /// field.
    /// </summary>
    public virtual string KeyJSON => default!;
    public virtual int GetId() => throw new NotImplementedException();    
    /// <summary>
    /// Each new row gets a fresh timestamp from TimeStamp.NewTS; constructors taking ts overwrite
    /// it, while those of ParamsCacheRow, ResourcesCacheRow, UserAccessesCacheRow and UsersCacheRow
    /// leave it in place.
    /// </summary>
    public byte[]? TS { get; set; } = TimeStamp.NewTS();
}

public class CacheRowJSON : CacheRowBase
{
    /// <summary>
    /// Value is a public field, not a property, and System.Text.Json skips fields unless configured
    /// to include them.
    /// </summary>
    public string? Value = default!;
    /// <summary>
    /// KeyJSON is stored as given rather than computed, so this row carries a key that is already
    /// serialized.
    /// </summary>
    public override string KeyJSON { get; }
    public CacheRowJSON(string keyJSON, byte[] ts, string value)
    {
        KeyJSON = keyJSON;
        TS = ts;
        Value = value;
    }
}

public class BanksCacheRow : CacheRowBaseWithName<string> 
{
    public string? Code { get; set; }
    public string? SWIFTCODE { get; set; }
    /// <summary>
    /// Keyed by Code alone; Name and SWIFTCODE do not take part in the key.
    /// </summary>
    public override string KeyJSON => JsonSerializer.Serialize(Code);
    public BanksCacheRow(string code, string name, string swiftCode, byte[] ts)
    {
        Code = code;
        Name = name;
        SWIFTCODE = swiftCode;
        TS = ts;
    }
    public BanksCacheRow() { }
}

public class CodeCaptionPairsCacheRow : CacheRowBaseWithName<string> 
{
    public string? Code { get; set; }
    
    public CodeCaptionPairsCacheRow()
    {
        Code = string.Empty;
        Name = string.Empty;
    }

    public CodeCaptionPairsCacheRow(string code, string name, byte[] ts)
    {
        Code = code;
        Name = name;
        TS = ts;
    }

    /// <summary>
    /// Clone passes the same TS array to the copy, so both rows share one byte array.
    /// </summary>
    public CodeCaptionPairsCacheRow Clone()
    {
        return new CodeCaptionPairsCacheRow(Code!, Name!, TS!);
    }

    public override string KeyJSON => JsonSerializer.Serialize(Code);
}

public class CPACodesCacheRow : CacheRowBaseWithName<string> 
{
    public string Code { get; set; } = string.Empty;
    public string Type { get; set; } = string.Empty;
    public string TypeName { get; set; } = string.Empty;
    public DateOnly? MarkInitDate { get; set; }
    
    /// <summary>
    /// Compares key.ToString() to Code with ordinal, case-sensitive string equality; a null key
    /// throws NullReferenceException.
    /// </summary>
    public bool Matched(object key)
    {
       return key.ToString() == this.Code;
    }

    public CPACodesCacheRow() { }
    public CPACodesCacheRow(string code, string name, string type, string typeName, DateOnly? markInitDate, byte[] ts)
    {
        Code = code;
        Name = name;
        Type = type;
        TypeName = typeName;
        MarkInitDate = markInitDate;
        TS = ts;
    }

    public CPACodesCacheRow Clone()
    {
        return new CPACodesCacheRow(Code, Name!, Type, TypeName, MarkInitDate, TS!);
    }

    public override string KeyJSON => JsonSerializer.Serialize(Code);
}

public class CurrenciesCacheRow : CacheRowBaseWithName<string>
{
    public string? Curr { get; set; }    
    public string? UnitName { get; set; }
    public string? CentName { get; set; }    
    public CurrenciesCacheRow(string curr, string name, string unitName, string centName, byte[] ts)
    {
        Curr = curr;
        Name = name;
        UnitName = unitName;
        CentName = centName;
        TS = ts;
    }
    public CurrenciesCacheRow() { }
    /// <summary>
    /// Keyed by the Curr code, not by Name.
    /// </summary>
    public override string KeyJSON => JsonSerializer.Serialize(Curr);
}

public class CurrentExchangeRatesCacheRow : CacheRowBase<string>
{
    public string Code { get; }        
    public decimal Rate { get; }       
    public decimal Base { get; }
    public override string KeyJSON => JsonSerializer.Serialize(Code);
    public CurrentExchangeRatesCacheRow()
    {
        Code = "";
        Rate = 1m;
        Base = 1m;
    }
    [JsonConstructorAttribute]
    public CurrentExchangeRatesCacheRow(string code, decimal rate, decimal @base, byte[] ts)
    {
        Code = code;
        Rate = rate;
        Base = @base;
        TS = ts;
    }
}

public class DataProviderExtensionCacheRow : CacheRowBase<Int16>
{
    public string Name { get; }         
    public Int16 Type { get; }         
    public string Xml { get; }
    /// <summary>
    /// HandlerType and Script are JsonIgnore, so they are never serialized; Script is get-only and
    /// set only by the five-argument constructor.
    /// </summary>
    [JsonIgnore]
    public Type? HandlerType { get; set; }
    [JsonIgnore]
    public string? Script { get; }
    /// <summary>
    /// The parameterless constructor leaves Name and Xml null despite their non-nullable types.
    /// </summary>
    public DataProviderExtensionCacheRow() { }
    [JsonConstructorAttribute]
    public DataProviderExtensionCacheRow(string name, Int16 type, string xml, byte[] ts)
    {
        Name = name;
        Type = type;
        Xml = xml;
        TS = ts;
    }
    public DataProviderExtensionCacheRow(string name, Int16 type, string xml, string script, byte[] ts) 
    {
        Name = name;
        Type = type;
        Xml = xml;
        TS = ts;
        Script = script;
        HandlerType = null;
    }
    /// <summary>
    /// Keyed by Type alone; Name does not take part in the key.
    /// </summary>
    public override string KeyJSON => JsonSerializer.Serialize(Type);
}

public class DirectoryExtensionValuesCacheRow : CacheRowBase<string> 
{
    public string Code { get; }     
    /// <summary>
    /// Values starts as an empty list, but the JSON constructor replaces it with whatever list is
    /// passed in.
    /// </summary>
    public List<KeyValuePair<string, string>> Values { get; } = new();
    public DirectoryExtensionValuesCacheRow() { }
    [JsonConstructorAttribute]
    public DirectoryExtensionValuesCacheRow(string code, List<KeyValuePair<string, string>> values, byte[] ts)
    {
        Code = code;
        Values = values;
        TS = ts;
    }
    public override string KeyJSON => JsonSerializer.Serialize(Code);
}

public class DocumentExtensionCacheRow : CacheRowBase<DocumentExtensionKey> 
{
    public Int16 POTypeDef { get; }
    public Int16 POType { get; }         
    public string Description { get; }        
    public string Xml { get; }
    [JsonIgnore]
    public Type? HandlerType { get; set; }
    /// <summary>
    /// Script and HandlerType are skipped by JSON, so a deserialized row has neither; only the
    /// script-taking constructor sets Script.
    /// </summary>
    [JsonIgnore]
    public string? Script { get; }
    public List<DocumentValidatorExpressionRow>? DocumentValidators { get; set; }
    public DocumentExtensionCacheRow() { }
    [JsonConstructorAttribute]
    public DocumentExtensionCacheRow(Int16 poTypeDef, Int16 poType, string xml, string description, byte[] ts,List<DocumentValidatorExpressionRow>? documentValidators)
    {
        POTypeDef = poTypeDef;
        POType = poType;
        Xml = xml;
        Description = description;
        TS = ts;
        DocumentValidators = documentValidators;
    }
    public DocumentExtensionCacheRow(Int16 poTypeDef, Int16 poType, string xml, string description, string script, byte[] ts, List<DocumentValidatorExpressionRow>? documentValidators)
    {
        POTypeDef = poTypeDef;
        POType = poType;
        Xml = xml;
        Description = description;
        TS = ts;
        DocumentValidators = documentValidators;
        Script = script;
        HandlerType = null;
    }
    /// <summary>
    /// The key is the POTypeDef and POType pair serialized as a DocumentExtensionKey object, which
    /// Key deserializes back into that type.
    /// </summary>
    public override string KeyJSON => JsonSerializer.Serialize(new DocumentExtensionKey() { POTypeDef = this.POTypeDef, POType = this.POType });
}

public class ParamsCacheRow : CacheRowBase<Int16> 
{
    public Int16 Id { get; set; }
    public string? Value { get; set; }
    public ParamsCacheRow() { }
    /// <summary>
    /// This constructor does not set TS, so the row keeps the fresh timestamp from the base
    /// initializer.
    /// </summary>
    public ParamsCacheRow(Int16 id, string value)
    {
        Id = id;
        Value = value;
    }
    public override string KeyJSON => JsonSerializer.Serialize(Id);
}

public class ResourcesCacheRow : CacheRowBase<string>
{
    public string? Name { get; set; }
    public string? Caption { get; set; }
    public ResourcesCacheRow() { }
    public ResourcesCacheRow(string name, string caption)
    {
        Name = name;
        Caption = caption;
    }
    /// <summary>
    /// Keyed by Name; Caption is payload only.
    /// </summary>
    public override string KeyJSON => JsonSerializer.Serialize(Name);
}

public class TemplatesCacheRow : CacheRowBase<string> {
    public string? Name { get; set; }
    public string? Caption { get; set; }
    public Int16 DocType { get; set; }
    public PrintTemplateFileFormatSE FileFormat { get; set; }
    /// <summary>
    /// Keyed by Name, so DocType and FileFormat do not distinguish rows.
    /// </summary>
    public override string KeyJSON => JsonSerializer.Serialize(Name);
    public TemplatesCacheRow() {}
    public TemplatesCacheRow(string name, string caption, Int16 docType, PrintTemplateFileFormatSE fileFormat, 
            byte[] ts) {
        Name = name;
        Caption = caption;
        DocType = docType;
        FileFormat = fileFormat;
        TS = ts;
    }
}

/// <summary>
/// Holds only name and caption, with no timestamp or key; it does not derive from CacheRowBase.
/// </summary>
public class TemplateCacheRowShort
{
    public string? Name { get; set; }
    public string? Caption { get; set; }

    public TemplateCacheRowShort() { }
    public TemplateCacheRowShort(string name, string caption) {
        Name = name;
        Caption = caption;
    }
}

public class TreeCacheRow : CacheRowBase<string>
{
    public string? Id { get; set; }
    public string? Caption { get; set; }
    public int NodesCount { get; set; }
    public Int16 CodeLen { get; set; }
    public Int16 CaptionLen { get; set; }    
    public bool Multilevel { get; set; }
    public bool PrefixBased { get; set; }    
    public bool HasExtension { get; set; }
    public bool DocumentBased { get; set; }
    public bool System { get; set; }    
    public string? CodeCaption { get; set; }    
    public string? NodeCaption { get; set; }
    public string? SpecCaption { get; set; }    
    public Int16 SpecLen { get; set; }
    public bool IsLogAvailable { get; set; }
    public bool IsClosedAvailable { get; set; }
    public Int16? NextCodeParamId { get; set; }
    public Int16 CacheId { get; set; }
    public string? Extension { get; set; }
    /// <summary>
    /// TreeNodeCache is an untyped slot excluded from JSON, so a serialize and deserialize round
    /// trip loses it.
    /// </summary>
    [JsonIgnore]
    public object? TreeNodeCache { get; set; }
    /// <summary>
    /// Keyed by the string Id, not by CacheId.
    /// </summary>
    public override string KeyJSON => JsonSerializer.Serialize(Id);
}

public class TreeNodesCacheRow : CacheRowBase<string>
{    
    public string Code { get; }       
    public string Name { get; }    
    public string Parent { get; }     
    public string Path { get; }    
    public bool IsLeaf { get; }      
    public bool IsClosed { get; }     
    public string Spec { get; }
    [JsonIgnore]
    public DocumentExtension? Extension { get; set; }
    public override string KeyJSON => JsonSerializer.Serialize(Code);   
    public TreeNodesCacheRow() { }
    [JsonConstructorAttribute]
    public TreeNodesCacheRow(string code, string name, string parent, string path, string spec, bool isLeaf, bool isClosed, byte[] ts, DocumentExtension? extension = default)
    {
        Code = code;
        Name = name;
        Parent = parent;
        Path = path;
        Spec = spec;
        IsLeaf = isLeaf;
        IsClosed = isClosed;
        TS = ts;
        Extension = extension;
    }
    /// <summary>
    /// Clone copies every value, handing the same Extension reference and TS array to the copy.
    /// </summary>
    public TreeNodesCacheRow Clone()
    {
        return new TreeNodesCacheRow(Code, Name, Parent, Path, Spec, IsLeaf, IsClosed, TS!, Extension);
    }
}

public class UserAccessesCacheRow : CacheRowBase<Int16>
{
    public Int16 AccessId { get; set; }
    public bool AllowView { get; set; }
    public bool AllowOperation { get; set; }

    /// <summary>
    /// Keyed by AccessId; like ParamsCacheRow this constructor leaves TS at the base's fresh value.
    /// </summary>
    public UserAccessesCacheRow(Int16 accessId, bool allowView, bool allowOperation)
    {
        AccessId = accessId;
        AllowView = allowView;
        AllowOperation = allowOperation;
    }
    public UserAccessesCacheRow() { }
    public override string KeyJSON => JsonSerializer.Serialize(AccessId);
}

public class UsersCacheRow : CacheRowBaseWithName<Int32>
{
    public Int32 UserId { get; set; }
    public string? Description { get; set; }       
    public bool Login { get; set; }   
    public bool Admin { get; set; }   
    public Int32? LocalUserId { get; set; }   
    public Int32 CloudUserId { get; set; }        
    public override string KeyJSON => JsonSerializer.Serialize(UserId);
    /// <summary>
    /// Defaults mark an unset user with -1 for both UserId and CloudUserId and no local id.
    /// </summary>
    public UsersCacheRow()
    {
        UserId = -1;
        Name = string.Empty;
        Description = string.Empty;
        Login = false;
        Admin = false;
        LocalUserId = null;
        CloudUserId = -1;
    }    
    public UsersCacheRow(Int32 cloudUserId, string name, string description, bool login, bool admin, Int32? localUserId)
    {
        // UserId prefers the local id and falls back to the cloud id: cloudUserId 57 with
        // localUserId 3 gives UserId 3, and with null gives 57. KeyJSON follows UserId, so the key
        // depends on whether a local id exists.
        UserId = localUserId ?? cloudUserId;
        Name = name;
        Description = description;
        Login = login;
        Admin = admin;
        LocalUserId = localUserId;
        CloudUserId = cloudUserId;
    }
}
