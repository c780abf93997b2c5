/*
 * Code-behind for the OK/Cancel dialog. Each button stores its code in Result and sets
 * DialogResult, which closes the window and lets MessageBoxService's ShowDialog call return. OK
 * gives 1 and Cancel gives 0, the same value Result keeps if the window is closed without a
 * button.
 */
using System.Windows;

namespace EVTELIO.Instrumentation.MessageBoxService
{
    /// <summary>
    /// Interaction logic for ModalMessageBoxOkCancel.xaml
    /// </summary>
    public partial class ModalMessageBoxOkCancel
    {
        public string Text { get; set; }
        public string Details { get; set; }
        public string Caption { get; set; }

        public int Result { get; set; }

        public ModalMessageBoxOkCancel()
        {
            InitializeComponent();

            DataContext = this;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            Result = 1;
            DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Result = 0;
            DialogResult = true;
        }
    }
}
