/*
 * Provides low-level helpers that reach every structure through four-byte reads and writes at
 * fixed byte offsets. They cover a doubly linked node list with splicing and allocation guards,
 * hashing and bucket arithmetic for a wide-string-keyed hash table, and wide-string comparison,
 * search and assignment. They also cover reference-counted component holders, registry key and MSI
 * handle wrappers, four-part version comparison, and field accessors for package and component
 * records. The helpers share fixed layouts: a wide string keeps its length at +16 and capacity at
 * +20, and a list node keeps next at +0, previous at +4 and its value from +8. The attach,
 * view-setting and fetch paths close any handle already held before storing a new one, so no
 * handle is leaked when a slot is reused.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Swaps the four-byte pointer stored in _Val for the one in _New_val and returns the previous
    /// value, so pointers are handled as 32-bit values here.
    /// </summary>
    internal static unsafe std.wy* ExchangeNodePointer(std.wy** _Val, void** _New_val)
    {
        int _Old = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (std.wy*)_Old;
    }
    /// <summary>
    /// A node takes 56 bytes, so the limit keeps the product inside a uint: 76695844 * 56 =
    /// 4294967264, while one more node would need 4294967320 and overflow. Larger counts throw
    /// before the multiplication.
    /// </summary>
    internal static uint GetNodeBytes(uint _Count) { if (_Count > 76695844u) { ThrowBadArrayNewLength(); } return _Count * 56u; }
    internal static unsafe std.xr* ForwardNodeAllocator(std.xr* _Val) { return _Val; }
    internal static unsafe void ConstructNodePointer(std.wy** _Obj, std.wy** _Source) { *(int*)_Obj = *(int*)_Source; }
    /// <summary>
    /// The shift doubles the count into bytes; 2147483647 &lt;&lt; 1 = 4294967294 still fits in a
    /// uint, so any count above that throws first.
    /// </summary>
    internal static uint GetWideCharBytes(uint _Count) { if (_Count > 2147483647u) { ThrowBadArrayNewLength(); } return _Count << 1; }
    /// <summary>
    /// Frees the guarded node with size 56, which matches GetNodeBytes(1), only when the node slot
    /// at +4 is still non-zero.
    /// </summary>
    internal static unsafe void DestroyNodeGuard(std.yk* self) { uint _Al = (uint)(*(int*)((nint)self + 4)); if (_Al != 0) { delete(_Al, 56u); } }
    /// <summary>
    /// Zeroes the node slot before the call, so that if jxh does not return, the guard's destructor
    /// sees 0 and frees nothing. The allocator comes from +0 with a count of 1.
    /// </summary>
    internal static unsafe void AllocateGuardedNode(std.yk* self) { *(int*)((nint)self + 4) = 0; *(int*)((nint)self + 4) = (int)jxh(*(int*)((nint)self + 0), 1u); }
    /// <summary>
    /// The guard layout is the allocator at +0 and the node pointer at +4, which starts at 0 so
    /// that destruction is a no-op until a node is allocated.
    /// </summary>
    internal static unsafe std.yk* ConstructNodeGuard(std.yk* self, std.wz* _Al_) { *(int*)((nint)self + 0) = (int)_Al_; *(int*)((nint)self + 4) = 0; return self; }
    /// <summary>
    /// This is the same limit that GetNodeBytes enforces, so a list never reports room for more
    /// nodes than can be sized in bytes.
    /// </summary>
    internal static unsafe uint ListMaxSize(std.tg* self) { return 76695844u; }
    internal static unsafe std.yo* GetTraitsBase(std.xa* self) { return ((std.yo*)((nint)self)); }
    internal static unsafe uint HashKey(std.WideString* _Keyval) { return HashString(_Keyval); }
    /// <summary>
    /// The maximum load factor is the float at the very start of the table object, which
    /// GetMaxLoadFactorRef and MinBucketsForSize also rely on.
    /// </summary>
    internal static unsafe float GetMaxLoadFactor(std.rx* self) { return *(float*)((nint)self + 0); }
    /// <summary>
    /// The bucket count is kept at +28, next to the hash mask at +24 that BucketIndex uses.
    /// </summary>
    internal static unsafe uint GetBucketCount(std.rx* self) { return (uint)(*(int*)((nint)self + 28)); }
    internal static unsafe std.gw* AsStringValue(std.wa* self) { return ((std.gw*)((nint)self)); }
    internal static unsafe std.np* ForwardIterator(std.np* _Val) { return _Val; }
    internal static unsafe std.wy** ForwardNodePointer(std.wy** _Arg) { return _Arg; }
    internal static unsafe uint StringAllocatorMaxSize(std.tf* self) { return 1073741823u; }
    /// <summary>
    /// Calls jzo on the target only when the guard still holds a non-null target. Setting the
    /// stored pointer to 0 therefore prevents the call.
    /// </summary>
    internal static unsafe void DestroyClearGuard(std.rx._Clear_guard* self) { uint _Ptr = (uint)(*(int*)((nint)self + 0)); if (_Ptr != 0u) { jzo(_Ptr); } }
    internal static unsafe std.rx._Clear_guard* ConstructClearGuard(std.rx._Clear_guard* self, std.rx* _Target_) { *(int*)((nint)self + 0) = (int)_Target_; return self; }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsNotEqual(std.yc* self, std.yc* _Right) { return *(int*)((nint)self + 0) != *(int*)((nint)_Right + 0); }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(std.yc* self, std.yc* _Right) { return *(int*)((nint)self + 0) == *(int*)((nint)_Right + 0); }
    /// <summary>
    /// A node's value starts 8 bytes in, after the next pointer at +0 and the previous pointer at
    /// +4.
    /// </summary>
    internal static unsafe std.ni* GetNodeValue(std.yc* self) { return (std.ni*)(*(int*)((nint)self + 0) + 8); }
    internal static unsafe std.ni* GetIteratorValue(std.np* self) { return (std.ni*)(*(int*)((nint)self + 0) + 8); }
    /// <summary>
    /// Moves the nodes from _First up to, but not including, _Last so that they sit just before
    /// _Before, and returns _Last. For a list A B C D with _Before = A, _First = C and _Last = D,
    /// the result is C A B D. Only the five pointer fields written below change.
    /// </summary>
    internal static unsafe std.wy* SpliceNodes(std.wy* _Before, std.wy* _First, std.wy* _Last)
    {
        std.wy* _Oldprev;
        std.wy* _Unlinked_elems;
        // The node before the range is rewired to point forward to _Last, which closes the gap
        // that the range leaves behind.
        std.wy* _This_unlinked_elem = (std.wy*)(*(int*)((nint)_First + 4));
        *(int*)_This_unlinked_elem = (int)_Last;
        // The last node inside the range, found as _Last->prev, now points forward to _Before.
        _Unlinked_elems = (std.wy*)(*(int*)((nint)_Last + 4));
        *(int*)_Unlinked_elems = (int)_Before;
        // _Before's old predecessor now points forward to the start of the range.
        _Oldprev = (std.wy*)(*(int*)((nint)_Before + 4));
        *(int*)_Oldprev = (int)_First;
        *(int*)((nint)_Before + 4) = (int)_Unlinked_elems;
        *(int*)((nint)_Last + 4) = (int)_This_unlinked_elem;
        *(int*)((nint)_First + 4) = (int)_Oldprev;
        return _Last;
    }
    internal static unsafe uint NodeAllocatorMaxSize(std.wz* _Allocator) { return 76695844u; }
    internal static unsafe std.wz* GetListAllocator(std.tg* self) { return ((std.wz*)((nint)self)); }
    internal static unsafe std.yq* GetKeyEqual(std.xs* self) { return ((std.yq*)((nint)self)); }
    internal static unsafe float* GetMaxLoadFactorRef(std.rx* self) { return ((float*)((nint)self)); }
    /// <summary>
    /// Gives the bucket count needed to hold _For_size elements without exceeding the load factor,
    /// as ceil(size / factor). For example, 10 elements at 0.75 give ceil(13.33) = 14, and at 1.0
    /// give 10.
    /// </summary>
    internal static unsafe uint MinBucketsForSize(std.rx* self, uint _For_size) { float _Gz = *(float*)((nint)self + 0); return (uint)(float)Math.Ceiling((double)(float)((double)(float)_For_size / (double)_Gz)); }
    /// <summary>
    /// Masks the hash with the word at +24, so the index never exceeds that mask. For example, a
    /// mask of 7 and a hash ending in hex D give bucket 5.
    /// </summary>
    internal static unsafe uint BucketIndex(std.rx* self, std.WideString* _Keyval) { uint _HashVal = HashString(_Keyval); return (uint)(*(int*)((nint)self + 24)) & _HashVal; }
    /// <summary>
    /// Reads the pointer at +4 and copies the word it points at, which is the first field of that
    /// node, into the iterator.
    /// </summary>
    internal static unsafe std.np* GetBegin(std.rx* self, std.np* _Iterator) { *(int*)((nint)_Iterator + 0) = *(int*)(*(int*)((nint)self + 4)); return _Iterator; }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool KeyEquals(std.yq* self, std.WideString* _Left, std.WideString* _Right) { return StringEquals(_Left, _Right); }
    /// <summary>
    /// Hashes the string's bytes with the xor-then-multiply FNV-1a scheme, two bytes per character
    /// in memory order. An empty string returns the start value 2166136261 unchanged. Equal strings
    /// always produce equal hashes because only length and content are read.
    /// </summary>
    internal static unsafe uint HashString(std.WideString* _Keyval)
    {
        uint _Val;
        char* _First;
        int _Mysize = *(int*)((nint)_Keyval + 16);
        uint index;
        uint _Result;
        _First = GetWideStringData((std.WideStringValue*)_Keyval);
        _Val = 2166136261u;
        // Length is counted in characters at +16, so it is doubled to walk every byte of the
        // UTF-16 data.
        _Result = (uint)(_Mysize * 2);
        for (index = 0; index < _Result; index++)
        {
            _Val = ((uint)(*(byte*)((nint)_First + index)) ^ _Val) * 16777619u;
        }
        return _Val;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringEqualsOperator(std.WideString* _Left, std.WideString* _Right) { return StringEquals(_Left, _Right); }
    /// <summary>
    /// This is the same byte-wise hash as HashString, applied to a raw buffer of _Count characters.
    /// Hashing a string's data and size here gives the same value as HashString on that string.
    /// </summary>
    internal static unsafe uint HashChars(char* _First, uint _Count)
    {
        uint _Val;
        uint _Size;
        _Val = 2166136261u;
        _Size = _Count * 2;
        for (uint index = 0; index < _Size; index++)
        {
            _Val = ((uint)(*(byte*)((nint)_First + index)) ^ _Val) * 16777619u;
        }
        return _Val;
    }
    internal static unsafe std.xh* AsStringAllocatorBase(std.xg* self) { return ((std.xh*)((nint)self)); }
    internal static unsafe uint CharAllocatorMaxSize(std.xh* _Allocator) { return 1073741823u; }
    internal static unsafe std.wz* AsNodeAllocator(std.ya* self) { return ((std.wz*)((nint)self)); }
    internal static unsafe float* AsLoadFactor(std.wj* self) { return ((float*)((nint)self)); }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringEquals(std.WideString* self, std.WideString* _Right)
    {
        byte _Result;
        uint _Mysize;
        char* _Mypair;
        uint _Rightsize = (uint)(*(int*)((nint)_Right + 16));
        char* _Rightptr = GetWideStringData((std.WideStringValue*)_Right);
        _Mysize = (uint)(*(int*)((nint)self + 16));
        _Mypair = GetWideStringData((std.WideStringValue*)self);
        if (_Mysize != _Rightsize)
        {
            _Result = (byte)0;
        }
        else if (_Mysize == 0u)
        {
            _Result = (byte)1;
        }
        else
        {
            _Result = (byte)((CompareChars(_Mypair, _Rightptr, _Mysize) == 0) ? (byte)1 : (byte)0);
        }
        return _Result != 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CharsEqual(char* _Left, uint _Left_size, char* _Right, uint _Right_size)
    {
        if (_Left_size != _Right_size)
        {
            return false;
        }
        if (_Left_size == 0)
        {
            return true;
        }
        return CompareChars(_Left, _Right, _Left_size) == 0;
    }
    /// <summary>
    /// Records the list at +0, the node before the range at +4 (taken from _First's prev link) and
    /// _First itself at +8.
    /// </summary>
    internal static unsafe std.rx._Range_eraser* ConstructRangeEraser(std.rx._Range_eraser* self, std.tg* _List_, std.wy* _First_)
    {
        *(int*)((nint)self + 0) = (int)_List_;
        *(int*)((nint)self + 4) = *(int*)((nint)_First_ + 4);
        *(int*)((nint)self + 8) = (int)_First_;
        return self;
    }
    internal static unsafe void ReleaseNodeAllocator(std.xr* _Allocator) { }
    /// <summary>
    /// Compares characters as unsigned 16-bit values and stops at the first difference, returning
    /// -1 or 1 rather than the distance. For example, "ab" against "ac" returns -1 at the second
    /// character. A count of 0 returns 0.
    /// </summary>
    internal static unsafe int CompareChars(char* _First1, char* _First2, uint _Count)
    {
        char* next1;
        char* next2;
        uint count = _Count;
        next2 = _First2;
        next1 = _First1;
        while (0 < count)
        {
            if (*(ushort*)next1 != *(ushort*)next2)
            {
                int _Ans = -1;
                // When the values differ, >= can only mean greater, so the sign flips to 1.
                if (*(ushort*)next1 >= *(ushort*)next2)
                {
                    _Ans = -_Ans;
                }
                return _Ans;
            }
            next1 = (char*)((nint)next1 + 2);
            next2 = (char*)((nint)next2 + 2);
            --count;
        }
        return 0;
    }
    /// <summary>
    /// Placement form of new: the object is built in caller-supplied memory, so it returns _Where
    /// and allocates nothing. The matching delete does nothing.
    /// </summary>
    internal static unsafe void* @new(uint __unnamed000, void* _Where, f.__clr_placement_new_t __unnamed002) { return _Where; }
    internal static unsafe void delete(void* __unnamed000, void* __unnamed001, f.__clr_placement_new_t __unnamed002) { }
    /// <summary>
    /// Registers kbj with _atexit_m so that it runs at module shutdown.
    /// </summary>
    internal static unsafe void InitializeTypeInfo1() { _atexit_m((delegate*<void>)(&kbj)); }
    internal static unsafe void UninitializeTypeInfo1() { jix(); }
    /// <summary>
    /// Returns 1 when rxo gives a non-zero result for either of the two words at +0 and +4, and 0
    /// only when both results are zero.
    /// </summary>
    internal static unsafe int HasAnyHandle(AppProtectionHelper* self) { int _Result; if (rxo((*(int*)((nint)self + 0))) == 0 && rxo((*(int*)((nint)self + 4))) == 0) { _Result = 0; } else { _Result = 1; } return _Result; }
    internal static unsafe char* GetIteratorPointer(std.agw* _It) { return (char*)(*(int*)((nint)_It + 0)); }
    /// <summary>
    /// Pointer difference in bytes, halved to a character count. For example, addresses 10 bytes
    /// apart give 5.
    /// </summary>
    internal static unsafe int IteratorDistance(char** _First, char** _Last) { return ((*(int*)((nint)_Last + 0)) - (*(int*)((nint)_First + 0))) >> 1; }
    internal static unsafe char* SeekIteratorPointer(std.agw* _It, int _Off) { return (char*)(*(int*)((nint)_It + 0)); }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringEqualsOperator(std.WideString* _Left, char* _Right) { return StringEquals(_Left, _Right); }
    /// <summary>
    /// The end position is the data pointer plus size * 2 bytes, which is one past the last
    /// character.
    /// </summary>
    internal static unsafe std.agw* StringEnd(std.WideString* self, std.agw* _Str)
    {
        char* _Bx = sof((std.WideStringValue*)self);
        int _Off = (int)((*(int*)((nint)self + 16)) * 2);
        *(int*)((nint)_Str + 0) = (int)((_Off + (nint)(_Bx)));
        return _Str;
    }
    internal static unsafe std.agw* StringBegin(std.WideString* self, std.agw* _Str)
    {
        char* _Bx = sof((std.WideStringValue*)self);
        *(int*)((nint)_Str + 0) = (int)_Bx;
        return _Str;
    }
    /// <summary>
    /// Releases the component data and then clears the holder, so a second destroy or release finds
    /// 0 and does nothing.
    /// </summary>
    internal static unsafe void DestroyComponentPointer(GalretiaHLib.ComponentPointer* self)
    {
        uint _Ptr = (uint)(*(int*)((nint)self + 0));
        if (_Ptr != 0u)
        {
            ReleaseComponent(_Ptr);
            *(int*)((nint)self + 0) = 0;
        }
    }
    /// <summary>
    /// The new holder shares the same data block, so the reference count at +8 in that block is
    /// raised by one. A null source copies null and counts nothing.
    /// </summary>
    internal static unsafe GalretiaHLib.ComponentPointer* CopyComponentPointer(GalretiaHLib.ComponentPointer* self, GalretiaHLib.ComponentPointer* autoPointer)
    {
        int _Ptr = *(int*)((nint)autoPointer + 0);
        *(int*)((nint)self + 0) = _Ptr;
        if (_Ptr != 0)
        {
            GalretiaHLib.ComponentPointer.CData* data = (GalretiaHLib.ComponentPointer.CData*)_Ptr;
            *(int*)((nint)data + 8) = *(int*)((nint)data + 8) + 1;
        }
        return self;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CStringEquals(ATL.CStringW* str1, ATL.CStringW* str2) { return Compare(str1, GetString((ATL.CSimpleStringW*)str2)) == 0; }
    internal static unsafe std.agw* ConstructIterator(std.agw* self, char* _Ptr, std._Container_base0* _Owner) { *(int*)((nint)self + 0) = (int)_Ptr; return self; }
    internal static unsafe void VerifyRange(std.agw* _First, std.agw* _Last) { }
    internal static unsafe void SeekIterator(std.agw* _It, char** _UIt) { *(int*)((nint)_It + 0) = (*(int*)((nint)_UIt + 0)); }
    internal static unsafe char* UnfancyChars(char* _Ptr) { return _Ptr; }
    internal static unsafe void VerifyOffset(std.ahg* self, int _Off) { }
    internal static unsafe std.ahg* ConstructConstIterator(std.ahg* self, char* _Parg, std._Container_base0* _Pstring) { *(int*)((nint)self + 0) = (int)_Parg; return self; }
    internal static unsafe char* UnwrapIterator(std.agw* self) { return (char*)(*(int*)((nint)self + 0)); }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringEquals(std.WideString* self, char* _Ptr)
    {
        char* pc1;
        byte _Result;
        uint _Mysize;
        char* _Mypair;
        for (pc1 = _Ptr; *(ushort*)pc1 != 0u; pc1 = (char*)((nint)pc1 + 2))
        {
        }
        _Mysize = (uint)(*(int*)((nint)self + 16));
        _Mypair = GetWideStringData((std.WideStringValue*)self);
        // The byte distance to the terminator, halved, is the C string's length in characters.
        if ((nint)(int)_Mysize != (((nint)pc1 - (nint)_Ptr) >> 1))
        {
            _Result = (byte)0;
        }
        else if (_Mysize == 0u)
        {
            _Result = (byte)1;
        }
        else
        {
            _Result = (byte)((CompareChars(_Mypair, _Ptr, _Mysize) == 0) ? (byte)1 : (byte)0);
        }
        return _Result != 0;
    }
    /// <summary>
    /// Has the same effect as DestroyComponentPointer. AssignComponentPointer calls it to drop the
    /// old reference.
    /// </summary>
    internal static unsafe void ReleaseComponentPointer(GalretiaHLib.ComponentPointer* self) { uint _Ptr = (uint)(*(int*)((nint)self + 0)); if (_Ptr != 0u) { ReleaseComponent(_Ptr); *(int*)((nint)self + 0) = 0; } }
    /// <summary>
    /// The new reference is taken before the old one is released, so assigning a holder to itself
    /// keeps its data.
    /// </summary>
    internal static unsafe GalretiaHLib.ComponentPointer* AssignComponentPointer(GalretiaHLib.ComponentPointer* self, GalretiaHLib.ComponentPointer* autoPointer)
    {
        int _Ptr = *(int*)((nint)autoPointer + 0);
        if (_Ptr != 0)
        {
            GalretiaHLib.ComponentPointer.CData* data = (GalretiaHLib.ComponentPointer.CData*)_Ptr;
            *(int*)((nint)data + 8) = *(int*)((nint)data + 8) + 1;
        }
        // This release also zeroes the field, which the next line then overwrites with the new
        // pointer.
        ReleaseComponentPointer(self);
        *(int*)((nint)self + 0) = _Ptr;
        return self;
    }
    internal static unsafe char* ForwardChars(char* _Ptr) { return _Ptr; }
    /// <summary>
    /// The component pointer lives at +4 in the shared data block, beside the reference count at
    /// +8.
    /// </summary>
    internal static unsafe CComponent* GetComponent(GalretiaHLib.ComponentPointer.CData* self) { return (CComponent*)(*(int*)((nint)self + 4)); }
    internal static unsafe void SeekConstIterator(std.ahg* self, char* _It) { *(int*)((nint)self + 0) = (int)_It; }
    internal static unsafe void AddRefComponentPointer(GalretiaHLib.ComponentPointer* self)
    {
        uint _Ptr = (uint)(*(int*)((nint)self + 0));
        if (_Ptr != 0u)
        {
            GalretiaHLib.ComponentPointer.CData* data = (GalretiaHLib.ComponentPointer.CData*)_Ptr;
            *(int*)((nint)data + 8) = *(int*)((nint)data + 8) + 1;
        }
    }
    internal static unsafe char* ForwardCharsUnchecked(char* _Ptr) { return _Ptr; }
    internal static unsafe void IncrementReferenceCount(GalretiaHLib.ComponentPointer.CData* self) { (*(int*)((nint)self + 8))++; }
    internal static unsafe void* @new(uint __unnamed000, void* _Where, aa.__clr_placement_new_t __unnamed002) { return _Where; }
    /// <summary>
    /// Returns the address of the first of _N characters equal to _C, or null when none match or _N
    /// is 0.
    /// </summary>
    internal static unsafe char* wmemchr(char* _S, [MarshalAs(UnmanagedType.U2)] char _C, uint _N)
    {
        while (0 < _N)
        {
            if (*(ushort*)_S == _C)
            {
                return _S;
            }
            _S = (char*)((nint)_S + 2);
            --_N;
        }
        return null;
    }
    /// <summary>
    /// Registers kgs with _atexit_m for shutdown, in the same way as InitializeTypeInfo1.
    /// </summary>
    internal static unsafe void InitializeTypeInfo2() { _atexit_m((delegate*<void>)(&kgs)); }
    internal static unsafe void UninitializeTypeInfo2() { jix(); }
    internal static unsafe CleanUpToolManager* ConstructCleanUpToolManager(CleanUpToolManager* self) { return self; }
    internal static unsafe void DestroyCleanUpToolManager(CleanUpToolManager* self) { }
    /// <summary>
    /// Scans _Ptr to its terminator to find its length in characters, then passes the string's
    /// data, the string's size, the start offset and the needle with its length to TraitsFind.
    /// </summary>
    internal static unsafe uint FindSubstring(std.WideString* self, char* _Ptr, uint _Off)
    {
        char* pc2;
        for (pc2 = _Ptr;
             *(ushort*)pc2 != 0; pc2 = (char*)((nint)pc2 + 2)) { }
        uint _Mysize = (uint)(*(int*)((nint)self + 16));
        return TraitsFind((GetWideStringData((std.WideStringValue*)self)), _Mysize, _Off, _Ptr, (uint)(int)(((nint)pc2 - (nint)_Ptr) >> 1));
    }
    /// <summary>
    /// Returns early on self-assignment, so Assign is never asked to copy a string onto its own
    /// buffer.
    /// </summary>
    internal static unsafe std.WideString* CopyAssignString(std.WideString* self, std.WideString* _Right) { if ((nint)self == (nint)_Right) { return self; } uint _Newsize = (uint)(*(int*)((nint)_Right + 16)); Assign(self, (GetWideStringData((std.WideStringValue*)_Right)), _Newsize); return self; }
    /// <summary>
    /// The self check matters here: TidyDeallocate would free the buffer before TakeContents could
    /// take it from the same object.
    /// </summary>
    internal static unsafe std.WideString* MoveAssignString(std.WideString* self, std.WideString* _Right) { if ((nint)self == (nint)_Right) { return self; } TidyDeallocate(self); TakeContents(self, _Right); return self; }
    internal static unsafe std.WideString* ForwardString(std.WideString* _Arg) { return _Arg; }
    internal static unsafe std.WideString* MoveStringRef(std.WideString* _Val) { return _Val; }
    internal static unsafe void SwapAllocators(std.gw* _Left, std.gw* _Right) { }
    internal static unsafe std.WideString* MoveStringValue(std.WideString* _Val) { return _Val; }
    internal static unsafe void PropagateAllocator(std.gw* _Left, std.gw* _Right) { }
    /// <summary>
    /// Appends _Right's characters using its stored size, so embedded null characters are copied
    /// too.
    /// </summary>
    internal static unsafe std.WideString* AppendString(std.WideString* self, std.WideString* _Right)
    {
        uint _Right_size = (uint)(*(int*)((nint)_Right + 16));
        return Append(self, (GetWideStringData((std.WideStringValue*)_Right)), _Right_size);
    }
    /// <summary>
    /// Makes a valid empty string: length 0 at +16, capacity 7 at +20, and a terminating 0 as the
    /// first character at +0.
    /// </summary>
    internal static unsafe void InitEmptyString(std.WideString* self) { *(int*)((nint)self + 16) = 0; *(int*)((nint)self + 20) = 7; *(short*)((nint)self + 0) = 0; }
    internal static unsafe uint FindLastOf(char* _Haystack, uint _Haystack_length, char* _Needle, uint _Needle_length) { return __std_find_last_of_trivial_pos_2((void*)(_Haystack), _Haystack_length, (void*)(_Needle), _Needle_length); }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool BitmapMatches(std.ais* self, [MarshalAs(UnmanagedType.U2)] char _Ch) { return _Ch < 256u && *(byte*)((nint)_Ch + (nint)self) != 0; }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MarkBitmap(std.ais* self, char* _First, char* _Last)
    {
        while (_First != _Last)
        {
            char _Ch = (char)(*(ushort*)_First);
            if (_Ch >= 256u)
            {
                return false;
            }
            *(sbyte*)((nint)self + (byte)(_Ch)) = 1;
            _First = (char*)((nint)_First + 2);
        }
        return true;
    }
    /// <summary>
    /// An offset equal to the length is allowed because it names the end position. With length 5,
    /// offset 5 passes and offset 6 throws.
    /// </summary>
    internal static unsafe void CheckOffset(std.WideStringValue* self, uint _Off) { if ((uint)(*(int*)((nint)self + 16)) < _Off) { ThrowOutOfRange(); } }
    internal static unsafe char* CopyChars(char* _First1, char* _First2, uint _Count)
    {
        // memmove is used with _Count * 2 bytes, so the source and destination ranges may overlap.
        memmove(((void*)(_First1)), ((void*)(_First2)), _Count << 1);
        return _First1;
    }
    /// <summary>
    /// Returns the first position among _Count characters that equals *_Ch, or null. *_Ch is read
    /// only when _Count is positive.
    /// </summary>
    internal static unsafe char* FindChar(char* _First, uint _Count, char* _Ch)
    {
        char* next;
        uint count = _Count;
        next = _First;
        if (0 < _Count)
        {
            ushort _Cval = *(ushort*)_Ch;
            do
            {
                if (*(ushort*)next == _Cval)
                {
                    return next;
                }
                next = (char*)((nint)next + 2);
                --count;
            } while (0 < count);
        }
        return null;
    }
    internal static unsafe void* @new(uint __unnamed000, void* _Where, ba.__clr_placement_new_t __unnamed002) { return _Where; }
    internal static unsafe void delete(void* __unnamed000, void* __unnamed001, ba.__clr_placement_new_t __unnamed002) { }
    internal static unsafe void InitializeTypeInfo3() { _atexit_m((delegate*<void>)(&klm)); }
    internal static unsafe void UninitializeTypeInfo3() { jix(); }
    /// <summary>
    /// Returns 1 for a null pointer or a string whose first character is 0, and 0 otherwise.
    /// </summary>
    internal static unsafe int IsNullOrEmpty(char* inString) { return ((inString == null || *(ushort*)inString == 0)) ? 1 : 0; }
    internal static unsafe void* @new(uint __unnamed000, void* _Where, ar.__clr_placement_new_t __unnamed002) { return _Where; }
    internal static unsafe void delete(void* __unnamed000, void* __unnamed001, ar.__clr_placement_new_t __unnamed002) { }
    internal static unsafe void InitializeTypeInfo4() { _atexit_m((delegate*<void>)(&kpc)); }
    /// <summary>
    /// The key handle at +0 and the word at +4 start at 0, and the transaction manager pointer goes
    /// to +8.
    /// </summary>
    internal static unsafe ATL.CRegKey* ConstructRegKey(ATL.CRegKey* self, ATL.CAtlTransactionManager* pTM) { *(int*)((nint)self + 0) = 0; *(int*)((nint)self + 4) = 0; *(int*)((nint)self + 8) = (int)pTM; return self; }
    /// <summary>
    /// Closes the key only when one is open, and clears +0 and +4 in every case, so destroying an
    /// unopened key does nothing harmful and repeated calls are harmless.
    /// </summary>
    internal static unsafe void DestroyRegKey(ATL.CRegKey* self) { uint hKey = (uint)(*(int*)((nint)self + 0)); if (hKey != 0) { RegCloseKey(hKey); *(int*)((nint)self + 0) = 0; } *(int*)((nint)self + 4) = 0; }
    /// <summary>
    /// Returns RegCloseKey's status, or 0 when no key was open, and always clears +0 and +4
    /// afterwards.
    /// </summary>
    internal static unsafe int CloseRegKey(ATL.CRegKey* self)
    {
        int _Result = 0;
        uint hKey = (uint)(*(int*)((nint)self + 0));
        if (hKey != 0)
        {
            _Result = RegCloseKey(hKey);
            *(int*)((nint)self + 0) = 0;
        }
        *(int*)((nint)self + 4) = 0;
        return _Result;
    }
    /// <summary>
    /// RegQueryValueExW requires its reserved argument to be null, so the reserved slot is passed
    /// as 0.
    /// </summary>
    internal static unsafe int QueryRegValue(ATL.CRegKey* self, char* pszValueName, uint* pdwType, void* pData, uint* pnBytes) { return RegQueryValueExW((*(int*)((nint)self + 0)), pszValueName, (uint*)(0), pdwType, ((byte*)(pData)), pnBytes); }
    /// <summary>
    /// Returns 13 without calling the registry when pszValue is null. Otherwise it writes the
    /// string with its terminator, (length + 1) * 2 bytes; for example, "abc" writes 8 bytes.
    /// </summary>
    internal static unsafe int SetRegStringValue(ATL.CRegKey* self, char* pszValueName, char* pszValue, uint dwType)
    {
        if (pszValue == null)
        {
            return 13;
        }
        char* Ptr;
        char* pc1;
        for (Ptr = pszValue, pc1 = pszValue;
             *(ushort*)pc1 != 0u; pc1 = (char*)((nint)pc1 + 2))
        {
        }
        return RegSetValueExW((*(int*)((nint)self + 0)), pszValueName, 0u, dwType, ((byte*)(pszValue)), (uint)(int)(((((nint)pc1 - (nint)Ptr) >> 1) * 2) + 2));
    }
    internal static unsafe void UninitializeTypeInfo4() { jix(); }
    internal static unsafe PMSIHANDLE* ConstructMsiHandle(PMSIHANDLE* self, uint h) { *(int*)((nint)self + 0) = (int)(h); return self; }
    /// <summary>
    /// Closes a non-zero handle but leaves the field unchanged, so it is meant to run once at the
    /// end of the wrapper's life.
    /// </summary>
    internal static unsafe void DestroyMsiHandle(PMSIHANDLE* self) { uint h = (uint)(*(int*)((nint)self + 0)); if (h != 0) { MsiCloseHandle(h); } }
    internal static unsafe uint GetMsiHandle(PMSIHANDLE* self) { return (uint)(*(int*)((nint)self + 0)); }
    /// <summary>
    /// A version counts as empty only when all four parts at +4, +8, +12 and +16 are 0.
    /// </summary>
    internal static unsafe int IsEmptyVersion(GalretiaHLib.CVersion* self) { int _Result; if (*(int*)((nint)self + 4) == 0 && *(int*)((nint)self + 8) == 0 && *(int*)((nint)self + 12) == 0 && *(int*)((nint)self + 16) == 0) { _Result = 1; } else { _Result = 0; } return _Result; }
    /// <summary>
    /// Returns 1 when self is equal to or later than version, that is, when CompareVersion is not
    /// negative.
    /// </summary>
    internal static unsafe int IsAtLeastVersion(GalretiaHLib.CVersion* self, GalretiaHLib.CVersion* version) { int _Result; if (CompareVersion(self, version) < 0) { _Result = 0; } else { _Result = 1; } return _Result; }
    internal static unsafe int CompareVersion(GalretiaHLib.CVersion* self, GalretiaHLib.CVersion* version)
    {
        int index = 0;
        int* pMyVer = (int*)((nint)self + 4);
        // The gap between the two objects lets the loop read the matching part of version by
        // moving a single pointer.
        nint offset = (nint)version - (nint)self;
        do
        {
            int mine = *pMyVer;
            int theirs = *(int*)(offset + (nint)pMyVer);
            if (mine < theirs)
            {
                return -1 - index;
            }
            if (mine > theirs)
            {
                return index + 1;
            }
            ++index;
            pMyVer = (int*)((nint)pMyVer + 4);
        } while (index < 4);
        return 0;
    }
    /// <summary>
    /// Clears the handle after closing it, so a later close, attach or destroy cannot close it
    /// twice.
    /// </summary>
    internal static unsafe void CloseHandle(GalretiaHLib.CMsiHandle* self) { uint hHandle = (uint)(*(int*)((nint)self + 4)); if (hHandle != 0) { MsiCloseHandle(hHandle); *(int*)((nint)self + 4) = 0; } }
    /// <summary>
    /// Hands the handle to the caller and clears the slot, so this wrapper will no longer close it.
    /// </summary>
    internal static unsafe uint DetachHandle(GalretiaHLib.CMsiHandle* self)
    {
        int _Result = *(int*)((nint)self + 4);
        *(int*)((nint)self + 4) = 0;
        return (uint)(_Result);
    }
    /// <summary>
    /// Closes any handle already held before taking ownership of the new one.
    /// </summary>
    internal static unsafe void AttachHandle(GalretiaHLib.CMsiHandle* self, uint handle)
    {
        uint hHandle = (uint)(*(int*)((nint)self + 4));
        if (hHandle != 0)
        {
            MsiCloseHandle(hHandle);
            *(int*)((nint)self + 4) = 0;
        }
        *(int*)((nint)self + 4) = (int)(handle);
    }
    internal static unsafe uint GetHandle(GalretiaHLib.CMsiHandle* self) { return (uint)(*(int*)((nint)self + 4)); }
    /// <summary>
    /// Closes any held handle before returning the slot's address, so an API writing a new handle
    /// there does not leak the old one.
    /// </summary>
    internal static unsafe uint* GetHandleAddress(GalretiaHLib.CMsiHandle* self)
    {
        uint* _Result = (uint*)((nint)self + 4);
        uint hHandle = (uint)(*(int*)((nint)_Result + 0));
        if (hHandle != 0)
        {
            MsiCloseHandle(hHandle);
            *(int*)((nint)_Result + 0) = 0;
        }
        return ((uint*)((nint)self + 4));
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullHandle(GalretiaHLib.CMsiHandle* self, int @null) { return *(int*)((nint)self + 4) == 0; }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotNullHandle(GalretiaHLib.CMsiHandle* self, int @null) { int _Result; if (*(int*)((nint)self + 4) == 0) { _Result = 0; } else { _Result = 1; } return _Result != 0; }
    /// <summary>
    /// The view handle sits in the wrapper at +4 (its own handle at +4), which is the same word
    /// that ReadRecord reads at +8.
    /// </summary>
    internal static unsafe void SetViewHandle(GalretiaHLib.CMsiDataReader* self, uint viewHandle)
    {
        uint hHandle = (uint)(*(int*)((nint)((nint)self + 4) + 4));
        if (hHandle != 0)
        {
            MsiCloseHandle(hHandle);
            *(int*)((nint)((nint)self + 4) + 4) = 0;
        }
        *(int*)((nint)((nint)self + 4) + 4) = (int)(viewHandle);
    }
    /// <summary>
    /// Closes both the view handle at +8 and the record handle at +16, clearing each slot.
    /// </summary>
    internal static unsafe void CloseReader(GalretiaHLib.CMsiDataReader* self)
    {
        uint hHandle = (uint)(*(int*)((nint)((nint)self + 4) + 4));
        if (hHandle != 0)
        {
            MsiCloseHandle(hHandle);
            *(int*)((nint)((nint)self + 4) + 4) = 0;
        }
        *(int*)((nint)((nint)self + 4) + 4) = 0;
        hHandle = (uint)(*(int*)((nint)((nint)self + 12) + 4));
        if (hHandle != 0)
        {
            MsiCloseHandle(hHandle);
            *(int*)((nint)((nint)self + 12) + 4) = 0;
        }
        *(int*)((nint)((nint)self + 12) + 4) = 0;
    }
    /// <summary>
    /// With no view open it returns 0 and leaves *recordExists untouched. Otherwise it closes the
    /// previous record and fetches the next one into the slot at +16. Success returns 1 with
    /// *recordExists set to 1. Result 259 returns 1 with *recordExists left at 0, while other
    /// failures return 0, so callers can tell these cases apart.
    /// </summary>
    internal static unsafe int ReadRecord(GalretiaHLib.CMsiDataReader* self, int* recordExists)
    {
        if (*(int*)((nint)((nint)self + 8) + 0) == 0)
        {
            return 0;
        }
        *recordExists = 0;
        uint* _Result = (uint*)((nint)((nint)self + 12) + 4);
        uint hHandle = (uint)(*(int*)((nint)_Result + 0));
        if (hHandle != 0)
        {
            MsiCloseHandle(hHandle);
            *(int*)((nint)_Result + 0) = 0;
        }
        uint res = MsiViewFetch((uint)(*(int*)((nint)((nint)self + 8) + 0)), (uint*)(((uint*)((nint)((nint)self + 12) + 4))));
        if (res != 0)
        {
            return res == 259 ? 1 : 0;
        }
        *recordExists = 1;
        return 1;
    }
    /// <summary>
    /// Returns 0 when no database handle is held at +8. Otherwise it returns 1 only when
    /// MsiDatabaseApplyTransformW reports 0, success.
    /// </summary>
    internal static unsafe int ApplyTransform(GalretiaHLib.CMsiDatabase* self, char* transformPath)
    {
        uint h = (uint)(*(int*)((nint)((nint)self + 8) + 0));
        if (h == 0)
        {
            return 0;
        }
        int _Result;
        if (MsiDatabaseApplyTransformW(h, transformPath, 0) == 0)
        {
            _Result = 1;
        }
        else
        {
            _Result = 0;
        }
        return _Result;
    }
    internal static unsafe ATL.CStringW* GetPackageString12(GalretiaInstallHelpers.CPackage* self) { return (ATL.CStringW*)((nint)self + 12); }
    internal static unsafe ATL.CStringW* GetPackageString16(GalretiaInstallHelpers.CPackage* self) { return (ATL.CStringW*)((nint)self + 16); }
    /// <summary>
    /// A version object occupies 20 bytes, so the package field after the version at +20 starts at
    /// +40.
    /// </summary>
    internal static unsafe GalretiaHLib.CVersion* GetPackageVersion(GalretiaInstallHelpers.CPackage* self) { return (GalretiaHLib.CVersion*)((nint)self + 20); }
    internal static unsafe ATL.CStringW* GetPackageString40(GalretiaInstallHelpers.CPackage* self) { return (ATL.CStringW*)((nint)self + 40); }
    internal static unsafe ATL.CStringW* GetPackageString44(GalretiaInstallHelpers.CPackage* self) { return (ATL.CStringW*)((nint)self + 44); }
    internal static unsafe ATL.CStringW* GetPackageString48(GalretiaInstallHelpers.CPackage* self) { return (ATL.CStringW*)((nint)self + 48); }
    /// <summary>
    /// Three versions follow each other 20 bytes apart at +16, +36 and +56, which puts the next
    /// field at +76.
    /// </summary>
    internal static unsafe GalretiaHLib.CVersion* GetInstalledPackageVersion16(GalretiaInstallHelpers.CInstalledClientPkg* self) { return (GalretiaHLib.CVersion*)((nint)self + 16); }
    internal static unsafe GalretiaHLib.CVersion* GetInstalledPackageVersion36(GalretiaInstallHelpers.CInstalledClientPkg* self) { return (GalretiaHLib.CVersion*)((nint)self + 36); }
    internal static unsafe GalretiaHLib.CVersion* GetInstalledPackageVersion56(GalretiaInstallHelpers.CInstalledClientPkg* self) { return (GalretiaHLib.CVersion*)((nint)self + 56); }
    internal static unsafe int GetInstalledPackageValue76(GalretiaInstallHelpers.CInstalledClientPkg* self) { return *(int*)((nint)self + 76); }
    /// <summary>
    /// Calls terminate when the thread at +4 is still joinable, so it must be joined or detached
    /// before it is destroyed.
    /// </summary>
    internal static unsafe void DestroyThread(std.thread* self) { int _Result; if (*(int*)((nint)self + 4) == 0) { _Result = 0; } else { _Result = 1; } if (_Result != 0) { terminate(); } }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsThreadJoinable(std.thread* self) { int _Result; if (*(int*)((nint)self + 4) == 0) { _Result = 0; } else { _Result = 1; } return _Result != 0; }
    internal static unsafe ATL.CStringW* GetComponentString4(CComponent* self) { return (ATL.CStringW*)((nint)self + 4); }
    internal static unsafe ATL.CStringW* GetComponentString8(CComponent* self) { return (ATL.CStringW*)((nint)self + 8); }
    internal static unsafe ATL.CStringW* GetComponentString12(CComponent* self) { return (ATL.CStringW*)((nint)self + 12); }
    internal static unsafe ATL.CStringW* GetComponentString16(CComponent* self) { return (ATL.CStringW*)((nint)self + 16); }
    /// <summary>
    /// The version at +20 spans 20 bytes, so the next string field starts at +40.
    /// </summary>
    internal static unsafe GalretiaHLib.CVersion* GetComponentVersion(CComponent* self) { return (GalretiaHLib.CVersion*)((nint)self + 20); }
    internal static unsafe ATL.CStringW* GetComponentString84(CComponent* self) { return ((ATL.CStringW*)((nint)self + 84)); }
    internal static unsafe ATL.CStringW* GetComponentString40(CComponent* self) { return (ATL.CStringW*)((nint)self + 40); }
    internal static unsafe ATL.CStringW* GetComponentString44(CComponent* self) { return (ATL.CStringW*)((nint)self + 44); }
    internal static unsafe ATL.CStringW* GetComponentString48(CComponent* self) { return (ATL.CStringW*)((nint)self + 48); }
    internal static unsafe ATL.CStringW* GetComponentString52(CComponent* self) { return (ATL.CStringW*)((nint)self + 52); }
    internal static unsafe ATL.CStringW* GetComponentString56(CComponent* self) { return (ATL.CStringW*)((nint)self + 56); }
    internal static unsafe ATL.CStringW* GetComponentString64(CComponent* self) { return (ATL.CStringW*)((nint)self + 64); }
    internal static unsafe ATL.CStringW* GetComponentString60(CComponent* self) { return (ATL.CStringW*)((nint)self + 60); }
    internal static unsafe int GetComponentValue72(CComponent* self) { return *(int*)((nint)self + 72); }
    internal static unsafe int GetComponentValue68(CComponent* self) { return *(int*)((nint)self + 68); }
    internal static unsafe ATL.CStringW* GetComponentString76(CComponent* self) { return (ATL.CStringW*)((nint)self + 76); }
    internal static unsafe ATL.CStringW* GetComponentString80(CComponent* self) { return (ATL.CStringW*)((nint)self + 80); }
}
