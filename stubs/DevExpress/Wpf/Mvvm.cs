// Stand-in for DevExpress.Mvvm (not served): the property-change base and the notification types
// the project's view models name. Property changes are raised for real; no notification is shown.
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DevExpress.Mvvm
{
    public abstract class BindableBase : INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> _values = new();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The value kept under the property's name, or the type's default.</summary>
        protected T GetValue<T>([CallerMemberName] string propertyName = null) =>
            _values.TryGetValue(propertyName, out var value) ? (T)value : default;

        /// <summary>Keeps the value under the property's name and raises PropertyChanged when it changes.</summary>
        protected bool SetValue<T>(T value, [CallerMemberName] string propertyName = null)
        {
            if (_values.TryGetValue(propertyName, out var old) && EqualityComparer<T>.Default.Equals((T)old, value)) return false;
            _values[propertyName] = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value)) return false;
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }
    }

    public abstract class ViewModelBase : BindableBase { }

    public enum NotificationResult { Activated, Dropped }

    public interface INotification
    {
        Task<NotificationResult> ShowAsync();
    }
}

namespace DevExpress.Data
{
    /// <summary>The value an unbound column shows where its expression fails.</summary>
    public sealed class UnboundErrorObject
    {
        public static readonly UnboundErrorObject Value = new UnboundErrorObject();
        private UnboundErrorObject() { }
    }

    public interface IDisplayNameProvider
    {
        string GetDataSourceDisplayName();
        string GetFieldDisplayName(string[] fieldAccessors);
    }
}

namespace DevExpress.Data.Filtering
{
    /// <summary>A filter condition in its text form; conditions join with And and are negated with Not.</summary>
    public class CriteriaOperator
    {
        private readonly string _text;
        protected CriteriaOperator(string text) => _text = text;
        /// <summary>The condition, each ? in the text taking the next of the parameters as a literal.</summary>
        public static CriteriaOperator Parse(string text, params object[] parameters)
        {
            if (string.IsNullOrEmpty(text)) return null;
            var next = 0;
            return new CriteriaOperator(System.Text.RegularExpressions.Regex.Replace(text, @"\?",
                m => parameters != null && next < parameters.Length ? Literal(parameters[next++]) : m.Value));
        }

        private static string Literal(object value) => value switch
        {
            null => "null",
            bool b => b ? "True" : "False",
            string or char or DateTime or DateOnly or Guid or Enum => "'" + Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture).Replace("'", "''") + "'",
            IFormattable f => f.ToString(null, System.Globalization.CultureInfo.InvariantCulture),
            _ => "'" + value.ToString().Replace("'", "''") + "'"
        };

        public static CriteriaOperator And(params CriteriaOperator[] operands)
        {
            var parts = operands.Where(o => o is not null).Select(o => "(" + o + ")").ToList();
            return parts.Count == 0 ? null : new CriteriaOperator(string.Join(" And ", parts));
        }

        public override string ToString() => _text;
        public string LegacyToString() => _text;
    }

    public class NotOperator : CriteriaOperator
    {
        public NotOperator(CriteriaOperator operand) : base("Not (" + operand + ")") { }
    }
}

namespace DevExpress.Mvvm.UI
{
    /// <summary>What the system calls when a toast notification of the program is clicked.</summary>
    public abstract class ToastNotificationActivator
    {
        public abstract void OnActivate(string arguments, Dictionary<string, string> data);
    }
}

namespace DevExpress.Mvvm.Native
{
    public static class EnumerableExtensions
    {
        /// <summary>Runs the action on each item in order.</summary>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
            {
                action(item);
            }
        }

        public static System.Collections.ObjectModel.ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source) => new(source);
    }
}
