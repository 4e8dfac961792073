/*
 * Represents a tab page holding an ordered list of UI fields and groups, and converts it to and
 * from XML. Parse reads the caption attributes, then parses each UIField or UIGroup child through
 * their own Parse methods against the shared data-item dictionary. Other children are ignored.
 * ToXml writes the caption and then each child's own XML in list order.
 */
using System.Collections.Generic;
using System.Xml;
using QuataVik.SME.Common.MetaData;
using Environment = QuataVik.SME.Common.MetaData.Environment;

namespace QuataVik.SME.Core.UI.MetaData
{
    /// <summary>
    /// UI в виде отдельной закладки tab.
    /// </summary>
    public class UITab : UIElement
    {
        public UITab()
        {
            Elements = new List<UIElement>();
        }

        public List<UIElement> Elements { get; set; }

        /// <summary>
        /// A tab has no Name attribute, and tabs cannot contain other tabs: only UIField and
        /// UIGroup children are read.
        /// </summary>
        public static UITab Parse(XmlElement node, Environment env, Dictionary<string, DataItem> dataItems)
        {
            UITab res = new UITab();
            foreach (XmlAttribute childNode in node.Attributes)
            {
                switch (childNode.Name)
                {
                    case "CaptionId":
                        res.CaptionId = childNode.InnerText.Trim();
                        break;
                    case "Caption":
                        res.Caption = childNode.InnerText.Trim();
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
                            element = UIField.Parse(childElement, env, dataItems);
                            break;
                        // группа UI
                        case "UIGroup":
                            element = UIGroup.Parse(childElement, env, dataItems);
                            break;
                    }

                    if (element != null)
                    {
                        res.Elements.Add(element);
                    }
                }
            }
            // When present, CaptionId replaces the caption with the resolved string resource, and
            // ToXml writes back the CaptionId rather than that text.
            if (!string.IsNullOrWhiteSpace(res.CaptionId))
            {
                res.Caption = env.GetStringResource(res.CaptionId);
            }

            return res;
        }

        public override XmlElement ToXml(XmlDocument xmlDoc)
        {
            XmlElement result = xmlDoc.CreateElement("UITab");

            if (!string.IsNullOrWhiteSpace(this.CaptionId))
            {
                result.Attributes.Append(xmlDoc.CreateAttribute("CaptionId")).InnerText = this.CaptionId;
            }
            else if (!string.IsNullOrWhiteSpace(this.Caption))
            {
                result.Attributes.Append(xmlDoc.CreateAttribute("Caption")).InnerText = this.Caption;
            }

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
