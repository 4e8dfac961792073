/*
 * Cache rows for reference lists of price types, producers, properties, property lists, quantity
 * units and storages. Most of the rows derive from CacheRowBase and override KeyJSON, which
 * serializes their key fields with default JsonSerializer options. The constructors that take a
 * byte array store it in the inherited TS. PropertyListCacheRow keys on the pair of DestCode and
 * Code through its nested RowKey. ProducerCacheRow derives from CodeCaptionPairsCacheRow and maps
 * a reference name to its Code or Name.
 */
using QuataVik.SME.Common.Models.Caches;
using System.Text.Json;

namespace QuataVik.SME.Trade.Common.Models.Caches;
public class PriceTypeCacheRow : CacheRowBase<string> {
    public string Code { get; set; }
    public string Caption { get; set; }
    public string CurrCode { get; set; }
    public string Round { get; set; }
    public bool VAT { get; set; }
    public override string KeyJSON {
        // The key is Code alone, so a code of A1 gives the JSON string "A1" with quotes, and a
        // null Code gives null.
        get => JsonSerializer.Serialize(Code, (JsonSerializerOptions)null);
    }
    public PriceTypeCacheRow() : base() {
        Code = string.Empty;
        Caption = string.Empty;
        CurrCode = string.Empty;
        Round = string.Empty;
        VAT = false;
    }
    public PriceTypeCacheRow(string code, string caption, string currCode, string round, bool vat, byte[] ts) : base() {
        Code = code;
        Caption = caption;
        CurrCode = currCode;
        Round = round;
        VAT = vat;
        TS = ts;
    }
}
public class ProducerCacheRow : CodeCaptionPairsCacheRow {
    public const string ProducerCache = nameof(ProducerCache);

    /// <summary>
    /// Matching is exact and case-sensitive: only these two names return a value, and any other
    /// name, including null, returns null.
    /// </summary>
    public object GetReferenceValue(string name) {
        object value = name switch {
            "ProducerCacheCode"     => Code,
            "ProducerCacheName"     => Name,
            _                       => null
        };
        return value;
    }
}
public class PropertyCacheRow : CacheRowBase<string> {
    public string NextProperty { get; set; }
    public string Code { get; set; }
    public string Caption { get; set; }
    public override string KeyJSON { 
        get => JsonSerializer.Serialize(Code, (JsonSerializerOptions)null);
    }

    public PropertyCacheRow(string nextProperty, string code, string caption, byte[] ts) {
        NextProperty = nextProperty;
        Code = code;
        Caption = caption;
        TS = ts;
    }
    public PropertyCacheRow() : base() { }
}
public class PropertyListCacheRow : CacheRowBase<PropertyListCacheRow.RowKey> {
    public string DestCode { get; set; }
    public string Code { get; set; }
    public string Caption { get; set; }
    public override string KeyJSON { 
        // Serializes a fresh RowKey built from this row, so the key JSON carries DestCode and Code
        // as two named properties, for example {"DestCode":"D","Code":"C"}.
        get => JsonSerializer.Serialize(new RowKey() { DestCode = this.DestCode, Code = this.Code }, (JsonSerializerOptions)null);
    }
    public PropertyListCacheRow() : base() { }
    public PropertyListCacheRow(string destCode, string code, string caption, byte[] ts) : base() {
        DestCode = destCode;
        Code = code;
        Caption = caption;
        TS = ts;
    }
    public class RowKey {
        public string DestCode { get; set; }
        public string Code { get; set; }
        public RowKey() { }
        public RowKey(string destCode, string code) : base() {
            DestCode = destCode;
            Code = code;
        }
        /// <summary>
        /// The hash joins the two strings, so the pairs (AB, C) and (A, BC) get the same hash.
        /// Equals still tells them apart because it compares each field on its own.
        /// </summary>
        public override int GetHashCode() {
            return (this.DestCode + this.Code).GetHashCode();
        }
        public override bool Equals(object obj) {
            // Anything that is not a RowKey becomes null through the as cast, and the typed
            // overload then returns false.
            return this.Equals(obj as RowKey);
        }
        public bool Equals(RowKey obj) {
            return (obj != null && 
                   obj.DestCode == this.DestCode && 
                   obj.Code == this.Code);
        }
    }
}
public class QntUnitCacheRow : CacheRowBase<string> {
    public string Code { get; set; }
    public string Caption { get; set; }
    public string Brief { get; set; }
    public int UnitID { get; set; }
    public override string KeyJSON {
        get => JsonSerializer.Serialize(Code, (JsonSerializerOptions)null);
    }
    public QntUnitCacheRow() : base() {
        Code = string.Empty;
        Caption = string.Empty;
        Brief = string.Empty;
        UnitID = 0;
    }
    public QntUnitCacheRow(string code, string caption, string brief, int unitID, byte[] TS) {
        Code = code;
        Caption = caption;
        Brief = brief;
        UnitID = unitID;
        // The parameter is named TS and hides the inherited property, so base is needed to assign
        // the property rather than the parameter.
        base.TS = TS;
    }
}
public class StoragesCacheRow : CacheRowBase<string> {
    public string Code { get; set; }
    public string Caption { get; set; }
    public string Response { get; set; }
    public string Address { get; set; }
    public bool Retail { get; set; }
    public bool IsDefault { get; set; }
    public override string KeyJSON {
        get => JsonSerializer.Serialize(Code, (JsonSerializerOptions)null);
    }
    public StoragesCacheRow(string code, string caption, string response, string address, bool retail, bool isDefault, byte[] ts) {
        Code = code;
        Caption = caption;
        Response = response;
        Address = address;
        Retail = retail;
        IsDefault = isDefault;
        TS = ts;
    }
    public StoragesCacheRow() : base() { }
}
