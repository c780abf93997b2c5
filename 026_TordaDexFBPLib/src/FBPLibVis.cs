/*
 * Wraps an FBPLibWrapper reconstruction engine for use by COStARVis. Initialize deserializes the
 * XML parameters and derives the output voxel size and center from the input volume geometry. It
 * then passes an optional MAR voxel mask to the engine and registers a progress callback. After
 * that, callers feed projections through ProcessImage, run ProcessVolume, read slices with
 * GetVolumeSlice and finish with Release. The engine and the parameter object are shared across
 * these calls, and m_Progress is updated by the engine's callback.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

using TordaDex.FBP;

using norvaLin.Services.Reconstruction.FBP;
using norvaLin.Utilities.Serialization;
using norvaLin.Utilities.Logging;

namespace TordaDex.FBPLib
{
    /// <summary>
    /// This interface is to bring FBPLib functionality to COStARVis
    /// </summary>
    public class FBPLibVis
    {
        /// <summary>
        /// Starts with a default parameter object so Params is not null before Initialize; the
        /// engine itself is created only in Initialize.
        /// </summary>
        public FBPLibVis()
        {
            m_FBPLib = null;
            m_FBPLibParams = new FBPLibParams();
            m_Logger = new Logger("FBPLibVis");
            m_DebugMode = false;
            m_DebugPath = string.Empty;
            m_Progress = 0;
        }

        /// <summary>
        /// Setup FBP with parameters
        /// <param name="xmlParameters">The serialized params</param>
        /// <param name="pInputVolumeParams">Parameters for the input volume</param>
        /// <param name="voxelMask">On-device voxel mask for MAR</param>
        /// </summary>
        public void Initialize(string xmlParameters, InputVolumeParams pInputVolumeParams, byte[] voxelMask)
        {
            m_Logger.Debug("Initialize Begin.");
            // Each call creates a new engine; Release disposes whichever one is current.
            m_FBPLib = new FBPLibWrapper();
            // The XML parameters replace the defaults entirely; the steps below then overwrite
            // their voxel size and center with values computed from the input volume.
            m_FBPLibParams = new GenericSerializer<FBPLibParams>().FromXmlStringIgnoreParentName(xmlParameters);
            m_Logger.Debug("InitializeReco.");

            if (pInputVolumeParams == null)
            {
                throw new ApplicationException("FBPLibVis::Initialize input parameters not provided.");
            }

            // JALNOTRA datasets are refused before any geometry is computed or the engine is
            // initialized.
            if (m_FBPLibParams.SensorType == FBPLibParams.ESensorType.JALNOTRA)
            {
                m_Logger.Info("Cancelling close-up generation, since we have an JALNOTRA dataset.");
                throw new ApplicationException("Close-up volume not available for JALNOTRA.");
            }

            // Zooming shrinks the voxel: with the default 0.285 and a ZoomFactor of 2, the output
            // voxel is 0.1425 on each axis.
            m_FBPLibParams.VoxelSizeX = pInputVolumeParams.VoxelSizeX / pInputVolumeParams.ZoomFactor;
            m_FBPLibParams.VoxelSizeY = pInputVolumeParams.VoxelSizeY / pInputVolumeParams.ZoomFactor;
            m_FBPLibParams.VoxelSizeZ = pInputVolumeParams.VoxelSizeZ / pInputVolumeParams.ZoomFactor;

            // Midpoint of the input volume in its own coordinates: with the InputVolumeParams
            // defaults, 512 * 0.285 * 0.5 + (-72.96) = 0.
            m_FBPLibParams.CenterX = pInputVolumeParams.VolSizeX * pInputVolumeParams.VoxelSizeX * 0.5 + pInputVolumeParams.CenterX;
            m_FBPLibParams.CenterY = pInputVolumeParams.VolSizeY * pInputVolumeParams.VoxelSizeY * 0.5 + pInputVolumeParams.CenterY;
            m_FBPLibParams.CenterZ = pInputVolumeParams.VolSizeZ * pInputVolumeParams.VoxelSizeZ * 0.5 + pInputVolumeParams.CenterZ;

            // The ZoomCenter values from the XML shift that midpoint to the region being
            // magnified.
            m_FBPLibParams.CenterX = m_FBPLibParams.CenterX + m_FBPLibParams.ZoomCenterX;
            m_FBPLibParams.CenterY = m_FBPLibParams.CenterY + m_FBPLibParams.ZoomCenterY;
            m_FBPLibParams.CenterZ = m_FBPLibParams.CenterZ + m_FBPLibParams.ZoomCenterZ;

            // Steps back by half the output volume's extent, using the output VolSize and the
            // zoomed voxel size; for example, 512 voxels of 0.1425 move the value by 36.48, so the
            // stored Center ends up half an output extent below the zoom target.
            double halfSizeX = m_FBPLibParams.VolSizeX * 0.5;
            m_FBPLibParams.CenterX = m_FBPLibParams.CenterX - m_FBPLibParams.VoxelSizeX * halfSizeX;
            double halfSizeY = m_FBPLibParams.VolSizeY * 0.5;
            m_FBPLibParams.CenterY = m_FBPLibParams.CenterY - m_FBPLibParams.VoxelSizeY * halfSizeY;
            double halfSizeZ = m_FBPLibParams.VolSizeZ * 0.5;
            m_FBPLibParams.CenterZ = m_FBPLibParams.CenterZ - m_FBPLibParams.VoxelSizeZ * halfSizeZ;

            try
            {
                // The mask is set before InitializeReco reads the parameters; without a mask,
                // every "MAR" in the filter description becomes "NOMAR".
                if (voxelMask != null)
                {
                    m_FBPLib.SetMARVoxelMaskData(voxelMask);
                }
                else
                {
                    m_FBPLibParams.FilterDescription = m_FBPLibParams.FilterDescription.Replace("MAR", "NOMAR");
                }

                // A false return throws here, and the general catch below wraps that exception
                // again, so callers see it as the InnerException of another ApplicationException.
                if (!m_FBPLib.InitializeReco(m_FBPLibParams))
                {
                    m_Logger.Error("FBPLibVis InitializeReco Error.");
                    throw new ApplicationException("FBPLibVis InitializeReco Error.");
                }

                // The callback is registered only after a successful initialization; until then,
                // m_Progress keeps its previous value.
                m_FBPLib.SetProgressReceiver(new ProgressReceiverDelegate(ProgressReceiver));
            }
            catch (RuntimeWrappedException ex)
            {
                // RuntimeWrappedException covers thrown objects that do not derive from Exception;
                // both handlers log the message and rethrow it as an ApplicationException.
                m_Logger.Error(string.Format("FBPLibVis InitializeReco Error {0}.", ex.Message));
                throw new ApplicationException("FBPLibVis InitializeReco Error.", ex);
            }
            catch (Exception ex)
            {
                m_Logger.Error(string.Format("FBPLibVis InitializeReco Error {0}.", ex.Message));
                throw new ApplicationException("FBPLibVis InitializeReco Error.", ex);
            }

            m_Logger.Debug("Initialize End.");
        }

        /// <summary>
        /// Input projection image
        /// </summary>
        public void ProcessImage(ushort[] image, int index)
        {
            m_Logger.Debug(string.Format("ProcessImage {0}", index));

            // Debug dumps need both DebugMode and a non-empty DebugPath; each projection is
            // written raw as little-endian ushorts, so index 7 goes to ima_org_007.dat, replacing
            // any existing file.
            if (m_DebugMode && !string.IsNullOrEmpty(m_DebugPath))
            {
                if (!Directory.Exists(m_DebugPath))
                {
                    Directory.CreateDirectory(m_DebugPath);
                }

                FileStream stream = new FileStream(string.Format("{0}\\ima_org_{1:D3}.dat", m_DebugPath, index), FileMode.Create);
                BinaryWriter writer = new BinaryWriter(stream);
                for (int i = 0; i < image.GetLength(0); i++)
                {
                    writer.Write(image[i]);
                }
                writer.Close();
                stream.Close();
            }

            // Requires Initialize to have created the engine; m_FBPLib is null before that and
            // after Release.
            m_FBPLib.ProcessImage(image, index);
        }

        /// <summary>
        /// Do the reconstruction with all projection images
        /// </summary>
        public void ProcessVolume()
        {
            m_Logger.Debug("ProcessVolume");
            m_FBPLib.DoPostProcessing();

            // Fails only when both limits are out of range together: VolNormMax below 0.0001 and
            // VolNormMin above 10000.
            if (m_FBPLibParams.VolNormMax < 0.0001 && m_FBPLibParams.VolNormMin > 10000.0)
            {
                m_Logger.Error("VolNormMin or VolNormMax is undefined ");
                throw new ApplicationException("VolNormMin or VolNormMax is undefined");
            }
        }

        /// <summary>
        /// Get the volume slice
        /// </summary>
        public ushort[] GetVolumeSlice(int index)
        {
            // Holds one XY slice sized from the output parameters, for example 512 x 512 = 262144
            // values, which getVolumeSlice writes into.
            ushort[] slice = new ushort[m_FBPLibParams.VolSizeX * m_FBPLibParams.VolSizeY];
            m_FBPLib.getVolumeSlice(index, slice);
            return slice;
        }

        /// <summary>
        /// Release
        /// </summary>
        public void Release()
        {
            m_Logger.Debug("Release");
            // Setting the field to null after Dispose turns a second Release into a no-op.
            FBPLibWrapper fbpLib = m_FBPLib;
            if (fbpLib != null)
            {
                ((IDisposable)fbpLib).Dispose();
                m_FBPLib = null;
            }
        }

        public int GetProgress()
        {
            return m_Progress;
        }


        public bool DebugMode
        {
            get { return m_DebugMode; }
            set { m_DebugMode = value; }
        }

        public string DebugPath
        {
            get { return m_DebugPath; }
            set { m_DebugPath = value; }
        }

        public FBPLibParams Params
        {
            get { return m_FBPLibParams; }
        }


        private void ProgressReceiver(int progressReceived, string progressDescription)
        {
            // Progress is capped at 99, so a report of 100 from the engine shows as 99 in
            // GetProgress; the description is ignored.
            if (progressReceived >= 100)
            {
                progressReceived = 99;
            }
            m_Progress = progressReceived;
        }

        private Logger m_Logger;

        private int m_Progress;

        private FBPLibWrapper m_FBPLib;
        private FBPLibParams m_FBPLibParams;

        private bool m_DebugMode;
        private bool m_CollimatorAutoclipping;
        private string m_DebugPath;
    }
}
