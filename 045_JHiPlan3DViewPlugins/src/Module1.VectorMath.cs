/*
 * Supports volume rendering by working directly on native object layouts through fixed byte
 * offsets. Vector and ray routines read and write packed doubles (three at offsets 0, 8 and 16, or
 * two for points) and packed floats. List helpers treat 32-bit begin and end addresses at fixed
 * offsets as one contiguous buffer. Texture selectors pick between two texture sets using a single
 * flag byte in the parameters block. Managed settings are reached through a GCHandle whose address
 * sits as a 32-bit int in the native object; it must be created before it is assigned, read or
 * used, and freed last. KindOf and Register functions form chains: each level checks or adds its
 * own ids, then defers to a lower level or to jbr and jbs.
 */
using System;
using System.Runtime.InteropServices;
using JHiPointd = TordaDex.Geometry.ct;
using JHiVectord = TordaDex.Geometry.cu;
using JHiRayd = TordaDex.Geometry.dn;
using JHiPointf = TordaDex.Geometry.eh;
using JHiVectorf = TordaDex.Geometry.kf;
using JHiRayf = TordaDex.Geometry.ei;
using JHiVector2d = TordaDex.Geometry.ip;
using JHiVectordArray = TordaDex.Geometry.sw;
using JHiVectorListf = std.qo;
using JHiVectorListu = std.rk;
using JHiVectordList = std.js;
using JHiNVector3f = TordaDex.NImage.si;
using JHiNVector3b = TordaDex.NImage.sh;
using JHiNVector3i = TordaDex.NImage.rh;
using VolumeRenderSettingsRoot = sj;
using PluginTypeContainer = cp;
using InteractionPluginImpl = hf;
using InteractionPluginBase = hg;
using ObserverPlugin = ie;
using ViewManagerHandler = tn;
using ViewManagerHandlerBase = to;

unsafe internal partial class Module1
{
    /// <summary>
    /// Both texture sets live inside the parameters block. A nonzero flag byte at offset 232
    /// chooses the texture at offset 28, and zero chooses the one at offset 0.
    /// GetCurrentGradientTexture reads the same flag, so the volume and gradient textures always
    /// come from the same set.
    /// </summary>
    internal static unsafe HiOpenGLib.GLTexture3D* GetCurrentVolumeTexture(VolumeRenderingParams* a)
    {
        if (((byte*)a)[232] != 0)
            return (HiOpenGLib.GLTexture3D*)((byte*)a + 28);
        return (HiOpenGLib.GLTexture3D*)a;
    }
    /// <summary>
    /// Pairs with GetCurrentVolumeTexture: a nonzero byte at 232 gives the texture at offset 84,
    /// and zero gives the one at 56. The returned pointer addresses storage inside the parameters
    /// block, not a copy.
    /// </summary>
    internal static unsafe HiOpenGLib.GLTexture3D* GetCurrentGradientTexture(VolumeRenderingParams* a)
    {
        if (((byte*)a)[232] != 0)
            return (HiOpenGLib.GLTexture3D*)((byte*)a + 84);
        return (HiOpenGLib.GLTexture3D*)((byte*)a + 56);
    }
    /// <summary>
    /// Nothing to release here.
    /// </summary>
    internal static unsafe void DestroyVolumeRenderingTechniqueBase(VolumeRenderingTechniqueBase* a)
    {
    }
    /// <summary>
    /// gzk runs first on the same object viewed as a PreIntegrationTechnique, and only then are the
    /// two extra inputs bound. The parameters block pointer is read from offset 32. The current
    /// gradient texture, chosen by its flag byte, goes through jcu to the parameter at offset 112.
    /// The texture embedded at offset 140 of the parameters block goes to the parameter at 116.
    /// </summary>
    internal static unsafe void ApplyPreIntegrationGradientsTechnique(PreIntegrationGradientsTechnique* a)
    {
        gzk((PreIntegrationTechnique*)a);
        VolumeRenderingParams* parameters = *(VolumeRenderingParams**)((byte*)a + 32);
        HiOpenGLib.GLTexture3D* gradientTexture = GetCurrentGradientTexture(parameters);
        jcz((CgParameter*)((byte*)a + 112), jcu((HiOpenGLib.GLTextureBase*)gradientTexture));
        jcz((CgParameter*)((byte*)a + 116), jcu((HiOpenGLib.GLTextureBase*)((byte*)parameters + 140)));
    }
    /// <summary>
    /// Forwards to gzv with the object viewed as its SurfaceTechnique part.
    /// </summary>
    internal static unsafe void EnableTransparentSurfaceTechnique(TransparentSurfaceTechnique* a)
    {
        gzv((SurfaceTechnique*)a);
    }
    /// <summary>
    /// Counterpart of the enable call; forwards to gzw on the same SurfaceTechnique view.
    /// </summary>
    internal static unsafe void DisableTransparentSurfaceTechnique(TransparentSurfaceTechnique* a)
    {
        gzw((SurfaceTechnique*)a);
    }
    internal static unsafe void DestroyVector3d(JHiVectord* a)
    {
    }
    /// <summary>
    /// Returns the address of component i, counted in doubles: i = 2 gives byte offset 16. There is
    /// no range check, so i must be 0, 1 or 2.
    /// </summary>
    internal static unsafe double* GetRaydComponent(JHiRayd* a, int i)
    {
        return (double*)a + i;
    }
    /// <summary>
    /// Divides each of the three components by the Euclidean length, in place. Example: (3, 4, 0)
    /// has length 5 and becomes (0.6, 0.8, 0). A length below 1e-14, the value GetRaydEpsilon
    /// returns, leaves the ray unchanged. A NaN length fails the comparison, so the division still
    /// runs.
    /// </summary>
    internal static unsafe void NormalizeRayd(JHiRayd* a)
    {
        double tx = *(double*)a;
        double ty = *(double*)((byte*)a + 8);
        double tz = *(double*)((byte*)a + 16);
        double length = Math.Sqrt(tx * tx + ty * ty + tz * tz);
        if (!(length < 1e-14))
        {
            *(double*)a = *(double*)a / length;
            *(double*)((byte*)a + 8) = *(double*)((byte*)a + 8) / length;
            *(double*)((byte*)a + 16) = *(double*)((byte*)a + 16) / length;
        }
    }
    /// <summary>
    /// Component address at a float stride of 4 bytes; i is not checked.
    /// </summary>
    internal static unsafe float* GetVectorfComponent(JHiVectorf* a, int i)
    {
        return (float*)a + i;
    }
    /// <summary>
    /// Same float-stride access as for JHiVectorf, applied to the ray type.
    /// </summary>
    internal static unsafe float* GetRayfComponent(JHiRayf* a, int i)
    {
        return (float*)a + i;
    }
    /// <summary>
    /// The buffer address is kept as a 32-bit word at offset 4 and is passed to delete only when
    /// non-null. The words at offsets 4, 8 and 12 are then zeroed. Because begin ends up zero, a
    /// second call skips delete and size queries report 0.
    /// </summary>
    internal static unsafe void TidyUIntList(JHiVectorListf* a)
    {
        uint* first = *(uint**)((byte*)a + 4);
        if (first != null)
        {
            delete(first);
        }
        *(int*)((byte*)a + 4) = 0;
        *(int*)((byte*)a + 8) = 0;
        *(int*)((byte*)a + 12) = 0;
    }
    /// <summary>
    /// The count is the byte span from the begin word at offset 4 to the end word at offset 8,
    /// shifted right by 2 for 4-byte elements. Example: begin 0x1000 and end 0x1010 give 16 bytes,
    /// so 4 items. A zero begin returns 0 without reading the end word.
    /// </summary>
    internal static unsafe uint GetUIntListSize(JHiVectorListf* a)
    {
        int first = *(int*)((byte*)a + 4);
        int tz;
        if (first == 0)
        {
            tz = 0;
        } else
        {
            tz = *(int*)((byte*)a + 8) - first >> 2;
        }
        return (uint)tz;
    }
    /// <summary>
    /// Calls _invalid_parameter_noinfo when the list has no buffer or _Pos is not below the count.
    /// The returned address is begin plus _Pos elements, formed after that check.
    /// </summary>
    internal static unsafe uint* GetUIntListItem(JHiVectorListf* a, uint _Pos)
    {
        int first = *(int*)((byte*)a + 4);
        if (first == 0 || _Pos >= (uint)(*(int*)((byte*)a + 8) - first >> 2))
        {
            _invalid_parameter_noinfo();
        }
        return (uint*)(*(int*)((byte*)a + 4)) + _Pos;
    }
    internal static unsafe void DestroyRayd(JHiRayd* a)
    {
    }
    /// <summary>
    /// Divides in place and returns the same pointer, so calls can chain. There is no threshold
    /// check here: under IEEE rules a zero *tVal yields infinities, or NaN for zero components.
    /// </summary>
    internal static unsafe JHiRayd* DivideRayd(JHiRayd* a, double* tVal)
    {
        *(double*)a = *(double*)a / *tVal;
        *(double*)((byte*)a + 8) = *(double*)((byte*)a + 8) / *tVal;
        *(double*)((byte*)a + 16) = *(double*)((byte*)a + 16) / *tVal;
        return a;
    }
    /// <summary>
    /// Euclidean length; (1, 2, 2) gives sqrt(9) = 3.
    /// </summary>
    internal static unsafe double GetRaydLength(JHiRayd* a)
    {
        double tx, ty, tz;
        tx = *(double*)a;
        ty = *(double*)((byte*)a + 8);
        tz = *(double*)((byte*)a + 16);
        return Math.Sqrt(tx * tx + ty * ty + tz * tz);
    }
    /// <summary>
    /// The same threshold that NormalizeRayd compares the length against.
    /// </summary>
    internal static double GetRaydEpsilon()
    {
        return 1e-14;
    }
    /// <summary>
    /// Runs the same steps as TidyUIntList, so calling it after a tidy, or twice, passes nothing to
    /// delete.
    /// </summary>
    internal static unsafe void DestroyUIntList(JHiVectorListf* a)
    {
        uint* first = *(uint**)((byte*)a + 4);
        if (first != null)
        {
            delete(first);
        }
        *(int*)((byte*)a + 4) = 0;
        *(int*)((byte*)a + 8) = 0;
        *(int*)((byte*)a + 12) = 0;
    }
    /// <summary>
    /// The same sum as GetRaydLength without the square root; (1, 2, 2) gives 9.
    /// </summary>
    internal static unsafe double GetRaydSquaredLength(JHiRayd* a)
    {
        double tx, ty, tz;
        tx = *(double*)a;
        ty = *(double*)((byte*)a + 8);
        tz = *(double*)((byte*)a + 16);
        return tx * tx + ty * ty + tz * tz;
    }
    /// <summary>
    /// Elements are plain uint values, which have no destructor, so there is no per-element work.
    /// </summary>
    internal static unsafe void DestroyUIntListRange(JHiVectorListf* a, uint* _First, uint* _Last)
    {
    }
    /// <summary>
    /// _Count is not used; only the pointer is passed to delete.
    /// </summary>
    internal static unsafe void DeallocateUInts(JHiVectorListu* a, uint* _Ptr, uint _Count)
    {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// Sums the products of matching components in the order y, x, z. Example: (1, 2, 3)·(4, 5, 6)
    /// = 10 + 4 + 18 = 32.
    /// </summary>
    internal static unsafe double DotRayd(JHiRayd* V1, JHiRayd* V2)
    {
        return *(double*)((byte*)V1 + 8) * *(double*)((byte*)V2 + 8) + *(double*)V1 * *(double*)V2 + *(double*)((byte*)V1 + 16) * *(double*)((byte*)V2 + 16);
    }
    /// <summary>
    /// Zeroes the target, then widens the three floats at offsets 0, 4 and 8 into the doubles at 0,
    /// 8 and 16.
    /// </summary>
    internal static unsafe JHiVectord* InitVector3dFromPointf(JHiVectord* a, JHiPointf* V)
    {
        *(double*)a = 0d;
        *(double*)((byte*)a + 8) = 0d;
        *(double*)((byte*)a + 16) = 0d;
        *(double*)a = *(float*)V;
        *(double*)((byte*)a + 8) = *(float*)((byte*)V + 4);
        *(double*)((byte*)a + 16) = *(float*)((byte*)V + 8);
        return a;
    }
    /// <summary>
    /// No per-element work, since uint values have no destructor.
    /// </summary>
    internal static unsafe void DestroyUIntRange(uint* _First, uint* _Last, JHiVectorListu* _Al)
    {
    }
    /// <summary>
    /// Sets all three components to zero and returns the same pointer.
    /// </summary>
    internal static unsafe JHiRayd* InitRayd(JHiRayd* a)
    {
        *(double*)a = 0d;
        *(double*)((byte*)a + 8) = 0d;
        *(double*)((byte*)a + 16) = 0d;
        return a;
    }
    internal static unsafe float* GetVectorfComponentConst(JHiVectorf* a, int i)
    {
        return (float*)a + i;
    }
    /// <summary>
    /// The count and the following value are ints stored at offsets 16 and 20 of the object.
    /// </summary>
    internal static unsafe int GetNVector3fCount(JHiNVector3f* a)
    {
        return *(int*)((byte*)a + 16);
    }
    internal static unsafe int GetNVector3fCapacity(JHiNVector3f* a)
    {
        return *(int*)((byte*)a + 20);
    }
    /// <summary>
    /// The data address is a 32-bit word at offset 4, returned as a byte pointer.
    /// </summary>
    internal static unsafe byte* GetNVector3bData(JHiNVector3b* a)
    {
        return (byte*)(*(int*)((byte*)a + 4));
    }
    /// <summary>
    /// The count is read from offset 8, while GetNVector3iData takes the data address from offset
    /// 4.
    /// </summary>
    internal static unsafe int GetNVector3iCount(JHiNVector3i* a)
    {
        return *(int*)((byte*)a + 8);
    }
    internal static unsafe uint* GetNVector3iData(JHiNVector3i* a)
    {
        return (uint*)(*(int*)((byte*)a + 4));
    }
    /// <summary>
    /// Only the tag type matters; the two pointer arguments are never read.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag GetPointerIteratorCategory(uint** a, uint** b)
    {
        return new std._Scalar_ptr_iterator_tag();
    }
    /// <summary>
    /// The overload chosen with the tag; it does nothing, like the other DestroyUIntRange.
    /// </summary>
    internal static unsafe void DestroyUIntRange(uint* _First, uint* _Last, JHiVectorListu* _Al, std._Scalar_ptr_iterator_tag _Category)
    {
    }
    /// <summary>
    /// The first 32-bit word of the object holds a GCHandle address, which is freed and then
    /// zeroed. The object itself is passed to delete only when bit 0 of flags is set, and the
    /// original pointer is returned either way. GCHandle.FromIntPtr throws on a zero word, so a
    /// second call throws.
    /// </summary>
    internal static unsafe void* DeleteVolumeRenderSettingsNative(A10Proto.VisualizationCommon.VolumeRenderSettingsNative* a, uint flags)
    {
        GCHandle gch = GCHandle.FromIntPtr(new IntPtr(*(int*)a));
        gch.Free();
        *(int*)a = 0;
        if ((flags & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }
    /// <summary>
    /// The same handle release as DeleteVolumeRenderSettingsNative, without passing the object to
    /// delete. Afterwards the handle word is zero.
    /// </summary>
    internal static unsafe void DestroyVolumeRenderSettingsNative(A10Proto.VisualizationCommon.VolumeRenderSettingsNative* a)
    {
        GCHandle gch = GCHandle.FromIntPtr(new IntPtr(*(int*)a));
        gch.Free();
        *(int*)a = 0;
    }
    /// <summary>
    /// Frees the handle made by CreateVolumeRenderSettingsRoot and zeroes its word. It must
    /// therefore come after every Assign or Get call on the root.
    /// </summary>
    internal static unsafe void DestroyVolumeRenderSettingsRoot(VolumeRenderSettingsRoot* a)
    {
        GCHandle gch = GCHandle.FromIntPtr(new IntPtr(*(int*)a));
        gch.Free();
        *(int*)a = 0;
    }
    /// <summary>
    /// Resolves the handle in the first word to the managed VolumeRenderSettings and passes
    /// pTechnique to its ActiveSetting. A null target gives a NullReferenceException; a target of
    /// another type gives an InvalidCastException.
    /// </summary>
    internal static unsafe void ActivateSetting(A10Proto.VisualizationCommon.VolumeRenderSettingsNative* a, VolumeRenderingTechniqueBase* pTechnique)
    {
        GCHandle gch = GCHandle.FromIntPtr(new IntPtr(*(int*)a));
        A10Proto.VisualizationCommon.VolumeRenderSettings target = (A10Proto.VisualizationCommon.VolumeRenderSettings)gch.Target;
        target.ActiveSetting.Activate(pTechnique);
    }
    /// <summary>
    /// Allocates a normal GCHandle with no target and stores its address as a 32-bit int in the
    /// first word. AssignVolumeRenderSettingsRoot later sets the target, and
    /// GetVolumeRenderSettings returns null until then.
    /// </summary>
    internal static unsafe VolumeRenderSettingsRoot* CreateVolumeRenderSettingsRoot(VolumeRenderSettingsRoot* a)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)a = handle.ToInt32();
        return a;
    }
    /// <summary>
    /// Replaces the target of the existing handle instead of allocating a new one, so the root
    /// keeps a single handle.
    /// </summary>
    internal static unsafe VolumeRenderSettingsRoot* AssignVolumeRenderSettingsRoot(VolumeRenderSettingsRoot* a, A10Proto.VisualizationCommon.VolumeRenderSettings t)
    {
        GCHandle gch = GCHandle.FromIntPtr(new IntPtr(*(int*)a));
        gch.Target = t;
        return a;
    }
    /// <summary>
    /// Casts the handle's target; before any assignment the result is null.
    /// </summary>
    internal static unsafe A10Proto.VisualizationCommon.VolumeRenderSettings GetVolumeRenderSettings(VolumeRenderSettingsRoot* a)
    {
        GCHandle gch = GCHandle.FromIntPtr(new IntPtr(*(int*)a));
        return (A10Proto.VisualizationCommon.VolumeRenderSettings)gch.Target;
    }
    /// <summary>
    /// Zeroes the first word and returns the same pointer.
    /// </summary>
    internal static unsafe std._Iterator_base* InitIteratorBase(std._Iterator_base* a)
    {
        *(int*)a = 0;
        return a;
    }
    /// <summary>
    /// Allocates nothing: it hands back _Where, so the object is constructed in storage the caller
    /// already has.
    /// </summary>
    internal static unsafe void* @new(uint _Size, void* _Where)
    {
        return _Where;
    }
    internal static unsafe void delete(void* a, void* _Where)
    {
    }
    /// <summary>
    /// Returns true for the ids from deu and ddu; otherwise it asks jbr with the object viewed as a
    /// CJObjectBase. Every KindOf function below repeats this pattern: own ids first, then a lower
    /// level.
    /// </summary>
    internal static unsafe bool IsPluginKindOf(CJPlugin* a, uint classId)
    {
        if (classId == deu())
            return true;
        if (classId == ddu())
            return true;
        return jbr((CJObjectBase*)a, classId);
    }
    /// <summary>
    /// Copies x and y unless a and V are the same object, and returns a for chaining.
    /// </summary>
    internal static unsafe JHiPointd* AssignPointd(JHiPointd* a, JHiPointd* V)
    {
        if (a != V)
        {
            *(double*)a = *(double*)V;
            *(double*)((byte*)a + 8) = *(double*)((byte*)V + 8);
        }
        return a;
    }
    /// <summary>
    /// Skips the copy on self-assignment; otherwise copies all three doubles.
    /// </summary>
    internal static unsafe JHiVectord* AssignVector3d(JHiVectord* a, JHiVectord* V)
    {
        if (a != V)
        {
            *(double*)a = *(double*)V;
            *(double*)((byte*)a + 8) = *(double*)((byte*)V + 8);
            *(double*)((byte*)a + 16) = *(double*)((byte*)V + 16);
        }
        return a;
    }
    /// <summary>
    /// Checks hei, deu and ddu, the same three ids RegisterRendererPluginTypes adds, before
    /// deferring to jbr.
    /// </summary>
    internal static unsafe bool IsRendererPluginKindOf(CJRendererPlugin* a, uint classId)
    {
        if (classId == hei())
            return true;
        if (classId == deu())
            return true;
        if (classId == ddu())
            return true;
        return jbr((CJObjectBase*)a, classId);
    }
    /// <summary>
    /// Adds the ids to the container in order, then lets jbs add the base ids. The ids added here
    /// must stay in step with IsRendererPluginKindOf.
    /// </summary>
    internal static unsafe void RegisterRendererPluginTypes(CJRendererPlugin* a, PluginTypeContainer* rContainer)
    {
        jbz(rContainer, hei());
        jbz(rContainer, deu());
        jbz(rContainer, ddu());
        jbs((CJObjectBase*)a, rContainer);
    }
    /// <summary>
    /// Copies the three doubles at offsets 448, 456 and 464 of the view object into b and returns
    /// b.
    /// </summary>
    internal static unsafe JHiVectord* GetVisVector(CJHiVis* a, JHiVectord* b)
    {
        *(double*)b = *(double*)((byte*)a + 448);
        *(double*)((byte*)b + 8) = *(double*)((byte*)a + 456);
        *(double*)((byte*)b + 16) = *(double*)((byte*)a + 464);
        return b;
    }
    /// <summary>
    /// Any nonzero byte at offset 568 counts as true.
    /// </summary>
    internal static unsafe bool GetVisFlag(CJHiVis* a)
    {
        return ((byte*)a)[568] != 0;
    }
    /// <summary>
    /// Returns the address of the camera embedded at offset 584, so changes made through it change
    /// the view object itself.
    /// </summary>
    internal static unsafe HiOpenGLib.GlCamera* GetGLCamera(CJHiVisGL* a)
    {
        return (HiOpenGLib.GlCamera*)((byte*)a + 584);
    }
    /// <summary>
    /// Puts hft in front of the renderer plugin ids; the list matches RegisterRendererGLTypes.
    /// </summary>
    internal static unsafe bool IsRendererGLKindOf(CJHiRendererGL* a, uint classId)
    {
        if (classId == hft())
            return true;
        if (classId == hei())
            return true;
        if (classId == deu())
            return true;
        if (classId == ddu())
            return true;
        return jbr((CJObjectBase*)a, classId);
    }
    /// <summary>
    /// Registers hft, hei, deu and ddu, then the base ids through jbs.
    /// </summary>
    internal static unsafe void RegisterRendererGLTypes(CJHiRendererGL* a, PluginTypeContainer* rContainer)
    {
        jbz(rContainer, hft());
        jbz(rContainer, hei());
        jbz(rContainer, deu());
        jbz(rContainer, ddu());
        jbs((CJObjectBase*)a, rContainer);
    }
    internal static unsafe uint GetVolume3DInterfaceTypeId(VJHiRendererVolume3D* a)
    {
        return hgb();
    }
    /// <summary>
    /// Checks hgb and hft, then falls through to IsRendererPluginKindOf for hei, deu, ddu and jbr.
    /// This matches the ids RegisterVolume3DInterfaceTypes adds.
    /// </summary>
    internal static unsafe bool IsVolume3DInterfaceKindOf(VJHiRendererVolume3D* a, uint classId)
    {
        if (classId == hgb())
            return true;
        if (classId == hft())
            return true;
        return IsRendererPluginKindOf((CJRendererPlugin*)a, classId);
    }
    /// <summary>
    /// Adds hgb, then reuses the GL registration for hft, hei, deu, ddu and the base ids.
    /// </summary>
    internal static unsafe void RegisterVolume3DInterfaceTypes(VJHiRendererVolume3D* a, PluginTypeContainer* rContainer)
    {
        jbz(rContainer, hgb());
        RegisterRendererGLTypes((CJHiRendererGL*)a, rContainer);
    }
    internal static unsafe uint GetRendererVolume3DTypeId(CJHiRendererVolume3D* a)
    {
        return hgo();
    }
    /// <summary>
    /// Checks the full chain: hgo and hgb here, then IsRendererGLKindOf for hft, hei, deu, ddu and
    /// jbr.
    /// </summary>
    internal static unsafe bool IsRendererVolume3DKindOf(CJHiRendererVolume3D* a, uint classId)
    {
        if (classId == hgo())
            return true;
        if (classId == hgb())
            return true;
        return IsRendererGLKindOf((CJHiRendererGL*)a, classId);
    }
    /// <summary>
    /// Adds the same six ids that IsRendererVolume3DKindOf accepts, in chain order, then the base
    /// ids.
    /// </summary>
    internal static unsafe void RegisterRendererVolume3DTypes(CJHiRendererVolume3D* a, PluginTypeContainer* rContainer)
    {
        jbz(rContainer, hgo());
        jbz(rContainer, hgb());
        jbz(rContainer, hft());
        jbz(rContainer, hei());
        jbz(rContainer, deu());
        jbz(rContainer, ddu());
        jbs((CJObjectBase*)a, rContainer);
    }
    /// <summary>
    /// Passes the message on to jep with uMsgMapLevel raised by one.
    /// </summary>
    internal static unsafe int HandleRendererVolume3DMessage(CJHiRendererVolume3D* a, CJObjectBase* rMsg, uint uMsgMapLevel)
    {
        return jep((CJHiRendererGL*)a, rMsg, uMsgMapLevel + 1u);
    }
    internal static unsafe CJRendererPlugin.JRendererType GetRendererVolume3DType(CJHiRendererVolume3D* a)
    {
        return CJRendererPlugin.JRendererType.Volume;
    }
    /// <summary>
    /// A negative HRESULT has the failure bit set and goes to _com_issue_error. Zero and positive
    /// success codes pass through.
    /// </summary>
    internal static void CheckHResult(int hr)
    {
        if (hr < 0)
            _com_issue_error(hr);
    }
    /// <summary>
    /// Copies the shared data pointer and increments the counter at offset 8 of that data with
    /// InterlockedIncrement, so both wrappers share one block. A null source copies null and
    /// touches no counter.
    /// </summary>
    internal static unsafe _bstr_t* CopyBstr(_bstr_t* a, _bstr_t* s)
    {
        int data = *(int*)s;
        *(int*)a = data;
        if (data != 0)
            InterlockedIncrement((int*)(data + 8));
        return a;
    }
    /// <summary>
    /// Increments the same counter as CopyBstr for the pointer already held; a null pointer is left
    /// alone.
    /// </summary>
    internal static unsafe void AddRefBstr(_bstr_t* a)
    {
        uint data = *(uint*)a;
        if (data != 0u)
            InterlockedIncrement((int*)(data + 8u));
    }
    /// <summary>
    /// Returns the counter as read after the increment, converted to uint.
    /// </summary>
    internal static unsafe uint AddRefBstrData(_bstr_t.Data_t* a)
    {
        int* refCount = (int*)((byte*)a + 8);
        InterlockedIncrement(refCount);
        return (uint)(*refCount);
    }
    /// <summary>
    /// VariantInit runs first so that VariantCopy finds a valid empty destination. A failing
    /// HRESULT from the copy goes to _com_issue_error.
    /// </summary>
    internal static unsafe _variant_t* CopyVariant(_variant_t* a, _variant_t* varSrc)
    {
        VariantInit((tagVARIANT*)a);
        int hr = VariantCopy((tagVARIANT*)a, (tagVARIANT*)varSrc);
        if (hr < 0)
            _com_issue_error(hr);
        return a;
    }
    /// <summary>
    /// Always reports success; nothing is set up here.
    /// </summary>
    internal static unsafe bool InitRendererVolume3D(CJHiRendererVolume3D* a)
    {
        return true;
    }
    /// <summary>
    /// Accepts any list; rListAssocPath is not read.
    /// </summary>
    internal static unsafe bool AcceptsAssociatedData(CJHiRendererVolume3D* a, CJDataPluginList* rListAssocPath)
    {
        return true;
    }
    internal static unsafe void ResetRendererVolume3D(CJHiRendererVolume3D* a)
    {
    }
    internal static unsafe void ReleaseRendererVolume3D(CJHiRendererVolume3D* a)
    {
    }
    /// <summary>
    /// The renderer's settings handle is the 32-bit word at offset 108. This method and the next
    /// two resolve it and forward to VolumeRenderSettings.
    /// </summary>
    internal static unsafe void UseBoneRendering(CJHiRendererVolume3D* a)
    {
        GCHandle gch = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)a + 108)));
        A10Proto.VisualizationCommon.VolumeRenderSettings target = (A10Proto.VisualizationCommon.VolumeRenderSettings)gch.Target;
        target.UseBoneRendering();
    }
    /// <summary>
    /// Both flags go to UseGradientsRendering unchanged.
    /// </summary>
    internal static unsafe void UseGradientsRendering(CJHiRendererVolume3D* a, bool enableSoftTissue, bool enableBones)
    {
        GCHandle gch = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)a + 108)));
        A10Proto.VisualizationCommon.VolumeRenderSettings target = (A10Proto.VisualizationCommon.VolumeRenderSettings)gch.Target;
        target.UseGradientsRendering(enableSoftTissue, enableBones);
    }
    internal static unsafe void UseSurfaceRendering(CJHiRendererVolume3D* a)
    {
        GCHandle gch = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)a + 108)));
        A10Proto.VisualizationCommon.VolumeRenderSettings target = (A10Proto.VisualizationCommon.VolumeRenderSettings)gch.Target;
        target.UseSurfaceRendering();
    }
    /// <summary>
    /// Stores the mode at offset 68 exactly as given, with no range check.
    /// </summary>
    internal static unsafe void SetClippingMode(CJHiRendererVolume3D* a, int iClippingMode)
    {
        *(int*)((byte*)a + 68) = iClippingMode;
    }
    /// <summary>
    /// Creates only when needed: a new object is built by fcw from jdr() and hgy() and passed to
    /// ifi only when ifc on the handler at offset 72 yields null. The result comes from a second
    /// ifc call, made after any creation.
    /// </summary>
    internal static unsafe VJHiPlan3DViewManager* GetPlan3DViewManager(CJHiRendererVolume3D* a)
    {
        byte* tmp = (byte*)a + 72;
        if (ifc((ViewManagerHandlerBase*)tmp) == null)
            ifi((ViewManagerHandler*)tmp, (CJObject*)fcw(jdr(), hgy(), 0u, 0));
        return ifc((ViewManagerHandlerBase*)tmp);
    }
    internal static unsafe uint GetInteractionPluginImplTypeId(InteractionPluginImpl* a)
    {
        return htp();
    }
    /// <summary>
    /// Accepts htp and htq before jbr, the same two ids RegisterInteractionPluginImplTypes adds.
    /// </summary>
    internal static unsafe bool IsInteractionPluginImplKindOf(InteractionPluginImpl* a, uint classId)
    {
        if (classId == htp())
            return true;
        if (classId == htq())
            return true;
        return jbr((CJObjectBase*)a, classId);
    }
    internal static unsafe void RegisterInteractionPluginImplTypes(InteractionPluginImpl* a, PluginTypeContainer* rContainer)
    {
        jbz(rContainer, htp());
        jbz(rContainer, htq());
        jbs((CJObjectBase*)a, rContainer);
    }
    internal static unsafe uint GetInteractionPluginBaseTypeId(InteractionPluginBase* a)
    {
        return htq();
    }
    /// <summary>
    /// Accepts only htq at this level, then defers to jbr.
    /// </summary>
    internal static unsafe bool IsInteractionPluginBaseKindOf(InteractionPluginBase* a, uint classId)
    {
        if (classId == htq())
            return true;
        return jbr((CJObjectBase*)a, classId);
    }
    internal static unsafe void RegisterInteractionPluginBaseTypes(InteractionPluginBase* a, PluginTypeContainer* rContainer)
    {
        jbz(rContainer, htq());
        jbs((CJObjectBase*)a, rContainer);
    }
    /// <summary>
    /// Zeroes x and y.
    /// </summary>
    internal static unsafe JHiPointd* InitPointd(JHiPointd* a)
    {
        *(double*)a = 0d;
        *(double*)((byte*)a + 8) = 0d;
        return a;
    }
    internal static unsafe void DestroyPointd(JHiPointd* a)
    {
    }
    /// <summary>
    /// Copies the two doubles at offsets 0 and 8 of the 2D vector.
    /// </summary>
    internal static unsafe JHiPointd* InitPointd(JHiPointd* a, JHiVector2d* V)
    {
        *(double*)a = *(double*)V;
        *(double*)((byte*)a + 8) = *(double*)((byte*)V + 8);
        return a;
    }
    internal static unsafe JHiPointd* InitPointd(JHiPointd* a, JHiPointd* V)
    {
        *(double*)a = *(double*)V;
        *(double*)((byte*)a + 8) = *(double*)((byte*)V + 8);
        return a;
    }
    /// <summary>
    /// Reads pt[0] and pt[1], so pt must point to at least two doubles.
    /// </summary>
    internal static unsafe JHiPointd* InitPointd(JHiPointd* a, double* pt)
    {
        *(double*)a = *pt;
        *(double*)((byte*)a + 8) = *(double*)((byte*)pt + 8);
        return a;
    }
    /// <summary>
    /// Zeroes first, then writes the two values read through tx and ty.
    /// </summary>
    internal static unsafe JHiPointd* InitPointd(JHiPointd* a, double* tx, double* ty)
    {
        *(double*)a = 0d;
        *(double*)((byte*)a + 8) = 0d;
        *(double*)a = *tx;
        *(double*)((byte*)a + 8) = *ty;
        return a;
    }
    internal static unsafe JHiVector2d* AssignVector2d(JHiVector2d* a, JHiVector2d* V)
    {
        if (a != V)
        {
            *(double*)a = *(double*)V;
            *(double*)((byte*)a + 8) = *(double*)((byte*)V + 8);
        }
        return a;
    }
    /// <summary>
    /// Here the begin and end words sit at offsets 8 and 12. Each element is 24 bytes (three
    /// doubles), so a 72-byte span gives 3. A zero begin gives 0.
    /// </summary>
    internal static unsafe uint GetVectordArrayCount(JHiVectordArray* a)
    {
        int first = *(int*)((byte*)a + 8);
        int tz;
        if (first == 0)
        {
            tz = 0;
        } else
        {
            tz = (*(int*)((byte*)a + 12) - first) / 24;
        }
        return (uint)tz;
    }
    /// <summary>
    /// The same release-and-zero steps as TidyUIntList, on a list of 24-byte elements.
    /// </summary>
    internal static unsafe void TidyVectordList(JHiVectordList* a)
    {
        void* first = (void*)(*(int*)((byte*)a + 4));
        if (first != null)
        {
            delete(first);
        }
        *(int*)((byte*)a + 4) = 0;
        *(int*)((byte*)a + 8) = 0;
        *(int*)((byte*)a + 12) = 0;
    }
    /// <summary>
    /// The stride is 24 bytes, so _Pos 2 gives begin + 48. An empty list or an out-of-range index
    /// goes to _invalid_parameter_noinfo before the address is formed.
    /// </summary>
    internal static unsafe JHiVectord* GetVectordListItem(JHiVectordList* a, uint _Pos)
    {
        int first = *(int*)((byte*)a + 4);
        if (first == 0 || _Pos >= (uint)((*(int*)((byte*)a + 8) - first) / 24))
        {
            _invalid_parameter_noinfo();
        }
        return (JHiVectord*)((byte*)(*(int*)((byte*)a + 4)) + _Pos * 24u);
    }
    /// <summary>
    /// Runs the same check and forms the same address as GetVectordListItem.
    /// </summary>
    internal static unsafe JHiVectord* GetVectordListItemConst(JHiVectordList* a, uint _Pos)
    {
        int first = *(int*)((byte*)a + 4);
        if (first == 0 || _Pos >= (uint)((*(int*)((byte*)a + 8) - first) / 24))
        {
            _invalid_parameter_noinfo();
        }
        return (JHiVectord*)((byte*)(*(int*)((byte*)a + 4)) + _Pos * 24u);
    }
    internal static unsafe JHiVectord* InitVector3d(JHiVectord* a)
    {
        *(double*)a = 0d;
        *(double*)((byte*)a + 8) = 0d;
        *(double*)((byte*)a + 16) = 0d;
        return a;
    }
    /// <summary>
    /// Copies three doubles from the ray, whose layout uses the same offsets.
    /// </summary>
    internal static unsafe JHiVectord* InitVector3d(JHiVectord* a, JHiRayd* V)
    {
        *(double*)a = *(double*)V;
        *(double*)((byte*)a + 8) = *(double*)((byte*)V + 8);
        *(double*)((byte*)a + 16) = *(double*)((byte*)V + 16);
        return a;
    }
    internal static unsafe JHiVectord* InitVector3d(JHiVectord* a, JHiVectord* V)
    {
        *(double*)a = *(double*)V;
        *(double*)((byte*)a + 8) = *(double*)((byte*)V + 8);
        *(double*)((byte*)a + 16) = *(double*)((byte*)V + 16);
        return a;
    }
    /// <summary>
    /// Reads pt[0] to pt[2], so pt must reach three doubles.
    /// </summary>
    internal static unsafe JHiVectord* InitVector3d(JHiVectord* a, double* pt)
    {
        *(double*)a = *pt;
        *(double*)((byte*)a + 8) = *(double*)((byte*)pt + 8);
        *(double*)((byte*)a + 16) = *(double*)((byte*)pt + 16);
        return a;
    }
    /// <summary>
    /// Zeroes first, then stores the three values read through tx, ty and tz.
    /// </summary>
    internal static unsafe JHiVectord* InitVector3d(JHiVectord* a, double* tx, double* ty, double* tz)
    {
        *(double*)a = 0d;
        *(double*)((byte*)a + 8) = 0d;
        *(double*)((byte*)a + 16) = 0d;
        *(double*)a = *tx;
        *(double*)((byte*)a + 8) = *ty;
        *(double*)((byte*)a + 16) = *tz;
        return a;
    }
    /// <summary>
    /// All three results are computed into locals before a is written, so a may be V1 or V2.
    /// Example: (1, 0, 0) × (0, 1, 0) = (0, 0, 1).
    /// </summary>
    internal static unsafe JHiVectord* CrossVector3d(JHiVectord* a, JHiVectord* V1, JHiVectord* V2)
    {
        double tz = *(double*)V1 * *(double*)((byte*)V2 + 8) - *(double*)((byte*)V1 + 8) * *(double*)V2;
        double ty = *(double*)((byte*)V1 + 16) * *(double*)V2 - *(double*)((byte*)V2 + 16) * *(double*)V1;
        double tx = *(double*)((byte*)V1 + 8) * *(double*)((byte*)V2 + 16) - *(double*)((byte*)V1 + 16) * *(double*)((byte*)V2 + 8);
        *(double*)a = 0d;
        *(double*)((byte*)a + 8) = 0d;
        *(double*)((byte*)a + 16) = 0d;
        *(double*)a = tx;
        *(double*)((byte*)a + 8) = ty;
        *(double*)((byte*)a + 16) = tz;
        return a;
    }
    /// <summary>
    /// Skips the copy on self-assignment.
    /// </summary>
    internal static unsafe JHiRayd* AssignRayd(JHiRayd* a, JHiRayd* V)
    {
        if (a != V)
        {
            *(double*)a = *(double*)V;
            *(double*)((byte*)a + 8) = *(double*)((byte*)V + 8);
            *(double*)((byte*)a + 16) = *(double*)((byte*)V + 16);
        }
        return a;
    }
    /// <summary>
    /// b receives V + a, e.g. (1, 2, 3) + (4, 5, 6) gives (5, 7, 9). b is zeroed before a and V are
    /// read, so b must be separate storage: if it were a or V, that input would read as zero.
    /// </summary>
    internal static unsafe JHiRayd* AddRayd(JHiRayd* a, JHiRayd* b, JHiRayd* V)
    {
        *(double*)b = 0d;
        *(double*)((byte*)b + 8) = 0d;
        *(double*)((byte*)b + 16) = 0d;
        *(double*)b = *(double*)V + *(double*)a;
        *(double*)((byte*)b + 8) = *(double*)((byte*)V + 8) + *(double*)((byte*)a + 8);
        *(double*)((byte*)b + 16) = *(double*)((byte*)V + 16) + *(double*)((byte*)a + 16);
        return b;
    }
    /// <summary>
    /// b receives a − V, e.g. (5, 7, 9) − (4, 5, 6) gives (1, 2, 3). As in AddRayd, b must not
    /// overlap a or V.
    /// </summary>
    internal static unsafe JHiRayd* SubtractRayd(JHiRayd* a, JHiRayd* b, JHiRayd* V)
    {
        *(double*)b = 0d;
        *(double*)((byte*)b + 8) = 0d;
        *(double*)((byte*)b + 16) = 0d;
        *(double*)b = *(double*)a - *(double*)V;
        *(double*)((byte*)b + 8) = *(double*)((byte*)a + 8) - *(double*)((byte*)V + 8);
        *(double*)((byte*)b + 16) = *(double*)((byte*)a + 16) - *(double*)((byte*)V + 16);
        return b;
    }
    /// <summary>
    /// b receives each component of a times *tVal. Since b is zeroed first, neither a nor tVal may
    /// point into b.
    /// </summary>
    internal static unsafe JHiRayd* ScaleRayd(JHiRayd* a, JHiRayd* b, double* tVal)
    {
        *(double*)b = 0d;
        *(double*)((byte*)b + 8) = 0d;
        *(double*)((byte*)b + 16) = 0d;
        *(double*)b = *tVal * *(double*)a;
        *(double*)((byte*)b + 8) = *(double*)((byte*)a + 8) * *tVal;
        *(double*)((byte*)b + 16) = *(double*)((byte*)a + 16) * *tVal;
        return b;
    }
    /// <summary>
    /// b receives the negation of a. It must be separate from a for the same reason as in AddRayd.
    /// </summary>
    internal static unsafe JHiRayd* NegateRayd(JHiRayd* a, JHiRayd* b)
    {
        *(double*)b = 0d;
        *(double*)((byte*)b + 8) = 0d;
        *(double*)((byte*)b + 16) = 0d;
        *(double*)b = -*(double*)a;
        *(double*)((byte*)b + 8) = -*(double*)((byte*)a + 8);
        *(double*)((byte*)b + 16) = -*(double*)((byte*)a + 16);
        return b;
    }
    internal static unsafe void DestroyPointf(JHiPointf* a)
    {
    }
    /// <summary>
    /// Copies the three floats at offsets 0, 4 and 8.
    /// </summary>
    internal static unsafe JHiPointf* AssignPointf(JHiPointf* a, JHiPointf* V)
    {
        *(float*)a = *(float*)V;
        *(float*)((byte*)a + 4) = *(float*)((byte*)V + 4);
        *(float*)((byte*)a + 8) = *(float*)((byte*)V + 8);
        return a;
    }
    internal static unsafe void DestroyVectorf(JHiVectorf* a)
    {
    }
    /// <summary>
    /// The components start at offset 0, so the object address is also the data address.
    /// </summary>
    internal static unsafe float* GetVectorfData(JHiVectorf* a)
    {
        return (float*)a;
    }
    internal static unsafe uint GetObserverPluginTypeId(ObserverPlugin* a)
    {
        return hua();
    }
    /// <summary>
    /// Accepts hua before jbr; RegisterObserverPluginTypes adds the same id.
    /// </summary>
    internal static unsafe bool IsObserverPluginKindOf(ObserverPlugin* a, uint classId)
    {
        if (classId == hua())
            return true;
        return jbr((CJObjectBase*)a, classId);
    }
    internal static unsafe void RegisterObserverPluginTypes(ObserverPlugin* a, PluginTypeContainer* rContainer)
    {
        jbz(rContainer, hua());
        jbs((CJObjectBase*)a, rContainer);
    }
    internal static unsafe uint GetViewManagerHandlerTypeId(ViewManagerHandler* a)
    {
        return hub();
    }
    /// <summary>
    /// Accepts hub and huc. huc is the id GetViewManagerHandlerBaseTypeId returns, so a handler
    /// also matches its base id.
    /// </summary>
    internal static unsafe bool IsViewManagerHandlerKindOf(ViewManagerHandler* a, uint classId)
    {
        if (classId == hub())
            return true;
        if (classId == huc())
            return true;
        return jbr((CJObjectBase*)a, classId);
    }
    /// <summary>
    /// Adds hub and huc, matching IsViewManagerHandlerKindOf, then the base ids through jbs.
    /// </summary>
    internal static unsafe void RegisterViewManagerHandlerTypes(ViewManagerHandler* a, PluginTypeContainer* rContainer)
    {
        jbz(rContainer, hub());
        jbz(rContainer, huc());
        jbs((CJObjectBase*)a, rContainer);
    }
    internal static unsafe uint GetViewManagerHandlerBaseTypeId(ViewManagerHandlerBase* a)
    {
        return huc();
    }
    /// <summary>
    /// Accepts only huc at this level, then defers to jbr.
    /// </summary>
    internal static unsafe bool IsViewManagerHandlerBaseKindOf(ViewManagerHandlerBase* a, uint classId)
    {
        if (classId == huc())
            return true;
        return jbr((CJObjectBase*)a, classId);
    }
    internal static unsafe void RegisterViewManagerHandlerBaseTypes(ViewManagerHandlerBase* a, PluginTypeContainer* rContainer)
    {
        jbz(rContainer, huc());
        jbs((CJObjectBase*)a, rContainer);
    }
}
