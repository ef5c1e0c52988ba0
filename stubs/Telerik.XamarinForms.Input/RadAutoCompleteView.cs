// Stands in for Telerik UI's input controls (Telerik.XamarinForms.Input): an autocomplete that
// filters its items by the typed text (the host picks a suggestion with SelectSuggestion) and a
// date picker, both Forms views.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Telerik.XamarinForms.Input.AutoComplete;
using Xamarin.Forms;

namespace Telerik.XamarinForms.Input
{
    public enum AutoCompleteDisplayMode
    {
        Tokens
    }

    public class RadAutoCompleteView : View
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(RadAutoCompleteView), null);

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(RadAutoCompleteView), null, BindingMode.TwoWay);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(RadAutoCompleteView), Color.Default);

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public string Watermark { get; set; }

        public bool ShowSuggestionView { get; set; }

        public AutoCompleteDisplayMode DisplayMode { get; set; }

        /// <summary>The suggestions for the typed text: the items whose text contains it.</summary>
        public IList<object> FilteredItems =>
            (ItemsSource ?? new object[0]).Cast<object>()
                .Where(item => string.IsNullOrEmpty(Text) || (item?.ToString() ?? "").IndexOf(Text, StringComparison.OrdinalIgnoreCase) >= 0)
                .ToList();

        public event EventHandler<SuggestionItemSelectedEventArgs> SuggestionItemSelected;

        /// <summary>A finger picks a suggestion (called by the host): it becomes the text and SuggestionItemSelected is raised.</summary>
        public void SelectSuggestion(object item)
        {
            Text = item?.ToString();
            SuggestionItemSelected?.Invoke(this, new SuggestionItemSelectedEventArgs(item));
        }
    }

    public class RadDatePicker : DatePicker
    {
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(RadDatePicker), Color.Default);

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public string Placeholder { get; set; }

        public Style PlaceholderLabelStyle { get; set; }
    }
}

namespace Telerik.XamarinForms.Input.AutoComplete
{
    public class SuggestionItemSelectedEventArgs : EventArgs
    {
        public SuggestionItemSelectedEventArgs(object dataItem) => DataItem = dataItem;

        public object DataItem { get; }
    }
}
