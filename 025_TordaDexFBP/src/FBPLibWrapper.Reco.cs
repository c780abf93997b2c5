namespace TordaDex.FBP
{
    using norvaLin.Services.Reconstruction.FBP;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The wrapper members its callers (026 FBPLibVis, 063 VolumeReconstruction) use and the
    /// decompiled half lacks: they hand the parameters, projections and progress receiver to the
    /// native engine and release it.
    /// </summary>
    public partial class FBPLibWrapper
    {
        /// <summary>
        /// Stores the volume geometry in the native object (where ReadBackParams reads it) and
        /// prepares the engine; false when the engine cannot take the job.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool InitializeReco(FBPLibParams @params)
        {
            byte* p = (byte*) this.m_pFBPLib;
            *((int*) (p + 28)) = @params.VolSizeX;
            *((int*) (p + 32)) = @params.VolSizeY;
            *((int*) (p + 36)) = @params.VolSizeZ;
            *(p + 40) = @params.VolSizeZAutoclipping ? (byte) 1 : (byte) 0;
            *((double*) (p + 128)) = @params.VoxelSizeX;
            *((double*) (p + 136)) = @params.VoxelSizeY;
            *((double*) (p + 144)) = @params.VoxelSizeZ;
            *((double*) (p + 152)) = @params.CenterX;
            *((double*) (p + 160)) = @params.CenterY;
            *((double*) (p + 168)) = @params.CenterZ;
            *((double*) (p + 192)) = @params.RotationCenterZ;
            *(p + 378) = @params.CollimatorAutoclipping ? (byte) 1 : (byte) 0;
            fixed (byte* mask = this.m_MARVoxelMaskData)
            {
                return NativeFBPLib.InitializeReco(this.m_pFBPLib, @params.ImageInCount, @params.ImageInSizeX, @params.ImageInSizeY,
                    @params.FilterDescription, @params.VolNormMin, @params.VolNormMax, mask,
                    (this.m_MARVoxelMaskData == null) ? 0 : this.m_MARVoxelMaskData.Length);
            }
        }

        /// <summary>
        /// The native engine reports through WrappedProgressReceiver, which forwards to receiver;
        /// the GC handle keeps that delegate alive while the engine holds its pointer.
        /// </summary>
        public unsafe void SetProgressReceiver(ProgressReceiverDelegate receiver)
        {
            this.m_pRecoManagerProgressReceiver = receiver;
            if (!this.m_hWrappedReceiverDelegate.IsAllocated)
            {
                WrappedProgressReceiverDelegate wrapped = new WrappedProgressReceiverDelegate(this.WrappedProgressReceiver);
                this.m_hWrappedReceiverDelegate = GCHandle.Alloc(wrapped);
                NativeFBPLib.SetProgressReceiver(this.m_pFBPLib, Marshal.GetFunctionPointerForDelegate(wrapped));
            }
        }

        public unsafe void ProcessImage(ushort[] image, int index)
        {
            fixed (ushort* pImage = image)
            {
                NativeFBPLib.ProcessImage(this.m_pFBPLib, pImage, index);
            }
        }

        public unsafe void DoPostProcessing()
        {
            NativeFBPLib.DoPostProcessing(this.m_pFBPLib);
        }

        /// <summary>The callers pass a managed array: it is pinned for the native copy.</summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool getVolumeSlice(int index, ushort[] slice)
        {
            fixed (ushort* pSlice = slice)
            {
                return this.getVolumeSlice(index, pSlice);
            }
        }

        private void DestroyWrapper()
        {
            this.FinalizeWrapper();
            if (this.m_hWrappedReceiverDelegate.IsAllocated)
            {
                this.m_hWrappedReceiverDelegate.Free();
            }
            this.m_pRecoManagerProgressReceiver = null;
        }

        private unsafe void FinalizeWrapper()
        {
            if (this.m_pFBPLib != null)
            {
                NativeFBPLib.Delete(this.m_pFBPLib);
                this.m_pFBPLib = null;
                GC.RemoveMemoryPressure((long) 0x10200000L);
            }
        }
    }
}
