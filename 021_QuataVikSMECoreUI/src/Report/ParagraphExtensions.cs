/*
 * Adds an attached boolean IsCollapsible for Paragraph objects. Setting it true builds, once per
 * paragraph, an InlineUIContainer holding a horizontal panel with a toggle button, two text blocks
 * and a checkbox. That container is cached in a static dictionary and inserted as the paragraph's
 * first inline. Clicking the toggle calls SetCollapsedState with its checked state, which either
 * moves the paragraph's inlines into a second static per-paragraph list, leaving only the
 * container, or puts them back. Both dictionaries are created lazily by the change callback, so
 * SetCollapsedState relies on that callback having run first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;

namespace QuataVik.SME.Core.UI.Report;

public class ParagraphExtensions
{
    /// <summary>
    /// Default false; WPF calls IsCollapsibleChanged only when the value actually changes, going
    /// through the SafeEventHandler wrapper.
    /// </summary>
    public static readonly DependencyProperty IsCollapsible = DependencyProperty.RegisterAttached(
        "IsCollapsible",
        typeof(bool),
        typeof(Paragraph),
        new UIPropertyMetadata(false,
            new PropertyChangedCallback(
                new SafeEventHandler<DependencyPropertyChangedEventArgs>(IsCollapsibleChanged).Handler)));

    private static Dictionary<Paragraph, InlineUIContainer> _collapseButtonDictionary;
    private static Dictionary<Paragraph, List<Inline>>      _paragraphInlineStorage;

    public static bool GetIsCollapsible(DependencyObject obj)
    {
        return (bool) obj.GetValue(IsCollapsible);
    }

    public static void SetIsCollapsible(DependencyObject obj, bool value)
    {
        obj.SetValue(IsCollapsible, value);
    }

    private static void IsCollapsibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if (_collapseButtonDictionary == null)
            _collapseButtonDictionary =
                new Dictionary<Paragraph, InlineUIContainer>();

        if (_paragraphInlineStorage == null)
            _paragraphInlineStorage =
                new Dictionary<Paragraph, List<Inline>>();

        Paragraph p = (Paragraph) sender;
        if ((bool) e.NewValue)
        {
            InlineUIContainer container;

            // Reuses the container from an earlier enable, so the same controls and click
            // subscription come back instead of new ones.
            if (_collapseButtonDictionary.TryGetValue(p, out var value))
            {
                container = value;
            }
            else
            {
                // Tag carries the owning paragraph so CollapseButton_Click can find it.
                var button = new ToggleButton
                {
                    Tag     = p,
                    Content = "Hide"
                };
                container = new InlineUIContainer();
                var stack = new StackPanel {Orientation = Orientation.Horizontal};
                stack.Children.Add(button);
                var bCol1 = new TextBlock
                {
                    TextWrapping = TextWrapping.Wrap,
                    Text         = "This is a test",
                    Width        = 200,
                    Margin       = new Thickness(0, 5, 0, 5)
                };
                stack.Children.Add(bCol1);
                var bCol2 = new TextBlock
                {
                    TextWrapping = TextWrapping.Wrap,
                    Text         = "Small.",
                    Width        = 50,
                    Margin       = new Thickness(0, 5, 0, 5),
                    Foreground   = Brushes.Red
                };
                stack.Children.Add(bCol2);
                var bCol3 = new CheckBox
                {
                    IsChecked = true,
                    Width     = 120,
                    VerticalAlignment = VerticalAlignment.Top,
                    Margin            = new Thickness(20, 5, 0, 5)
                };
                stack.Children.Add(bCol3);

                container.Child = stack;

                _collapseButtonDictionary.Add(p, container);

                // Subscribed only when the button is first built; the cached path skips this step,
                // so a click is not handled twice.
                button.Click += new RoutedEventHandler(
                    new SafeEventHandler<RoutedEventArgs>(CollapseButton_Click).Handler);
            }

            // First() throws on an empty collection, so an empty paragraph gets the container
            // through Add instead.
            if (p.Inlines.Count > 0)
            {
                p.Inlines.InsertBefore(p.Inlines.First(), container);
            }
            else
            {
                p.Inlines.Add(container);
            }
        }
        else
        {
            // The container stays in the dictionary after it leaves the paragraph, ready for reuse
            // if the property is set true again.
            if (_collapseButtonDictionary.TryGetValue(p, out var container))
            {
                InlineUIContainer cont = container;

                if (((ToggleButton) cont.Child).IsChecked.Value)
                {
                    SetCollapsedState(false, p);
                }

                p.Inlines.Remove(cont);
            }
        }
    }

    private static void CollapseButton_Click(object sender, RoutedEventArgs e)
    {
        ToggleButton button = (ToggleButton) sender;
        Paragraph    p      = (Paragraph) button.Tag;

        SetCollapsedState((bool) button.IsChecked, p);
    }

    private static void SetCollapsedState(bool isCollapsed, Paragraph p)
    {
        InlineUIContainer _container = _collapseButtonDictionary[p];

        List<Inline> regions;

        if (_paragraphInlineStorage.TryGetValue(p, out var list))
        {
            regions = list;
        }
        else
        {
            regions = new List<Inline>();
            _paragraphInlineStorage.Add(p, regions);
        }

        if (isCollapsed)
        {
            // Every inline is saved, including the container itself at the front; on expand they
            // return in the same order, container first.
            foreach (Inline inline in p.Inlines)
            {
                regions.Add(inline);
            }

            p.Inlines.Clear();
            p.Inlines.Add(_container);
        }
        else
        {
            p.Inlines.Clear();
            foreach (Inline region in regions)
            {
                p.Inlines.Add(region);
            }

            // Emptied after restoring so the next collapse starts from a fresh list.
            regions.Clear();
        }
    }
}
