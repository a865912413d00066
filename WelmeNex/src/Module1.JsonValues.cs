/*
 * Unsafe helpers that read and write raw memory at fixed byte offsets, storing pointer fields as
 * 32-bit ints. A JSON value keeps a one-byte type tag at offset 0 and its payload at offset 8. The
 * tag is written before ConstructJsonValue builds the payload, and DestroyJsonValue is given the
 * stored tag when the payload is torn down. The ckk vector holds 16-byte elements and keeps a
 * begin word at offset 0, an end word at offset 4 and a capacity end at offset 8, which
 * EmplaceBack, the iterator helpers and the count helpers share. Strings keep their size at offset
 * 16, and each length routine counts the same pieces that its matching append routine writes.
 * Two-word holders are moved by copying both words and zeroing the source, and several release
 * helpers skip a zero word.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using a;
using nlohmann.json_abi_v3_11_3;
using std;
using detail = nlohmann.json_abi_v3_11_3.detail;

partial class Module1
{
    /// <summary>
    /// Reads the tag byte at offset 0 and passes it, with the payload at offset 8, to
    /// DestroyJsonValue, so the payload is torn down according to the tag currently stored;
    /// DestroyData uses the same layout.
    /// </summary>
    internal static unsafe void DestroyValue(cjx* self)
    {
        DestroyJsonValue((cjx.json_value*)((byte*)self + 8), (detail.value_t)(*(byte*)self));
    }

    /// <summary>
    /// The tag is set to 0 before ConstructJsonValue builds the null payload, which keeps the tag and the payload
    /// in agreement.
    /// </summary>
    internal static unsafe cjx* ResetToNull(cjx* self, void* nullValue)
    {
        *(sbyte*)self = (sbyte)0;
        // nullValue is never read; the result depends only on self.
        ConstructJsonValue((cjx.json_value*)((byte*)self + 8), detail.value_t.@null);
        return self;
    }

    /// <summary>
    /// Returns the word at offset 4 of a ckb, the same word CopyFrom passes from _Right as qyg's
    /// count argument.
    /// </summary>
    internal static unsafe uint GetSize(ckb* self)
    {
        return (uint)(*(int*)((byte*)self + 4));
    }

    /// <summary>
    /// Both words of self are zeroed before qyg runs, so qyg starts from an empty state; it then
    /// receives the source's word at offset 4, its word at offset 0 and 1u. Returning self allows
    /// chained calls.
    /// </summary>
    [SpecialName]
    internal unsafe static ckb* CopyFrom(ckb* self, ckb* _Right)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        qyg(self, (uint)(*(int*)((byte*)_Right + 4)), *(int*)_Right, 1u);
        return self;
    }

    /// <summary>
    /// Reinterprets the word at offset 4 of the RecordVector as an element pointer; GetFirst does
    /// the same with offset 0.
    /// </summary>
    internal static unsafe RecordElement* GetLast(RecordVector* self)
    {
        return (RecordElement*)(*(int*)((byte*)self + 4));
    }

    internal static unsafe RecordElement* GetFirst(RecordVector* self)
    {
        return (RecordElement*)(*(int*)self);
    }

    /// <summary>
    /// The size lives at offset 16. Shrinking stores the new size and writes a terminator at that
    /// offset. Growing hands the missing count and fill character to Append; for example, size 4 and
    /// new size 7 append 3 characters.
    /// </summary>
    internal static unsafe void ResizeFill(RecordElement* self, uint _New_size, sbyte _Ch)
    {
        uint size = (uint)(*(int*)((byte*)self + 16));
        // Equal sizes also take this branch, so resizing to the current size only rewrites the
        // same size and terminator.
        if (_New_size <= size)
        {
            *(int*)((byte*)self + 16) = (int)_New_size;
            *((byte*)(sob((NarrowStringValue*)self) + (nint)(int)_New_size)) = (byte)0;
        }
        else
        {
            Append(self, _New_size - size, _Ch);
        }
    }

    /// <summary>
    /// The offset is added to the sob data start without a check against the size at offset 16, so
    /// the caller must keep _Off in range.
    /// </summary>
    internal unsafe static sbyte* CharAt(RecordElement* self, uint _Off)
    {
        return (sbyte*)(sob((NarrowStringValue*)self) + (nint)(int)_Off);
    }

    /// <summary>
    /// Only the word at offset 4 is looked at; a zero word skips pqq, and the field itself is left
    /// as it was.
    /// </summary>
    internal static unsafe void ReleaseBuffer(detail.ckd* self)
    {
        uint buffer = (uint)(*(int*)((byte*)self + 4));
        if (buffer != 0)
        {
            pqq(buffer);
        }
    }

    /// <summary>
    /// Returns its argument unchanged; like the other PassThrough helpers here, it only forwards a
    /// pointer.
    /// </summary>
    internal unsafe static sbyte* PassThroughSbytePtr(sbyte* _Arg)
    {
        return _Arg;
    }

    internal unsafe static RecordElement* PassThroughStringPtr(RecordElement* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Scans cstr to its zero terminator and adds ComputeStringLength for the remaining pieces. For
    /// example, cstr "ab", first of size 3, second of size 2 and a 4-byte tail give 2 + (3 + (4 +
    /// 2) + 1) = 12, where the 1 counts the separator character.
    /// </summary>
    internal unsafe static uint ConcatCStringLength(sbyte* cstr, RecordElement* first, sbyte* separator, RecordElement* second, cr* tail)
    {
        sbyte* end = cstr;
        // The empty check is needed because the do-while advances before it tests; without it, an
        // empty string would step past its own terminator.
        if (*cstr != 0)
        {
            do
            {
                end++;
            }
            while (*end != 0);
        }
        int length = (int)(end - cstr);
        return ComputeStringLength(first, separator, second, tail) + (uint)length;
    }

    internal unsafe static ct* PassThroughCtPtr(ct* _Arg)
    {
        return _Arg;
    }

    internal unsafe static cr* PassThroughCrPtr(cr* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Appends the pieces in the order ConcatCStringLength counts them: the C string arg, first's
    /// characters, then the separator, second and tail through AppendCharAndTail.
    /// </summary>
    internal unsafe static void AppendCString(RecordElement* @out, ct* arg, RecordElement* first, sbyte* separator, RecordElement* second, cr* tail)
    {
        ct* end = arg;
        if (*(sbyte*)arg != 0)
        {
            do
            {
                end = (ct*)((byte*)end + (nint)1);
            }
            while (*(sbyte*)end != 0);
        }
        // The byte distance between end and arg is the string length without the terminator, so
        // the terminator is not copied into out.
        int argLength = (int)((byte*)end - (byte*)arg);
        Append(@out, (sbyte*)arg, (uint)argLength);
        uint firstLength = (uint)(*(int*)((byte*)first + 16));
        Append(@out, GetNarrowStringData((NarrowStringValue*)first), firstLength);
        AppendCharAndTail(@out, separator, second, tail);
    }

    internal unsafe static PendingCollection* PassThroughCjsPtr(PendingCollection* _Arg)
    {
        return _Arg;
    }

    internal unsafe static cjx* PassThroughJsonPtr(cjx* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Swaps only the tag bytes and leaves the payloads untouched, so the payloads must be swapped
    /// too for each tag to keep matching its payload.
    /// </summary>
    internal unsafe static void SwapValueTypes(detail.value_t* _Left, detail.value_t* _Right)
    {
        detail.value_t value = (detail.value_t)(*(byte*)_Left);
        *(byte*)_Left = *(byte*)_Right;
        *(byte*)_Right = (byte)value;
    }

    internal unsafe static detail.json_default_base* PassThroughDefaultBase(detail.json_default_base* _Arg)
    {
        return _Arg;
    }

    internal unsafe static cjx.data* PassThroughDataPtr(cjx.data* _Arg)
    {
        return _Arg;
    }

    internal static unsafe RecordElement* PassThroughEuPtr(RecordElement* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Stores the new pointer word and returns the old one; both are moved as 32-bit ints.
    /// </summary>
    internal static unsafe RecordElement* ExchangePointer(RecordElement** _Val, void** _New_val)
    {
        RecordElement* result = (RecordElement*)(*(int*)_Val);
        *(int*)_Val = *(int*)_New_val;
        return result;
    }

    /// <summary>
    /// Clears the word at offset 36; after this, IsNullLink reports true and GetHeadLink returns
    /// null.
    /// </summary>
    internal static unsafe PendingCollectionBase* ResetFlag(PendingCollectionBase* self)
    {
        *(int*)((byte*)self + 36) = 0;
        return self;
    }

    internal static unsafe void DestroyData(cjx.data* self)
    {
        DestroyJsonValue((cjx.json_value*)((byte*)self + 8), (detail.value_t)(*(byte*)self));
    }

    /// <summary>
    /// Steps back one 16-byte element from the end word at offset 4. On an empty vector this points
    /// before the storage, so IsBeginEqualEnd must be false first.
    /// </summary>
    internal static unsafe cjx* GetLastElement(ckk* self)
    {
        return (cjx*)(*(int*)((byte*)self + 4) - 16);
    }

    internal static unsafe uint GetElementCount(ckk* self)
    {
        // Subtracts begin from the word at offset 8, which EmplaceBack treats as the capacity end,
        // and shifts right by 4. For example, begin 0x1000 and word 0x1040 give 0x40 >> 4 = 4
        // slots.
        return (uint)(*(int*)((byte*)self + 8) - *(int*)self >> 4);
    }

    /// <summary>
    /// Forwards to EmplaceBack and discards the returned element pointer.
    /// </summary>
    internal static unsafe void PushElement(ckk* self, cjx* _Val)
    {
        EmplaceBack(self, _Val);
    }

    internal static unsafe void FreeStorage(cke* self)
    {
        uint storage = (uint)(*(int*)((byte*)self + 4));
        if (storage != 0)
        {
            pqq(storage);
        }
    }

    /// <summary>
    /// Copies both words and then zeroes the source, so whatever they point to now belongs to self,
    /// and a later FreeStorage on _Right sees zero and skips pqq. Self's old words are overwritten
    /// without being released, so self must hold nothing that needs freeing.
    /// </summary>
    internal unsafe static cke* MoveAssign(cke* self, cke* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((byte*)_Right + 4) = 0;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsArray(cjx* self)
    {
        // Reads only the tag byte; the payload at offset 8 is not consulted.
        return (byte)((*(byte*)self == 2) ? 1u : 0u) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNull(cjx* self)
    {
        return (byte)((*(byte*)self == 0) ? 1u : 0u) != 0;
    }

    /// <summary>
    /// The tag is written first, and then ConstructJsonValue builds the payload at offset 8 for that same tag.
    /// </summary>
    internal unsafe static cjx* SetValueType(cjx* self, detail.value_t v)
    {
        *(detail.value_t*)self = v;
        ConstructJsonValue((cjx.json_value*)((byte*)self + 8), v);
        return self;
    }

    /// <summary>
    /// Returns node; self and old_capacity are ignored.
    /// </summary>
    internal unsafe static cjx* ReturnSecondNode(cjx* self, cjx* node, uint old_capacity)
    {
        return node;
    }

    /// <summary>
    /// Has an empty body, so a call has no effect on self.
    /// </summary>
    internal unsafe static void AssertNode(cjx* self)
    {
    }

    /// <summary>
    /// Also empty, whatever check_parents is.
    /// </summary>
    internal unsafe static void AssertParents(cjx* self, [MarshalAs(UnmanagedType.U1)] bool check_parents)
    {
    }

    /// <summary>
    /// Frees the word at offset 0 with delete and then zeroes both words, so a second call sees
    /// zero and deletes nothing.
    /// </summary>
    internal unsafe static void ResetBuffer(ckb* self)
    {
        uint buffer = (uint)(*(int*)self);
        if (buffer != 0)
        {
            delete((void*)buffer);
        }
        *(int*)((byte*)self + 4) = 0;
        *(int*)self = 0;
    }

    /// <summary>
    /// Reinterprets the word at offset 0 as the interface pointer, the same word SwapControlBlocks
    /// exchanges first.
    /// </summary>
    internal unsafe static ICtxFileOperation* GetStoredInterface(HandleGuard* self)
    {
        return (ICtxFileOperation*)(*(int*)self);
    }

    /// <summary>
    /// Reinterprets both holders as HandleGuard, so the interface word at offset 0 and the
    /// reference-count word at offset 4 are exchanged.
    /// </summary>
    internal unsafe static void SwapWith(OwnedHandle* self, OwnedHandle* _Other)
    {
        SwapControlBlocks((HandleGuard*)self, (HandleGuard*)_Other);
    }

    /// <summary>
    /// Writes the size and a terminator at that offset without checking capacity, so _New_size must
    /// fit the buffer; the shrinking branch of ResizeFill takes these same two steps.
    /// </summary>
    internal unsafe static void SetSize(RecordElement* self, uint _New_size)
    {
        *(int*)((byte*)self + 16) = (int)_New_size;
        *((byte*)(sob((NarrowStringValue*)self) + (nint)(int)_New_size)) = (byte)0;
    }

    internal unsafe static sbyte* GetCharPointer(RecordElement* self, uint _Off)
    {
        return (sbyte*)(GetNarrowStringData((NarrowStringValue*)self) + (nint)(int)_Off);
    }

    /// <summary>
    /// Returns self; other is not read.
    /// </summary>
    [SpecialName]
    internal unsafe static RecordAllocator* PassThroughBkxPtr(RecordAllocator* self, RecordAllocator* other)
    {
        return self;
    }

    internal unsafe static ckn* ClearPair(ckn* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    /// <summary>
    /// Adds the sizes of str and second, read at offset 16, the C-string length of tail and 1 for
    /// the separator character, which is counted but never read. For example, sizes 5 and 3 with
    /// tail "xy" give 5 + (2 + 3) + 1 = 11.
    /// </summary>
    internal unsafe static uint ComputeStringLength(RecordElement* str, sbyte* separator, RecordElement* second, cr* tail)
    {
        uint strLength = (uint)(*(int*)((byte*)str + 16));
        uint secondLength = (uint)(*(int*)((byte*)second + 16));
        cr* end = tail;
        if (*(sbyte*)tail != 0)
        {
            do
            {
                end = (cr*)((byte*)end + (nint)1);
            }
            while (*(sbyte*)end != 0);
        }
        int tailLength = (int)((byte*)end - (byte*)tail);
        return strLength + ((uint)tailLength + secondLength) + 1u;
    }

    /// <summary>
    /// Writes what ComputeStringLength counts, in the same order: arg's characters, then the
    /// separator, second and tail.
    /// </summary>
    internal unsafe static void AppendBuffer(RecordElement* @out, RecordElement* arg, sbyte* separator, RecordElement* second, cr* tail)
    {
        uint argLength = (uint)(*(int*)((byte*)arg + 16));
        Append(@out, GetNarrowStringData((NarrowStringValue*)arg), argLength);
        AppendCharAndTail(@out, separator, second, tail);
    }

    /// <summary>
    /// otherPtr is dereferenced once to reach the second C string. Each string is scanned to its
    /// terminator and the two lengths are added, so "abc" and "de" give 5.
    /// </summary>
    internal unsafe static uint ConcatLength(sbyte* cstr, sbyte** otherPtr)
    {
        sbyte* end = cstr;
        if (*cstr != 0)
        {
            do
            {
                end++;
            }
            while (*end != 0);
        }
        int length = (int)(end - cstr);
        sbyte* other = (sbyte*)(*(int*)otherPtr);
        sbyte* otherEnd = other;
        if (*other != 0)
        {
            do
            {
                otherEnd++;
            }
            while (*otherEnd != 0);
        }
        return (uint)((int)(otherEnd - other) + length);
    }

    internal unsafe static cq* PassThroughCqPtr(cq* _Arg)
    {
        return _Arg;
    }

    internal unsafe static sbyte** PassThroughCharPtrPtr(sbyte** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Writes the pieces ConcatLength measures: the C string at arg, followed by the string that
    /// tail points to.
    /// </summary>
    internal unsafe static void AppendConcat(RecordElement* @out, cq* arg, sbyte** tail)
    {
        cq* end = arg;
        if (*(sbyte*)arg != 0)
        {
            do
            {
                end = (cq*)((byte*)end + (nint)1);
            }
            while (*(sbyte*)end != 0);
        }
        int argLength = (int)((byte*)end - (byte*)arg);
        Append(@out, (sbyte*)arg, (uint)argLength);
        AppendCharPtr(@out, tail);
    }

    internal unsafe static detail.value_t* PassThroughValueTypePtr(detail.value_t* _Arg)
    {
        return _Arg;
    }

    internal unsafe static cjx.json_value* PassThroughJsonValuePtr(cjx.json_value* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Frees obj with a sized delete of 8 bytes and ignores self; the FreeObject variants differ
    /// only in the size passed, which must match the size the object was allocated with.
    /// </summary>
    internal unsafe static void FreeObject8(ckp* self, cko* obj)
    {
        delete(obj, 8u);
    }

    /// <summary>
    /// Stores the pointer as a 32-bit int in the first word and returns self for chaining.
    /// </summary>
    internal unsafe static ckp* AssignPointer(ckp* self, ckq* value)
    {
        *(int*)self = (int)value;
        return self;
    }

    internal unsafe static void FreeObject12(ckr* self, ckk* obj)
    {
        delete(obj, 12u);
    }

    internal unsafe static ckr* AssignPointer12(ckr* self, cks* value)
    {
        *(int*)self = (int)value;
        return self;
    }

    internal unsafe static void FreeObject24(nlohmann.json_abi_v3_11_3.bm.__l2.ckt* self, RecordElement* obj)
    {
        delete(obj, 24u);
    }

    internal unsafe static nlohmann.json_abi_v3_11_3.bm.__l2.ckt* AssignPointer24(nlohmann.json_abi_v3_11_3.bm.__l2.ckt* self, RecordAllocator* value)
    {
        *(int*)self = (int)value;
        return self;
    }

    internal unsafe static void FreeObject32(nlohmann.json_abi_v3_11_3.bo.__l2.ckv* self, cku* obj)
    {
        delete(obj, 32u);
    }

    internal unsafe static nlohmann.json_abi_v3_11_3.bo.__l2.ckv* AssignPointer32(nlohmann.json_abi_v3_11_3.bo.__l2.ckv* self, ckw* value)
    {
        *(int*)self = (int)value;
        return self;
    }

    /// <summary>
    /// Elements are 16 bytes apart, and word +4 is the end while word +8 is the capacity end. While
    /// they differ, ConstructJsonElementAt builds the element in place and the end moves up by 16. When they are
    /// equal, EmplaceReallocate is given the current end instead.
    /// </summary>
    internal unsafe static cjx* EmplaceBack(ckk* self, cjx* value)
    {
        int* last = (int*)((byte*)self + 4);
        uint lastAddress = (uint)(*last);
        if ((int)lastAddress != *(int*)((byte*)self + 8))
        {
            // The end moves only after construction, so the new slot counts as live once it has
            // been built.
            ConstructJsonElementAt(*last, value);
            int result = *last;
            *last = result + 16;
            // The old end is the address of the new element.
            return (cjx*)result;
        }
        return EmplaceReallocate(self, lastAddress, value);
    }

    internal unsafe static detail.ckx* GetFirstNode(cke* self)
    {
        return (detail.ckx*)(*(int*)self);
    }

    internal unsafe static cke* PassThroughCkePtr(cke* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same steps as MoveAssign, with the source taken as a cky; the zeroed source holds nothing
    /// afterwards.
    /// </summary>
    internal unsafe static cke* MoveFrom(cke* self, cky* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((byte*)_Right + 4) = 0;
        return self;
    }

    /// <summary>
    /// Moves both words to self and zeroes _Right, so a later ReleaseStorage on _Right sees zero
    /// and skips pqq.
    /// </summary>
    internal unsafe static void TransferFrom(ckn* self, ckn* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((byte*)_Right + 4) = 0;
    }

    /// <summary>
    /// Has an empty body; neither pointer is read.
    /// </summary>
    internal unsafe static void NoOpRange(uint* _First, uint* _Last)
    {
    }

    /// <summary>
    /// A zero count returns null without allocating. Counts above 1073741823 go to ThrowBadArrayNewLength because the
    /// shift would overflow: 1073741824 &lt;&lt; 2 wraps to 0.
    /// </summary>
    internal static unsafe uint* AllocateUints(uint _Count)
    {
        if (_Count == 0)
        {
            return null;
        }
        if (_Count > 1073741823u)
        {
            ThrowBadArrayNewLength();
        }
        // The shift turns the count into bytes at 4 bytes per uint; for example, 10 gives 40.
        return (uint*)@new(_Count << 2);
    }

    internal unsafe static void AssignUint(uint* _Obj, uint* value)
    {
        *(int*)_Obj = *(int*)value;
    }

    /// <summary>
    /// Releases the word at offset 4 through pqq unless it is zero.
    /// </summary>
    internal unsafe static void ReleaseBlock(cky* self)
    {
        uint block = (uint)(*(int*)((byte*)self + 4));
        if (block != 0)
        {
            pqq(block);
        }
    }

    /// <summary>
    /// The target string is the pointer stored at offset 4 of self; WriteChar writes through the
    /// same pointer.
    /// </summary>
    internal static unsafe void WriteChars(detail.clb* self, sbyte* s, uint length)
    {
        Append((RecordElement*)(*(int*)((byte*)self + 4)), s, length);
    }

    internal static unsafe void WriteChar(detail.clb* self, sbyte ch)
    {
        PushBackChar((RecordElement*)(*(int*)((byte*)self + 4)), ch);
    }

    /// <summary>
    /// Stores the link at offset 36, the word that ResetFlag clears and the link tests read.
    /// </summary>
    internal static unsafe void SetHeadLink(PendingCollectionBase* self, cle* _Ptr)
    {
        *(int*)((byte*)self + 36) = (int)_Ptr;
    }

    internal unsafe static cle* GetHeadLink(PendingCollectionBase* self)
    {
        return (cle*)(*(int*)((byte*)self + 36));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsSelfLinked(PendingCollectionBase* self)
    {
        // True when the word at offset 36 holds self's own address.
        return (byte)((*(int*)((byte*)self + 36) == (nint)self) ? 1u : 0u) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNullLink(PendingCollectionBase* self)
    {
        return (byte)((*(int*)((byte*)self + 36) == 0) ? 1u : 0u) != 0;
    }

    /// <summary>
    /// Same tag-then-payload order as SetValueType, applied to a cjx.data.
    /// </summary>
    internal unsafe static cjx.data* SetDataValue(cjx.data* self, detail.value_t v)
    {
        *(detail.value_t*)self = v;
        ConstructJsonValue((cjx.json_value*)((byte*)self + 8), v);
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotEqual(ciu* self, ciu* _Right)
    {
        // Compares only the first word of each iterator and is true when they differ.
        return (byte)((((*(int*)self == *(int*)_Right) ? 1u : 0u) == 0) ? 1u : 0u) != 0;
    }

    internal unsafe static ciu* AdvanceIterator(ciu* self)
    {
        *(int*)self = *(int*)self + 16;
        return self;
    }

    internal unsafe static cjx* GetNodeValue(ciu* self)
    {
        return (cjx*)(*(int*)self);
    }

    /// <summary>
    /// Adds 16 to the word at offset 0, which BindContainer sets to the owner pointer, so the
    /// result lies 16 bytes past the owner's address.
    /// </summary>
    internal unsafe static clf* GetEndPointer(cit* self)
    {
        return (clf*)(*(int*)self + 16);
    }

    internal unsafe static clg* ClearCollection(clg* self)
    {
        rfj((cjh*)self);
        return self;
    }

    internal unsafe static clf* GetEndPointerOfGroup(clg* self)
    {
        return (clf*)(*(int*)self + 16);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEmptyContainer(ckz* self)
    {
        // Tests the count word at offset 4, the same word GetCount returns.
        return (byte)((*(int*)((byte*)self + 4) == 0) ? 1u : 0u) != 0;
    }

    internal unsafe static uint GetCount(ckz* self)
    {
        return (uint)(*(int*)((byte*)self + 4));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasValue(cku* self)
    {
        return *((byte*)self + 24) != 0;
    }

    /// <summary>
    /// When the flag byte at offset 24 is zero, -1 is returned as a ulong, that is ulong.MaxValue;
    /// otherwise the long at offset 16 is returned. A stored -1 and a missing value therefore give
    /// the same result.
    /// </summary>
    internal unsafe static ulong GetValueOrNegative(cku* self)
    {
        long value;
        if (*((byte*)self + 24) != 0)
        {
            value = *(long*)((byte*)self + 16);
        }
        else
        {
            value = -1L;
        }
        return (ulong)value;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsBeginEqualEnd(ckk* self)
    {
        // True when begin equals end, which includes the all-zero state InitEmptyVector leaves.
        return (byte)((*(int*)self == *(int*)((byte*)self + 4)) ? 1u : 0u) != 0;
    }

    internal unsafe static ciu* GetEndIterator(ckk* self, ciu* result)
    {
        *(int*)result = *(int*)((byte*)self + 4);
        return result;
    }

    internal unsafe static ciu* GetBeginIterator(ckk* self, ciu* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotEqualIterator(clh* self, clh* _Right)
    {
        return (byte)((((*(int*)self == *(int*)_Right) ? 1u : 0u) == 0) ? 1u : 0u) != 0;
    }

    internal unsafe static clh* IncrementIterator(clh* self)
    {
        *(int*)self = *(int*)self + 1;
        return self;
    }

    internal unsafe static byte* DereferenceIterator(clh* self)
    {
        return (byte*)(*(int*)self);
    }

    internal unsafe static void ReleaseStorage(ckn* self)
    {
        uint storage = (uint)(*(int*)((byte*)self + 4));
        if (storage != 0)
        {
            pqq(storage);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsBoolean(cjx* self)
    {
        return (byte)((*(byte*)self == 1) ? 1u : 0u) != 0;
    }

    internal static unsafe byte* GetLastPointer(clk* self)
    {
        // Points at the last byte before the end word; IsEmptyRange must be false first, or the
        // result lies before the range.
        return (byte*)(*(int*)((byte*)self + 4) - 1);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEmptyRange(clk* self)
    {
        return (byte)((*(int*)self == *(int*)((byte*)self + 4)) ? 1u : 0u) != 0;
    }

    internal unsafe static clh* GetEndIteratorOfRange(clk* self, clh* result)
    {
        *(int*)result = *(int*)((byte*)self + 4);
        return result;
    }

    internal unsafe static clh* GetBeginIteratorOfRange(clk* self, clh* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }

    internal unsafe static void ReleaseNested(cll* self)
    {
        // The word at offset 0 points to a ckb. When it is non-zero, that buffer is deleted and
        // its words are zeroed as ResetBuffer does, but the outer pointer stays as it was.
        int nested = *(int*)self;
        if (nested != 0)
        {
            ckb* buffer = (ckb*)nested;
            uint data = (uint)(*(int*)buffer);
            if (data != 0)
            {
                delete((void*)data);
            }
            *(int*)((byte*)buffer + 4) = 0;
            *(int*)buffer = 0;
        }
    }

    internal unsafe static void SwapControlBlocks(HandleGuard* self, HandleGuard* _Right)
    {
        // Exchanges the interface pointer at offset 0 and then the reference-count block at offset
        // 4, so each holder keeps a matching pair. No count is changed, because each reference
        // only moves between holders.
        ICtxFileOperation* iCtxFileOperation = (ICtxFileOperation*)(*(int*)self);
        *(int*)self = *(int*)_Right;
        *(int*)_Right = (int)iCtxFileOperation;
        std._Ref_count_base* refCount = (std._Ref_count_base*)(*(int*)((byte*)self + 4));
        *(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
        *(int*)((byte*)_Right + 4) = (int)refCount;
    }

    internal unsafe static RecordElement* AppendChar(RecordElement* self, sbyte _Ch)
    {
        // Returns self so that appends can be chained.
        PushBackChar(self, _Ch);
        return self;
    }

    internal unsafe static cky* InitEmptyBlock(cky* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    internal unsafe static clm* InitEmptyPair(clm* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    internal unsafe static cit* BindContainer(cit* self, cln* owner, clo* tag)
    {
        *(int*)self = (int)owner;
        return self;
    }

    internal unsafe static clg* BindGroup(clg* self, cln* owner, clo* tag)
    {
        *(int*)self = (int)owner;
        return self;
    }

    internal unsafe static void** PassThroughVoidPtrPtr(void** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// ch is counted as 1 but never read. For example, middle of size 4 and tail "abc" give 4 + 3 +
    /// 1 = 8, covering the three pieces AppendCharAndTail takes.
    /// </summary>
    internal unsafe static uint ComputeAppendLength(sbyte ch, RecordElement* middle, cr* tail)
    {
        uint middleLength = (uint)(*(int*)((byte*)middle + 16));
        cr* end = tail;
        if (*(sbyte*)tail != 0)
        {
            do
            {
                end = (cr*)((byte*)end + (nint)1);
            }
            while (*(sbyte*)end != 0);
        }
        int tailLength = (int)((byte*)end - (byte*)tail);
        return middleLength + (uint)tailLength + 1u;
    }

    internal unsafe static void AppendCharAndTail(RecordElement* @out, sbyte* arg, RecordElement* middle, cr* tail)
    {
        // Only the first byte at arg is appended.
        PushBackChar(@out, *arg);
        uint middleLength = (uint)(*(int*)((byte*)middle + 16));
        Append(@out, GetNarrowStringData((NarrowStringValue*)middle), middleLength);
        rkw(@out, tail);
    }

    internal unsafe static uint ComputeCStringLength(sbyte* cstr, RecordElement* str)
    {
        sbyte* end = cstr;
        if (*cstr != 0)
        {
            do
            {
                end++;
            }
            while (*end != 0);
        }
        int length = (int)(end - cstr);
        // The size at offset 16 and the scanned length are added as ints; for example, size 6 and
        // "ab" give 8.
        return (uint)(*(int*)((byte*)str + 16) + length);
    }

    internal unsafe static uint GetCStringLength(sbyte* cstr)
    {
        sbyte* end = cstr;
        if (*cstr != 0)
        {
            do
            {
                end++;
            }
            while (*end != 0);
        }
        return (uint)(int)(end - cstr);
    }

    internal unsafe static void AppendCharPtr(RecordElement* @out, sbyte** arg)
    {
        sbyte* text = (sbyte*)(*(int*)arg);
        sbyte* end = text;
        if (*text != 0)
        {
            do
            {
                end++;
            }
            while (*end != 0);
        }
        int length = (int)(end - text);
        Append(@out, text, (uint)length);
    }

    internal unsafe static uint ComputeTotalLength(RecordElement* str, RecordElement* second, RecordElement* third)
    {
        // Adds the three sizes at offset 16 in int arithmetic, the pieces AppendStringPair writes.
        return (uint)(*(int*)((byte*)str + 16) + *(int*)((byte*)second + 16) + *(int*)((byte*)third + 16));
    }

    internal unsafe static void AppendStringPair(RecordElement* @out, RecordElement* arg, RecordElement* second, RecordElement* third)
    {
        uint argLength = (uint)(*(int*)((byte*)arg + 16));
        Append(@out, GetNarrowStringData((NarrowStringValue*)arg), argLength);
        // rhj receives second and third after arg's characters have been appended.
        rhj(@out, second, third);
    }

    internal unsafe static void DestroyObject8(ckq* allocator, cko* _Ptr)
    {
        // The allocator is not used; only the object pointer is forwarded.
        rkh(_Ptr);
    }

    /// <summary>
    /// Zeroes begin, end and capacity, so IsBeginEqualEnd is true and the count is 0 until the
    /// first EmplaceBack, which takes the EmplaceReallocate path.
    /// </summary>
    internal unsafe static void InitEmptyVector(cks* allocator, ckk* _Ptr)
    {
        *(int*)_Ptr = 0;
        *(int*)((byte*)_Ptr + 4) = 0;
        *(int*)((byte*)_Ptr + 8) = 0;
    }

    internal unsafe static dg* PassThroughDgPtr(dg* _Arg)
    {
        return _Arg;
    }

    internal unsafe static void ConstructString(RecordAllocator* allocator, RecordElement* _Ptr, dg* text)
    {
        // The allocator is not used; text is passed to Append as a C string.
        Append(_Ptr, (sbyte*)text);
    }

    internal unsafe static void DestroyValueStorage(ckw* allocator, cku* _Ptr)
    {
        rjz(_Ptr);
    }

    internal unsafe static cjx* PassThroughJsonPtrAlt(cjx* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Unlike EmplaceBack, this does not compare the end with the capacity end at offset 8, so the
    /// caller must already know a free slot exists.
    /// </summary>
    internal unsafe static cjx* PushBackNode(ckk* self, cjx* value)
    {
        ConstructJsonElementAt(*(int*)((byte*)self + 4), value);
        int last = *(int*)((byte*)self + 4);
        int result = last;
        *(int*)((byte*)self + 4) = last + 16;
        return (cjx*)result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool AcceptsNoByte(detail.ckf* self, byte value)
    {
        // Returns false whatever value is.
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool AcceptsNoUnsignedLong(detail.ckf* self, ulong value)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNegative(detail.ckf* self, long x)
    {
        // True only for values below zero; zero itself gives false.
        return (byte)(x < 0 ? 1u : 0u) != 0;
    }

    internal unsafe static RecordElement* PassThroughEuPtrAlt(RecordElement* _Arg)
    {
        return _Arg;
    }

    internal unsafe static detail.clb* PassThroughClbPtr(detail.clb* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Stores the pointer and the reference-count block as they are, without changing any count.
    /// </summary>
    internal unsafe static void SetControlPair(cky* self, detail.clb* _Px, std._Ref_count_base* _Rx)
    {
        *(int*)self = (int)_Px;
        *(int*)((byte*)self + 4) = (int)_Rx;
    }

    internal unsafe static cky* PassThroughCkyPtr(cky* _Arg)
    {
        return _Arg;
    }

    internal unsafe static void MoveFromPair(ckn* self, clm* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((byte*)_Right + 4) = 0;
    }

    internal unsafe static cik* PassThroughCikPtr(cik* _Arg)
    {
        return _Arg;
    }

    internal unsafe static void AppendCikWithCharPtr(RecordElement* @out, cik* arg, sbyte** tail)
    {
        cik* end = arg;
        if (*(sbyte*)arg != 0)
        {
            do
            {
                end = (cik*)((byte*)end + (nint)1);
            }
            while (*(sbyte*)end != 0);
        }
        int argLength = (int)((byte*)end - (byte*)arg);
        Append(@out, (sbyte*)arg, (uint)argLength);
        AppendCharPtr(@out, tail);
    }

    internal unsafe static uint* PassThroughUintPtr(uint* _Val)
    {
        return _Val;
    }

    internal unsafe static uint* PassThroughUintPtrAlt(uint* _Arg)
    {
        return _Arg;
    }

    internal unsafe static cin* ConstructIterator(cin* self, ckk* _Cont)
    {
        *(int*)self = (int)_Cont;
        return self;
    }

    internal unsafe static cjx* GetIteratorNode(cio* _It)
    {
        return (cjx*)(*(int*)_It);
    }

    internal unsafe static int CountBetween(cjx** _First, cjx** _Last)
    {
        // The subtraction binds tighter than the shift, so the byte distance is divided by 16; for
        // example, pointers 0x40 apart give 4. If _Last is below _First, the arithmetic shift
        // gives a negative count.
        return *(int*)_Last - *(int*)_First >> 4;
    }

    internal unsafe static cin* OffsetIterator(cin* _It, int _Off)
    {
        // Returns _It unchanged; _Off is not applied.
        return _It;
    }

    internal unsafe static void DestroyObjectForward(ckq* allocator, cko* _Ptr)
    {
        rjy((ckz*)_Ptr);
    }

    internal unsafe static void DestroyVector(cks* allocator, ckk* _Ptr)
    {
        rkd(_Ptr);
    }

    internal unsafe static void DestroyValueForward(ckw* allocator, cku* _Ptr)
    {
        rnb((clk*)_Ptr);
    }

    internal static sbyte PassThroughSbyte(sbyte x)
    {
        return x;
    }

    /// <summary>
    /// Performs the first exchange that SwapControlBlocks does inline, through separate pointers.
    /// </summary>
    internal unsafe static void SwapInterfaces(ICtxFileOperation** _Left, ICtxFileOperation** _Right)
    {
        ICtxFileOperation* iCtxFileOperation = (ICtxFileOperation*)(*(int*)_Left);
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)iCtxFileOperation;
    }

    /// <summary>
    /// Performs the second exchange that SwapControlBlocks does, on the reference-count words
    /// alone.
    /// </summary>
    internal unsafe static void SwapRefCounts(std._Ref_count_base** _Left, std._Ref_count_base** _Right)
    {
        std._Ref_count_base* refCount = (std._Ref_count_base*)(*(int*)_Left);
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)refCount;
    }

    internal unsafe static clf* PassThroughClfPtr(clf* _Val)
    {
        return _Val;
    }

    internal unsafe static clf* PassThroughClfPtrAlt(clf* _Val)
    {
        return _Val;
    }

    internal unsafe static cmg* GetElementAt(cmf* self, uint _Pos)
    {
        // Elements are 2 bytes apart: _Pos 5 gives self + 10.
        return (cmg*)((nint)((byte*)self + (nint)(int)(_Pos * 2u)));
    }

    internal unsafe static sbyte* GetCharAt(cmg* self, uint _Pos)
    {
        return (sbyte*)((byte*)self + (nint)(int)_Pos);
    }

    internal unsafe static cku* ReleaseHeldBlock(clv* self)
    {
        // Hands the block at offset 4 to the caller and clears the field, so a later FreeHeldBlock
        // sees zero and deletes nothing.
        cku* result = (cku*)(*(int*)((byte*)self + 4));
        *(int*)((byte*)self + 4) = 0;
        return result;
    }

    internal unsafe static cku* GetHeldBlock(clv* self)
    {
        return (cku*)(*(int*)((byte*)self + 4));
    }

    internal unsafe static void FreeHeldBlock(clv* self)
    {
        uint block = (uint)(*(int*)((byte*)self + 4));
        if (block != 0)
        {
            // The sized delete uses 32 bytes, the per-element size AllocateValues uses.
            delete((void*)block, 32u);
        }
    }

    /// <summary>
    /// Each element takes 32 bytes, so counts above 134217727 are sent to ThrowBadArrayNewLength before the multiply.
    /// Multiplying 134217728 by 32 gives 2^32, which wraps to 0 in a 32-bit uint.
    /// </summary>
    internal static unsafe cku* AllocateValues(ckw* _Al, uint _Count)
    {
        if (_Count > 134217727u)
        {
            ThrowBadArrayNewLength();
        }
        // For example, 3 elements give 96 bytes and take the new path, while 128 give 4096 and
        // take AllocateBigBlock.
        uint size = _Count * 32u;
        void* result;
        // A zero count yields null with no allocation. Sizes of 4096 bytes or more go through AllocateBigBlock
        // and smaller ones through new, so a block must be released through the matching path.
        if (size == 0)
        {
            result = null;
        }
        else if (size >= 4096u)
        {
            result = AllocateBigBlock(size);
        }
        else
        {
            result = @new(size);
        }
        return (cku*)result;
    }

    internal unsafe static ckw* PassThroughCkwPtr(ckw* self)
    {
        return self;
    }
}
