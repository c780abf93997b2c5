namespace EVTELIO.Presentation.Common
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    public class DecimalToStringConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        { 
            // Formats with the current UI culture and parses back with the same culture,
            // so both sides use the same separators.
            return ((decimal)value).ToString(System.Globalization.CultureInfo.CurrentUICulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string rateString = (string)value;
            double rate;
            // Unparseable text gives 0, and values outside decimal's range make the cast throw
            // OverflowException.
            double.TryParse(rateString, NumberStyles.Any, System.Globalization.CultureInfo.CurrentUICulture,out rate);
            return (decimal)rate;
        }

        #endregion
    }
}
