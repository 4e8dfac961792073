/*
 * Describes persistable object types as metadata. A PODefinition holds type identity, captions,
 * logging and attachment options, a SQL table name, and name-keyed dictionaries of FieldDefinition
 * and GridDefinition, and each GridDefinition holds its own column FieldDefinitions. The extension
 * methods fill those dictionaries fluently, each returning the instance it was given so calls can
 * be chained. Captions are stored as delegates and evaluated on every read, so the text comes from
 * the moment it is read rather than from construction.
 */
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.SmartEnums;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Common.PersistableObject
{
    public static class DefinitionExtensions
    {
        /// <summary>
        /// Keys the field by its Name. Dictionary.Add throws ArgumentException on a duplicate name
        /// and fails when Fields is still null, so Fields must be assigned first. The generic T
        /// hands back the caller's derived type, so chained calls stay on it.
        /// </summary>
        public static T AddFieldDefinition<T>(this T definition, FieldDefinition fieldDefinition) where T : PODefinition
        {
            definition.Fields.Add(fieldDefinition.Name, fieldDefinition);
            return definition;
        }

        /// <summary>
        /// Adds to a grid's Columns instead. That dictionary is built case-insensitive, so adding
        /// "Amount" after "amount" throws.
        /// </summary>
        public static GridDefinition AddFieldDefinition(this GridDefinition definition, FieldDefinition fieldDefinition)
        {
            definition.Columns.Add(fieldDefinition.Name, fieldDefinition);
            return definition;
        }

        /// <summary>
        /// Keys the grid by its Name in Grids, with the same duplicate-name and null-dictionary
        /// rules as for fields.
        /// </summary>
        public static T AddGridDefinition<T>(this T definition, GridDefinition fieldDefinition) where T : PODefinition
        {
            definition.Grids.Add(fieldDefinition.Name, fieldDefinition);
            return definition;
        }
    }
    public class PODefinition
    {
        [Required]
        public short POType { get; set; }
        /// <summary>
        /// Can be assigned only by this class or a derived one.
        /// </summary>
        public POTypeSE POTypeDef { get; protected set; } = null!;
        [Required]
        [JsonIgnore]
        public Func<string> CaptionDelegate = null!;
        /// <summary>
        /// Invokes the delegate on each read. If CaptionDelegate was never set, the
        /// null-conditional yields null despite the null-forgiving operator.
        /// </summary>
        public string Caption => CaptionDelegate?.Invoke()!;
        public HashSet<short> RelatedProvidersAccessIds { get; set; } = null!;
        [JsonIgnore]
        public Func<string> FullCaptionDelegate = null!;
        /// <summary>
        /// Uses the same per-read evaluation and null result as Caption.
        /// </summary>
        public string FullCaption => FullCaptionDelegate?.Invoke()!;

        public string? HelpId { get; set; } = null;

        public bool AllowLog { get; set; }
        public short? AllowDetailedLogParamId { get; set; }
        public AttachType AttachmentsTypes { get; set; }

        public bool IsExchangeable { get; set; }
        public bool EditableFromExtension { get; set; }
        public POExtendableType IsExtendable { get; set; }

        public string SqlTableName { get; set; } = null!;

        public Dictionary<string, FieldDefinition> Fields { get; set; } = null!;

        public Dictionary<string, GridDefinition> Grids { get; set; } = null!;
    }

    public class GridDefinition
    {
        private readonly Func<string> _captionDelegate;

        public string Name { get; }
        /// <summary>
        /// Calls the delegate without a null check, so a null captionDelegate makes every read
        /// throw.
        /// </summary>
        public string Caption => _captionDelegate.Invoke();
        public bool IsRequired { get; }
        public bool LogChanges { get; }

        public GridDefinition(string name, Func<string> captionDelegate, bool isRequired = false, bool logChanges = true,
            Func<string> logCaptionDelegate = null, string publicApiProperty = "")
        {
            Name = name;
            _captionDelegate = captionDelegate;
            IsRequired = isRequired;
            // Columns starts empty with an OrdinalIgnoreCase comparer, so column names that differ
            // only in case count as the same key.
            Columns = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase);
            LogChanges = logChanges;
        }
        public Dictionary<string, FieldDefinition> Columns { get; set; }

    }

    public class FieldDefinition
    {
        private readonly Func<string> _captionDelegate;
        private readonly Func<string>? _logCaptionDelegate;

        public string Name { get; }
        public string Caption => _captionDelegate.Invoke();
        /// <summary>
        /// Falls back to Caption when no log caption delegate was passed, so log text and display
        /// text match by default.
        /// </summary>
        public string LogCaption => _logCaptionDelegate == null ? Caption : _logCaptionDelegate.Invoke();
        /// <summary>
        /// Unlike LogChanges, this can be changed after construction.
        /// </summary>
        public bool IsRequired { get; set; }
        public bool LogChanges { get; }

        public FieldDefinition(string name, Func<string> captionDelegate, bool isRequired = false, bool logChanges = true,
            Func<string> logCaptionDelegate = null)
        {
            Name = name;
            _captionDelegate = captionDelegate;
            IsRequired = isRequired;
            LogChanges = logChanges;
            _logCaptionDelegate = logCaptionDelegate;
        }
    }

    /// <summary>
    /// Adds no members and differs from FieldDefinition only by its type.
    /// </summary>
    public class DateFieldDefinition : FieldDefinition
    {
        public DateFieldDefinition(string name, Func<string> captionDelegate, bool isRequired = false, bool logChanges = true,
            Func<string> logCaptionDelegate = null, string publicApiProperty = "") : base(name, captionDelegate, isRequired, logChanges, logCaptionDelegate)
        {
        }
    }
}
