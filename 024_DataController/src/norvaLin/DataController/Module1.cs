/*
 * Lets native volume and image structures read and update managed volume metadata, and manages the
 * native ordered-node container those structures use. Each volume accessor reads a 32-bit GCHandle
 * value stored at offset 8 of a VolumeController, resolves its Target to a VolumeProperties
 * object, and copies fields into caller-owned result buffers, which it returns. AllocGCHandle,
 * SetHandleTarget and GetHandleTarget create that handle, attach the object and read it back, so a
 * handle must be allocated before a target is set. The node helpers build and walk a container
 * whose head node links to itself, and whose iterators hold the owning list at offset 0 and a node
 * at offset 4. CephProperties and PanoramaProperties are plain settable records whose constructors
 * stamp the creation time.
 */
using System;
using norvaLin.DataController;
using TordaDex.Geometry;
using TordaDex.NImage;
using std;

namespace norvaLin.DataController {

/// <summary>
/// Settable record for a cephalometric-style projection: scan identifiers, voxel spacing,
/// projection size, three coordinate triplets, a type, and a flip flag.
/// </summary>
public class CephProperties
{
    /// <summary>
    /// Set by the constructor from local time in the form yyyyMMddHHmm: twelve digits, down to the
    /// minute, with no seconds, so two objects made in the same minute get equal stamps.
    /// </summary>
    public string TimeStamp { get; set; }

    public string Description { get; set; }

    public string ScanID { get; set; }

    public string VolumeID { get; set; }

    public string SourceInfo { get; set; }

    /// <summary>
    /// Only X and Z spacing are stored here; there is no Y property on this record.
    /// </summary>
    public double VoxelSizeX { get; set; }

    public double VoxelSizeZ { get; set; }

    public int ProjSizeX { get; set; }

    public int ProjSizeY { get; set; }

    public double InspectionX { get; set; }

    public double InspectionY { get; set; }

    public double InspectionZ { get; set; }

    public double NormalX { get; set; }

    public double NormalY { get; set; }

    public double NormalZ { get; set; }

    public double UpVecX { get; set; }

    public double UpVecY { get; set; }

    public double UpVecZ { get; set; }

    public CephType Type { get; set; }

    public bool Flipped { get; set; }

    /// <summary>
    /// Starts at 0 in the constructor; nothing in this class computes or updates it.
    /// </summary>
    public int HashCode { get; set; }

    /// <summary>
    /// Uses DateTime.Now, so the stamp follows the machine's local time zone rather than UTC.
    /// </summary>
    public CephProperties()
    {
        DateTime now = DateTime.Now;
        TimeStamp = now.ToString("yyyyMMddHHmm");
        HashCode = 0;
    }
}
/// <summary>
/// Settable record for a panoramic projection: the same identifier, spacing and size fields as
/// CephProperties, plus angle, thickness scale, curve type, a position and a P/Q/R triplet.
/// </summary>
public class PanoramaProperties
{

    public string TimeStamp { get; set; }

    public string Description { get; set; }

    public string ScanID { get; set; }

    public string VolumeID { get; set; }

    public string SourceInfo { get; set; }

    public double VoxelSizeX { get; set; }

    public double VoxelSizeZ { get; set; }

    public int ProjSizeX { get; set; }

    public int ProjSizeY { get; set; }

    public double Angle { get; set; }

    public double ThicknessScale { get; set; }

    public int CurveType { get; set; }

    public double PositionX { get; set; }

    public double PositionY { get; set; }

    public double InspectionP { get; set; }

    public double InspectionQ { get; set; }

    public double InspectionR { get; set; }

    public int HashCode { get; set; }

    /// <summary>
    /// Same initialisation as CephProperties: a minute-precision local-time stamp and HashCode set
    /// to 0.
    /// </summary>
    public PanoramaProperties()
    {
        DateTime now = DateTime.Now;
        TimeStamp = now.ToString("yyyyMMddHHmm");
        HashCode = 0;
    }
}
}
namespace std {

[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.MiscellaneousBits(64)]
[Microsoft.VisualC.DebugInfoInPDB]
internal struct CopyableNative
{
    /// <summary>
    /// Hands both pointers to Module1.CopyNative, which receives the destination first and the
    /// source second.
    /// </summary>
    public static unsafe void CopyFrom(CopyableNative* _This, CopyableNative* _Right)
    {
        Module1.CopyNative(_This, _Right);
    }
}
[Microsoft.VisualC.MiscellaneousBits(64)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct MovableNative
{
    /// <summary>
    /// Hands both pointers to Module1.MoveNative, again with the destination first and the source
    /// second.
    /// </summary>
    public static unsafe void MoveFrom(MovableNative* _This, MovableNative* _Right)
    {
        Module1.MoveNative(_This, _Right);
    }
}
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(64)]
internal struct SwappableNative
{
    public static unsafe void SwapFrom(SwappableNative* _This, SwappableNative* _Right)
    {
    }
}
[Microsoft.VisualC.MiscellaneousBits(64)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct TrivialNative
{
    public static unsafe void AssignFrom(TrivialNative* _This, TrivialNative* _Right)
    {
    }
}
}
internal partial class Module1
{
    /// <summary>
    /// Fills the three-int IndexBuffer as X at offset 0, Y at 4 and Z at 8 from VolSizeX/Y/Z. The
    /// fields are read in Z, Y, X order, and the buffer is zeroed before the real values are
    /// written. For example, a 512×512×300 volume yields {512, 512, 300}. The caller owns result,
    /// and the same pointer is returned so the call can be chained.
    /// </summary>
    internal static unsafe IndexBuffer* GetVolumeSize(VolumeController* controller, IndexBuffer* result)
    {
        // Offset 8 of the controller holds the GCHandle as a 32-bit int. Rebuilding the handle
        // from it gives the VolumeProperties object, and each field read below resolves it again.
        IntPtr intptr0 = new IntPtr(*(int*)((byte*)controller + 8));
        System.Runtime.InteropServices.GCHandle handle0 = (System.Runtime.InteropServices.GCHandle)intptr0;
        VolumeProperties temp0 = (VolumeProperties)handle0.Target;
        int localVar0 = temp0.VolSizeZ;
        IntPtr intptr1 = new IntPtr(*(int*)((byte*)controller + 8));
        System.Runtime.InteropServices.GCHandle handle1 = (System.Runtime.InteropServices.GCHandle)intptr1;
        VolumeProperties temp1 = (VolumeProperties)handle1.Target;
        int localVar1 = temp1.VolSizeY;
        IntPtr intptr2 = new IntPtr(*(int*)((byte*)controller + 8));
        System.Runtime.InteropServices.GCHandle handle2 = (System.Runtime.InteropServices.GCHandle)intptr2;
        VolumeProperties temp2 = (VolumeProperties)handle2.Target;
        int localVar2 = temp2.VolSizeX;
        *(int*)((byte*)result + 0) = (int)0;
        *(int*)((byte*)result + 4) = (int)0;
        *(int*)((byte*)result + 8) = (int)0;
        *(int*)((byte*)result + 0) = (int)localVar2;
        *(int*)((byte*)result + 4) = (int)localVar1;
        *(int*)((byte*)result + 8) = (int)localVar0;
        return result;
    }
    /// <summary>
    /// Same pattern as GetVolumeSize, but with doubles: VoxelSizeX, Y and Z go to offsets 0, 8 and
    /// 16 of the Vector3D.
    /// </summary>
    internal static unsafe Vector3D* GetVoxelSize(VolumeController* controller, Vector3D* result)
    {
        IntPtr intptr0 = new IntPtr(*(int*)((byte*)controller + 8));
        System.Runtime.InteropServices.GCHandle handle0 = (System.Runtime.InteropServices.GCHandle)intptr0;
        VolumeProperties temp0 = (VolumeProperties)handle0.Target;
        double localVar0 = temp0.VoxelSizeZ;
        IntPtr intptr1 = new IntPtr(*(int*)((byte*)controller + 8));
        System.Runtime.InteropServices.GCHandle handle1 = (System.Runtime.InteropServices.GCHandle)intptr1;
        VolumeProperties temp1 = (VolumeProperties)handle1.Target;
        double localVar1 = temp1.VoxelSizeY;
        IntPtr intptr2 = new IntPtr(*(int*)((byte*)controller + 8));
        System.Runtime.InteropServices.GCHandle handle2 = (System.Runtime.InteropServices.GCHandle)intptr2;
        VolumeProperties temp2 = (VolumeProperties)handle2.Target;
        double localVar2 = temp2.VoxelSizeX;
        *(double*)((byte*)result + 0) = 0.0;
        *(double*)((byte*)result + 8) = 0.0;
        *(double*)((byte*)result + 16) = 0.0;
        *(double*)((byte*)result + 0) = localVar2;
        *(double*)((byte*)result + 8) = localVar1;
        *(double*)((byte*)result + 16) = localVar0;
        return result;
    }
    /// <summary>
    /// Writes VoxelValueMin and VoxelValueMax through the two out-pointers, min first. Both
    /// pointers must be writable, because neither is checked for null.
    /// </summary>
    internal static unsafe void GetVoxelValueRange(VolumeController* controller, double* min, double* max)
    {
        IntPtr intptr0 = new IntPtr(*(int*)((byte*)controller + 8));
        System.Runtime.InteropServices.GCHandle handle0 = (System.Runtime.InteropServices.GCHandle)intptr0;
        VolumeProperties temp0 = (VolumeProperties)handle0.Target;
        double localVar0 = temp0.VoxelValueMin;
        *min = localVar0;
        IntPtr intptr1 = new IntPtr(*(int*)((byte*)controller + 8));
        System.Runtime.InteropServices.GCHandle handle1 = (System.Runtime.InteropServices.GCHandle)intptr1;
        VolumeProperties temp1 = (VolumeProperties)handle1.Target;
        double localVar1 = temp1.VoxelValueMax;
        *max = localVar1;
    }
    /// <summary>
    /// Returns the constant 12 without reading controller.
    /// </summary>
    internal static unsafe int GetStructSize(VolumeController* controller)
    {
        return (int)12;
    }
    /// <summary>
    /// Writes ImageInSizeX at offset 0 and ImageInSizeY at offset 4 of the two-int IntSize2, after
    /// zeroing both.
    /// </summary>
    internal static unsafe IntSize2* GetImageInSize(VolumeController* controller, IntSize2* result)
    {
        IntPtr intptr0 = new IntPtr(*(int*)((byte*)controller + 8));
        System.Runtime.InteropServices.GCHandle handle0 = (System.Runtime.InteropServices.GCHandle)intptr0;
        VolumeProperties temp0 = (VolumeProperties)handle0.Target;
        int localVar0 = temp0.ImageInSizeY;
        IntPtr intptr1 = new IntPtr(*(int*)((byte*)controller + 8));
        System.Runtime.InteropServices.GCHandle handle1 = (System.Runtime.InteropServices.GCHandle)intptr1;
        VolumeProperties temp1 = (VolumeProperties)handle1.Target;
        int localVar1 = temp1.ImageInSizeX;
        *(int*)((byte*)result + 0) = (int)0;
        *(int*)((byte*)result + 4) = (int)0;
        *(int*)((byte*)result + 0) = (int)localVar1;
        *(int*)((byte*)result + 4) = (int)localVar0;
        return result;
    }
    /// <summary>
    /// Returns ImageInCount straight from the VolumeProperties object behind the handle.
    /// </summary>
    internal static unsafe int GetImageInCount(VolumeController* controller)
    {
        IntPtr intptr0 = new IntPtr(*(int*)((byte*)controller + 8));
        System.Runtime.InteropServices.GCHandle handle0 = (System.Runtime.InteropServices.GCHandle)intptr0;
        VolumeProperties temp0 = (VolumeProperties)handle0.Target;
        int localVar0 = temp0.ImageInCount;
        return localVar0;
    }
    /// <summary>
    /// Copies CenterX/Y/Z into the result vector at offsets 0, 8 and 16.
    /// </summary>
    internal static unsafe Vector3D* GetCenter(VolumeController* controller, Vector3D* result)
    {
        IntPtr intptr0 = new IntPtr(*(int*)((byte*)controller + 8));
        System.Runtime.InteropServices.GCHandle handle0 = (System.Runtime.InteropServices.GCHandle)intptr0;
        VolumeProperties temp0 = (VolumeProperties)handle0.Target;
        double localVar0 = temp0.CenterZ;
        IntPtr intptr1 = new IntPtr(*(int*)((byte*)controller + 8));
        System.Runtime.InteropServices.GCHandle handle1 = (System.Runtime.InteropServices.GCHandle)intptr1;
        VolumeProperties temp1 = (VolumeProperties)handle1.Target;
        double localVar1 = temp1.CenterY;
        IntPtr intptr2 = new IntPtr(*(int*)((byte*)controller + 8));
        System.Runtime.InteropServices.GCHandle handle2 = (System.Runtime.InteropServices.GCHandle)intptr2;
        VolumeProperties temp2 = (VolumeProperties)handle2.Target;
        double localVar2 = temp2.CenterX;
        *(double*)((byte*)result + 0) = 0.0;
        *(double*)((byte*)result + 8) = 0.0;
        *(double*)((byte*)result + 16) = 0.0;
        *(double*)((byte*)result + 0) = localVar2;
        *(double*)((byte*)result + 8) = localVar1;
        *(double*)((byte*)result + 16) = localVar0;
        return result;
    }
    /// <summary>
    /// Copies ZoomCenterX/Y/Z into the result vector, using the same layout as GetCenter.
    /// </summary>
    internal static unsafe Vector3D* GetZoomCenter(VolumeController* controller, Vector3D* result)
    {
        IntPtr intptr0 = new IntPtr(*(int*)((byte*)controller + 8));
        System.Runtime.InteropServices.GCHandle handle0 = (System.Runtime.InteropServices.GCHandle)intptr0;
        VolumeProperties temp0 = (VolumeProperties)handle0.Target;
        double localVar0 = temp0.ZoomCenterZ;
        IntPtr intptr1 = new IntPtr(*(int*)((byte*)controller + 8));
        System.Runtime.InteropServices.GCHandle handle1 = (System.Runtime.InteropServices.GCHandle)intptr1;
        VolumeProperties temp1 = (VolumeProperties)handle1.Target;
        double localVar1 = temp1.ZoomCenterY;
        IntPtr intptr2 = new IntPtr(*(int*)((byte*)controller + 8));
        System.Runtime.InteropServices.GCHandle handle2 = (System.Runtime.InteropServices.GCHandle)intptr2;
        VolumeProperties temp2 = (VolumeProperties)handle2.Target;
        double localVar2 = temp2.ZoomCenterX;
        *(double*)((byte*)result + 0) = 0.0;
        *(double*)((byte*)result + 8) = 0.0;
        *(double*)((byte*)result + 16) = 0.0;
        *(double*)((byte*)result + 0) = localVar2;
        *(double*)((byte*)result + 8) = localVar1;
        *(double*)((byte*)result + 16) = localVar0;
        return result;
    }
    /// <summary>
    /// Unlike the other accessors, this one does not go through the GCHandle. It reinterprets the
    /// 32-bit value at offset 12 of the controller directly as an ImageHandle pointer.
    /// </summary>
    internal static unsafe ImageHandle* GetImageHandle(VolumeController* controller)
    {
        return (ImageHandle*)(*(int*)((byte*)controller + 12));
    }
    /// <summary>
    /// matIndex picks a matrix in ProjectionMatrices and coeffIndex picks a coefficient within it.
    /// Neither index is range-checked here.
    /// </summary>
    internal static unsafe double GetProjectionMatrixValue(VolumeController* controller, int matIndex, int coeffIndex)
    {
        IntPtr intptr0 = new IntPtr(*(int*)((byte*)controller + 8));
        System.Runtime.InteropServices.GCHandle handle0 = (System.Runtime.InteropServices.GCHandle)intptr0;
        VolumeProperties temp0 = (VolumeProperties)handle0.Target;
        double localVar0 = temp0.ProjectionMatrices[matIndex][coeffIndex];
        return localVar0;
    }
    internal static unsafe Vector3D* GetCrosshair(VolumeController* controller, Vector3D* result)
    {
        IntPtr intptr0 = new IntPtr(*(int*)((byte*)controller + 8));
        System.Runtime.InteropServices.GCHandle handle0 = (System.Runtime.InteropServices.GCHandle)intptr0;
        VolumeProperties temp0 = (VolumeProperties)handle0.Target;
        double localVar0 = temp0.CrosshairZ;
        IntPtr intptr1 = new IntPtr(*(int*)((byte*)controller + 8));
        System.Runtime.InteropServices.GCHandle handle1 = (System.Runtime.InteropServices.GCHandle)intptr1;
        VolumeProperties temp1 = (VolumeProperties)handle1.Target;
        double localVar1 = temp1.CrosshairY;
        IntPtr intptr2 = new IntPtr(*(int*)((byte*)controller + 8));
        System.Runtime.InteropServices.GCHandle handle2 = (System.Runtime.InteropServices.GCHandle)intptr2;
        VolumeProperties temp2 = (VolumeProperties)handle2.Target;
        double localVar2 = temp2.CrosshairX;
        *(double*)((byte*)result + 0) = 0.0;
        *(double*)((byte*)result + 8) = 0.0;
        *(double*)((byte*)result + 16) = 0.0;
        *(double*)((byte*)result + 0) = localVar2;
        *(double*)((byte*)result + 8) = localVar1;
        *(double*)((byte*)result + 16) = localVar0;
        return result;
    }
    /// <summary>
    /// True only when SliceCheckType is neither null nor empty. A whitespace-only string still
    /// counts as present.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasSliceCheckType(VolumeController* controller)
    {
        IntPtr intptr0 = new IntPtr(*(int*)((byte*)controller + 8));
        System.Runtime.InteropServices.GCHandle handle0 = (System.Runtime.InteropServices.GCHandle)intptr0;
        VolumeProperties temp0 = (VolumeProperties)handle0.Target;
        int tempbool0;
        if (!string.IsNullOrEmpty(temp0.SliceCheckType))
        {
            tempbool0 = (int)1;
        }
        else
        {
            tempbool0 = (int)0;
        }
        return tempbool0 != 0;
    }
    /// <summary>
    /// Inverse of GetVoxelSize: reads doubles at offsets 0, 8 and 16 of vs into VoxelSizeX, Y and Z
    /// of the shared VolumeProperties object. Every holder of the same handle sees the change.
    /// </summary>
    internal static unsafe void SetVoxelSize(VolumeController* controller, Vector3D* vs)
    {
        IntPtr intptr0 = new IntPtr(*(int*)((byte*)controller + 8));
        System.Runtime.InteropServices.GCHandle handle0 = (System.Runtime.InteropServices.GCHandle)intptr0;
        VolumeProperties temp0 = (VolumeProperties)handle0.Target;
        temp0.VoxelSizeX = *(double*)((byte*)vs + 0);
        IntPtr intptr1 = new IntPtr(*(int*)((byte*)controller + 8));
        System.Runtime.InteropServices.GCHandle handle1 = (System.Runtime.InteropServices.GCHandle)intptr1;
        VolumeProperties temp1 = (VolumeProperties)handle1.Target;
        temp1.VoxelSizeY = *(double*)((byte*)vs + 8);
        IntPtr intptr2 = new IntPtr(*(int*)((byte*)controller + 8));
        System.Runtime.InteropServices.GCHandle handle2 = (System.Runtime.InteropServices.GCHandle)intptr2;
        VolumeProperties temp2 = (VolumeProperties)handle2.Target;
        temp2.VoxelSizeZ = *(double*)((byte*)vs + 16);
    }
    /// <summary>
    /// Builds an IndexBuffer from three int pointers: *tx goes to offset 0, *ty to 4 and *tz to 8.
    /// The pointers are read only after the buffer is zeroed.
    /// </summary>
    internal static unsafe IndexBuffer* InitIntSize3(IndexBuffer* result, int* tx, int* ty, int* tz)
    {
        *(int*)((byte*)result + 0) = (int)0;
        *(int*)((byte*)result + 4) = (int)0;
        *(int*)((byte*)result + 8) = (int)0;
        *(int*)((byte*)result + 0) = *(int*)((byte*)tx + 0);
        *(int*)((byte*)result + 4) = *(int*)((byte*)ty + 0);
        *(int*)((byte*)result + 8) = *(int*)((byte*)tz + 0);
        return result;
    }
    /// <summary>
    /// Points the iterator at the list's head node, read from offset 4 of the list, and records the
    /// list itself as owner at offset 0.
    /// </summary>
    internal static unsafe NodeList2.iterator* InitListIterator(NodeList2* _This, NodeList2.iterator* result)
    {
        *(int*)((byte*)result + 4) = *(int*)((byte*)_This + 4);
        *(int*)((byte*)result + 0) = (int)_This;
        return result;
    }
    /// <summary>
    /// Allocates a normal GCHandle with a null target and stores its value as a 32-bit int at
    /// offset 0 of the holder. SetHandleTarget fills in the object later.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe GCHandleHolder* AllocGCHandle(GCHandleHolder* result)
    {
        IntPtr intptr0 = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(int*)((byte*)result + 0) = (int)intptr0;
        return result;
    }
    /// <summary>
    /// Rebuilds the handle from the holder and assigns t as its target. The holder must have come
    /// from AllocGCHandle, or the rebuilt handle is not valid.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe GCHandleHolder* SetHandleTarget(GCHandleHolder* result, VolumeProperties t)
    {
        IntPtr intptr0 = new IntPtr(*(int*)((byte*)result + 0));
        System.Runtime.InteropServices.GCHandle handle0 = (System.Runtime.InteropServices.GCHandle)intptr0;
        handle0.Target = t;
        return result;
    }
    /// <summary>
    /// Reads the holder's handle back and casts its Target to VolumeProperties. Before
    /// SetHandleTarget runs, this yields null.
    /// </summary>
    internal static unsafe VolumeProperties GetHandleTarget(GCHandleHolder* result)
    {
        IntPtr intptr0 = new IntPtr(*(int*)((byte*)result + 0));
        System.Runtime.InteropServices.GCHandle handle0 = (System.Runtime.InteropServices.GCHandle)intptr0;
        VolumeProperties localVar0 = (VolumeProperties)handle0.Target;
        return localVar0;
    }
    /// <summary>
    /// Compares two iterators by the node pointer at offset 4. Before that, it requires the left
    /// iterator to have a nonzero owner that matches the right iterator's owner.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsIteratorEqual(NodeList2.const_iterator* left, NodeList2.const_iterator* _Right)
    {
        uint tempint0 = (uint)(*(int*)((byte*)left + 0));
        // A zero owner or mismatched owners routes to _invalid_parameter_noinfo before any
        // comparison takes place.
        if (tempint0 == (uint)0 || (int)tempint0 != *(int*)((byte*)_Right + 0)) _invalid_parameter_noinfo();
        int tempbool0;
        if (*(int*)((byte*)left + 4) == *(int*)((byte*)_Right + 4))
        {
            tempbool0 = (int)1;
        }
        else
        {
            tempbool0 = (int)0;
        }
        return tempbool0 != 0;
    }
    /// <summary>
    /// Applies the same owner check as IsIteratorEqual, then returns true when the node pointers at
    /// offset 4 differ. The second flag only restates the first.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsIteratorNotEqual(NodeList2.const_iterator* left, NodeList2.const_iterator* _Right)
    {
        uint tempint0 = (uint)(*(int*)((byte*)left + 0));
        if (tempint0 == (uint)0 || (int)tempint0 != *(int*)((byte*)_Right + 0)) _invalid_parameter_noinfo();
        int tempbool0;
        if (*(int*)((byte*)left + 4) == *(int*)((byte*)_Right + 4))
        {
            tempbool0 = (int)0;
        }
        else
        {
            tempbool0 = (int)1;
        }
        int tempbool1;
        if (tempbool0 != (int)0)
        {
            tempbool1 = (int)1;
        }
        else
        {
            tempbool1 = (int)0;
        }
        return tempbool1 != 0;
    }
    /// <summary>
    /// Width is the int at offset 20 of the image.
    /// </summary>
    internal static unsafe int GetImageWidth(ImageHandle* image)
    {
        return *(int*)((byte*)image + 20);
    }
    /// <summary>
    /// Height is the int at offset 24, right after the width.
    /// </summary>
    internal static unsafe int GetImageHeight(ImageHandle* image)
    {
        return *(int*)((byte*)image + 24);
    }
    internal static unsafe void DisposeIntSize2(IntSize2* _This)
    {
    }
    /// <summary>
    /// Two-int version of InitIntSize3: *tx goes to offset 0 and *ty to offset 4.
    /// </summary>
    internal static unsafe IntSize2* InitIntSize2(IntSize2* result, int* tx, int* ty)
    {
        *(int*)((byte*)result + 0) = (int)0;
        *(int*)((byte*)result + 4) = (int)0;
        *(int*)((byte*)result + 0) = *(int*)((byte*)tx + 0);
        *(int*)((byte*)result + 4) = *(int*)((byte*)ty + 0);
        return result;
    }
    /// <summary>
    /// Element count is the int at offset 8 of ImageData.
    /// </summary>
    internal static unsafe int GetImageDataCount(ImageData* _This)
    {
        return *(int*)((byte*)_This + 8);
    }
    /// <summary>
    /// The 32-bit value at offset 4 is reinterpreted as a pointer to 16-bit samples.
    /// </summary>
    internal static unsafe ushort* GetImageDataPointer(ImageData* _This)
    {
        return (ushort*)(*(int*)((byte*)_This + 4));
    }
    /// <summary>
    /// Divides component by component, t1 by t2, into result, which is the middle argument. For
    /// example, (6, 9, 4) / (2, 3, 8) gives (3, 3, 0.5). A zero divisor component produces infinity
    /// or NaN under IEEE double rules rather than an exception.
    /// </summary>
    internal static unsafe Offset3D* DivideVector3(Offset3D* t1, Offset3D* result, Offset3D* t2)
    {
        *(double*)((byte*)result + 0) = 0.0;
        *(double*)((byte*)result + 8) = 0.0;
        *(double*)((byte*)result + 16) = 0.0;
        *(double*)((byte*)result + 0) = *(double*)((byte*)t1 + 0) / *(double*)((byte*)t2 + 0);
        *(double*)((byte*)result + 8) = *(double*)((byte*)t1 + 8) / *(double*)((byte*)t2 + 8);
        *(double*)((byte*)result + 16) = *(double*)((byte*)t1 + 16) / *(double*)((byte*)t2 + 16);
        return result;
    }
    /// <summary>
    /// Returns the address of the byte at offset 20 of a node, for reading or writing in place.
    /// </summary>
    internal static unsafe sbyte* GetNodeIsNil(NodeSet._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 20);
    }
    /// <summary>
    /// The byte at offset 21 is set to 1 on the head node by ConstructNodeList, and FreeNodeTree
    /// stops when it finds a nonzero value there.
    /// </summary>
    internal static unsafe sbyte* GetNodeFlag(NodeSet._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 21);
    }
    /// <summary>
    /// Offset 12 is also where GetNodeValuePair starts, so this pointer aliases the first int of
    /// the node's pair.
    /// </summary>
    internal static unsafe int* GetNodeSize(NodeSet._Node* _Pnode)
    {
        return (int*)((byte*)_Pnode + 12);
    }
    /// <summary>
    /// The node's link slots are three 32-bit pointers, at offsets 0, 4 and 8. This method returns
    /// the one at offset 0.
    /// </summary>
    internal static unsafe NodeSet._Node** GetNodeParentSlot(NodeSet._Node* _Pnode)
    {
        return (NodeSet._Node**)_Pnode;
    }
    internal static unsafe NodeSet._Node** GetNodeLeftSlot(NodeSet._Node* _Pnode)
    {
        return (NodeSet._Node**)((byte*)_Pnode + 4);
    }
    internal static unsafe NodeSet._Node** GetNodeRightSlot(NodeSet._Node* _Pnode)
    {
        return (NodeSet._Node**)((byte*)_Pnode + 8);
    }
    /// <summary>
    /// Creates the head node and stores it at offset 4 of the list. It sets the head's flag byte at
    /// offset 21 to 1 and points all three link slots at the head itself, then sets the count at
    /// offset 8 to 0. An empty list is therefore a lone self-linked head. _Parg and _Al are not
    /// read.
    /// </summary>
    internal static unsafe NodeList2* ConstructNodeList(NodeList2* result, Allocator* _Parg, NativeSetHandle* _Al)
    {
        NodeSet._Node* localVar0 = CreateHeadNode(result);
        NodeSet._Node* tempaddr0 = localVar0;
        *(int*)((byte*)result + 4) = (int)tempaddr0;
        *(sbyte*)((byte*)tempaddr0 + 21) = (sbyte)1;
        *(int*)((byte*)tempaddr0 + 4) = (int)tempaddr0;
        *(int*)((byte*)tempaddr0 + 0) = (int)tempaddr0;
        *(int*)((byte*)tempaddr0 + 8) = (int)tempaddr0;
        *(int*)((byte*)result + 8) = (int)0;
        return result;
    }
    /// <summary>
    /// The iterator's node is whatever FindLowerBound returns for the key, with no further key
    /// comparison here. The owner is set only after _This passes the null check.
    /// </summary>
    internal static unsafe NodeList2.iterator* FindIterator(NodeList2* _This, NodeList2.iterator* result, int* _Keyval)
    {
        NodeSet._Node* localVar0 = FindLowerBound(_This, _Keyval);
        *(int*)((byte*)result + 0) = (int)0;
        *(int*)((byte*)result + 4) = (int)localVar0;
        if (_This == null) _invalid_parameter_noinfo();
        *(int*)((byte*)result + 0) = (int)_This;
        return result;
    }
    /// <summary>
    /// Returns the head node pointer stored at offset 4 of the list, reinterpreted as a node slot
    /// pointer.
    /// </summary>
    internal static unsafe NodeSet._Node** GetListHead(NodeList2* _This)
    {
        return (NodeSet._Node**)(*(int*)((byte*)_This + 4));
    }
    /// <summary>
    /// Address of the head node's slot at offset 8.
    /// </summary>
    internal static unsafe NodeSet._Node** GetListRightSlot(NodeList2* _This)
    {
        return (NodeSet._Node**)(*(int*)((byte*)_This + 4) + 8);
    }
    /// <summary>
    /// Address of the head node's slot at offset 4.
    /// </summary>
    internal static unsafe NodeSet._Node** GetListLeftSlot(NodeList2* _This)
    {
        return (NodeSet._Node**)(*(int*)((byte*)_This + 4) + 4);
    }
    internal static unsafe NativeSetHandle* GetAllocatorSelf(NativeSetHandle* _This)
    {
        return _This;
    }
    /// <summary>
    /// Frees exactly one node with delete; count is not read.
    /// </summary>
    internal static unsafe void DeallocateNode(NodeAllocator* _This, NodeSet._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }
    internal static unsafe void NoOpDestroyNode(NodeAllocator* _This, NodeSet._Node* _Ptr)
    {
    }
    /// <summary>
    /// Sets the node first and, after _Plist passes the null check, records _Plist as the owner at
    /// offset 0.
    /// </summary>
    internal static unsafe NodeList2.iterator* InitIterator(NodeList2.iterator* result, NodeSet._Node* _Pnode, NodeList2* _Plist)
    {
        *(int*)((byte*)result + 0) = (int)0;
        *(int*)((byte*)result + 4) = (int)_Pnode;
        if (_Plist == null) _invalid_parameter_noinfo();
        *(int*)((byte*)result + 0) = (int)_Plist;
        return result;
    }
    /// <summary>
    /// Releases through the const-iterator path, since both iterator kinds share the owner-and-node
    /// layout.
    /// </summary>
    internal static unsafe NodeList2.iterator* DestroyIterator2(NodeList2.iterator* result)
    {
        ReleaseConstIterator((NodeList2.const_iterator*)result);
        return result;
    }
    /// <summary>
    /// The node pointer lives at offset 4 of a const iterator.
    /// </summary>
    internal static unsafe NodeSet._Node* GetConstIteratorNode(NodeList2.const_iterator* _This)
    {
        return (NodeSet._Node*)(*(int*)((byte*)_This + 4));
    }
    /// <summary>
    /// Copies the int key into offset 0 and the 32-bit controller pointer into offset 4 of the
    /// pair.
    /// </summary>
    internal static unsafe NodePair* MakeNodePair(NodePair* result, int* _Val1, VolumeController** _Val2)
    {
        *(int*)((byte*)result + 0) = *(int*)((byte*)_Val1 + 0);
        *(int*)((byte*)result + 4) = *(int*)((byte*)_Val2 + 0);
        return result;
    }
    /// <summary>
    /// Zeroes both ints of the point.
    /// </summary>
    internal static unsafe IntPoint* ResetIntPoint(IntPoint* result)
    {
        *(int*)((byte*)result + 0) = (int)0;
        *(int*)((byte*)result + 4) = (int)0;
        return result;
    }
    internal static unsafe void DisposeIntPoint(IntPoint* _This)
    {
    }
    /// <summary>
    /// A node's stored pair begins at offset 12, after the three link slots.
    /// </summary>
    internal static unsafe NodePair* GetNodeValuePair(NodeSet._Node* _Pnode)
    {
        return (NodePair*)((byte*)_Pnode + 12);
    }
    /// <summary>
    /// Element count is the int at offset 8 of the list. ConstructNodeList sets it to 0.
    /// </summary>
    internal static unsafe uint GetListSize(NodeList2* _This)
    {
        int tempint0 = *(int*)((byte*)_This + 8);
        return (uint)tempint0;
    }
    internal static unsafe AllocatorRebind* ConstructAllocatorRebind(AllocatorRebind* result, Allocator* _Parg, NativeSetHandle* _Al)
    {
        return result;
    }
    internal static unsafe int* GetNodePairFirst(NodePair* _Val)
    {
        return (int*)_Val;
    }
    internal static unsafe NativeSetHandle* AssignAllocator(NativeSetHandle* _This, NativeSetHandle* _Right)
    {
        return _This;
    }
    internal static unsafe void ReleaseNodeSlot(NodeTraits* _This, NodeSet._Node** _Ptr)
    {
    }
    /// <summary>
    /// Clears both owner and node, leaving an iterator that IsIteratorEqual would reject because
    /// its owner is zero.
    /// </summary>
    internal static unsafe NodeList2.iterator* ResetIterator(NodeList2.iterator* result)
    {
        *(int*)((byte*)result + 0) = (int)0;
        *(int*)((byte*)result + 4) = (int)0;
        return result;
    }
    internal static unsafe NodeList2.iterator* DestroyIteratorChecked(NodeList2.iterator* result)
    {
        ReleaseConstIteratorChecked((NodeList2.const_iterator*)result);
        return result;
    }
    /// <summary>
    /// Const version of InitIterator, with the same order: node, null check, then owner.
    /// </summary>
    internal static unsafe NodeList2.const_iterator* InitConstIterator(NodeList2.const_iterator* result, NodeSet._Node* _Pnode, NodeList2* _Plist)
    {
        *(int*)((byte*)result + 0) = (int)0;
        *(int*)((byte*)result + 4) = (int)_Pnode;
        if (_Plist == null) _invalid_parameter_noinfo();
        *(int*)((byte*)result + 0) = (int)_Plist;
        return result;
    }
    internal static unsafe NodeList2.const_iterator* DestroyConstIterator2(NodeList2.const_iterator* result)
    {
        ReleaseConstIterator(result);
        return result;
    }
    /// <summary>
    /// Sets the single counter int to 0.
    /// </summary>
    internal static unsafe NodeCounter* ResetNodeCounter(NodeCounter* result)
    {
        *(int*)((byte*)result + 0) = (int)0;
        return result;
    }
    /// <summary>
    /// Returns a fixed element limit without reading the list.
    /// </summary>
    internal static unsafe uint GetMaxListSize(NodeList2* _This)
    {
        return (uint)536870911;
    }
    internal static unsafe KeyCompare* ConstructKeyCompare(KeyCompare* result, Allocator* _Parg, NativeSetHandle* _Al)
    {
        return result;
    }
    internal static unsafe NodeList2.const_iterator* ResetConstIterator2(NodeList2.const_iterator* result)
    {
        *(int*)((byte*)result + 0) = (int)0;
        *(int*)((byte*)result + 4) = (int)0;
        return result;
    }
    internal static unsafe NodeList2.const_iterator* DestroyConstIteratorChecked(NodeList2.const_iterator* result)
    {
        ReleaseConstIteratorChecked(result);
        return result;
    }
    /// <summary>
    /// Frees the nodes reachable from _Rootnode. For each node whose byte at offset 21 is 0, it
    /// first recurses through the link at offset 8, then saves the link at offset 0, deletes the
    /// node, and continues from the saved link. The walk ends on reaching the head, whose flag is
    /// 1, so the head itself is never freed here. The next link is saved before delete runs because
    /// the node's memory is gone afterwards.
    /// </summary>
    internal static unsafe void FreeNodeTree(NodeList2* _This, NodeSet._Node* _Rootnode)
    {
        NodeSet._Node* localVar0 = _Rootnode;
        // If the starting node is already the head, for example in an empty list, nothing is
        // freed.
        if (*(sbyte*)((byte*)_Rootnode + 21) == (sbyte)0)
        {
            do
            {
                FreeNodeTree(_This, (NodeSet._Node*)(*(int*)((byte*)localVar0 + 8)));
                NodeSet._Node* localVar1 = (NodeSet._Node*)(*(int*)((byte*)localVar0 + 0));
                delete((void*)_Rootnode);
                _Rootnode = localVar1;
                localVar0 = localVar1;
            }
            while (*(sbyte*)((byte*)localVar0 + 21) == (sbyte)0);
        }
    }
    internal static unsafe NodeSet* ConstructNodeSet(NodeSet* result, Allocator* _Parg, NativeSetHandle* _Al)
    {
        return result;
    }
    /// <summary>
    /// Returns the same fixed limit as GetMaxListSize.
    /// </summary>
    internal static unsafe uint GetAllocatorMaxSize(NativeSetHandle* _This)
    {
        return (uint)536870911;
    }
    /// <summary>
    /// Copies the 32-bit pointer held in *_Val into *_Ptr. A null destination is skipped silently.
    /// </summary>
    internal static unsafe void LinkNodeSlot(NodeTraits* _This, NodeSet._Node** _Ptr, NodeSet._Node** _Val)
    {
        if (_Ptr != null) *(int*)_Ptr = *(int*)_Val;
    }
    internal static unsafe NodeComparer* ConstructNodeComparer(NodeComparer* result, Allocator _Parg)
    {
        return result;
    }
    internal static unsafe void DestroyNodeValue(NodeSet._Node* _Ptr)
    {
    }
    internal static unsafe void DestroyNodeSlot(NodeSet._Node** _Ptr)
    {
    }
    internal static unsafe NodeTraits* ConstructNodeTraits(NodeTraits* result, NativeSetHandle* _Al)
    {
        return result;
    }
    internal static unsafe NodeAllocator* ConstructNodeAllocator(NodeAllocator* result, NativeSetHandle* _Al)
    {
        return result;
    }
    /// <summary>
    /// Same copy as LinkNodeSlot, without the traits argument.
    /// </summary>
    internal static unsafe void LinkNodeSlotValue(NodeSet._Node** _Ptr, NodeSet._Node** _Val)
    {
        if (_Ptr != null) *(int*)_Ptr = *(int*)_Val;
    }
    /// <summary>
    /// Returns the address of sample n: base pointer plus 2 bytes per sample. With a base of 1000,
    /// n = 3 gives 1006. n is not checked against GetImageDataCount.
    /// </summary>
    internal static unsafe ushort* GetImageDataAt(ImageData* _This, int n)
    {
        return (ushort*)(n * 2 + *(int*)((byte*)_This + 4));
    }
}
