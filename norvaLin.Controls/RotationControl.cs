using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace norvaLin.Controls
{
    /// <summary>
    /// An angle chooser: the value between two buttons that turn it down (left) and up (right) by
    /// Increment, kept within Minimum..Maximum. SwapButtons makes the left button turn up.
    /// </summary>
    public class RotationControl : UserControl
    {
        /// <summary>
        /// These three controls are created only in the constructor.
        /// </summary>
        private readonly Button m_ButtonLeft;
        private readonly Button m_ButtonRight;
        private readonly Label m_LabelValue;
        private decimal m_Value;
        /// <summary>
        /// The default range is -180 to 180 degrees with a step of 1, starting at 0.
        /// </summary>
        private decimal m_Minimum = -180;
        private decimal m_Maximum = 180;
        private decimal m_Increment = 1;
        private int m_DecimalPlaces;
        private bool m_SwapButtons;

        public event EventHandler ValueChanged;

        public RotationControl()
        {
            // The left glyph is the anticlockwise arrow and the right one is the clockwise arrow.
            // SwapButtons swaps the direction, not the glyphs.
            m_ButtonLeft = new Button { Text = "\u21BA", Dock = DockStyle.Left, Width = 32, UseVisualStyleBackColor = true };
            m_ButtonRight = new Button { Text = "\u21BB", Dock = DockStyle.Right, Width = 32, UseVisualStyleBackColor = true };
            m_LabelValue = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            // The sum is clamped before it reaches Value, whose setter throws when out of range.
            // Clicks therefore stop at the bounds. For example, 179.5 + 1 becomes 180.
            m_ButtonLeft.Click += delegate { Value = Clamp(m_Value + (m_SwapButtons ? m_Increment : -m_Increment)); };
            m_ButtonRight.Click += delegate { Value = Clamp(m_Value + (m_SwapButtons ? -m_Increment : m_Increment)); };
            // The Fill label is added first, so it is docked last and takes only the space the two
            // buttons leave.
            Controls.Add(m_LabelValue);
            Controls.Add(m_ButtonLeft);
            Controls.Add(m_ButtonRight);
            Size = new Size(140, 28);
            UpdateLabel();
        }

        public decimal Value
        {
            get { return m_Value; }
            set
            {
                // The range check comes before the equality check. An equal value returns without
                // raising ValueChanged, so the event marks real changes only.
                if (value < m_Minimum || value > m_Maximum)
                    throw new ArgumentOutOfRangeException("value", value, "Value must lie between Minimum and Maximum.");
                if (value == m_Value)
                    return;
                m_Value = value;
                UpdateLabel();
                if (ValueChanged != null)
                    ValueChanged(this, EventArgs.Empty);
            }
        }

        public decimal Minimum
        {
            get { return m_Minimum; }
            // m_Minimum is stored first so that Value's check accepts the new bound. A value below
            // the raised minimum is moved up to it and raises ValueChanged.
            set { m_Minimum = value; if (m_Value < value) Value = value; }
        }

        public decimal Maximum
        {
            get { return m_Maximum; }
            // m_Maximum is stored first so that Value's check accepts the new bound. A value above
            // the lowered maximum is moved down to it.
            set { m_Maximum = value; if (m_Value > value) Value = value; }
        }

        public decimal Increment
        {
            get { return m_Increment; }
            // Increment is used as it stands by the click handlers, and zero leaves Value
            // unchanged.
            set { m_Increment = value; }
        }

        public int DecimalPlaces
        {
            get { return m_DecimalPlaces; }
            // The label is redrawn at once. With 1 place, a Value of 12.34 shows as "12.3°".
            set { m_DecimalPlaces = value; UpdateLabel(); }
        }

        public bool SwapButtons
        {
            get { return m_SwapButtons; }
            // SwapButtons is read on each click, so a change applies from the next click on.
            set { m_SwapButtons = value; }
        }

        private decimal Clamp(decimal v)
        {
            return Math.Max(m_Minimum, Math.Min(m_Maximum, v));
        }

        private void UpdateLabel()
        {
            // The decimal separator follows the current culture.
            m_LabelValue.Text = m_Value.ToString("F" + m_DecimalPlaces, CultureInfo.CurrentCulture) + "\u00B0";
        }
    }
}
