/*
 * Stores one culture-specific text of a LocalizableLabel as two XML attributes, text and language.
 * Equality and hashing use both strings with ordinal comparison, and LocalizableLabel's pairwise
 * Equals and XOR hash build on them. Clone copies both values into a new instance.
 */
using System.Xml.Serialization;

namespace QuataVik.OnlineBanking.Common
{
    public class LocalizedLabel : ICloneable
    {
        public LocalizedLabel()
        {
            Text = string.Empty;
            Language = string.Empty;
        }

        public LocalizedLabel(string text, string language)
        {
            // Null text becomes empty so that Equals and GetHashCode can call members on Text,
            // while language is stored as given.
            Text = text ?? string.Empty;
            Language = language;
        }

        [XmlAttribute("text")]
        public string Text { get; set; }

        [XmlAttribute("language")]
        public string Language { get; set; }

        public object Clone()
        {
            return new LocalizedLabel
            {
                Text = Text,
                Language = Language
            };
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            LocalizedLabel other = (LocalizedLabel)obj;
            return Language.Equals(other.Language) && Text.Equals(other.Text);
        }

        public override int GetHashCode()
        {
            return Language.GetHashCode() ^ Text.GetHashCode();
        }
    }
}
