/*
 * Stores, loads, deletes and parses user script definitions through the API client's extension
 * routes. Load fetches the script XML from the server and fills a new UserScriptDefinition through
 * the string Parse overload. That overload takes either a document whose first node is an
 * Extensions wrapper or one with the script at top level. It finds the first UserScript element
 * and hands it to InnerParse, which the XmlElement overload calls directly. InnerParse reads the
 * attributes, checks Name and Caption, and then takes script text from a script child element.
 */
using System.Xml;
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using Environment = QuataVik.SME.Common.MetaData.Environment;

namespace QuataVik.SME.Core.UI.MetaData
{
    public class UserScriptService : IUserScriptService
    {

        public void Store(UserScriptDefinition definition)
        {
            Settings.CreateApiClient().ExtensionsRoutes.StoreUserScript(definition);
        }

        public string LoadXML(string name)
        {
            return Settings.CreateApiClient().ExtensionsRoutes.LoadUserScript(name);
        }

        public UserScriptDefinition Load(string name)
        {
            var res = new UserScriptDefinition();
            var xml = Settings.CreateApiClient().ExtensionsRoutes.LoadUserScript(name);
            Parse(res, xml, new Environment());

            return res;
        }

        public void Parse(UserScriptDefinition definition, XmlElement xmlElement, Environment env)
        {
            InnerParse(definition, xmlElement, env);
        }

        public void Parse(UserScriptDefinition definition, string xml, Environment env)
        {
            var doc = new XmlDocument();
            XmlNodeList nodes;
            XmlElement mainElement = null;

            doc.LoadXml(xml);
            // With an Extensions first node, UserScript is searched for among its children;
            // otherwise it is searched for among the document's top-level nodes.
            if (doc.ChildNodes != null && doc.ChildNodes.Count > 0)
            {
                if (doc.ChildNodes[0].Name == "Extensions")
                {
                    nodes = doc.ChildNodes[0].ChildNodes;
                }
                else
                {
                    nodes = doc.ChildNodes;
                }
            }
            else
            {
                // A document with no nodes leaves the definition untouched, with no error.
                return;
            }

            // Only the first UserScript element is used; if none is found, the definition is left
            // as it was.
            foreach (XmlElement element in nodes)
            {
                if (element != null)
                {
                    XmlElement node = element;
                    if (node.Name == "UserScript")
                    {
                        mainElement = node;
                        break;
                    }
                }
            }
            if (mainElement != null)
            {
                InnerParse(definition, mainElement, env);
            }
        }

        private static void InnerParse(UserScriptDefinition definition, XmlElement node, Environment env)
        {
            foreach (XmlAttribute childNode in node.Attributes)
            {
                switch (childNode.Name)
                {
                    case "Name":
                        definition.Name = childNode.InnerText.Trim();
                        break;
                    case "Caption":
                        definition.Caption = childNode.InnerText.Trim();
                        break;
                    case "ScriptFile":
                        // ScriptFile loads the script from a file through the environment, but a
                        // script child element, read after the checks, replaces that text.
                        definition.Script = env.LoadScriptFromFile(childNode.InnerText.Trim());
                        break;
                }
            }
            // Name must be an identifier of at most 32 characters, and Caption must be non-blank
            // and at most 150 characters; the first failing rule throws.
            if (!env.IsIdentifier(definition.Name))
            {
                throw new ASException(string.Format(Resources.InvalidIdentifier, definition.Name));
            }

            if (definition.Name.Length > 32)
            {
                throw new ASException(string.Format(Resources.FieldLengthExceeded, "UserScript" + " - " + "Name", definition.Name, 32));
            }

            if (string.IsNullOrWhiteSpace(definition.Caption))
            {
                throw new ASException(string.Format(Resources.FieldIsEmpty, "Caption"));
            }

            if (definition.Caption.Length > 150)
            {
                throw new ASException(string.Format(Resources.FieldLengthExceeded, "UserScript" + " - " + "Caption", definition.Caption, 150));
            }

            // If several script children exist, the text of the last one wins.
            foreach (XmlNode childNode in node.ChildNodes)
            {
                XmlElement childElement = childNode as XmlElement;
                if (childElement != null && childElement.Name == "script")
                {
                    definition.Script = childElement.InnerText;
                }
            }
        }

        public void Delete(string name)
        {
            Settings.CreateApiClient().ExtensionsRoutes.DeleteUserScript(name);
        }
    }
}
