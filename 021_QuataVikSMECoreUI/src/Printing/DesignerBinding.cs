/*
 * Serves a bindable list of T to the DevExpress report designer as a data source that supplies its
 * own display names. The data source name is the text passed to the constructor. A field caption
 * is found by walking the accessor path over T's properties and reading the caption resource of
 * the last property's PrintDataMemberAttribute. If no such caption exists, the last accessor is
 * used.
 */
using System.ComponentModel;
using System.Reflection;
using QuataVik.SME.Common.Printing;
using DevExpress.Data;

namespace QuataVik.SME.Core.UI.Printing
{
    public class DesignerBinding<T> : BindingList<T>, IDisplayNameProvider
    {
        private readonly string _displayName;

        public string GetDataSourceDisplayName()
        {
            return _displayName;
        }

        public string GetFieldDisplayName(string[] fieldAccessors)
        {
            // The fallback caption is the last path segment: ["Customer", "Name"] gives "Name".
            string displayName = fieldAccessors[fieldAccessors.GetUpperBound(0)];
            // A null property (the path could not be resolved) or a missing attribute both fall
            // through to the plain segment name.
            var info = GetPropertyInfo(fieldAccessors)?.GetCustomAttribute<PrintDataMemberAttribute>();
            if (info is not null)
            {
                string resourceId = info.CaptionResourceId;
                if (!string.IsNullOrWhiteSpace(resourceId))
                {
                    // A non-blank caption resource id takes priority over the property name and is
                    // resolved through the shared string resource service.
                    return Settings.StringResourceService.GetStringResource(resourceId);
                }
                return displayName;
            }
            return displayName;
        }

        private static PropertyInfo? GetPropertyInfo(string[] fieldAccessors)
        {
            int lowerBound = fieldAccessors.GetLowerBound(0);
            // The first accessor is always looked up on T itself. Later ones are looked up on
            // types chosen from the attribute in the loop below.
            PropertyInfo? info = typeof(T).GetProperty(fieldAccessors[lowerBound]);
            while (lowerBound != fieldAccessors.GetUpperBound(0))
            {
                lowerBound++;
                if (info == null)
                {
                    return null;
                }
                // For each next segment, an ObjectType given on the current property's attribute
                // says which type to search. Otherwise the property's declared type is searched.
                // For ["Customer", "Name"], Name is looked up on Customer's type unless its
                // attribute names another type.
                if (((PrintDataMemberAttribute[])info.GetCustomAttributes(typeof(PrintDataMemberAttribute), false))[0].ObjectType == null)
                {
                    info = info.PropertyType.GetProperty(fieldAccessors[lowerBound]);
                }
                else
                {
                    info = ((PrintDataMemberAttribute[])info.GetCustomAttributes(typeof(PrintDataMemberAttribute), false))[0].ObjectType.GetProperty(fieldAccessors[lowerBound]);
                }
            }
            return info;
        }

        public DesignerBinding(string displayName)
        {
            _displayName = displayName;
        }
    }
}
