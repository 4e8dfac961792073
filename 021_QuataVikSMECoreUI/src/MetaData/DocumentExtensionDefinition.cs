/*
 * Extends the common document extension definition with UI elements and tabs, which are parsed
 * from and written back to the extension XML. The UI parse runs after the base parse, and it can
 * reach every field nested in groups or tabs.
 */
using QuataVik.SME.Common.MetaData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace QuataVik.SME.Core.UI.MetaData
{
    public class DocumentExtensionDefinition : Common.MetaData.DocumentExtensionDefinition
    {
        public DocumentExtensionDefinition(string xml, Common.MetaData.Environment environment) : base(xml, environment)
        {
        }

        public DocumentExtensionDefinition(XmlElement element, Common.MetaData.Environment environment) : base(element, environment)
        {
        }

        public List<UIElement> Elements { get; set; }

        public List<UITab> Tabs { get; set; }

        /// <summary>
        ///     Рзоборка секции extension/UI тегов
        /// </summary>
        protected override void InnerParse(XmlElement node, Common.MetaData.Environment env)
        {
            Elements = new List<UIElement>();
            Tabs = new List<UITab>();
            base.InnerParse(node, env);
            
            ExtensionUIHelper.ParseExtensionUI(node, env, DataItems, Elements, Tabs);
        }

        /// <summary>
        /// The base document is written first, and then the helper adds the elements and tabs to
        /// that same document.
        /// </summary>
        public override XmlDocument StoreToXMLDocument()
        {
            var xmlDocument = base.StoreToXMLDocument();

            ExtensionUIHelper.StoreToXMLDocument(xmlDocument, Elements, Tabs);

            return xmlDocument;
        }

        public override string ToXmlString()
        {
            return StoreToXMLDocument().OuterXml;
        }

        /// <summary>
        /// Lists top-level fields first and then each tab's fields in tab order. For example, a
        /// field F1, a group holding F2 and a tab holding F3 give F1, F2, F3.
        /// </summary>
        public List<UIField> GetUIFields()
        {
            var Fields = GetUIFields(Elements);
            foreach (var tab in Tabs)
            {
                Fields.AddRange(GetUIFields(tab.Elements));
            }

            return Fields;
        }

        /// <summary>
        /// Returns the first field with an exactly matching name, or null when there is none.
        /// </summary>
        public UIField GetUIField(string filedName)
        {
            return GetUIFields().FirstOrDefault(p => p.Name == filedName);
        }

        /// <summary>
        /// Recurses into groups at any depth. At each level, the direct fields come before the
        /// fields from groups.
        /// </summary>
        private static List<UIField> GetUIFields(List<UIElement> elements)
        {
            var Fields = elements.Where(el => el is UIField).Cast<UIField>().ToList();
            foreach (var group in elements.Where(el => el is UIGroup).Cast<UIGroup>())
            {
                Fields.AddRange(GetUIFields(group.Elements));
            }

            return Fields;
        }
    }
}
