/*
 * Manages tree definitions and their XML extensions through the API client's extension routes, and
 * keeps the core tree cache in step with the server. Store, Delete and DeleteExtension send the
 * change to the server first and then refresh the tree cache. StoreExtensionXml does the same, but
 * its refresh can be switched off. LoadXml and LoadExtensionDefinition read the cached Extension
 * text for a tree; LoadXml falls back to the server when it is blank, and LoadExtensionDefinition
 * returns null. Parse turns the attributes of a tree XML element into a TreeDefinition, checking
 * names, lengths and flag combinations, and throws ASException at the first rule broken.
 */
using System;
using System.Xml;
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Common.MetaData.Tree;
using QuataVik.SME.Common.Models;
using Environment = QuataVik.SME.Common.MetaData.Environment;

namespace QuataVik.SME.Core.UI.MetaData
{
    public class TreeDefinitionService : ITreeDefinitionService
    {
        public void Store(TreeDefinition definition)
        {
            // The cache is refreshed only after the server call returns, so if StoreTree throws,
            // the refresh is skipped.
            Settings.CreateApiClient().ExtensionsRoutes.StoreTree(definition);
            Settings.CoreCacheService.Tree.Refresh(true, false);
        }

        public void Delete(string name)
        {
            Settings.CreateApiClient().ExtensionsRoutes.DeleteTree(name);
            Settings.CoreCacheService.Tree.Refresh(true, false);
        }

        #region XML

        /// <summary>
        /// Парсирование XML документа дерева.
        /// Документ должен содержать только атрибуты без дочерних узлов.
        /// </summary>
        /// <param name="node">XmlElement содержащий атрибуты дерева</param>
        public TreeDefinition Parse(XmlElement node, Environment env)
        {
            // Unknown attributes are ignored, child elements are never read, and absent attributes
            // leave the TreeDefinition's own initial values in place.
            TreeDefinition result = new TreeDefinition();
            foreach (XmlAttribute childNode in node.Attributes)
            {
                switch (childNode.Name)
                {
                    case "Name":
                        result.Name = childNode.InnerText.Trim();
                        break;
                    case "CaptionId":
                        result.CaptionId = childNode.InnerText.Trim();
                        break;
                    case "NodeCaptionId":
                        result.NodeCaptionId = childNode.InnerText.Trim();
                        break;
                    case "CodeCaptionId":
                        result.CodeCaptionId = childNode.InnerText.Trim();
                        break;
                    case "SpecCaptionId":
                        result.SpecCaptionId = childNode.InnerText.Trim();
                        break;
                    case "Multilevel":
                        // Boolean flags go through the static Environment.ParseBoolean, while the
                        // numeric lengths below use the instance method env.ParseShort.
                        result.Multilevel = Environment.ParseBoolean(childNode.InnerText.Trim());
                        break;
                    case "PrefixBased":
                        result.PrefixBased = Environment.ParseBoolean(childNode.InnerText.Trim());
                        break;
                    case "DocumentBased":
                        result.DocumentBased = Environment.ParseBoolean(childNode.InnerText.Trim());
                        break;
                    case "System":
                        result.System = Environment.ParseBoolean(childNode.InnerText.Trim());
                        break;
                    case "IsLogAvailable":
                        result.IsLogAvailable = Environment.ParseBoolean(childNode.InnerText.Trim());
                        break;
                    case "IsClosedAvailable":
                        result.IsClosedAvailable = Environment.ParseBoolean(childNode.InnerText.Trim());
                        break;
                    case "AttachmentsTypes":
                        result.AttachmentsTypes = Environment.ParseAttachType(childNode.InnerText.Trim());
                        break;
                    case "CodeLen":
                        result.CodeLen = env.ParseShort(childNode.InnerText.Trim());
                        break;
                    case "CaptionLen":
                        result.CaptionLen = env.ParseShort(childNode.InnerText.Trim());
                        break;
                    case "SpecLen":
                        result.SpecLen = env.ParseShort(childNode.InnerText.Trim());
                        break;
                    case "NextCodeParamId":
                        result.NextCodeParamId = env.ParseShort(childNode.InnerText.Trim());
                        break;
                    case "CacheId":
                        result.CacheId = env.ParseShort(childNode.InnerText.Trim());
                        break;
                }
            }

            // Validation runs only after every attribute has been read, in a fixed order, and the
            // first failing rule throws; Name must be an identifier of at most 8 characters.
            if (!env.IsIdentifier(result.Name))
            {
                throw new ASException(string.Format(Resources.InvalidIdentifier, result.Name));
            }

            // Example: "UD_ACCT" (7 characters) passes, while "UD_ACCOUNT" (10 characters) is
            // rejected here, before the prefix rule further down is reached.
            if (result.Name.Length > 8)
            {
                throw new ASException(string.Format(Resources.InvalidTreeNameLength, result.Name, 1,
                    8));
            }

            if (!env.IsIdentifier(result.CaptionId))
            {
                throw new ASException(string.Format(Resources.InvalidIdentifier, result.CaptionId));
            }

            if (!env.IsIdentifier(result.NodeCaptionId))
            {
                throw new ASException(string.Format(Resources.InvalidIdentifier, result.NodeCaptionId));
            }

            // CodeCaptionId and SpecCaptionId are optional, so blank values skip the identifier
            // check, unlike CaptionId and NodeCaptionId above.
            if (!string.IsNullOrWhiteSpace(result.CodeCaptionId) && !env.IsIdentifier(result.CodeCaptionId))
            {
                throw new ASException(string.Format(Resources.InvalidIdentifier, result.CodeCaptionId));
            }

            if (!string.IsNullOrWhiteSpace(result.SpecCaptionId) && !env.IsIdentifier(result.SpecCaptionId))
            {
                throw new ASException(string.Format(Resources.InvalidIdentifier, result.SpecCaptionId));
            }

            // CodeLen must lie in 1..20 and CaptionLen in 1..150, so a value of 0 fails both
            // checks.
            if (result.CodeLen < 1 || result.CodeLen > 20)
            {
                throw new ASException(string.Format(Resources.InvalidTreeCodeLength, result.Name,
                    1, 20));
            }

            if (result.CaptionLen < 1 || result.CaptionLen > 150)
            {
                throw new ASException(string.Format(Resources.InvalidTreeCaptionLength, result.Name,
                    1, 150));
            }

            // SpecLen is checked only when SpecCaptionId is set, and only against the upper value
            // 255.
            if (!string.IsNullOrWhiteSpace(result.SpecCaptionId) &&
                result.SpecLen > 255)
            {
                throw new ASException(string.Format(Resources.InvalidTreeSpecLength, result.Name,
                    1, 255));
            }

            // PrefixBased is kept only for multilevel trees; for a single-level tree it is cleared
            // rather than rejected.
            if (!result.Multilevel && result.PrefixBased)
            {
                result.PrefixBased = false;
            }

            // Non-system trees must have a name starting with "UD_". Together with the 8-character
            // limit, this leaves at most 5 characters after the prefix.
            if (!result.System && !result.Name.StartsWith("UD_"))
            {
                throw new ASException("Cannot add tree without UD prefix");
            }
            return result;
        }

        public TreeDefinition Get(string name)
        {
            // Always asks the server and, unlike LoadXml, never looks at the tree cache.
            return Settings.CreateApiClient().ExtensionsRoutes.GetTreeDefinition(new TreeDefinitionRequestModel
            { Name = name });
        }

        public string LoadXml(string name)
        {
            // The cached Extension text wins when it is non-blank; only otherwise is the XML
            // fetched from the server.
            var extension = Settings.CoreCacheService.Tree.GetItem(name, false).Extension;
            if (!string.IsNullOrWhiteSpace(extension))
            {
                return extension;
            }

            return Settings.CreateApiClient().ExtensionsRoutes.LoadTreeXml(name);
        }

        public MetaData.Tree.TreeExtensionDefinitionEx LoadExtensionDefinition(string name)
        {
            // Only the cache is read here, so a tree with no cached extension gives null and no
            // server request is made.
            var extension = Settings.CoreCacheService.Tree.GetItem(name, false).Extension;
            if (!string.IsNullOrWhiteSpace(extension))
            {
                // Builds the definition with the UI-side MetaData Environment, not with the Common
                // Environment aliased at the top of the file.
                return new MetaData.Tree.TreeExtensionDefinitionEx(extension, new UI.MetaData.Environment());
            }

            return null;
        }

        public void StoreExtensionXml(TreeExtensionModel model, bool updateCache = true)
        {
            Settings.CreateApiClient().ExtensionsRoutes.StoreTreeExtensionXml(model);

            // Passing false skips the refresh, so the cached Extension that LoadXml and
            // LoadExtensionDefinition read stays as it was until some later refresh.
            if (updateCache)
            {
                Settings.CoreCacheService.Tree.Refresh(true, false);
            }
        }

        public void DeleteExtension(TreeExtensionModel model)
        {
            Settings.CreateApiClient().ExtensionsRoutes.DeleteExtension(model);
            Settings.CoreCacheService.Tree.Refresh(true, false);
        }
        #endregion
    }
}
