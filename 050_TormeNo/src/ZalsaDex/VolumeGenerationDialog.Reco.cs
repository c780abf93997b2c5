using System;
using System.Windows.Forms;

using norvaLin.Services.Reconstruction.FBP;
using norvaLin.Utilities.Serialization;

using TordaDex.FBPLib;

namespace ZalsaDex
{
    /// <summary>
    /// The dialog's work with the viewer (its action handler) and the reconstruction: the members
    /// RefreshInformation and OnStartReco call.
    /// </summary>
    public partial class VolumeGenerationDialog
    {
        /// <summary>
        /// The close-up is centred on the viewer's crosshair: m_ZoomCenter is its offset from the
        /// middle of the current volume, as FBPLibVis adds ZoomCenterX/Y/Z to that middle.
        /// </summary>
        private unsafe void SetZoomCenter()
        {
            IVolumeGenerationHost host = CJPlugin.GetHost(m_pActionHandler);
            FBPLibParams volume = new GenericSerializer<FBPLibParams>().FromXmlStringIgnoreParentName(host.GetVolumeDescription());
            double[] crosshair = host.GetCrosshair();
            m_ZoomCenter[0] = crosshair[0] - (volume.VolSizeX * volume.VoxelSizeX * 0.5 + volume.CenterX);
            m_ZoomCenter[1] = crosshair[1] - (volume.VolSizeY * volume.VoxelSizeY * 0.5 + volume.CenterY);
            m_ZoomCenter[2] = crosshair[2] - (volume.VolSizeZ * volume.VoxelSizeZ * 0.5 + volume.CenterZ);
            m_Logger.Debug(String.Format("SetZoomCenter: {0} {1} {2}", m_ZoomCenter[0], m_ZoomCenter[1], m_ZoomCenter[2]));
        }

        /// <summary>
        /// Names of the volumes the viewer holds; a new volume must not take one of them.
        /// </summary>
        private unsafe void GetVolumeNames()
        {
            m_VolumeNames.Clear();
            m_VolumeNames.AddRange(CJPlugin.GetHost(m_pActionHandler).GetVolumeNames());
        }

        /// <summary>
        /// Reconstructs the close-up volume (m_ZoomFactor times the resolution, around the zoom
        /// centre, with MAR when enabled and checked) from the scan's projections, shows its
        /// middle slices and hands it to the viewer. Cancel stops it between two projections.
        /// </summary>
        private unsafe void StartVolumeReconstruction()
        {
            IVolumeGenerationHost host = CJPlugin.GetHost(m_pActionHandler);
            string name = textBoxName.Text.Trim();
            if (name.Length == 0 || m_VolumeNames.Contains(name))
            {
                MessageBox.Show(name.Length == 0 ? "Please enter a name for the new volume." : "A volume named \"" + name + "\" exists already.",
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                textBoxName.Focus();
                return;
            }

            m_IsWorking = true;
            m_IsCanceled = false;
            buttonStartReco.Enabled = false;
            textBoxName.Enabled = false;
            checkBoxMAR.Enabled = false;
            progressBarMain.Value = 0;
            m_FBPLib = new FBPLibVis();
            try
            {
                GenericSerializer<FBPLibParams> serializer = new GenericSerializer<FBPLibParams>();
                FBPLibParams volume = serializer.FromXmlStringIgnoreParentName(host.GetVolumeDescription());
                InputVolumeParams input = new InputVolumeParams();
                input.VolSizeX = volume.VolSizeX;
                input.VolSizeY = volume.VolSizeY;
                input.VolSizeZ = volume.VolSizeZ;
                input.VoxelSizeX = volume.VoxelSizeX;
                input.VoxelSizeY = volume.VoxelSizeY;
                input.VoxelSizeZ = volume.VoxelSizeZ;
                input.CenterX = volume.CenterX;
                input.CenterY = volume.CenterY;
                input.CenterZ = volume.CenterZ;
                input.ZoomFactor = m_ZoomFactor;
                volume.ZoomCenterX = m_ZoomCenter[0];
                volume.ZoomCenterY = m_ZoomCenter[1];
                volume.ZoomCenterZ = m_ZoomCenter[2];
                volume.ZoomFactor = m_ZoomFactor;
                volume.Name = name;
                volume.TimeStamp = DateTime.Now.ToString("yyyyMMddHHmm");

                byte[] mask = (m_IsMAREnabled && checkBoxMAR.Checked) ? host.GetMARVoxelMask() : null;
                m_FBPLib.Initialize(serializer.GetXmlString(volume), input, mask);

                int count = m_FBPLib.Params.ImageInCount;
                for (int i = 0; i < count && !m_IsCanceled; i++)
                {
                    m_FBPLib.ProcessImage(host.GetProjection(i), i);
                    progressBarMain.Value = m_FBPLib.GetProgress();
                    Application.DoEvents();
                }
                if (m_IsCanceled)
                {
                    m_Logger.Info("Volume generation canceled.");
                    progressBarMain.Value = 0;
                    return;
                }

                m_FBPLib.ProcessVolume();
                progressBarMain.Value = m_FBPLib.GetProgress();
                m_VolSize = m_FBPLib.Params.VolSizeZ;
                ushort[][] slices = new ushort[m_VolSize][];
                for (int z = 0; z < m_VolSize; z++)
                {
                    slices[z] = m_FBPLib.GetVolumeSlice(z);
                }
                ShowSlices(slices, m_FBPLib.Params.VolSizeX, m_FBPLib.Params.VolSizeY);
                host.AddVolume(name, serializer.GetXmlString(m_FBPLib.Params), slices);
                m_VolumeNames.Add(name);
                progressBarMain.Value = progressBarMain.Maximum;
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
            finally
            {
                m_FBPLib.Release();
                m_IsWorking = false;
                buttonStartReco.Enabled = true;
                textBoxName.Enabled = true;
                checkBoxMAR.Enabled = m_IsMAREnabled;
                buttonCancel.Enabled = true;
            }
        }

        /// <summary>
        /// Axial middle slice, coronal (x-z at the middle y) and sagittal (y-z at the middle x).
        /// </summary>
        private void ShowSlices(ushort[][] slices, int sizeX, int sizeY)
        {
            int sizeZ = slices.Length;
            ushort[] coronal = new ushort[sizeX * sizeZ];
            ushort[] sagittal = new ushort[sizeY * sizeZ];
            for (int z = 0; z < sizeZ; z++)
            {
                for (int x = 0; x < sizeX; x++)
                {
                    coronal[z * sizeX + x] = slices[z][(sizeY / 2) * sizeX + x];
                }
                for (int y = 0; y < sizeY; y++)
                {
                    sagittal[z * sizeY + y] = slices[z][y * sizeX + sizeX / 2];
                }
            }
            SetImage(imageDisplayAxial, slices[sizeZ / 2], sizeX, sizeY);
            SetImage(imageDisplayCoronal, coronal, sizeX, sizeZ);
            SetImage(imageDisplaySagittal, sagittal, sizeY, sizeZ);
        }

        /// <summary>Shows a width x height slice, stored row by row, in a preview.</summary>
        private static void SetImage(norvaLin.Controls.ImageDisplay display, ushort[] pixels, int width, int height)
        {
            ushort[,] image = new ushort[height, width];
            Buffer.BlockCopy(pixels, 0, image, 0, pixels.Length * sizeof(ushort));
            display.Image = image;
        }
    }
}
