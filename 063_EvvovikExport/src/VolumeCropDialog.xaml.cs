/*
 * Shows a crop dialog with two preview projections of a 3D volume: a left-right one in
 * cropControlSagittal and an antero-posterior one in cropControlCoronal. On first load,
 * Window_Loaded sets up both crop controls and starts a BackgroundWorker. The worker's
 * generateCephPreview loads the volume for the frame given by SetTakeFrame and renders both
 * projections as frozen Gray16 bitmaps. backgroundWorker_RunWorkerCompleted then sizes and centres
 * them on the UI thread and enables the owning window's OK button. The completed flag, shared
 * across threads, lets Stop wait for the worker. GetSettings reads the crop limits back into an
 * ExportProfile.
 */
namespace Evvovik.Export
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Imaging;

    public partial class VolumeCropDialog : UserControl
    {
        public VolumeCropDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Set on the first Loaded event so that later Loaded events do not rebuild the controls or
        /// start a second worker.
        /// </summary>
        private bool cephGenerated = false;
        /// <summary>
        /// Becomes true only after both previews have been placed in the crop controls.
        /// </summary>
        public bool cephDone = false;

        /// <summary>
        /// Written by the worker thread and polled by Stop. It is set once the volume data has been
        /// fetched, on an early return, or when the worker throws.
        /// </summary>
        private bool completed = false;

        /// <summary>
        /// Must be set through SetTakeFrame before the control loads. A value of 0 or less makes
        /// the worker return without a result, and the dialog then shows the preview error.
        /// </summary>
        private int takeFrameId = 0;

        BackgroundWorker backgroundWorker;

        public void SetTakeFrame(int takeFrame)
        {
            this.takeFrameId = takeFrame;
        }

        /// <summary>
        /// Both controls write into the same settings.crop. The coronal control writes second, so
        /// any limit that both set ends up with the coronal value.
        /// </summary>
        public void GetSettings(ExportProfile settings)
        {
            this.cropControlSagittal.GetCropLimits(settings.crop);
            this.cropControlCoronal.GetCropLimits(settings.crop);
        }

        public void Stop()
        {
            // CancelAsync only raises CancellationPending and does not interrupt the work, so the
            // loop below still waits on completed.
            this.backgroundWorker.CancelAsync();

            // This busy-waits on whichever thread calls Stop(). It ends only when
            // generateCephPreview or the DoWork exception handler sets completed, and it never
            // ends if no worker was started.
            while (!this.completed)
            {
                System.Threading.Thread.Sleep(100);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs ev)
        {
            // Loaded can fire again when the control is re-shown, so this guard keeps the setup
            // and the worker to a single run.
            if (this.cephGenerated)
            {
                return;
            }
            this.cephGenerated = true;

            //left-right
            this.cropControlSagittal.SetCephType(VolumeCropControl.CephType.LR);
            //antero-posterior
            this.cropControlCoronal.SetCephType(VolumeCropControl.CephType.AP);

            // Both controls start from the same six-value limits, alternating 0 and 1, until
            // SetDefaultCropLimits runs after the previews arrive.
            this.cropControlSagittal.SetCropLimits(new double[] { 0, 1, 0, 1, 0, 1 });
            this.cropControlCoronal.SetCropLimits(new double[] { 0, 1, 0, 1, 0, 1 });
            // Links the controls in both directions, so each one holds a reference to the other.
            this.cropControlCoronal.SetLinkedControl(this.cropControlSagittal);
            this.cropControlSagittal.SetLinkedControl(this.cropControlCoronal);

            //Show progress bar.
            gridProgress.Opacity = 0.0;
            Storyboard s = (Storyboard)this.FindResource("BlendIn");
            s.Begin(this);

            backgroundWorker = new BackgroundWorker();
            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.WorkerSupportsCancellation = true;
            backgroundWorker.DoWork +=
                new DoWorkEventHandler(backgroundWorker_DoWork);
            backgroundWorker.ProgressChanged +=
                new ProgressChangedEventHandler(backgroundWorker_ProgressChanged);
            backgroundWorker.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the UI thread. An exception caught in DoWork leaves e.Result null, so it lands
        /// in the error branch here.
        /// </summary>
        void backgroundWorker_RunWorkerCompleted(
            object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run returns before the fade-out storyboards, so the progress overlay
            // stays visible.
            if (e.Cancelled)
                return;

            if (takeFrameId <= 0 || e.Result == null)
            {
                this.cropControlSagittal.ShowErrorMessage(Evvovik.Export.Properties.Resources.ErrorPreview);
                this.cropControlCoronal.ShowErrorMessage(Evvovik.Export.Properties.Resources.ErrorPreview);
                ExportLib3D.GetLogger().Info("Could not create preview image in crop dialog for takeFrameID " + Convert.ToString(takeFrameId) + ".");
            }
            else
            {
                BitmapSource[] ResultImage = (BitmapSource[])e.Result;

                if (ResultImage.Length < 2)
                {
                    this.cropControlSagittal.ShowErrorMessage(Evvovik.Export.Properties.Resources.ErrorPreview);
                    this.cropControlCoronal.ShowErrorMessage(Evvovik.Export.Properties.Resources.ErrorPreview);
                    ExportLib3D.GetLogger().Info("Could not create preview image in crop dialog for takeFrameID " + Convert.ToString(takeFrameId) + ".");
                }
                else
                {
                    //Fill Canvas as large as possible while maintaining the aspect ratio.
                    double actualcephImageWidthMax = Math.Max(ResultImage[0].Width, ResultImage[1].Width);
                    // Fits both images to one shared height. Example: a 400x300 image box with
                    // previews of 500x400 and 600x400 gives widthMax 600 and a calculated height
                    // of 400*400/600 = 266.7, which is below 300, so the height is 266.7.
                    double calcedImageHeight = this.cropControlSagittal.cephImage.Width * ResultImage[0].Height / actualcephImageWidthMax;
                    double imageHeight = Math.Min(this.cropControlSagittal.cephImage.Height, calcedImageHeight);
                    this.cropControlSagittal.cephImage.Height = imageHeight;
                    this.cropControlCoronal.cephImage.Height = imageHeight;
                    // Each width keeps its own image's aspect ratio. In the example, 266.7*500/400
                    // = 333.3 and 266.7*600/400 = 400.
                    this.cropControlSagittal.cephImage.Width = imageHeight * ResultImage[0].Width / ResultImage[0].Height;
                    this.cropControlCoronal.cephImage.Width = imageHeight * ResultImage[1].Width / ResultImage[1].Height;
                    // Centres the image on its canvas. On a 400-wide canvas, the 333.3-wide image
                    // gets a left offset of 0.5*(400-333.3) = 33.3.
                    Canvas.SetLeft(this.cropControlSagittal.cephImage, 0.5 * (this.cropControlSagittal.cephCanvas.Width - this.cropControlSagittal.cephImage.Width));
                    Canvas.SetTop(this.cropControlSagittal.cephImage, 0.5 * (this.cropControlSagittal.cephCanvas.Height - this.cropControlSagittal.cephImage.Height));
                    Canvas.SetLeft(this.cropControlCoronal.cephImage, 0.5 * (this.cropControlCoronal.cephCanvas.Width - this.cropControlCoronal.cephImage.Width));
                    Canvas.SetTop(this.cropControlCoronal.cephImage, 0.5 * (this.cropControlCoronal.cephCanvas.Height - this.cropControlCoronal.cephImage.Height));

                    this.cropControlSagittal.cephImage.Source = ResultImage[0];
                    this.cropControlCoronal.cephImage.Source = ResultImage[1];

                    // Default limits are applied only after the image sizes and sources are set.
                    this.cropControlSagittal.SetDefaultCropLimits();
                    this.cropControlCoronal.SetDefaultCropLimits();

                    this.cephDone = true;

                    //Update 'original' radio-button content to inculde actual resolution.
                    VolumeExportDialog m = (VolumeExportDialog)System.Windows.Window.GetWindow(this);
                    //=> Enable export button!
                    double resolution = ExportProfile.dResolution[6];
                    // Slot 6 of ExportProfile.dResolution was written by generateCephPreview from
                    // volume.voxelsizeX. The cast requires this control to be hosted in a
                    // VolumeExportDialog.
                    m.radioButtonResolutionOriginal.Content = m.radioButtonResolutionOriginal.Content + " ( " + resolution + " )";
                    m.buttonOk.IsEnabled = true;
                }
            }
            //Fade out of loading... 
            Storyboard s = (Storyboard)this.FindResource("BlendOut");
            s.Begin(this);

            Storyboard s2 = (Storyboard)this.FindResource("BlendOutRect1");
            s2.Begin(this);

            Storyboard s3 = (Storyboard)this.FindResource("BlendOutRect2");
            s3.Begin(this);
        }

        void backgroundWorker_ProgressChanged(
            object sender, ProgressChangedEventArgs e)
        {
            this.progressBar.Value = e.ProgressPercentage;
        }
        /// <summary>
        /// Catches every exception so the worker always finishes. It sets completed so Stop can
        /// return, and it logs the message, any inner message and the stack trace. ev.Result is
        /// left unset.
        /// </summary>
        void backgroundWorker_DoWork(object sender, DoWorkEventArgs ev)
        {
            try
            {
                this.generateCephPreview(sender, ev);
            }
            catch(Exception e)
            {
                this.completed = true;
                ExportLib3D.GetLogger().Fatal("Exception: " + e.Message);
                if (e.InnerException != null && e.InnerException.Message != null)
                {
                    ExportLib3D.GetLogger().Fatal("Innerexception: " + e.InnerException.Message);
                }
                ExportLib3D.GetLogger().Fatal(e.StackTrace.ToString());
            }
        }
        /// <summary>
        /// <title>generateCephPreview</title>
        /// <description>
        /// - Get 3D volume data
        /// - generate A/P and L/R preview as BitmapSource.
        /// </description>
        /// <param name="sender"></param>
        /// <param name="ev"></param>
        unsafe private void generateCephPreview(object sender, DoWorkEventArgs ev)
        {
            // No valid frame means no result, and RunWorkerCompleted shows the error message.
            if (takeFrameId <= 0)
            {
                completed = true;
                return;
            }

            //Get Volume Data
            SidexisInterface s = new SidexisInterface(this.backgroundWorker);
            s.SetLogger(ExportLib3D.GetLogger());
            s.SetLocalization(Evvovik.Export.Properties.Resources.ResourceManager, Evvovik.Export.Properties.Resources.Culture);
            
            // Resets the progress bar to 0 before the volume load starts.
            this.backgroundWorker.ReportProgress(0);            
            SidexisInterface.Volume volume = s.GetVolume(this.takeFrameId, 0, 4);
            
            if (volume == null)
            {
                completed = true;
                return;
            }
            
            norvaLin.Services.Threading.TaskVolume volumeThreadData = new norvaLin.Services.Threading.TaskVolume();
            IntPtr unmanagedSlices = volume.GetUnmanagedSlices();
            // Wraps the unmanaged slice pointers so both projection controllers below read the
            // same voxel data without copying it through managed arrays.
            volumeThreadData.SetData((UInt16 **)unmanagedSlices.ToPointer(), volume.width, volume.height, volume.count, false);
            completed = true;

            //Generate Ceph Preview
            ExportProfile.dResolution[6] = volume.voxelsizeX;

            //LR
            norvaLin.DataController.CephControllerWrapper cephController = new norvaLin.DataController.CephControllerWrapper();
            cephController.SetSlicesParams(volume.width, volume.height, volume.count, volume.voxelsizeX, volume.voxelsizeY, volume.voxelsizeZ);
            cephController.SetVolume(volumeThreadData);
            cephController.SetDefaultValues(norvaLin.DataController.CephType.LR, true);
            cephController.SetFlipped(true);
            
            // Renders the left-right projection. GetResultImage then returns its pixels and fills
            // the width and height through the ref arguments.
            cephController.Compute(volume.voxelsizeX, volume.voxelsizeY, volume.voxelsizeZ, true, true, false);
            int ProfileWidth = 0, ProfileHeight = 0;
            UInt16[] ResultImage = cephController.GetResultImage(ref ProfileWidth, ref ProfileHeight);
           
            //Convert 16 bit [0 - 4095] to [0 - 65535]
            for (uint i = 0; i < ResultImage.Length; ++i)
            {
                // Scales 12-bit values up to the 16-bit range, for example 2048 to 32768 and 4095
                // to 65520. This assumes the input stays within 0..4095.
                ResultImage[i] *= 16;
            }

            // Gray16 uses 16 bits per pixel, so a row of 500 pixels has a stride of (500*16+7)/8 =
            // 1000 bytes.
            int stride = (ProfileWidth * PixelFormats.Gray16.BitsPerPixel + 7) / 8;
            BitmapSource bitmapSource1 = BitmapSource.Create(ProfileWidth, ProfileHeight,
                                                            96, 96, PixelFormats.Gray16, null,
                                                            ResultImage,
                                                            stride);
            // The crop controls receive the voxel spacing and volume dimensions along with the
            // image.
            this.cropControlSagittal.voxelSizeX = volume.voxelsizeX;
            this.cropControlSagittal.voxelSizeY = volume.voxelsizeY;
            this.cropControlSagittal.voxelSizeZ = volume.voxelsizeZ;
            this.cropControlSagittal.volSizeX = volume.width;
            this.cropControlSagittal.volSizeY = volume.height;
            this.cropControlSagittal.volSizeZ = volume.count;
            
            //AP
            cephController = new norvaLin.DataController.CephControllerWrapper();
            cephController.SetSlicesParams(volume.width, volume.height, volume.count, volume.voxelsizeX, volume.voxelsizeY, volume.voxelsizeZ);
            cephController.SetVolume(volumeThreadData);
            cephController.SetDefaultValues(norvaLin.DataController.CephType.AP, true);
            cephController.SetFlipped(true);
            
            cephController.Compute(volume.voxelsizeX, volume.voxelsizeY, volume.voxelsizeZ, true, true, false);
            // The ref size outputs are reset before the second call so they hold only the
            // antero-posterior image size.
            ProfileWidth = 0; 
            ProfileHeight = 0;
            ResultImage = cephController.GetResultImage(ref ProfileWidth, ref ProfileHeight);
           
            //Convert 16 bit [0 - 4095] to [0 - 65535]
            for (uint i = 0; i < ResultImage.Length; ++i)
            {
                ResultImage[i] *= 16;
            }

            stride = (ProfileWidth * PixelFormats.Gray16.BitsPerPixel + 7) / 8;
            BitmapSource bitmapSource2 = BitmapSource.Create(ProfileWidth, ProfileHeight,
                                                            96, 96, PixelFormats.Gray16, null,
                                                            ResultImage,
                                                            stride);
            this.cropControlCoronal.voxelSizeX = volume.voxelsizeX;
            this.cropControlCoronal.voxelSizeY = volume.voxelsizeY;
            this.cropControlCoronal.voxelSizeZ = volume.voxelsizeZ;
            this.cropControlCoronal.volSizeX = volume.width;
            this.cropControlCoronal.volSizeY = volume.height;
            this.cropControlCoronal.volSizeZ = volume.count;

            backgroundWorker.ReportProgress(100);
            ev.Result = new BitmapSource[] { bitmapSource1, bitmapSource2 };
            // The bitmaps were created on the worker thread, so they are frozen so the UI thread
            // can read them in RunWorkerCompleted.
            bitmapSource1.Freeze();
            bitmapSource2.Freeze();

            //Don't forget to release the unmanaged layer pointers!!
            volume.ReleaseUnmanagedSlices(unmanagedSlices);
        }
    }
}
