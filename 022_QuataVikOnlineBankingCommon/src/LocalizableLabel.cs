/*
 * Holds one piece of display text in several languages and picks the right one at run time. A
 * LocalizableLabel keeps a fallback DefaultText and a list of LocalizedLabel entries keyed by
 * culture name, filled directly or from resources for hy-AM, en-US and ru-RU. Lookups scan the
 * list for the requested culture and fall back to DefaultText when no entry with that culture has
 * non-empty text. ToString and LocalizableLabelConverter.ConvertTo write the same XML form, a
 * labels root with label children, and ConvertFrom reads it back, so a label can travel as a
 * single string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

namespace QuataVik.OnlineBanking.Common
{
    /// <summary>
    /// The root name here and the attribute and element names on the properties fix the XML shape
    /// that ToString and the converter write and read, so renaming them stops earlier output from
    /// deserializing.
    /// </summary>
    [XmlRoot("labels")]
    [TypeConverter(typeof(LocalizableLabelConverter))]
    public class LocalizableLabel : ICloneable
    {
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor, and non-null DefaultText and
        /// Labels let Equals, GetHashCode and lookups use them directly.
        /// </summary>
        public LocalizableLabel()
        {
            DefaultText = string.Empty;

            Labels = new List<LocalizedLabel>();
        }

        public LocalizableLabel(string defaultText)
        {
            DefaultText = defaultText;

            Labels = new List<LocalizedLabel>();
        }

        public LocalizableLabel(string textAm, string textEn, string textRu, string defaultText = null)
        {
            // A null or empty defaultText falls back to the English text, so new
            // LocalizableLabel("am", "Hello", "ru") gets DefaultText "Hello".
            DefaultText = string.IsNullOrEmpty(defaultText) ? textEn : defaultText;
            Labels = new List<LocalizedLabel>
            {
                new LocalizedLabel(textAm, "hy-AM"),
                new LocalizedLabel(textEn, "en-US"),
                new LocalizedLabel(textRu, "ru-RU")
            };
        }

        [XmlAttribute("defaultText")]
        public string DefaultText { get; set; }

        [XmlElement("label")]
        public List<LocalizedLabel> Labels { get; set; }

        public string GetTextByCulture => GetTextByLanguage(Thread.CurrentThread.CurrentUICulture.Name);

        /// <summary>
        /// A ru-RU UI culture is redirected to the en-US entry, and any other culture name is
        /// looked up unchanged.
        /// </summary>
        public string GetTextInEnglishOrArmenian => GetTextByLanguage(Thread.CurrentThread.CurrentUICulture.Name == "ru-RU" ? "en-US" : Thread.CurrentThread.CurrentUICulture.Name);

        public static LocalizableLabel FromResource(ResourceManager resourceManager, string resourceName, string defaultText = null)
        {
            // Each culture is requested explicitly, so the result does not depend on the current
            // thread's culture.
            var textAm = resourceManager.GetString(resourceName, CultureInfo.CreateSpecificCulture("hy-AM"));
            var textEn = resourceManager.GetString(resourceName, CultureInfo.CreateSpecificCulture("en-US"));
            var textRu = resourceManager.GetString(resourceName, CultureInfo.CreateSpecificCulture("ru-RU"));
            return new LocalizableLabel(textAm, textEn, textRu, string.IsNullOrEmpty(defaultText) ? textEn : defaultText);
        }

        public static LocalizableLabel FromResource(Type resourceManager, string resourceName, string defaultText = null)
        {
            // Finds a static method named Get, public or not, and calls it with the resource name
            // and a culture name, so it must take two strings and return a string or Invoke or the
            // cast throws.
            var get = resourceManager.GetMethod("Get", BindingFlags.Public | BindingFlags.Static | BindingFlags.NonPublic);

            if (get == null)
            {
                throw new MissingMethodException("No method found for Get.");
            }

            var textAm = (string) get.Invoke(null, new object[] {resourceName, "hy-AM"});
            var textEn = (string) get.Invoke(null, new object[] {resourceName, "en-US"});
            var textRu = (string) get.Invoke(null, new object[] {resourceName, "ru-RU"});

            return new LocalizableLabel(textAm, textEn, textRu, string.IsNullOrEmpty(defaultText) ? textEn : defaultText);
        }

        /// <summary>
        /// Deep clone to new object
        /// </summary>
        /// <returns>LocalizableLabel</returns>
        public object Clone()
        {
            var clone = new LocalizableLabel
            {
                DefaultText = DefaultText,
                Labels = new List<LocalizedLabel>()
            };

            foreach (var label in Labels)
            {
                // Each entry is cloned, so later edits such as Replace on the clone leave the
                // original's entries untouched.
                clone.Labels.Add((LocalizedLabel) label.Clone());
            }

            return clone;
        }

        public string GetTextByLanguage(string language)
        {
            // The loop never stops early, so if two entries share a language the last non-empty
            // one wins; for DefaultText "Hello" and an empty ru-RU entry, asking for "ru-RU"
            // returns "Hello".
            var currentValue = DefaultText;

            foreach (var label in Labels)
            {
                if (label.Language == language && !string.IsNullOrEmpty(label.Text))
                {
                    currentValue = label.Text;
                }
            }

            return currentValue;
        }
        
        public LocalizableLabel Replace(string oldValue, string newValue, string language = "")
        {
            // Mutates this instance and returns it for chaining; an empty language edits
            // DefaultText and every entry, "en-US" edits DefaultText and en-US entries, and any
            // other language edits only its own entries, so Replace("{0}", "5", "ru-RU") leaves
            // DefaultText unchanged.
            if (string.IsNullOrEmpty(language) || language == "en-US")
            {
                DefaultText = DefaultText.Replace(oldValue, newValue);
            }

            foreach (var label in Labels)
            {
                if (!string.IsNullOrEmpty(label.Text))
                {
                    if (string.IsNullOrEmpty(language) || label.Language == language)
                    {
                        label.Text = label.Text.Replace(oldValue, newValue);
                    }
                }
            }
            
            return this;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            LocalizableLabel other = (LocalizableLabel)obj;
            if (!DefaultText.Equals(other.DefaultText))
                return false;
            if (!Labels.Count.Equals(other.Labels.Count))
                return false;
            // Entries are compared by position, so identical labels in a different order make two
            // instances unequal.
            for (int i = 0; i < Labels.Count; i++)
            {
                if (!Labels[i].Equals(other.Labels[i]))
                    return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Equal instances hold equal strings, so XOR-ing their hashes gives equal results as
            // Equals requires.
            var hash = DefaultText.GetHashCode();
            for (var index = 0; index < Labels.Count; index++)
            {
                hash ^= Labels[index].GetHashCode();
            }
            return hash;
        }

        public override string ToString()
        {
            string resultXml = null;

            XmlWriterSettings settings = new XmlWriterSettings
            {
                OmitXmlDeclaration = true
            };

            StringBuilder stringBuilder = new StringBuilder();

            using (XmlWriter writer = XmlWriter.Create(stringBuilder, settings))
            {
                XmlSerializer ser = new XmlSerializer(typeof(LocalizableLabel));

                // An empty prefix mapped to the empty namespace keeps xsi and xsd declarations off
                // the root, and together with OmitXmlDeclaration the output is just the labels
                // element.
                XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                namespaces.Add(string.Empty, string.Empty);

                ser.Serialize(writer, this, namespaces);

                resultXml = stringBuilder.ToString();
            }

            return resultXml;
        }
    }

    public class LocalizableLabelConverter : TypeConverter
    {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;
            // A string is parsed as the labels XML that ConvertTo or ToString writes, and
            // malformed XML makes Deserialize throw InvalidOperationException.
            if (value is string tmpXml)
            {
                using (StringReader stringReader = new StringReader(tmpXml))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(LocalizableLabel));
                    result = xmlSerializer.Deserialize(stringReader);
                }
            }
            else
            {
                result = base.ConvertFrom(context, culture, value);
            }
            return result;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            object result = null;

            // Only string targets are handled here, with the same settings as
            // LocalizableLabel.ToString, so both produce identical text.
            if (destinationType.Equals(typeof(string)))
            {
                XmlWriterSettings settings = new XmlWriterSettings
                {
                    OmitXmlDeclaration = true
                };

                StringBuilder stringBuilder = new StringBuilder();

                using (XmlWriter writer = XmlWriter.Create(stringBuilder, settings))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(LocalizableLabel));

                    XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                    namespaces.Add(string.Empty, string.Empty);

                    ser.Serialize(writer, value, namespaces);

                    result = stringBuilder.ToString();
                }
            }
            else
            {
                result = base.ConvertTo(context, culture, value, destinationType);
            }
            return result;
        }
    }
}
