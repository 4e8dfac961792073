/*
 * The same group-and-name contract applied to DataViewDefinition, plus a default per group:
 * LoadDefault takes only the group, and ChangeDefault sets or clears the default flag for one
 * name.
 */
using System.Collections.Generic;
using System.Xml;

namespace QuataVik.SME.Core.UI.MetaData
{
    public interface IDVDService
    {
        void Parse(DataViewDefinition definition, XmlElement xmlElement, Environment env);
        void Parse(DataViewDefinition definition, string xml, Environment env);
        void Store(DataViewDefinition definition, string xml);
        string LoadXML(string group, string name);
        DataViewDefinition Load(string group, string name);
        DataViewDefinition LoadDefault(string group);
        List<string> Load(string group);
        void Delete(string group, string name);
        void ChangeEnabled(string group, string name, bool value);
        void ChangeDefault(string group, string name, bool value);
        /// <summary>
        /// Unlike the other members, UpdateLastExecDate is keyed by name alone, without a group.
        /// </summary>
        void UpdateLastExecDate(string name);
    }
}
