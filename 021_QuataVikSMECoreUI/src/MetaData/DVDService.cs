/*
 * Reads and writes data view definitions through the API client's extension routes and turns a
 * definition's XML into a DataViewDefinition. Load and LoadDefault fetch XML and hand it to Parse,
 * which finds the top-level View element and passes it to InnerParse. InnerParse resets the
 * definition to defaults, applies the View attributes, validates the identifiers, and then sends
 * each known child element to a helper that appends to the definition's lists and dictionary.
 * Store, Delete and the Change and Update methods forward straight to the API, and each call
 * builds a new API client through Settings.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Helpers;
using System;
using System.Collections.Generic;
using System.Xml;

namespace QuataVik.SME.Core.UI.MetaData
{
    public class DVDService : IDVDService
    {
        /// <summary>
        /// Sends only the definition's header fields, together with the XML exactly as given; the
        /// definition's columns, sort order and script are not serialized here.
        /// </summary>
        public void Store(DataViewDefinition definition, string xml)
        {
            // Rejects any group whose value from SmartEnumHelper for DataProviderTypeSE is 0,
            // before any API client is created.
            if (SmartEnumHelper.GetValue<short>(typeof(DataProviderTypeSE), definition.Group) == 0)
            {
                throw new InvalidOperationException("View group name '" + definition.Group + "' not supported.");
            }
            Settings.CreateApiClient().ExtensionsRoutes.StoreDVD(new Common.MetaData.DataViewDefinition
            {
                CaptionId = definition.CaptionId,
                Group = definition.Group,
                IsEnabled = definition.IsEnabled,
                Name = definition.Name,
                Xml = xml,
                System = definition.System
            });
        }

        public string LoadXML(string group, string name)
        {
            return Settings.CreateApiClient().ExtensionsRoutes.LoadDVD(group, name);
        }

        /// <summary>
        /// Returns null when the service returns null, empty or whitespace XML; otherwise it
        /// returns a freshly parsed definition.
        /// </summary>
        public DataViewDefinition Load(string group, string name)
        {
            DataViewDefinition definition = null;
            var xml = Settings.CreateApiClient().ExtensionsRoutes.LoadDVD(group, name);
            if (!string.IsNullOrWhiteSpace(xml))
            {
                definition = new DataViewDefinition();
                Parse(definition, xml, new Environment());
            }

            return definition;
        }

        /// <summary>
        /// Unlike Load, this has no empty-response check: the service's response is parsed
        /// directly.
        /// </summary>
        public DataViewDefinition LoadDefault(string group)
        {
            var definition = new DataViewDefinition();
            Parse(definition, Settings.CreateApiClient().ExtensionsRoutes.LoadDefaultDVD(group), new Environment());
            return definition;
        }

        public List<string> Load(string group)
        {
            return Settings.CreateApiClient().ExtensionsRoutes.LoadDVDs(group);
        }

        public void Parse(DataViewDefinition definition, XmlElement xmlElement, Environment env)
        {
            InnerParse(definition, xmlElement, env);
        }

        /// <summary>
        /// Only the document's top-level nodes are searched, and only the first element named View
        /// is used. For example, with "&lt;View Name=\"A\"/&gt;", the View element is parsed. If no
        /// View element is found, the definition is left exactly as it was, so no defaults are
        /// applied.
        /// </summary>
        public void Parse(DataViewDefinition definition, string xml, Environment env)
        {
            var document = new XmlDocument();
            XmlElement viewElement = null;
            document.LoadXml(xml);
            foreach (XmlNode child in document.ChildNodes)
            {
                if (child is XmlElement element && element.Name == "View")
                {
                    viewElement = element;
                    break;
                }
            }

            if (viewElement != null)
            {
                InnerParse(definition, viewElement, env);
            }
        }

        /// <summary>
        /// Fills the definition in three steps: reset to defaults, apply attributes, then apply
        /// child elements. Because children come after attributes, a script child element replaces
        /// a script loaded through the ScriptFile attribute.
        /// </summary>
        private static void InnerParse(DataViewDefinition definition, XmlElement node, Environment env)
        {
            // These defaults are kept for any attribute the View element leaves out, so System is
            // false and IsEnabled and PreserveColumns are true unless the XML says otherwise.
            definition.System = false;
            definition.IsEnabled = true;
            definition.PreserveColumns = true;
            definition.Indication = ViewLoadIndication.Default;
            // New collections are created on every parse, so anything from an earlier parse into
            // the same object is dropped.
            definition.CalculatedColumns = new Dictionary<string, CalculatedColumn>();
            definition.ViewColumns = new List<ViewColumn>();
            definition.SortOrder = new List<ColumnOrder>();

            foreach (XmlAttribute attribute in node.Attributes)
            {
                // Attribute names are matched case-sensitively, and unknown attributes are
                // ignored.
                switch (attribute.Name)
                {
                    case "Name":
                        definition.Name = attribute.InnerText.Trim();
                        break;
                    case "CaptionId":
                        definition.CaptionId = attribute.InnerText.Trim();
                        break;
                    case "Group":
                        definition.Group = attribute.InnerText.Trim();
                        break;
                    case "System":
                        definition.System = Common.MetaData.Environment.ParseBoolean(attribute.InnerText.Trim());
                        break;
                    case "IsEnabled":
                        definition.IsEnabled = Common.MetaData.Environment.ParseBoolean(attribute.InnerText.Trim());
                        break;
                    case "PreserveColumns":
                        definition.PreserveColumns = Common.MetaData.Environment.ParseBoolean(attribute.InnerText.Trim());
                        break;
                    case "Indication":
                        // Enum.Parse throws when the text does not name a ViewLoadIndication
                        // member.
                        definition.Indication = Enum.Parse<ViewLoadIndication>(attribute.InnerText.Trim());
                        break;
                    case "ScriptFile":
                        definition.Script = env.LoadScriptFromFile(attribute.InnerText.Trim());
                        break;
                }
            }

            // Name is first checked as an identifier and then limited to 30 characters. A valid
            // 31-character name fails the second check.
            if (!env.IsIdentifier(definition.Name))
            {
                throw new ASException(string.Format(Resources.InvalidIdentifier, definition.Name));
            }

            if (definition.Name.Length > 30)
            {
                throw new ASException(string.Format(Resources.FieldLengthExceeded, string.Format("{0} - {1}", "View", "Name"), definition.Name, 30));
            }

            if (!env.IsIdentifier(definition.CaptionId))
            {
                throw new ASException(string.Format(Resources.InvalidIdentifier, definition.CaptionId));
            }

            // The caption is resolved only after CaptionId has passed the identifier check.
            definition.Caption = env.GetStringResource(definition.CaptionId);

            if (!env.IsIdentifier(definition.Group))
            {
                throw new ASException(string.Format(Resources.InvalidIdentifier, definition.Group));
            }

            foreach (var child in node.ChildNodes)
            {
                var element = child as XmlElement;
                if (element == null)
                {
                    continue;
                }

                // Several ViewColumns, SortOrder or CalculatedColumns elements all add to the same
                // collections. A second DialogExtension element replaces the first.
                switch (element.Name)
                {
                    case "ViewColumns":
                        ParseViewColumns(definition, element, env);
                        break;
                    case "SortOrder":
                        ParseSortOrder(element, definition.SortOrder);
                        break;
                    case "CalculatedColumns":
                        ParseCalculatedColumns(element, env, definition.CalculatedColumns);
                        break;
                    case "DialogExtension":
                        ParseDialogExtension(definition, element, env);
                        break;
                    case "script":
                        definition.Script = element.InnerText;
                        break;
                }
            }
        }

        /// <summary>
        /// Creates a fresh dialog extension and fills it from the Data and UI children in document
        /// order.
        /// </summary>
        private static void ParseDialogExtension(DataViewDefinition definition, XmlElement node, Environment environment)
        {
            definition.DialogExtension = new DataViewDialogExtension
            {
                DataItems = new Dictionary<string, Common.MetaData.DataItem>(),
                Elements = new List<UIElement>()
            };

            foreach (var child in node.ChildNodes)
            {
                var element = child as XmlElement;
                if (element == null)
                {
                    continue;
                }

                switch (element.Name)
                {
                    case "Data":
                        Common.MetaData.ExtensionDefinitionBase.ParseData(element, environment, definition.DialogExtension.DataItems);
                        break;
                    case "UI":
                        // UI parsing gets the data-item dictionary as it stands at this point, so
                        // a Data element placed after the UI element is not yet in it.
                        ExtensionUIHelper.ParseUI(element, environment, definition.DialogExtension.DataItems, definition.DialogExtension.Elements);
                        break;
                }
            }
        }

        /// <summary>
        /// Only CalculatedColumn children are parsed. The dictionary is keyed by column name, and
        /// Dictionary.Add throws on a name that is already present.
        /// </summary>
        private static void ParseCalculatedColumns(XmlElement node, Environment environment, Dictionary<string, CalculatedColumn> calculatedColumns)
        {
            foreach (var child in node.ChildNodes)
            {
                var element = child as XmlElement;
                if (element != null && element.Name == "CalculatedColumn")
                {
                    var column = CalculatedColumn.Parse(element, environment);
                    calculatedColumns.Add(column.Name, column);
                }
            }
        }

        private static void ParseSortOrder(XmlElement node, List<ColumnOrder> sortOrder)
        {
            foreach (var child in node.ChildNodes)
            {
                var element = child as XmlElement;
                if (element != null && element.Name == "ColumnOrder")
                {
                    ParseColumnOrder(element, sortOrder);
                }
            }
        }

        /// <summary>
        /// Turns one ColumnOrder element into an entry appended in document order. A missing Name
        /// or Descending attribute keeps the ColumnOrder default.
        /// </summary>
        private static void ParseColumnOrder(XmlElement node, List<ColumnOrder> sortOrder)
        {
            var columnOrder = new ColumnOrder();
            foreach (XmlAttribute attribute in node.Attributes)
            {
                switch (attribute.Name)
                {
                    case "Name":
                        columnOrder.Name = attribute.InnerText.Trim();
                        break;
                    case "Descending":
                        columnOrder.Descending = Common.MetaData.Environment.ParseBoolean(attribute.InnerText.Trim());
                        break;
                }
            }

            sortOrder.Add(columnOrder);
        }

        /// <summary>
        /// Column actions are appended in document order, keeping the add, modify and remove
        /// sequence as written. Unknown child elements are ignored.
        /// </summary>
        private static void ParseViewColumns(DataViewDefinition definition, XmlElement node, Environment environment)
        {
            foreach (var child in node.ChildNodes)
            {
                var element = child as XmlElement;
                if (element == null)
                {
                    continue;
                }

                switch (element.Name)
                {
                    case "AddColumn":
                        ParseColumn(definition, element, ViewColumnAction.Add, environment);
                        break;
                    case "ModifyColumn":
                        ParseColumn(definition, element, ViewColumnAction.Modify, environment);
                        break;
                    case "RemoveColumn":
                        RemoveColumn(definition, element);
                        break;
                }
            }
        }

        /// <summary>
        /// A remove entry reads only the Name attribute; any other attribute on the element is
        /// ignored.
        /// </summary>
        private static void RemoveColumn(DataViewDefinition definition, XmlElement node)
        {
            var column = new ViewColumn { Action = ViewColumnAction.Remove };
            foreach (XmlAttribute attribute in node.Attributes)
            {
                if (attribute.Name == "Name")
                {
                    column.Name = attribute.InnerText.Trim();
                }
            }

            definition.ViewColumns.Add(column);
        }

        /// <summary>
        /// Builds an add or modify entry from the element's attributes. Attributes that are missing
        /// stay unset on the column.
        /// </summary>
        private static void ParseColumn(DataViewDefinition definition, XmlElement node, ViewColumnAction actionType, Environment environment)
        {
            var column = new ViewColumn { Action = actionType };
            foreach (XmlAttribute attribute in node.Attributes)
            {
                switch (attribute.Name)
                {
                    case "Name":
                        column.Name = attribute.InnerText.Trim();
                        break;
                    case "CaptionId":
                        column.CaptionId = attribute.InnerText.Trim();
                        break;
                    case "Caption":
                        column.Caption = attribute.InnerText.Trim();
                        break;
                    case "FooterSum":
                        column.FooterSum = Common.MetaData.Environment.ParseBoolean(attribute.InnerText.Trim());
                        break;
                    case "Visible":
                        column.Visible = Common.MetaData.Environment.ParseBoolean(attribute.InnerText.Trim());
                        break;
                    case "After":
                        column.After = attribute.InnerText.Trim();
                        break;
                    case "Before":
                        column.Before = attribute.InnerText.Trim();
                        break;
                    case "Format":
                        column.Format = attribute.InnerText.Trim();
                        break;
                }
            }

            // When CaptionId is present it must be an identifier, and the resolved resource text
            // replaces any literal Caption attribute, whatever their order in the XML.
            if (!string.IsNullOrWhiteSpace(column.CaptionId))
            {
                if (!environment.IsIdentifier(column.CaptionId))
                {
                    throw new ASException(string.Format(Resources.InvalidIdentifier, column.CaptionId));
                }

                column.Caption = environment.GetStringResource(column.CaptionId);
            }

            definition.ViewColumns.Add(column);
        }

        public void Delete(string group, string name)
        {
            Settings.CreateApiClient().ExtensionsRoutes.DeleteDVD(group, name);
        }

        public void ChangeEnabled(string group, string name, bool value)
        {
            Settings.CreateApiClient().ExtensionsRoutes.DVDChangeEnabled(group, name, value);
        }

        public void ChangeDefault(string group, string name, bool value)
        {
            Settings.CreateApiClient().ExtensionsRoutes.DVDChangeDefault(group, name, value);
        }

        public void UpdateLastExecDate(string name)
        {
            Settings.CreateApiClient().ExtensionsRoutes.DVDUpdateLastExecDate(name);
        }
    }
}
