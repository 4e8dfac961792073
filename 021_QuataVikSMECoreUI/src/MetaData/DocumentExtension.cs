using System.Xml;

namespace QuataVik.SME.Core.UI
{
    /// <summary>
    /// The extension values of one persistable object together with the definition of its fields.
    /// It stands in this namespace since QuataVik.SME.Core.UI.MetaData.DocumentExtension is a
    /// namespace.
    /// </summary>
    public class DocumentExtension : Common.MetaData.DocumentExtension
    {
        public Common.MetaData.DocumentExtensionDefinition Definition { get; }

        public DocumentExtension(Common.MetaData.DocumentExtensionDefinition definition)
        {
            Definition = definition;
        }

        /// <summary>
        /// Refills Values from a row's extension body: one child element of the root per field,
        /// named by the field, its text read by the field's data item. Elements of fields the
        /// definition lacks are skipped.
        /// </summary>
        public void LoadFromXML(string xml)
        {
            Values = new Dictionary<string, object>();
            if (string.IsNullOrWhiteSpace(xml))
                return;
            var document = new XmlDocument();
            document.LoadXml(xml);
            foreach (var node in document.DocumentElement.ChildNodes)
            {
                if (node is XmlElement element && Definition.DataItems.TryGetValue(element.Name, out var item))
                    Values[element.Name] = item.FromBody(element.InnerText);
            }
        }

        /// <summary>
        /// A field's read-only source names an extension field whose value decides, or is the
        /// literal true/false.
        /// </summary>
        public bool EvaluateExtensionUIReadOnly(string source)
        {
            var name = source.Trim();
            var value = Values != null && Values.ContainsKey(name) ? this[name] : name;
            return value is bool b ? b : bool.TryParse(Convert.ToString(value), out var result) && result;
        }
    }
}
