using System;
using System.ComponentModel;
using System.Windows;

namespace QuataVik.SME.Core.UI.Controls
{
    /// <summary>
    /// Raises ValueChanged whenever the given dependency property of the source object changes.
    /// </summary>
    public class PropertyChangeNotifier
    {
        public PropertyChangeNotifier(DependencyObject propertySource, DependencyProperty property)
        {
            DependencyPropertyDescriptor.FromProperty(property, propertySource.GetType())
                .AddValueChanged(propertySource, (sender, e) => ValueChanged?.Invoke(sender, e));
        }

        public delegate void ValueChangedEventHandler(object sender, EventArgs e);

        public event ValueChangedEventHandler ValueChanged;
    }
}
