internal partial class Module1
{
	/// <summary>
	/// Returns true when classId equals the id from dgx() or the id from dgy(). Any other id is
	/// handed to fyt with the object viewed as CJObjectBase, and fyt's answer becomes the result.
	/// dgx() is compared first, and fyt runs only when both direct comparisons fail. Example: if
	/// dgy() returns 7 and classId is 7, the result is true and fyt is never called.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsFamilyOneMember(FamilyOneHandle* self, uint classId)
	{
		uint s = dgx();
		byte result;
		if (classId == s)
		{
			result = 1;
		}
		else
		{
			uint s2 = dgy();
			byte b;
			
			if (classId != s2)
			{
				b = ((fyt((CJObjectBase*)self, classId)) ? ((byte)1) : ((byte)0));
			}
			else
			{
				b = 1;
			}
			result = b;
		}
		// result holds 1 on either direct match, or fyt's answer stored as 1 or 0. Comparing it
		// with zero turns it back into the bool the method returns.
		return result != 0;
	}
	/// <summary>
	/// Appends ids to rContainer in a fixed order: first the dgx() id, then the dgy() id, then
	/// whatever fyu adds when given the same object viewed as CJObjectBase. These are the two ids
	/// that IsFamilyOneMember accepts directly. The dgy() id is also the one GetFamilyTwoId
	/// returns, so a container filled here holds that id as well.
	/// </summary>
	internal static unsafe void WriteFamilyOneIds(FamilyOneHandle* self, ClassIdContainer* rContainer)
	{
		fzc(rContainer, dgx());
		fzc(rContainer, dgy());
		fyu((CJObjectBase*)self, rContainer);
	}
	/// <summary>
	/// Returns the dgy() id, the same value that IsFamilyOneMember accepts as its second direct
	/// match and that WriteFamilyOneIds writes second.
	/// </summary>
	internal static unsafe uint GetFamilyTwoId(FamilyTwoHandle* self)
	{
		return dgy();
	}
	/// <summary>
	/// Accepts only the dgy() id directly. Unlike IsFamilyOneMember there is no second id to test,
	/// so every other value is decided by fyt.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsFamilyTwoMember(FamilyTwoHandle* self, uint classId)
	{
		bool result;
		if (classId == dgy())
		{
			result = true;
		}
		else
		{
			bool flag;
			
				flag = fyt((CJObjectBase*)self, classId);
			result = flag;
		}
		return result;
	}
	/// <summary>
	/// Writes the single dgy() id and then lets fyu add its ids. This is the one-id counterpart of
	/// WriteFamilyOneIds.
	/// </summary>
	internal static unsafe void WriteFamilyTwoId(FamilyTwoHandle* self, ClassIdContainer* rContainer)
	{
		fzc(rContainer, dgy());
		fyu((CJObjectBase*)self, rContainer);
	}
	/// <summary>
	/// Returns the dgz() id. The same layout repeats for each odd-numbered family: it accepts and
	/// writes its own getter's id plus the id of the family after it. Three pairs dgz with dha,
	/// Five pairs dhb with dhc, Seven pairs dhd with dhe, Nine pairs dhf with dhg, and Eleven pairs
	/// dhh with dhi.
	/// </summary>
	internal static unsafe uint GetFamilyThreeId(FamilyThreeHandle* self)
	{
		return dgz();
	}
	/// <summary>
	/// Uses the same two-step test as IsFamilyOneMember, with dgz() tested first and dha() second.
	/// Only when neither matches is fyt consulted.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsFamilyThreeMember(FamilyThreeHandle* self, uint classId)
	{
		uint s = dgz();
		byte result;
		if (classId == s)
		{
			result = 1;
		}
		else
		{
			uint s2 = dha();
			byte b;
			
			if (classId != s2)
			{
				b = ((fyt((CJObjectBase*)self, classId)) ? ((byte)1) : ((byte)0));
			}
			else
			{
				b = 1;
			}
			result = b;
		}
		return result != 0;
	}
	/// <summary>
	/// Writes dgz() and then dha(), in the same order the membership test checks them, before fyu
	/// appends further ids.
	/// </summary>
	internal static unsafe void WriteFamilyThreeIds(FamilyThreeHandle* self, ClassIdContainer* rContainer)
	{
		fzc(rContainer, dgz());
		fzc(rContainer, dha());
		fyu((CJObjectBase*)self, rContainer);
	}
	/// <summary>
	/// Returns the dha() id, which IsFamilyThreeMember also accepts directly.
	/// </summary>
	internal static unsafe uint GetFamilyFourId(FamilyFourHandle* self)
	{
		return dha();
	}
	/// <summary>
	/// Accepts dha() directly and passes every other id to fyt.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsFamilyFourMember(FamilyFourHandle* self, uint classId)
	{
		bool result;
		if (classId == dha())
		{
			result = true;
		}
		else
		{
			bool flag;
			
				flag = fyt((CJObjectBase*)self, classId);
			result = flag;
		}
		return result;
	}
	/// <summary>
	/// Writes dha() once, then defers to fyu.
	/// </summary>
	internal static unsafe void WriteFamilyFourId(FamilyFourHandle* self, ClassIdContainer* rContainer)
	{
		fzc(rContainer, dha());
		fyu((CJObjectBase*)self, rContainer);
	}
	internal static unsafe uint GetFamilyFiveId(FamilyFiveHandle* self)
	{
		return dhb();
	}
	/// <summary>
	/// Accepts dhb() or dhc() directly, in that order, and falls back to fyt for anything else.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsFamilyFiveMember(FamilyFiveHandle* self, uint classId)
	{
		uint s = dhb();
		byte result;
		if (classId == s)
		{
			result = 1;
		}
		else
		{
			uint s2 = dhc();
			byte b;
			
			if (classId != s2)
			{
				b = ((fyt((CJObjectBase*)self, classId)) ? ((byte)1) : ((byte)0));
			}
			else
			{
				b = 1;
			}
			result = b;
		}
		return result != 0;
	}
	/// <summary>
	/// Writes dhb() before dhc(), then appends whatever fyu adds.
	/// </summary>
	internal static unsafe void WriteFamilyFiveIds(FamilyFiveHandle* self, ClassIdContainer* rContainer)
	{
		fzc(rContainer, dhb());
		fzc(rContainer, dhc());
		fyu((CJObjectBase*)self, rContainer);
	}
	internal static unsafe uint GetFamilySixId(FamilySixHandle* self)
	{
		return dhc();
	}
	/// <summary>
	/// Accepts dhc() directly; any other value is decided by fyt.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsFamilySixMember(FamilySixHandle* self, uint classId)
	{
		bool result;
		if (classId == dhc())
		{
			result = true;
		}
		else
		{
			bool flag;
			
				flag = fyt((CJObjectBase*)self, classId);
			result = flag;
		}
		return result;
	}
	internal static unsafe void WriteFamilySixId(FamilySixHandle* self, ClassIdContainer* rContainer)
	{
		fzc(rContainer, dhc());
		fyu((CJObjectBase*)self, rContainer);
	}
	internal static unsafe uint GetFamilySevenId(FamilySevenHandle* self)
	{
		return dhd();
	}
	/// <summary>
	/// Accepts dhd() or dhe() directly; any other value goes to fyt.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsFamilySevenMember(FamilySevenHandle* self, uint classId)
	{
		uint s = dhd();
		byte result;
		if (classId == s)
		{
			result = 1;
		}
		else
		{
			uint s2 = dhe();
			byte b;
			
			if (classId != s2)
			{
				b = ((fyt((CJObjectBase*)self, classId)) ? ((byte)1) : ((byte)0));
			}
			else
			{
				b = 1;
			}
			result = b;
		}
		return result != 0;
	}
	/// <summary>
	/// Writes dhd() before dhe(), then appends whatever fyu adds.
	/// </summary>
	internal static unsafe void WriteFamilySevenIds(FamilySevenHandle* self, ClassIdContainer* rContainer)
	{
		fzc(rContainer, dhd());
		fzc(rContainer, dhe());
		fyu((CJObjectBase*)self, rContainer);
	}
	internal static unsafe uint GetFamilyEightId(FamilyEightHandle* self)
	{
		return dhe();
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsFamilyEightMember(FamilyEightHandle* self, uint classId)
	{
		bool result;
		if (classId == dhe())
		{
			result = true;
		}
		else
		{
			bool flag;
			
				flag = fyt((CJObjectBase*)self, classId);
			result = flag;
		}
		return result;
	}
	internal static unsafe void WriteFamilyEightId(FamilyEightHandle* self, ClassIdContainer* rContainer)
	{
		fzc(rContainer, dhe());
		fyu((CJObjectBase*)self, rContainer);
	}
	internal static unsafe uint GetFamilyNineId(FamilyNineHandle* self)
	{
		return dhf();
	}
	/// <summary>
	/// Accepts dhf() or dhg() directly; any other value goes to fyt.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsFamilyNineMember(FamilyNineHandle* self, uint classId)
	{
		uint s = dhf();
		byte result;
		if (classId == s)
		{
			result = 1;
		}
		else
		{
			uint s2 = dhg();
			byte b;
			
			if (classId != s2)
			{
				b = ((fyt((CJObjectBase*)self, classId)) ? ((byte)1) : ((byte)0));
			}
			else
			{
				b = 1;
			}
			result = b;
		}
		return result != 0;
	}
	internal static unsafe void WriteFamilyNineIds(FamilyNineHandle* self, ClassIdContainer* rContainer)
	{
		fzc(rContainer, dhf());
		fzc(rContainer, dhg());
		fyu((CJObjectBase*)self, rContainer);
	}
	internal static unsafe uint GetFamilyTenId(FamilyTenHandle* self)
	{
		return dhg();
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsFamilyTenMember(FamilyTenHandle* self, uint classId)
	{
		bool result;
		if (classId == dhg())
		{
			result = true;
		}
		else
		{
			bool flag;
			
				flag = fyt((CJObjectBase*)self, classId);
			result = flag;
		}
		return result;
	}
	internal static unsafe void WriteFamilyTenId(FamilyTenHandle* self, ClassIdContainer* rContainer)
	{
		fzc(rContainer, dhg());
		fyu((CJObjectBase*)self, rContainer);
	}
	internal static unsafe uint GetFamilyElevenId(FamilyElevenHandle* self)
	{
		return dhh();
	}
	/// <summary>
	/// Accepts dhh() or dhi() directly; any other value goes to fyt.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsFamilyElevenMember(FamilyElevenHandle* self, uint classId)
	{
		uint s = dhh();
		byte result;
		if (classId == s)
		{
			result = 1;
		}
		else
		{
			uint s2 = dhi();
			byte b;
			
			if (classId != s2)
			{
				b = ((fyt((CJObjectBase*)self, classId)) ? ((byte)1) : ((byte)0));
			}
			else
			{
				b = 1;
			}
			result = b;
		}
		return result != 0;
	}
	internal static unsafe void WriteFamilyElevenIds(FamilyElevenHandle* self, ClassIdContainer* rContainer)
	{
		fzc(rContainer, dhh());
		fzc(rContainer, dhi());
		fyu((CJObjectBase*)self, rContainer);
	}
	internal static unsafe uint GetFamilyTwelveId(FamilyTwelveHandle* self)
	{
		return dhi();
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsFamilyTwelveMember(FamilyTwelveHandle* self, uint classId)
	{
		bool result;
		if (classId == dhi())
		{
			result = true;
		}
		else
		{
			bool flag;
			
				flag = fyt((CJObjectBase*)self, classId);
			result = flag;
		}
		return result;
	}
	/// <summary>
	/// Writes dhi() once, then defers to fyu. This is the last of the single-id writers.
	/// </summary>
	internal static unsafe void WriteFamilyTwelveId(FamilyTwelveHandle* self, ClassIdContainer* rContainer)
	{
		fzc(rContainer, dhi());
		fyu((CJObjectBase*)self, rContainer);
	}
	/// <summary>
	/// Copies three doubles at byte offsets 0, 8 and 16 from source into self, 24 bytes in all.
	/// Returns self so the call can be chained like an assignment.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal unsafe static TordaDex.Geometry.gy* CopyVector3D(TordaDex.Geometry.gy* self, TordaDex.Geometry.gy* source)
	{
		*(double*)self = *(double*)source;
		*(double*)((byte*)self + 8) = *(double*)((byte*)source + 8);
		*(double*)((byte*)self + 16) = *(double*)((byte*)source + 16);
		TordaDex.Geometry.gy* result = self;
		return result;
	}
	internal unsafe static void ResetVector2D(TordaDex.Geometry.hj* self)
	{
	}
	/// <summary>
	/// Copies two doubles at byte offsets 0 and 8, 16 bytes in all, and returns self for chaining.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal unsafe static TordaDex.Geometry.hj* CopyVector2D(TordaDex.Geometry.hj* self, TordaDex.Geometry.hj* source)
	{
		*(double*)self = *(double*)source;
		*(double*)((byte*)self + 8) = *(double*)((byte*)source + 8);
		TordaDex.Geometry.hj* result = self;
		return result;
	}
	/// <summary>
	/// Copies three floats at byte offsets 0, 4 and 8, 12 bytes in all, and returns self for
	/// chaining.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal unsafe static TordaDex.Geometry.hn* CopyVector3F(TordaDex.Geometry.hn* self, TordaDex.Geometry.hn* source)
	{
		*(float*)self = *(float*)source;
		*(float*)((byte*)self + 4) = *(float*)((byte*)source + 4);
		*(float*)((byte*)self + 8) = *(float*)((byte*)source + 8);
		TordaDex.Geometry.hn* result = self;
		return result;
	}
	/// <summary>
	/// Stores pContainer as a 4-byte value at byte offset 32 of self. Every SetOwnerContainer
	/// variant in this file writes the same offset. Pointers throughout these list methods are read
	/// and written as 4-byte ints at fixed offsets.
	/// </summary>
	internal unsafe static void SetOwnerContainer(LevelFourObject* self, LevelFourObject* pContainer)
	{
		*(int*)((byte*)self + 32) = (int)pContainer;
	}
	/// <summary>
	/// Returns false for every pair, whatever the arguments. Under this comparison no two elements
	/// are equal, not even an element compared with itself, and neither self nor the elements are
	/// read.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsEqualToNothing(LevelFourObject* self, CJObjectBase** rElement1, CJObjectBase** rElement2)
	{
		return false;
	}
	/// <summary>
	/// Returns false for every pair, so no element orders before another under this comparison.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsLessThanNothing(LevelFourObject* self, CJObjectBase** rElement1, CJObjectBase** rElement2)
	{
		return false;
	}
	internal unsafe static void ConstructRange(LevelFourObject* self, CJObjectBase** pData, void* posStart, uint uCount)
	{
	}
	internal unsafe static void RelocateRange(LevelFourObject* self, CJObjectBase** pData, void* posStartOld, uint uCount)
	{
	}
	internal unsafe static void ClearElements(LevelFourObject* self, CJObjectBase** rData)
	{
	}
	internal unsafe static void MoveRange(LevelFourObject* self, CJObjectBase** pDestData, CJObjectBase** pSrcData, uint uCount, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReverse)
	{
	}
	/// <summary>
	/// Reads the element count as a 32-bit int at byte offset 44 and reinterprets it as uint. Every
	/// list getter in this file uses the same layout: begin position at offset 36, end position at
	/// 40, count at 44.
	/// </summary>
	internal unsafe static uint GetCount(LevelThreeObject* self)
	{
		return (uint)(*(int*)((byte*)self + 44));
	}
	/// <summary>
	/// Positions are returned as opaque void* values. Callers hand them back by address (void**) to
	/// the insert, find, get and swap methods.
	/// </summary>
	internal unsafe static void* GetBeginPointer(LevelThreeObject* self)
	{
		return (void*)*(int*)((byte*)self + 36);
	}
	internal unsafe static void* GetEndPointer(LevelThreeObject* self)
	{
		return (void*)*(int*)((byte*)self + 40);
	}
	/// <summary>
	/// Forwards to eun and returns its result as an untyped position. rPos and rElement are passed
	/// by address, not copied here.
	/// </summary>
	internal unsafe static void* InsertElementAt(LevelThreeObject* self, void** rPos, CJObjectBase** rElement)
	{
		return (void*)eun(self, rPos, rElement);
	}
	/// <summary>
	/// Returns the address of the element slot at rPos, as found by GetObjectBaseSlot, so the
	/// caller can read or overwrite the slot in place.
	/// </summary>
	internal unsafe static CJObjectBase** FindPosition(LevelThreeObject* self, void** rPos)
	{
		return GetObjectBaseSlot(self, rPos);
	}
	/// <summary>
	/// Unlike FindPosition, which yields the slot's address, this returns the element value itself,
	/// as given by euk.
	/// </summary>
	internal unsafe static CJObjectBase* GetElementAtPosition(LevelThreeObject* self, void** rPos)
	{
		return euk(self, rPos);
	}
	internal unsafe static void RemoveElement(LevelThreeObject* self, CJObjectBase** rElemen)
	{
		eui(self, rElemen);
	}
	internal unsafe static void SwapPositions(LevelThreeObject* self, void** rPos1, void** rPos2)
	{
		eum(self, rPos1, rPos2);
	}
	/// <summary>
	/// Copies the 4-byte element value at pSrcData into pDestData. The destination then holds the
	/// same object address as the source; the object itself is not duplicated.
	/// </summary>
	internal unsafe static void AssignElement(LevelThreeObject* self, CJObjectBase** pDestData, CJObjectBase** pSrcData, uint uCount, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReverse)
	{
		*(int*)pDestData = *(int*)pSrcData;
	}
	internal unsafe static LevelFourObject* CreateObjectList(LevelOneObject* self)
	{
		LevelOneObject* ptr = (LevelOneObject*)@new(52u);
		bool flag = false;
		LevelOneObject* ptr2;
		try
		{
			if (ptr != null)
			{
				ptr2 = dtg(ptr);
				flag = true;
				return (LevelFourObject*)ptr2;
			}
			// When @new returns null, dtg is never called and null is returned. flag is still set,
			// so the finally block does not delete.
			ptr2 = null;
			flag = true;
			return (LevelFourObject*)ptr2;
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr);
			}
		}
	}
	/// <summary>
	/// Two elements are equal when their stored 4-byte values match. Equality therefore means the
	/// same object address, not equal contents.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsElementEqual(LevelOneObject* self, CJObjectBase** rElement1, CJObjectBase** rElement2)
	{
		return *(int*)rElement1 == *(int*)rElement2;
	}
	/// <summary>
	/// Orders elements by address, comparing the stored values as unsigned. Example: with
	/// 0x80000000 and 0x00000010, the second is less as uint. Compared as signed int, 0x80000000
	/// would be negative and sort first.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsElementLess(LevelOneObject* self, CJObjectBase** rElement1, CJObjectBase** rElement2)
	{
		return (uint)*(int*)rElement1 < (uint)*(int*)rElement2;
	}
	/// <summary>
	/// Writes the container pointer to the same offset-32 slot as SetOwnerContainer.
	/// </summary>
	internal unsafe static void SetOwnerContainerVoid(LevelSevenObject* self, LevelSevenObject* pContainer)
	{
		*(int*)((byte*)self + 32) = (int)pContainer;
	}
	/// <summary>
	/// Returns false for every pair of pointer elements; nothing is read.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsVoidEqualToNothing(LevelSevenObject* self, void** rElement1, void** rElement2)
	{
		return false;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsVoidLessThanNothing(LevelSevenObject* self, void** rElement1, void** rElement2)
	{
		return false;
	}
	internal unsafe static void ConstructVoidRange(LevelSevenObject* self, void** pData, void* posStart, uint uCount)
	{
	}
	internal unsafe static void RelocateVoidRange(LevelSevenObject* self, void** pData, void* posStartOld, uint uCount)
	{
	}
	internal unsafe static void ClearVoidElements(LevelSevenObject* self, void** rData)
	{
	}
	internal unsafe static void MoveVoidRange(LevelSevenObject* self, void** pDestData, void** pSrcData, uint uCount, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReverse)
	{
	}
	/// <summary>
	/// Reads the count from offset 44, the same layout as GetCount.
	/// </summary>
	internal unsafe static uint GetVoidCount(LevelSixObject* self)
	{
		return (uint)(*(int*)((byte*)self + 44));
	}
	internal unsafe static void* GetVoidBegin(LevelSixObject* self)
	{
		return (void*)*(int*)((byte*)self + 36);
	}
	internal unsafe static void* GetVoidEnd(LevelSixObject* self)
	{
		return (void*)*(int*)((byte*)self + 40);
	}
	/// <summary>
	/// Forwards to euv and returns the new position untyped.
	/// </summary>
	internal unsafe static void* InsertVoidAt(LevelSixObject* self, void** rPos, void** rElement)
	{
		return (void*)euv(self, rPos, rElement);
	}
	/// <summary>
	/// Returns the slot address for rPos, as found by GetPointerSlotB.
	/// </summary>
	internal unsafe static void** FindVoidPosition(LevelSixObject* self, void** rPos)
	{
		return GetPointerSlotB(self, rPos);
	}
	internal unsafe static void* GetVoidAt(LevelSixObject* self, void** rPos)
	{
		return (void*)eus(self, rPos);
	}
	internal unsafe static void RemoveVoidAt(LevelSixObject* self, void** rElemen)
	{
		euq(self, rElemen);
	}
	internal unsafe static void SwapVoidPositions(LevelSixObject* self, void** rPos1, void** rPos2)
	{
		euu(self, rPos1, rPos2);
	}
	/// <summary>
	/// Copies one 4-byte pointer value from source to destination; what it points to is not copied.
	/// </summary>
	internal unsafe static void AssignVoidElement(LevelSixObject* self, void** pDestData, void** pSrcData, uint uCount, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReverse)
	{
		*(int*)pDestData = *(int*)pSrcData;
	}
	/// <summary>
	/// Allocates 48 bytes and sets them up with euw, using the same free-on-throw cleanup as
	/// CreateObjectList. The result is returned as a LevelSevenObject.
	/// </summary>
	internal unsafe static LevelSevenObject* CreateVoidList(LevelFiveObject* self)
	{
		LevelFiveObject* ptr = (LevelFiveObject*)@new(48u);
		bool flag = false;
		LevelFiveObject* ptr2;
		try
		{
			if (ptr != null)
			{
				ptr2 = euw(ptr);
				flag = true;
				return (LevelSevenObject*)ptr2;
			}
			ptr2 = null;
			flag = true;
			return (LevelSevenObject*)ptr2;
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr);
			}
		}
	}
	/// <summary>
	/// Equality by stored address, as in IsElementEqual.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsVoidElementEqual(LevelFiveObject* self, void** rElement1, void** rElement2)
	{
		return *(int*)rElement1 == *(int*)rElement2;
	}
	/// <summary>
	/// Unsigned address ordering, as in IsElementLess.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsVoidElementLess(LevelFiveObject* self, void** rElement1, void** rElement2)
	{
		return (uint)*(int*)rElement1 < (uint)*(int*)rElement2;
	}
	internal unsafe static void InitializeObjectPointer(LevelNineObject* self)
	{
	}
	internal unsafe static void FinalizeObjectPointer(LevelNineObject* self)
	{
	}
	/// <summary>
	/// Passes the 4-byte value at byte offset 8 of self to fxj as its first argument, together with
	/// pObject and bMultiplyTest. ReleaseObjectRef and GetObjectRef pass the same offset-8 value to
	/// fxk and fxl.
	/// </summary>
	internal unsafe static void AcquireObjectRef(GuardedObjectPointer* self, CJObject* pObject, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bMultiplyTest)
	{
		fxj(*(int*)((byte*)self + 8), pObject, bMultiplyTest);
	}
	internal unsafe static void ReleaseObjectRef(GuardedObjectPointer* self, CJObject* pObject)
	{
		fxk(*(int*)((byte*)self + 8), pObject);
	}
	/// <summary>
	/// Returns whatever fxl yields for the offset-8 value.
	/// </summary>
	internal unsafe static jv* GetObjectRef(GuardedObjectPointer* self)
	{
		return fxl(*(int*)((byte*)self + 8));
	}
	/// <summary>
	/// Reads the object held by rGuardedPtr through GetObjectPointer and passes it to euz to store
	/// in self, then returns self so assignments can be chained. The three overloads differ only in
	/// where the object comes from: another guarded pointer, a LevelNineObject, or a raw CJObject.
	/// </summary>
	internal unsafe static GuardedObjectPointer* AssignGuardedPointer(GuardedObjectPointer* self, GuardedObjectPointer* rGuardedPtr)
	{
		euz((LevelNineObject*)self, (CJObjectBase*)GetObjectPointer((LevelNineObject*)rGuardedPtr));
		return self;
	}
	internal unsafe static GuardedObjectPointer* AssignGuardedPointer(GuardedObjectPointer* self, LevelNineObject* rObjectPtr)
	{
		euz((LevelNineObject*)self, (CJObjectBase*)GetObjectPointer(rObjectPtr));
		return self;
	}
	/// <summary>
	/// Passes pObject straight to euz, with no lookup through GetObjectPointer.
	/// </summary>
	internal unsafe static GuardedObjectPointer* AssignGuardedPointer(GuardedObjectPointer* self, CJObject* pObject)
	{
		euz((LevelNineObject*)self, (CJObjectBase*)pObject);
		return self;
	}
	/// <summary>
	/// Reads the held-object slot. When the slot is nonzero, calls fxk with the held object first
	/// and the offset-8 value second, the reverse of ReleaseObjectRef's argument order. An empty
	/// slot skips the call entirely.
	/// </summary>
	internal unsafe static void ReleaseCurrentObject(GuardedObjectPointer* self)
	{
		CJObject** ptr = GetObjectPointerSlot((LevelNineObject*)self);
		if (*(int*)ptr != 0)
		{
			fxk(*(int*)ptr, *(int*)((byte*)self + 8));
		}
	}
	/// <summary>
	/// Mirrors ReleaseCurrentObject but calls fxj, always passing true for bMultiplyTest. Nothing
	/// happens when no object is held.
	/// </summary>
	internal unsafe static void AcquireCurrentObject(GuardedObjectPointer* self)
	{
		CJObject** ptr = GetObjectPointerSlot((LevelNineObject*)self);
		if (*(int*)ptr != 0)
		{
			fxj(*(int*)ptr, *(int*)((byte*)self + 8), true);
		}
	}
	/// <summary>
	/// Same offset-32 container slot as the other SetOwnerContainer variants.
	/// </summary>
	internal unsafe static void SetOwnerContainerMessage(LevelThirteenObject* self, LevelThirteenObject* pContainer)
	{
		*(int*)((byte*)self + 32) = (int)pContainer;
	}
	/// <summary>
	/// Returns false for every pair of message items.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsMessageEqualToNothing(LevelThirteenObject* self, SJOCSMsgItem** rElement1, SJOCSMsgItem** rElement2)
	{
		return false;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsMessageLessThanNothing(LevelThirteenObject* self, SJOCSMsgItem** rElement1, SJOCSMsgItem** rElement2)
	{
		return false;
	}
	internal unsafe static void ConstructMessageRange(LevelThirteenObject* self, SJOCSMsgItem** pData, void* posStart, uint uCount)
	{
	}
	internal unsafe static void RelocateMessageRange(LevelThirteenObject* self, SJOCSMsgItem** pData, void* posStartOld, uint uCount)
	{
	}
	internal unsafe static void ClearMessageElements(LevelThirteenObject* self, SJOCSMsgItem** rData)
	{
	}
	internal unsafe static void MoveMessageRange(LevelThirteenObject* self, SJOCSMsgItem** pDestData, SJOCSMsgItem** pSrcData, uint uCount, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReverse)
	{
	}
	/// <summary>
	/// Count at offset 44, begin at 36, end at 40, matching the other lists.
	/// </summary>
	internal unsafe static uint GetMessageCount(LevelTwelveObject* self)
	{
		return (uint)(*(int*)((byte*)self + 44));
	}
	internal unsafe static void* GetMessageBegin(LevelTwelveObject* self)
	{
		return (void*)*(int*)((byte*)self + 36);
	}
	internal unsafe static void* GetMessageEnd(LevelTwelveObject* self)
	{
		return (void*)*(int*)((byte*)self + 40);
	}
	/// <summary>
	/// Forwards to evu; the returned position is untyped.
	/// </summary>
	internal unsafe static void* InsertMessageAt(LevelTwelveObject* self, void** rPos, SJOCSMsgItem** rElement)
	{
		return (void*)evu(self, rPos, rElement);
	}
	internal unsafe static SJOCSMsgItem** FindMessagePosition(LevelTwelveObject* self, void** rPos)
	{
		return GetMsgItemSlot(self, rPos);
	}
	/// <summary>
	/// Returns the message item at rPos, as given by evr, rather than its slot address.
	/// </summary>
	internal unsafe static SJOCSMsgItem* GetMessageAt(LevelTwelveObject* self, void** rPos)
	{
		return evr(self, rPos);
	}
	internal unsafe static void RemoveMessageAt(LevelTwelveObject* self, SJOCSMsgItem** rElemen)
	{
		evp(self, rElemen);
	}
	internal unsafe static void SwapMessagePositions(LevelTwelveObject* self, void** rPos1, void** rPos2)
	{
		evt(self, rPos1, rPos2);
	}
	/// <summary>
	/// Copies one 4-byte item pointer; the message item itself is shared, not duplicated.
	/// </summary>
	internal unsafe static void AssignMessageElement(LevelTwelveObject* self, SJOCSMsgItem** pDestData, SJOCSMsgItem** pSrcData, uint uCount, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReverse)
	{
		*(int*)pDestData = *(int*)pSrcData;
	}
	internal unsafe static LevelThirteenObject* CreateMessageList(LevelTenObject* self)
	{
		LevelTenObject* ptr = (LevelTenObject*)@new(52u);
		bool flag = false;
		LevelTenObject* ptr2;
		try
		{
			if (ptr != null)
			{
				ptr2 = dwb(ptr);
				flag = true;
				return (LevelThirteenObject*)ptr2;
			}
			ptr2 = null;
			flag = true;
			return (LevelThirteenObject*)ptr2;
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr);
			}
		}
	}
	/// <summary>
	/// Frees one message item. It reads the item pointer stored in rData; if that is nonzero, it
	/// first calls dut on the GuardedObjectPointer embedded at byte offset 4 of the item, then
	/// deletes the item. The order matters, because after delete the embedded member's memory is no
	/// longer valid. A null item is skipped.
	/// </summary>
	internal unsafe static void DestroyMessageElement(LevelTenObject* self, SJOCSMsgItem** rData)
	{
		SJOCSMsgItem* ptr = (SJOCSMsgItem*)*(int*)rData;
		if (ptr != null)
		{
			dut((GuardedObjectPointer*)((byte*)ptr + 4));
			delete((void*)ptr);
		}
	}
	/// <summary>
	/// Message items are equal only when they are the same address.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsMessageElementEqual(LevelTenObject* self, SJOCSMsgItem** rElement1, SJOCSMsgItem** rElement2)
	{
		return *(int*)rElement1 == *(int*)rElement2;
	}
	/// <summary>
	/// Message items are ordered by unsigned address.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsMessageElementLess(LevelTenObject* self, SJOCSMsgItem** rElement1, SJOCSMsgItem** rElement2)
	{
		return (uint)*(int*)rElement1 < (uint)*(int*)rElement2;
	}
	/// <summary>
	/// Same offset-32 container slot as the other variants.
	/// </summary>
	internal unsafe static void SetOwnerContainerString(LevelSixteenObject* self, LevelSixteenObject* pContainer)
	{
		*(int*)((byte*)self + 32) = (int)pContainer;
	}
	/// <summary>
	/// Returns false for every pair of strings; neither string is read.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsStringEqualToNothing(LevelSixteenObject* self, QString* rElement1, QString* rElement2)
	{
		return false;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsStringLessThanNothing(LevelSixteenObject* self, QString* rElement1, QString* rElement2)
	{
		return false;
	}
	internal unsafe static void ConstructStringRange(LevelSixteenObject* self, QString* pData, void* posStart, uint uCount)
	{
	}
	internal unsafe static void RelocateStringRange(LevelSixteenObject* self, QString* pData, void* posStartOld, uint uCount)
	{
	}
	internal unsafe static void ClearStringElements(LevelSixteenObject* self, QString* rData)
	{
	}
	internal unsafe static void MoveStringRange(LevelSixteenObject* self, QString* pDestData, QString* pSrcData, uint uCount, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReverse)
	{
	}
	/// <summary>
	/// Count at offset 44, as in the other lists.
	/// </summary>
	internal unsafe static uint GetStringCount(LevelFifteenObject* self)
	{
		return (uint)(*(int*)((byte*)self + 44));
	}
	internal unsafe static void* GetStringBegin(LevelFifteenObject* self)
	{
		return (void*)*(int*)((byte*)self + 36);
	}
	internal unsafe static void* GetStringEnd(LevelFifteenObject* self)
	{
		return (void*)*(int*)((byte*)self + 40);
	}
	/// <summary>
	/// Forwards to ewd with the string element passed by address.
	/// </summary>
	internal unsafe static void* InsertStringAt(LevelFifteenObject* self, void** rPos, QString* rElement)
	{
		return (void*)ewd(self, rPos, rElement);
	}
	internal unsafe static QString* FindStringPosition(LevelFifteenObject* self, void** rPos)
	{
		return GetStringSlot(self, rPos);
	}
	internal unsafe static void RemoveStringAt(LevelFifteenObject* self, QString* rElemen)
	{
		evy(self, rElemen);
	}
	internal unsafe static void SwapStringPositions(LevelFifteenObject* self, void** rPos1, void** rPos2)
	{
		ewc(self, rPos1, rPos2);
	}
	/// <summary>
	/// Unlike the pointer lists, which copy one 4-byte value, string elements are assigned through
	/// fxb, with the destination passed first and the source second.
	/// </summary>
	internal unsafe static void AssignStringElement(LevelFifteenObject* self, QString* pDestData, QString* pSrcData, uint uCount, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReverse)
	{
		fxb(pDestData, pSrcData);
	}
	/// <summary>
	/// Allocates 48 bytes and sets them up with dxf, with the same free-on-throw cleanup.
	/// </summary>
	internal unsafe static LevelSixteenObject* CreateStringList(LevelFourteenObject* self)
	{
		LevelFourteenObject* ptr = (LevelFourteenObject*)@new(48u);
		bool flag = false;
		LevelFourteenObject* ptr2;
		try
		{
			if (ptr != null)
			{
				ptr2 = dxf(ptr);
				flag = true;
				return (LevelSixteenObject*)ptr2;
			}
			ptr2 = null;
			flag = true;
			return (LevelSixteenObject*)ptr2;
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr);
			}
		}
	}
	/// <summary>
	/// String equality is decided by fyl on the two elements, not by comparing addresses as the
	/// pointer lists do.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsStringEqual(LevelFourteenObject* self, QString* rElement1, QString* rElement2)
	{
		return fyl(rElement1, rElement2);
	}
	/// <summary>
	/// String ordering is decided by fxp on the two elements.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsStringLess(LevelFourteenObject* self, QString* rElement1, QString* rElement2)
	{
		return fxp(rElement1, rElement2);
	}
	/// <summary>
	/// Same offset-32 container slot.
	/// </summary>
	internal unsafe static void SetOwnerContainerJw(JwList* self, JwList* pContainer)
	{
		*(int*)((byte*)self + 32) = (int)pContainer;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsJwEqualToNothing(JwList* self, jw** rElement1, jw** rElement2)
	{
		return false;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsJwLessThanNothing(JwList* self, jw** rElement1, jw** rElement2)
	{
		return false;
	}
	internal unsafe static void ConstructJwRange(JwList* self, jw** pData, void* posStart, uint uCount)
	{
	}
	internal unsafe static void RelocateJwRange(JwList* self, jw** pData, void* posStartOld, uint uCount)
	{
	}
	internal unsafe static void ClearJwElements(JwList* self, jw** rData)
	{
	}
	internal unsafe static void MoveJwRange(JwList* self, jw** pDestData, jw** pSrcData, uint uCount, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReverse)
	{
	}
	/// <summary>
	/// Count at offset 44, begin at 36, end at 40.
	/// </summary>
	internal unsafe static uint GetJwCount(JwListCore* self)
	{
		return (uint)(*(int*)((byte*)self + 44));
	}
	internal unsafe static void* GetJwBegin(JwListCore* self)
	{
		return (void*)*(int*)((byte*)self + 36);
	}
	internal unsafe static void* GetJwEnd(JwListCore* self)
	{
		return (void*)*(int*)((byte*)self + 40);
	}
	/// <summary>
	/// Forwards to ewk and returns the position untyped.
	/// </summary>
	internal unsafe static void* InsertJwAt(JwListCore* self, void** rPos, jw** rElement)
	{
		return (void*)ewk(self, rPos, rElement);
	}
	internal unsafe static jw** FindJwPosition(JwListCore* self, void** rPos)
	{
		return GetSlotEj(self, rPos);
	}
	internal unsafe static jw* GetJwAt(JwListCore* self, void** rPos)
	{
		return ewh(self, rPos);
	}
	internal unsafe static void RemoveJwAt(JwListCore* self, jw** rElemen)
	{
		ewf(self, rElemen);
	}
	internal unsafe static void SwapJwPositions(JwListCore* self, void** rPos1, void** rPos2)
	{
		ewj(self, rPos1, rPos2);
	}
	/// <summary>
	/// Copies one 4-byte element pointer from source to destination.
	/// </summary>
	internal unsafe static void AssignJwElement(JwListCore* self, jw** pDestData, jw** pSrcData, uint uCount, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReverse)
	{
		*(int*)pDestData = *(int*)pSrcData;
	}
	/// <summary>
	/// Allocates 52 bytes and sets them up with ewl, with the same free-on-throw cleanup.
	/// </summary>
	internal unsafe static JwList* CreateJwList(JwListFactory* self)
	{
		JwListFactory* ptr = (JwListFactory*)@new(52u);
		bool flag = false;
		JwListFactory* ptr2;
		try
		{
			if (ptr != null)
			{
				ptr2 = ewl(ptr);
				flag = true;
				return (JwList*)ptr2;
			}
			ptr2 = null;
			flag = true;
			return (JwList*)ptr2;
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr);
			}
		}
	}
	/// <summary>
	/// Deletes the jw object whose address is stored in rData, so the object itself is freed, not
	/// just its slot.
	/// </summary>
	internal unsafe static void ReleaseJwElement(JwListFactory* self, jw** rData)
	{
		delete(*(int*)rData);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsJwElementEqual(JwListFactory* self, jw** rElement1, jw** rElement2)
	{
		// jw elements are equal only when they are the same address.
		return *(int*)rElement1 == *(int*)rElement2;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsJwElementLess(JwListFactory* self, jw** rElement1, jw** rElement2)
	{
		// jw elements are ordered by unsigned address.
		return (uint)*(int*)rElement1 < (uint)*(int*)rElement2;
	}
	/// <summary>
	/// The JwListCore used here lives inside self at byte offset 36. This method and the next two
	/// forward to GetSlotEj, ewh and ewj on that inner part, so positions passed in must belong to
	/// the embedded list.
	/// </summary>
	internal unsafe static void** FindEmbeddedJwPosition(EmbeddedJwList* self, void** rPos)
	{
		return (void**)GetSlotEj((JwListCore*)((byte*)self + 36), rPos);
	}
	internal unsafe static void* GetEmbeddedVoidAt(EmbeddedJwList* self, void** rPos)
	{
		return (void*)ewh((JwListCore*)((byte*)self + 36), rPos);
	}
	internal unsafe static void SwapEmbeddedPositions(EmbeddedJwList* self, void** rPos1, void** rPos2)
	{
		ewj((JwListCore*)((byte*)self + 36), rPos1, rPos2);
	}
	/// <summary>
	/// Allocates 88 bytes and sets them up with dzd, returning the result as a LevelSevenObject. A
	/// throw from dzd frees the block.
	/// </summary>
	internal unsafe static LevelSevenObject* CreateEmbeddedList(EmbeddedListFactory* self)
	{
		EmbeddedListFactory* ptr = (EmbeddedListFactory*)@new(88u);
		bool flag = false;
		EmbeddedListFactory* ptr2;
		try
		{
			if (ptr != null)
			{
				ptr2 = dzd(ptr);
				flag = true;
				return (LevelSevenObject*)ptr2;
			}
			ptr2 = null;
			flag = true;
			return (LevelSevenObject*)ptr2;
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr);
			}
		}
	}
	/// <summary>
	/// Copies the four single bytes at offsets 48 to 51 from ptrList into self, then calls ewp on
	/// both viewed as GuardHeaderBase. These bytes are copied before ewp runs.
	/// </summary>
	internal unsafe static void CopyGuardState(GuardHeader* self, GuardHeader* ptrList)
	{
		*(byte*)((byte*)self + 48) = *(byte*)((byte*)ptrList + 48);
		*(byte*)((byte*)self + 49) = *(byte*)((byte*)ptrList + 49);
		*(byte*)((byte*)self + 50) = *(byte*)((byte*)ptrList + 50);
		*(byte*)((byte*)self + 51) = *(byte*)((byte*)ptrList + 51);
		ewp((GuardHeaderBase*)self, (GuardHeaderBase*)ptrList);
	}
	internal unsafe static void InitializeGuard(LevelTwentyFourObject* self)
	{
	}
	internal unsafe static void FinalizeGuard(LevelTwentyFourObject* self)
	{
	}
	/// <summary>
	/// Passes the offset-8 value to fxj with pObject and bMultiplyTest, as AcquireObjectRef does.
	/// </summary>
	internal unsafe static void AcquireGuardedObject(LevelTwentyThreeObject* self, CJObject* pObject, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bMultiplyTest)
	{
		fxj(*(int*)((byte*)self + 8), pObject, bMultiplyTest);
	}
	internal unsafe static void ReleaseGuardedObject(LevelTwentyThreeObject* self, CJObject* pObject)
	{
		fxk(*(int*)((byte*)self + 8), pObject);
	}
	/// <summary>
	/// Returns fxl's result for the offset-8 value.
	/// </summary>
	internal unsafe static jv* GetGuardedObject(LevelTwentyThreeObject* self)
	{
		return fxl(*(int*)((byte*)self + 8));
	}
	/// <summary>
	/// Reads the held object through GetPluginPointer and stores it in self through ewt, then
	/// returns self. The three overloads differ only in the source of the object.
	/// </summary>
	internal unsafe static LevelTwentyThreeObject* AssignGuardedObject(LevelTwentyThreeObject* self, LevelTwentyThreeObject* rGuardedPtr)
	{
		ewt((LevelTwentyFourObject*)self, (CJObjectBase*)GetPluginPointer((LevelTwentyFourObject*)rGuardedPtr));
		return self;
	}
	internal unsafe static LevelTwentyThreeObject* AssignGuardedObject(LevelTwentyThreeObject* self, LevelTwentyFourObject* rObjectPtr)
	{
		ewt((LevelTwentyFourObject*)self, (CJObjectBase*)GetPluginPointer(rObjectPtr));
		return self;
	}
	/// <summary>
	/// Passes pObject straight to ewt, without going through GetPluginPointer.
	/// </summary>
	internal unsafe static LevelTwentyThreeObject* AssignGuardedObject(LevelTwentyThreeObject* self, CJObject* pObject)
	{
		ewt((LevelTwentyFourObject*)self, (CJObjectBase*)pObject);
		return self;
	}
	/// <summary>
	/// Reads the slot from GetPluginPointerSlot; when it is nonzero, calls fxk with the held object
	/// first and the offset-8 value second. An empty slot skips the call.
	/// </summary>
	internal unsafe static void ReleaseCurrentGuard(LevelTwentyThreeObject* self)
	{
		CJDataPlugin** ptr = GetPluginPointerSlot((LevelTwentyFourObject*)self);
		if (*(int*)ptr != 0)
		{
			fxk(*(int*)ptr, *(int*)((byte*)self + 8));
		}
	}
	/// <summary>
	/// Calls fxj on the held object with bMultiplyTest always true; does nothing when the slot is
	/// zero.
	/// </summary>
	internal unsafe static void AcquireCurrentGuard(LevelTwentyThreeObject* self)
	{
		CJDataPlugin** ptr = GetPluginPointerSlot((LevelTwentyFourObject*)self);
		if (*(int*)ptr != 0)
		{
			fxj(*(int*)ptr, *(int*)((byte*)self + 8), true);
		}
	}
	/// <summary>
	/// Same offset-32 container slot as the other variants.
	/// </summary>
	internal unsafe static void SetOwnerContainerPlugin(ListNodeRef* self, ListNodeRef* pContainer)
	{
		*(int*)((byte*)self + 32) = (int)pContainer;
	}
	/// <summary>
	/// Returns false for every pair of factory pointers.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsPluginEqualToNothing(ListNodeRef* self, CJPluginFactory** rElement1, CJPluginFactory** rElement2)
	{
		return false;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsPluginLessThanNothing(ListNodeRef* self, CJPluginFactory** rElement1, CJPluginFactory** rElement2)
	{
		return false;
	}
	internal unsafe static void ConstructPluginRange(ListNodeRef* self, CJPluginFactory** pData, void* posStart, uint uCount)
	{
	}
	internal unsafe static void RelocatePluginRange(ListNodeRef* self, CJPluginFactory** pData, void* posStartOld, uint uCount)
	{
	}
	internal unsafe static void ClearPluginElements(ListNodeRef* self, CJPluginFactory** rData)
	{
	}
	internal unsafe static void MovePluginRange(ListNodeRef* self, CJPluginFactory** pDestData, CJPluginFactory** pSrcData, uint uCount, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bReverse)
	{
	}
	/// <summary>
	/// Count at offset 44, begin at 36, end at 40, as in every other list here.
	/// </summary>
	internal unsafe static uint GetPluginCount(ListBase* self)
	{
		return (uint)(*(int*)((byte*)self + 44));
	}
	internal unsafe static void* GetPluginBegin(ListBase* self)
	{
		return (void*)*(int*)((byte*)self + 36);
	}
	internal unsafe static void* GetPluginEnd(ListBase* self)
	{
		return (void*)*(int*)((byte*)self + 40);
	}
	/// <summary>
	/// Forwards to exb and returns the position untyped.
	/// </summary>
	internal unsafe static void* InsertPluginAt(ListBase* self, void** rPos, CJPluginFactory** rElement)
	{
		return (void*)exb(self, rPos, rElement);
	}
	/// <summary>
	/// Returns the slot address at rPos, as found by GetPluginFactorySlot.
	/// </summary>
	internal unsafe static CJPluginFactory** FindPluginPosition(ListBase* self, void** rPos)
	{
		return GetPluginFactorySlot(self, rPos);
	}
	/// <summary>
	/// Returns the factory pointer at rPos, as given by ewx, rather than its slot.
	/// </summary>
	internal unsafe static CJPluginFactory* GetPluginAt(ListBase* self, void** rPos)
	{
		return ewx(self, rPos);
	}
}
