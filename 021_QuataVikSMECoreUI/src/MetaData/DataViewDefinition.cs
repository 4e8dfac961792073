/*
 * Models a data view definition and its parts, writes that model back to XML, and provides base
 * classes for code that extends views or decides whether they are enabled. CalculatedColumn parses
 * itself from an XML element, resolving its caption through the environment, and serialises itself
 * again. DataViewDefinition.StoreToXMLDocument builds a View document from its own attributes, the
 * dialog extension, calculated columns, column changes, sort order and script, leaving out empty
 * sections and flags that keep their default value. DataViewExtensionHandler receives its row and
 * parameters only through the provider interface, and DataViewSettingsHandler enables every view
 * unless overridden.
 */
#region System

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;

#endregion

namespace QuataVik.SME.Core.UI.MetaData
{
    /// <summary>
    /// One sort key; Descending is false unless set, and StoreToXMLDocument writes it only when it
    /// is true.
    /// </summary>
    public class ColumnOrder
    {
        public string Name { get; set; }
        public bool Descending { get; set; }

        public ColumnOrder()
        {
            Descending = false;
        }
    }

    /// <summary>
    /// One change to a view's column set; Action selects whether the column is added, modified or
    /// removed.
    /// </summary>
    public class ViewColumn
    {
        public ViewColumnAction Action { get; set; }
        public string Name { get; set; }
        public string CaptionId { get; set; }
        public string Caption { get; set; }
        public bool FooterSum { get; set; }
        public bool Visible { get; set; }
        public string After { get; set; }
        public string Before { get; set; }
        public string Format { get; set; }

        /// <summary>
        /// Empty strings let the serializer's IsNullOrWhiteSpace checks skip unset values, and
        /// Visible starts true so that only hidden columns get a Visible attribute.
        /// </summary>
        public ViewColumn()
        {
            CaptionId = "";
            Caption = "";
            FooterSum = false;
            Visible = true;
            After = "";
            Before = "";
            Format = "";
        }
    }

    public class CalculatedColumn
    {
        public string Name { get; set; }
        public string CaptionId { get; set; }
        public string Caption { get; set; }
        public string Expression { get; set; }
        public ColumnType Type { get; set; }
        public string Format { get; set; }
        public string Source { get; set; }

        /// <summary>
        /// Attribute names are matched exactly and their values trimmed; unrecognised attributes
        /// are ignored. Type goes through Enum.Parse, which throws for a name that is not a
        /// ColumnType member.
        /// </summary>
        public static CalculatedColumn Parse(XmlElement node, Environment environment)
        {
            var calculatedColumn = new CalculatedColumn();

            foreach (XmlAttribute attribute in node.Attributes)
            {
                switch (attribute.Name)
                {
                    case "Name":
                        calculatedColumn.Name = attribute.InnerText.Trim();
                        break;
                    case "CaptionId":
                        calculatedColumn.CaptionId = attribute.InnerText.Trim();
                        break;
                    case "Caption":
                        calculatedColumn.Caption = attribute.InnerText.Trim();
                        break;
                    case "Format":
                        calculatedColumn.Format = attribute.InnerText.Trim();
                        break;
                    case "Source":
                        calculatedColumn.Source = attribute.InnerText.Trim();
                        break;
                    case "Type":
                        calculatedColumn.Type = (ColumnType)Enum.Parse(typeof(ColumnType), attribute.InnerText.Trim());
                        break;
                }
            }

            // Only element children are considered; if there are several Expression elements, the
            // last one wins.
            foreach (var item in node.ChildNodes)
            {
                if (item is not XmlElement itemChild) continue;

                if (itemChild.Name == "Expression")
                {
                    calculatedColumn.Expression = itemChild.InnerText.Trim();
                }
            }

            // The name is checked only after all attributes are read, so an invalid Name throws
            // ASException with that name in the message.
            if (!environment.IsIdentifier(calculatedColumn.Name))
            {
                throw new ASException(string.Format(Resources.InvalidIdentifier, calculatedColumn.Name));
            }
            
            // With no CaptionId, an explicit Caption is kept, otherwise Name is used, so
            // Name="Total" alone gives Caption "Total". With a CaptionId, that id must be an
            // identifier, and its string resource replaces any Caption attribute.
            if (string.IsNullOrWhiteSpace(calculatedColumn.CaptionId))
            {
                if (string.IsNullOrWhiteSpace(calculatedColumn.Caption))
                {
                    calculatedColumn.Caption = calculatedColumn.Name;
                }
            }
            else
            {
                if (!environment.IsIdentifier(calculatedColumn.CaptionId))
                {
                    throw new ASException(string.Format(Resources.InvalidIdentifier, calculatedColumn.CaptionId));
                }

                calculatedColumn.Caption = environment.GetStringResource(calculatedColumn.CaptionId);
            }

            return calculatedColumn;
        }

        /// <summary>
        /// CaptionId is written in preference to Caption, so a caption resolved from a resource is
        /// not stored, while a caption that Parse copied from Name comes back as a Caption
        /// attribute. Type is always written; Format, Source and Expression only when non-blank.
        /// </summary>
        public XmlElement ToXml(XmlDocument xmlDoc)
        {
            var node = xmlDoc.CreateElement("CalculatedColumn");

            node.Attributes.Append(xmlDoc.CreateAttribute("Name")).InnerText = Name;

            if (!string.IsNullOrWhiteSpace(CaptionId))
            {
                node.Attributes.Append(xmlDoc.CreateAttribute("CaptionId")).InnerText = CaptionId;
            }
            else if (!string.IsNullOrWhiteSpace(Caption))
            {
                node.Attributes.Append(xmlDoc.CreateAttribute("Caption")).InnerText = Caption;
            }

            node.Attributes.Append(xmlDoc.CreateAttribute("Type")).InnerText = Type.ToString();

            if (!string.IsNullOrWhiteSpace(Format))
                node.Attributes.Append(xmlDoc.CreateAttribute("Format")).InnerText = Format;

            if (!string.IsNullOrWhiteSpace(Source))
                node.Attributes.Append(xmlDoc.CreateAttribute("Source")).InnerText = Source;

            if (!string.IsNullOrWhiteSpace(Expression))
            {
                node
                    .AppendChild(xmlDoc
                        .CreateElement("Expression")).InnerText = Expression;
            }

            return node;
        }
    }

    public class DataViewDialogExtension
    {
        public Dictionary<string, DataItem> DataItems { get; set; }

        public List<UIElement> Elements { get; set; }
        
        public Dictionary<string, object> Values { get; set; }
        
        /// <summary>
        /// True as soon as any data item reports IsCalculated; a null dictionary counts as having
        /// none.
        /// </summary>
        public bool HasCalculatedDataItems
        {
            get
            {
                if (DataItems == null)
                {
                    return false;
                }

                foreach (var dataItem in DataItems.Values)
                {
                    if (dataItem.IsCalculated)
                    {
                        return true;
                    }
                }
                
                return false;
            }
        }
    }
    
    public class DataViewDefinition
    {
        public string Name { get; set; }
        public string CaptionId { get; set; }
        public string Caption { get; set; }
        public string Group { get; set; }

        public bool System { get; set; }

        public bool IsEnabled { get; set; }

        public bool IsDefault { get; set; }
        public bool PreserveColumns { get; set; }
        public ViewLoadIndication Indication { get; set; }

        public string Script { get; set; }
        
        /// <summary>
        /// Keyed by column; StoreToXMLDocument writes only the values.
        /// </summary>
        public Dictionary<string, CalculatedColumn> CalculatedColumns { get; set; }
        public List<ViewColumn> ViewColumns { get; set; }

        public List<ColumnOrder> SortOrder { get; set; }

        public DataViewDialogExtension DialogExtension { get; set; }
        
        /// <summary>
        /// Builds a new document whose root is View. Name, CaptionId and Group are written
        /// unconditionally, while flags appear only when they differ from their defaults: System
        /// when true, IsEnabled and PreserveColumns when false, and Indication when it is not
        /// Default.
        /// </summary>
        public XmlDocument StoreToXMLDocument()
        {
            var document = new XmlDocument();

            var node = document.AppendChild(document.CreateElement("View"));

            node.Attributes.Append(document.CreateAttribute("Name")).InnerText = Name;
            node.Attributes.Append(document.CreateAttribute("CaptionId")).InnerText = CaptionId;
            node.Attributes.Append(document.CreateAttribute("Group")).InnerText = Group;

            if (this.System)
            {
                node.Attributes.Append(document.CreateAttribute("System")).InnerText = "true";
            }

            if (!IsEnabled)
            {
                node.Attributes.Append(document.CreateAttribute("IsEnabled")).InnerText = "false";
            }

            if (!PreserveColumns)
            {
                node.Attributes.Append(document.CreateAttribute("PreserveColumns")).InnerText = "false";
            }

            if (Indication != ViewLoadIndication.Default)
            {
                node.Attributes.Append(document.CreateAttribute("Indication")).InnerText = Indication.ToString();
            }

            // The DialogExtension element is written whenever an extension object exists, even if
            // its Data and UI children are both left out for being empty.
            if (DialogExtension != null)
            {
                XmlNode dialogExtension = node.AppendChild(document.CreateElement("DialogExtension"));
                
                if (DialogExtension.DataItems != null && DialogExtension.DataItems.Count > 0)
                {
                    var dialogExtensionData = dialogExtension.AppendChild(document.CreateElement("Data"));
                    foreach (var dataItem in DialogExtension.DataItems.Values)
                    {
                        // Each data item, and each UI element below, writes its own XML into this
                        // same document.
                        dialogExtensionData.AppendChild(dataItem.ToXml(document));
                    }
                }
        
                if (DialogExtension.Elements != null && DialogExtension.Elements.Count > 0)
                {
                    var dialogExtensionUI = dialogExtension.AppendChild(document.CreateElement("UI"));
                    foreach (var element in DialogExtension.Elements)
                    {
                        dialogExtensionUI.AppendChild(element.ToXml(document));
                    }
                }
            }
            
            if (CalculatedColumns.Count > 0)
            {
                var calculatedColumnsNode = node.AppendChild(document.CreateElement("CalculatedColumns"));
                foreach (var column in CalculatedColumns.Values)
                {
                    calculatedColumnsNode.AppendChild(column.ToXml(document));
                }
            }

            if (ViewColumns.Count > 0)
            {
                var columnsNode = node.AppendChild(document.CreateElement("ViewColumns"));

                // Each change becomes an AddColumn, ModifyColumn or RemoveColumn element, chosen
                // by its Action and kept in list order.
                foreach (var column in ViewColumns)
                {
                    XmlElement columnNode = null;

                    switch (column.Action)
                    {
                        case ViewColumnAction.Add:
                            columnNode = document.CreateElement("AddColumn");
                            break;
                        case ViewColumnAction.Modify:
                            columnNode = document.CreateElement("ModifyColumn");
                            break;
                        case ViewColumnAction.Remove:
                            columnNode = document.CreateElement("RemoveColumn");
                            break;
                    }

                    columnNode.Attributes.Append(document.CreateAttribute("Name")).InnerText = column.Name;

                    // A removal carries only the Name; captions, format, footer sum, visibility
                    // and position are written only for additions and modifications.
                    if (column.Action != ViewColumnAction.Remove)
                    {
                        // As in CalculatedColumn.ToXml, CaptionId wins over Caption and at most
                        // one of the two is written.
                        if (!string.IsNullOrWhiteSpace(column.CaptionId))
                        {
                            columnNode.Attributes.Append(document.CreateAttribute("CaptionId"))
                                .InnerText = column.CaptionId;
                        }
                        else if (!string.IsNullOrWhiteSpace(column.Caption))
                        {
                            columnNode
                                .Attributes
                                .Append(document.CreateAttribute("Caption")).InnerText = column.Caption;
                        }

                        if (!string.IsNullOrWhiteSpace(column.Format))
                        {
                            columnNode.Attributes.Append(document.CreateAttribute("Format")).InnerText = column.Format;
                        }

                        if (column.FooterSum)
                        {
                            columnNode
                                .Attributes
                                .Append(document.CreateAttribute("FooterSum")).InnerText = "true";
                        }

                        if (!column.Visible)
                        {
                            columnNode.Attributes.Append(document.CreateAttribute("Visible")).InnerText = "false";
                        }

                        if (!string.IsNullOrWhiteSpace(column.After))
                        {
                            columnNode.Attributes.Append(document.CreateAttribute("After")).InnerText = column.After;
                        }

                        if (!string.IsNullOrWhiteSpace(column.Before))
                        {
                            columnNode.Attributes.Append(document.CreateAttribute("Before")).InnerText = column.Before;
                        }
                    }

                    columnsNode.AppendChild(columnNode);
                }
            }

            // Sort keys are written in list order, each carrying Descending only when it is true.
            if (SortOrder.Count > 0)
            {
                var xmlSortOrder = node.AppendChild(document.CreateElement("SortOrder"));
                
                foreach (var columnOrder in SortOrder)
                {
                    var xmlColumnOrder = document.CreateElement("ColumnOrder");
                    xmlColumnOrder.Attributes.Append(document.CreateAttribute("Name")).InnerText = columnOrder.Name;

                    if (columnOrder.Descending)
                    {
                        xmlColumnOrder
                            .Attributes
                            .Append(document.CreateAttribute("Descending")).InnerText = "true";
                    }

                    xmlSortOrder.AppendChild(xmlColumnOrder);
                }
            }

            // The script goes into a CDATA section inside a lowercase script element, so
            // characters such as < and & in the code are kept as written instead of being escaped.
            if (!string.IsNullOrWhiteSpace(Script))
            {
                var script = node.AppendChild(document.CreateElement("script"));
                var cdata = document.CreateCDataSection(Script);
                script.AppendChild(cdata);
            }

            return document;
        }
    }

    /// <summary>
    /// Base for typed row handlers of a data provider. Row and Parameters have no public setters.
    /// They are filled only through the explicitly implemented SetRow and SetParameters of
    /// IDataProviderExtensionHandler, so subclasses can read them but code holding the concrete
    /// type cannot assign them.
    /// </summary>
    public abstract class DataViewExtensionHandler<T> : IDataProviderExtensionHandler where T: ExtendableRow
    {
        private T _row;
        private Dictionary<string, object> _parameters;
        public T Row
        {
            get { return _row; }
        }

        public Dictionary<string, object> Parameters
        {
            get { return _parameters; }
        }

        void IDataProviderExtensionHandler.SetRow(ExtendableRow row)
        {
            // The cast requires the provider's row to be a T; any other ExtendableRow type throws
            // InvalidCastException.
            _row = (T)row;
        }

        public virtual void BeforeLoad(bool updateRows)
        {
        }

        /// <summary>
        /// Returns true by default; overrides can inspect Row to decide for each row.
        /// </summary>
        public virtual bool OnEachRow()
        {
            return true;
        }

        /// <summary>
        /// Used for updating a collection of rows automatically loaded by the provider.
        /// </summary>
        /// <param name="rows"></param>
        public void EditRows(System.Collections.IEnumerable rows)
        {
            // The non-generic sequence is passed on with an as-cast, so only a List<T> reaches the
            // typed overload intact; any other runtime type arrives there as null.
            EditRows(rows as List<T>);            
        }
        /// <summary>
        /// Used for updating a collection of rows automatically loaded by the provider.
        /// </summary>
        /// <param name="rows"></param>
        public virtual void EditRows(List<T> rows)
        {
        }

        /// <summary>
        /// Returns a new empty list on each call, so a caller may add to it without affecting later
        /// calls.
        /// </summary>
        public virtual List<AsFormatting> ConditionalFormatting()
        {
            return new List<AsFormatting>();
        }

        void IDataProviderExtensionHandler.SetParameters(Dictionary<string, object> parameters)
        {
            _parameters = parameters;
        }
        
        public virtual string Caption()
        {
            return null;
        }
        
        /// <summary>
        /// Defaults to the result of Caption(), so overriding Caption alone also changes the
        /// tooltip.
        /// </summary>
        public virtual string CaptionToolTip()
        {
            return Caption();
        }
        /// <summary>
        /// The interface exposes the handler itself as its inner handler.
        /// </summary>
        object IDataProviderExtensionHandler.InnerHandler => this;
    }

    /// <summary>
    /// By default the default view and every named view are enabled; subclasses override either
    /// check to turn them off.
    /// </summary>
    public abstract class DataViewSettingsHandler : IDataViewSettingsHandler
    {
        public virtual bool DefaultViewEnabled() => true;

        public virtual bool IsViewEnabled(string name) => true;
    }
}
