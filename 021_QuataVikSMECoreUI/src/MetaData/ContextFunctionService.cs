/*
 * Loads, parses, stores, deletes and enables or disables context-menu functions, each kept under a
 * group and a name. Server work goes to the extension routes through a client created for each
 * call. Parsing finds the top-level ContextFunction element, reads its attributes, loads any
 * script, and validates the name, caption, group and order. It throws ASException on the first
 * check that fails.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.MetaData;
using Environment = QuataVik.SME.Core.UI.MetaData.Environment;

namespace QuataVik.SME.Core.UI.MetaData
{
	public class ContextFunctionService : IContextFunctionService
	{
		public void Store(ContextFunctionDefinition definition, string xml)
		{
			// A group whose smart-enum value resolves to zero counts as unsupported, so only
			// groups known to DataProviderTypeSE reach the server.
			if (SmartEnumHelper.GetValue<short>(typeof(DataProviderTypeSE), definition.Group) == 0)
				throw new InvalidOperationException($"View group name '{definition.Group}' not supported.");

			Settings.CreateApiClient().ExtensionsRoutes.StoreContextFunction(definition);
		}

		public string LoadXML(string group, string name)
		{
			return Settings.CreateApiClient().ExtensionsRoutes.LoadContextFunction(group, name);
		}

		public ContextFunctionDefinition Load(string group, string name)
		{
			var res = new ContextFunctionDefinition();
			// A fresh Environment resolves the caption resource and any ScriptFile named in the
			// XML.
			Parse(res, LoadXML(group, name), new Environment());
			return res;
		}

		public List<string> Load(string group)
		{
			return Settings.CreateApiClient().ExtensionsRoutes.LoadContextFunctions(group);
		}

		public void Parse(ContextFunctionDefinition definition, XmlElement xmlElement, Environment env)
		{
			InnerParse(definition, xmlElement, env);
		}

		/// <summary>
		/// Обработка функции контекстного меню
		/// </summary>
		/// <param name="definition">Функция контекстного меню</param>
		/// <param name="xml">Загруженная конфигурация</param>
		/// <param name="environment">Контекст выполнения</param>
		public void Parse(ContextFunctionDefinition definition, string xml, Environment environment)
		{
			var xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(xml);
			XmlElement dvNode = null;
			// Only top-level nodes are searched. Unlike the workplace parser, a ContextFunction
			// wrapped in another root element is not found, and the definition is left unfilled.
			foreach (XmlNode node in xmlDoc.ChildNodes)
			{
				var e = node as XmlElement;
				if (e != null && e.Name == "ContextFunction")
				{
					dvNode = e;
					break;
				}
			}
			if (dvNode != null)
				InnerParse(definition, dvNode, environment);
		}

		private static void InnerParse(ContextFunctionDefinition definition, XmlElement node, Environment environment)
		{
			// A function is enabled by default; only an explicit IsEnabled attribute overrides
			// this.
			definition.IsEnabled = true;
			foreach (XmlAttribute attribute in node.Attributes)
			{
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
					case "IsEnabled":
						definition.IsEnabled = QuataVik.SME.Common.MetaData.Environment.ParseBoolean(attribute.InnerText.Trim());
						break;
					case "Order":
						definition.Order = environment.ParseShort(attribute.InnerText.Trim());
						break;
					case "ScriptFile":
						definition.Script = environment.LoadScriptFromFile(attribute.InnerText.Trim());
						break;
				}
			}

			if (!environment.IsIdentifier(definition.Name))
				throw new ASException(string.Format(Resources.InvalidIdentifier, definition.Name));
			// A 21-character Name is rejected; 20 characters pass.
			if (definition.Name.Length > 20)
				throw new ASException(string.Format(Resources.FieldLengthExceeded, string.Format("{0} - {1}", "ContextFunction", "Name"), definition.Name, (short)20));

			if (!environment.IsIdentifier(definition.CaptionId))
				throw new ASException(string.Format(Resources.InvalidIdentifier, definition.CaptionId));
			definition.Caption = environment.GetStringResource(definition.CaptionId);

			if (!environment.IsIdentifier(definition.Group))
				throw new ASException(string.Format(Resources.InvalidIdentifier, definition.Group));

			// Order must be non-zero once the attributes are read. A zero Order is reported with
			// the invalid-identifier message.
			if (definition.Order == 0)
				throw new ASException(string.Format(Resources.InvalidIdentifier, definition.Order.ToString()));
			// A script child element is read after the attributes, so its text replaces any script
			// loaded from ScriptFile. With several script children, the last one wins.
			foreach (var n in node.ChildNodes)
			{
				var child = n as XmlElement;
				if (child == null) continue;
				if (child.Name == "script")
					definition.Script = child.InnerText;
			}
		}

		public void Delete(string group, string name)
		{
			Settings.CreateApiClient().ExtensionsRoutes.DeleteContextFunction(group, name);
		}

		public void ChangeEnabled(string group, string name, bool value)
		{
			Settings.CreateApiClient().ExtensionsRoutes.ContextFunctionChangeEnabled(group, name, value);
		}
	}
}
