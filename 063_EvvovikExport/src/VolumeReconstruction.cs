/*
 * Reconstructs the volume of one take frame through the FBP library wrapper and hands out its
 * slices as 16-bit little-endian byte arrays. Callers construct it with a frame id, pass a profile
 * to SetSettings, then call Start: PrepareNewVolume runs on the calling thread, reads LibParams
 * via SidexisInterface, applies the profile's resolution, crop, filter and bit settings and
 * initializes the library, then a BackgroundWorker feeds every corrected raw image to the library
 * in ReconstructNewVolume. The shared progress field ties the steps together: -1 marks failure,
 * library callbacks are capped at 99, and only the end of ReconstructNewVolume sets 100, which
 * GetSliceCount and GetSlice require along with no cancellation.
 */
using System;
using System.Diagnostics;
using System.Xml;
using System.ComponentModel;
using norvaLin.Services.Reconstruction.FBP;
using norvaLin.Services.IO;
using Microsoft.VisualBasic.Devices;

using norvaLin.Services.Threading;
using norvaLin.Utilities.Serialization;



namespace Evvovik.Export
{
    public class VolumeReconstruction : IDisposable
    {
        /// <summary>
        /// Assigned by SetSettings and read by PrepareNewVolume and GetSlice, so SetSettings must
        /// be called before Start.
        /// </summary>
        private ExportProfile settings;
        /// <summary>
        /// Percent done, 0 to 100, or -1 after a failure; written by the worker thread and the
        /// library callback, read by GetProgress and the slice accessors.
        /// </summary>
        private int progress;
        /// <summary>
        /// True only when the profile asks for raw binning and the input images are 1024x1024;
        /// decides whether PrepareNewVolume appends the EF filter entry.
        /// </summary>
        private bool rawBinning;
        /// <summary>
        /// Library parameters read from the frame's description and then adjusted; set to null when
        /// the worker loop sees a cancellation.
        /// </summary>
        private FBPLibParams volumeProperties;
        private int takeFrameId;
        private BackgroundWorker backgroundWorker;
        private bool canceled;
        /// <summary>
        /// One wrapper per instance that holds the reconstructed volume; Dispose releases and nulls
        /// it, after which GetSlice returns null.
        /// </summary>
        TordaDex.FBP.FBPLibWrapper m_FBPLib = new TordaDex.FBP.FBPLibWrapper();

        public VolumeReconstruction(int takeFrame)
        {
            takeFrameId = takeFrame;
        }


        public void Dispose()
        {
            if (m_FBPLib != null)
            {
                m_FBPLib.Dispose();
                m_FBPLib = null;
            }
        }

        /// <summary>
        /// Reads the frame's volume description XML, takes the first LibParams element and
        /// deserializes its content as FBPLibParams to classify SequenceID. Any exception,
        /// including a missing LibParams element (the XmlNodeList indexer then gives null), yields
        /// UNKNOWN.
        /// </summary>
        public static ExportProfile.Scanner GetDevice(int takeFrameId)
        {
            ExportProfile.Scanner scanner = ExportProfile.Scanner.UNKNOWN;

            try
            {
                SidexisInterface sx = new SidexisInterface((BackgroundWorker)null);
                sx.SetLogger(ExportLib3D.GetLogger());
                sx.SetLocalization(Properties.Resources.ResourceManager, Properties.Resources.Culture);
                
                string voldata = sx.GetVolumeDataDescription(takeFrameId);
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(voldata);

                XmlNodeList list = doc.GetElementsByTagName("LibParams");
                XmlNode stat = list[0];

                string libparams = stat.InnerXml;

                // The generic serializer expects an FBPLibParams root, so the inner XML of
                // LibParams is wrapped in one.
                libparams = "<FBPLibParams>" + libparams + "</FBPLibParams>";
                FBPLibParams properties = new GenericSerializer<FBPLibParams>().FromXmlStringIgnoreParentName(libparams);

                // Sequence IDs 50000–59999 mean JALNOTRA and 40000–49999 mean GALILEOS. Other positive
                // IDs stay UNKNOWN, and a non-positive ID means GALILEOS.
                if (properties.SequenceID > 0)
                {
                    if (properties.SequenceID >= 50000 && properties.SequenceID < 60000)
                    {
                        scanner = ExportProfile.Scanner.JALNOTRA;
                    }
                    if (properties.SequenceID >= 40000 && properties.SequenceID < 50000)
                    {
                        scanner = ExportProfile.Scanner.GALILEOS;
                    }
                }
                else
                {
                    scanner = ExportProfile.Scanner.GALILEOS;
                }
                ExportLib3D.GetLogger().Debug("Scanner: "+scanner);
            }
            catch (Exception)
            {
                return ExportProfile.Scanner.UNKNOWN;
            }

            return scanner;
        }
        
        /// <summary>
        /// The six crop values are checked as three min/max pairs: each pair must be ordered and
        /// every value must lie in [0,1]; e.g. { 0.2, 0.8, 0, 1, 0, 1 } passes, { 0.8, 0.2, ... }
        /// throws.
        /// </summary>
        public void SetSettings(ExportProfile exset)
        {
            settings = exset;

            if (settings.crop.Length != 6)
            {
                throw new System.ArgumentOutOfRangeException("Exactly 6 volume crop value must be defined.");
            }

            // check, if cropping values are in correct order
            if (settings.crop[0] > settings.crop[1])
            {
                throw new System.ArgumentOutOfRangeException("Volume crop value are in wrong order.");
            }
            if (settings.crop[2] > settings.crop[3])
            {
                throw new System.ArgumentOutOfRangeException("Volume crop value are in wrong order.");
            }
            if (settings.crop[4] > settings.crop[5])
            {
                throw new System.ArgumentOutOfRangeException("Volume crop value are in wrong order.");
            }
            if (settings.crop[0] < 0 || settings.crop[0] > 1 || settings.crop[1] < 0 || settings.crop[1] > 1)
            {
                throw new System.ArgumentOutOfRangeException("Volume crop values must be in range [0;1].");
            }
            if (settings.crop[2] < 0 || settings.crop[2] > 1 || settings.crop[3] < 0 || settings.crop[3] > 1)
            {
                throw new System.ArgumentOutOfRangeException("Volume crop values must be in range [0;1].");
            }
            if (settings.crop[4] < 0 || settings.crop[4] > 1 || settings.crop[5] < 0 || settings.crop[5] > 1)
            {
                throw new System.ArgumentOutOfRangeException("Volume crop values must be in range [0;1].");
            }
  
        }

        /// <summary>
        /// Returns -1 until a reconstruction has completed uncanceled; with vertical binning the
        /// count is already the halved value.
        /// </summary>
        public int GetSliceCount()
        {
            if (volumeProperties == null || progress != 100 || canceled)
            {
                return -1;
            }

            return volumeProperties.VolSizeZ;
        }


        /// <summary>
        /// Produces &lt;FBPParams&gt;&lt;LibParams&gt;...&lt;/LibParams&gt;&lt;/FBPParams&gt;, the
        /// same LibParams shape PrepareNewVolume reads; on any exception the output is the empty
        /// string and the error is logged.
        /// </summary>
        public void GetVolumeProperties(ref string xml)
        {
            try
            {
                string s = new GenericSerializer<FBPLibParams>().GetXmlString(volumeProperties);
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(s);

                xml = doc.GetElementsByTagName("FBPLibParams").Item(0).InnerXml;
                xml = "<FBPParams><LibParams>" + xml + "</LibParams></FBPParams>";
            }
            catch (Exception ex)
            {
                xml = "";
                ExportLib3D.GetLogger().Error("Could not serialize volume properties to xml: "+ex.Message);
            }
        }


        public int GetProgress()
        {
            return progress;
        }

        /// <summary>
        /// Library reports of 100 or more become 99, so only the end of ReconstructNewVolume can
        /// make the slice accessors usable.
        /// </summary>
        private void ProgressReceiver(int progressReceived, string progressDescription)
        {
            if (progressReceived >= 100)
                progressReceived = 99;
            progress = progressReceived;
        }

        /// <summary>
        /// Returns one output slice as row-major pixels, two bytes each with the low byte first, or
        /// null when the reconstruction is not finished, was canceled, the library is disposed or
        /// the index is outside 0..VolSizeZ-1.
        /// </summary>
        public byte[] GetSlice(int index)
        {
            if (volumeProperties == null || progress != 100 || canceled )
            {
                return null;
            }
            if (m_FBPLib == null)
            {
                return null;
            }

            int sliceNumber = (int)index;
            if (sliceNumber < 0 || sliceNumber >= volumeProperties.VolSizeZ)
            {
                return null;
            }

            int sizeX = (int)volumeProperties.VolSizeX;
            int sizeY = (int)volumeProperties.VolSizeY;
            int pixelCount = sizeX * sizeY;

            // 16bit per pixel -> 2 bytes per pixel per slice
            byte[] imageData = new byte[pixelCount * 2];

            // Shift that places the 12-bit values into bitsStored bits: 12 gives 0, 16 gives 4.
            int offset = volumeProperties.BitsStored - 12;

            if (!settings.verticalBinning)
            {
                ushort[] data = new ushort[pixelCount];
                m_FBPLib.getVolumeSlice(sliceNumber, data);

                for (int y = 0; y < sizeY; y++)
                {
                    for (int x = 0; x < sizeX; x++)
                    {
                        ushort pixel = data[y * sizeX + x];
                        // Clamping to 4095 keeps a 4-bit shift inside a ushort: 4095 << 4 = 65520.
                        if (pixel > 4095) pixel = 4095;

                        pixel = (ushort)(pixel << offset);

                        imageData[2 * y * sizeX + 2 * x] = (byte)(pixel & 0x00FF);    // LSB
                        imageData[2 * y * sizeX + 2 * x + 1] = (byte)((pixel & 0xFF00) >> 8); // MSB
                    }
                }
            }
            else
            {

                // With vertical binning, VolSizeZ was halved after library initialization, so
                // output slice i merges library slices 2i and 2i+1 by taking the larger value of
                // each pixel.
                ushort[] data = new ushort[pixelCount];
                ushort[] data2 = new ushort[pixelCount];

                m_FBPLib.getVolumeSlice(sliceNumber * 2, data);
                m_FBPLib.getVolumeSlice(sliceNumber * 2 + 1, data2);

                // Vertical Maximum Filtering, plain version:
                for (int y2 = 0; y2 < sizeY; y2++)
                {
                    for (int x2 = 0; x2 < sizeX; x2++)
                    {
                        uint pixel = data[y2 * sizeX + x2];
                        uint pixel2 = data2[y2 * sizeX + x2];
                        if (pixel > 4095) pixel = 4095;
                        if (pixel2 > 4095) pixel2 = 4095;

                        // The cast back to ushort keeps the shifted value in 16 bits before the
                        // comparison.
                        pixel = (ushort)(pixel << offset);
                        pixel2 = (ushort)(pixel2 << offset);

                        if (pixel2 > pixel)
                            pixel = pixel2;

                        imageData[2 * y2 * sizeX + 2 * x2] = (byte)(pixel & 0x00FF);  // LSB
                        imageData[2 * y2 * sizeX + 2 * x2 + 1] = (byte)((pixel & 0xFF00) >> 8);    // MSB
                    }
                }
            }           

            return imageData;
        }


        /// <summary>
        /// PrepareNewVolume runs synchronously, so its exceptions surface from Start before any
        /// worker thread exists; canceled is reset only after preparation succeeds.
        /// </summary>
        public void Start()
        {
            backgroundWorker = new BackgroundWorker();
            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.WorkerSupportsCancellation = true;
            backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);

            PrepareNewVolume();

            canceled = false;

            backgroundWorker.RunWorkerAsync();
        }


        public void Cancel()
        {
            // The flag is set even without a worker so the slice accessors refuse data;
            // CancelAsync only raises CancellationPending, which the worker checks once per image.
            canceled = true;
            if (backgroundWorker == null)
            {
                return;
            }
            backgroundWorker.CancelAsync();
        }

        /// <summary>
        /// Exceptions are logged here and progress set to -1, so callers polling GetProgress see
        /// the failure.
        /// </summary>
        void backgroundWorker_DoWork(object sender, DoWorkEventArgs ea)
        {
            try
            {
                ReconstructNewVolume();
            }
            catch (Exception ex)
            {
                ExportLib3D.GetLogger().Fatal("Exception during reconstruction: "+ex.Message);
                if (ex.InnerException != null) {
                    ExportLib3D.GetLogger().Fatal("Innerexception: "+ex.InnerException.Message);
                }
                ExportLib3D.GetLogger().Fatal(ex.StackTrace.ToString());
                progress = -1;
            }
        }

        /// <summary>
        /// Builds volumeProperties from the frame's description and the profile, then initializes
        /// the library; throws ApplicationException when no corrected raw images exist or
        /// initialization fails.
        /// </summary>
        protected void PrepareNewVolume()
        {
            progress = 0;

            SidexisInterface sx = new SidexisInterface((BackgroundWorker)null);
            sx.SetLogger(ExportLib3D.GetLogger());
            sx.SetLocalization(Properties.Resources.ResourceManager, Properties.Resources.Culture);


            bool raw = sx.CheckCorrectedRawImages(takeFrameId);
            if (!raw)
            {
                throw new System.ApplicationException("Could not find corrected images for reconstruction.");
            }

            string voldata = sx.GetVolumeDataDescription(takeFrameId);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(voldata);

            XmlNodeList list = doc.GetElementsByTagName("LibParams");
            XmlNode stat = list[0];

            string libparams = stat.InnerXml;

            libparams = "<FBPLibParams>" + libparams + "</FBPLibParams>";
            volumeProperties = new GenericSerializer<FBPLibParams>().FromXmlStringIgnoreParentName(libparams);

            // Update timestamp
            volumeProperties.TimeStamp = DateTime.Now.ToString("yyyyMMddHHmm");
            volumeProperties.RecoVersion = "";
            volumeProperties.RecoServerVersion = "";
            volumeProperties.Description = "Volume exported by ExportLib " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // A CSS sensor type is rewritten to JALNOTRA only for profiles that target the
            // JALNOTRA scanner.
            if (settings.scanner == ExportProfile.Scanner.JALNOTRA &&
                volumeProperties.SensorType == FBPLibParams.ESensorType.CSS)
            {
                volumeProperties.SensorType = FBPLibParams.ESensorType.JALNOTRA;
            }
            volumeProperties.Name = "Exported Volume";


            // If raw binning is set in the profile and the raw images are 1024x1024,
            // the reconstruction is made with binned raws.
            // Binning is made in TordaDex during filtering.

            if (volumeProperties.ImageInSizeX == 1024 && volumeProperties.ImageInSizeY == 1024 && settings.rawBinning)
            {
                rawBinning = true;
            }
            else
            {
                rawBinning = false;
            }


            // ZOV/ROI scaling of reconstructed volume
            double saveVX = volumeProperties.VoxelSizeX;
            double saveVY = volumeProperties.VoxelSizeY;
            double saveVZ = volumeProperties.VoxelSizeZ;
            double saveCenterX = volumeProperties.CenterX;
            double saveCenterY = volumeProperties.CenterY;
            double saveCenterZ = volumeProperties.CenterZ;
            double sizeX = volumeProperties.VolSizeX;
            double sizeY = volumeProperties.VolSizeY;
            double sizeZ = volumeProperties.VolSizeZ;

            // set the new reconstruction resolution (and correct volume size)
            if (settings.resolution != ExportProfile.Resolution.RESOLUTION_ORIGINAL)
            {
                // With RESOLUTION_ORIGINAL this block is skipped, so voxel sizes, centers and
                // sizes stay as read and the crop values are not applied.
                volumeProperties.VoxelSizeX = ExportProfile.dResolution[(int)settings.resolution];
                volumeProperties.VoxelSizeY = ExportProfile.dResolution[(int)settings.resolution];
                volumeProperties.VoxelSizeZ = ExportProfile.dResolution[(int)settings.resolution];

                // The new center is the original center moved by the lower crop fraction of the
                // original extent: crop[0] = 0.25, 400 voxels of 0.2 gives 0.25 * 80 = 20 added to
                // CenterX.
                volumeProperties.CenterX = settings.crop[0] * sizeX * saveVX + saveCenterX;
                volumeProperties.CenterY = settings.crop[2] * sizeY * saveVY + saveCenterY;
                volumeProperties.CenterZ = settings.crop[4] * sizeZ * saveVZ + saveCenterZ;

                // Cropped extent divided by the new voxel size over the zoom factor: crop 0..0.5
                // of 400 * 0.2 = 40 at 0.4 with zoom 1 gives 100 voxels.
                volumeProperties.VolSizeX = (int)((settings.crop[1] - settings.crop[0]) * sizeX * saveVX / (volumeProperties.VoxelSizeX / volumeProperties.ZoomFactor));
                volumeProperties.VolSizeY = (int)((settings.crop[3] - settings.crop[2]) * sizeY * saveVY / (volumeProperties.VoxelSizeY / volumeProperties.ZoomFactor));
                volumeProperties.VolSizeZ = (int)((settings.crop[5] - settings.crop[4]) * sizeZ * saveVZ / (volumeProperties.VoxelSizeZ / volumeProperties.ZoomFactor));
                volumeProperties.ZoomFactor = 1.0;   // must be 1 for ZOV/ROI reconstruction. (Corrected CenterXYZ coordinates, Vox.Sizes and VolSizes are sufficient for FBPLib)
            }

            volumeProperties.FilterDescription = settings.filterDescription;
            volumeProperties.PaddingMode = settings.paddingMode;
            volumeProperties.ParkerWeight = settings.parkerWeighting;
            volumeProperties.ParkerGradientCorrection = settings.parkerGradientCorrection;
            volumeProperties.VoxelCropNumber = settings.voxelCropNumber;
            volumeProperties.VolNormMin = settings.volNormMin;
            volumeProperties.VolNormMax = settings.volNormMax;

            // The slope undoes the bit shift of GetSlice: bitsStored 16 gives 1 / 2^4 = 0.0625.
            volumeProperties.BitsAllocated = 16;
            volumeProperties.BitsStored = settings.bitsStored;
            volumeProperties.RescaleSlope = 1.0 / Math.Pow(2, settings.bitsStored - 12);
            volumeProperties.RescaleIntercept = -1024.0;

            ExportLib3D.GetLogger().Debug("Selected profile: " + new GenericSerializer<ExportProfile>().GetXmlString(settings));

            // Disable parts of the filterchain, if not wanted:
            if (!settings.metalArtifactReduction)
            {
                // Renaming MAR: to XX: also keeps the MAR: check below from fetching a voxel mask.
                volumeProperties.FilterDescription = volumeProperties.FilterDescription.Replace("MAR:", "XX:");
            }

            if (rawBinning)
            {
                // The EF entry is appended only for binned raws.
                volumeProperties.FilterDescription = volumeProperties.FilterDescription + "|EF:1.0:0:1:1";
            }


            if (!settings.contrastOptimization)
            {
                volumeProperties.FilterDescription = volumeProperties.FilterDescription.Replace("CO:", "XX:");
            }
            else
            {
                // Converts valueShift to the normalization range per 12-bit step: min -400, max
                // 1550 gives 1950 / 4096 ≈ 0.476, so a shift of 100 moves both bounds down by
                // about 47.6.
                double CO_valueConvert = (volumeProperties.VolNormMax - volumeProperties.VolNormMin)/4096.0;
                double VolNormMin = volumeProperties.VolNormMin - settings.valueShift * CO_valueConvert;
                double VolNormMax = volumeProperties.VolNormMax - settings.valueShift * CO_valueConvert;


                volumeProperties.VolNormMin = VolNormMin;
                volumeProperties.VolNormMax = VolNormMax;


                // Iterates over a split taken before any edit, so appending to FilterDescription
                // inside the loop does not add new entries to the loop.
                string[] filters = volumeProperties.FilterDescription.Split('|');
                foreach (string f in filters)
                {
                  string[] p = f.Split(':');
                    if (p[0] == "CO")
                    {
                        double co_min = (int)double.Parse(p[1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
                        double co_max = (int)double.Parse(p[2], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
                        double co_mid = (int)double.Parse(p[3], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);

                        // Each matching CO entry is renamed to XX: and a copy with all three
                        // values raised by valueShift is appended: CO:100:200:150 with shift 10
                        // becomes XX:100:200:150 plus |CO:110:210:160.
                        volumeProperties.FilterDescription = volumeProperties.FilterDescription.Replace("CO:", "XX:");
                        volumeProperties.FilterDescription += "|CO:" + (int)(co_min+settings.valueShift) + ":" + (int)(co_max + settings.valueShift) + ":" + (int)(co_mid + settings.valueShift);
                        
                    }
                }
            }


           
            // Total physical memory in GB, used below to decide whether MAR filtering can run
            // without a stored mask.
            ComputerInfo info = new ComputerInfo();
            double memSize = info.TotalPhysicalMemory;
            memSize /= (1024.0 * 1024.0 * 1024.0);
            ExportLib3D.GetLogger().Debug("Physical Memory: " + memSize + "GB");

            if (volumeProperties.FilterDescription.Contains("MAR:"))
            {

                // A stored voxel mask is fetched only when MAR filtering is still part of the
                // filter description.
                byte[] voxelMask = sx.GetVoxelMask(takeFrameId);

                if (voxelMask != null)
                {
                    ExportLib3D.GetLogger().Debug(string.Format("Found MAR voxel mask, size is {0} KByte.", voxelMask.Length / 1024));
                }
                else
                {
                    ExportLib3D.GetLogger().Debug("No MAR voxel mask found.");

                    // Without a stored mask, machines under 3.3 GB have MAR renamed to XX: before
                    // initialization.
                    if (memSize < 3.3)
                    {
                        ExportLib3D.GetLogger().Debug("Warning: physical memory is " + memSize + " GB. You need at least 4GB physical RAM for MAR filtering. Turning MAR filter off.");

                        volumeProperties.FilterDescription = volumeProperties.FilterDescription.Replace("MAR:", "XX:");
                    }
                }
                // The mask is handed to the library even when it is null.
                m_FBPLib.SetMARVoxelMaskData(voxelMask);
            }
  

            ExportLib3D.GetLogger().Debug(string.Format("Initialize FBPLib with parameters: ") + new GenericSerializer<FBPLibParams>().GetXmlString(volumeProperties));

            // A false return is reported as out of memory and aborts Start.
            bool ok = m_FBPLib.InitializeReco(volumeProperties);
            if (!ok)
            {
                throw new System.ApplicationException("Out of memory during initialization of reconstruction module.");
            }


            // Vertical binning halves the slice count. We correct this after FBPLib has been initialized.
            if (settings.verticalBinning)
            {
                volumeProperties.VolSizeZ /= 2;
                volumeProperties.VoxelSizeZ *= 2.0;
            }


            // The receiver is attached after initialization, so later library progress goes
            // through the 99 cap.
            m_FBPLib.SetProgressReceiver(this.ProgressReceiver);
        }

        /// <summary>
        /// Runs on the worker thread: fetches every corrected raw image by index, parses it and
        /// passes it to the library, then post-processes and reads the final parameters back.
        /// </summary>
        protected void ReconstructNewVolume()
        {
            SidexisInterface sx = new SidexisInterface((BackgroundWorker)null);
            sx.SetLogger(ExportLib3D.GetLogger());
            sx.SetLocalization(Properties.Resources.ResourceManager, Properties.Resources.Culture);


            int rawImageNumber = (int)volumeProperties.ImageInCount;
            ExportLib3D.GetLogger().Info(String.Format("Number of corrected images found = {0}", rawImageNumber));

            if (rawImageNumber == 0)
            {
                throw new System.ApplicationException("Could not find corrected images for reconstruction.");
            }

            if (volumeProperties.ImageInCount != rawImageNumber)
            {
                string comment = string.Format("Number of raw images in database ({0}) is unequal to volume raw image number ({1}) !", rawImageNumber, volumeProperties.ImageInCount);
                throw new System.ApplicationException(comment);
            }


            for (var i = 0; i < rawImageNumber; i++)
            {
                // On cancellation volumeProperties is dropped, so the slice accessors return
                // nothing even though the code after the loop still runs.
                if (backgroundWorker.CancellationPending)
                {
                    this.volumeProperties = null;
                    break;
                }

                // Update progress counter
                progress = (int)(i * 1.0 / rawImageNumber * 100);

                // get corrected raw data from SIDEXIS database
                byte[] corrected_raw_data = sx.GetCorrectedRawImage(takeFrameId, i);
                // A missing or unparsable image sets progress to -1 and returns without
                // post-processing.
                if (corrected_raw_data == null)
                {
                    ExportLib3D.GetLogger().Debug("Could not get corrected raw data from SIDEXIS database - maybe the corrected raw data was already deleted?");
                    progress = -1;
                    return;
                }

                // parse corrected raw data (IMG file)
                IMGFileReader imgreader = new IMGFileReader();
                imgreader.Open(corrected_raw_data);
                ushort[] _IMGdata = imgreader.GetImageData();
                if (_IMGdata == null)
                {
                    ExportLib3D.GetLogger().Debug("Could not parse corrected raw data from SIDEXIS database?");
                    progress = -1;
                    return;
                }

                ExportLib3D.GetLogger().Debug(string.Format("Process corrected raw image {0:D3}", i));

                // Images are passed with their index i, in order 0..count-1.
                m_FBPLib.ProcessImage(_IMGdata, i);
            }

            m_FBPLib.DoPostProcessing();

            // Parameters are read back from the library after post-processing, so the vertical
            // binning correction below is applied to those values.
            m_FBPLib.ReadBackParams(volumeProperties);
            // Final correction of vertical binning.
            if (settings.verticalBinning)
            {
                volumeProperties.VolSizeZ /= 2;
                volumeProperties.VoxelSizeZ *= 2.0;
            }
            // Increase progress: This is still a hack, since it might happen, that progress never reaches 100%.
            progress = 100;


        }


        static void Swap(ref ushort foo, ref ushort bar)
        {
            ushort temp = foo;
            foo = bar;
            bar = temp;
        }

        /// <summary>
        /// After the four compare-swaps a is the smallest and d the largest, leaving the two middle
        /// values in b and c: Median(7, 3, 9, 1) leaves b = 7, c = 3 and returns (7 + 3 + 1) / 2 =
        /// 5.
        /// </summary>
        static ushort Median(ushort a, ushort b, ushort c, ushort d)
        {
            // Partial sort on 4 elements:
            if (a > b)
                Swap(ref a, ref b);
            if (c > d)
                Swap(ref c, ref d);
            if (a > c)
                Swap(ref a, ref c);
            if (b > d)
                Swap(ref b, ref d);

            // Middle two values are b and c: We return their mean, rounded upwards.
            return ((ushort)((b + c + 1) / 2));
        }
    } // class




} // namespace
