/*
 * Splits an exchange XML file into one ParseResult per child element of its Exchange root; each
 * result holds that element's outer XML, its position in the file and a caption. An integer step
 * drives the reader: 0 skips nodes until the root and checks its name, 1 reads the root's children
 * until the closing Exchange tag, and 2 ends the loop. Captions come from entity info fetched
 * through the API client once per element name and kept in a static cache.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.Models.Exchange;
using System.Collections.Generic;
using System.Xml;

namespace QuataVik.SME.Core.UI.Exchange
{
	public static class ExchangeHelper
	{
		/// <summary>
		/// Cache keyed by element name; it is static, so its entries persist across Parse calls and
		/// are never removed.
		/// </summary>
		private static readonly Dictionary<string, ExchangeEntityInfo> _registeredTypes = new Dictionary<string, ExchangeEntityInfo>();
		public static List<ParseResult> Parse(string filename)
		{
			int step = 0;
			var loadResult = new List<ParseResult>();
			using (XmlTextReader r = new XmlTextReader(filename))
			{
				r.WhitespaceHandling = WhitespaceHandling.None;
				r.Read();
				while (!r.EOF && r.ReadState != ReadState.Error && step != 2)
				{
					switch (step)
					{
						case 0:
							if (r.NodeType == XmlNodeType.Element)
							{
								if (r.Name == "Exchange")
									step = 1;
								else
									throw new RESTException(string.Format(Resources.XMLRootElementMustBeExchange, r.LineNumber, r.LinePosition));
							}

							r.Read();
							break;
						case 1:
							switch (r.NodeType)
							{
								case XmlNodeType.Element:
									if (!_registeredTypes.TryGetValue(r.Name, out var entityInfo))
									{
										var apiClient = Settings.CreateApiClient();
										entityInfo = apiClient.Exchange.GetEntityInfo(r.Name);
										_registeredTypes.Add(r.Name, entityInfo);
									}
									// LineNumber and LinePosition are read before ReadOuterXml in
									// this initializer, so they point at the element's start tag;
									// ReadOuterXml then moves the reader past the whole element.
									ParseResult item = new ParseResult
									{
										LineNumber = r.LineNumber,
										LinePosition = r.LinePosition,
										Caption = entityInfo.Caption,
										EntityName = r.Name,
										EntityXML = r.ReadOuterXml()
									};
									loadResult.Add(item);
									// The reader already stands on the next node, so no further
									// Read is needed here.
									continue;
								case XmlNodeType.Comment:
									r.Read();
									continue;
							}

							// Text, CDATA or any other node directly under the root is an error;
							// only the closing Exchange tag ends parsing.
							if (r.NodeType == XmlNodeType.EndElement)
							{
								if (r.Name == "Exchange")
									step = 2;
								else
									throw new RESTException(string.Format(Resources.UnexpectedXMLConstruction, r.LineNumber, r.LinePosition, r.Name));
							}
							else
								throw new RESTException(string.Format(Resources.UnexpectedXMLConstruction, r.LineNumber, r.LinePosition, r.Name));

							break;
						case 2:
							break;
					}
				}
			}
			return loadResult;
		}
	}
}
