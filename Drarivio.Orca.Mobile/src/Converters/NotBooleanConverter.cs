using System;
using System.Globalization;
using Xamarin.Forms;

namespace Drarivio.Orca.Mobile.Converters
{
    /// <summary>
    /// Binds a view to the opposite of a bool, e.g. IsVisible to !IsLast.
    /// </summary>
    public class NotBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);
    }
}
