/*
 * Code-behind for the Yes/No dialog. Yes stores 2 and No stores 3 in Result, then setting
 * DialogResult closes the window, so MessageBoxService's ShowDialog call returns and reads that
 * value. Closing the window without either button leaves Result at 0, which the MessageBoxResult
 * overload reports as Cancel.
 */
using System.Windows;

namespace EVTELIO.Instrumentation.MessageBoxService
{
    /// <summary>
    /// Interaction logic for ModalMessageBoxYesNo.xaml
    /// </summary>
    public partial class ModalMessageBoxYesNo
    {
        public string Text { get; set; }
        public string Details { get; set; }
        public string Caption { get; set; }

        public int Result { get; set; }

        public ModalMessageBoxYesNo()
        {
            InitializeComponent();

            DataContext = this;
        }

        private void ButtonYes_Click(object sender, RoutedEventArgs e)
        {
            Result = 2;
            DialogResult = true;
        }

        private void ButtonNo_Click(object sender, RoutedEventArgs e)
        {
            Result = 3;
            DialogResult = true;
        }
    }
}
