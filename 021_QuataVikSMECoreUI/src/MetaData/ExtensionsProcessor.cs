/*
 * Loads an extensions XML file, validates it against an embedded schema, sorts its top-level
 * definitions into typed collections, and later writes them all out through the matching services.
 * Load validates the file and sets the environment's current directory. The constructor then walks
 * each child of the Extensions root and dispatches on the element name; several kinds keep the
 * element's indented XML text next to the parsed definition, so Store can persist both. Store
 * writes the kinds in a fixed order and refreshes the tree and document-extension caches right
 * after those kinds are stored. Constants from Resources blocks go into the shared Environment,
 * not into this object.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Common.MetaData.Document;
using QuataVik.SME.Common.MetaData.Tree;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.MetaData.Tree;
using QuataVik.SME.Core.UI.Services;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Schema;

namespace QuataVik.SME.Core.UI.MetaData
{
    public class ExtensionsProcessor
    {
        private readonly List<AWPDefinition> _awpDefinitions;
        private readonly List<UserScriptDefinition> _userScriptsDefinitions;
        /// <summary>
        /// Views, keyed by their parsed definition, with the original element XML as the value.
        /// </summary>
        private readonly Dictionary<DataViewDefinition, string> _dataViewDefinitions;
        private readonly Dictionary<string, TreeDefinition> _treeDefinitions;
        /// <summary>
        /// Tree extensions keep only their name and element XML; the parsed object is used just to
        /// obtain the name.
        /// </summary>
        private readonly Dictionary<string, string> _treeExtensionDefinitions;
        private readonly Dictionary<string, StringResource> _stringResources;
        /// <summary>
        /// Document extension XML keyed by the POTypeDef/POType pair read from the definition.
        /// </summary>
        private readonly Dictionary<DocumentExtensionKey, string> _documentExtensions;
        private readonly Dictionary<ContextFunctionDefinition, string> _contextFunctionsDefinitions;

        // ReSharper disable once MemberCanBePrivate.Global
        internal ExtensionsProcessor(XmlDocument xmlDoc, Environment env)
        {
            _awpDefinitions = new List<AWPDefinition>();
            _userScriptsDefinitions = new List<UserScriptDefinition>();
            _dataViewDefinitions = new Dictionary<DataViewDefinition, string>();
            _treeDefinitions = new Dictionary<string, TreeDefinition>();
            _treeExtensionDefinitions = new Dictionary<string, string>();
            _stringResources = new Dictionary<string, StringResource>();
            _documentExtensions = new Dictionary<DocumentExtensionKey, string>();
            _contextFunctionsDefinitions = new Dictionary<ContextFunctionDefinition, string>();

            foreach (var x in xmlDoc.ChildNodes)
            {
                // Only top-level elements named Extensions are read; anything else at the document
                // level is skipped.
                if (x is not XmlElement extensionsNode || extensionsNode.Name != "Extensions") // validity already checked at load (see method Load)
                    continue;

                foreach (var extensionNode in extensionsNode.ChildNodes)
                {
                    if (extensionNode is not XmlElement xmlElement) continue;
                    switch (xmlElement.Name)
                    {
                        case "Resources":
                            ParseResources(xmlElement, env);
                            break;

                        case "Tree":
                            // Tree names must be unique within the file. The explicit check turns
                            // a duplicate into an ASException that carries the name, instead of a
                            // dictionary error.
                            TreeDefinition treeDef = Settings.ServiceProvider.GetRequiredService<ITreeDefinitionService>().Parse(xmlElement, env);
                            if (_treeDefinitions.ContainsKey(treeDef.Name))
                            {
                                throw new ASException(string.Format(QuataVik.SME.Common.Resources.TreeHasMultipleDefinitions, treeDef.Name));
                            }
                            _treeDefinitions.Add(treeDef.Name, treeDef);
                            break;

                        case "DocumentExtension":
                            // The definition is parsed here to get POTypeDef and POType for the
                            // key. What is kept for storing is the raw element text.
                            DocumentExtensionDefinition documentExtensionDefinition = new DocumentExtensionDefinition(xmlElement, (Common.MetaData.Environment)env);
                            _documentExtensions.Add(new DocumentExtensionKey(documentExtensionDefinition.POTypeDef, documentExtensionDefinition.POType), ConvertXmlElementToString(xmlElement));
                            break;

                        case "AWP":
                            // AWP and user script definitions are filled in by their services and
                            // kept without any XML text.
                            AWPDefinition awpDef = new();
                            Settings.ServiceProvider.GetRequiredService<IAWPService>().Parse(awpDef, xmlElement, env);
                            _awpDefinitions.Add(awpDef);
                            break;

                        case "View":
                            DataViewDefinition dnDef = new();
                            Settings.ServiceProvider.GetRequiredService<IDVDService>().Parse(dnDef, xmlElement, env);
                            _dataViewDefinitions.Add(dnDef, ConvertXmlElementToString(xmlElement));
                            break;

                        case "TreeExtension":
                            TreeExtensionDefinitionEx treeExtDef = new(xmlElement, env);
                            // No explicit check comes first, so a repeated tree extension name
                            // makes Dictionary.Add throw ArgumentException.
                            _treeExtensionDefinitions.Add(treeExtDef.Name, ConvertXmlElementToString(xmlElement));
                            break;

                        case "UserScript":
                            UserScriptDefinition userScriptDef = new();
                            Settings.ServiceProvider.GetRequiredService<IUserScriptService>().Parse(userScriptDef, xmlElement, env);
                            _userScriptsDefinitions.Add(userScriptDef);
                            break;

                        case "ContextFunction":
                            ContextFunctionDefinition contextFunctionDef = new();
                            Settings.ServiceProvider.GetRequiredService<IContextFunctionService>().Parse(contextFunctionDef, xmlElement, env);
                            _contextFunctionsDefinitions.Add(contextFunctionDef, ConvertXmlElementToString(xmlElement));

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Validation happens while reading, so the constructor only ever sees a document that
        /// passed the embedded schema.
        /// </summary>
        public static ExtensionsProcessor Load(string filename, Environment environment)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            XmlDocument xmlDoc = null;
            ValidationEventArgs validationErr = null;

            using (Stream xmlSchemaStream = GetXmlSchemaStream())
            {
                // This callback records only problems found while reading the schema itself. They
                // are thrown after the document has loaded.
                XmlSchema schema = XmlSchema.Read(xmlSchemaStream, (sender, e) => { validationErr = e; });
                settings.Schemas.Add(schema);
            }

            settings.ValidationType = ValidationType.Schema;
            // No ValidationEventHandler is attached to settings, so a document that breaks the
            // schema makes xmlDoc.Load throw XmlSchemaValidationException.
            using (XmlReader xmlReader = XmlReader.Create(filename, settings))
            {
                xmlDoc = new XmlDocument();
                xmlDoc.Load(xmlReader);
            }

            if (validationErr != null)
                throw validationErr.Exception;
            // The current directory is set to the file's folder before the constructor receives
            // env, so it is already in place during parsing.
            environment.CurrentDirectory = Path.GetDirectoryName(filename);
            return new ExtensionsProcessor(xmlDoc, environment);
        }

        // ReSharper disable once CognitiveComplexity
        public bool Store()
        {
            // String resources are written first, as one batch, before any tree or extension
            // definition.
            if (_stringResources.Count > 0)
            {
                Settings.StringResourceService.Store(_stringResources.Values.ToList());
            }
            if (_treeDefinitions.Count > 0)
            {
                foreach (KeyValuePair<string, TreeDefinition> treeDefinition in _treeDefinitions)
                {
                    Settings.ServiceProvider.GetRequiredService<ITreeDefinitionService>().Store(treeDefinition.Value);
                }
                // The tree cache is refreshed once, after all tree definitions are stored and
                // before document extensions and tree extensions are written.
                Settings.CoreCacheService.Tree.Refresh();
            }
            if (_documentExtensions.Count > 0)
            {
                foreach (KeyValuePair<Common.MetaData.Document.DocumentExtensionKey, string> documentExtension in _documentExtensions)
                {
                    Settings.ServiceProvider.GetRequiredService<IDocumentExtensionDefinitionService>().Store(documentExtension.Key, documentExtension.Value, false);
                }
                // Refreshed after all document extensions are stored, so the cache reflects the
                // whole batch at once.
                Settings.CoreCacheService.DocumentExtensions.Refresh(false);
            }
            if (_treeExtensionDefinitions.Count > 0)
            {
                foreach (KeyValuePair<string, string> treeExtensionDefinition in _treeExtensionDefinitions)
                {
                    Settings.ServiceProvider.GetRequiredService<ITreeDefinitionService>().StoreExtensionXml(new TreeExtensionModel(treeExtensionDefinition.Key, treeExtensionDefinition.Value), false);
                }
                Settings.CoreCacheService.Tree.Refresh(false);
            }

            // The remaining kinds are stored one by one, with no cache refresh in this method.
            foreach (AWPDefinition awpDefinition in _awpDefinitions)
            {
                Settings.ServiceProvider.GetRequiredService<IAWPService>().Store(awpDefinition);
            }
            foreach (UserScriptDefinition us in _userScriptsDefinitions)
            {
                Settings.ServiceProvider.GetRequiredService<IUserScriptService>().Store(us);
            }
            foreach (var dataViewDefinition in _dataViewDefinitions)
            {
                Settings.ServiceProvider.GetRequiredService<IDVDService>().Store(dataViewDefinition.Key, dataViewDefinition.Value);
            }
            foreach (var contextFunctionDefinition in _contextFunctionsDefinitions)
            {
                Settings.ServiceProvider.GetRequiredService<IContextFunctionService>().Store(contextFunctionDefinition.Key, contextFunctionDefinition.Value);
            }
            // Returns true when any string resources, trees, AWPs, user scripts, views, document
            // extensions or context functions were loaded; otherwise it returns false.
            return _stringResources.Count > 0 || _treeDefinitions.Count > 0 || _awpDefinitions.Count > 0 ||
                   _userScriptsDefinitions.Count > 0 || _dataViewDefinitions.Count > 0 || _documentExtensions.Count > 0 || _contextFunctionsDefinitions.Count > 0;
        }

        internal static Stream GetXmlSchemaStream()
        {
            // GetManifestResourceStream returns null when no resource with this name is embedded
            // in the assembly.
            return System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream($"QuataVik.SME.Core.UI.MetaData.SysDefs.xsd");
        }

        /// <summary>
        /// Returns XmlElement as string
        /// </summary>
        /// <param name="xmlElement"></param>
        /// <returns></returns>
        private static string ConvertXmlElementToString(XmlElement xmlElement)
        {
            if (xmlElement == null)
            {
                throw new ArgumentNullException(nameof(xmlElement), "XmlElement cannot be null.");
            }

            using var stringWriter = new StringWriter();
            using var xmlTextWriter = new XmlTextWriter(stringWriter)
            {
                Formatting = Formatting.Indented // Beautify output
            };
            // WriteTo writes the element itself, with its attributes and children, not just its
            // inner content. Indented formatting makes the stored text multi-line.
            xmlElement.WriteTo(xmlTextWriter);
            return stringWriter.ToString();
        }

        /// <summary>
        /// Constants go into env.Constants, which the Environment shares, while string resources
        /// are collected in this processor for Store. Other element names are ignored.
        /// </summary>
        private void ParseResources(XmlElement rootNode, Environment env)
        {
            foreach (var xn in rootNode.ChildNodes)
            {
                if (xn is not XmlElement xmlElement) continue;
                StringResource stringResource;
                string constantName;
                switch (xmlElement.Name)
                {
                    case "Constant":
                        // Constant names are trimmed and must be identifiers according to env; the
                        // values are kept untrimmed.
                        constantName = xmlElement.Attributes["Name"].InnerText.Trim();
                        if (!env.IsIdentifier(constantName))
                        {
                            throw new ASException(string.Format(QuataVik.SME.Common.Resources.InvalidIdentifier, constantName));
                        }

                        // Checking env.Constants rejects any name already present in the
                        // environment, whether from this file or from earlier loads into the same
                        // env.
                        if (env.Constants.ContainsKey(constantName))
                        {
                            throw new ASException(string.Format(QuataVik.SME.Common.Resources.ConstantHasMultipleDefinitions, constantName));
                        }

                        env.Constants.Add(constantName, xmlElement.Attributes["Value"].InnerText);
                        break;

                    case "StringResource":
                        // Each child element becomes one value, keyed by the child's trimmed
                        // element name and holding its inner text.
                        stringResource = new StringResource { Name = xmlElement.Attributes["Name"].InnerText.Trim() };

                        if (env.IsIdentifier(stringResource.Name))
                        {
                            foreach (var xvn in xmlElement.ChildNodes)
                            {
                                if (xvn is XmlElement xmlValueNode)
                                {
                                    stringResource.Values.Add(xmlValueNode.Name.Trim(), xmlValueNode.InnerText);
                                }
                            }
                            // Values are collected before the duplicate check, but a repeated name
                            // still throws before anything is added to the map.
                            if (_stringResources.ContainsKey(stringResource.Name))
                            {
                                throw new ASException(string.Format(QuataVik.SME.Common.Resources.StringHasMultipleDefinitions, stringResource.Name));
                            }
                            _stringResources.Add(stringResource.Name, stringResource);
                        }
                        else
                        {
                            throw new ASException(string.Format(QuataVik.SME.Common.Resources.InvalidIdentifier, stringResource.Name));
                        }

                        break;
                }
            }
        }
    }
}
