/*
 * Turns a bound string into a Visibility: null or empty collapses the element, and any other text
 * shows it.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace EVTELIO.Instrumentation.MessageBoxService
{
    public class StringEmptyToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A non-string value throws InvalidCastException here, while null casts without error.
            var s = (string) value;
            return string.IsNullOrEmpty(s) ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings work: converting back always throws.
            throw new NotSupportedException();
        }
    }
}
