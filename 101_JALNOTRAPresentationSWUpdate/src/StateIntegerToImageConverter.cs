using System;
using System.Globalization;
using System.Windows.Data;

namespace JALNOTRA.Presentation.SWUpdate
{
    /// <summary>
    /// Convert a integer state to state image uri string.
    /// </summary>
    public class StateIntegerToImageConverter : IValueConverter
    {
        /// <summary>
        /// Convert integer to state image path.
        /// </summary>
        /// <param name="value">The integer value.</param>
        /// <param name="targetType">Not supported.</param>
        /// <param name="parameter">Not supported.</param>
        /// <param name="culture">Not supported.</param>
        /// <returns>The path of state image.</returns>
        public object Convert(object value, Type targetType, object parameter,
                              CultureInfo culture)
        {
            // The cast throws if the binding delivers null or a non-integer value; only boxed int
            // values are accepted.
            int state = (int)value;

            // Only states 0, 1 and 2 have an image; the URIs point into the shared common
            // assembly, so the images must stay there.
            switch (state)
            {
                case 0: return @"pack://application:,,,/JALNOTRA.Presentation.Common;component/Images/plugged.ico";    // Plugged
                case 1: return @"pack://application:,,,/JALNOTRA.Presentation.Common;component/Images/unplugged.ico";    // Unplugged
                case 2: return @"pack://application:,,,/JALNOTRA.Presentation.Common;component/Images/downgrade.ico";    // Downgrade
            }

            // Any other state yields null, which leaves the bound image empty instead of failing.
            return null;
        }


        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="value">Not supported.</param>
        /// <param name="targetType">Not supported.</param>
        /// <param name="parameter">Not supported.</param>
        /// <param name="culture">Not supported.</param>
        /// <returns>Has no effect.</returns>
        public object ConvertBack(object value, Type targetType, object parameter,
                                  CultureInfo culture)
        {
            // The binding must be one-way, because converting back always throws.
            throw new NotSupportedException();
        }
    }
}
