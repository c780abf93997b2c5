namespace EVTELIO.Presentation.Common
{
    using System.Globalization;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// Specialized TextBox that accepts only numeric input.
    /// </summary>
    public class NumberTextBox : System.Windows.Controls.TextBox
    {
        /// <summary>
        /// The max value property.
        /// </summary>
        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register("MaxValue", typeof(double), typeof(NumberTextBox));

        /// <summary>
        /// The min value property.
        /// </summary>
        public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register("MinValue", typeof(double), typeof(NumberTextBox));

        /// <summary>
        /// Gets or sets the max value.
        /// </summary>
        /// <value>
        /// The max value.
        /// </value>
        public double MaxValue
        {
            get
            {
                return (double)GetValue(MaxValueProperty);
            }

            set
            {
                SetValue(MaxValueProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the min value.
        /// </summary>
        /// <value>
        /// The min value.
        /// </value>
        public double MinValue
        {
            get
            {
                return (double)GetValue(MinValueProperty);
            }

            set
            {
                SetValue(MinValueProperty, value);
            }
        }

        /// <summary>
        /// Called before the <see cref="E:System.Windows.UIElement.PreviewTextInput"/> event occurs.
        /// </summary>
        /// <param name="e">The data for the event.</param>
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            // Handled means rejected: a chunk that is not a sign, a decimal separator or all
            // digits never reaches the text.
            e.Handled = !AreValidNumericChars(e.Text);
            base.OnPreviewTextInput(e);
        }

        /// <summary>
        /// Called when the <see cref="E:System.Windows.UIElement.TextInput"/> event occurs.
        /// </summary>
        /// <param name="e">The data for the event.</param>
        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            // Closing the undo unit first makes the Undo below revert exactly this input and
            // nothing typed earlier.
            LockCurrentUndoUnit();
            base.OnTextInput(e);

            // A lone sign is kept even though it does not parse, so "-" can be typed before the
            // digits; any other text that does not parse is rolled back.
            if (!ValidateText() && !IsPrefix(Text)) {
                Undo();
            }
        }

        /// <summary>
        /// Called before the <see cref="E:System.Windows.UIElement.LostFocus"/> event occurs.
        /// </summary>
        /// <param name="e">The data for the event.</param>
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            if (!ValidateText())
            {
                // Invalid text on leaving the box becomes 0 when the range contains zero,
                // otherwise MinValue; with Min 5 and Max 10, "abc" becomes "5".
                if (MinValue <= 0 && MaxValue >= 0)
                {
                    Text = "0";
                }
                else
                {
                    Text = MinValue.ToString();                
                }

            }

            base.OnLostFocus(e);
        }

        /// <summary>
        /// Determines whether the specified string consists of valid numeric characters.
        /// </summary>
        /// <param name="str">The string to verify.</param>
        /// <returns>
        ///   <c>true</c> if [is valid numeric chars] [the specified string]; otherwise, <c>false</c>.
        /// </returns>
        private static bool AreValidNumericChars(string str)
        {
            // Signs and separators pass only as single whole chunks; digits may arrive several at
            // a time, for example from an input method.
            if (IsPrefix(str) || IsSeperator(str))
            {
                return true;
            }

            bool ret = true;
            // An empty chunk leaves ret true, so it is accepted.
            for (int i = 0, l = str.Length; i < l; i++)
            {
                char letter = str[i];
                ret = ret && char.IsDigit(letter);
            }

            return ret;
        }

        /// <summary>
        /// Determines whether the specified string is a sign prefix (+ or -).
        /// </summary>
        /// <param name="str">The string to verify.</param>
        /// <returns>
        ///   <c>true</c> if [is prefix] [the specified string]; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsPrefix(string str)
        {
            if (str == NumberFormatInfo.CurrentInfo.NegativeSign || str == NumberFormatInfo.CurrentInfo.PositiveSign)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether the specified string is a sepeartor (. or ,).
        /// </summary>
        /// <param name="str">The string to verify.</param>
        /// <returns>
        ///   <c>true</c> if [is seperator] [the specified string]; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsSeperator(string str)
        {
            if (str == NumberFormatInfo.CurrentInfo.NumberDecimalSeparator
                || str == NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator
                || str == NumberFormatInfo.CurrentInfo.PercentDecimalSeparator)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Validates the input's range limits.
        /// </summary>
        /// <returns><c>true</c>if valid, <c>false</c> if not</returns>
        private bool ValidateText()
        {
            double value;
            // Parses with the current culture, matching the sign and separator checks above.
            bool valid = double.TryParse(Text, out value);

            if (valid)
            {
                // Out-of-range text is clamped by rewriting Text, and true is still returned; with
                // Min 0 and Max 100, "150" becomes "100".
                if (value < MinValue)
                {
                    Text = MinValue.ToString();
                }

                if (value > MaxValue)
                {
                    Text = MaxValue.ToString();
                }

                return true;
            }

            return false;
        }
    }
}
