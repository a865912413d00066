/*
 * Provides the low-level helpers for several native containers and handles, a wide-string buffer,
 * and the diyfp arithmetic used to print doubles. The containers are pointer ranges and vectors of
 * 8-byte elements and record vectors of 24-byte elements; the handles are two words holding an
 * object and a reference-counted control block. Every structure is read and written through raw
 * offsets that assume 4-byte pointers, so a vector is three words (begin, last, end of capacity)
 * and a handle is two. Allocation goes through AllocateElements or AllocateRecords, which cap the
 * count and switch to AllocateBigBlock at 4096 bytes. Each move copies both handle words and then
 * zeroes the source, so releasing the source afterwards does nothing. Many members only return
 * their argument or do nothing, and the lettered exit handlers all follow one register-and-run
 * pattern.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ObrotroUtility;
using nlohmann.json_abi_v3_11_3.detail.dtoa_impl;
using OldClientsHandler;
using ProcessManager;
using std;

internal partial class Module1
{
	/// <summary>
	/// Writes the decimal digits of _UVal backwards into the 16-bit character buffer that ends just
	/// before _RNext, and returns a pointer to the first digit. For 305 it stores '5', '0' and '3'
	/// at _RNext-1, -2 and -3 and returns _RNext-3. The caller must leave room for up to ten
	/// characters before _RNext.
	/// </summary>
	internal unsafe static char* WriteUnsignedDecimal(char* _RNext, uint _UVal)
	{
		uint value = _UVal;
		char* result;
		// The do/while runs at least once, so a value of zero still produces the single digit "0".
		do
		{
			_RNext--;
			uint quotient = value / 10;
			*(short*)_RNext = (short)(ushort)((int)value - (int)quotient * 10 + 48);
			value = quotient;
			result = _RNext;
		}
		while (value != 0);
		return result;
	}

	/// <summary>
	/// The iterator is a single word, so this reads the 32-bit pointer stored at _It.
	/// </summary>
	internal unsafe static char* ReadCharPointer(char** _It)
	{
		return (char*)*(int*)_It;
	}

	/// <summary>
	/// Placement form: it obtains no memory and returns the caller's buffer unchanged, ignoring
	/// size; the tag type only selects this overload.
	/// </summary>
	internal unsafe static void* PlacementNew(uint size, void* _Where, ArrayPlacementTag.__clr_placement_new_t tag)
	{
		return _Where;
	}

	/// <summary>
	/// Registers ExitCallbackA with _atexit_m so that it is called at exit; the other
	/// RegisterExitHandler methods do the same for their own callbacks.
	/// </summary>
	internal unsafe static void RegisterExitHandlerA()
	{
		_atexit_m((delegate*<void>)(&ExitCallbackA));
	}

	internal unsafe static void RunExitHandlerA()
	{
		// Each RunExitHandler method in this class does nothing but call RunStaticDestructors.
		RunStaticDestructors();
	}

	internal unsafe static void* PlacementNew(uint size, void* _Where, IteratorPlacementTag.__clr_placement_new_t tag)
	{
		return _Where;
	}

	/// <summary>
	/// Matching placement delete; it does nothing because the placement new above allocated
	/// nothing.
	/// </summary>
	internal unsafe static void delete(void* pointer, void* place, IteratorPlacementTag.__clr_placement_new_t tag)
	{
	}

	internal unsafe static void RegisterExitHandlerB()
	{
		_atexit_m((delegate*<void>)(&ExitCallbackB));
	}

	internal unsafe static void RunExitHandlerB()
	{
		RunStaticDestructors();
	}

	/// <summary>
	/// Stores first at offset 0 and last at offset 4; the range only points at the elements and
	/// frees nothing.
	/// </summary>
	internal unsafe static PointerRange* InitPointerRange(PointerRange* self, _MSIDetail* _First_arg, _MSIDetail* _Last_arg)
	{
		*(int*)self = (int)_First_arg;
		*(int*)((nint)self + 4) = (int)_Last_arg;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorNotEquals(PointerIterator* self, PointerIterator* _Right)
	{
		// Only the position word is compared, so iterators are equal exactly when they hold the
		// same address.
		return *(int*)self != *(int*)_Right;
	}

	internal unsafe static CursorIterator* AdvanceElementCursor(CursorIterator* self)
	{
		// Elements are 8 bytes, so stepping to the next one adds 8 to the position word.
		int* ptr = (int*)self;
		*ptr += 8;
		return self;
	}

	internal unsafe static _MSIDetail* ReadCursorElement(CursorIterator* self)
	{
		return (_MSIDetail*)*(int*)self;
	}

	/// <summary>
	/// Copies the vector's last-used pointer at offset 4, not its end of capacity at offset 8, so
	/// the cursor ends up one past the final element.
	/// </summary>
	internal unsafe static CursorIterator* AssignEndCursor(VectorStorage* self, CursorIterator* cursor)
	{
		*(int*)cursor = *(int*)((nint)self + 4);
		return cursor;
	}

	internal unsafe static CursorIterator* AssignBeginCursor(VectorStorage* self, CursorIterator* cursor)
	{
		*(int*)cursor = *(int*)self;
		return cursor;
	}

	/// <summary>
	/// Frees the storage through DeallocateVectorStorage; this method does not reset the three
	/// pointer words.
	/// </summary>
	internal unsafe static void ReleaseVectorStorage(VectorStorage* self)
	{
		DeallocateVectorStorage(self);
	}

	/// <summary>
	/// Zeroes the three words first, so the vector is empty before ConstructRangeElements fills it
	/// from _Right's begin and last. The count is (last - begin) &gt;&gt; 3, the byte span divided
	/// by the 8-byte element size; a 24-byte span gives 3.
	/// </summary>
	[SpecialName]
	internal unsafe static VectorStorage* ConstructVectorFromRange(VectorStorage* self, VectorStorage* _Right)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		VectorStorage* ptr = _Right;
		ConstructRangeElements(self, (uint)(*(int*)((nint)_Right + 4) - *(int*)ptr >> 3), (_MSIDetail**)ptr, (_MSIDetail**)((nint)_Right + 4));
		return self;
	}

	internal unsafe static ElementAllocator* AllocatorIdentity(ElementAllocator* self)
	{
		return self;
	}

	internal unsafe static CursorIterator* InitCursorWithElement(CursorIterator* self, _MSIDetail* element, _Container_base0* container)
	{
		*(int*)self = (int)element;
		return self;
	}

	internal unsafe static ValueWrapper* ValueHolderIdentity(ValueWrapper* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Zeroes begin, last and end; _Val is never read.
	/// </summary>
	internal unsafe static CompressedPair* ConstructCompressedPair(CompressedPair* self, _One_then_variadic_args_t tag, ElementAllocator* _Val)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	/// <summary>
	/// Same result as ConstructCompressedPair: three zero words, with _Val unused.
	/// </summary>
	internal unsafe static CompressedPair* ConstructCompressedPairDefault(CompressedPair* self, _One_then_variadic_args_t tag, ElementAllocator* _Val)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	/// <summary>
	/// Counts the elements as (end at offset 4 - begin at offset 0) &gt;&gt; 3; a 40-byte span
	/// holds 5 elements.
	/// </summary>
	internal unsafe static uint CountPointerRange(PointerRange* self)
	{
		return (uint)(*(int*)((nint)self + 4) - *(int*)self >> 3);
	}

	internal unsafe static _MSIDetail* GetRangeEnd(PointerRange* self)
	{
		return (_MSIDetail*)*(int*)((nint)self + 4);
	}

	internal unsafe static _MSIDetail* GetRangeBegin(PointerRange* self)
	{
		return (_MSIDetail*)*(int*)self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorEquals(PointerIterator* self, PointerIterator* _Right)
	{
		// The comparison goes through a byte and back to bool, so the result is always the
		// negation of IteratorNotEquals.
		return ((byte)((*(int*)self == *(int*)_Right) ? 1 : 0) != 0) ? true : false;
	}

	/// <summary>
	/// Moves forward by one 8-byte element.
	/// </summary>
	internal unsafe static PointerIterator* AdvanceIterator(PointerIterator* self)
	{
		*(int*)self = *(int*)self + 8;
		return self;
	}

	internal unsafe static PointerIterator* InitIteratorWithElement(PointerIterator* self, _MSIDetail* _Parg, _Container_base0* _Pvector)
	{
		*(int*)self = (int)_Parg;
		return self;
	}

	/// <summary>
	/// The assignment does nothing, and _Al is not read.
	/// </summary>
	internal unsafe static ElementAllocator* AllocatorAssign(ElementAllocator* self, ElementAllocator* _Al)
	{
		return self;
	}

	/// <summary>
	/// The vector's first bytes double as its allocator, so the same address is returned under the
	/// allocator type.
	/// </summary>
	internal unsafe static ElementAllocator* AsAllocatorRef(VectorStorage* self)
	{
		return (ElementAllocator*)(void*)self;
	}

	[SpecialName]
	internal unsafe static ElementAllocator* AllocatorCopyConstruct(ElementAllocator* self, ElementAllocator* other)
	{
		return self;
	}

	internal unsafe static ElementAllocator* ReturnAllocatorArg(ElementAllocator* _Arg)
	{
		return _Arg;
	}

	internal unsafe static _MSIDetail** ReturnPointerRef(_MSIDetail** _Arg)
	{
		return _Arg;
	}

	internal unsafe static _MSIDetail* ReadPointerElement(_MSIDetail** _It)
	{
		return (_MSIDetail*)*(int*)_It;
	}

	internal unsafe static ElementAllocator* ReturnAllocatorRef(ElementAllocator* _Arg)
	{
		return _Arg;
	}

	internal unsafe static _MSIDetail** ReturnPointerIterator(_MSIDetail** _Arg)
	{
		return _Arg;
	}

	internal unsafe static _MSIDetail* ReadPointerIterator(_MSIDetail** _It)
	{
		return (_MSIDetail*)*(int*)_It;
	}

	internal unsafe static ElementAllocator* AsAllocatorFromPair(CompressedPair* self)
	{
		return (ElementAllocator*)(void*)self;
	}

	/// <summary>
	/// Assignment is a no-op; self keeps its position.
	/// </summary>
	internal unsafe static void DiscardIteratorAssign(PointerIterator* self, PointerIterator* _Right)
	{
	}

	/// <summary>
	/// Zeroes all three words of the holder.
	/// </summary>
	internal unsafe static ValueWrapper* ZeroInitValueHolder(ValueWrapper* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal unsafe static void ReleaseBufferOwner(BufferOwner* self)
	{
		uint storage = (uint)(*(int*)self);
		// A zero storage pointer means nothing was allocated, so deallocation is skipped.
		if (storage != 0)
		{
			DeallocateVectorStorage((VectorStorage*)storage);
		}
	}

	internal unsafe static ElementAllocator* AsAllocatorFromStorage(VectorStorage* self)
	{
		return (ElementAllocator*)self;
	}

	internal unsafe static void ReserveVectorCapacity(VectorStorage* self, uint _Newcapacity)
	{
		// Calls ThrowVectorTooLong for any capacity above VectorMaxSize, before anything is
		// allocated.
		if (_Newcapacity > VectorMaxSize(self))
		{
			ThrowVectorTooLong();
		}
		// AllocateVectorStorage overwrites all three pointer words, so afterwards the vector is
		// empty with the new capacity.
		AllocateVectorStorage(self, _Newcapacity);
	}

	internal unsafe static _MSIDetail** ReturnPointerHandle(_MSIDetail** _Arg)
	{
		return _Arg;
	}

	internal unsafe static _MSIDetail** ReturnPointerSlot(_MSIDetail** _Arg)
	{
		return _Arg;
	}

	internal unsafe static _MSIDetail* ReturnElementPointer(_MSIDetail* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Moves first up to last and returns it. After this, ReleaseBufferRange sees an empty range
	/// and destroys nothing.
	/// </summary>
	internal unsafe static _MSIDetail* RewindBufferCursor(BufferCursor* self)
	{
		int last = *(int*)((nint)self + 4);
		*(int*)self = last;
		return (_MSIDetail*)last;
	}

	internal unsafe static void ReleaseBufferRange(BufferCursor* self)
	{
		// Destroys the elements in [first, last) with the allocator stored at offset 8, which
		// covers everything constructed since InitBufferCursor.
		DestroyElementRange((_MSIDetail*)(*(int*)self), (_MSIDetail*)(*(int*)((nint)self + 4)), (ElementAllocator*)(*(int*)((nint)self + 8)));
	}

	/// <summary>
	/// first and last both start at _Dest, so the guarded range is empty until last is advanced.
	/// </summary>
	internal unsafe static BufferCursor* InitBufferCursor(BufferCursor* self, _MSIDetail* _Dest, ElementAllocator* _Al_)
	{
		*(int*)self = (int)_Dest;
		*(int*)((nint)self + 4) = (int)_Dest;
		*(int*)((nint)self + 8) = (int)_Al_;
		return self;
	}

	internal unsafe static ElementAllocator* AsAllocatorFromCompressed(CompressedPair* self)
	{
		return (ElementAllocator*)self;
	}

	/// <summary>
	/// Begin and last both point at the new block and end sits capacity * 8 bytes past it. For a
	/// capacity of 4 at address P this gives begin=P, last=P and end=P+32.
	/// </summary>
	internal unsafe static void AllocateVectorStorage(VectorStorage* self, uint _Newcapacity)
	{
		_MSIDetail* ptr = AllocateElements((ElementAllocator*)self, _Newcapacity);
		*(int*)self = (int)ptr;
		*(int*)((nint)self + 4) = (int)ptr;
		*(int*)((nint)self + 8) = (int)((int)_Newcapacity * 8 + (nint)ptr);
	}

	internal unsafe static uint VectorMaxSize(VectorStorage* self)
	{
		// 536870911 is the largest count whose byte size, count * 8 = 4294967288, still fits in 32
		// bits.
		return 536870911u;
	}

	internal unsafe static _MSIDetail* ReturnElementIdentity(_MSIDetail* _Arg)
	{
		return _Arg;
	}

	internal unsafe static _MSIDetail* ReturnElementPassthrough(_MSIDetail* _Arg)
	{
		return _Arg;
	}

	internal unsafe static _MSIDetail* AllocateFromCountPointer(ElementAllocator* _Al, uint* _Count)
	{
		// Reads the count through the pointer and delegates the size check and allocation to
		// AllocateElements.
		return AllocateElements(_Al, *_Count);
	}

	internal unsafe static uint AllocatorMaxSize(ElementAllocator* allocator)
	{
		return 536870911u;
	}

	internal unsafe static _MSIDetail* AllocateElements(ElementAllocator* self, uint _Count)
	{
		// Checking the count first keeps the shift below from wrapping around 32 bits.
		if (_Count > 536870911)
		{
			ThrowBadArrayNewLength();
		}
		// Shifting left by 3 multiplies by the 8-byte element size.
		uint byteCount = _Count << 3;
		_MSIDetail* result;
		// A zero count returns null and allocates nothing.
		if (byteCount == 0u)
		{
			result = null;
		}
		else if (byteCount >= 4096u)
		{
			// Blocks of 4096 bytes or more go through AllocateBigBlock; smaller ones go through
			// @new.
			result = (_MSIDetail*)(void*)AllocateBigBlock(byteCount);
		}
		else
		{
			result = (_MSIDetail*)(void*)@new(byteCount);
		}
		return result;
	}

	internal unsafe static void* PlacementNew(uint size, void* _Where, HandlePlacementTag.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, HandlePlacementTag.__clr_placement_new_t tag)
	{
	}

	internal unsafe static void RegisterExitHandlerC()
	{
		_atexit_m((delegate*<void>)(&ExitCallbackC));
	}

	internal unsafe static void RunExitHandlerC()
	{
		RunStaticDestructors();
	}

	internal unsafe static void DestroyRefCountBase(_Ref_count_base* self)
	{
	}

	/// <summary>
	/// Returns null whatever type_info is passed.
	/// </summary>
	internal unsafe static void* QueryRefCountInterface(_Ref_count_base* self, type_info* typeInfo)
	{
		return null;
	}

	/// <summary>
	/// Both counters, at offsets 4 and 8, start at 1; offset 0 is left untouched.
	/// </summary>
	internal unsafe static _Ref_count_base* InitRefCountOne(_Ref_count_base* self)
	{
		*(int*)((nint)self + 4) = 1;
		*(int*)((nint)self + 8) = 1;
		return self;
	}

	internal unsafe static void ReleaseServiceBuffer(UpdateServiceCommunication* self)
	{
		// The control block lives at offset 4. An empty handle holds zero there, so releasing it
		// decrements nothing.
		uint controlBlock = (uint)(*(int*)((nint)self + 4));
		if (controlBlock != 0)
		{
			DecrementRefCount(controlBlock);
		}
	}

	/// <summary>
	/// Takes over both words from _Right and then zeroes them, so a later release of _Right finds
	/// no control block and the reference count is unchanged.
	/// </summary>
	internal unsafe static OwnedHandle* MoveOwnedHandleFromShared(OwnedHandle* self, SharedHandle* _Right)
	{
		*(int*)self = *(int*)_Right;
		*(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((nint)_Right + 4) = 0;
		return self;
	}

	internal unsafe static NativeHandleReleaser* ReadHandleIteratorTarget(HandleIterator* _It)
	{
		return (NativeHandleReleaser*)*(int*)_It;
	}

	internal unsafe static void ReleaseSharedHandle(SharedHandle* self)
	{
		uint controlBlock = (uint)(*(int*)((nint)self + 4));
		if (controlBlock != 0)
		{
			DecrementRefCount(controlBlock);
		}
	}

	internal unsafe static void ReleaseOwnedHandle(OwnedHandle* self)
	{
		uint controlBlock = (uint)(*(int*)((nint)self + 4));
		if (controlBlock != 0)
		{
			DecrementRefCount(controlBlock);
		}
	}

	/// <summary>
	/// Same transfer as MoveOwnedHandleFromShared: ownership passes to self and _Right is left
	/// empty.
	/// </summary>
	internal unsafe static OwnedHandle* MoveAssignOwnedHandle(OwnedHandle* self, OwnedHandle* _Right)
	{
		*(int*)self = *(int*)_Right;
		*(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((nint)_Right + 4) = 0;
		return self;
	}

	/// <summary>
	/// GCHandle.Alloc creates a normal handle that keeps t reachable until the handle is freed. Its
	/// value is stored truncated to 32 bits at offset 0, and BindGcHandleTarget reads that word
	/// back.
	/// </summary>
	internal unsafe static InstallerGCHandleHolder* AllocateGcHandle(InstallerGCHandleHolder* self, WelmeNex.InstallerInitilizationData t)
	{
		nint ptr = (nint)GCHandle.Alloc(t);
		*(int*)self = (int)ptr;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsRecordVectorEmpty(RecordVector* self)
	{
		// The vector is empty when begin (offset 0) equals last (offset 4).
		return *(int*)self == *(int*)((nint)self + 4);
	}

	internal unsafe static void PushRecordBack(RecordVector* self, RecordElement* _Val)
	{
		EmplaceRecordBack(self, _Val);
	}

	internal unsafe static RecordVector* InitRecordVector(RecordVector* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal unsafe static SharedHandle* InitSharedHandle(SharedHandle* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal unsafe static HandleSlot* InitHandleSlot(HandleSlot* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal unsafe static HandleGuard* InitHandleGuard(HandleGuard* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal unsafe static CFileOperation* ReturnFileOperationArg(CFileOperation* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Stores the object and control block words directly and changes no reference count.
	/// </summary>
	internal unsafe static void InitSharedHandleWith(SharedHandle* self, CFileOperation* _Px, _Ref_count_base* _Rx)
	{
		*(int*)self = (int)_Px;
		*(int*)((nint)self + 4) = (int)_Rx;
	}

	internal unsafe static SharedHandle* ReturnSharedHandleArg(SharedHandle* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Transfers both words and zeroes the slot, so releasing the slot afterwards does nothing.
	/// </summary>
	internal unsafe static void MoveHandleGuardFromSlot(HandleGuard* self, HandleSlot* _Right)
	{
		*(int*)self = *(int*)_Right;
		*(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((nint)_Right + 4) = 0;
	}

	internal unsafe static void DiscardHandleRange(HandleIterator* _First, HandleIterator* _Last)
	{
	}

	internal unsafe static OwnedHandle* ReturnOwnedHandleArg(OwnedHandle* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void MoveAssignHandleGuard(HandleGuard* self, HandleGuard* _Right)
	{
		*(int*)self = *(int*)_Right;
		*(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((nint)_Right + 4) = 0;
	}

	internal unsafe static RecordElement* EmplaceRecordBack(RecordVector* self, RecordElement* record)
	{
		// Compares last (offset 4) with end of capacity (offset 8). When they differ there is room
		// for one more record in place; otherwise EmplaceRecordReallocate grows the buffer and
		// receives last as the insertion point.
		uint last = (uint)(*(int*)((nint)self + 4));
		if ((int)last != *(int*)((nint)self + 8))
		{
			return AppendRecordAtEnd(self, record);
		}
		return EmplaceRecordReallocate(self, last, record);
	}

	internal unsafe static RecordVectorBase* InitEmptyRecordVectorBase(RecordVectorBase* self, _Zero_then_variadic_args_t tag)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal unsafe static void NoOpDeallocator(NullDeallocator* self)
	{
	}

	internal unsafe static NativeHandleReleaser* ReadHandleIteratorPointer(HandleIterator* self)
	{
		return (NativeHandleReleaser*)*(int*)self;
	}

	/// <summary>
	/// The same zero-control-block check as the other release methods.
	/// </summary>
	internal unsafe static void ReleaseHandleSlot(HandleSlot* self)
	{
		uint controlBlock = (uint)(*(int*)((nint)self + 4));
		if (controlBlock != 0)
		{
			DecrementRefCount(controlBlock);
		}
	}

	internal unsafe static SharedHandle* MoveAssignSharedHandle(SharedHandle* self, SharedHandle* _Right)
	{
		*(int*)self = *(int*)_Right;
		*(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((nint)_Right + 4) = 0;
		return self;
	}

	internal unsafe static void ReleaseHandleGuard(HandleGuard* self)
	{
		uint controlBlock = (uint)(*(int*)((nint)self + 4));
		if (controlBlock != 0)
		{
			DecrementRefCount(controlBlock);
		}
	}

	internal unsafe static RecordElement* ReturnRecordArg(RecordElement* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Constructs the record at last, advances last by 24 (the record size) and returns the old
	/// last, which is where the new record now lives.
	/// </summary>
	internal unsafe static RecordElement* AppendRecordAtEnd(RecordVector* self, RecordElement* record)
	{
		ConstructRecordAt((RecordElement*)*(int*)((nint)self + 4), record);
		int last = *(int*)((nint)self + 4);
		*(int*)((nint)self + 4) = last + 24;
		return (RecordElement*)last;
	}

	internal unsafe static void DisposeFileOperation(CFileOperation* _Obj)
	{
	}

	internal unsafe static NativeHandleReleaser* ReturnGalretiaHandleArg(NativeHandleReleaser* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void MoveAssignHandleSlot(HandleSlot* self, HandleSlot* _Right)
	{
		*(int*)self = *(int*)_Right;
		*(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((nint)_Right + 4) = 0;
	}

	internal unsafe static TripleBlock* InitTripleBlock(TripleBlock* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal unsafe static RecordAllocator* ReturnRecordAllocatorArg(RecordAllocator* self)
	{
		return self;
	}

	internal unsafe static void DestroyRecordInPlace(RecordElement* _Obj, RecordElement* source)
	{
		ConstructRecordAt(_Obj, source);
	}

	internal unsafe static RecordElement* AllocateRecordsFromCount(RecordAllocator* _Al, uint* _Count)
	{
		return AllocateRecords(_Al, *_Count);
	}

	internal unsafe static void DestroyRecordRange(RecordAllocator* allocator, RecordElement* _Ptr, RecordElement* source)
	{
		ConstructRecordAt(_Ptr, source);
	}

	internal unsafe static RecordElement* ReadRecordIterator(RecordElement** _It)
	{
		return (RecordElement*)*(int*)_It;
	}

	internal unsafe static void DiscardRecordRange(RecordVector* self, RecordElement* first, RecordElement* last)
	{
	}

	/// <summary>
	/// Grows the capacity by half unless that falls short of _Newsize. For a capacity of 10 the
	/// half is 5 and the geometric size is 15: a request for 12 gets 15, a request for 20 gets 20,
	/// and an empty vector gets exactly the requested size.
	/// </summary>
	internal unsafe static uint ComputeRecordGrowth(RecordVector* self, uint _Newsize)
	{
		// Capacity is the span from begin to end of capacity (offset 8), divided by the 24-byte
		// record size.
		uint oldCapacity = (uint)((*(int*)((nint)self + 8) - *(int*)self) / 24);
		uint maxSize = RecordVectorMaxSize(self);
		uint half = oldCapacity >> 1;
		// If adding half would pass maxSize, or wrap, the result is clamped to maxSize.
		if (oldCapacity > maxSize - half)
		{
			return maxSize;
		}
		uint geometric = half + oldCapacity;
		if (geometric >= _Newsize)
		{
			return geometric;
		}
		return _Newsize;
	}

	internal unsafe static uint RecordVectorMaxSize(RecordVector* self)
	{
		// 178956970 is the largest count whose byte size, count * 24 = 4294967280, still fits in
		// 32 bits.
		return 178956970u;
	}

	/// <summary>
	/// Constructs at the iterator's last position and then advances it by one 24-byte record, so
	/// the range [first, last) covers every record built so far.
	/// </summary>
	internal unsafe static void AppendRecordAtIterator(RecordIterator* self, RecordElement* record)
	{
		ConstructRecordAt((RecordElement*)*(int*)((nint)self + 4), record);
		*(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 24;
	}

	/// <summary>
	/// Moves first up to last and returns that address, so the range the iterator tracks becomes
	/// empty.
	/// </summary>
	internal unsafe static RecordElement* ReadRecordIteratorElement(RecordIterator* self)
	{
		int last = *(int*)((nint)self + 4);
		*(int*)self = last;
		return (RecordElement*)last;
	}

	/// <summary>
	/// first and last both start at _Dest and the allocator is kept at offset 8, the same layout as
	/// BufferCursor.
	/// </summary>
	internal unsafe static RecordIterator* InitRecordIterator(RecordIterator* self, RecordElement* _Dest, RecordAllocator* _Al_)
	{
		*(int*)self = (int)_Dest;
		*(int*)((nint)self + 4) = (int)_Dest;
		*(int*)((nint)self + 8) = (int)_Al_;
		return self;
	}

	internal unsafe static uint RecordAllocatorMaxSize(RecordAllocator* allocator)
	{
		return 178956970u;
	}

	internal unsafe static RecordAllocator* AsRecordAllocator(RecordVector* self)
	{
		return (RecordAllocator*)self;
	}

	/// <summary>
	/// Divides the span from begin to the word at offset 8 by 24.
	/// </summary>
	internal unsafe static uint CountRecords(RecordVector* self)
	{
		return (uint)((*(int*)((nint)self + 8) - *(int*)self) / 24);
	}

	internal unsafe static RecordElement* AllocateRecords(RecordAllocator* self, uint _Count)
	{
		// Counts above RecordAllocatorMaxSize throw before the multiplication, which therefore
		// cannot wrap.
		if (_Count > 178956970)
		{
			ThrowBadArrayNewLength();
		}
		uint byteCount = _Count * 24;
		RecordElement* result;
		// A zero count returns null without allocating; blocks of 4096 bytes or more use
		// AllocateBigBlock.
		if (byteCount == 0u)
		{
			result = null;
		}
		else if (byteCount >= 4096u)
		{
			result = (RecordElement*)(void*)AllocateBigBlock(byteCount);
		}
		else
		{
			result = (RecordElement*)(void*)@new(byteCount);
		}
		return result;
	}

	internal unsafe static RecordAllocator* AsRecordAllocatorFromBase(RecordVectorBase* self)
	{
		return (RecordAllocator*)self;
	}

	internal unsafe static void* PlacementNew(uint size, void* _Where, QueuePlacementTag.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, QueuePlacementTag.__clr_placement_new_t tag)
	{
	}

	/// <summary>
	/// Keeps the C library name wcsrchr and passes both arguments to FindLastWideChar.
	/// </summary>
	internal unsafe static char* wcsrchr(char* _String, [MarshalAs(UnmanagedType.U2)] char _C)
	{
		return FindLastWideChar(_String, _C);
	}

	internal unsafe static void RegisterExitHandlerD()
	{
		_atexit_m((delegate*<void>)(&ExitCallbackD));
	}

	internal unsafe static void RunExitHandlerD()
	{
		RunStaticDestructors();
	}

	internal unsafe static int ExecuteProcessesWithOptions(CProcess_Execution_help* self, ProcessList* processes, WorkspaceProcessExitOptions* exit_options)
	{
		// The ProcessExecution object sits 36 bytes into self; the call and its return value are
		// passed through unchanged.
		return RunProcessExecution((ProcessExecution*)((nint)self + 36), processes, exit_options);
	}

	/// <summary>
	/// ProcessList stores its last-element pointer at offset 4 and its begin at offset 0.
	/// </summary>
	internal unsafe static StringBuilderCore* ReadProcessListEnd(ProcessList* self)
	{
		return (StringBuilderCore*)*(int*)((nint)self + 4);
	}

	internal unsafe static StringBuilderCore* ReadProcessListBegin(ProcessList* self)
	{
		return (StringBuilderCore*)*(int*)self;
	}

	/// <summary>
	/// Setting the size at offset 16 to 0 and writing a terminator at the first character leaves an
	/// empty, terminated string.
	/// </summary>
	internal unsafe static void ClearStringBuffer(StringBuilderCore* self)
	{
		*(int*)((nint)self + 16) = 0;
		*(short*)GetStringData((StringCore*)self) = 0;
	}

	internal unsafe static StringBuilderCore* AssignStringBuffer(StringBuilderCore* self, StringBuilderCore* _Right)
	{
		// Copies exactly _Right's stored length (offset 16) from its data through
		// AssignStringChars and returns that call's result.
		uint size = (uint)(*(int*)((nint)_Right + 16));
		return AssignStringChars(self, GetConstStringData((StringCore*)_Right), size);
	}

	/// <summary>
	/// Stores the new length and writes a zero character at index _New_size. For a size of 5 the
	/// terminator goes 10 bytes into the data, so the buffer must already hold at least _New_size +
	/// 1 characters.
	/// </summary>
	internal unsafe static void SetStringBufferSize(StringBuilderCore* self, uint _New_size)
	{
		*(int*)((nint)self + 16) = (int)_New_size;
		*(short*)((int)(_New_size * 2) + (nint)GetStringData((StringCore*)self)) = 0;
	}

	internal unsafe static void* PlacementNew(uint size, void* _Where, ArenaPlacementTag.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void RegisterExitHandlerE()
	{
		_atexit_m((delegate*<void>)(&ExitCallbackE));
	}

	internal unsafe static void RunExitHandlerE()
	{
		RunStaticDestructors();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NeedsReboot(RebootManager* self)
	{
		// The || short-circuits, so IsRebootScheduled is only called when IsRebootPending returns
		// false.
		return IsRebootPending(self) || IsRebootScheduled(self);
	}

	internal unsafe static AtlEntry* ReadAtlEntry(AtlCursor* self)
	{
		return (AtlEntry*)*(int*)self;
	}

	internal unsafe static AtlCounter* ZeroAtlCounter(AtlCounter* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal unsafe static AtlCursor* ZeroAtlCursor(AtlCursor* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal unsafe static void* PlacementNew(uint size, void* _Where, KeyPlacementTag.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void RegisterExitHandlerF()
	{
		_atexit_m((delegate*<void>)(&ExitCallbackF));
	}

	internal unsafe static void RunExitHandlerF()
	{
		RunStaticDestructors();
	}

	internal unsafe static CRebrandingHelper* ReturnRebrandingHelper(CRebrandingHelper* self)
	{
		return self;
	}

	internal unsafe static void DisposeRebrandingHelper(CRebrandingHelper* self)
	{
	}

	internal unsafe static void* PlacementNew(uint size, void* _Where, FramePlacementTag.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, FramePlacementTag.__clr_placement_new_t tag)
	{
	}

	internal unsafe static void RegisterExitHandlerG()
	{
		_atexit_m((delegate*<void>)(&ExitCallbackG));
	}

	internal unsafe static void RunExitHandlerG()
	{
		RunStaticDestructors();
	}

	internal unsafe static void* PlacementNew(uint size, void* _Where, ObjectPlacementTag.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, ObjectPlacementTag.__clr_placement_new_t tag)
	{
	}

	internal unsafe static void RegisterExitHandlerH()
	{
		_atexit_m((delegate*<void>)(&ExitCallbackH));
	}

	internal unsafe static void RunExitHandlerH()
	{
		RunStaticDestructors();
	}

	internal unsafe static NativeCleanupStruct* BindGcHandleTarget(NativeCleanupStruct* self, NativeCleanupStruct* source)
	{
		// Reads the GCHandle stored in self's first word and retargets it to the wrapper taken
		// from source. Self must already hold an allocated handle, such as the one written by
		// AllocateGcHandle.
		WelmeNex.DataContextWrapper wrapper = GetDataContextWrapper(source);
		nint handlePointer = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)handlePointer;
		handle.Target = wrapper;
		return self;
	}

	internal unsafe static void* PlacementNew(uint size, void* _Where, AllocatorPlacementTag.__clr_placement_new_t tag)
	{
		return _Where;
	}

	internal unsafe static void delete(void* pointer, void* place, AllocatorPlacementTag.__clr_placement_new_t tag)
	{
	}

	internal unsafe static void RegisterExitHandlerI()
	{
		_atexit_m((delegate*<void>)(&ExitCallbackI));
	}

	internal unsafe static void RunExitHandlerI()
	{
		RunStaticDestructors();
	}

	internal unsafe static void* PlacementNew(uint size, void* _Where, ValuePlacementTag.__clr_placement_new_t tag)
	{
		return _Where;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool signbit(double _X)
	{
		int sign;
		// Any nonzero result from _dsign is reported as true.
		if (_dsign(_X) == 0)
		{
			sign = 0;
		}
		else
		{
			sign = 1;
		}
		return (byte)sign != 0;
	}

	internal unsafe static void RegisterExitHandlerJ()
	{
		_atexit_m((delegate*<void>)(&ExitCallbackJ));
	}

	internal unsafe static void RunExitHandlerJ()
	{
		RunStaticDestructors();
	}

	internal static uint GetZeroValue()
	{
		return 0u;
	}

	/// <summary>
	/// A diyfp here is a 64-bit significand at offset 0 and an int exponent at offset 8, read as f
	/// * 2^e.
	/// </summary>
	internal unsafe static diyfp* InitDiyFp(diyfp* self, ulong f_, int e_)
	{
		*(ulong*)self = f_;
		*(int*)((nint)self + 8) = e_;
		return self;
	}

	/// <summary>
	/// The result keeps x's exponent, so both inputs are expected to share it, and x's significand
	/// must not be below y's. For example, (12, -3) minus (5, -3) gives (7, -3).
	/// </summary>
	internal unsafe static diyfp* SubtractDiyFp(diyfp* self, diyfp* x, diyfp* y)
	{
		*(long*)self = *(long*)x - *(long*)y;
		*(int*)((nint)self + 8) = *(int*)((nint)x + 8);
		return self;
	}

	/// <summary>
	/// Keeps only the upper 64 bits of the 128-bit product of the two significands, split into
	/// 32-bit halves. Dropping the low 64 bits is balanced by adding 64 to the sum of the
	/// exponents.
	/// </summary>
	internal unsafe static diyfp* MultiplyDiyFp(diyfp* self, diyfp* x, diyfp* y)
	{
		ulong u = *(ulong*)x;
		ulong v = *(ulong*)y;
		ulong uLow = u & 0xFFFFFFFFul;
		ulong uHigh = u >> 32;
		ulong vLow = v & 0xFFFFFFFFul;
		ulong vHigh = v >> 32;

		ulong lowLow = uLow * vLow;
		ulong lowHigh = uLow * vHigh;
		ulong highLow = uHigh * vLow;
		ulong highHigh = uHigh * vHigh;

		// middle gathers the carries into bit 32 from the cross terms. Adding 1 << 31 rounds half
		// up, so the discarded low half adds one to the result when it is at least half a unit.
		ulong middle = (lowLow >> 32) + (highLow & 0xFFFFFFFFul) + (lowHigh & 0xFFFFFFFFul) + (1ul << 31);
		*(ulong*)self = (middle >> 32) + highHigh + (highLow >> 32) + (lowHigh >> 32);
		*(int*)((nint)self + 8) = *(int*)((nint)y + 8) + *(int*)((nint)x + 8) + 64;
		return self;
	}

	/// <summary>
	/// Shifts the significand left by (x exponent - target_exponent). (3, 5) scaled to exponent 2
	/// becomes (24, 2). This needs x's exponent to be at least the target and no set bits shifted
	/// out.
	/// </summary>
	internal unsafe static diyfp* ScaleDiyFpToExponent(diyfp* self, diyfp* x, int target_exponent)
	{
		*(long*)self = *(long*)x << (*(int*)((nint)x + 8) - target_exponent);
		*(int*)((nint)self + 8) = target_exponent;
		return self;
	}

	/// <summary>
	/// Returns how many decimal digits n has and stores the matching power of ten in pow10. For
	/// 12345 the threshold drops from 1000000000 to 10000, so it returns 5 with pow10 = 10000.
	/// </summary>
	internal unsafe static int CountDecimalDigits(uint n, uint* pow10)
	{
		uint threshold = 1000000000u;
		int digits = 10;
		// Stopping at digits > 1 makes n = 0 report 1 digit with pow10 = 1.
		while (digits > 1 && n < threshold)
		{
			threshold /= 10;
			digits--;
		}
		*pow10 = threshold;
		return digits;
	}

	/// <summary>
	/// Lowers the last digit in buf while the remaining gap rest is below dist, the window delta
	/// still allows another ten_k step, and the step brings the value closer to dist. With dist 25,
	/// rest 3, ten_k 10 and delta 50, the digit drops twice (rest goes to 13, then 23) and the loop
	/// stops because 33 would overshoot by more than the 2 left.
	/// </summary>
	internal unsafe static void RoundWeedDigits(sbyte* buf, int len, ulong dist, ulong delta, ulong rest, ulong ten_k)
	{
		while (rest < dist
			&& delta - rest >= ten_k
			&& (rest + ten_k < dist || dist - rest > rest + ten_k - dist))
		{
			buf[len - 1]--;
			rest += ten_k;
		}
	}

	/// <summary>
	/// Writes an explicit sign and then at least two digits, returning a pointer just past the last
	/// character written. -5 becomes "-05", 42 becomes "+42" and 308 becomes "+308"; the
	/// three-digit branch handles values up to 999.
	/// </summary>
	internal unsafe static sbyte* WriteExponent(sbyte* buf, int e)
	{
		if (e < 0)
		{
			e = -e;
			*buf++ = (sbyte)'-';
		}
		else
		{
			*buf++ = (sbyte)'+';
		}

		uint k = (uint)e;
		if (k < 10)
		{
			*buf++ = (sbyte)'0';
			*buf++ = (sbyte)('0' + k);
		}
		else if (k < 100)
		{
			*buf++ = (sbyte)('0' + k / 10);
			k %= 10;
			*buf++ = (sbyte)('0' + k);
		}
		else
		{
			*buf++ = (sbyte)('0' + k / 100);
			k %= 100;
			*buf++ = (sbyte)('0' + k / 10);
			k %= 10;
			*buf++ = (sbyte)('0' + k);
		}
		return buf;
	}

	internal unsafe static void ClearPendingCollection(PendingCollection* self)
	{
		ClearPendingItems((PendingCollectionBase*)self);
	}

	/// <summary>
	/// Passes every argument straight to CreateFileW and returns its handle; self is not used. The
	/// following read, write, wait and close methods wrap their Win32 calls the same way.
	/// </summary>
	internal unsafe static void* OpenFileHandle(CFileOperation* self, char* lpFileName, uint dwDesiredAccess, uint dwShareMode, _SECURITY_ATTRIBUTES* lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, void* hTemplateFile)
	{
		return CreateFileW(lpFileName, dwDesiredAccess, dwShareMode, lpSecurityAttributes, dwCreationDisposition, dwFlagsAndAttributes, hTemplateFile);
	}

	internal unsafe static int WaitForNamedPipe(CFileOperation* self, char* lpNamedPipeName, uint nTimeOut)
	{
		return WaitNamedPipeW(lpNamedPipeName, nTimeOut);
	}

	internal unsafe static int WriteFileData(CFileOperation* self, void* hFile, void* lpBuffer, uint nNumberOfBytesToWrite, uint* lpNumberOfBytesWritten, _OVERLAPPED* lpOverlapped)
	{
		return WriteFile(hFile, lpBuffer, nNumberOfBytesToWrite, lpNumberOfBytesWritten, lpOverlapped);
	}

	internal unsafe static int ReadFileData(CFileOperation* self, void* hFile, void* lpBuffer, uint nNumberOfBytesToRead, uint* lpNumberOfBytesRead, _OVERLAPPED* lpOverlapped)
	{
		return ReadFile(hFile, lpBuffer, nNumberOfBytesToRead, lpNumberOfBytesRead, lpOverlapped);
	}

	internal unsafe static int CloseFileHandle(CFileOperation* self, void* hObject)
	{
		return CloseHandle(hObject);
	}

	internal unsafe static OwnedHandle* InitOwnedHandle(OwnedHandle* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	/// <summary>
	/// The first word of an OwnedHandle is the object pointer, returned here as an
	/// IGalretiaFileOperation.
	/// </summary>
	internal unsafe static IGalretiaFileOperation* ReadOwnedFileOperation(OwnedHandle* self)
	{
		return (IGalretiaFileOperation*)*(int*)self;
	}

	internal unsafe static void ClearPendingCollectionBase(PendingCollectionBase* self)
	{
		ClearPendingItems(self);
	}

	/// <summary>
	/// Entries are 16 bytes wide, so position 3 is at self + 48; the caller must keep _Pos within
	/// the table.
	/// </summary>
	internal unsafe static cached_power* GetCachedPowerAt(CachedPowerTable* self, uint _Pos)
	{
		return (cached_power*)((int)(_Pos * 16u) + (nint)self);
	}
}
