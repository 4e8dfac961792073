using QuataVik.SME.Common.Models.Documents;

// The definitions that the extension routes store and load (ExtensionsRoutes,
// DocumentExtensionRoutes), with the members their callers set and read.
namespace QuataVik.SME.Common.MetaData
{
    /// <summary>
    /// A configurable list as stored on the server: its key, caption and the list's XML.
    /// </summary>
    public class DataViewDefinition
    {
        public string Name { get; set; }
        public string Group { get; set; }
        public string CaptionId { get; set; }
        public bool IsEnabled { get; set; }
        public bool System { get; set; }
        public string Xml { get; set; }
    }

    /// <summary>
    /// A user script stored under its name.
    /// </summary>
    public class UserScriptDefinition
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string Script { get; set; }
    }

    /// <summary>
    /// A string resource: its name and its text for each language.
    /// </summary>
    public class StringResource
    {
        public string Name { get; set; }
        public bool System { get; set; }
        public Dictionary<string, string> Values { get; set; }
    }

    /// <summary>
    /// A document extension as stored, with its description.
    /// </summary>
    public class DocumentExtensionModel : DocumentExtensionModelBase
    {
        public string Description { get; set; }
        public List<DocumentValidatorExpressionRow> DocumentValidators { get; set; }
    }
}

namespace QuataVik.SME.Common.MetaData.Tree
{
    /// <summary>
    /// A tree of the navigator: its name, captions, lengths and flags.
    /// </summary>
    public class TreeDefinition
    {
        public string Name { get; set; }
        public string CaptionId { get; set; }
        public string NodeCaptionId { get; set; }
        public string CodeCaptionId { get; set; }
        public string SpecCaptionId { get; set; }
        public bool Multilevel { get; set; }
        public bool PrefixBased { get; set; }
        public bool DocumentBased { get; set; }
        public bool System { get; set; }
        public bool IsLogAvailable { get; set; }
        public bool IsClosedAvailable { get; set; }
        public Enums.AttachType AttachmentsTypes { get; set; }
        public short CodeLen { get; set; }
        public short CaptionLen { get; set; }
        public short SpecLen { get; set; }
        public short NextCodeParamId { get; set; }
        public short CacheId { get; set; }
    }

    /// <summary>
    /// The extension XML of one tree.
    /// </summary>
    public class TreeExtensionModel(string treeId, string extensionXml)
    {
        public string TreeId { get; set; } = treeId;
        public string ExtensionXml { get; set; } = extensionXml;
    }
}
