/*
 * Bundles low-level helpers for vectors, trees, strings and paths that all work on raw memory
 * through fixed byte offsets. Pointers are stored and read as 32-bit ints, so every layout here
 * assumes 4-byte pointers. Element storage is sized at 24 bytes per item and capped at 178956970
 * items, with large blocks routed to AllocateBigBlock and small ones to operator new. The path
 * helpers either forward to the shell path API or wrap an ATL string: they borrow its buffer, edit
 * it in place, then release it so the length is recomputed. The bounded copy helpers return a
 * negative status on failure.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1 {
    /// <summary>
    /// Reinterprets the pointer without adding an offset, so the value pair is taken to start at
    /// the tree object's first byte.
    /// </summary>
    internal static unsafe std.apb* GetTreeValuePair(std.aoh* self) {
        return (std.apb*)self;
    }

    internal static unsafe CtxHLib.CCompareHelpers.CStringLessNoCase* GetKeyCompare(std.aps* self) {
        return (CtxHLib.CCompareHelpers.CStringLessNoCase*)self;
    }

    /// <summary>
    /// Zeros the two leading 4-byte words, leaving the tree with null fields and a zero count.
    /// </summary>
    internal static unsafe std.aor* InitEmptyTree(std.aor* self) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    /// <summary>
    /// Returns the same cap that AllocateNodes enforces, whatever allocator is passed.
    /// </summary>
    internal static unsafe uint GetNodeMaxSize(std.apc* allocator) {
        return 178956970u;
    }

    /// <summary>
    /// Nodes are 24 bytes. 178956970 is the largest count whose byte size fits in 32 bits:
    /// 178956970 * 24 = 4294967280. Counts above that go to ThrowBadArrayNewLength before the multiply can wrap.
    /// </summary>
    internal static unsafe std.aoq* AllocateNodes(std.apc* self, uint _Count) {
        if (_Count > 178956970u) {
            ThrowBadArrayNewLength();
        }
        uint byteCount = _Count * 24u;
        void* memory;
        if (byteCount == 0u)
        {
            memory = null;
        }
        else
        {
            // Requests of 4096 bytes or more go through AllocateBigBlock and smaller ones through operator new.
            // A count of zero gives null without allocating.
            if (byteCount >= 4096u)
            {
                memory = AllocateBigBlock(byteCount);
            }
            else
            {
                memory = @new(byteCount);
            }
        }
        return (std.aoq*)memory;
    }

    internal static unsafe std.apc* GetAllocator(std.apc* self) {
        return self;
    }

    internal static unsafe std.apc* GetNodeAllocator(std.aoc* self) {
        return (std.apc*)self;
    }

    internal static unsafe CtxHLib.agk* AddressOfItem(CtxHLib.agk* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Copies a 4-byte handle into _Ptr and, when the handle is non-zero, bumps the counter at
    /// offset 8 of the block it points to, so both items now refer to that block.
    /// </summary>
    internal static unsafe void ConstructItemCopy(std.ape* allocator, CtxHLib.agk* _Ptr, CtxHLib.agk* source) {
        *(int*)_Ptr = 0;
        int data = *(int*)source;
        *(int*)_Ptr = data;
        // A zero handle has no block, so a null source copies as null and touches no counter.
        if (data != 0)
        {
            CtxHLib.agk.CData* shared = (CtxHLib.agk.CData*)data;
            *(int*)((nint)shared + 8) = *(int*)((nint)shared + 8) + 1;
        }
    }

    internal static unsafe std.aov** AddressOfListNodePtr(std.aov** _Arg) {
        return _Arg;
    }

    internal static unsafe std.aos** AddressOfTreeNodePtr(std.aos** _Arg) {
        return _Arg;
    }

    internal static unsafe std.aoq** AddressOfNodePtr(std.aoq** _Arg) {
        return _Arg;
    }

    /// <summary>
    /// 214748364 * 20 = 4294967280, the largest product that still fits in 32 bits; larger counts
    /// go to ThrowBadArrayNewLength.
    /// </summary>
    internal static uint GetByteSize20(uint _Count) {
        if (_Count > 214748364u) {
            ThrowBadArrayNewLength();
        }
        return _Count * 20u;
    }

    /// <summary>
    /// 178956970 * 24 = 4294967280; larger counts go to ThrowBadArrayNewLength.
    /// </summary>
    internal static uint GetByteSize24(uint _Count) {
        if (_Count > 178956970u) {
            ThrowBadArrayNewLength();
        }
        return _Count * 24u;
    }

    internal static unsafe std.apa* GetValueAllocator(std.apz* self) {
        return (std.apa*)self;
    }

    internal static unsafe std.apb* GetPairAllocator(std.aqa* self) {
        return (std.apb*)self;
    }

    internal static unsafe std.apc* GetNodeAllocatorBase(std.aqb* self) {
        return (std.apc*)self;
    }

    /// <summary>
    /// Placement form of new: it allocates nothing and returns _Where unchanged, whatever size is
    /// given.
    /// </summary>
    internal static unsafe void* @new(uint size, void* _Where, aw.__clr_placement_new_t tag) {
        return _Where;
    }

    /// <summary>
    /// Placement delete is a no-op, because the placement new above acquired no memory.
    /// </summary>
    internal static unsafe void delete(void* memory, void* place, aw.__clr_placement_new_t tag) {
    }

    /// <summary>
    /// Registers lsp with _atexit_m as a managed function pointer so it runs during shutdown; the
    /// numbered RegisterStaticCleanup methods below follow the same pattern with other targets.
    /// </summary>
    internal static unsafe void RegisterStaticCleanup1() {
        _atexit_m((delegate* managed<void>)(&lsp));
    }

    /// <summary>
    /// Calls jix; each numbered InitializeStatics method does exactly this.
    /// </summary>
    internal static unsafe void InitializeStatics1() {
        jix();
    }

    internal static unsafe void* @new(uint size, void* _Where, af.__clr_placement_new_t tag) {
        return _Where;
    }

    internal static unsafe void delete(void* memory, void* place, af.__clr_placement_new_t tag) {
    }

    internal static unsafe void RegisterStaticCleanup2() {
        _atexit_m((delegate* managed<void>)(&lwb));
    }

    internal static unsafe void InitializeStatics2() {
        jix();
    }

    /// <summary>
    /// Moves the three pointers (first, last, end) from _Right to self and leaves _Right as an
    /// empty vector of null pointers.
    /// </summary>
    internal static unsafe std.nj* MoveVector(std.nj* self, std.nj* _Right) {
        CtxHLib.agk* first, last;
        // Each field is read before it is zeroed, and self is written only after all three reads,
        // so a self-move writes the original values back.
        CtxHLib.agk* end = (CtxHLib.agk*)*(int*)((nint)_Right + 8);
        *(int*)((nint)_Right + 8) = 0;
        last = (CtxHLib.agk*)*(int*)((nint)_Right + 4);
        *(int*)((nint)_Right + 4) = 0;
        first = (CtxHLib.agk*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)self = (int)first;
        *(int*)((nint)self + 4) = (int)last;
        *(int*)((nint)self + 8) = (int)end;
        return self;
    }

    internal static unsafe std.ape* ForwardAllocator(std.ape* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Stores the new pointer value in *_Val and returns the value it replaced, like an exchange on
    /// a 4-byte slot.
    /// </summary>
    internal static unsafe CtxHLib.agk* Exchange(CtxHLib.agk** _Val, void** _New_val) {
        int oldValue = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (CtxHLib.agk*)oldValue;
    }

    /// <summary>
    /// Copies the three pointer values read through first, last and end into consecutive words; the
    /// allocator and tag are not stored.
    /// </summary>
    internal static unsafe std.apf* ConstructVectorPair(std.apf* self, std._One_then_variadic_args_t tag, std.ape* _Val1, CtxHLib.agk** first, CtxHLib.agk** last, CtxHLib.agk** end) {
        *(int*)self = *(int*)first;
        *(int*)((nint)self + 4) = *(int*)last;
        *(int*)((nint)self + 8) = *(int*)end;
        return self;
    }

    /// <summary>
    /// The allocator holds no state, so assignment copies nothing and returns self.
    /// </summary>
    [SpecialName]
    internal static unsafe std.ape* AssignAllocator(std.ape* self, std.ape* other) {
        return self;
    }

    internal static unsafe std.ape* AddressOfAllocator(std.ape* _Arg) {
        return _Arg;
    }

    internal static unsafe CtxHLib.agk** AddressOfItemPtr(CtxHLib.agk** _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Writes first, last and end as three consecutive 4-byte words at offsets 0, 4 and 8.
    /// </summary>
    internal static unsafe std.apd* InitVectorPointers(std.apd* self, CtxHLib.agk* _First, CtxHLib.agk* _Last, CtxHLib.agk* _End) {
        *(int*)self = (int)_First;
        *(int*)((nint)self + 4) = (int)_Last;
        *(int*)((nint)self + 8) = (int)_End;
        return self;
    }

    internal static unsafe void* @new(uint size, void* _Where, bg.__clr_placement_new_t tag) {
        return _Where;
    }

    internal static unsafe void RegisterStaticCleanup3() {
        _atexit_m((delegate* managed<void>)(&lzs));
    }

    internal static unsafe void InitializeStatics3() {
        jix();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNull(CtxHLib.agk* self, int @null) {
        return (*(int*)self == 0) ? 1 != 0 : 0 != 0;
    }

    internal static unsafe void* @new(uint size, void* _Where, aj.__clr_placement_new_t tag) {
        return _Where;
    }

    internal static unsafe void RegisterStaticCleanup4() {
        _atexit_m((delegate* managed<void>)(&mdf));
    }

    internal static unsafe void InitializeStatics4() {
        jix();
    }

    /// <summary>
    /// Uses a default of 10000 for the second field, the same unit that the other overload produces
    /// from seconds (10 seconds).
    /// </summary>
    internal static unsafe ProcessManager.WorkspaceProcessExitOptions* InitProcessExitOptions(ProcessManager.WorkspaceProcessExitOptions* self, ProcessManager.WORKSPACE_PROCESS_EXIT_TYPE workspace_process_exit_type) {
        *(int*)self = (int)workspace_process_exit_type;
        *(int*)((nint)self + 4) = 10000;
        return self;
    }

    /// <summary>
    /// Converts seconds to milliseconds, for example 30 becomes 30000; values above 2147483
    /// overflow the 32-bit product.
    /// </summary>
    internal static unsafe ProcessManager.WorkspaceProcessExitOptions* InitProcessExitOptions(ProcessManager.WorkspaceProcessExitOptions* self, ProcessManager.WORKSPACE_PROCESS_EXIT_TYPE workspace_process_exit_type, uint wait_timeout_in_seconds) {
        *(int*)self = (int)workspace_process_exit_type;
        *(int*)((nint)self + 4) = (int)wait_timeout_in_seconds * 1000;
        return self;
    }

    /// <summary>
    /// The destination holds 260 wide characters, and wcscpy_s fails rather than writing past that.
    /// </summary>
    internal static unsafe int CopyToPathBuffer(a.aau* _Destination, char* _Source) {
        return wcscpy_s((char*)_Destination, 260u, _Source);
    }

    internal static unsafe int AppendToPathBuffer(a.aau* _Destination, char* _Source) {
        return wcscat_s((char*)_Destination, 260u, _Source);
    }

    /// <summary>
    /// Stores begin and end as two 4-byte words; GetRangeBegin, GetRangeEnd and GetRangeSize read
    /// them back.
    /// </summary>
    internal static unsafe std.avu* InitRange(std.avu* self, std.WideString* _First_arg, std.WideString* _Last_arg) {
        *(int*)self = (int)_First_arg;
        *(int*)((nint)self + 4) = (int)_Last_arg;
        return self;
    }

    internal static unsafe std.WideString* GetVectorEnd(std.awf* self) {
        return (std.WideString*)*(int*)((nint)self + 4);
    }

    internal static unsafe std.WideString* GetVectorBegin(std.awf* self) {
        return (std.WideString*)*(int*)self;
    }

    internal static unsafe void ReleaseVectorStorage(std.awf* self) {
        mgl(self);
    }

    internal static unsafe std.awg* GetVectorAllocator(std.awg* self) {
        return self;
    }

    internal static unsafe std.WideString* UnfancyPointer(std.WideString* _Ptr) {
        return _Ptr;
    }

    internal static unsafe std.awh* ConstructEmptyVectorPair(std.awh* self, std._One_then_variadic_args_t tag, std.awg* _Val1) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Divides the byte distance by the 24-byte element size, for example begin 1000 and end 1072
    /// give 3 elements.
    /// </summary>
    internal static unsafe uint GetRangeSize(std.avu* self) {
        return (uint)((*(int*)((nint)self + 4) - *(int*)self) / 24);
    }

    internal static unsafe std.WideString* GetRangeEnd(std.avu* self) {
        return (std.WideString*)*(int*)((nint)self + 4);
    }

    internal static unsafe std.WideString* GetRangeBegin(std.avu* self) {
        return (std.WideString*)*(int*)self;
    }

    [SpecialName]
    internal static unsafe std.awg* AssignVectorAllocator(std.awg* self, std.awg* other) {
        return self;
    }

    internal static unsafe std.awg* AddressOfVectorAllocator(std.awg* _Arg) {
        return _Arg;
    }

    internal static unsafe std.WideString** AddressOfElementPtr(std.WideString** _Arg) {
        return _Arg;
    }

    internal static unsafe std.WideString* DereferenceIterator(std.WideString** _It) {
        return (std.WideString*)*(int*)_It;
    }

    /// <summary>
    /// Always true, so storage from one allocator may be released through any other.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AllocatorsEqual(std.gw* _Lhs, std.gw* _Rhs) {
        return true;
    }

    internal static unsafe std.awi* InitVectorValue(std.awi* self) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Releases storage through mgl only when the first word is non-zero, so an empty guard does
    /// nothing.
    /// </summary>
    internal static unsafe void ReleaseGuardedStorage(std.awj* self) {
        uint storage = (uint)(*(int*)self);
        if (storage != 0u) {
            mgl(storage);
        }
    }

    internal static unsafe std.awg* GetVectorDataAllocator(std.awf* self) {
        return (std.awg*)self;
    }

    /// <summary>
    /// Calls mhh when the request exceeds GetVectorMaxSize; otherwise it allocates exactly
    /// _Newcapacity elements.
    /// </summary>
    internal static unsafe void ReserveVector(std.awf* self, uint _Newcapacity) {
        if (_Newcapacity > GetVectorMaxSize(self)) {
            mhh();
        }
        // BuyVectorStorage overwrites all three pointers, so any earlier storage is not carried
        // over.
        BuyVectorStorage(self, _Newcapacity);
    }

    internal static unsafe std.WideString** ForwardElementPtr(std.WideString** _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Copy-constructs at the guard's current last slot and then advances last by one 24-byte
    /// element, so last always marks the end of the built elements.
    /// </summary>
    internal static unsafe void AppendElement(std.awk* self, std.WideString* element) {
        ConstructWideStringCopy((std.WideString*)*(int*)((nint)self + 4), element);
        *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 24;
    }

    internal static unsafe std.WideString* ForwardElement(std.WideString* _Ptr) {
        return _Ptr;
    }

    internal static unsafe std.gw* AddressOfStringValue(std.gw* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Sets first equal to last, which leaves the guard's range empty, and returns last as the end
    /// of what was built.
    /// </summary>
    internal static unsafe std.WideString* ReleaseBackout(std.awk* self) {
        int last = *(int*)((nint)self + 4);
        *(int*)self = last;
        return (std.WideString*)last;
    }

    /// <summary>
    /// Starts the guard with first and last both at _Dest (nothing built yet) and keeps the
    /// allocator in the third word.
    /// </summary>
    internal static unsafe std.awk* InitBackout(std.awk* self, std.WideString* _Dest, std.awg* _Al_) {
        *(int*)self = (int)_Dest;
        *(int*)((nint)self + 4) = (int)_Dest;
        *(int*)((nint)self + 8) = (int)_Al_;
        return self;
    }

    internal static unsafe std.awg* GetVectorPairAllocator(std.awh* self) {
        return (std.awg*)self;
    }

    /// <summary>
    /// Sets first and last to the new block and end to block + capacity * 24, for example 4
    /// elements give end = block + 96.
    /// </summary>
    internal static unsafe void BuyVectorStorage(std.awf* self, uint _Newcapacity) {
        std.WideString* storage = AllocateElements((std.awg*)self, _Newcapacity);
        *(int*)self = (int)storage;
        *(int*)((nint)self + 4) = (int)storage;
        *(int*)((nint)self + 8) = (int)((int)_Newcapacity * 24 + (nint)storage);
    }

    /// <summary>
    /// Matches the per-request limit in AllocateElements, since 24-byte elements cannot exceed
    /// 178956970 in 32 bits.
    /// </summary>
    internal static unsafe uint GetVectorMaxSize(std.awf* self) {
        return 178956970u;
    }

    internal static unsafe std.WideString* AddressOfElement(std.WideString* _Arg) {
        return _Arg;
    }

    internal static unsafe void ConstructElement(std.awg* allocator, std.WideString* _Ptr, std.WideString* source) {
        ConstructWideStringCopy(_Ptr, source);
    }

    /// <summary>
    /// Reads the count through the pointer and passes it on; the count is not updated.
    /// </summary>
    internal static unsafe std.WideString* AllocateForCount(std.awg* _Al, uint* _Count) {
        return AllocateElements(_Al, (uint)(*(int*)_Count));
    }

    internal static unsafe uint GetAllocatorMaxSize(std.awg* allocator) {
        return 178956970u;
    }

    internal static unsafe std.awg* GetDataAllocator(std.awf* self) {
        return (std.awg*)self;
    }

    internal static unsafe std.awg* GetPairAllocatorBase(std.awh* self) {
        return (std.awg*)self;
    }

    /// <summary>
    /// Same size limit and the same split between AllocateBigBlock and operator new as AllocateNodes, for
    /// 24-byte elements.
    /// </summary>
    internal static unsafe std.WideString* AllocateElements(std.awg* self, uint _Count) {
        if (_Count > 178956970u) {
            ThrowBadArrayNewLength();
        }
        uint byteCount = _Count * 24u;
        void* memory;
        if (byteCount == 0u)
        {
            memory = null;
        }
        else
        {
            if (byteCount >= 4096u)
            {
                memory = AllocateBigBlock(byteCount);
            }
            else
            {
                memory = @new(byteCount);
            }
        }
        return (std.WideString*)memory;
    }

    internal static unsafe void* @new(uint size, void* _Where, ag.__clr_placement_new_t tag) {
        return _Where;
    }

    internal static unsafe void RegisterStaticCleanup5() {
        _atexit_m((delegate* managed<void>)(&mjb));
    }

    internal static unsafe void InitializeStatics5() {
        jix();
    }

    internal static unsafe void* @new(uint size, void* _Where, bd.__clr_placement_new_t tag) {
        return _Where;
    }

    internal static unsafe void delete(void* memory, void* place, bd.__clr_placement_new_t tag) {
    }

    internal static unsafe void RegisterStaticCleanup6() {
        _atexit_m((delegate* managed<void>)(&mmn));
    }

    internal static unsafe void InitializeStatics6() {
        jix();
    }

    internal static unsafe ATL.IAtlStringMgr* GetStringManager() {
        return AfxGetStringManager();
    }

    internal static unsafe void* @new(uint size, void* _Where, l.__clr_placement_new_t tag) {
        return _Where;
    }

    internal static unsafe int CreateDirectory(char* lpPathName, _SECURITY_ATTRIBUTES* lpSecurityAttributes) {
        return CreateDirectoryW(lpPathName, lpSecurityAttributes);
    }

    /// <summary>
    /// Writes the marker into the first 4 bytes of the block and returns a pointer 8 bytes further
    /// on, so the header stays hidden from the caller; null passes through unchanged.
    /// </summary>
    internal static unsafe void* _MarkAllocaS(void* _Ptr, uint _Marker) {
        if (_Ptr != null)
        {
            *(int*)_Ptr = (int)_Marker;
            _Ptr = (void*)((nint)_Ptr + 8);
        }
        return _Ptr;
    }

    /// <summary>
    /// Adds room for the 8-byte header and returns 0 when that addition wraps.
    /// </summary>
    internal static uint _MallocaComputeSize(uint _Size) {
        uint total = _Size + (uint)8;
        int result;
        // With _Size 4294967292 the sum wraps to 4, which is not greater than _Size, so the result
        // is 0.
        if (total <= _Size)
        {
            result = 0;
        }
        else
        {
            result = (int)total;
        }
        return (uint)result;
    }

    /// <summary>
    /// Steps back over the 8-byte header written by _MarkAllocaS before inspecting it; null is
    /// ignored.
    /// </summary>
    internal static unsafe void _freea(void* _Memory) {
        if (_Memory != null)
        {
            _Memory = (void*)((nint)_Memory - 8);
            // Only a header that holds 56797 is passed to free; blocks with any other marker are
            // left alone.
            if (*(int*)_Memory == 56797)
            {
                free(_Memory);
            }
        }
    }

    internal static unsafe void RegisterStaticCleanup7() {
        _atexit_m((delegate* managed<void>)(&mqg));
    }

    internal static unsafe void InitializeStatics7() {
        jix();
    }

    internal static unsafe int PathAppend(char* pszPath, char* pszMore) {
        return PathAppendW(pszPath, pszMore);
    }

    internal static unsafe char* PathCombine(char* pszDest, char* pszDir, char* pszFile) {
        return PathCombineW(pszDest, pszDir, pszFile);
    }

    internal static unsafe int PathFileExists(char* pszPath) {
        return PathFileExistsW(pszPath);
    }

    internal static unsafe int PathIsDirectory(char* pszPath) {
        return PathIsDirectoryW(pszPath);
    }

    internal static unsafe void PathRemoveExtension(char* pszPath) {
        PathRemoveExtensionW(pszPath);
    }

    internal static unsafe char* PathSkipRoot(char* pszPath) {
        return PathSkipRootW(pszPath);
    }

    internal static unsafe void PathStripPath(char* pszPath) {
        PathStripPathW(pszPath);
    }

    internal static unsafe int PathStripToRoot(char* pszPath) {
        return PathStripToRootW(pszPath);
    }

    /// <summary>
    /// Validates the size first; if it passes, the copy is bounded by both cchDest and 2147483646
    /// characters.
    /// </summary>
    internal static unsafe int StringCchCopyW(char* pszDest, uint cchDest, char* pszSrc) {
        int status = 0;
        // A zero size or one above 2147483647 characters is rejected with a negative status.
        if (cchDest == 0u || cchDest > 2147483647u) {
            status = -2147024809;
        }
        int result = status;
        if (status >= 0) {
            result = StringCopyWorker(pszDest, cchDest, null, pszSrc, 2147483646u);
        } else {
            // On rejection the first character is cleared only if there is any room; because
            // cchDest is zero or huge here, a huge size still gets the terminator.
            if (cchDest > 0u) {
                *(short*)pszDest = 0;
            }
        }
        return result;
    }

    internal static unsafe int StringValidateDest(char* pszDest, uint cchDest, uint cchMax) {
        int status = 0;
        if (cchDest == 0u || cchDest > cchMax) {
            status = -2147024809;
        }
        return status;
    }

    /// <summary>
    /// Copies characters until the destination is full, the limit is reached or the source
    /// terminator is met, always writes a terminator, and reports the copied count.
    /// </summary>
    internal static unsafe int StringCopyWorker(char* pszDest, uint cchDest, uint* pcchNewDestLength, char* pszSrc, uint cchToCopy) {
        int status = 0;
        uint copied = 0u;
        if (cchDest != 0u)
        {
            uint remaining = cchToCopy;
            while (cchDest != 0u && remaining != 0u && *pszSrc != '\0')
            {
                *pszDest = *pszSrc;
                pszDest++;
                pszSrc++;
                cchDest = cchDest - 1u;
                remaining = remaining - 1u;
                copied = copied + 1u;
            }
        }
        // When the destination fills, the last character is given up for the terminator: cchDest 4
        // with source "hello" yields "hel", copied 3 and a negative status.
        if (cchDest == 0u)
        {
            pszDest--;
            copied = copied - 1u;
            status = -2147024774;
        }
        *pszDest = '\0';
        // The length output is optional; callers here pass null.
        if (pcchNewDestLength != null)
        {
            *pcchNewDestLength = copied;
        }
        return status;
    }

    /// <summary>
    /// Uses uint.MaxValue as the bound, so the scan only stops at a terminator, and the count is
    /// cast to int.
    /// </summary>
    internal static unsafe int GetStringLength(char* inString) {
        return (int)wcsnlen(inString, uint.MaxValue);
    }

    /// <summary>
    /// Performs the same checks and copy as StringCchCopyW, but reduces the status to 1 on success
    /// and 0 on any failure, including truncation.
    /// </summary>
    internal static unsafe int SafeStringCopy(char* destination, int destinationSize, char* source) {
        int status = 0;
        if (destinationSize == 0 || (uint)destinationSize > 2147483647u) {
            status = -2147024809;
        }
        int result = status;
        if (status >= 0) {
            result = StringCopyWorker(destination, (uint)destinationSize, null, source, 2147483646u);
        } else {
            if ((uint)destinationSize > 0u) {
                *(short*)destination = 0;
            }
        }
        int succeeded;
        if (result < 0) {
            succeeded = 0;
        } else {
            succeeded = 1;
        }
        return succeeded;
    }

    /// <summary>
    /// Adds a newline at index length unless the text already ends with one, then sends the buffer
    /// to OutputDebugStringW; the buffer needs room for that extra character.
    /// </summary>
    internal static unsafe void WriteDebugLine(char* buffer, int length) {
        if (length == 0 || *(ushort*)(2 * length + (nint)buffer - 2) != 10) {
            *(short*)(length * 2 + (nint)buffer) = 10;
        }
        OutputDebugStringW(buffer);
    }

    /// <summary>
    /// Returns 1 only when the attributes could be read (not uint.MaxValue) and the directory bit
    /// 16 is clear, so directories and missing paths both give 0.
    /// </summary>
    internal static unsafe int IsExistingFile(char* path) {
        uint attributes = GetFileAttributesW(path);
        if (attributes != uint.MaxValue && (attributes & 16u) == 0u) {
            return 1;
        }
        return 0;
    }

    internal static unsafe void DestroyPath(ATL.CPathW* self) {
        DestroyCString((ATL.CStringW*)self);
    }

    internal unsafe static int GetModuleFileName(ATL.CStringW* moduleFileName)
    {
        return mra(0, moduleFileName);
    }

    /// <summary>
    /// Maps the bits masked by 240 in style to a log level; only two masked values select something
    /// other than Information.
    /// </summary>
    internal static CtxHLib.LogEntryType.Value GetLogEntryType(uint style) {
        // The masked value minus 16 selects the case: masked 16 gives Error, 48 gives Warning, and
        // 32, 64 or anything else gives Information, for example style 49 masks to 48 and gives
        // Warning.
        switch (((int)style & 240) - 16)
        {
        case 0: return CtxHLib.LogEntryType.Value.Error;
        case 1: break;
        case 2: break;
        case 3: break;
        case 4: break;
        case 5: break;
        case 6: break;
        case 7: break;
        case 8: break;
        case 9: break;
        case 10: break;
        case 11: break;
        case 12: break;
        case 13: break;
        case 14: break;
        case 15: break;
        case 16: return CtxHLib.LogEntryType.Value.Information;
        case 17: break;
        case 18: break;
        case 19: break;
        case 20: break;
        case 21: break;
        case 22: break;
        case 23: break;
        case 24: break;
        case 25: break;
        case 26: break;
        case 27: break;
        case 28: break;
        case 29: break;
        case 30: break;
        case 31: break;
        case 32: return CtxHLib.LogEntryType.Value.Warning;
        case 33: break;
        case 34: break;
        case 35: break;
        case 36: break;
        case 37: break;
        case 38: break;
        case 39: break;
        case 40: break;
        case 41: break;
        case 42: break;
        case 43: break;
        case 44: break;
        case 45: break;
        case 46: break;
        case 47: break;
        case 48: return CtxHLib.LogEntryType.Value.Information;
        }
        // Reached for the cases that break and for values outside 0 to 48, including a masked
        // value of 0, which becomes -16.
        return CtxHLib.LogEntryType.Value.Information;
    }

    /// <summary>
    /// Borrows the string's buffer at its current length, lets the shell function edit it in place,
    /// and returns that function's result.
    /// </summary>
    internal static unsafe int CPathStripToRoot(ATL.CPathW* self) {
        int result = PathStripToRootW(GetBuffer((ATL.CSimpleStringW*)self, GetLength((ATL.CSimpleStringW*)self)));
        // Passing -1 makes ATL recompute the length from the terminator, which is needed because
        // the in-place edit may have shortened the text.
        ReleaseBuffer((ATL.CSimpleStringW*)self, -1);
        return result;
    }

    internal static unsafe void CPathStripPath(ATL.CPathW* self) {
        PathStripPathW(GetBuffer((ATL.CSimpleStringW*)self, GetLength((ATL.CSimpleStringW*)self)));
        ReleaseBuffer((ATL.CSimpleStringW*)self, -1);
    }

    /// <summary>
    /// Returns how many characters the root occupies, by turning the byte distance to the first
    /// character after the root into a character count.
    /// </summary>
    internal static unsafe int CPathSkipRoot(ATL.CPathW* self) {
        char* text = GetString((ATL.CSimpleStringW*)self);
        return (int)((nint)PathSkipRootW(text) - (nint)text >> 1);
    }

    internal static unsafe void CPathRemoveExtension(ATL.CPathW* self) {
        PathRemoveExtensionW(GetBuffer((ATL.CSimpleStringW*)self, GetLength((ATL.CSimpleStringW*)self)));
        ReleaseBuffer((ATL.CSimpleStringW*)self, -1);
    }

    internal static unsafe int CPathIsDirectory(ATL.CPathW* self) {
        return PathIsDirectoryW(GetString((ATL.CSimpleStringW*)self));
    }

    internal static unsafe int CPathFileExists(ATL.CPathW* self) {
        return PathFileExistsW(GetString((ATL.CSimpleStringW*)self));
    }

    /// <summary>
    /// Asks for a 260-character buffer instead of the current length because the combined path can
    /// be longer than the present text.
    /// </summary>
    internal static unsafe void CPathCombine(ATL.CPathW* self, char* pszDir, char* pszFile) {
        PathCombineW(GetBuffer((ATL.CSimpleStringW*)self, 260), pszDir, pszFile);
        ReleaseBuffer((ATL.CSimpleStringW*)self, -1);
    }

    /// <summary>
    /// Reserves 260 characters for the growing path, appends in place, releases the buffer to
    /// refresh the length, and returns the shell result.
    /// </summary>
    internal static unsafe int CPathAppend(ATL.CPathW* self, char* pszMore) {
        int result = PathAppendW(GetBuffer((ATL.CSimpleStringW*)self, 260), pszMore);
        ReleaseBuffer((ATL.CSimpleStringW*)self, -1);
        return result;
    }

    internal static unsafe char* CPathGetString(ATL.CPathW* self) {
        return GetString((ATL.CSimpleStringW*)self);
    }

    internal unsafe static ATL.CPathW* ConstructPath(ATL.CPathW* self, char* pszPath) {
        ConstructCString((ATL.CStringW*)self, pszPath);
        return self;
    }

    internal unsafe static ATL.CPathW* ConstructPath(ATL.CPathW* self)
    {
        ConstructCString((ATL.CStringW*)self);
        return self;
    }

    internal static unsafe void* @new(uint size, void* _Where, u.__clr_placement_new_t tag) {
        return _Where;
    }

    internal static unsafe void RegisterStaticCleanup8() {
        _atexit_m((delegate* managed<void>)(&mvn));
    }

    /// <summary>
    /// The key handle is the first 4-byte word of the object; DeleteRegistryValue reads the same
    /// word.
    /// </summary>
    internal static unsafe HKEY__* GetKeyHandle(ATL.CRegKey* self) {
        return (HKEY__*)*(int*)self;
    }

    internal static unsafe void InitializeStatics8() {
        jix();
    }

    /// <summary>
    /// Compares only the stored character pointers, so two iterators are unequal exactly when they
    /// point at different addresses.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsNotEqual(std.ahg* self, std.ahg* _Right) {
        return (((*(int*)self == *(int*)_Right) ? 1 : 0) == 0) ? 1 != 0 : 0 != 0;
    }

    internal static unsafe char* GetConstIteratorPointer(std.agw* self) {
        return (char*)*(int*)self;
    }

    /// <summary>
    /// Searches the wide string for a null-terminated needle from character offset _Off and returns
    /// the match index or uint.MaxValue.
    /// </summary>
    internal static unsafe uint FindString(std.WideString* self, char* _Ptr, uint _Off) {
        // Measures the needle by scanning to its terminator; an empty needle keeps end equal to
        // _Ptr and so gives length 0.
        char* end = _Ptr;
        if (*(short*)_Ptr != 0) {
            do {
                end = (char*)((nint)end + 2);
            } while (*(short*)end != 0);
        }
        // The string's length in characters is stored at offset 16.
        uint size = (uint)(*(int*)((nint)self + 16));
        return TraitsFind(GetWideStringData((std.WideStringValue*)self), size, _Off, _Ptr, (uint)(((int)((nint)end - (nint)_Ptr) >> 1)));
    }

    /// <summary>
    /// Returns the character index of the first match at or after _Start_at, or uint.MaxValue when
    /// there is none.
    /// </summary>
    internal static unsafe uint TraitsFind(char* _Haystack, uint _Hay_size, uint _Start_at, char* _Needle, uint _Needle_size) {
        // The needle must fit in what remains after the start: haystack 6, needle 2 allows starts
        // 0 to 4, and any larger start or longer needle fails immediately.
        if (_Needle_size <= _Hay_size && _Start_at <= _Hay_size - _Needle_size) {
            // An empty needle matches at the start position itself.
            if (_Needle_size == 0u) {
                return _Start_at;
            }
            char* found;
            char* end = (char*)((int)(_Hay_size * 2u) + (nint)_Haystack);
            found = (char*)__std_search_2((void*)((int)(_Start_at * 2u) + (nint)_Haystack), (void*)end, (void*)_Needle, _Needle_size);
            // The search returns its end argument when nothing matches, so any other address is a
            // hit, for example "abcabc" searched for "ca" from 1 gives 2.
            if ((nint)found != (nint)end) {
                return (uint)(((int)((nint)found - (nint)_Haystack) >> 1));
            }
            return uint.MaxValue;
        }
        return uint.MaxValue;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(std.ahg* self, std.ahg* _Right) {
        return (((*(int*)self == *(int*)_Right) ? 1 : 0) != 0) ? 1 != 0 : 0 != 0;
    }

    /// <summary>
    /// Advances by 2 bytes, which is one wide character.
    /// </summary>
    internal static unsafe std.ahg* IncrementIterator(std.ahg* self) {
        *(int*)self = *(int*)self + 2;
        return self;
    }

    internal static unsafe char* GetIteratorPointer(std.ahg* self) {
        return (char*)*(int*)self;
    }

    /// <summary>
    /// Forwards to __std_search_2 with a needle of _Count2 wide characters.
    /// </summary>
    internal static unsafe char* SearchChars(char* _First1, char* _Last1, char* _First2, uint _Count2) {
        return (char*)__std_search_2((void*)_First1, (void*)_Last1, (void*)_First2, _Count2);
    }

    /// <summary>
    /// Performs no check.
    /// </summary>
    internal static unsafe void CheckIteratorsCompatible(std.ahg* self, std.ahg* _Right) {
    }

    internal static unsafe void* @new(uint size, void* _Where, at.__clr_placement_new_t tag) {
        return _Where;
    }

    internal static unsafe void delete(void* memory, void* place, at.__clr_placement_new_t tag) {
    }

    internal static unsafe void RegisterStaticCleanup9() {
        _atexit_m((delegate* managed<void>)(&mzm));
    }

    /// <summary>
    /// Deletes the named value under the key handle held in the object's first word and returns the
    /// registry status.
    /// </summary>
    internal static unsafe int DeleteRegistryValue(ATL.CRegKey* self, char* lpszValue) {
        return RegDeleteValueW((HKEY__*)*(int*)self, lpszValue);
    }

    internal static unsafe void InitializeStatics9() {
        jix();
    }

    /// <summary>
    /// Constructs the object as a RegUtil at the same address; DestroyInstallHelper undoes this
    /// through DestroyRegUtil.
    /// </summary>
    internal static unsafe DTInstallHelper* ConstructInstallHelper(DTInstallHelper* self) {
        ConstructRegUtil((ObrotroUtility.RegUtil*)self);
        return self;
    }

    internal static unsafe void* @new(uint size, void* _Where, bc.__clr_placement_new_t tag) {
        return _Where;
    }

    internal static unsafe void delete(void* memory, void* place, bc.__clr_placement_new_t tag) {
    }

    internal static unsafe void RegisterStaticCleanup10() {
        _atexit_m((delegate* managed<void>)(&nde));
    }

    internal static unsafe void InitializeStatics10() {
        jix();
    }

    internal static unsafe void* @new(uint size, void* _Where, au.__clr_placement_new_t tag) {
        return _Where;
    }

    internal static unsafe void delete(void* memory, void* place, au.__clr_placement_new_t tag) {
    }

    internal static unsafe int DeleteFile(char* lpFileName) {
        return DeleteFileW(lpFileName);
    }

    internal static unsafe int CopyFile(char* lpExistingFileName, char* lpNewFileName, int bFailIfExists) {
        return CopyFileW(lpExistingFileName, lpNewFileName, bFailIfExists);
    }

    internal static unsafe void RegisterStaticCleanup11() {
        _atexit_m((delegate* managed<void>)(&ngu));
    }

    internal static unsafe void InitializeStatics11() {
        jix();
    }

    internal static unsafe int PathRemoveFileSpec(char* pszPath) {
        return PathRemoveFileSpecW(pszPath);
    }

    /// <summary>
    /// Both comparisons return 1 or 0 based on the sign from CompareVersion: zero means equal,
    /// positive means self is greater.
    /// </summary>
    internal unsafe static int VersionEquals(CtxHLib.CVersion* self, CtxHLib.CVersion* version)
    {
        return CompareVersion(self, version) == 0 ? 1 : 0;
    }

    internal unsafe static int VersionGreater(CtxHLib.CVersion* self, CtxHLib.CVersion* version)
    {
        return CompareVersion(self, version) > 0 ? 1 : 0;
    }

    internal unsafe static int GetModuleRootPath(ATL.CStringW* moduleRootPath)
    {
        return nhd(0, moduleRootPath);
    }

    internal unsafe static int CopyFiles(char* sourceFileSpec, char* destinationPath, int options, _SECURITY_ATTRIBUTES* securityAttributes)
    {
        return nhh(sourceFileSpec, destinationPath, options, securityAttributes);
    }

    /// <summary>
    /// Sets processFlag for every entry except the "." and ".." directory entries, and sets
    /// directoryFlag for the other directories.
    /// </summary>
    internal unsafe static void ClassifyFindData(_WIN32_FIND_DATAW* findData, int* processFlag, int* directoryFlag)
    {
        *processFlag = 0;
        *directoryFlag = 0;
        // Bit 16 of the attributes at offset 0 is the directory flag, so files skip the name
        // checks and only get processFlag.
        if ((*(int*)findData & 0x10) != 0)
        {
            // The file name starts at offset 44; a name that is "." or ".." (character 46 followed
            // by a terminator, or by a second 46 and then a terminator) returns with both flags
            // still 0.
            if (*(short*)((nint)findData + 44) == 46)
            {
                ushort secondChar = *(ushort*)((nint)findData + 46);
                if (secondChar == 0 || (secondChar == 46 && *(short*)((nint)findData + 48) == 0))
                {
                    return;
                }
            }
            *directoryFlag = 1;
        }
        *processFlag = 1;
    }

    /// <summary>
    /// Returns 1 only when every bit of checkOptions is set: input 6 with check 4 gives 1 and with
    /// check 3 gives 0, and a check of 0 always gives 1.
    /// </summary>
    internal unsafe static int HasOptions(int inputOptions, int checkOptions)
    {
        return ((((inputOptions & checkOptions) == checkOptions) ? 1 : 0) != 0) ? 1 : 0;
    }

    internal static unsafe void DestroyInstallHelper(DTInstallHelper* self) {
        DestroyRegUtil((ObrotroUtility.RegUtil*)self);
    }

    /// <summary>
    /// Fills the buffer with _Value through _wcsset_s, with a fixed size of 9 characters.
    /// </summary>
    internal static unsafe int FillString(a.yu* _String, [MarshalAs(UnmanagedType.U2)] char _Value) {
        return _wcsset_s((char*)_String, 9u, _Value);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringNotEquals(std.NarrowString* _Left, sbyte* _Right) {
        return !StringEqualsTo(_Left, _Right);
    }

    /// <summary>
    /// Returning early on self-assignment keeps jcz from reading the data it is about to overwrite.
    /// </summary>
    internal static unsafe std.NarrowString* AssignString(std.NarrowString* self, std.NarrowString* _Right) {
        if ((nint)self == (nint)_Right) {
            return self;
        }
        uint size = (uint)(*(int*)((nint)_Right + 16));
        jcz(self, GetNarrowStringData((std.NarrowStringValue*)_Right), size);
        return self;
    }

    /// <summary>
    /// Returns the address of item _Pos in a vector of 4-byte items.
    /// </summary>
    internal static unsafe CtxHLib.agk* GetItemAt(std.nj* self, uint _Pos) {
        int first = *(int*)self;
        // The count is the byte distance between first and last divided by 4, so positions at or
        // past it go to nlk before any address is formed.
        if ((uint)(((*(int*)((nint)self + 4) - first)) >> 2) <= _Pos) {
            nlk();
        }
        return (CtxHLib.agk*)((int)(_Pos * 4u) + first);
    }

    internal static unsafe int CPathRemoveFileSpec(ATL.CPathW* self) {
        int result = PathRemoveFileSpecW(GetBuffer((ATL.CSimpleStringW*)self, GetLength((ATL.CSimpleStringW*)self)));
        ReleaseBuffer((ATL.CSimpleStringW*)self, -1);
        return result;
    }

    /// <summary>
    /// Divides the byte distance by 2 to get the number of wide characters.
    /// </summary>
    internal static unsafe int GetCharDistance(char* _First, char* _Last) {
        return (int)((nint)_Last - (nint)_First >> 1);
    }

    internal static unsafe char** AddressOfCharPtr(char** _Arg) {
        return _Arg;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringEquals(std.NarrowString* _Left, sbyte* _Right) {
        return StringEqualsTo(_Left, _Right);
    }

    internal static unsafe void CheckStringCompatible(std.CharAllocator* _Left, std.CharAllocator* _Right) {
    }

    /// <summary>
    /// Sets the length at offset 16 to 0, stores 15 at offset 20 and writes a terminator to the
    /// first byte, which leaves an empty string.
    /// </summary>
    internal static unsafe void ResetString(std.NarrowString* self) {
        *(int*)((nint)self + 16) = 0;
        *(int*)((nint)self + 20) = 15;
        *(sbyte*)self = 0;
    }

    internal static unsafe std.CharAllocator* AddressOfStringBase(std.CharAllocator* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Keeps only the low byte of each 16-bit character, so characters above 255 lose their high
    /// byte, and returns the position just past the last byte written.
    /// </summary>
    internal static unsafe sbyte* NarrowChars(char* _First, uint _Count, sbyte* _Dest) {
        if (_Count != 0u) {
            do {
                *_Dest = (sbyte)(*(ushort*)_First);
                _Dest = (sbyte*)((nint)_Dest + 1);
                _First = (char*)((nint)_First + 2);
                _Count = _Count - 1u;
            } while (_Count != 0u);
        }
        return _Dest;
    }

    /// <summary>
    /// Passes the stored block to jcv only when the first word is non-zero.
    /// </summary>
    internal static unsafe void ReleaseStringStorage(std.bhv* self) {
        uint storage = (uint)(*(int*)self);
        if (storage != 0u) {
            jcv(storage);
        }
    }

    /// <summary>
    /// Measures the terminated right-hand text and compares it with the string's data and its
    /// length at offset 16 through TraitsEqual.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringEqualsTo(std.NarrowString* self, sbyte* _Ptr) {
        sbyte* end = _Ptr;
        if (*_Ptr != 0) {
            do {
                end = (sbyte*)((nint)end + 1);
            } while (*(sbyte*)end != 0);
        }
        uint size;
        int length = (int)((nint)end - (nint)_Ptr);
        size = (uint)(*(int*)((nint)self + 16));
        return TraitsEqual(GetNarrowStringData((std.NarrowStringValue*)self), size, _Ptr, (uint)length);
    }
}
