/*
 * Represents a captioned group of UI elements that can hold fields and further groups, and
 * converts it to and from XML. Parse reads the group's attributes, then walks its child elements
 * in order, all against the same data-item dictionary. It hands UIField children to UIField.Parse
 * and calls itself for UIGroup children. ToXml writes the group and then calls ToXml on each
 * child, so nested elements are written depth-first in their stored order.
 */
using System.Collections.Generic;
using System.Xml;
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using Environment = QuataVik.SME.Common.MetaData.Environment;

namespace QuataVik.SME.Core.UI.MetaData
{
    /// <summary>
    /// Элемент UI в виде группы или блока одного или нескольких элементов UI_Description.
    /// </summary>
    public class UIGroup : UIElement
    {
        /// <summary>
        /// IsHorizontal starts as true, and ToXml writes the isHorisontal attribute only when it is
        /// false.
        /// </summary>
        public UIGroup()
        {
            Elements = new List<UIElement>();
            IsHorizontal = true;
            IsCollapsible = false;
            IsCollapsed = false;
        }

        public string Name { get; set; }

        public bool IsHorizontal { get; set; }
        public bool IsCollapsible { get; set; }
        public bool IsCollapsed { get; set; }

        public List<UIElement> Elements { get; set; }

        /// <summary>
        /// Unknown child elements and text nodes are skipped without error, while any exception
        /// from a nested field or group ends the whole parse.
        /// </summary>
        public static UIGroup Parse(XmlElement node, Environment environment,
            Dictionary<string, DataItem> dataItems)
        {
            UIGroup res = new UIGroup();
            foreach (XmlAttribute childNode in node.Attributes)
            {
                switch (childNode.Name)
                {
                    case "Name":
                        res.Name = childNode.InnerText.Trim();
                        break;
                    case "CaptionId":
                        res.CaptionId = childNode.InnerText.Trim();
                        break;
                    case "Caption":
                        res.Caption = childNode.InnerText.Trim();
                        break;
                    // The attribute name is spelled isHorisontal and must match the name ToXml
                    // writes below; changing only one side breaks round trips.
                    case "isHorisontal":
                        res.IsHorizontal = Environment.ParseBoolean(childNode.InnerText.Trim());
                        break;
                    case "IsCollapsible":
                        res.IsCollapsible = Environment.ParseBoolean(childNode.InnerText.Trim());
                        break;
                    case "IsCollapsed":
                        res.IsCollapsed = Environment.ParseBoolean(childNode.InnerText.Trim());
                        break;
                }
            }

            foreach (XmlNode childNode in node.ChildNodes)
            {
                XmlElement childElement = childNode as XmlElement;
                if (childElement != null)
                {
                    UIElement element = null;

                    switch (childElement.Name)
                    {
                        // элемент UI
                        case "UIField":
                            element = UIField.Parse(childElement, environment, dataItems);
                            break;
                        case "UIGroup":
                            // Nested groups are parsed by calling this same method, and this code
                            // sets no limit on the nesting depth.
                            element = Parse(childElement, environment, dataItems);
                            break;
                    }

                    if (element != null)
                    {
                        res.Elements.Add(element);
                    }
                }
            }

            // As in UIField, a CaptionId replaces any literal Caption with the resolved string
            // resource.
            if (!string.IsNullOrWhiteSpace(res.CaptionId))
            {
                res.Caption = environment.GetStringResource(res.CaptionId);
            }

            return res;
        }

        public override XmlElement ToXml(XmlDocument xmlDoc)
        {
            XmlElement result = xmlDoc.CreateElement("UIGroup");
            // Unlike UIField's data-item name, a group's Name is optional and is left out when
            // blank.
            if (!string.IsNullOrWhiteSpace(this.Name))
            {
                result.Attributes.Append(xmlDoc.CreateAttribute("Name")).InnerText = this.Name;
            }

            if (!string.IsNullOrWhiteSpace(this.CaptionId))
            {
                result.Attributes.Append(xmlDoc.CreateAttribute("CaptionId")).InnerText = this.CaptionId;
            }
            else if (!string.IsNullOrWhiteSpace(this.Caption))
            {
                result.Attributes.Append(xmlDoc.CreateAttribute("Caption")).InnerText = this.Caption;
            }

            if (!this.IsHorizontal)
            {
                result.Attributes.Append(xmlDoc.CreateAttribute("isHorisontal")).InnerText = "false";
            }

            if (this.IsCollapsible)
            {
                result.Attributes.Append(xmlDoc.CreateAttribute("IsCollapsible")).InnerText = "true";
            }

            if (this.IsCollapsed)
            {
                result.Attributes.Append(xmlDoc.CreateAttribute("IsCollapsed")).InnerText = "true";
            }

            // Children are appended in list order, so an empty group produces an element with no
            // children.
            if (this.Elements.Count > 0)
            {
                foreach (UIElement element in this.Elements)
                {
                    result.AppendChild(element.ToXml(xmlDoc));
                }
            }

            return result;
        }
    }
}
