/*
 * Stores, deletes, gets and loads the XML of tree definitions by name, and handles tree extensions
 * apart: loaded by name, stored and deleted through a TreeExtensionModel.
 */
using System.Xml;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Common.MetaData.Tree;
using QuataVik.SME.Core.UI.MetaData.Tree;

namespace QuataVik.SME.Core.UI.MetaData
{
    public interface ITreeDefinitionService
    {
        void Store(TreeDefinition definition);
        void Delete(string name);
        TreeDefinition Get(string name);
        /// <summary>
        /// Unlike the other Parse methods in these services, this one returns a new definition
        /// instead of filling one passed in.
        /// </summary>
        TreeDefinition Parse(XmlElement node, Environment env);
        string LoadXml(string name);
        TreeExtensionDefinitionEx LoadExtensionDefinition(string name);
        void StoreExtensionXml(TreeExtensionModel model, bool updateCache = true);
        void DeleteExtension(TreeExtensionModel model);
    }
}
