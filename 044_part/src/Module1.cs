/*
 * Gives a family of pointer-based object types their runtime type checks, and adds a few low-level
 * copy, reference-count and COM error helpers. For each type, GetClassId returns one id. IsKindOf
 * compares a requested id with that id, then with a fixed list of further ids, and finally falls
 * back to HasObjectFlag. CollectClassIds passes the same ids in the same order to ResizeBuffer and
 * then hands the writer to SetObjectBaseData, so each type's two lists must be kept in step. Some
 * types reuse a shorter chain by casting self and calling another overload. The panorama action
 * handler keeps a lazily created UI handler in a slot 32 bytes into the object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;

internal partial class Module1
{
	internal static unsafe uint GetClassId(CJMsgGuardedPtrDeleting* self)
	{
		return bsx();
	}

	/// <summary>
	/// Returns true at once when classId equals this type's own id from bsx(). Otherwise the answer
	/// comes from HasObjectFlag on the object viewed as CJObjectBase, so no id beyond bsx() is
	/// checked here.
	/// </summary>
	internal static unsafe bool IsKindOf(CJMsgGuardedPtrDeleting* self, uint classId)
	{
		if (classId == bsx())
		{
			return true;
		}
		return HasObjectFlag((CJObjectBase*)self, classId);
	}

	/// <summary>
	/// Adds this type's single id before SetObjectBaseData runs. That matches IsKindOf, which also
	/// checks only bsx() itself before its HasObjectFlag fallback.
	/// </summary>
	internal static unsafe void CollectClassIds(CJMsgGuardedPtrDeleting* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, bsx());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Release does nothing type-specific. It passes the object, viewed as CJObjectBase, straight
	/// to ReleaseObjectBase.
	/// </summary>
	internal static unsafe void Release(CJMsgGuardedPtrDeleting* self)
	{
		ReleaseObjectBase((CJObjectBase*)self);
	}

	internal static unsafe uint GetClassId(CJMsgContainerObjectInserted* self)
	{
		return bti();
	}

	internal static unsafe bool IsKindOf(CJMsgContainerObjectInserted* self, uint classId)
	{
		if (classId == bti())
		{
			return true;
		}
		return HasObjectFlag((CJObjectBase*)self, classId);
	}

	internal static unsafe void CollectClassIds(CJMsgContainerObjectInserted* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, bti());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	internal static unsafe void Release(CJMsgContainerObjectInserted* self)
	{
		ReleaseObjectBase((CJObjectBase*)self);
	}

	internal static unsafe uint GetClassId(CJMsgContainerObjectRemoved* self)
	{
		return btt();
	}

	internal static unsafe bool IsKindOf(CJMsgContainerObjectRemoved* self, uint classId)
	{
		if (classId == btt())
		{
			return true;
		}
		return HasObjectFlag((CJObjectBase*)self, classId);
	}

	internal static unsafe void CollectClassIds(CJMsgContainerObjectRemoved* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, btt());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	internal static unsafe void Release(CJMsgContainerObjectRemoved* self)
	{
		ReleaseObjectBase((CJObjectBase*)self);
	}

	/// <summary>
	/// This type's own id is bue(). That id ends almost every longer chain in this file, which
	/// makes it the common root id. No GetClassId overload for CJObject appears here.
	/// </summary>
	internal static unsafe bool IsKindOf(CJObject* self, uint classId)
	{
		if (classId == bue())
		{
			return true;
		}
		return HasObjectFlag((CJObjectBase*)self, classId);
	}

	internal static unsafe void CollectClassIds(CJObject* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	internal static unsafe uint GetClassId(CJException* self)
	{
		return buo();
	}

	/// <summary>
	/// The nested short is an if/else chain equivalent to buo() || bue() || HasObjectFlag. For
	/// example, classId == bue() fails the first test, sets num to 1 and returns true without
	/// calling HasObjectFlag. HasObjectFlag runs only when neither listed id matches.
	/// </summary>
	internal static unsafe bool IsKindOf(CJException* self, uint classId)
	{
		if (classId == buo())
		{
			return true;
		}
		short num;
		if (classId == bue())
		{
			num = 1;
		}
		else
		{
			num = (HasObjectFlag((CJObjectBase*)self, classId) ? ((short)1) : ((short)0));
		}
		return num != 0;
	}

	/// <summary>
	/// Adds ids in the same order that IsKindOf tests them, own id buo() first and bue() second.
	/// SetObjectBaseData is called last, after all ids are in.
	/// </summary>
	internal static unsafe void CollectClassIds(CJException* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, buo());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	internal static unsafe uint GetClassId(CJMemException* self)
	{
		return buw();
	}

	/// <summary>
	/// Three ids are tested in order: buw(), buo(), bue(). Passing buo() skips the first test and
	/// sets num to 1, so a CJMemException also answers true for the id that CJException reports as
	/// its own.
	/// </summary>
	internal static unsafe bool IsKindOf(CJMemException* self, uint classId)
	{
		if (classId == buw())
		{
			return true;
		}
		short num;
		if (classId == buo())
		{
			num = 1;
		}
		else
		{
			short num2;
			if (classId == bue())
			{
				num2 = 1;
			}
			else
			{
				num2 = (HasObjectFlag((CJObjectBase*)self, classId) ? ((short)1) : ((short)0));
			}
			num = num2;
		}
		return num != 0;
	}

	/// <summary>
	/// The id list extends CJException's list by prefixing buw(). Both buo() and bue() are written
	/// out here instead of calling the CJException overload.
	/// </summary>
	internal static unsafe void CollectClassIds(CJMemException* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, buw());
		ResizeBuffer(rContainer, buo());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Adds bve() then bue(). The VJHiPanoramaGenerationUIActionHandler overload reuses this
	/// through a cast after adding its own id, so changing this list changes that type's list too.
	/// </summary>
	internal static unsafe void CollectClassIds(CJPlugin* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, bve());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Writes zero into the first 4 bytes of the object and returns the same pointer, so the call
	/// can be chained.
	/// </summary>
	internal static unsafe std._Iterator_base* ResetIteratorBase(std._Iterator_base* self)
	{
		*(int*)self = 0;
		return self;
	}

	/// <summary>
	/// This is the placement form of new. It ignores size and returns where unchanged, so the
	/// caller owns and supplies the storage.
	/// </summary>
	internal static unsafe void* @new(uint size, void* where)
	{
		return where;
	}

	/// <summary>
	/// This is the matching placement delete. It frees nothing, because the storage belongs to
	/// whoever passed it to placement new.
	/// </summary>
	internal static unsafe void delete(void* pointer, void* place)
	{
	}

	/// <summary>
	/// The message text lives in a CharBuffer stored 12 bytes into the error object. GetCharData
	/// returns a pointer into that buffer rather than a copy. The runtime_error overload below uses
	/// the same offset.
	/// </summary>
	internal static unsafe sbyte* GetErrorText(std.logic_error* self)
	{
		return GetCharData((std.CharBuffer*)((nint)self + 12));
	}

	internal static unsafe sbyte* GetErrorText(std.runtime_error* self)
	{
		return GetCharData((std.CharBuffer*)((nint)self + 12));
	}

	internal static unsafe void CollectClassIds(CJHiActionHandler* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, bwq());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	internal static unsafe void ExecuteAction(CJHiActionHandler* self, VJUIAction* pAction)
	{
	}

	internal static unsafe void UpdateAction(CJHiActionHandler* self, VJUIAction* pAction)
	{
	}

	internal static unsafe void Reset(CJHiActionHandler* self)
	{
	}

	/// <summary>
	/// Copies three doubles, at byte offsets 0, 8 and 16, from source into self. It returns self so
	/// that assignments can be chained.
	/// </summary>
	internal static unsafe TordaDex.Geometry.GeometryRegion* Assign(TordaDex.Geometry.GeometryRegion* self, TordaDex.Geometry.GeometryRegion* source)
	{
		// When both pointers name the same object the copy is skipped; self is still returned.
		if ((nint)self != (nint)source)
		{
			*(double*)self = *(double*)source;
			*(double*)((nint)self + 8) = *(double*)((nint)source + 8);
			*(double*)((nint)self + 16) = *(double*)((nint)source + 16);
		}
		return self;
	}

	/// <summary>
	/// Same pattern as the region copy, but with two doubles, at offsets 0 and 8.
	/// </summary>
	internal static unsafe TordaDex.Geometry.GeometryBounds* Assign(TordaDex.Geometry.GeometryBounds* self, TordaDex.Geometry.GeometryBounds* source)
	{
		if ((nint)self != (nint)source)
		{
			*(double*)self = *(double*)source;
			*(double*)((nint)self + 8) = *(double*)((nint)source + 8);
		}
		return self;
	}

	/// <summary>
	/// Only negative values are treated as failure and sent to _com_issue_error. This follows the
	/// COM rule that the high bit of an HRESULT marks an error. Zero and positive success codes
	/// return silently.
	/// </summary>
	internal static void CheckHResult(int hr)
	{
		if (hr < 0)
		{
			_com_issue_error(hr);
		}
	}

	/// <summary>
	/// Shares the source's data block instead of copying the text. The block address is read from
	/// the first 4 bytes of s and stored into self.
	/// </summary>
	[SpecialName]
	internal static unsafe _bstr_t* Assign(_bstr_t* self, _bstr_t* s)
	{
		int num = *(int*)s;
		*(int*)self = num;
		// A zero block means an empty string, so there is no count to raise. Otherwise the int 8
		// bytes into the shared block is raised atomically with Interlocked, so concurrent owners
		// do not lose increments.
		if (num != 0)
		{
			Interlocked.Increment(ref *(int*)(num + 8));
		}
		return self;
	}

	/// <summary>
	/// Raises the shared block's count when self holds a block. The check and offset are the same
	/// as in Assign; a zero block is left alone.
	/// </summary>
	internal static unsafe void AddRef(_bstr_t* self)
	{
		uint num = (uint)(*(int*)self);
		if (num != 0)
		{
			Interlocked.Increment(ref *(int*)(num + 8));
		}
	}

	/// <summary>
	/// The count lives 8 bytes into the data block and is raised atomically.
	/// </summary>
	internal static unsafe uint AddRef(_bstr_t.Data_t* self)
	{
		int* refCount = (int*)((nint)self + 8);
		Interlocked.Increment(ref *refCount);
		// The value returned is read after the increment. For example, a count of 1 becomes 2 and
		// 2 is returned.
		return (uint)*refCount;
	}

	[SpecialName]
	internal static unsafe _variant_t* Assign(_variant_t* self, _variant_t* varSrc)
	{
		// VariantInit puts self into the empty state before VariantCopy writes into it as the
		// destination.
		VariantInit((tagVARIANT*)self);
		// A negative result from VariantCopy is sent to _com_issue_error, so the return below is
		// reached only after a successful copy.
		int num = VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc);
		if (num < 0)
		{
			_com_issue_error(num);
		}
		return self;
	}

	/// <summary>
	/// Checks bxh(), then bve(), then bue(), and only then falls back to HasObjectFlag. These ids
	/// match what the CollectClassIds overload for this type gathers through its CJPlugin call.
	/// </summary>
	internal static unsafe bool IsKindOf(VJHiPanoramaGenerationUIActionHandler* self, uint classId)
	{
		if (classId == bxh())
		{
			return true;
		}
		short num;
		if (classId == bve())
		{
			num = 1;
		}
		else
		{
			short num2;
			if (classId == bue())
			{
				num2 = 1;
			}
			else
			{
				num2 = (HasObjectFlag((CJObjectBase*)self, classId) ? ((short)1) : ((short)0));
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void CollectClassIds(VJHiPanoramaGenerationUIActionHandler* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, bxh());
		// Reuses the CJPlugin list through a cast, which adds bve() and bue() and then calls
		// SetObjectBaseData. The final id order is bxh(), bve(), bue().
		CollectClassIds((CJPlugin*)self, rContainer);
	}

	/// <summary>
	/// The three panorama dialog message types below follow the single-id pattern: own id, then
	/// HasObjectFlag. Release goes through ReleaseObjectBase.
	/// </summary>
	internal static unsafe uint GetClassId(CJMsgHiPanoramaDialogOpen* self)
	{
		return bxu();
	}

	internal static unsafe bool IsKindOf(CJMsgHiPanoramaDialogOpen* self, uint classId)
	{
		if (classId == bxu())
		{
			return true;
		}
		return HasObjectFlag((CJObjectBase*)self, classId);
	}

	internal static unsafe void CollectClassIds(CJMsgHiPanoramaDialogOpen* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, bxu());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	internal static unsafe void Release(CJMsgHiPanoramaDialogOpen* self)
	{
		ReleaseObjectBase((CJObjectBase*)self);
	}

	internal static unsafe uint GetClassId(CJMsgHiPanoramaDialogCreatePan* self)
	{
		return byf();
	}

	internal static unsafe bool IsKindOf(CJMsgHiPanoramaDialogCreatePan* self, uint classId)
	{
		if (classId == byf())
		{
			return true;
		}
		return HasObjectFlag((CJObjectBase*)self, classId);
	}

	internal static unsafe void CollectClassIds(CJMsgHiPanoramaDialogCreatePan* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, byf());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	internal static unsafe void Release(CJMsgHiPanoramaDialogCreatePan* self)
	{
		ReleaseObjectBase((CJObjectBase*)self);
	}

	internal static unsafe uint GetClassId(CJMsgHiPanoramaDialogPanCreationFinished* self)
	{
		return byq();
	}

	internal static unsafe bool IsKindOf(CJMsgHiPanoramaDialogPanCreationFinished* self, uint classId)
	{
		if (classId == byq())
		{
			return true;
		}
		return HasObjectFlag((CJObjectBase*)self, classId);
	}

	internal static unsafe void CollectClassIds(CJMsgHiPanoramaDialogPanCreationFinished* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, byq());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	internal static unsafe void Release(CJMsgHiPanoramaDialogPanCreationFinished* self)
	{
		ReleaseObjectBase((CJObjectBase*)self);
	}

	internal static unsafe uint GetClassId(CJHiPanoramaGenerationUIActionHandler* self)
	{
		return bzb();
	}

	/// <summary>
	/// The longest chain in this file: bzb(), bxh(), bve(), bue(). A request for bxh() returns
	/// true, so this object also answers for the id that VJHiPanoramaGenerationUIActionHandler
	/// reports first.
	/// </summary>
	internal static unsafe bool IsKindOf(CJHiPanoramaGenerationUIActionHandler* self, uint classId)
	{
		if (classId == bzb())
		{
			return true;
		}
		short num;
		if (classId == bxh())
		{
			num = 1;
		}
		else
		{
			short num2;
			if (classId == bve())
			{
				num2 = 1;
			}
			else
			{
				short num3;
				if (classId == bue())
				{
					num3 = 1;
				}
				else
				{
					num3 = (HasObjectFlag((CJObjectBase*)self, classId) ? ((short)1) : ((short)0));
				}
				num2 = num3;
			}
			num = num2;
		}
		return num != 0;
	}

	/// <summary>
	/// Writes out all four ids directly instead of delegating, so this list must be updated by hand
	/// if the chain in IsKindOf changes.
	/// </summary>
	internal static unsafe void CollectClassIds(CJHiPanoramaGenerationUIActionHandler* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, bzb());
		ResizeBuffer(rContainer, bxh());
		ResizeBuffer(rContainer, bve());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Forwards to gbw with the map level raised by one. For example, a call at level 0 reaches gbw
	/// with level 1.
	/// </summary>
	internal static unsafe int ProcessMessage(CJHiPanoramaGenerationUIActionHandler* self, CJObjectBase* rMsg, uint uMsgMapLevel)
	{
		return gbw((CJObject*)self, rMsg, uMsgMapLevel + 1u);
	}

	internal static unsafe uint GetClassId(CJHiActionHandlerPanoramaGeneration* self)
	{
		return bzk();
	}

	/// <summary>
	/// Checks bzk(), bwq(), bue(), then falls back to HasObjectFlag. The CollectClassIds below gets
	/// the same three ids by prefixing bzk() to the CJHiActionHandler list.
	/// </summary>
	internal static unsafe bool IsKindOf(CJHiActionHandlerPanoramaGeneration* self, uint classId)
	{
		if (classId == bzk())
		{
			return true;
		}
		short num;
		if (classId == bwq())
		{
			num = 1;
		}
		else
		{
			short num2;
			if (classId == bue())
			{
				num2 = 1;
			}
			else
			{
				num2 = (HasObjectFlag((CJObjectBase*)self, classId) ? ((short)1) : ((short)0));
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void CollectClassIds(CJHiActionHandlerPanoramaGeneration* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, bzk());
		CollectClassIds((CJHiActionHandler*)self, rContainer);
	}

	/// <summary>
	/// The int 4 bytes into the message decides the branch. Only a nonzero value runs cab() and
	/// then gbs with the root from GetOcsRoot() and this handler. The method returns false in every
	/// case.
	/// </summary>
	internal static unsafe bool OnApplicationActivated(CJHiPanoramaGenerationUIActionHandler* self, CJMsgHiApplicationActivated* rMsg)
	{
		int bActivate = *(int*)((nint)rMsg + 4);
		if (bActivate != 0)
		{
			cab();
			gbs((CJObject*)GetOcsRoot(), (CJObject*)self);
		}
		return false;
	}

	/// <summary>
	/// The handler slot sits 32 bytes into the object. It is cleared with null before
	/// GetUIActionHandler is called, so that getter's null test, made through evo, decides whether
	/// a new handler is built. The result is then stored back with evv.
	/// </summary>
	internal static unsafe void ResetUIActionHandler(CJHiActionHandlerPanoramaGeneration* self)
	{
		void* handlerPtr = (void*)((nint)self + 32);
		evv((ObjectLayer24*)handlerPtr, null);
		evv((ObjectLayer24*)handlerPtr, (CJObject*)GetUIActionHandler(self));
	}

	/// <summary>
	/// Lazily fills the slot at offset 32. When evo reports it empty, ebi is called with the plugin
	/// registry and bxh(), the same id that VJHiPanoramaGenerationUIActionHandler's IsKindOf tests
	/// first, and the result is stored with evv.
	/// </summary>
	internal static unsafe VJHiPanoramaGenerationUIActionHandler* GetUIActionHandler(CJHiActionHandlerPanoramaGeneration* self)
	{
		void* handlerPtr = (void*)((nint)self + 32);
		if (evo((ObjectLayer25*)handlerPtr) == null)
		{
			evv((ObjectLayer24*)handlerPtr, (CJObject*)ebi(GetPluginRegistry(), bxh(), 0u, null));
		}
		// Reads the slot again rather than returning the ebi result directly, so callers always
		// get whatever the slot holds after the fill.
		return evo((ObjectLayer25*)handlerPtr);
	}

	/// <summary>
	/// Adds can() in front of the dj chain by casting self. The full order becomes can(), cwj(),
	/// cwn(), cwo(), bue(), which CollectClassIds below writes out explicitly.
	/// </summary>
	internal static unsafe bool IsKindOf(MsgHandle* self, uint classId)
	{
		if (classId == can())
		{
			return true;
		}
		return IsKindOf((dj*)self, classId);
	}

	internal static unsafe void CollectClassIds(MsgHandle* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, can());
		ResizeBuffer(rContainer, cwj());
		ResizeBuffer(rContainer, cwn());
		ResizeBuffer(rContainer, cwo());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Tests cwj(), cwn(), cwo(), then bue(). Each later overload (dk, dl) starts one id further
	/// along this same sequence.
	/// </summary>
	internal static unsafe bool IsKindOf(dj* self, uint classId)
	{
		if (classId == cwj())
		{
			return true;
		}
		short num;
		if (classId == cwn())
		{
			num = 1;
		}
		else
		{
			short num2;
			if (classId == cwo())
			{
				num2 = 1;
			}
			else
			{
				short num3;
				if (classId == bue())
				{
					num3 = 1;
				}
				else
				{
					num3 = (HasObjectFlag((CJObjectBase*)self, classId) ? ((short)1) : ((short)0));
				}
				num2 = num3;
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void CollectClassIds(dj* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, cwj());
		ResizeBuffer(rContainer, cwn());
		ResizeBuffer(rContainer, cwo());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Tests cwn(), cwo(), bue(), which is the dj chain without its first id.
	/// </summary>
	internal static unsafe bool IsKindOf(dk* self, uint classId)
	{
		if (classId == cwn())
		{
			return true;
		}
		short num;
		if (classId == cwo())
		{
			num = 1;
		}
		else
		{
			short num2;
			if (classId == bue())
			{
				num2 = 1;
			}
			else
			{
				num2 = (HasObjectFlag((CJObjectBase*)self, classId) ? ((short)1) : ((short)0));
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void CollectClassIds(dk* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, cwn());
		ResizeBuffer(rContainer, cwo());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Tests cwo(), then bue(): the shortest form of the cwj sequence before the HasObjectFlag
	/// fallback.
	/// </summary>
	internal static unsafe bool IsKindOf(dl* self, uint classId)
	{
		if (classId == cwo())
		{
			return true;
		}
		short num;
		if (classId == bue())
		{
			num = 1;
		}
		else
		{
			num = (HasObjectFlag((CJObjectBase*)self, classId) ? ((short)1) : ((short)0));
		}
		return num != 0;
	}

	internal static unsafe void CollectClassIds(dl* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, cwo());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	internal static unsafe uint GetClassId(dm* self)
	{
		return cwp();
	}

	/// <summary>
	/// Tests cwp(), cwq(), cwr(), bue(). Passing cwq() returns true at the second test, matching
	/// dn's own id from GetClassId.
	/// </summary>
	internal static unsafe bool IsKindOf(dm* self, uint classId)
	{
		if (classId == cwp())
		{
			return true;
		}
		short num;
		if (classId == cwq())
		{
			num = 1;
		}
		else
		{
			short num2;
			if (classId == cwr())
			{
				num2 = 1;
			}
			else
			{
				short num3;
				if (classId == bue())
				{
					num3 = 1;
				}
				else
				{
					num3 = (HasObjectFlag((CJObjectBase*)self, classId) ? ((short)1) : ((short)0));
				}
				num2 = num3;
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void CollectClassIds(dm* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, cwp());
		ResizeBuffer(rContainer, cwq());
		ResizeBuffer(rContainer, cwr());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	internal static unsafe uint GetClassId(dn* self)
	{
		return cwq();
	}

	internal static unsafe bool IsKindOf(dn* self, uint classId)
	{
		if (classId == cwq())
		{
			return true;
		}
		short num;
		if (classId == cwr())
		{
			num = 1;
		}
		else
		{
			short num2;
			if (classId == bue())
			{
				num2 = 1;
			}
			else
			{
				num2 = (HasObjectFlag((CJObjectBase*)self, classId) ? ((short)1) : ((short)0));
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void CollectClassIds(dn* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, cwq());
		ResizeBuffer(rContainer, cwr());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Two-id chain, cwr() then bue(). The same cwr() also appears inside the dm, dn, eb and ec
	/// chains.
	/// </summary>
	internal static unsafe bool IsKindOf(dp* self, uint classId)
	{
		if (classId == cwr())
		{
			return true;
		}
		short num;
		if (classId == bue())
		{
			num = 1;
		}
		else
		{
			num = (HasObjectFlag((CJObjectBase*)self, classId) ? ((short)1) : ((short)0));
		}
		return num != 0;
	}

	internal static unsafe void CollectClassIds(dp* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, cwr());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Tests cbp(), then cws(), then falls back to HasObjectFlag. Unlike most chains in this file,
	/// bue() is not among the ids checked.
	/// </summary>
	internal static unsafe bool IsKindOf(dr* self, uint classId)
	{
		if (classId == cbp())
		{
			return true;
		}
		short num;
		if (classId == cws())
		{
			num = 1;
		}
		else
		{
			num = (HasObjectFlag((CJObjectBase*)self, classId) ? ((short)1) : ((short)0));
		}
		return num != 0;
	}

	internal static unsafe void CollectClassIds(dr* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, cbp());
		ResizeBuffer(rContainer, cws());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Forwards with the map level raised by one, but to CountObjectBase rather than gbw.
	/// </summary>
	internal static unsafe int ProcessMessage(dr* self, CJObjectBase* rMsg, uint uMsgMapLevel)
	{
		return CountObjectBase((CJObjectBase*)self, rMsg, uMsgMapLevel + 1u);
	}

	/// <summary>
	/// Tests only cws() before HasObjectFlag. That matches the tail of dr's chain.
	/// </summary>
	internal static unsafe bool IsKindOf(ds* self, uint classId)
	{
		if (classId == cws())
		{
			return true;
		}
		return HasObjectFlag((CJObjectBase*)self, classId);
	}

	internal static unsafe void CollectClassIds(ds* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, cws());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Prefixes ccd() to the du chain via a cast, giving ccd(), cww(), cxa(), cxb(), bue().
	/// CollectClassIds below lists those five ids directly.
	/// </summary>
	internal static unsafe bool IsKindOf(dt* self, uint classId)
	{
		if (classId == ccd())
		{
			return true;
		}
		return IsKindOf((du*)self, classId);
	}

	internal static unsafe void CollectClassIds(dt* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, ccd());
		ResizeBuffer(rContainer, cww());
		ResizeBuffer(rContainer, cxa());
		ResizeBuffer(rContainer, cxb());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Tests cww(), cxa(), cxb(), bue(). The dv and dw overloads below each drop one leading id
	/// from this sequence.
	/// </summary>
	internal static unsafe bool IsKindOf(du* self, uint classId)
	{
		if (classId == cww())
		{
			return true;
		}
		short num;
		if (classId == cxa())
		{
			num = 1;
		}
		else
		{
			short num2;
			if (classId == cxb())
			{
				num2 = 1;
			}
			else
			{
				short num3;
				if (classId == bue())
				{
					num3 = 1;
				}
				else
				{
					num3 = (HasObjectFlag((CJObjectBase*)self, classId) ? ((short)1) : ((short)0));
				}
				num2 = num3;
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void CollectClassIds(du* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, cww());
		ResizeBuffer(rContainer, cxa());
		ResizeBuffer(rContainer, cxb());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	internal static unsafe bool IsKindOf(dv* self, uint classId)
	{
		if (classId == cxa())
		{
			return true;
		}
		short num;
		if (classId == cxb())
		{
			num = 1;
		}
		else
		{
			short num2;
			if (classId == bue())
			{
				num2 = 1;
			}
			else
			{
				num2 = (HasObjectFlag((CJObjectBase*)self, classId) ? ((short)1) : ((short)0));
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void CollectClassIds(dv* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, cxa());
		ResizeBuffer(rContainer, cxb());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	internal static unsafe bool IsKindOf(dw* self, uint classId)
	{
		if (classId == cxb())
		{
			return true;
		}
		short num;
		if (classId == bue())
		{
			num = 1;
		}
		else
		{
			num = (HasObjectFlag((CJObjectBase*)self, classId) ? ((short)1) : ((short)0));
		}
		return num != 0;
	}

	internal static unsafe void CollectClassIds(dw* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, cxb());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Prefixes ccw() to the dy chain via a cast. CollectClassIds below must list the same five ids
	/// in the same order.
	/// </summary>
	internal static unsafe bool IsKindOf(dx* self, uint classId)
	{
		if (classId == ccw())
		{
			return true;
		}
		return IsKindOf((dy*)self, classId);
	}

	internal static unsafe void CollectClassIds(dx* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, ccw());
		ResizeBuffer(rContainer, cxc());
		ResizeBuffer(rContainer, cxg());
		ResizeBuffer(rContainer, cxh());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Forwards to gbw with the map level raised by one, like the panorama action handler above.
	/// </summary>
	internal static unsafe int ProcessMessage(dx* self, CJObjectBase* rMsg, uint uMsgMapLevel)
	{
		return gbw((CJObject*)self, rMsg, uMsgMapLevel + 1u);
	}

	/// <summary>
	/// Tests cxc(), cxg(), cxh(), bue(). The dz and ea overloads below are the shorter tails of
	/// this sequence.
	/// </summary>
	internal static unsafe bool IsKindOf(dy* self, uint classId)
	{
		if (classId == cxc())
		{
			return true;
		}
		short num;
		if (classId == cxg())
		{
			num = 1;
		}
		else
		{
			short num2;
			if (classId == cxh())
			{
				num2 = 1;
			}
			else
			{
				short num3;
				if (classId == bue())
				{
					num3 = 1;
				}
				else
				{
					num3 = (HasObjectFlag((CJObjectBase*)self, classId) ? ((short)1) : ((short)0));
				}
				num2 = num3;
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void CollectClassIds(dy* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, cxc());
		ResizeBuffer(rContainer, cxg());
		ResizeBuffer(rContainer, cxh());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	internal static unsafe bool IsKindOf(dz* self, uint classId)
	{
		if (classId == cxg())
		{
			return true;
		}
		short num;
		if (classId == cxh())
		{
			num = 1;
		}
		else
		{
			short num2;
			if (classId == bue())
			{
				num2 = 1;
			}
			else
			{
				num2 = (HasObjectFlag((CJObjectBase*)self, classId) ? ((short)1) : ((short)0));
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void CollectClassIds(dz* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, cxg());
		ResizeBuffer(rContainer, cxh());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	internal static unsafe bool IsKindOf(ea* self, uint classId)
	{
		if (classId == cxh())
		{
			return true;
		}
		short num;
		if (classId == bue())
		{
			num = 1;
		}
		else
		{
			num = (HasObjectFlag((CJObjectBase*)self, classId) ? ((short)1) : ((short)0));
		}
		return num != 0;
	}

	internal static unsafe void CollectClassIds(ea* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, cxh());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Tests cdq(), cxi(), cwr(), bue(). This is the ec chain with cdq() in front, written out in
	/// full rather than delegating.
	/// </summary>
	internal static unsafe bool IsKindOf(eb* self, uint classId)
	{
		if (classId == cdq())
		{
			return true;
		}
		short num;
		if (classId == cxi())
		{
			num = 1;
		}
		else
		{
			short num2;
			if (classId == cwr())
			{
				num2 = 1;
			}
			else
			{
				short num3;
				if (classId == bue())
				{
					num3 = 1;
				}
				else
				{
					num3 = (HasObjectFlag((CJObjectBase*)self, classId) ? ((short)1) : ((short)0));
				}
				num2 = num3;
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void CollectClassIds(eb* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, cdq());
		ResizeBuffer(rContainer, cxi());
		ResizeBuffer(rContainer, cwr());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	internal static unsafe bool IsKindOf(ec* self, uint classId)
	{
		if (classId == cxi())
		{
			return true;
		}
		short num;
		if (classId == cwr())
		{
			num = 1;
		}
		else
		{
			short num2;
			if (classId == bue())
			{
				num2 = 1;
			}
			else
			{
				num2 = (HasObjectFlag((CJObjectBase*)self, classId) ? ((short)1) : ((short)0));
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void CollectClassIds(ec* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, cxi());
		ResizeBuffer(rContainer, cwr());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	internal static unsafe uint GetClassId(ed* self)
	{
		return cxm();
	}

	/// <summary>
	/// Prefixes cxm() to the ee chain via a cast. GetClassId above returns cxm() for this type.
	/// </summary>
	internal static unsafe bool IsKindOf(ed* self, uint classId)
	{
		if (classId == cxm())
		{
			return true;
		}
		return IsKindOf((ee*)self, classId);
	}

	internal static unsafe void CollectClassIds(ed* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, cxm());
		ResizeBuffer(rContainer, cxn());
		ResizeBuffer(rContainer, cxo());
		ResizeBuffer(rContainer, cxp());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	internal static unsafe uint GetClassId(ee* self)
	{
		return cxn();
	}

	/// <summary>
	/// Tests cxn(), cxo(), cxp(), bue(). The ef and eg overloads below repeat the later parts of
	/// this chain, and each GetClassId returns the first id of its own chain.
	/// </summary>
	internal static unsafe bool IsKindOf(ee* self, uint classId)
	{
		if (classId == cxn())
		{
			return true;
		}
		short num;
		if (classId == cxo())
		{
			num = 1;
		}
		else
		{
			short num2;
			if (classId == cxp())
			{
				num2 = 1;
			}
			else
			{
				short num3;
				if (classId == bue())
				{
					num3 = 1;
				}
				else
				{
					num3 = (HasObjectFlag((CJObjectBase*)self, classId) ? ((short)1) : ((short)0));
				}
				num2 = num3;
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void CollectClassIds(ee* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, cxn());
		ResizeBuffer(rContainer, cxo());
		ResizeBuffer(rContainer, cxp());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	internal static unsafe uint GetClassId(ef* self)
	{
		return cxo();
	}

	internal static unsafe bool IsKindOf(ef* self, uint classId)
	{
		if (classId == cxo())
		{
			return true;
		}
		short num;
		if (classId == cxp())
		{
			num = 1;
		}
		else
		{
			short num2;
			if (classId == bue())
			{
				num2 = 1;
			}
			else
			{
				num2 = (HasObjectFlag((CJObjectBase*)self, classId) ? ((short)1) : ((short)0));
			}
			num = num2;
		}
		return num != 0;
	}

	internal static unsafe void CollectClassIds(ef* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, cxo());
		ResizeBuffer(rContainer, cxp());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	internal static unsafe uint GetClassId(eg* self)
	{
		return cxp();
	}

	internal static unsafe bool IsKindOf(eg* self, uint classId)
	{
		if (classId == cxp())
		{
			return true;
		}
		short num;
		if (classId == bue())
		{
			num = 1;
		}
		else
		{
			num = (HasObjectFlag((CJObjectBase*)self, classId) ? ((short)1) : ((short)0));
		}
		return num != 0;
	}

	internal static unsafe void CollectClassIds(eg* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, cxp());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Prefixes cep() to the ei chain via a cast. CollectClassIds below adds cep(), cxq(), cxu(),
	/// cxv(), bue() in that order.
	/// </summary>
	internal static unsafe bool IsKindOf(eh* self, uint classId)
	{
		if (classId == cep())
		{
			return true;
		}
		return IsKindOf((ei*)self, classId);
	}

	internal static unsafe void CollectClassIds(eh* self, ObjectWriter* rContainer)
	{
		ResizeBuffer(rContainer, cep());
		ResizeBuffer(rContainer, cxq());
		ResizeBuffer(rContainer, cxu());
		ResizeBuffer(rContainer, cxv());
		ResizeBuffer(rContainer, bue());
		SetObjectBaseData((CJObjectBase*)self, rContainer);
	}

	/// <summary>
	/// Tests cxq(), cxu(), cxv(), bue() before HasObjectFlag. A request for bue() passes the first
	/// three tests and sets num3 to 1, returning true.
	/// </summary>
	internal static unsafe bool IsKindOf(ei* self, uint classId)
	{
		if (classId == cxq())
		{
			return true;
		}
		short num;
		if (classId == cxu())
		{
			num = 1;
		}
		else
		{
			short num2;
			if (classId == cxv())
			{
				num2 = 1;
			}
			else
			{
				short num3;
				if (classId == bue())
				{
					num3 = 1;
				}
				else
				{
					num3 = (HasObjectFlag((CJObjectBase*)self, classId) ? ((short)1) : ((short)0));
				}
				num2 = num3;
			}
			num = num2;
		}
		return num != 0;
	}
}
