/*
 * Collects the print templates for one document type and tracks which of them is the default,
 * along with three print options. Initialize must run before Fill, because Fill appends to the
 * list Initialize creates. The byte constructor does both steps; the parameterless one leaves an
 * empty list with no default until Fill is called.
 */
using System;
using System.Collections.Generic;
using QuataVik.SME.Common;
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Core.UI.DataViews
{
    public class DataViewPrintDescriptor
    {
        /// <summary>
        /// A value of -1 means no default; any other value is an index into _templates, kept in
        /// range by the IndexOfDefault setter.
        /// </summary>
        private int _indexOfDefault;
        private List<QuataVik.SME.Common.Models.Caches.TemplatesCacheRow> _templates;

        public bool ShowDialog { get; set; }
        public bool PrintSelectedRows { get; set; }
        public bool InsertPageBreaks { get; set; }

        public List<QuataVik.SME.Common.Models.Caches.TemplatesCacheRow> Templates => _templates;

        public QuataVik.SME.Common.Models.Caches.TemplatesCacheRow DefaultTemplate
        {
            get
            {
                // When no default is chosen, this returns null instead of indexing the list.
                if (_indexOfDefault == -1)
                {
                    return null;
                }
                return _templates[_indexOfDefault];
            }
        }

        public int IndexOfDefault
        {
            get => _indexOfDefault;
            set
            {
                // Every negative value becomes -1, so setting -7 clears the default just as -1
                // does.
                if (value < 0)
                {
                    _indexOfDefault = -1;
                    return;
                }

                // An index past the end throws: with 3 templates, 3 or 5 fail while 0 to 2 are
                // stored.
                if (value >= _templates.Count)
                {
                    throw new InvalidOperationException("Invalid index " + value);
                }
                _indexOfDefault = value;
            }
        }

        public DataViewPrintDescriptor()
        {
            Initialize();
        }

        public DataViewPrintDescriptor(byte docType)
        {
            Initialize();
            Fill(docType);
        }

        private void Initialize()
        {
            _indexOfDefault = -1;
            _templates = new List<QuataVik.SME.Common.Models.Caches.TemplatesCacheRow>();
            ShowDialog = true;
            PrintSelectedRows = false;
            InsertPageBreaks = true;
        }

        public void Fill(byte docType)
        {
            Templates.AddRange(Settings.CoreCacheService.Template.GetTemplates(docType, null));
            // With several templates, the default is the first entry whose Name and FileFormat
            // match the cache's default print template. If none match, the index keeps its
            // previous value, which is -1 after Initialize.
            if (Templates.Count > 1)
            {
                QuataVik.SME.Common.Models.Caches.TemplatesCacheRow def = Settings.CoreCacheService.Template.GetDefaultPrintTemplate(docType, false);
                for (int i = 0; i <= Templates.Count - 1; ++i)
                {
                    if (Templates[i].Name == def.Name && Templates[i].FileFormat == def.FileFormat)
                    {
                        IndexOfDefault = i;
                        break;
                    }
                }
            }
            else if (Templates.Count == 1)
            {
                // A single template becomes the default without asking the cache.
                IndexOfDefault = 0;
            }
        }
    }
}
