/*
 * Runs a WPF dialog in which the user picks an export profile and adjusts its resolution, its
 * contrast option and, when a positive take frame is given, a crop region in the embedded crop
 * control. UI changes are written straight into the shared selected profile object of
 * Profiles.Instance. The combo box, the radio buttons and the reset button all edit it in memory,
 * OK saves the file, and Cancel reloads the file, discarding those edits. ShowSelectedProfile and
 * ReadSelectedProfile copy settings between the profile and the controls in opposite directions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using norvaLin.Utilities.Logging;

namespace Evvovik.Export
{
    public partial class VolumeExportDialog : Window
    {
        /// <summary>
        /// A value of 0 or less means no take frame: no raw-data check is made and the crop panel
        /// is hidden.
        /// </summary>
        private int takeFrame = 0;
        ExportProfile.Scanner scanner;
        /// <summary>
        /// Result of the raw image check made in the constructor, reported later by
        /// CheckPreconditions.
        /// </summary>
        bool checkPassed = false;

        /// <summary>
        /// Gives the full profile list, not filtered by scanner as the combo box is.
        /// </summary>
        public ObservableCollection<ExportProfile> MyProfiles
        {
            get { return Profiles.Instance.CurrentProfiles; }
        }

        public VolumeExportDialog(int tf, ExportProfile.Scanner sc)
        {
            // Topmost here, reset to false in the Loaded handler, brings the window to the front
            // when it opens without keeping it above other windows afterwards.
            ShowInTaskbar = false;
            Topmost = true;

            Cultures.CultureResources.ParentWindow = this;

            SidexisInterface sid = new SidexisInterface();
            // The UI culture is set before InitializeComponent and Title, so the localized
            // resources they use come from that culture.
            System.Threading.Thread.CurrentThread.CurrentUICulture = sid.GetCultureInfo();

            takeFrame = tf;
            scanner = sc;
            if (takeFrame > 0)
            {
                checkPassed = sid.CheckCorrectedRawImages(takeFrame);
            }
            else
            {
                checkPassed = true;
            }
            
            InitializeComponent();

            Title = Properties.Resources.DialogTitle;
        }

        private void VolumeExportDialogWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Topmost = false;

            // Without a take frame the crop panel is collapsed and the window is made shorter by
            // the panel's height. The OK button is enabled, the sixth help text is moved into the
            // first, and the rest are cleared.
            if (takeFrame <= 0)
            {
                Window win = Window.GetWindow(this);
                win.Height -= volumeCropDialog.Height;
                volumeCropDialog.Visibility = Visibility.Collapsed;
                ((VolumeExportDialog)win).buttonOk.IsEnabled = true;
                HelpText1.Text = HelpText6.Text;
                HelpText2.Text = "";
                HelpText3.Text = "";
                HelpText4.Text = "";
                HelpText5.Text = "";
                HelpText6.Text = "";
            }
            else
            {
                volumeCropDialog.SetTakeFrame(takeFrame);
            }

            // Fills the combo box only once, since Loaded can fire again. With an unknown scanner
            // every profile is listed and ExportProfile.showScanner is set; otherwise only the
            // dialog scanner's profiles are listed.
            if (comboBoxProfile.Items.Count == 0)
            {
                if (scanner == ExportProfile.Scanner.UNKNOWN)
                    ExportProfile.showScanner = true;
                
                foreach(ExportProfile profile in Profiles.Instance.CurrentProfiles)
                {
                    if (scanner == ExportProfile.Scanner.UNKNOWN || profile.scanner == scanner)
                    {
                        comboBoxProfile.Items.Add(profile);
                    }
                }
            
                // The controls are filled from the profile before SelectedItem is set, because
                // setting it raises comboBoxProfile_SelectionChanged. That handler first reads the
                // controls back into the selected profile, so reading unfilled controls would
                // overwrite its settings.
                ShowSelectedProfile();
                comboBoxProfile.SelectedItem = Profiles.Instance.GetSelectedProfileObject();
            }

            // Labels use the current culture's decimal separator, for example 0,16 where a comma
            // is used. With a point separator the binned label reads 0.5 x 0.5 x 1.0.
            System.Globalization.NumberFormatInfo localCultureInfo = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
            radioButtonResolution01.Content = (0.1).ToString(localCultureInfo);
            radioButtonResolution016.Content = (0.16).ToString(localCultureInfo);
            radioButtonResolution02.Content = (0.2).ToString(localCultureInfo);
            radioButtonResolution03.Content = (0.3).ToString(localCultureInfo);
            radioButtonResolution04.Content = (0.4).ToString(localCultureInfo);
            radioButtonResolution05.Content = (0.5).ToString(localCultureInfo);
            radioButtonResolution05VBin.Content = string.Format(localCultureInfo, "{0:0.0} x {0:0.0} x {1:.0}", 0.5, 1.0);
        }

        private void tabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Shows an error message box owned by hwnd when the raw image check failed; 0x10 is the
        /// Win32 error icon style with the default OK button. The stored check result is returned
        /// either way.
        /// </summary>
        public bool CheckPreconditions(IntPtr hwnd)
        {
            if (!checkPassed)
            {
                String msg = Properties.Resources.ResourceManager.GetString("ErrorRawData",
                    Properties.Resources.Culture);
                String title = Properties.Resources.ResourceManager.GetString("DialogTitle",
                    Properties.Resources.Culture);
                Win32MessageBox.MessageBox(hwnd, msg, title, 0x00000010);
                ExportLib3D.GetLogger().Info("Could not find raw data for volume of take frame " + System.Convert.ToString(takeFrame));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the checked resolution and the two check boxes into the selected profile.
        /// verticalBinning is cleared first so that only the binned 0.5 button sets it. That button
        /// maps to the same RESOLUTION_05 value, and the flag tells the two apart. If no button is
        /// checked, the resolution stays as it was.
        /// </summary>
        public void ReadSelectedProfile()
        {
            ExportProfile profile = Profiles.Instance.GetSelectedProfileObject();

            profile.verticalBinning = false; // default
            if (radioButtonResolutionOriginal.IsChecked == true)
                profile.resolution = ExportProfile.Resolution.RESOLUTION_ORIGINAL;
            else if (radioButtonResolution01.IsChecked == true)
                profile.resolution = ExportProfile.Resolution.RESOLUTION_01;
            else if (radioButtonResolution016.IsChecked == true)
                profile.resolution = ExportProfile.Resolution.RESOLUTION_016;
            else if (radioButtonResolution02.IsChecked == true)
                profile.resolution = ExportProfile.Resolution.RESOLUTION_02;
            else if (radioButtonResolution03.IsChecked == true)
                profile.resolution = ExportProfile.Resolution.RESOLUTION_03;
            else if (radioButtonResolution04.IsChecked == true)
                profile.resolution = ExportProfile.Resolution.RESOLUTION_04;
            else if (radioButtonResolution05.IsChecked == true)
                profile.resolution = ExportProfile.Resolution.RESOLUTION_05;
            else if (radioButtonResolution05VBin.IsChecked == true)
            {
                profile.verticalBinning = true;
                profile.resolution = ExportProfile.Resolution.RESOLUTION_05;
            }

            profile.contrastOptimization = checkBoxContrast.IsChecked.Value;
            profile.metalArtifactReduction = checkBoxMAR.IsChecked.Value;
        }

        /// <summary>
        /// Every button is unchecked first so that only the one matching the profile stays on. A
        /// profile with verticalBinning moves the check from the plain 0.5 button to the binned
        /// one. The MAR check box is hidden each time, yet its value is still loaded here and read
        /// back by ReadSelectedProfile.
        /// </summary>
        private void ShowSelectedProfile()
        {
            ExportProfile profile = Profiles.Instance.GetSelectedProfileObject();

            radioButtonResolutionOriginal.IsChecked = false;
            radioButtonResolution01.IsChecked = false;
            radioButtonResolution016.IsChecked = false;
            radioButtonResolution02.IsChecked = false;
            radioButtonResolution03.IsChecked = false;
            radioButtonResolution04.IsChecked = false;
            radioButtonResolution05.IsChecked = false;
            radioButtonResolution05VBin.IsChecked = false;

            if (profile.resolution == ExportProfile.Resolution.RESOLUTION_ORIGINAL)
                radioButtonResolutionOriginal.IsChecked = true;
            if (profile.resolution == ExportProfile.Resolution.RESOLUTION_01)
                radioButtonResolution01.IsChecked = true;
            if (profile.resolution == ExportProfile.Resolution.RESOLUTION_016)
                radioButtonResolution016.IsChecked = true;
            if (profile.resolution == ExportProfile.Resolution.RESOLUTION_02)
                radioButtonResolution02.IsChecked = true;
            if (profile.resolution == ExportProfile.Resolution.RESOLUTION_03)
                radioButtonResolution03.IsChecked = true;
            if (profile.resolution == ExportProfile.Resolution.RESOLUTION_04)
                radioButtonResolution04.IsChecked = true;
            if (profile.resolution == ExportProfile.Resolution.RESOLUTION_05)
                radioButtonResolution05.IsChecked = true;

            if (profile.verticalBinning)
            {
                radioButtonResolution05.IsChecked = false;
                radioButtonResolution05VBin.IsChecked = true;
            }

            checkBoxContrast.IsChecked = profile.contrastOptimization;
            checkBoxMAR.IsChecked = profile.metalArtifactReduction;
            checkBoxMAR.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// The viewer is stopped and the controls are read into the profile before Save, so the
        /// saved file holds the dialog's choices.
        /// </summary>
        private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            volumeCropDialog.Stop(); // stop viewer

            ReadSelectedProfile();

            DialogResult = true;
            Profiles.Instance.Save();

            volumeCropDialog.GetSettings(Profiles.Instance.GetSelectedProfileObject());

            Close();
        }

        /// <summary>
        /// Reset reloads the profiles from the file, dropping every change the dialog made in
        /// memory. No Close call is made because assigning DialogResult closes a window shown with
        /// ShowDialog.
        /// </summary>
        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            volumeCropDialog.Stop(); // stop viewer

            DialogResult = false;
            Profiles.Instance.Reset();
        }

        /// <summary>
        /// Order matters: the controls are first read into the previously selected profile, then
        /// the selection moves and the controls show the new one. The index is looked up in the
        /// full CurrentProfiles list because the combo box may hold only one scanner's profiles, so
        /// its own index would not match. An empty AddedItems, as when the selection is cleared,
        /// changes nothing. Crop limits are reset only once cephDone is set on the crop control.
        /// </summary>
        private void comboBoxProfile_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count < 1)
                return;

            ReadSelectedProfile();
            int selectedProfileIndex = Profiles.Instance.CurrentProfiles.IndexOf((ExportProfile)e.AddedItems[0]);
            Profiles.Instance.SetSelectedProfile(selectedProfileIndex);
            ShowSelectedProfile();

            if (volumeCropDialog.cephDone)
            {
                volumeCropDialog.cropControlSagittal.SetDefaultCropLimits();
                volumeCropDialog.cropControlCoronal.SetDefaultCropLimits();
            }
        }

        /// <summary>
        /// Restores the selected profile from its template, then refreshes the controls and resets
        /// both crop limits so that the crop region starts from the defaults again.
        /// </summary>
        private void buttonResetProfile_Click(object sender, RoutedEventArgs e)
        {
            Profiles.Instance.ResetSelectedProfile();
            ShowSelectedProfile();
            volumeCropDialog.cropControlSagittal.SetDefaultCropLimits();
            volumeCropDialog.cropControlCoronal.SetDefaultCropLimits();
        }

        /// <summary>
        /// Each resolution click is written into the profile at once, then the sagittal and coronal
        /// crop limits return to their defaults.
        /// </summary>
        private void radioButton_Click(object sender, RoutedEventArgs e)
        {
            ReadSelectedProfile();
            volumeCropDialog.cropControlSagittal.SetDefaultCropLimits();
            volumeCropDialog.cropControlCoronal.SetDefaultCropLimits();
        }
    }

    /// <summary>
    /// P/Invoke declaration of the Win32 MessageBox function from user32.dll; it returns the id of
    /// the button that was pressed.
    /// </summary>
    class Win32MessageBox
    {
        [DllImport("user32.dll")]
        public static extern int MessageBox(IntPtr hWnd, String lpText, String lpCaption, uint uType);
    }

}
