/*
 * Manages context function definitions keyed by group and name: parsing from an XmlElement or XML
 * text, storing with the XML, loading one definition or its XML, deleting, and switching enabled
 * on or off.
 */
using System.Collections.Generic;
using System.Xml;
using QuataVik.SME.Common.MetaData;

namespace QuataVik.SME.Core.UI.MetaData
{
    public interface IContextFunctionService
    {
        void Parse(ContextFunctionDefinition definition, XmlElement node, Environment environment);
        void Parse(ContextFunctionDefinition definition, string xml, Environment environment);
        void Store(ContextFunctionDefinition definition, string xml);
        string LoadXML(string group, string name);
        ContextFunctionDefinition Load(string group, string name);
        /// <summary>
        /// This overload takes only a group and returns a list of strings instead of a definition.
        /// </summary>
        List<string> Load(string group);
        void Delete(string group, string name);
        void ChangeEnabled(string group, string name, bool value);
    }
}
