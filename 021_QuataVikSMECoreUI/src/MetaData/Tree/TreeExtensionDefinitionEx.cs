using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Common.MetaData.Tree;
using System.Collections.Generic;
using System.Xml;

namespace QuataVik.SME.Core.UI.MetaData.Tree;

/// <summary>
/// Tree extension definition that also keeps the UI layout elements read from and written to the
/// same XML.
/// </summary>
public class TreeExtensionDefinitionEx : TreeExtensionDefinition
{
	public List<UIElement> Elements { get; set; }

	public TreeExtensionDefinitionEx(string xml, Environment environment) : base(xml, environment) {}

	public TreeExtensionDefinitionEx(XmlElement element, Environment environment) : base(element, environment) {}

	protected override void InnerParse(XmlElement node, Common.MetaData.Environment env)
	{
		// Reset before parsing so a reparse does not keep elements from an earlier XML.
		Elements = [];
		base.InnerParse(node, env);
		// Runs after the base parse, since UI elements are resolved against the data items it
		// fills.
		ExtensionUIHelper.ParseExtensionUI(node, env, DataItems, Elements, null);
	}

	/// <summary>
	/// Метод представляет Конструктор дополнительных реквизитов в виде
	/// объекта класса <see cref="System.Xml.XmlDocument"/> со спец.XML-разметкой.
	/// </summary>
	/// <returns>Конструктор дополнительных реквизитов с существующей в нём спец.XML-разметкой.</returns>
	public override XmlDocument StoreToXMLDocument()
	{
		var document = base.StoreToXMLDocument();
		// UI markup is appended to the document the base has already built, so data items come
		// first.
		ExtensionUIHelper.StoreToXMLDocument(document, Elements, null);
		return document;
	}
	
	public override string ToXmlString()
	{
		return StoreToXMLDocument().OuterXml;
	}
}
