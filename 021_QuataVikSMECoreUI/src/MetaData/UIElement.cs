/*
 * Abstract base for UI description elements that can write themselves out as an XmlElement.
 */
using System.Xml;
using QuataVik.SME.Core.UI.MetaData.UI_Definition;

namespace QuataVik.SME.Core.UI.MetaData
{
    public abstract class  UIElement : UIElementDescription
    {
        public abstract XmlElement ToXml(XmlDocument xmlDoc);
    }
}
