/*
 * Gives a data row two kinds of storage: typed properties on a derived row type, filled through
 * setters that are emitted once per property and cached, and a string array that holds the values
 * of extender columns addressed by name. A RowSchema built from column metadata decides which
 * columns map to properties and which map to slots in Values, and each Column captures its
 * compiled setter when it is constructed. Load walks the schema's columns in order, uses one
 * reader position per column and calls the matching typed setter. The string indexer reads and
 * writes dynamic columns, converting their text to the column's type on read. The schema must be
 * set before the indexer or Load is used.
 */
using System.Text.Json.Serialization;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Reflection;
using System.Reflection.Emit;
using QuataVik.SME.Common.Data;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Data;

namespace QuataVik.SME.Client.Data;

public partial class ExtendableRow : IDynamicValue
{
    /// <summary>
    /// Each delegate takes the row as object and the value in its exact CLR type, so a call neither
    /// boxes the value nor uses reflection. The delegate's parameter types must match the emitted
    /// method exactly, or CreateDelegate throws.
    /// </summary>
    internal delegate void StringSetterDelegate(object obj, System.String value);
    internal delegate void ByteArraySetterDelegate(object obj, System.Byte[] value);
    internal delegate void DecimalSetterDelegate(object obj, System.Decimal value);
    internal delegate void DecimalNullableSetterDelegate(object obj, System.Decimal? value);
    internal delegate void DateTimeSetterDelegate(object obj, System.DateTime value);
    internal delegate void DateTimeNullableSetterDelegate(object obj, System.DateTime? value);
    internal delegate void BooleanSetterDelegate(object obj, System.Boolean value);
    internal delegate void BooleanNullableSetterDelegate(object obj, System.Boolean? value);
    internal delegate void Int32SetterDelegate(object obj, System.Int32 value);
    internal delegate void Int32NullableSetterDelegate(object obj, System.Int32? value);
    internal delegate void Int16SetterDelegate(object obj, System.Int16 value);
    internal delegate void Int16NullableSetterDelegate(object obj, System.Int16? value);
    internal delegate void Int64SetterDelegate(object obj, System.Int64 value);
    internal delegate void Int64NullableSetterDelegate(object obj, System.Int64? value);
    internal delegate void ByteSetterDelegate(object obj, System.Byte value);
    internal delegate void ByteNullableSetterDelegate(object obj, System.Byte? value);
    internal delegate void GuidSetterDelegate(object obj, System.Guid value);
    internal delegate void GuidNullableSetterDelegate(object obj, System.Guid? value);
    internal delegate void FloatSetterDelegate(object obj, System.Single value);
    internal delegate void FloatNullableSetterDelegate(object obj, System.Single? value);
    internal delegate void DoubleSetterDelegate(object obj, System.Double value);
    internal delegate void DoubleNullableSetterDelegate(object obj, System.Double? value);
    internal delegate void DateOnlySetterDelegate(object obj, System.DateOnly value);
    internal delegate void DateOnlyNullableSetterDelegate(object obj, System.DateOnly? value);
    internal delegate void ListOfStringSetterDelegate(object obj, List<string> value);

    /// <summary>
    /// Holds the cached setter for one property of one row type; Setter stays null until the first
    /// CreatePropertySetterDelegate call for that pair fills it.
    /// </summary>
    private class EmittedDelegates
    {
        public object Setter;
    }

    /// <summary>
    /// Cache keyed first by row type and then by PropertyInfo, so a property's setter is emitted
    /// once and shared by every column and schema that uses it; nothing here removes entries.
    /// </summary>
    private static readonly ConcurrentDictionary<Type, ConcurrentDictionary<PropertyInfo, EmittedDelegates>> emitted = new();

    /// <summary>
    /// Text slots for extender columns, indexed by the Column.Index of the entries in
    /// Schema.DynamicColumns; null until the indexer setter or Load fills it.
    /// </summary>
    public string[] Values { get; set; }

    /// <summary>
    /// Returns the typed setter for the property and builds it only when the cache entry is empty.
    /// Callers cast the result back to the delegate type that matches supportedType, as Load does.
    /// Concurrent first calls can each emit a method and assign it; the last assignment stays, and
    /// each wraps the same property setter. A SupportedType with no arm below ends in
    /// InvalidEnumArgumentException.
    /// </summary>
    internal static object CreatePropertySetterDelegate(SupportedType supportedType, PropertyInfo propertyInfo, Type rowType)
    {
        var ed = GetEmittedDelegates(propertyInfo, rowType);
        if (ed.Setter == null)
        {
            // The emitted method's parameters are (object, property type), which is why the
            // delegate chosen in each arm must use that same value type.
            var dm = CreatePropertySetter(propertyInfo, rowType);

            ed.Setter = supportedType switch
            {
                SupportedType.String => dm.CreateDelegate(typeof(StringSetterDelegate)),
                SupportedType.ByteArray => dm.CreateDelegate(typeof(ByteArraySetterDelegate)),
                SupportedType.Decimal => dm.CreateDelegate(typeof(DecimalSetterDelegate)),
                SupportedType.DecimalNullable => dm.CreateDelegate(typeof(DecimalNullableSetterDelegate)),
                SupportedType.DateTime => dm.CreateDelegate(typeof(DateTimeSetterDelegate)),
                SupportedType.DateTimeNullable => dm.CreateDelegate(typeof(DateTimeNullableSetterDelegate)),
                SupportedType.Boolean => dm.CreateDelegate(typeof(BooleanSetterDelegate)),
                SupportedType.BooleanNullable => dm.CreateDelegate(typeof(BooleanNullableSetterDelegate)),
                SupportedType.Integer => dm.CreateDelegate(typeof(Int32SetterDelegate)),
                SupportedType.IntegerNullable => dm.CreateDelegate(typeof(Int32NullableSetterDelegate)),
                SupportedType.Short => dm.CreateDelegate(typeof(Int16SetterDelegate)),
                SupportedType.ShortNullable => dm.CreateDelegate(typeof(Int16NullableSetterDelegate)),
                SupportedType.Long => dm.CreateDelegate(typeof(Int64SetterDelegate)),
                SupportedType.LongNullable => dm.CreateDelegate(typeof(Int64NullableSetterDelegate)),
                SupportedType.Byte => dm.CreateDelegate(typeof(ByteSetterDelegate)),
                SupportedType.ByteNullable => dm.CreateDelegate(typeof(ByteNullableSetterDelegate)),
                SupportedType.Guid => dm.CreateDelegate(typeof(GuidSetterDelegate)),
                SupportedType.GuidNullable => dm.CreateDelegate(typeof(GuidNullableSetterDelegate)),
                SupportedType.Double => dm.CreateDelegate(typeof(DoubleSetterDelegate)),
                SupportedType.DoubleNullable => dm.CreateDelegate(typeof(DoubleNullableSetterDelegate)),
                SupportedType.DateOnly => dm.CreateDelegate(typeof(DateOnlySetterDelegate)),
                SupportedType.DateOnlyNullable => dm.CreateDelegate(typeof(DateOnlyNullableSetterDelegate)),
                _ => throw new InvalidEnumArgumentException()
            };
        }

        return ed.Setter;
    }

    /// <summary>
    /// Returns the shared cache entry for the pair and creates the inner dictionary and the entry
    /// on demand. When TryAdd loses to another thread, the code reads back the winner's object, so
    /// all callers hold the same instance and see any Setter written to it.
    /// </summary>
    private static EmittedDelegates GetEmittedDelegates(PropertyInfo propertyInfo, Type rowType)
    {
        if (!emitted.TryGetValue(rowType, out var store))
        {
            store = new ConcurrentDictionary<PropertyInfo, EmittedDelegates>();
            if (!emitted.TryAdd(rowType, store))
                emitted.TryGetValue(rowType, out store);
        }

        if (!store.TryGetValue(propertyInfo, out var value))
        {
            value = new EmittedDelegates();
            if (!store.TryAdd(propertyInfo, value))
                store.TryGetValue(propertyInfo, out value);
        }

        return value;
    }

    /// <summary>
    /// Emits a method equivalent to ((T)obj).Prop = value. For a reference type the row is cast,
    /// which throws InvalidCastException for another type, and the setter is called virtually, so
    /// an override in a further derived type runs. For a value type, Unbox yields a pointer into
    /// the boxed object, so the setter changes that boxed copy. The final DynamicMethod argument
    /// skips visibility checks, so non-public setters can be called. The property must have a
    /// setter; otherwise setter is null and setter.Name throws.
    /// </summary>
    internal static DynamicMethod CreatePropertySetter(PropertyInfo propertyInfo, Type classType)
    {
        var setter = propertyInfo.SetMethod;
        var memberType = propertyInfo.PropertyType;

        var dm = new DynamicMethod(setter.Name, typeof(void), [typeof(object), memberType], typeof(ExtendableRow).Module, true);
        var il = dm.GetILGenerator();

        il.Emit(OpCodes.Ldarg_0);
        if (classType.IsValueType)
        {
            il.Emit(OpCodes.Unbox, classType);
            il.Emit(OpCodes.Ldarg_1);
            il.Emit(OpCodes.Call, setter);
        }
        else
        {
            il.Emit(OpCodes.Castclass, classType);
            il.Emit(OpCodes.Ldarg_1);
            il.Emit(OpCodes.Callvirt, setter);
        }

        il.Emit(OpCodes.Ret);

        return dm;
    }

    /// <summary>
    /// Types used for the exact-equality checks in GetSupportedType.
    /// </summary>
    internal static readonly Type stringType = typeof(string);
    internal static readonly Type decimalType = typeof(decimal);
    internal static readonly Type decimalNullableType = typeof(decimal?);
    internal static readonly Type dateTimeType = typeof(DateTime);
    internal static readonly Type dateTimeNullableType = typeof(DateTime?);
    internal static readonly Type booleanType = typeof(bool);
    internal static readonly Type booleanNullableType = typeof(bool?);
    internal static readonly Type integerType = typeof(int);
    internal static readonly Type integerNullableType = typeof(int?);
    internal static readonly Type shortType = typeof(short);
    internal static readonly Type shortNullableType = typeof(short?);
    internal static readonly Type byteType = typeof(byte);
    internal static readonly Type byteNullableType = typeof(byte?);
    internal static readonly Type longType = typeof(long);
    internal static readonly Type longNullableType = typeof(long?);
    internal static readonly Type guidType = typeof(Guid);
    internal static readonly Type guidNullableType = typeof(Guid?);
    internal static readonly Type doubleType = typeof(double);
    internal static readonly Type doubleNullableType = typeof(double?);
    internal static readonly Type dateOnlyType = typeof(DateOnly);
    internal static readonly Type dateOnlyNullableType = typeof(DateOnly?);
    internal static readonly Type byteArrayType = typeof(byte[]);
    internal static readonly Type listOfStringType = typeof(List<string>);

    /// <summary>
    /// Maps a property's declared type to SupportedType by exact equality, so derived types, enums
    /// and other collection types such as IList&lt;string&gt; all return null. The order of the
    /// checks does not change the result, because at most one type can match. Column's constructor
    /// calls .Value on this result, so a mapped property of any other type throws there.
    /// </summary>
    internal static SupportedType? GetSupportedType(PropertyInfo pi)
    {
        if (pi.PropertyType == stringType)
            return SupportedType.String;

        if (pi.PropertyType == decimalType)
            return SupportedType.Decimal;

        if (pi.PropertyType == decimalNullableType)
            return SupportedType.DecimalNullable;

        if (pi.PropertyType == dateTimeType)
            return SupportedType.DateTime;

        if (pi.PropertyType == dateTimeNullableType)
            return SupportedType.DateTimeNullable;

        if (pi.PropertyType == booleanType)
            return SupportedType.Boolean;

        if (pi.PropertyType == booleanNullableType)
            return SupportedType.BooleanNullable;

        if (pi.PropertyType == integerType)
            return SupportedType.Integer;

        if (pi.PropertyType == integerNullableType)
            return SupportedType.IntegerNullable;

        if (pi.PropertyType == shortType)
            return SupportedType.Short;

        if (pi.PropertyType == shortNullableType)
            return SupportedType.ShortNullable;

        if (pi.PropertyType == byteType)
            return SupportedType.Byte;

        if (pi.PropertyType == byteNullableType)
            return SupportedType.ByteNullable;

        if (pi.PropertyType == byteArrayType)
            return SupportedType.ByteArray;

        if (pi.PropertyType == listOfStringType)
            return SupportedType.ListOfString;

        if (pi.PropertyType == guidType)
            return SupportedType.Guid;

        if (pi.PropertyType == guidNullableType)
            return SupportedType.GuidNullable;

        if (pi.PropertyType == doubleType)
            return SupportedType.Double;

        if (pi.PropertyType == doubleNullableType)
            return SupportedType.DoubleNullable;

        if (pi.PropertyType == dateOnlyType)
            return SupportedType.DateOnly;

        if (pi.PropertyType == dateOnlyNullableType)
            return SupportedType.DateOnlyNullable;

        if (pi.PropertyType == longType)
            return SupportedType.Long;

        if (pi.PropertyType == longNullableType)
            return SupportedType.LongNullable;

		return null;
	}

	/// <summary>
	/// Routes the interface's name-based lookup to the indexer, so the same schema rules and
	/// exceptions apply.
	/// </summary>
	object IDynamicValue.GetDynamicValue(string name)
    {
        return this[name];
    }

    /// <summary>
    /// One column of a schema: metadata copied from the common model, plus the property's
    /// SupportedType and compiled setter when a property backs the column.
    /// </summary>
    public class Column
    {
        public string Name { get; private set; }
        public string Caption { get; private set; }
        public SupportedType Type { get; private set; }
        public string Source { get; private set; }
		/// <summary>
		/// Typed setter delegate from CreatePropertySetterDelegate, or null when no property backs
		/// the column; Load casts it according to the column's Type.
		/// </summary>
		internal readonly object setter;
		public PropertyInfo PI { get; private set; }
        public string Format { get; private set; }
        public string Group { get; private set; }
        public int Index { get; private set; }
        public bool IsReference { get; set; }

        /// <summary>
        /// SupportedType derived from the property's declared type, as opposed to Type, which comes
        /// from the metadata.
        /// </summary>
        internal readonly SupportedType propertyType;

        public Column(QuataVik.SME.Common.Models.Data.Column column, PropertyInfo pi, int index, Type rowType)
        {
            Name = column.Name;
            Caption = column.Caption;
            Type = column.Type;
            PI = pi;
            Group = column.Group;
            Format = column.Format;
            // Only ColumnSourceType.Reference marks a reference column; the indexer getter then
            // asks ReferenceValue instead of reading Values.
            IsReference = column.SourceType == ColumnSourceType.Reference;
            // Index is whatever position the caller passes: a slot in Values for dynamic columns,
            // or a position in the metadata list for the others.
            Index = index;
            Source = column.Source;
			// A column without a backing property gets no setter, and its setter field stays null.
			if (pi != null)
			{
				var st = GetSupportedType(pi);
				propertyType = st.Value;
				setter = CreatePropertySetterDelegate(propertyType, pi, rowType);
			}
		}
    }

    /// <summary>
    /// Column layout for one row type. DynamicColumns holds only Extender-sourced columns, keyed by
    /// name, with Index counting positions among extender columns so that it addresses Values
    /// directly. Columns holds the columns Load reads, in metadata order.
    /// </summary>
    public class RowSchema
    {
        public Dictionary<string, Column> DynamicColumns { get; private set; } = [];

        public readonly Type RowType;

        public List<Column> Columns { get; } = [];

        public RowSchema(Type rowType, List<QuataVik.SME.Common.Models.Data.Column> columns, HashSet<string> filteredColumns)
        {
            RowType = rowType;
            DynamicColumns.Clear();
            Columns.Clear();

            if (columns != null)
            {
                // Example: metadata [A Property, X Extender, B Property, Y Extender] gives X index
                // 0 and Y index 1, so a row's Values has two slots. Dictionary.Add throws
                // ArgumentException when two extender columns share a name.
                var dynamicColumns = columns.Where(p => p.SourceType == ColumnSourceType.Extender).ToList();
                for (var i = 0; i < dynamicColumns.Count; i++)
                {
                    DynamicColumns.Add(dynamicColumns[i].Name, new Column(dynamicColumns[i], null, i, rowType));
                }

                // A null or empty filter keeps every column; otherwise only the named columns are
                // kept, in metadata order.
                var allColumns = filteredColumns == null || filteredColumns.Count == 0;
                if (allColumns)
                {
                    for (var i = 0; i < columns.Count; i++)
                    {
	                    // GetProperty returns null when the row type has no public property of
	                    // that name, which yields a column without a setter. Extender columns also
	                    // land in this list, with their metadata position as Index rather than
	                    // their Values slot.
	                    Columns.Add(new Column(columns[i], rowType.GetProperty(columns[i].Name), i, rowType));
                    }
                }
                else
                {
                    for (var i = 0; i < columns.Count; i++)
                    {
	                    if (filteredColumns.Contains(columns[i].Name))
	                    {
		                    // Index stays the position in the full metadata list, so filtered
		                    // columns leave gaps; in the example above, keeping only B gives it
		                    // index 2.
		                    Columns.Add(new Column(columns[i], rowType.GetProperty(columns[i].Name), i, rowType));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds extender columns whose names are not present yet, with Index taken as the position
        /// in the list passed here. A name repeated within the list is added only once, at its
        /// first position.
        /// </summary>
        public void AddColumns(List<QuataVik.SME.Common.Models.Data.Column> dynamicColumns)
        {
            for (var i = 0; i < dynamicColumns.Count; i++)
            {
                if (!DynamicColumns.ContainsKey(dynamicColumns[i].Name))
                    DynamicColumns.Add(dynamicColumns[i].Name, new Column(dynamicColumns[i], null, i, RowType));
            }
        }
    }

    private RowSchema _schema;

	/// <summary>
	/// Excluded from JSON serialization, so a deserialized row has no schema, and the indexer
	/// throws until one is assigned.
	/// </summary>
	[JsonIgnore]
    public RowSchema Schema
    {
        get => _schema;
        set => _schema = value;
    }

    public ExtendableRow()
    {
        _schema = null;
    }

    /// <summary>
    /// Stores the reference, so all rows built with the same schema share its column lookup.
    /// </summary>
    public ExtendableRow(RowSchema schema)
    {
        _schema = schema;
	}

    /// <summary>
    /// Base rows have no extension values; a derived row in the same assembly can override this to
    /// return the value for an extender index.
    /// </summary>
    private protected virtual object GetExtensionValue(int index)
    {
        return null;
    }

    /// <summary>
    /// A row with cached references overrides this to give a reference column's value.
    /// </summary>
    public virtual object ReferenceValue(string name, string source)
    {
        return null;
    }

    /// <summary>
    /// A non-null reference value wins. Otherwise the extension value is used, but only for names
    /// that start with DocumentExtension and a non-negative index; in every other case the result
    /// is null.
    /// </summary>
    private object GetReferenceOrExtensionValue(string name, string source, int index)
    {
        var value = ReferenceValue(name, source);
        if (value == null && name.StartsWith("DocumentExtension") && index >= 0)
            value = GetExtensionValue(index);

        return value;
    }

    /// <summary>
    /// Converts stored text to the column's type. For each listed type, null, empty or whitespace
    /// text becomes null, so blank text reads as null for nullable and non-nullable columns alike.
    /// Numbers and dates are parsed with the current culture. Long goes through decimal and an
    /// explicit cast, which truncates, so "12.7" gives 12. Out-of-range text throws, such as "300"
    /// for Byte. String and unlisted types return the text unchanged.
    /// </summary>
    private static object ConvertValue(SupportedType columnType, string value)
    {
        return columnType switch
        {
            SupportedType.Boolean or SupportedType.BooleanNullable => string.IsNullOrWhiteSpace(value) ? null : value.CBool(),
            SupportedType.Byte or SupportedType.ByteNullable => string.IsNullOrWhiteSpace(value) ? null : Convert.ToByte(value),
            SupportedType.Decimal or SupportedType.DecimalNullable => string.IsNullOrWhiteSpace(value) ? null : Convert.ToDecimal(value),
            SupportedType.Double or SupportedType.DoubleNullable => string.IsNullOrWhiteSpace(value) ? null : Convert.ToDouble(value),
            SupportedType.Integer or SupportedType.IntegerNullable => string.IsNullOrWhiteSpace(value) ? null : Convert.ToInt32(value),
            SupportedType.DateTime or SupportedType.DateTimeNullable => string.IsNullOrWhiteSpace(value) ? null : Convert.ToDateTime(value),
            SupportedType.DateOnly or SupportedType.DateOnlyNullable => string.IsNullOrWhiteSpace(value) ? null : Convert.ToDateTime(value).ToDateOnly(),
            SupportedType.Short or SupportedType.ShortNullable => string.IsNullOrWhiteSpace(value) ? null : Convert.ToInt16(value),
            SupportedType.Guid or SupportedType.GuidNullable => string.IsNullOrWhiteSpace(value) ? null : new Guid(value),
            SupportedType.Long or SupportedType.LongNullable => string.IsNullOrWhiteSpace(value) ? null : (long)Convert.ToDecimal(value),
            _ => value
        };
    }

    /// <summary>
    /// Converts values that come from GetReferenceOrExtensionValue. Unlike the string overload,
    /// null does not map to null for numeric types: Convert returns 0 for a null object, so a
    /// missing reference reads as 0. Long again truncates through decimal, so 3.9m becomes 3. Only
    /// DateOnly checks for null; DateTime, Guid and the other unlisted types pass through
    /// unchanged.
    /// </summary>
    private static object ConvertValue(SupportedType columnType, object value)
    {
        return columnType switch
        {
            SupportedType.Boolean or SupportedType.BooleanNullable => Convert.ToString(value).CBool(),
            SupportedType.Byte or SupportedType.ByteNullable => Convert.ToByte(value),
            SupportedType.Decimal or SupportedType.DecimalNullable => Convert.ToDecimal(value),
            SupportedType.Double or SupportedType.DoubleNullable => Convert.ToDouble(value),
            SupportedType.Integer or SupportedType.IntegerNullable => Convert.ToInt32(value),
            SupportedType.Short or SupportedType.ShortNullable => Convert.ToInt16(value),
            SupportedType.Long or SupportedType.LongNullable => (long)Convert.ToDecimal(value),
            SupportedType.DateOnly => value == null ? null : Convert.ToDateTime(value).ToDateOnly(),
            _ => value
        };
    }

    /// <summary>
    /// Gives name-based access to dynamic columns only; a name absent from Schema.DynamicColumns
    /// throws, even when the row type has a property with that name.
    /// </summary>
    public object this[string name]
    {
        get
        {
            if (Schema == null)
                throw new InvalidOperationException("Schema is not defined");

            if (Schema.DynamicColumns.TryGetValue(name, out var col))
            {
                // Reference columns never read Values; their raw value goes through the object
                // overload of ConvertValue.
                if (col.IsReference)
                    return ConvertValue(col.Type, GetReferenceOrExtensionValue(col.Name, col.Source, col.Index));

				// Text from Values goes through the string overload, so blank text reads as null.
				// Values must already be allocated, by the setter or by Load, or this read throws
				// NullReferenceException.
				if (col.Index >= 0)
                    return ConvertValue(col.Type, this.Values[col.Index]);
                
				// A negative index falls back to reflection on the column's property.
				return col.PI.GetValue(this);
			}
            else
                throw new InvalidOperationException($"Invalid column name '{name}'.");
        }
        set
        {
            if (Schema == null)
                throw new InvalidOperationException("Schema is not defined");

            if (Schema.DynamicColumns.TryGetValue(name, out var col))
            {
                // Example: with extender columns X (index 0) and Y (index 1), row["Y"] = 5 on a
                // fresh row creates a two-slot array and stores "5" at index 1, leaving X null.
                if (col.Index >= 0)
                {
                    // On the first write, the array is sized from the number of DynamicColumns at
                    // that moment.
                    Values ??= new string[Schema.DynamicColumns.Count];
                    // Values are stored as their ToString text, which follows the current culture
                    // for numbers and dates; assigning null clears the slot.
                    Values[col.Index] = value?.ToString();
                }
                else
                {
					// Sets the value through reflection with no conversion, so it must already be
					// the property's type, or SetValue throws ArgumentException.
					col.PI.SetValue(this, value);
				}
			}
            else
                throw new InvalidOperationException($"Invalid column name '{name}'.");
        }
    }

    /// <summary>
    /// Fills this row from the reader's current position, one column at a time in Columns order;
    /// each column uses one reader position, which reader.Read() then moves past. Schema must be
    /// set. Every non-dynamic column must have a backing property whose type matches the column's
    /// Type, because c.setter is cast according to that Type, and a mismatch throws
    /// InvalidCastException.
    /// </summary>
    internal void Load(DataProviderRowsBinaryReader reader)
	{
		for (var i = 0; i < _schema.Columns.Count; i++)
		{
            var c = _schema.Columns[i];
            // A column also listed as dynamic has no typed setter. At the first such column, the
            // reader's list of strings becomes the whole Values array.
            if (_schema.DynamicColumns.TryGetValue(c.Name, out var _))
            {
				if (Values == null)
                {
                    Values = reader.GetListOfString();
					reader.Read();
                    // break leaves the for loop, so the columns after this one are not read in
                    // this call, although the reader has already moved past the list. When Values
                    // is already set, this column's position is skipped instead.
                    break;
                }
                reader.Read();
                continue;
            }

			switch (c.Type)
			{
				case SupportedType.String:
				{
					var v = reader.GetString();
					((StringSetterDelegate)c.setter)(this, v);
					break;
				}
				case SupportedType.ByteArray:
				{
					var v = reader.GetByteArray();
					((ByteArraySetterDelegate)c.setter)(this, v);
					break;
				}
				// Nothing is read from the reader for this type; the property gets a new empty
				// list, and the position is still advanced after the switch.
				case SupportedType.ListOfString:
				{
					var v = new List<string>();
					((ListOfStringSetterDelegate)c.setter)(this, v);
					break;
				}
				case SupportedType.Decimal:
				{
					var v = reader.GetDecimal();
					((DecimalSetterDelegate)c.setter)(this, v);
					break;
				}
				case SupportedType.DecimalNullable:
				{
					// Nullable columns check the encoded type of the current value first. The null
					// marker sets null without calling a Get method; any other value is read as
					// the plain type.
					if (reader.CurrentValueType == EncodedSupportedType.DecimalNull)
					{
						((DecimalNullableSetterDelegate)c.setter)(this, null);
						break;
					}
					var v = reader.GetDecimal();
					((DecimalNullableSetterDelegate)c.setter)(this, v);
					break;
				}
				case SupportedType.DateTime:
				{
					var v = reader.GetDateTime();
					((DateTimeSetterDelegate)c.setter)(this, v);
					break;
				}
				case SupportedType.DateTimeNullable:
				{
					if (reader.CurrentValueType == EncodedSupportedType.DateTimeNull)
					{
						((DateTimeNullableSetterDelegate)c.setter)(this, null);
						break;
					}
					var v = reader.GetDateTime();
					((DateTimeNullableSetterDelegate)c.setter)(this, v);
					break;
				}
				case SupportedType.DateOnly:
				{
					var v = reader.GetDateOnly();
					((DateOnlySetterDelegate)c.setter)(this, v);
					break;
				}
				case SupportedType.DateOnlyNullable:
				{
					if (reader.CurrentValueType == EncodedSupportedType.DateOnlyNull)
					{
						((DateOnlyNullableSetterDelegate)c.setter)(this, null);
						break;
					}
					var v = reader.GetDateOnly();
					((DateOnlyNullableSetterDelegate)c.setter)(this, v);
					break;
				}
				case SupportedType.Boolean:
				{
					var v = reader.GetBoolean();
					((BooleanSetterDelegate)c.setter)(this, v);
					break;
				}
				case SupportedType.BooleanNullable:
				{
					if (reader.CurrentValueType == EncodedSupportedType.BooleanNull)
					{
						((BooleanNullableSetterDelegate)c.setter)(this, null);
						break;
					}
					var v = reader.GetBoolean();
					((BooleanNullableSetterDelegate)c.setter)(this, v);
					break;
				}
				case SupportedType.Integer:
				{
					var v = reader.GetInteger();
					((Int32SetterDelegate)c.setter)(this, v);
					break;
				}
				case SupportedType.IntegerNullable:
				{
					if (reader.CurrentValueType == EncodedSupportedType.IntegerNull)
					{
						((Int32NullableSetterDelegate)c.setter)(this, null);
						break;
					}
					var v = reader.GetInteger();
					((Int32NullableSetterDelegate)c.setter)(this, v);
					break;
				}
				case SupportedType.Short:
				{
					var v = reader.GetShort();
					((Int16SetterDelegate)c.setter)(this, v);
					break;
				}
				case SupportedType.ShortNullable:
				{
					if (reader.CurrentValueType == EncodedSupportedType.ShortNull)
					{
						((Int16NullableSetterDelegate)c.setter)(this, null);
						break;
					}
					var v = reader.GetShort();
					((Int16NullableSetterDelegate)c.setter)(this, v);
					break;
				}
				case SupportedType.Long:
				{
					var v = reader.GetLong();
					((Int64SetterDelegate)c.setter)(this, v);
					break;
				}
				case SupportedType.LongNullable:
				{
					if (reader.CurrentValueType == EncodedSupportedType.LongNull)
					{
						((Int64NullableSetterDelegate)c.setter)(this, null);
						break;
					}
					var v = reader.GetLong();
					((Int64NullableSetterDelegate)c.setter)(this, v);
					break;
				}
				case SupportedType.Guid:
				{
					var v = reader.GetGuid();
					((GuidSetterDelegate)c.setter)(this, v);
					break;
				}
				case SupportedType.GuidNullable:
				{
					if (reader.CurrentValueType == EncodedSupportedType.GUIDNull)
					{
						((GuidNullableSetterDelegate)c.setter)(this, null);
						break;
					}
					var v = reader.GetGuid();
					((GuidNullableSetterDelegate)c.setter)(this, v);
					break;
				}
				case SupportedType.Byte:
				{
					var v = reader.GetByte();
					((ByteSetterDelegate)c.setter)(this, v);
					break;
				}
				case SupportedType.ByteNullable:
				{
					if (reader.CurrentValueType == EncodedSupportedType.ByteNull)
					{
						((ByteNullableSetterDelegate)c.setter)(this, null);
						break;
					}
					var v = reader.GetByte();
					((ByteNullableSetterDelegate)c.setter)(this, v);
					break;
				}
				case SupportedType.Double:
				{
					var v = reader.GetDouble();
					((DoubleSetterDelegate)c.setter)(this, v);
					break;
				}
				case SupportedType.DoubleNullable:
				{
					if (reader.CurrentValueType == EncodedSupportedType.DoubleNull)
					{
						((DoubleNullableSetterDelegate)c.setter)(this, null);
						break;
					}
					var v = reader.GetDouble();
					((DoubleNullableSetterDelegate)c.setter)(this, v);
					break;
				}
			}
			// Moves to the next value. Every case above relies on this shared step, which is why
			// the cases only read the current value and never advance the reader themselves.
			reader.Read();
			
		}
	}
}
