/*
 * Code-behind for the single-button dialog that MessageBoxService shows modally before reading
 * Result. Clicking OK records 1 and closes the window. Closing it any other way leaves Result at
 * its default of 0.
 */
using System.Windows;

namespace EVTELIO.Instrumentation.MessageBoxService
{
    /// <summary>
    /// Interaction logic for ModalMessageBoxOk.xaml
    /// </summary>
    public partial class ModalMessageBoxOk : Window
    {
        public string Text { get; set; }
        public string Details { get; set; }
        public string Caption { get; set; }

        public int Result { get; set; }

        public ModalMessageBoxOk()
        {
            InitializeComponent();

            DataContext = this;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            Result = 1;
            this.DialogResult = true;
        }
    }
}
