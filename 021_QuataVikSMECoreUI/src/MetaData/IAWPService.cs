/*
 * Parses, stores, loads and deletes AWP definitions by name; Parse fills a given definition from
 * either an XmlElement or XML text, and LoadXML returns a string where Load returns a definition.
 */
using System.Xml;
using QuataVik.SME.Common.MetaData;

namespace QuataVik.SME.Core.UI.MetaData
{
    public interface IAWPService
    {
        void Parse(AWPDefinition definition, XmlElement node, Environment env);
        void Parse(AWPDefinition definition, string node, Environment env);
        void Store(AWPDefinition definition);
        AWPDefinition Load(string name);
        string LoadXML(string name);
        void Delete(string name);
    }
}
