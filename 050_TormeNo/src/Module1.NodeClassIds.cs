/*
 * Answers class-id queries, instance tests and archive writes for several families of native node
 * records, and adds small helpers for geometry structs, a GCHandle slot and native vector ranges.
 * Each family is a chain of levels. An Is...Instance test accepts its own id, then the ids of the
 * levels below it (usually ending with bbt()), and otherwise falls back to HasObjectFlag. The
 * matching Write...Object passes the same ids, top level first, to ResizeByteBuffer and ends in
 * SetObjectBuffer. Write...Class methods keep that top-down order but end in a RegisterKind call
 * or ReleaseByteBuffer. Records travel as raw pointers and are recast between level types with no
 * address change, so every level of a chain must start at the same address.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using std;
using ZalsaDex;

#pragma warning disable 1591		// no documentation

unsafe internal partial class Module1
{
	/// <summary>
	/// Returns the same id as GetNodeLevel2ClassId, so a root record reports bsd() even though
	/// WriteRootObject writes blg() ahead of it.
	/// </summary>
	internal static uint GetRootClassId()
	{
		uint result = bsd();
		return result;
	}
	
	/// <summary>
	/// Passes blg() and then reuses the level-2 writer on the same address, so the full order is
	/// blg, bsd, bsh, bsi, bbt, then SetObjectBuffer.
	/// </summary>
	internal static void WriteRootObject(GridRecord* rThis, ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, blg());
		WriteLevel2Object((NodeLevel2*)rThis, rContainer);
	}
	
	/// <summary>
	/// Header counterpart of WriteRootObject: blg() first, then the WriteNodeMClass chain, giving
	/// blg, bsd, bsh and then RegisterKindN.
	/// </summary>
	internal static void WriteRootHeader(ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, blg());
		WriteNodeMClass(rContainer);
	}
	
	/// <summary>
	/// Forwards to CompareObjectBase one map level deeper, so a call received at level 2 passes 3
	/// on.
	/// </summary>
	internal static int RouteRootMessage(GridRecord* rThis, CJObjectBase* rMsg, uint uMsgMapLevel)
	{
		int result = CompareObjectBase((CJObject*)rThis, rMsg, uMsgMapLevel + 1);
		return result;
	}
	
	internal static uint GetNodeLevel2ClassId(NodeLevel2* rThis)
	{
		uint result = bsd();
		return result;
	}
	
	/// <summary>
	/// Matches bsd() here and leaves every other id to the level-3 test. The ids that return true
	/// without HasObjectFlag are bsd, bsh, bsi and bbt, the same set WriteLevel2Object writes.
	/// </summary>
	internal static bool IsLevel2Instance(NodeLevel2* rThis, uint classId)
	{
		bool result;
		if (classId == bsd())
		{
			result = true;
		}
		else
		{
			result = IsLevel3Instance((GridSlotRecord*)rThis, classId);
		}
		
		return result;
	}
	
	/// <summary>
	/// Writes bsd() and bsh() itself and jumps to the level-4 writer. Going through
	/// WriteLevel3Object instead would write bsh() a second time.
	/// </summary>
	internal static void WriteLevel2Object(NodeLevel2* rThis, ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bsd());
		ResizeByteBuffer(rContainer, bsh());
		WriteLevel4Object((NodeLevel4*)rThis, rContainer);
	}
	
	internal static uint GetNodeLevel3ClassId(GridSlotRecord* rThis)
	{
		uint result = bsh();
		return result;
	}
	
	/// <summary>
	/// Matches the level-3 id, the level-4 id and bbt() directly; any other id is left to
	/// HasObjectFlag on the record's object base.
	/// </summary>
	internal static bool IsLevel3Instance(GridSlotRecord* rThis, uint classId)
	{
		bool result;
		if (classId == bsh())
		{
			result = true;
		}
		else if (classId == bsi())
		{
			result = true;
		}
		else if (classId == bbt())
		{
			result = true;
		}
		else
		{
			result = HasObjectFlag((CJObjectBase*)rThis, classId);
		}
		
		return result;
	}
	
	/// <summary>
	/// Writes only bsh() and then the level-4 ids, so the record is written as bsh, bsi, bbt with
	/// no bsd in front.
	/// </summary>
	internal static void WriteLevel3Object(GridSlotRecord* rThis, ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bsh());
		WriteLevel4Object((NodeLevel4*)rThis, rContainer);
	}
	
	internal static uint GetNodeLevel4ClassId(NodeLevel4* rThis)
	{
		uint result = bsi();
		return result;
	}
	
	internal static bool IsLevel4Instance(NodeLevel4* rThis, uint classId)
	{
		bool result;
		if (classId == bsi())
		{
			result = true;
		}
		else if (classId == bbt())
		{
			result = true;
		}
		else
		{
			result = HasObjectFlag((CJObjectBase*)rThis, classId);
		}
		
		return result;
	}
	
	/// <summary>
	/// End of the level chain: the last two ids go first and SetObjectBuffer follows them, the same
	/// ending as every other object writer in this class.
	/// </summary>
	internal static void WriteLevel4Object(NodeLevel4* rThis, ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bsi());
		ResizeByteBuffer(rContainer, bbt());
		SetObjectBuffer((CJObjectBase*)rThis, rContainer);
	}
	
	internal static uint GetNodeAClassId(ExceptionFilter* rThis)
	{
		uint result = bma();
		return result;
	}
	
	/// <summary>
	/// Same shape as IsLevel2Instance for the A family: bma and bsj here, then bsn, bso and bbt in
	/// IsNodeA3Instance, then HasObjectFlag. It calls the A3 test directly and skips
	/// IsNodeA2Instance, whose only extra check is bsj.
	/// </summary>
	internal static bool IsNodeAInstance(ExceptionFilter* rThis, uint classId)
	{
		bool result;
		if (classId == bma())
		{
			result = true;
		}
		else if (classId == bsj())
		{
			result = true;
		}
		else
		{
			result = IsNodeA3Instance((NodeA3*)rThis, classId);
		}
		
		return result;
	}
	
	/// <summary>
	/// Class-level test with no record: bma or bsj match, and anything else goes to IsKindGClassId.
	/// IsNodeNClass tests bsj before the same fallback, so this gives the same answer as
	/// bma-or-IsNodeNClass.
	/// </summary>
	internal static bool IsNodeAClass(uint classId)
	{
		bool result;
		if (classId == bma())
		{
			result = true;
		}
		else if (classId == bsj())
		{
			result = true;
		}
		else
		{
			result = IsKindGClassId(classId);
		}
		
		return result;
	}
	
	internal static uint GetNodeA2ClassId()
	{
		uint result = bsj();
		return result;
	}
	
	/// <summary>
	/// Order written: bma, then bsj and bsn from the A2 writer, then bso and bbt from the A4
	/// writer. These are the ids IsNodeAInstance accepts.
	/// </summary>
	internal static void WriteNodeAObject(ExceptionFilter* rThis, ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bma());
		WriteNodeA2Object((NodeA2*)rThis, rContainer);
	}
	
	/// <summary>
	/// Writes bma() and hands on to WriteNodeNClass, which adds bsj and bsn and ends in
	/// RegisterKindO.
	/// </summary>
	internal static void WriteNodeAClass(ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bma());
		WriteNodeNClass(rContainer);
	}
	
	/// <summary>
	/// Same forwarding as RouteRootMessage: the map level passed on is one higher than the one
	/// received.
	/// </summary>
	internal static int RouteNodeAMessage(ExceptionFilter* rThis, CJObjectBase* rMsg, uint uMsgMapLevel)
	{
		int result = CompareObjectBase((CJObject*)rThis, rMsg, uMsgMapLevel + 1);
		return result;
	}
	
	internal static uint GetNodeA2Id(NodeA2* rThis)
	{
		uint result = bsj();
		return result;
	}
	
	internal static bool IsNodeA2Instance(NodeA2* rThis, uint classId)
	{
		bool result;
		if (classId == bsj())
		{
			result = true;
		}
		else
		{
			result = IsNodeA3Instance((NodeA3*)rThis, classId);
		}
		
		return result;
	}
	
	internal static void WriteNodeA2Object(NodeA2* rThis, ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bsj());
		ResizeByteBuffer(rContainer, bsn());
		WriteNodeA4Object((NodeA4*)rThis, rContainer);
	}
	
	internal static uint GetNodeA3Id(NodeA3* rThis)
	{
		uint result = bsn();
		return result;
	}
	
	/// <summary>
	/// Lowest test in the A chain before HasObjectFlag; bsn, bso and bbt all return true here.
	/// </summary>
	internal static bool IsNodeA3Instance(NodeA3* rThis, uint classId)
	{
		bool result;
		if (classId == bsn())
		{
			result = true;
		}
		else if (classId == bso())
		{
			result = true;
		}
		else if (classId == bbt())
		{
			result = true;
		}
		else
		{
			result = HasObjectFlag((CJObjectBase*)rThis, classId);
		}
		
		return result;
	}
	
	internal static void WriteNodeA3Object(NodeA3* rThis, ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bsn());
		WriteNodeA4Object((NodeA4*)rThis, rContainer);
	}
	
	internal static uint GetNodeA4Id(NodeA4* rThis)
	{
		uint result = bso();
		return result;
	}
	
	internal static bool IsNodeA4Instance(NodeA4* rThis, uint classId)
	{
		bool result;
		if (classId == bso())
		{
			result = true;
		}
		else if (classId == bbt())
		{
			result = true;
		}
		else
		{
			result = HasObjectFlag((CJObjectBase*)rThis, classId);
		}
		
		return result;
	}
	
	/// <summary>
	/// Final A writer, with the same ending as WriteLevel4Object: bso, bbt, then SetObjectBuffer.
	/// </summary>
	internal static void WriteNodeA4Object(NodeA4* rThis, ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bso());
		ResizeByteBuffer(rContainer, bbt());
		SetObjectBuffer((CJObjectBase*)rThis, rContainer);
	}
	
	internal static uint GetNodeBId(NodeB* rThis)
	{
		uint result = bmu();
		return result;
	}
	
	/// <summary>
	/// B family: bmu here, then bsp, bst and bbt through IsNodeB2Instance, then HasObjectFlag.
	/// </summary>
	internal static bool IsNodeBInstance(NodeB* rThis, uint classId)
	{
		bool result;
		if (classId == bmu())
		{
			result = true;
		}
		else
		{
			result = IsNodeB2Instance((NodeB2*)rThis, classId);
		}
		
		return result;
	}
	
	/// <summary>
	/// Trace for an id equal to bst(): it is not bmu, so IsNodeOClass runs, misses bsp and matches
	/// bst, returning true. An id matching none of bmu, bsp, bst or bbt reaches IsValidHandle.
	/// </summary>
	internal static bool IsNodeBClass(uint classId)
	{
		bool result;
		if (classId == bmu())
		{
			result = true;
		}
		else
		{
			result = IsNodeOClass(classId);
		}
		
		return result;
	}
	
	internal static uint GetNodeB2ClassId()
	{
		uint result = bsp();
		return result;
	}
	
	/// <summary>
	/// Writes bmu and bsp itself and skips WriteNodeB2Object, so bsp is not written twice; the B3
	/// writer then adds bst and bbt.
	/// </summary>
	internal static void WriteNodeBObject(NodeB* rThis, ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bmu());
		ResizeByteBuffer(rContainer, bsp());
		WriteNodeB3Object((NodeB3*)rThis, rContainer);
	}
	
	/// <summary>
	/// Shares RegisterKindH with WriteNodeOClass; the two differ only by the leading bmu().
	/// </summary>
	internal static void WriteNodeBClass(ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bmu());
		ResizeByteBuffer(rContainer, bsp());
		RegisterKindH(rContainer);
	}
	
	internal static uint GetNodeB2Id(NodeB2* rThis)
	{
		uint result = bsp();
		return result;
	}
	
	internal static bool IsNodeB2Instance(NodeB2* rThis, uint classId)
	{
		bool result;
		if (classId == bsp())
		{
			result = true;
		}
		else if (classId == bst())
		{
			result = true;
		}
		else if (classId == bbt())
		{
			result = true;
		}
		else
		{
			result = HasObjectFlag((CJObjectBase*)rThis, classId);
		}
		
		return result;
	}
	
	internal static void WriteNodeB2Object(NodeB2* rThis, ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bsp());
		WriteNodeB3Object((NodeB3*)rThis, rContainer);
	}
	
	internal static uint GetNodeB3Id(NodeB3* rThis)
	{
		uint result = bst();
		return result;
	}
	
	internal static bool IsNodeB3Instance(NodeB3* rThis, uint classId)
	{
		bool result;
		if (classId == bst())
		{
			result = true;
		}
		else if (classId == bbt())
		{
			result = true;
		}
		else
		{
			result = HasObjectFlag((CJObjectBase*)rThis, classId);
		}
		
		return result;
	}
	
	internal static void WriteNodeB3Object(NodeB3* rThis, ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bst());
		ResizeByteBuffer(rContainer, bbt());
		SetObjectBuffer((CJObjectBase*)rThis, rContainer);
	}
	
	internal static uint GetNodeCId(NodeC* rThis)
	{
		uint result = bnk();
		return result;
	}
	
	/// <summary>
	/// C family: bnk and bsu here, then bsy, bsz and bbt in IsNodeC3Instance, then HasObjectFlag.
	/// </summary>
	internal static bool IsNodeCInstance(NodeC* rThis, uint classId)
	{
		bool result;
		if (classId == bnk())
		{
			result = true;
		}
		else if (classId == bsu())
		{
			result = true;
		}
		else
		{
			result = IsNodeC3Instance((NodeC3*)rThis, classId);
		}
		
		return result;
	}
	
	/// <summary>
	/// bnk or bsu match here. Other ids go to IsKindIClassId, the same fallback IsNodePClass uses
	/// after testing bsu.
	/// </summary>
	internal static bool IsNodeCClass(uint classId)
	{
		bool result;
		if (classId == bnk())
		{
			result = true;
		}
		else if (classId == bsu())
		{
			result = true;
		}
		else
		{
			result = IsKindIClassId(classId);
		}
		
		return result;
	}
	
	internal static uint GetNodeC2ClassId()
	{
		uint result = bsu();
		return result;
	}
	
	/// <summary>
	/// Order written: bnk, then bsu and bsy, then bsz and bbt, then SetObjectBuffer.
	/// </summary>
	internal static void WriteNodeCObject(NodeC* rThis, ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bnk());
		WriteNodeC2Object((NodeC2*)rThis, rContainer);
	}
	
	/// <summary>
	/// Writes bnk(); WriteNodePClass then adds bsu and bsy and ends in RegisterKindP.
	/// </summary>
	internal static void WriteNodeCClass(ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bnk());
		WriteNodePClass(rContainer);
	}
	
	internal static uint GetNodeC2Id(NodeC2* rThis)
	{
		uint result = bsu();
		return result;
	}
	
	internal static bool IsNodeC2Instance(NodeC2* rThis, uint classId)
	{
		bool result;
		if (classId == bsu())
		{
			result = true;
		}
		else
		{
			result = IsNodeC3Instance((NodeC3*)rThis, classId);
		}
		
		return result;
	}
	
	internal static void WriteNodeC2Object(NodeC2* rThis, ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bsu());
		ResizeByteBuffer(rContainer, bsy());
		WriteNodeC4Object((NodeC4*)rThis, rContainer);
	}
	
	internal static uint GetNodeC3Id(NodeC3* rThis)
	{
		uint result = bsy();
		return result;
	}
	
	internal static bool IsNodeC3Instance(NodeC3* rThis, uint classId)
	{
		bool result;
		if (classId == bsy())
		{
			result = true;
		}
		else if (classId == bsz())
		{
			result = true;
		}
		else if (classId == bbt())
		{
			result = true;
		}
		else
		{
			result = HasObjectFlag((CJObjectBase*)rThis, classId);
		}
		
		return result;
	}
	
	internal static void WriteNodeC3Object(NodeC3* rThis, ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bsy());
		WriteNodeC4Object((NodeC4*)rThis, rContainer);
	}
	
	internal static uint GetNodeC4Id(NodeC4* rThis)
	{
		uint result = bsz();
		return result;
	}
	
	internal static bool IsNodeC4Instance(NodeC4* rThis, uint classId)
	{
		bool result;
		if (classId == bsz())
		{
			result = true;
		}
		else if (classId == bbt())
		{
			result = true;
		}
		else
		{
			result = HasObjectFlag((CJObjectBase*)rThis, classId);
		}
		
		return result;
	}
	
	internal static void WriteNodeC4Object(NodeC4* rThis, ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bsz());
		ResizeByteBuffer(rContainer, bbt());
		SetObjectBuffer((CJObjectBase*)rThis, rContainer);
	}
	
	internal static uint GetNodeDId(NodeD* rThis)
	{
		uint result = bod();
		return result;
	}
	
	/// <summary>
	/// D family: bod and bta here, then bte, btf and bbt in IsNodeD3Instance, then HasObjectFlag.
	/// </summary>
	internal static bool IsNodeDInstance(NodeD* rThis, uint classId)
	{
		bool result;
		if (classId == bod())
		{
			result = true;
		}
		else if (classId == bta())
		{
			result = true;
		}
		else
		{
			result = IsNodeD3Instance((NodeD3*)rThis, classId);
		}
		
		return result;
	}
	
	/// <summary>
	/// Falls back to IsKindJClassId, the same fallback IsNodeQClass uses after testing bta.
	/// </summary>
	internal static bool IsNodeDClass(uint classId)
	{
		bool result;
		if (classId == bod())
		{
			result = true;
		}
		else if (classId == bta())
		{
			result = true;
		}
		else
		{
			result = IsKindJClassId(classId);
		}
		
		return result;
	}
	
	internal static uint GetNodeD2ClassId()
	{
		uint result = bta();
		return result;
	}
	
	/// <summary>
	/// Order written: bod, bta, bte, btf, bbt, then SetObjectBuffer.
	/// </summary>
	internal static void WriteNodeDObject(NodeD* rThis, ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bod());
		WriteNodeD2Object((NodeD2*)rThis, rContainer);
	}
	
	/// <summary>
	/// Writes bod(); WriteNodeQClass then adds bta and bte and ends in RegisterKindQ.
	/// </summary>
	internal static void WriteNodeDClass(ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bod());
		WriteNodeQClass(rContainer);
	}
	
	internal static int RouteNodeDMessage(NodeD* rThis, CJObjectBase* rMsg, uint uMsgMapLevel)
	{
		int result = CompareObjectBase((CJObject*)rThis, rMsg, uMsgMapLevel + 1);
		return result;
	}
	
	internal static uint GetNodeD2Id(NodeD2* rThis)
	{
		uint result = bta();
		return result;
	}
	
	internal static bool IsNodeD2Instance(NodeD2* rThis, uint classId)
	{
		bool result;
		if (classId == bta())
		{
			result = true;
		}
		else
		{
			result = IsNodeD3Instance((NodeD3*)rThis, classId);
		}
		
		return result;
	}
	
	internal static void WriteNodeD2Object(NodeD2* rThis, ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bta());
		ResizeByteBuffer(rContainer, bte());
		WriteNodeD4Object((NodeD4*)rThis, rContainer);
	}
	
	internal static uint GetNodeD3Id(NodeD3* rThis)
	{
		uint result = bte();
		return result;
	}
	
	internal static bool IsNodeD3Instance(NodeD3* rThis, uint classId)
	{
		bool result;
		if (classId == bte())
		{
			result = true;
		}
		else if (classId == btf())
		{
			result = true;
		}
		else if (classId == bbt())
		{
			result = true;
		}
		else
		{
			result = HasObjectFlag((CJObjectBase*)rThis, classId);
		}
		
		return result;
	}
	
	internal static void WriteNodeD3Object(NodeD3* rThis, ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bte());
		WriteNodeD4Object((NodeD4*)rThis, rContainer);
	}
	
	internal static uint GetNodeD4Id(NodeD4* rThis)
	{
		uint result = btf();
		return result;
	}
	
	internal static bool IsNodeD4Instance(NodeD4* rThis, uint classId)
	{
		bool result;
		if (classId == btf())
		{
			result = true;
		}
		else if (classId == bbt())
		{
			result = true;
		}
		else
		{
			result = HasObjectFlag((CJObjectBase*)rThis, classId);
		}
		
		return result;
	}
	
	internal static void WriteNodeD4Object(NodeD4* rThis, ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, btf());
		ResizeByteBuffer(rContainer, bbt());
		SetObjectBuffer((CJObjectBase*)rThis, rContainer);
	}
	
	internal static uint GetNodeEId(NodeE* rThis)
	{
		uint result = box();
		return result;
	}
	
	/// <summary>
	/// The E family has a single level and matches only box and brt directly. An id equal to bbt()
	/// is true here only if HasObjectFlag says so.
	/// </summary>
	internal static bool IsNodeEInstance(NodeE* rThis, uint classId)
	{
		bool result;
		if (classId == box())
		{
			result = true;
		}
		else if (classId == brt())
		{
			result = true;
		}
		else
		{
			result = HasObjectFlag((CJObjectBase*)rThis, classId);
		}
		
		return result;
	}
	
	/// <summary>
	/// Unlike the instance test, this falls back to IsValidHandle rather than to a flag on a
	/// record.
	/// </summary>
	internal static bool IsNodeEClass(uint classId)
	{
		bool result;
		if (classId == box())
		{
			result = true;
		}
		else if (classId == brt())
		{
			result = true;
		}
		else
		{
			result = IsValidHandle(classId);
		}
		
		return result;
	}
	
	internal static uint GetNodeE2ClassId()
	{
		uint result = brt();
		return result;
	}
	
	/// <summary>
	/// Writes box and brt with no bbt, matching the two ids IsNodeEInstance accepts.
	/// </summary>
	internal static void WriteNodeEObject(NodeE* rThis, ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, box());
		ResizeByteBuffer(rContainer, brt());
		SetObjectBuffer((CJObjectBase*)rThis, rContainer);
	}
	
	/// <summary>
	/// Ends in ReleaseByteBuffer instead of a RegisterKind call; WriteNodeKClass ends the same way
	/// after brt.
	/// </summary>
	internal static void WriteNodeEClass(ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, box());
		ResizeByteBuffer(rContainer, brt());
		ReleaseByteBuffer(rContainer);
	}
	
	[SpecialName]
	internal static TordaDex.Geometry.CJPoint2D* CopyPoint2D(TordaDex.Geometry.CJPoint2D* rThis, TordaDex.Geometry.CJPoint2D* right)
	{
		// Treats the point as two consecutive doubles, copies them one at a time from right into
		// rThis, and returns the destination so calls can be chained.
		for (int i = 0; i < 2; ++i)
		{
			*((double*) rThis + i) = *((double*) right + i);
		}
		return rThis;
	}
	
	[SpecialName]
	internal static TordaDex.Geometry.CJPoint3D* CopyPoint3D(TordaDex.Geometry.CJPoint3D* rThis, TordaDex.Geometry.CJPoint3D* right)
	{
		// Same element copy over three doubles.
		for (int i = 0; i < 3; ++i)
		{
			*((double*) rThis + i) = *((double*) right + i);
		}
		return rThis;
	}
	
	/// <summary>
	/// Does nothing, so the vector's fields keep whatever was already in that memory; callers must
	/// set them before reading.
	/// </summary>
	internal static void InitializeVector3D(TordaDex.Geometry.CJVector3D* rThis)
	{
	}
	
	[SpecialName]
	internal static TordaDex.Geometry.CJPoint3F* CopyVector3DFloat(TordaDex.Geometry.CJPoint3F* rThis, TordaDex.Geometry.CJPoint3F* right)
	{
		// Same element copy as CopyPoint3D, but over three 4-byte floats.
		for (int i = 0; i < 3; ++i)
		{
			*((float*) rThis + i) = *((float*) right + i);
		}
		return rThis;
	}
	
	internal static void InitializeVector3DFloat(TordaDex.Geometry.CJVector3F* rThis)
	{
	}
	
	[DebuggerStepThrough]
	internal static HandleSlot* AllocateHandleSlot(HandleSlot* rThis)
	{
		// Allocates a GCHandle whose target is still null and stores its value as a 32-bit int in
		// the slot's first four bytes. SetHandleDialog fills in the target later.
		IntPtr handle = (IntPtr) GCHandle.Alloc((object) null);
		*((int*) rThis) = handle.ToInt32();
		return rThis;
	}
	
	[DebuggerStepThrough]
	internal static void FreeHandleSlot(HandleSlot* rThis)
	{
		// Rebuilds the handle from the stored int, frees it and zeroes the slot. A later Set, Get
		// or second free then converts zero back to a GCHandle, which .NET rejects with
		// InvalidOperationException.
		IntPtr handle = new IntPtr(*((int*) rThis));
		GCHandle gCHandle = (GCHandle) handle;
		gCHandle.Free();
		*((int*) rThis) = 0;
	}
	
	[DebuggerStepThrough]
	internal static HandleSlot* SetHandleDialog(HandleSlot* rThis, VolumeGenerationDialog dialog)
	{
		HandleSlot* result;
		IntPtr handle = new IntPtr(*((int*) rThis));
		GCHandle gCHandle = (GCHandle) handle;
		// Replaces the target of the existing handle without allocating a new one, so the slot
		// must already have gone through AllocateHandleSlot.
		gCHandle.Target = (object) dialog;
		result = rThis;
		return result;
	}
	
	internal static VolumeGenerationDialog GetHandleDialog(HandleSlot* rThis)
	{
		VolumeGenerationDialog result;
		IntPtr handle = new IntPtr(*((int*) rThis));
		GCHandle gCHandle = (GCHandle) handle;
		// A null target, as left by AllocateHandleSlot, gives null; a target of another type makes
		// the cast throw InvalidCastException.
		result = (VolumeGenerationDialog) gCHandle.Target;
		return result;
	}
	
	internal static void DestroyVector(std.NativeVector* rThis)
	{
		// Only forwards to VectorRelease; nothing here touches the vector fields.
		VectorRelease(rThis);
	}
	
	internal static uint GetNodeFId(NodeF* rThis)
	{
		uint result = btu();
		return result;
	}
	
	/// <summary>
	/// F family: btu and btv match directly, with no bbt check, and other ids go to HasObjectFlag.
	/// </summary>
	internal static bool IsNodeFInstance(NodeF* rThis, uint classId)
	{
		bool result;
		if (classId == btu())
		{
			result = true;
		}
		else if (classId == btv())
		{
			result = true;
		}
		else
		{
			result = HasObjectFlag((CJObjectBase*)rThis, classId);
		}
		
		return result;
	}
	
	internal static void WriteNodeFObject(NodeF* rThis, ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, btu());
		ResizeByteBuffer(rContainer, btv());
		SetObjectBuffer((CJObjectBase*)rThis, rContainer);
	}
	
	internal static uint GetNodeF2Id(NodeF2* rThis)
	{
		uint result = btv();
		return result;
	}
	
	/// <summary>
	/// Matches only btv() before HasObjectFlag.
	/// </summary>
	internal static bool IsNodeF2Instance(NodeF2* rThis, uint classId)
	{
		bool result;
		if (classId == btv())
		{
			result = true;
		}
		else
		{
			result = HasObjectFlag((CJObjectBase*)rThis, classId);
		}
		
		return result;
	}
	
	internal static void WriteNodeF2Object(NodeF2* rThis, ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, btv());
		SetObjectBuffer((CJObjectBase*)rThis, rContainer);
	}
	
	internal static uint GetNodeGId(HandleGroup* rThis)
	{
		uint result = btw();
		return result;
	}
	
	/// <summary>
	/// G family: btw, btx and bbt are tested inline here instead of chaining to IsNodeG2Instance.
	/// </summary>
	internal static bool IsNodeGInstance(HandleGroup* rThis, uint classId)
	{
		bool result;
		if (classId == btw())
		{
			result = true;
		}
		else if (classId == btx())
		{
			result = true;
		}
		else if (classId == bbt())
		{
			result = true;
		}
		else
		{
			result = HasObjectFlag((CJObjectBase*)rThis, classId);
		}
		
		return result;
	}
	
	/// <summary>
	/// Order written: btw, then btx and bbt from the G2 writer, then SetObjectBuffer.
	/// </summary>
	internal static void WriteNodeGObject(HandleGroup* rThis, ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, btw());
		WriteNodeG2Object((NodeG2*)rThis, rContainer);
	}
	
	internal static uint GetNodeG2Id(NodeG2* rThis)
	{
		uint result = btx();
		return result;
	}
	
	internal static bool IsNodeG2Instance(NodeG2* rThis, uint classId)
	{
		bool result;
		if (classId == btx())
		{
			result = true;
		}
		else if (classId == bbt())
		{
			result = true;
		}
		else
		{
			result = HasObjectFlag((CJObjectBase*)rThis, classId);
		}
		
		return result;
	}
	
	internal static void WriteNodeG2Object(NodeG2* rThis, ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, btx());
		ResizeByteBuffer(rContainer, bbt());
		SetObjectBuffer((CJObjectBase*)rThis, rContainer);
	}
	
	/// <summary>
	/// Accepts bqu, bqt and bbt before IsValidHandle, while WriteNodeGroupClass writes only bqu
	/// before RegisterKindA.
	/// </summary>
	internal static bool IsNodeGroupClass(uint classId)
	{
		bool result;
		if (classId == bqu())
		{
			result = true;
		}
		else if (classId == bqt())
		{
			result = true;
		}
		else if (classId == bbt())
		{
			result = true;
		}
		else
		{
			result = IsValidHandle(classId);
		}
		
		return result;
	}
	
	internal static void WriteNodeGroupClass(ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bqu());
		RegisterKindA(rContainer);
	}
	
	internal static bool IsNodeHClass(uint classId)
	{
		bool result;
		if (classId == brc())
		{
			result = true;
		}
		else
		{
			result = IsKindBClassId(classId);
		}
		
		return result;
	}
	
	/// <summary>
	/// The class test accepts only brc() before IsKindBClassId, while this writer also passes brg()
	/// before RegisterKindK.
	/// </summary>
	internal static void WriteNodeHClass(ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, brc());
		ResizeByteBuffer(rContainer, brg());
		RegisterKindK(rContainer);
	}
	
	internal static bool IsNodeIClass(uint classId)
	{
		bool result;
		if (classId == bri())
		{
			result = true;
		}
		else if (classId == brm())
		{
			result = true;
		}
		else if (classId == bbt())
		{
			result = true;
		}
		else
		{
			result = IsValidHandle(classId);
		}
		
		return result;
	}
	
	internal static void WriteNodeIClass(ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bri());
		RegisterKindC(rContainer);
	}
	
	internal static bool IsNodeJClass(uint classId)
	{
		bool result;
		if (classId == brn())
		{
			result = true;
		}
		else
		{
			result = IsKindDClassId(classId);
		}
		
		return result;
	}
	
	internal static void WriteNodeJClass(ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, brn());
		ResizeByteBuffer(rContainer, brr());
		RegisterKindL(rContainer);
	}
	
	/// <summary>
	/// Accepts brt(), the id NodeE matches second, and then falls back to IsValidHandle as
	/// IsNodeEClass does.
	/// </summary>
	internal static bool IsNodeKClass(uint classId)
	{
		bool result;
		if (classId == brt())
		{
			result = true;
		}
		else
		{
			result = IsValidHandle(classId);
		}
		
		return result;
	}
	
	internal static void WriteNodeKClass(ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, brt());
		ReleaseByteBuffer(rContainer);
	}
	
	internal static bool IsNodeLClass(uint classId)
	{
		bool result;
		if (classId == brx())
		{
			result = true;
		}
		else
		{
			result = IsKindEClassId(classId);
		}
		
		return result;
	}
	
	internal static void WriteNodeLClass(ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, brx());
		ResizeByteBuffer(rContainer, bsb());
		RegisterKindM(rContainer);
	}
	
	internal static bool IsNodeMClass(uint classId)
	{
		bool result;
		if (classId == bsd())
		{
			result = true;
		}
		else
		{
			result = IsKindFClassId(classId);
		}
		
		return result;
	}
	
	/// <summary>
	/// Also the tail of WriteRootHeader; bsd and bsh here are the level-2 and level-3 ids.
	/// </summary>
	internal static void WriteNodeMClass(ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bsd());
		ResizeByteBuffer(rContainer, bsh());
		RegisterKindN(rContainer);
	}
	
	internal static bool IsNodeNClass(uint classId)
	{
		bool result;
		if (classId == bsj())
		{
			result = true;
		}
		else
		{
			result = IsKindGClassId(classId);
		}
		
		return result;
	}
	
	internal static void WriteNodeNClass(ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bsj());
		ResizeByteBuffer(rContainer, bsn());
		RegisterKindO(rContainer);
	}
	
	/// <summary>
	/// Fallback target of IsNodeBClass; accepts bsp, bst and bbt before IsValidHandle.
	/// </summary>
	internal static bool IsNodeOClass(uint classId)
	{
		bool result;
		if (classId == bsp())
		{
			result = true;
		}
		else if (classId == bst())
		{
			result = true;
		}
		else if (classId == bbt())
		{
			result = true;
		}
		else
		{
			result = IsValidHandle(classId);
		}
		
		return result;
	}
	
	internal static void WriteNodeOClass(ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bsp());
		RegisterKindH(rContainer);
	}
	
	internal static bool IsNodePClass(uint classId)
	{
		bool result;
		if (classId == bsu())
		{
			result = true;
		}
		else
		{
			result = IsKindIClassId(classId);
		}
		
		return result;
	}
	
	internal static void WriteNodePClass(ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bsu());
		ResizeByteBuffer(rContainer, bsy());
		RegisterKindP(rContainer);
	}
	
	internal static bool IsNodeQClass(uint classId)
	{
		bool result;
		if (classId == bta())
		{
			result = true;
		}
		else
		{
			result = IsKindJClassId(classId);
		}
		
		return result;
	}
	
	internal static void WriteNodeQClass(ArchiveContainer* rContainer)
	{
		ResizeByteBuffer(rContainer, bta());
		ResizeByteBuffer(rContainer, bte());
		RegisterKindQ(rContainer);
	}
	
	internal static void InitializeVector2D(TordaDex.Geometry.CJVector2D* rThis)
	{
	}
	
	[SpecialName]
	internal static TordaDex.Geometry.CJVector2D* CopyVector2D(TordaDex.Geometry.CJVector2D* rThis, TordaDex.Geometry.CJVector2D* right)
	{
		// Copies two doubles element by element, the same way as CopyPoint2D but for the vector
		// type.
		for (int i = 0; i < 2; ++i)
		{
			*((double*) rThis + i) = *((double*) right + i);
		}
		return rThis;
	}
	
	[SpecialName]
	internal static TordaDex.Geometry.CJVector3D* CopyVector3D(TordaDex.Geometry.CJVector3D* rThis, TordaDex.Geometry.CJVector3D* right)
	{
		for (int i = 0; i < 3; ++i)
		{
			*((double*) rThis + i) = *((double*) right + i);
		}
		return rThis;
	}
	
	[SpecialName]
	internal static TordaDex.Geometry.CJVector3F* CopyVector3DFloatValues(TordaDex.Geometry.CJVector3F* rThis, TordaDex.Geometry.CJVector3F* right)
	{
		// Copies three floats element by element and returns the destination.
		for (int i = 0; i < 3; ++i)
		{
			*((float*) rThis + i) = *((float*) right + i);
		}
		return rThis;
	}
	
	internal static uint GetRangeCount(std.NativeVector* rThis)
	{
		uint result;
		// The int at offset 4 is the start pointer and the int at offset 8 is the end pointer. A
		// zero start means no storage, so the count is 0. Otherwise the count is the byte distance
		// shifted right by 2, which counts 4-byte elements: start 0x1000 and end 0x1010 give 16
		// bytes, so 4.
		int t0 = *((int*) ((byte*) rThis + 4));
		int t1 = t0;
		
		if (t0 == 0)
		{
			result = 0;
		}
		else
		{
			int t2 = *((int*) ((byte*) rThis + 8));
			int t3 = t2 - t1;
			int t4 = t3;
			result = (uint)(t4 >> 2);
		}
		
		return result;
	}
	
	/// <summary>
	/// Builds an iterator at the start position: its first int holds the vector's address and its
	/// second the start pointer read from offset 4. The first int is zeroed before the range check
	/// and overwritten after it.
	/// </summary>
	internal static std.ConstVectorIterator* GetRangeFirst(std.NativeVector* rThis, std.ConstVectorIterator* rResult)
	{
		int _Pos;
		_Pos = *((int*) ((byte*) rThis + 4));
		
		*((int*) rResult) = 0;
		// Begin Check.
		if (rThis == null || (uint) (*((int*) ((byte*) rThis + 4))) > (uint) _Pos || (uint) _Pos > (uint) (*((int*) ((byte*) rThis + 8))))
		{
			// The check is start <= pos <= end, compared unsigned. With pos equal to start it
			// fails only when end is below start, for example start 0x1010 and end 0x1000. If this
			// call returns, the iterator is still filled in below.
			_invalid_parameter_noinfo();
		}
		// End Check.
		*((int*) rResult) = (int) rThis;
		*((int*) ((byte*) rResult + 4)) = _Pos;
		
		return rResult;
	}
	
	/// <summary>
	/// Same as GetRangeFirst but positioned at the end pointer at offset 8, one past the last
	/// element: with start 0x1000 and end 0x1010 the position is 0x1010.
	/// </summary>
	internal static std.VectorIterator* GetRangeLastBp(std.NativeVector* rThis, std.VectorIterator* rResult)
	{
		int _Pos;
		_Pos = *((int*) ((byte*) rThis + 8));
		std.VectorIterator* result = rResult;

		*((int*) result) = 0;
		// Begin Check.
		if (rThis == null || (uint) (*((int*) ((byte*) rThis + 4))) > (uint) _Pos || (uint) _Pos > (uint) (*((int*) ((byte*) rThis + 8))))
		{
			_invalid_parameter_noinfo();
		}
		// End Check.
		*((int*) rResult) = (int) rThis;
		*((int*) ((byte*) rResult + 4)) = _Pos;
		
		return rResult;
	}
	
	/// <summary>
	/// Const-iterator twin of GetRangeLastBp, with the same layout, check and end position.
	/// </summary>
	internal static std.ConstVectorIterator* GetRangeLastBo(std.NativeVector* rThis, std.ConstVectorIterator* rResult)
	{
		int _Pos;
		_Pos = *((int*) ((byte*) rThis + 8));
		std.ConstVectorIterator* result = rResult;
		
		*((int*) result) = 0;
		// Begin Check.
		if (rThis == null || (uint) (*((int*) ((byte*) rThis + 4))) > (uint) _Pos || (uint) _Pos > (uint) (*((int*) ((byte*) rThis + 8))))
		{
			_invalid_parameter_noinfo();
		}
		// End Check.
		*((int*) rResult) = (int) rThis;
		*((int*) ((byte*) rResult + 4)) = _Pos;
		
		return rResult;
	}
}
