/*
 * Reads an extension definition from XML and writes it back in the same shape. A base constructor
 * hands the root element to the virtual InnerParse. A subclass override reads its own root
 * attributes and then calls the base, which collects the items of each Data section through
 * ParseData. StoreToXMLDocument reverses this: it creates the subclass's RootName element, lets
 * FillRoot set its attributes, and appends one element per data item. TreeNodeDataItem reads and
 * writes its element the same way, keeping attributes only when they differ from the defaults.
 */
using System.Collections.Generic;
using System.Xml;

namespace QuataVik.SME.Common.MetaData
{
    /// <summary>
    /// An extension definition read from its XML: the root element's attributes and the data items
    /// of its Data section. Subclasses read their own attributes and sections in InnerParse.
    /// </summary>
    public abstract class ExtensionDefinitionBase
    {
        /// <summary>
        /// Matched case-sensitively against element names, so a section named "data" is ignored.
        /// </summary>
        private const string _dataKey = "Data";

        public Dictionary<string, DataItem> DataItems { get; set; } = new Dictionary<string, DataItem>();

        /// <summary>
        /// The name of the root element that StoreToXMLDocument writes.
        /// </summary>
        protected abstract string RootName { get; }

        /// <summary>
        /// Blank XML gives an empty definition.
        /// </summary>
        protected ExtensionDefinitionBase(string xml, Environment environment)
        {
            // Blank XML skips parsing, so DataItems stays the empty dictionary from its
            // initializer and POTypeDef, POType and Name keep their defaults.
            if (!string.IsNullOrWhiteSpace(xml))
            {
                var document = new XmlDocument();
                document.LoadXml(xml);
                // A virtual call from the base constructor runs the subclass override before the
                // subclass constructor body. Those bodies are empty here, so all parsing happens
                // at this point.
                InnerParse(document.DocumentElement, environment);
            }
        }

        protected ExtensionDefinitionBase(XmlElement element, Environment environment)
        {
            InnerParse(element, environment);
        }

        protected virtual void InnerParse(XmlElement node, Environment env)
        {
            // Parsing starts from a fresh dictionary. Several Data sections all add into this one
            // dictionary, so a name repeated across sections also throws.
            DataItems = new Dictionary<string, DataItem>();
            foreach (var child in node.ChildNodes)
            {
                if (child is XmlElement element && element.Name == _dataKey)
                {
                    ParseData(element, env, DataItems);
                }
            }
        }

        /// <summary>
        /// Adds one data item for each child element, by its element name (String, Number, Boolean,
        /// Date, Time, TreeNode); other elements are skipped. A name given twice throws.
        /// </summary>
        public static void ParseData(XmlElement node, Environment environment, Dictionary<string, DataItem> dataItems)
        {
            // Text, comment and other non-element children fall through the type test and are
            // skipped.
            foreach (var child in node.ChildNodes)
            {
                if (child is not XmlElement element)
                {
                    continue;
                }

                // The match is exact and case-sensitive, so "string" gives null and adds no item.
                DataItem item = element.Name switch
                {
                    "String" => StringDataItem.Parse(element, environment),
                    "Number" => NumberDataItem.Parse(element, environment),
                    "Boolean" => BooleanDataItem.Parse(element, environment),
                    "Date" => DateDataItem.Parse(element, environment),
                    "Time" => TimeDataItem.Parse(element, environment),
                    "TreeNode" => TreeNodeDataItem.Parse(element, environment),
                    _ => null
                };
                if (item != null)
                {
                    // The key is the item's own Name, not its element name. A row body's element
                    // names must match this key for DocumentExtension.LoadFromXML to read their
                    // values.
                    dataItems.Add(item.Name, item);
                }
            }
        }

        /// <summary>
        /// Writes the root element with its attributes and the Data section, in the form InnerParse
        /// reads back.
        /// </summary>
        public virtual XmlDocument StoreToXMLDocument()
        {
            var document = new XmlDocument();
            var root = document.CreateElement(RootName);
            document.AppendChild(root);
            // Attributes go on the root before the Data child is appended, which is the order
            // InnerParse expects when it reads them back.
            FillRoot(document, root);
            // A definition with no items writes no Data element; reading that XML back gives an
            // empty dictionary again.
            if (DataItems != null && DataItems.Count > 0)
            {
                var data = document.CreateElement(_dataKey);
                root.AppendChild(data);
                foreach (var item in DataItems.Values)
                {
                    data.AppendChild(item.ToXml(document));
                }
            }
            return document;
        }

        /// <summary>
        /// Writes the root element's own attributes.
        /// </summary>
        protected virtual void FillRoot(XmlDocument document, XmlElement root) { }

        public virtual string ToXmlString()
        {
            // No XML declaration is created, so the string starts directly with the root element.
            return StoreToXMLDocument().OuterXml;
        }
    }

    /// <summary>
    /// The extension fields of one kind of persistable object, keyed by POTypeDef and POType.
    /// </summary>
    public class DocumentExtensionDefinition : ExtensionDefinitionBase
    {
        public short POTypeDef { get; set; }

        public short POType { get; set; }

        /// <summary>
        /// InnerParse does not check the root's name, so XML with any root element name parses the
        /// same way.
        /// </summary>
        protected override string RootName => "DocumentExtension";

        public DocumentExtensionDefinition(string xml, Environment environment) : base(xml, environment) { }

        public DocumentExtensionDefinition(XmlElement element, Environment environment) : base(element, environment) { }

        protected override void InnerParse(XmlElement node, Environment env)
        {
            // Attributes other than these two are ignored. A value outside the short range, such
            // as "40000", makes ParseShort throw.
            foreach (XmlAttribute attr in node.Attributes)
            {
                switch (attr.Name)
                {
                    case "POTypeDef":
                        POTypeDef = env.ParseShort(attr.InnerText.Trim());
                        break;
                    case "POType":
                        POType = env.ParseShort(attr.InnerText.Trim());
                        break;
                }
            }
            // Root attributes are read before the base collects the Data section.
            base.InnerParse(node, env);
        }

        protected override void FillRoot(XmlDocument document, XmlElement root)
        {
            root.SetAttribute("POTypeDef", POTypeDef.ToString());
            root.SetAttribute("POType", POType.ToString());
        }
    }

    /// <summary>
    /// A data item whose value is the code of a node of the tree named by TreeName.
    /// </summary>
    public class TreeNodeDataItem : DataItem
    {
        public override string Type => "TreeNode";

        public string TreeName { get; set; } = string.Empty;

        /// <summary>
        /// The tree that TreeName names, from the tree cache (an unknown name throws).
        /// </summary>
        public QuataVik.SME.Common.Models.Caches.TreeCacheRow Tree => QuataVik.SME.Core.UI.Settings.CoreCacheService.Tree.GetItem(TreeName, true);

        /// <summary>
        /// Only nodes without children may be chosen.
        /// </summary>
        public bool LeafsOnly { get; set; } = true;

        public bool AllowAdditionButtons { get; set; }

        public string OverriddenDefaultValue { get; set; } = string.Empty;

        public static TreeNodeDataItem Parse(XmlElement node, Environment environment)
        {
            TreeNodeDataItem item = new();

            // The attributes below are applied after InnerParse, so for Required their values take
            // effect over anything InnerParse set.
            item.InnerParse(node, environment);

            foreach (XmlAttribute attr in node.Attributes)
            {
                switch (attr.Name)
                {
                    case "Required":
                        // ParseBoolean accepts only "1" or "true", so "yes" gives false.
                        item.Required = Environment.ParseBoolean(attr.InnerText.Trim());
                        break;
                    case "TreeName":
                        item.TreeName = attr.InnerText.Trim();
                        break;
                    case "LeafsOnly":
                        item.LeafsOnly = Environment.ParseBoolean(attr.InnerText.Trim());
                        break;
                    case "AllowAdditionButtons":
                        item.AllowAdditionButtons = Environment.ParseBoolean(attr.InnerText.Trim());
                        break;
                    case "DefaultValue":
                        // Kept as raw text and returned unchanged by DefaultValue().
                        item.OverriddenDefaultValue = attr.InnerText.Trim();
                        break;
                }
            }

            return item;
        }

        public override XmlElement ToXml(XmlDocument xmlDoc)
        {
            var elem = xmlDoc.CreateElement("TreeNode");
            InnerFill(xmlDoc, elem);
            // TreeName is always written, even when empty, so the attribute is always present for
            // Parse to read.
            elem.SetAttribute("TreeName", TreeName);
            if (Required)
            {
                elem.SetAttribute("Required", "true");
            }
            // Only non-default flags are written. Parse starts from LeafsOnly true and
            // AllowAdditionButtons false, so an omitted attribute round-trips to the same value.
            if (!LeafsOnly)
            {
                elem.SetAttribute("LeafsOnly", "false");
            }
            if (AllowAdditionButtons)
            {
                elem.SetAttribute("AllowAdditionButtons", "true");
            }
            // A whitespace-only default is not written; Parse would trim it to empty anyway.
            if (!string.IsNullOrWhiteSpace(OverriddenDefaultValue))
            {
                elem.SetAttribute("DefaultValue", OverriddenDefaultValue);
            }
            return elem;
        }

        /// <summary>
        /// A missing body value reads as an empty string, never null.
        /// </summary>
        public override object FromBody(string value) => value ?? string.Empty;

        public override object DefaultValue() => OverriddenDefaultValue;

        /// <summary>
        /// A null value gives null. A non-string value throws on the cast, so callers must pass
        /// what FromBody or Assign produced.
        /// </summary>
        public override string ToBody(object value) => ((string)value)?.Trim();

        /// <summary>
        /// Any value becomes trimmed text: 42 becomes "42", " A1 " becomes "A1", and null becomes
        /// "".
        /// </summary>
        public override object Assign(object value) => value?.ToString().Trim() ?? string.Empty;

        public override bool Validate(object value, out string msg)
        {
            msg = string.Empty;
            // A whitespace-only code counts as empty for a required field. A non-string value
            // throws on the cast.
            if (Required && string.IsNullOrWhiteSpace((string)value))
            {
                msg = string.Format(Resources.FieldIsEmpty, Caption);
                return false;
            }
            return true;
        }

        public override string Print(object value) => value?.ToString().Trim() ?? string.Empty;
    }
}

namespace QuataVik.SME.Common.MetaData.Tree
{
    /// <summary>
    /// The extension fields of the nodes of the tree named Name.
    /// </summary>
    public class TreeExtensionDefinition : ExtensionDefinitionBase
    {
        public string Name { get; set; }

        protected override string RootName => "TreeExtension";

        public TreeExtensionDefinition(string xml, Environment environment) : base(xml, environment) { }

        public TreeExtensionDefinition(XmlElement element, Environment environment) : base(element, environment) { }

        protected override void InnerParse(XmlElement node, Environment env)
        {
            // GetAttribute returns an empty string for a missing attribute, so Name is "" rather
            // than null after parsing.
            Name = node.GetAttribute("Name").Trim();
            base.InnerParse(node, env);
        }

        protected override void FillRoot(XmlDocument document, XmlElement root)
        {
            root.SetAttribute("Name", Name);
        }
    }
}
