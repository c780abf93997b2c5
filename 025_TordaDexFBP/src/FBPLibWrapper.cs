/*
 * Wraps a native FBP library object that is held through a raw CFBPLib pointer. The constructor
 * allocates and constructs it through NativeFBPLib. Every property, the indexer and ReadBackParams
 * then read or write its fields directly at fixed byte offsets. Results are copied out in bulk
 * through ReadBackParams, or fetched slice by slice with getVolumeSlice. Progress text from native
 * code goes through WrappedProgressReceiver to the managed progress delegate, and disposal follows
 * the standard dispose pattern.
 */
namespace TordaDex.FBP
{
    using norvaLin.Services.Reconstruction.FBP;
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public partial class FBPLibWrapper : IDisposable
    {
        /// <summary>
        /// Mask bytes stored by SetMARVoxelMaskData; the constructor sets this to null, and it
        /// stays null until that method is called.
        /// </summary>
        private byte[] m_MARVoxelMaskData;
        /// <summary>
        /// Managed progress callback that WrappedProgressReceiver forwards to; while it is null,
        /// progress reports are dropped.
        /// </summary>
        private norvaLin.Services.Reconstruction.FBP.ProgressReceiverDelegate m_pRecoManagerProgressReceiver = null;
        private GCHandle m_hWrappedReceiverDelegate;
        /// <summary>
        /// Pointer to the native object, or null if NativeFBPLib.New returned null. The accessors
        /// below dereference it at fixed byte offsets, so those offsets must match the native
        /// layout.
        /// </summary>
        private unsafe CFBPLib* m_pFBPLib;

        public unsafe FBPLibWrapper()
        {
            // Allocation and construction are separate steps, so a Construct that throws can be
            // cleaned up in the finally block. A null allocation skips construction and leaves the
            // wrapper holding a null pointer.
            CFBPLib* pMemory = (CFBPLib*) NativeFBPLib.New(0x518);
            CFBPLib* pFBPLib;
            bool constructed = false;
            try
            {
                if (pMemory == null)
                {
                    pFBPLib = null;
                }
                else
                {
                    pFBPLib = NativeFBPLib.Construct(pMemory);
                }
                // Set only after Construct returns; if Construct throws, the flag stays false and
                // the finally block frees the raw memory before the exception propagates.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeFBPLib.Delete((void*) pMemory);
                }
            }
            this.m_pFBPLib = pFBPLib;
            this.m_MARVoxelMaskData = null;
            // Reports a fixed amount of unmanaged memory to the garbage collector so it weighs the
            // native allocation when scheduling collections.
            GC.AddMemoryPressure((long) 0x10200000L);
        }
        ~FBPLibWrapper()
        {
            // Runs only when Dispose() was not called, because Dispose() suppresses finalization;
            // passing false selects the finalizer teardown path.
            this.Dispose(false);
        }

        public unsafe void ReadBackParams(norvaLin.Services.Reconstruction.FBP.FBPLibParams @params)
        {
            // The version string comes from the assembly running this code, not from the native
            // library.
            @params.RecoVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // Voxel sizes are rounded to three decimals with Math.Round's default
            // round-half-to-even rule, e.g. 0.12345 becomes 0.123; the centers and rotation center
            // below are copied unrounded.
            @params.VoxelSizeX = Math.Round(*((double*) ((byte*) this.m_pFBPLib + 128)), 3);
            @params.VoxelSizeY = Math.Round(*((double*) ((byte*) this.m_pFBPLib + 136)), 3);
            @params.VoxelSizeZ = Math.Round(*((double*) ((byte*) this.m_pFBPLib + 144)), 3);
            @params.CenterX = *((double*) ((byte*) this.m_pFBPLib + 152));
            @params.CenterY = *((double*) ((byte*) this.m_pFBPLib + 160));
            @params.CenterZ = *((double*) ((byte*) this.m_pFBPLib + 168));
            @params.RotationCenterZ = *((double*) ((byte*) this.m_pFBPLib + 192));
            // Volume dimensions are 32-bit ints near the start of the object, apart from the block
            // of doubles read above.
            @params.VolSizeX = *((int*) ((byte*) this.m_pFBPLib + 28));
            @params.VolSizeY = *((int*) ((byte*) this.m_pFBPLib + 32));
            @params.VolSizeZ = *((int*) ((byte*) this.m_pFBPLib + 36));
            // Both flags are single bytes, and any nonzero value reads as true.
            @params.CollimatorAutoclipping = *((byte*) this.m_pFBPLib + 378) != 0;
            @params.VolSizeZAutoclipping = *((byte*) this.m_pFBPLib + 40) != 0;
        }

        /// <summary>
        /// The attribute lets this method catch corrupted-state exceptions under .NET Framework;
        /// disposing is true from Dispose() and false from the finalizer, which picks between the
        /// two teardown paths.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DestroyWrapper();
            }
            else
            {
                this.FinalizeWrapper();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Suppressing finalization after the destroy path keeps the finalizer from running a
            // second teardown.
            GC.SuppressFinalize(this);
        }

        public void SetMARVoxelMaskData(byte[] data)
        {
            // Only the array reference is kept, so later changes the caller makes to the array are
            // seen through this field.
            this.m_MARVoxelMaskData = data;
        }

        /// <summary>
        /// The native result is marshaled as a one-byte bool. The caller supplies and owns the
        /// slice buffer, which is passed straight to NativeFBPLib.GetVolumeSlice.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool getVolumeSlice(int index, ushort* slice)
        {
            return NativeFBPLib.GetVolumeSlice(this.m_pFBPLib, index, slice);
        }

        /// <summary>
        /// Native-facing form of the progress callback. It converts the null-terminated 8-bit
        /// description with the string(sbyte*) constructor and passes a null pointer on as null. It
        /// does nothing when no managed receiver is set.
        /// </summary>
        private unsafe void WrappedProgressReceiver(int progress, sbyte* progressDescription)
        {
            if (this.m_pRecoManagerProgressReceiver != null)
            {
                this.m_pRecoManagerProgressReceiver(progress, (progressDescription == null) ? null : new string(progressDescription));
            }
        }

        /// <summary>
        /// Stored as one byte at offset 417, right after the noise reduction flag at 416; the
        /// setter writes exactly 1 or 0, and the getter treats any nonzero byte as true.
        /// </summary>
        public unsafe bool IsContrastOptimization
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return *((byte*) this.m_pFBPLib + 417) != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((byte*) this.m_pFBPLib + 417) = value ? (byte) 1 : (byte) 0;
            }
        }

        /// <summary>
        /// Indexes a run of doubles starting at offset 424, eight bytes apart: index 2 reads and
        /// writes the double at 424 + 2 × 8 = 440.
        /// </summary>
        [IndexerName("ContrastOptimizationValue")]
        public unsafe double this[int index]
        {
            get
            {
                return *((double*) ((byte*) this.m_pFBPLib + 424) + index);
            }
            set
            {
                *((double*) ((byte*) this.m_pFBPLib + 424) + index) = value;
            }
        }

        /// <summary>
        /// Flag byte at offset 448, read and written the same way as the other boolean settings.
        /// </summary>
        public unsafe bool IsHistogramAdaption
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return *((byte*) this.m_pFBPLib + 448) != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((byte*) this.m_pFBPLib + 448) = value ? (byte) 1 : (byte) 0;
            }
        }

        /// <summary>
        /// Turns on the bilateral filter whose parameters are the doubles at offsets 472, 480 and
        /// 488 and the iteration count at 496.
        /// </summary>
        public unsafe bool IsBilateralFilter
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return *((byte*) this.m_pFBPLib + 468) != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((byte*) this.m_pFBPLib + 468) = value ? (byte) 1 : (byte) 0;
            }
        }

        public unsafe double BilateralFilterSpatialSigma
        {
            get
            {
                return *((double*) ((byte*) this.m_pFBPLib + 472));
            }
            set
            {
                *((double*) ((byte*) this.m_pFBPLib + 472)) = value;
            }
        }

        public unsafe double BilateralFilterRangeSigma
        {
            get
            {
                return *((double*) ((byte*) this.m_pFBPLib + 480));
            }
            set
            {
                *((double*) ((byte*) this.m_pFBPLib + 480)) = value;
            }
        }

        public unsafe double BilateralFilterGamma
        {
            get
            {
                return *((double*) ((byte*) this.m_pFBPLib + 488));
            }
            set
            {
                *((double*) ((byte*) this.m_pFBPLib + 488)) = value;
            }
        }

        /// <summary>
        /// Iteration count stored as a 32-bit int at offset 496, between the last filter double and
        /// the MAR flag at 500.
        /// </summary>
        public unsafe int BilateralFilterIterations
        {
            get
            {
                return *((int*) ((byte*) this.m_pFBPLib + 496));
            }
            set
            {
                *((int*) ((byte*) this.m_pFBPLib + 496)) = value;
            }
        }

        /// <summary>
        /// Metal artifact reduction flag; the float MAR settings that follow fill consecutive
        /// 4-byte slots from offset 504 through 528.
        /// </summary>
        public unsafe bool IsMetalArtifactReduction
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return *((byte*) this.m_pFBPLib + 500) != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((byte*) this.m_pFBPLib + 500) = value ? (byte) 1 : (byte) 0;
            }
        }

        public unsafe float MetalTreshold
        {
            get
            {
                return *((float*) ((byte*) this.m_pFBPLib + 504));
            }
            set
            {
                *((float*) ((byte*) this.m_pFBPLib + 504)) = value;
            }
        }

        public unsafe float MARSoftgrowRadius
        {
            get
            {
                return *((float*) ((byte*) this.m_pFBPLib + 508));
            }
            set
            {
                *((float*) ((byte*) this.m_pFBPLib + 508)) = value;
            }
        }

        public unsafe float MARSoftgrowIntensityLimit
        {
            get
            {
                return *((float*) ((byte*) this.m_pFBPLib + 512));
            }
            set
            {
                *((float*) ((byte*) this.m_pFBPLib + 512)) = value;
            }
        }

        public unsafe float MARBackprojectMaskRadius
        {
            get
            {
                return *((float*) ((byte*) this.m_pFBPLib + 516));
            }
            set
            {
                *((float*) ((byte*) this.m_pFBPLib + 516)) = value;
            }
        }

        public unsafe float MARBackprojectMaskLimit
        {
            get
            {
                return *((float*) ((byte*) this.m_pFBPLib + 520));
            }
            set
            {
                *((float*) ((byte*) this.m_pFBPLib + 520)) = value;
            }
        }

        public unsafe float MARCalculateVoxelWeightsRadius
        {
            get
            {
                return *((float*) ((byte*) this.m_pFBPLib + 524));
            }
            set
            {
                *((float*) ((byte*) this.m_pFBPLib + 524)) = value;
            }
        }

        public unsafe float MARBilateralFilterRangeSigma
        {
            get
            {
                return *((float*) ((byte*) this.m_pFBPLib + 528));
            }
            set
            {
                *((float*) ((byte*) this.m_pFBPLib + 528)) = value;
            }
        }

        /// <summary>
        /// The smoothing flag at offset 400 pairs with the double strength value at 408.
        /// </summary>
        public unsafe bool IsSmoothingFilter
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return *((byte*) this.m_pFBPLib + 400) != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((byte*) this.m_pFBPLib + 400) = value ? (byte) 1 : (byte) 0;
            }
        }

        public unsafe double SmoothingFilterValue
        {
            get
            {
                return *((double*) ((byte*) this.m_pFBPLib + 408));
            }
            set
            {
                *((double*) ((byte*) this.m_pFBPLib + 408)) = value;
            }
        }

        public unsafe bool IsNoiseReductionFilter
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return *((byte*) this.m_pFBPLib + 416) != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((byte*) this.m_pFBPLib + 416) = value ? (byte) 1 : (byte) 0;
            }
        }

        /// <summary>
        /// The slice mode flag sits at offset 399, just before the smoothing flag at 400.
        /// </summary>
        public unsafe bool IsSliceMode
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return *((byte*) this.m_pFBPLib + 399) != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((byte*) this.m_pFBPLib + 399) = value ? (byte) 1 : (byte) 0;
            }
        }

        /// <summary>
        /// Values are set explicitly, so the numbering does not follow declaration order;
        /// default(ClippingMode) is Unknown because its value is 0.
        /// </summary>
        public enum ClippingMode
        {
            Lower = 3,
            NoClipping = 1,
            Unknown = 0,
            Upper = 2
        }

        /// <summary>
        /// Signature matches WrappedProgressReceiver, with the description as a raw sbyte pointer
        /// rather than a string.
        /// </summary>
        private unsafe delegate void WrappedProgressReceiverDelegate(int progress, sbyte* progressDescription);
    }
}
