namespace QuataVik.SME.Common.MetaData
{
  /// <summary>
  /// The values of a persistable object's extension fields, by field name.
  /// </summary>
  public class DocumentExtension
  {
    public Dictionary<string, object> Values { get; set; }

    /// <summary>
    /// A field with no stored value reads as null.
    /// </summary>
    public object this[string name]
    {
      get => Values != null && Values.TryGetValue(name, out var value) ? value : null;
      set => (Values ??= new Dictionary<string, object>())[name] = value;
    }
  }
}
