using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Interop;
using System.Threading;
using System.Globalization;
using System.Security.Permissions;
using System.Diagnostics;

namespace Evvovik.Reporting
{
   /// <summary>
   /// Interaction logic for Window1.xaml
   /// </summary>
   public partial class ReportingDialog : Window, IReportingModule
   {
      // controller of the software
      IImageServer _imageServer;

      // last finding image descriptor used for request
      FindingImageDescriptor _fid;

      // flag that toggles between the practice and the software logo
      int                    iToggleLogo = 0;

      /// <summary>
      /// Constructor. Initializes the window of the dialog.
      /// </summary>
      public ReportingDialog()
      {
         // InitializeComponent must run first, because every control used below is created by it.
         InitializeComponent();

         // collect the image types
         foreach (string s in Enum.GetNames(typeof(FindingImageDescriptor.ImageType)))
            comboBoxType.Items.Add(s);
         // Selecting the first type also raises comboBoxType_SelectionChanged, which sets the
         // slider to 0; the slider already starts at 0, so no X-ray request is made during
         // construction.
         if (comboBoxType.Items.Count > 0)
            comboBoxType.SelectedIndex = 0;

         // show empty image
         uxXRay.Source = ImageToBitmapSource(new Bitmap(400, 200));

         // hide the dialog until it is shown
         uxMainWindow.Visibility = Visibility.Hidden;
      }

      private void btnGetLogo_Click(object sender, RoutedEventArgs e)
      {
         try
         {
            // Throwing here lands in the catch below, so a missing image server is reported in a
            // message box instead of leaving the window.
            if (_imageServer == null)
               throw new NullReferenceException("ImageServer is not initialized.");

            string structurePath = string.Empty;
            System.Drawing.Image logo;

            // decide whether we want practice or software logo
            switch(iToggleLogo)
            {
               // Any value other than 0 or 1 falls back to the practice logo.
               default:
               case 0: structurePath = "/practice/logo.bmp"; break;
               case 1: structurePath = "/software/logo.bmp"; break;
            }

            // switch
            iToggleLogo = 1 - iToggleLogo;

            // get logo
            logo = _imageServer.GetLogo(structurePath);
            uxLogo.Source = ImageToBitmapSource(logo);
         }
         catch(Exception exception)
         {
            MessageBox.Show(exception.ToString(), "Exception");
         }
      }

      /// <summary>
      /// Retrieves an image from the ImageServer. Returns a placeholder image when no image
      /// was returned by the ImageServer.
      /// </summary>
      /// <param name="fid">Image descriptor to use.</param>
      private void GetImage(ref FindingImageDescriptor fid)
      {
         // Callers catch this and show it, so the dialog stays open without an image server.
         if (_imageServer == null)
            throw new NullReferenceException("ImageServer is not initialized.");

         // get image from image server
         _imageServer.GetImage(fid);

         // if no image was delivered, display a placeholder image
         if (fid.image == null)
            fid.image = new Bitmap(fid.imageWidth, fid.imageHeight);

         // if overlays are available, draw them on the image bitmap
         if (!string.IsNullOrEmpty(fid.overlays))
            using (Graphics g = Graphics.FromImage(fid.image))
               using (Font f = new Font("Arial", 8))
               {
                  // The overlay line goes at the top left; the info line in btnGetXRay_Click is
                  // drawn one font height lower so the two do not overlap.
                  string overlay = String.Format("{0}: {1}", fid.imageID, fid.overlays);
                  g.DrawString(overlay, f, Brushes.DarkRed, 5, 5);
               }
      }

      /// <summary>
      /// Retrieves an X-ray image for the selected finding, the supplied type and the requested
      /// center position. On failure, leaves the current image unchanged and displays an error message.
      /// </summary>
      private void btnGetXRay_Click(object sender, RoutedEventArgs e)
      {
         try
         {
            IFinding f = lstFindings.SelectedValue as IFinding;

            _fid = new FindingImageDescriptor();
            // The request is three times the on-screen size, so the Uniform stretch scales the
            // picture down. Before layout ActualHeight and ActualWidth are 0, and the placeholder
            // Bitmap(0, 0) then throws an ArgumentException, which the catch shows.
            _fid.imageHeight = (int)uxXRay.ActualHeight * 3;
            _fid.imageWidth = (int)uxXRay.ActualWidth * 3;
            _fid.imageHorizontalResolution = _fid.imageVerticalResolution = 300;
            _fid.imagePixelFormat = PixelFormat.Format24bppRgb;
            _fid.imageID = 1;

            // without a selection, mark all findings, otherwise the selected ones
            if (f == null)
            {
               // Finding number 0 with every listed finding marked stands for the whole set when
               // nothing is selected.
               _fid.findingNumber = 0;
               List<int> markIDs = new List<int>();
               foreach (IFinding finding in lstFindings.Items)
                  markIDs.Add(finding.ID);
               _fid.findingMarkIDs = markIDs.ToArray();
            }
            else
            {
               _fid.findingNumber = f.ID;
               List<int> markIDs = new List<int>();
               foreach (IFinding finding in lstFindings.SelectedItems)
                  markIDs.Add(finding.ID);
               _fid.findingMarkIDs = markIDs.ToArray();
            }

            // The type names come from Enum.GetNames in the constructor, so this parse always
            // finds a match; ignoreCase only adds tolerance.
            _fid.type = (FindingImageDescriptor.ImageType)Enum.Parse(typeof(FindingImageDescriptor.ImageType), comboBoxType.SelectedValue.ToString(), true);
            _fid.slicePosition = (float)sliderOffset.Value;
            _fid.overlays = null;

            // get image and measure the time
            Stopwatch watch = new Stopwatch();
            watch.Start();
            _imageServer.InitGroup(_fid.findingNumber);
            GetImage(ref _fid);

            // free gui
            _imageServer.ExitGroup();
            watch.Stop();

            // print the image information on the image
            using (Graphics g = Graphics.FromImage(_fid.image))
               using (Font font = new Font("Arial", 8))
               {
                  // Only arguments 0, 1, 3, 5 and 6 appear in the text; 5:N2 follows the culture
                  // set by SetLanguage, for example "2.50" or "2,50".
                  string info = String.Format("{0}x{1} pixel, {3} DPI, offset {5:N2} mm in {6} ms",
                     _fid.imageWidth, _fid.imageHeight, _fid.imagePixelFormat,
                     _fid.imageHorizontalResolution, _fid.imageVerticalResolution,
                     _fid.slicePosition, watch.ElapsedMilliseconds);
                  g.DrawString(info, font, Brushes.CornflowerBlue, 5, 5 + font.Height);
               }

            // show it
            uxXRay.Source = ImageToBitmapSource(_fid.image);
         }
         catch (Exception exception)
         {
            MessageBox.Show(exception.ToString(), "Exception");
         }
      }

      /// <summary>
      /// Demonstrates the assembly of multiple finding images into one.
      /// </summary>
      private void buttonDemo_Click(object sender, RoutedEventArgs e)
      {
         // we gather 7 images
         int slices = 7;

         // slice range of 10mm to each side
         double width = 10;

         // calculate the image sizes in pixel, convert to mm
         double resolutionX = ConvertPixelToMM(uxXRay.ActualWidth / 7 - 5, 96);
         // At an image width of 700 px, 700 / 7 - 5 = 95 px, which is about 25.13 mm at 96 DPI and
         // converts back to 95 px. The 5 px are the gap between tiles.
         double resolutionY = ConvertPixelToMM(uxXRay.ActualHeight / 2 - 5, 96);

         // 3D image size
         double width3D = resolutionY;
         // The 3D view is square, with its side equal to the slice height.
         double height3D = width3D;

         try
         {
            IFinding f = lstFindings.SelectedValue as IFinding;

            // init group
            _imageServer.InitGroup(f.ID);

            // calculate bitmap size
            int bitmapWidth = Math.Max((ConvertMMtoPixel(resolutionX, 96)+5)*slices, ConvertMMtoPixel(height3D, 96));
            // The bitmap holds the slice row, a 5 px gap and the square 3D view below it. Its
            // width is the wider of the seven tiles with gaps, for example (95 + 5) * 7 = 700 px,
            // and the 3D view.
            int bitmapHeight = ConvertMMtoPixel(resolutionY, 96) + 5 + ConvertMMtoPixel(width3D, 96);

            // create bitmap
            Bitmap b = new Bitmap(bitmapWidth, bitmapHeight);

            _fid = new FindingImageDescriptor();
            _fid.findingNumber = f.ID;

            // per default, we get these unless image type is different
            _fid.imagePixelFormat = PixelFormat.Format24bppRgb;
            _fid.type = FindingImageDescriptor.ImageType.Panorama;
            _fid.imageHorizontalResolution = _fid.imageVerticalResolution = 96;
            _fid.imageHeight = ConvertMMtoPixel(resolutionY, 96);
            _fid.imageWidth = ConvertMMtoPixel(resolutionX, 96);

            // mark the selected findings
            List<int> markIDs = new List<int>();
            foreach (IFinding m in lstFindings.SelectedItems)
               markIDs.Add(m.ID);
            _fid.findingMarkIDs = markIDs.ToArray();

            // Image IDs run from 0 for the slices, and the 3D view takes the next ID after the
            // last slice.
            int id = 0;

            // references ids in correct order
            List<int> ids = new List<int>();

            // use an equal offset increment for each X-ray image
            double offset = width / (slices/2);

            // for all slices
            double f_mm = -width;
            // slices / 2 is integer division, 7 / 2 = 3, so the step is 10 / 3, about 3.33 mm. The
            // positions are -10, -6.67, -3.33, 0, 3.33, 6.67 and 10 mm, up to rounding.
            for (int i=0; i < slices; i++)
            {
               _fid.imageID = id++;
               _fid.slicePosition = (float)f_mm;
               GetImage(ref _fid);

               // remember image id
               ids.Add(_fid.imageID);

               // compose bitmap
               using (Graphics g = Graphics.FromImage(b))
                  g.DrawImage(_fid.image, i * (5+ConvertMMtoPixel(resolutionX,96)), 0);

               f_mm += offset;
            }

            // now do 3D MIP
            _fid.type = FindingImageDescriptor.ImageType.Volume3D;
            _fid.imageHeight = ConvertMMtoPixel(height3D, 96);
            _fid.imageWidth = ConvertMMtoPixel(width3D, 96);
            // The 3D request lists the slice IDs in the order they were drawn, left to right.
            _fid.sliceReferenceIDs = ids.ToArray();
            _fid.slicePosition = 0;
            _fid.imageID = id++;

            GetImage(ref _fid);

            // compose bitmap
            using (Graphics g = Graphics.FromImage(b))
               g.DrawImage(_fid.image, 0, 5 + ConvertMMtoPixel(resolutionY,96));

            uxXRay.Source = ImageToBitmapSource(b);
            _imageServer.ExitGroup();
         }
         catch (Exception exception)
         {
            MessageBox.Show(exception.ToString(), "Exception");
         }
      }

      /// <summary>
      /// Converts millimeters to pixel assuming certain dpi resolution.
      /// </summary>
      private int ConvertMMtoPixel(double mm, double dpi)
      {
         // 25.4 mm at 96 DPI gives 96 px. Convert.ToInt32 rounds halves to the even number, so 2.5
         // becomes 2.
         return Convert.ToInt32(mm * dpi / 25.4);
      }

      /// <summary>
      /// Converts pixel into millimeters, assuming a given dpi resolution.
      /// </summary>
      private double ConvertPixelToMM(double pixel, double dpi)
      {
         return 25.4 * pixel / dpi;
      }

      /// <summary>
      /// Converts an image to a bitmap source.
      /// </summary>
      /// <returns>The WPF-adapted image.</returns>
      public BitmapSource ImageToBitmapSource(System.Drawing.Image image)
      {
         // Copying into a new Bitmap gives GetHbitmap a GDI+ bitmap even when an Image of another
         // kind is passed.
         // The BitmapSource holds its own copy of the pixels, so the copy and its GDI handle are
         // released once it is made.
         using (Bitmap b = new Bitmap(image))
         {
            IntPtr handle = b.GetHbitmap();
            try
            {
               return System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(handle, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
               DeleteObject(handle);
            }
         }
      }

      [System.Runtime.InteropServices.DllImport("gdi32.dll")]
      private static extern bool DeleteObject(IntPtr hObject);

      private void lstFindings_SelectionChanged(object sender, SelectionChangedEventArgs e)
      {
         // Running the property lookup again keeps the shown value and the clipboard in step with
         // the selected finding.
         comboBoxStringProperty_SelectionChanged(null, e);
      }

      /// <summary>
      /// Setting the offset to 0 fetches a new image only when the slider was not already at 0.
      /// </summary>
      private void comboBoxType_SelectionChanged(object sender, SelectionChangedEventArgs e)
      {
         sliderOffset.Value = 0;
      }

      /// <summary>
      /// Every slider move fetches a new X-ray, so dragging sends one server request per value
      /// change.
      /// </summary>
      private void sliderOffset_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
      {
         btnGetXRay_Click(null, e);
      }

      private void comboBoxStringProperty_SelectionChanged(object sender, SelectionChangedEventArgs e)
      {
         try
         {
            ComboBoxItem item = comboBoxStringProperty.SelectedValue as ComboBoxItem;

            if (item == null)
               return;

            // get property
            string structurePath = item.Content as string;
            // This text remains when no branch below assigns a value, including a /finding/ path
            // while nothing is selected.
            string result = "(unknown property '" + structurePath + "')";

            if (structurePath != null)
            {
               # region request finding data from visualizer dll
               if (structurePath.StartsWith("/finding/"))
               {
                  // get selected finding
                  IFinding f = lstFindings.SelectedValue as IFinding;
                  if (f != null)
                  {
                     // The checks have no else, so when more than one suffix matches, the last one
                     // wins.
                     if (structurePath.EndsWith("/location.txt")) result = f.Regio;
                     if (structurePath.EndsWith("/shortdescription.txt")) result = f.Title;
                     if (structurePath.EndsWith("/text.txt")) result = f.Description;
                     if (structurePath.EndsWith("/reference.txt")) result = f.Reference;
                     if (structurePath.EndsWith("/id.txt")) result = f.ID.ToString();
                     // Radius and ActiveWorkspace are formatted with the culture set by
                     // SetLanguage.
                     if (structurePath.EndsWith("/radius.txt")) result = f.Radius.ToString();
                     if (structurePath.EndsWith("/activeWorkspace.txt")) result = f.ActiveWorkspace.ToString();
                  }
               }
               #endregion
               # region request data from image server
               else
               {
                  // Paths outside /finding/ are answered by the host, and without an image server
                  // the placeholder text stays.
                  if (_imageServer != null)
                     result = _imageServer.GetString(structurePath);
               }
               #endregion
            }

            // update
            txtString.Text = result;
            txtString.ToolTip = result;
            // Every successful lookup replaces the clipboard contents, including the
            // unknown-property text.
            Clipboard.SetDataObject(result);
         }
         catch(Exception exception)
         {
            MessageBox.Show(exception.ToString(), "Exception");
         }
      }

      #region IReportingModule Members

      /// <summary>
      /// Sets the reference to the image server process object.
      /// </summary>
      /// <param name="imageServer">The ICollection-interface of the image server.</param>
      public void SetImageServer(IImageServer imageServer)
      {
         _imageServer = imageServer;
      }

      /// <summary>
      /// Sets the currently active user interface language.
      /// </summary>
      /// <param name="lcid">The culture id of the currently active user interface culture.</param>
      public void SetLanguage(int lcid)
      {
         // Only the formatting culture changes here; the UI culture used for resource lookups is
         // left as it is.
         System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(lcid);
      }

      /// <summary>
      /// Sets the array of currently known findings.
      /// </summary>
      /// <param name="findings">Array of findings.</param>
      public void SetFindings(IFinding[] findings)
      {
         // set list of available findings
         lstFindings.Items.Clear();
         // A null array throws here. Selecting index 0 below raises the selection event, which
         // fills the property value.
         foreach (IFinding f in findings)
            lstFindings.Items.Add(f);
         if (findings.Length > 0)
            lstFindings.SelectedIndex = 0;
      }

      /// <summary>
      /// Setting arguments for the dialog using xml is not supported.
      /// </summary>
      /// <param name="xmlParameter">Xml parameter set.</param>
      public void SetParameter(string xmlParameter)
      {
         // Hosts must not call this; it always throws.
         throw new NotSupportedException();
      }

      /// <summary>
      /// Shows the dialog window.
      /// </summary>
      /// <param name="hwnd">Handle of the owner window.</param>
      public void ShowReportingDialog(IntPtr hwnd)
      {
         // set owner
         WindowInteropHelper wih = new WindowInteropHelper(uxMainWindow);
         // Giving the dialog the host's window as owner lets CenterOwner place it over that
         // window.
         wih.Owner = hwnd;

         // set startup position
         WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
         uxMainWindow.Visibility = Visibility.Visible;

         // show windows
         ShowDialog();
      }

      /// <summary>
      /// Shows the dialog window with default position.
      /// </summary>
      public void ShowReportingDialog()
      {
         uxMainWindow.Visibility = Visibility.Visible;
         ShowDialog();
      }

      /// <summary>
      /// Sets the data path for storing calibration cubes.
      /// </summary>
      /// <param name="path">Data path.</param>
      public void SetDataPath(string path)
      {
      }
      #endregion
   }
}
