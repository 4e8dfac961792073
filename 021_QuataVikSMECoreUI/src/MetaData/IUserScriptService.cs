/*
 * The same name-keyed parse, store, load and delete contract as for AWP definitions, applied to
 * user scripts.
 */
using System.Xml;
using QuataVik.SME.Common.MetaData;

namespace QuataVik.SME.Core.UI.MetaData
{
    public interface IUserScriptService
    {
        void Parse(UserScriptDefinition definition, XmlElement node, Environment env);
        void Parse(UserScriptDefinition definition, string node, Environment env);
        void Store(UserScriptDefinition definition);
        UserScriptDefinition Load(string name);
        string LoadXML(string name);
        void Delete(string name);
    }
}
