/*
 * Layout item carrying extra boolean flags for required, read-only and stored-value states, plus a
 * New or Regular status derived from IsNew. Every instance takes its label template from the
 * shared "LayoutItemRequired" resource.
 */
using System.Windows;
using DevExpress.Xpf.LayoutControl;

namespace QuataVik.SME.Core.UI.Controls
{
    public class LayoutItemWithRequired : LayoutItem
    {
        #region dependency properties

        /// <summary>
        /// All three properties are registered without metadata, so each defaults to false and has
        /// no change callback in this class.
        /// </summary>
        public static readonly DependencyProperty IsQuataVikRequiredProperty =
            DependencyProperty.Register("IsQuataVikRequired", typeof(bool), typeof(LayoutItemWithRequired));

        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(LayoutItemWithRequired));

        public static readonly DependencyProperty IsStoreValueProperty =
            DependencyProperty.Register("IsStoreValue", typeof(bool), typeof(LayoutItemWithRequired));


        public bool IsReadOnly
        {
            get => (bool)GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        public bool IsQuataVikRequired
        {
            get => (bool)GetValue(IsQuataVikRequiredProperty);
            set => SetValue(IsQuataVikRequiredProperty, value);
        }

        public bool IsStoreValue
        {
            get => (bool)GetValue(IsStoreValueProperty);
            set => SetValue(IsStoreValueProperty, value);
        }

        #endregion

        /// <summary>
        /// A plain property, not a dependency property, so it cannot be a binding target and raises
        /// no change notification.
        /// </summary>
        public bool IsNew { get; set; }

        /// <summary>
        /// Computed on each read: New when IsNew is true, otherwise Regular.
        /// </summary>
        public SmartEnums.FeatureStatusTypeSE ControlStatus
        {
            get
            {
                if (IsNew)
                    return SmartEnums.FeatureStatusTypeSE.New;
                return SmartEnums.FeatureStatusTypeSE.Regular;
            }
        }

        #region Constructor

        /// <summary>
        /// The parameterless form, which XAML needs, makes a regular item.
        /// </summary>
        public LayoutItemWithRequired() : this(false) { }

        public LayoutItemWithRequired(bool isNew)
        {
            // This sets the inherited IsRequired, not IsQuataVikRequired.
            IsRequired = false;
            IsReadOnly = false;
            IsNew = isNew;

            // Looked up by key in the shared resource dictionary and cast to DataTemplate.
            LabelTemplate = (DataTemplate)Settings.GenericResources["LayoutItemRequired"];

        }

        #endregion
    }
}
