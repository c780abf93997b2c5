/*
 * A WPF user control whose layout comes from its XAML and which exposes three dependency
 * properties, a text, an image given as a string and a logo visibility flag, so that the dialogs
 * hosting it can set or bind them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace CommonWPFDialogs.Presentation.Common
{
    /// <summary>
    /// Interaction logic for DesignArea.xaml
    /// </summary>
    public partial class DesignArea : UserControl
    {
        /// <summary>
        /// Registered with no metadata, so the default is null and no change callback runs; the
        /// wrapper below only forwards to GetValue and SetValue.
        /// </summary>
        public static readonly DependencyProperty DesignAreaTextProperty =
            DependencyProperty.Register("DesignAreaText", typeof(string), typeof(DesignArea));


        public string DesignAreaText
        {
            get { return (string)GetValue(DesignAreaTextProperty); }
            set { SetValue(DesignAreaTextProperty, value); }
        }

        /// <summary>
        /// The image is typed as a string, not as an image source.
        /// </summary>
        public static readonly DependencyProperty DesignAreaImageProperty =
            DependencyProperty.Register("DesignAreaImage", typeof(string), typeof(DesignArea));
        public string DesignAreaImage
        {
            get { return (string)GetValue(DesignAreaImageProperty); }
            set { SetValue(DesignAreaImageProperty, value); }
        }

        public static readonly DependencyProperty LogoVisibleProperty =
            DependencyProperty.Register("LogoVisible", typeof(bool), typeof(DesignArea));

        public bool LogoVisible
        {
            get { return (bool)GetValue(LogoVisibleProperty); }
            set { SetValue(LogoVisibleProperty, value); }
        }

        public DesignArea()
        {
            InitializeComponent();
            this.Height = double.NaN;
            this.Width = double.NaN; // "NaN" stands for resizable to parent dimensions
            // Assigning false matches the bool default but stores a local value, which takes
            // precedence over style setters for this property.
            LogoVisible = false;
        }
    }
}
