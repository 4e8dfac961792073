/*
 * Describes one data-bound UI field and its optional drop-down editor, and converts both to and
 * from XML. UIField.Parse reads the field's attributes, then at most one drop-down-style child
 * through ParseDropDown. Last, it binds the field by name to an entry of the supplied data-item
 * dictionary. ToXml writes the reverse, emitting an attribute only when its value differs from the
 * constructor default, so parsing the output restores the same settings. DropDown holds the editor
 * options, and ToXml's omissions rely on the defaults set in its constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using Environment = QuataVik.SME.Common.MetaData.Environment;

namespace QuataVik.SME.Core.UI.MetaData
{
    /// <summary>
    /// Type records the XML element name the drop-down was parsed from; ToXml does not read it and
    /// picks the element name from the Is* flags instead.
    /// </summary>
    public class DropDown
    {
        public DropDown(string type)
        {            
            CheckValue = true;
            ShowComment = true;
            AllowAdditionButtons = false;
            IsDropDownComment = false;
            IsTextEditable = true;
            IsMultiSelect = false;
            IsFileDialog = false;
            Type = type;
        }

        public string Type { get; private set; }

        public string Name { get; set; }

        public string Group { get; set; }

        public bool CheckValue { get; set; }

        public bool ShowComment { get; set; }

        public bool AllowAdditionButtons { get; set; }

        public bool IsTextEditable { get; set; }

        public bool IsMultiSelect { get; set; }

        public bool IsDropDownComment { get; set; }

        public bool IsFileDialog { get; set; }
    }

    /// <summary>
    /// Элемент UI
    /// Ссылается на элемент описания UI_Description.
    /// </summary>
    public class UIField : UIElement
    {
        /// <summary>
        /// ToXml leaves out HideCaption, StoreValue and HorizontalAlignment when they equal these
        /// values. A default changed here must be matched there, or a round trip loses settings.
        /// </summary>
        public UIField()
        {
            HorizontalAlignment = HorizontalAlignment.Left;
            HideCaption = false;
            StoreValue = true;
        }

        /// <summary>
        /// Имя элемента данных описания UI
        /// </summary>
        public string Name { set; get; }

        /// <summary>
        /// Set by Parse from the dataItems dictionary, with Name as the key.
        /// </summary>
        public DataItem DataItem { set; get; }

        public DropDown DropDownItem { set; get; }

        public string ReadOnlySource { set; get; }

        public HorizontalAlignment HorizontalAlignment { set; get; }

        public bool HideCaption { set; get; }

        public bool StoreValue { get; set; }

        public bool ShowInMobile { get; set; }

        /// <summary>
        /// Attributes are read first, then child elements, and only then is Name checked and
        /// resolved. So a bad child element fails before an unknown data item does.
        /// </summary>
        public static UIField Parse(XmlElement node, QuataVik.SME.Common.MetaData.Environment environment,
            Dictionary<string, DataItem> dataItems)
        {
            UIField res = new UIField();
            foreach (XmlAttribute childNode in node.Attributes)
            {
                switch (childNode.Name)
                {
                    case "DataItem":
                        // The XML attribute is called DataItem but fills Name, and ToXml writes
                        // Name back under that same attribute.
                        res.Name = childNode.InnerText.Trim();
                        break;
                    case "CaptionId":
                        res.CaptionId = childNode.InnerText.Trim();
                        break;
                    case "Caption":
                        res.Caption = childNode.InnerText.Trim();
                        break;
                    case "ReadOnlySource":
                        res.ReadOnlySource = childNode.InnerText.Trim();
                        break;
                    case "HideCaption":
                        res.HideCaption = Environment.ParseBoolean(childNode.InnerText.Trim());
                        break;
                    case "StoreValue":
                        res.StoreValue = Environment.ParseBoolean(childNode.InnerText.Trim());
                        break;
                    case "ShowInMobile":
                        res.ShowInMobile = Environment.ParseBoolean(childNode.InnerText.Trim());
                        break;
                    case "HorizontalAlignment":
                        // Enum.Parse is case-sensitive here and throws for text that is not a
                        // HorizontalAlignment member.
                        res.HorizontalAlignment =
                                  (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), childNode.InnerText.Trim());
                        break;
                }
            }

            foreach (XmlNode childNode in node.ChildNodes)
            {
                XmlElement childElement = childNode as XmlElement;
                if (childElement != null)
                {
                    switch (childElement.Name)
                    {
                        // A ReadOnly child element is always rejected with an invalid-identifier
                        // error; ReadOnlySource is read only as an attribute.
                        case "ReadOnly":
                            throw new ASException(string.Format(Resources.InvalidIdentifier, "ReadOnly"));
                        case "DropDown":
                        case "DropDownComment":
                        case "MultiSelect":
                        case "FileDialog":
                            // All four element kinds share the single DropDownItem slot, so a
                            // field with, say, both a DropDown and a MultiSelect child throws on
                            // the second one.
                            if (res.DropDownItem != null)
                            {
                                throw new ASException(string.Format(Resources.DataItemHasMultipleDefinitions, childElement.Name));
                            }
                            res.DropDownItem = ParseDropDown(childElement, environment);
                            break;
                    }
                }
            }
            // Name must be an identifier and must exist in dataItems. Calculated data items cannot
            // be bound to a field and are rejected.
            if (!environment.IsIdentifier(res.Name))
            {
                throw new ASException(string.Format(Resources.InvalidIdentifier, res.Name));
            }

            DataItem item;
            if (dataItems.TryGetValue(res.Name, out item))
            {
                res.DataItem = item;
                if (res.DataItem.IsCalculated)
                {
                    throw new ASException(string.Format(Resources.DataItemNotForUI, res.Name));
                }
            }
            else
            {
                throw new ASException(string.Format(Resources.DataItemNotExists, res.Name));
            }
            // A CaptionId replaces any literal Caption with the resolved string resource, and
            // ToXml later writes only the CaptionId.
            if (!string.IsNullOrWhiteSpace(res.CaptionId))
            {
                res.Caption = environment.GetStringResource(res.CaptionId);
            }
            return res;
        }

        private static DropDown ParseDropDown(XmlElement node, QuataVik.SME.Common.MetaData.Environment environment)
        {
            // The element name selects the kind: DropDownComment, MultiSelect and FileDialog each
            // set one flag, and DropDown sets none.
            DropDown res = new DropDown(node.Name);

            if (node.Name == "DropDownComment")
            {
                res.IsDropDownComment = true;
            }
            else if (node.Name == "MultiSelect")
            {
                res.IsMultiSelect = true;
            }
            else if (node.Name == "FileDialog")
            {
                res.IsFileDialog = true;
            }

            foreach (XmlAttribute childNode in node.Attributes)
            {
                switch (childNode.Name)
                {
                    case "Name":
                        res.Name = childNode.InnerText.Trim();
                        break;
                    case "Group":
                        res.Group = childNode.InnerText.Trim();
                        break;
                    case "CheckValue":
                        res.CheckValue = Environment.ParseBoolean(childNode.InnerText.Trim());
                        break;
                    case "ShowComment":
                        res.ShowComment = Environment.ParseBoolean(childNode.InnerText.Trim());
                        break;
                    case "AllowAdditionButtons":
                        res.AllowAdditionButtons = Environment.ParseBoolean(childNode.InnerText.Trim());
                        break;
                    case "IsTextEditable":
                        res.IsTextEditable = Environment.ParseBoolean(childNode.InnerText.Trim());
                        break;
                }
            }
            if (!environment.IsIdentifier(res.Name))
            {
                throw new ASException(string.Format(Resources.InvalidIdentifier, res.Name));
            }

            // An absent or blank Group falls back to Name. ToXml drops Group when it equals Name,
            // so this default round-trips without an explicit attribute.
            if (string.IsNullOrWhiteSpace(res.Group))
            {
                res.Group = res.Name;
            }

            return res;
        }

        public override XmlElement ToXml(XmlDocument xmlDoc)
        {
            XmlElement result = xmlDoc.CreateElement("UIField");
            result.Attributes.Append(xmlDoc.CreateAttribute("DataItem")).InnerText = this.Name;
            // CaptionId takes precedence over Caption, the same way Parse derives the caption from
            // CaptionId.
            if (!string.IsNullOrWhiteSpace(this.CaptionId))
            {
                result.Attributes.Append(xmlDoc.CreateAttribute("CaptionId")).InnerText = this.CaptionId;
            }
            else if (!string.IsNullOrWhiteSpace(this.Caption))
            {
                result.Attributes.Append(xmlDoc.CreateAttribute("Caption")).InnerText = this.Caption;
            }

            if (this.HideCaption)
            {
                result.Attributes.Append(xmlDoc.CreateAttribute("HideCaption")).InnerText = "true";
            }

            if (!this.StoreValue)
            {
                result.Attributes.Append(xmlDoc.CreateAttribute("StoreValue")).InnerText = "false";
            }

            if (this.ShowInMobile)
            {
                result.Attributes.Append(xmlDoc.CreateAttribute("ShowInMobile")).InnerText = "true";
            }

            if (this.HorizontalAlignment != HorizontalAlignment.Left)
            {
                result.Attributes.Append(xmlDoc.CreateAttribute("HorizontalAlignment")).InnerText = this.HorizontalAlignment.ToString();
            }
            if (!string.IsNullOrWhiteSpace(this.ReadOnlySource))
            {
                result.Attributes.Append(xmlDoc.CreateAttribute("ReadOnlySource")).InnerText = this.ReadOnlySource;
            }

            if (DropDownItem != null)
            {
                XmlElement dropDown;
                // The element name is chosen by flag in a fixed order: if several flags were set,
                // DropDownComment wins over MultiSelect, which wins over FileDialog.
                if (DropDownItem.IsDropDownComment)
                {
                    dropDown = xmlDoc.CreateElement("DropDownComment");
                }
                else if (DropDownItem.IsMultiSelect)
                {
                    dropDown = xmlDoc.CreateElement("MultiSelect");
                }
                else if (DropDownItem.IsFileDialog)
                {
                    dropDown = xmlDoc.CreateElement("FileDialog");
                }
                else
                {
                    dropDown = xmlDoc.CreateElement("DropDown");
                }

                dropDown.Attributes.Append(xmlDoc.CreateAttribute("Name")).InnerText = DropDownItem.Name;
                // Group is written only when it differs from Name. For example, Name "Cur" with
                // Group "Cur" writes no Group attribute, while Group "Money" writes it.
                if (!string.IsNullOrWhiteSpace(DropDownItem.Group) &&
                    DropDownItem.Name != DropDownItem.Group)
                {
                    dropDown.Attributes.Append(xmlDoc.CreateAttribute("Group")).InnerText = DropDownItem.Group;
                }

                // Boolean options are written only when they differ from the DropDown constructor
                // defaults, so reading them back gives the same values.
                if (!DropDownItem.CheckValue)
                {
                    dropDown.Attributes.Append(xmlDoc.CreateAttribute("CheckValue")).InnerText = "false";
                }

                if (!DropDownItem.ShowComment)
                {
                    dropDown.Attributes.Append(xmlDoc.CreateAttribute("ShowComment")).InnerText = "false";
                }

                if (DropDownItem.AllowAdditionButtons)
                {
                    dropDown.Attributes.Append(xmlDoc.CreateAttribute("AllowAdditionButtons")).InnerText = "true";
                }
                if (!DropDownItem.IsTextEditable)
                {
                    dropDown.Attributes.Append(xmlDoc.CreateAttribute("IsTextEditable")).InnerText = "false";
                }
                result.AppendChild(dropDown);
            }
            return result;
        }
    }
}
