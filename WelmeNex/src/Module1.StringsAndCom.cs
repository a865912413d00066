/*
 * Provides low-level helpers for a native string type, byte and wide-character searches and
 * comparisons, sized and 32-byte-aligned allocation, COM variant and BSTR copying, Win32 heap and
 * critical-section wrappers, and two cached analytics instances. The string helpers read a byte
 * length at offset 16 and a capacity at offset 20, measure NUL-terminated input by scanning, and
 * forward to shared Append, Assign and TraitsFind routines. Buffer allocation for strings goes
 * through AllocateBytes, which chooses between null, a plain block and an over-aligned block by
 * size. COM and CRT results pass through CheckComError, ThrowHResult and AfxCrtErrorCheck, which
 * turn failure codes into exceptions. The analytics getters build a 112-byte instance on first use
 * and keep it in a static field, and the configured one also copies and validates configuration.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Placement form: it allocates nothing and hands back the caller's storage, so the object is
    /// built in place at _Where.
    /// </summary>
    internal static unsafe void* @new(uint size, void* _Where, m.__clr_placement_new_t placement)
    {
        return (void*)_Where;
    }
    internal static unsafe void* @new(uint _Size, void* _Where)
    {
        return (void*)_Where;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __acrt_can_show_message_box()
    {
        return (bool)(false);
    }
    internal static unsafe void DestroyExceptionPtr(std.exception_ptr* exceptionPtr)
    {
        __ExceptionPtrDestroy((void*)exceptionPtr);
    }
    internal static unsafe std.exception_ptr* CopyExceptionPtr(std.exception_ptr* target, std.exception_ptr* source)
    {
        *(int*)target = 0;
        *(int*)((nint)target + 4) = 0;
        __ExceptionPtrCopy((void*)target, (void*)source);
        return target;
    }
    internal static unsafe void* Allocate(uint bytes)
    {
        return @new(bytes);
    }
    internal static unsafe void OrphanAll(std._Container_base0* container)
    {
    }
    internal static unsafe void SwapProxyAndIterators(std._Container_base0* container, std._Container_base0* other)
    {
    }
    internal static unsafe void AllocateProxy(std._Container_base0* container, std._Fake_allocator* allocator)
    {
    }
    internal static unsafe std._Iterator_base12* CopyIteratorBase(std._Iterator_base12* iterator, std._Iterator_base12* right)
    {
        *(int*)((nint)iterator + 4) = 0;
        *(int*)iterator = *(int*)right;
        return iterator;
    }
    internal static unsafe std._Iterator_base12* AssignIteratorBase(std._Iterator_base12* iterator, std._Iterator_base12* right)
    {
        *(int*)iterator = *(int*)right;
        return iterator;
    }
    internal static unsafe std._Fake_proxy_ptr_impl* CreateFakeProxy(std._Fake_proxy_ptr_impl* proxy, std._Fake_allocator* allocator, std._Container_base0* container)
    {
        return proxy;
    }
    internal static unsafe void ReleaseFakeProxy(std._Fake_proxy_ptr_impl* proxy)
    {
    }
    internal static unsafe std.ey* CopyConstruct(std.ey* target, std.ey* source)
    {
        return target;
    }
    /// <summary>
    /// A negative HRESULT means failure, so only those reach _com_issue_error; zero and positive
    /// success codes return quietly.
    /// </summary>
    internal static void CheckComError(int hr)
    {
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
    }
    internal static unsafe _variant_t* CopyVariant(_variant_t* target, _variant_t* varSrc)
    {
        // VariantCopy clears the destination before copying into it, so the target must first hold
        // a valid empty variant; without VariantInit the clear would act on uninitialised memory.
        VariantInit((tagVARIANT*)target);
        int hr = VariantCopy((tagVARIANT*)target, (tagVARIANT*)varSrc);
        if (hr < 0)
        {
            _com_issue_error(hr);
        }

        return target;
    }
    internal static unsafe CtxAnalytics* _GetContextAnalyticsInstance()
    {
        // Builds the instance lazily on the first call and returns the cached pointer afterwards.
        if (s_analyticsInstance == null)
        {
            // The 112-byte size must match the size passed to delete in every teardown path in
            // this file.
            CtxAnalytics* memory = (CtxAnalytics*)@new(112u);
            bool constructed = false;
            CtxAnalytics* instance;
            try
            {
                if (memory != null)
                {
                    instance = _ConstructContextAnalyticsInstance(memory);
                }
                else
                {
                    instance = null;
                }

                // This is reached only if construction returned normally. If the constructor
                // throws, the flag stays false, the finally block frees the raw block, the
                // exception propagates and the cache stays null.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)memory, 112u);
                }
            }

            // When @new returns null, instance is null and the cache stays empty, so the next call
            // tries again.
            s_analyticsInstance = instance;
        }

        return s_analyticsInstance;
    }
    internal static unsafe CtxAnalytics* _GetContextAnalyticsInstanceWithConfig(configParams* config)
    {
        // This cache is separate from s_analyticsInstance. Once it is filled, later calls return
        // it without looking at config, so a different config cannot replace it. An invalid config
        // with an empty cache returns null.
        if (s_configuredAnalyticsInstance == null && isValidConfig(config))
        {
            CtxAnalytics* memory = (CtxAnalytics*)@new(112u);
            bool constructed = false;
            CtxAnalytics* instance;
            try
            {
                if (memory != null)
                {
                    instance = _ConstructContextAnalyticsInstance(memory);
                }
                else
                {
                    instance = null;
                }

                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)memory, 112u);
                }
            }

            if (instance != null)
            {
                // The && short-circuits, so _SetConfigParams runs only when the copied fields
                // passed validation.
                if (copyAndValidateConfigParams(instance, config) && _SetConfigParams(instance, config))
                {
                    s_configuredAnalyticsInstance = instance;
                }
                else
                {
                    // On failure the copied strings are freed, the instance is destroyed and its
                    // block released, and the cache stays empty, so the next call with a valid
                    // config tries again.
                    Module1.freeConfig(instance);
                    DestroyContextAnalytics(instance);
                    delete((void*)instance, 112u);
                }
            }
        }
        return s_configuredAnalyticsInstance;
    }
    internal static unsafe void cleanupMemoryBlockAndPointers(CtxAnalytics* analyticsInstance)
    {
        // The word at offset 4 is read as a module handle and released only when it is nonzero.
        uint mModuleHandle = (uint)(*(int*)((nint)analyticsInstance + 4));
        if (mModuleHandle != 0)
        {
            FreeLibrary((HINSTANCE__*)mModuleHandle);
        }

        // This tears down the configured cached instance whichever instance was passed in. It does
        // not touch s_analyticsInstance, and it nulls the cache so the next configured call builds
        // a new instance.
        if (s_configuredAnalyticsInstance != null)
        {
            Module1.freeConfig(s_configuredAnalyticsInstance);
            DestroyContextAnalytics(s_configuredAnalyticsInstance);
            delete((void*)s_configuredAnalyticsInstance, 112u);
            s_configuredAnalyticsInstance = null;
        }

    }
    internal static unsafe ICtxAnalytics* GetAnalyticsInterface()
    {
        return (ICtxAnalytics*)_GetContextAnalyticsInstance();
    }
    internal static unsafe ICtxAnalytics* GetAnalyticsInterface(configParams* config)
    {
        // Bit 0 of the word at offset 36 decides whether the configured path is used at all. When
        // the bit is clear, the result is null and nothing is built or cached.
        if ((*(int*)((nint)config + 36) & 1) != 0)
        {
            return (ICtxAnalytics*)_GetContextAnalyticsInstanceWithConfig(config);
        }

        return null;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool copyAndValidateConfigParams(CtxAnalytics* c, configParams* configParams)
    {
        // The nine words at config offsets 0 to 32 are each passed through allocateAndCopy and
        // stored at instance offsets 48 to 80, so g points at the copied block.
        CtxAnalytics* g = (CtxAnalytics*)((nint)c + 48);
        *(int*)g = allocateAndCopy(*(int*)configParams);
        *(int*)((nint)c + 52) = allocateAndCopy(*(int*)((nint)configParams + 4));
        *(int*)((nint)c + 56) = allocateAndCopy(*(int*)((nint)configParams + 8));
        *(int*)((nint)c + 60) = allocateAndCopy(*(int*)((nint)configParams + 12));
        *(int*)((nint)c + 64) = allocateAndCopy(*(int*)((nint)configParams + 16));
        *(int*)((nint)c + 68) = allocateAndCopy(*(int*)((nint)configParams + 20));
        *(int*)((nint)c + 72) = allocateAndCopy(*(int*)((nint)configParams + 24));
        *(int*)((nint)c + 76) = allocateAndCopy(*(int*)((nint)configParams + 28));
        *(int*)((nint)c + 80) = allocateAndCopy(*(int*)((nint)configParams + 32));
        // Both branches store the same value, so this is a plain copy of the word at config offset
        // 52 into instance offset 100, with zero staying zero.
        uint i = (uint)(*(int*)((nint)configParams + 52));
        if (i != 0)
        {
            *(int*)((nint)c + 100) = (int)i;
        }
        else
        {
            *(int*)((nint)c + 100) = 0;
        }

        // Validation runs on the copies rather than on the caller's fields, so a field that comes
        // back as zero from allocateAndCopy fails here. Only the first eight copied words are
        // checked; the ninth, at offset 80, is not.
        return isValidConfig((global::configParams*)g);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool isValidConfig(configParams* config)
    {
        int f;
        // The config is valid only when each of the eight words at offsets 0, 4 and so on up to 28
        // is nonzero; the first zero word yields false.
        if (*(int*)config != 0)
        {
            if (*(int*)((nint)config + 4) != 0)
            {
                if (*(int*)((nint)config + 8) != 0)
                {
                    if (*(int*)((nint)config + 12) != 0)
                    {
                        if (*(int*)((nint)config + 16) != 0)
                        {
                            if (*(int*)((nint)config + 20) != 0)
                            {
                                if (*(int*)((nint)config + 24) != 0)
                                {
                                    f = ((*(int*)((nint)config + 28) != 0) ? 1 : 0);
                                }
                                else
                                {
                                    f = 0;
                                }
                            }
                            else
                            {
                                f = 0;
                            }
                        }
                        else
                        {
                            f = 0;
                        }
                    }
                    else
                    {
                        f = 0;
                    }
                }
                else
                {
                    f = 0;
                }
            }
            else
            {
                f = 0;
            }
        }
        else
        {
            f = 0;
        }

        return f != 0;
    }
    internal static unsafe std.NarrowString* ElementAt(std.fm* vector, uint position)
    {
        // Elements are 24 bytes apart starting at the first word. position is not checked against
        // Size, so callers must keep it below Size.
        return (std.NarrowString*)(*(int*)vector + (int)(position * 24u));
    }
    internal static unsafe uint Size(std.fm* vector)
    {
        // The element count is the byte distance from the first word to the second word divided by
        // 24. For example, begin 1000 and end 1072 give 3.
        return (uint)((*(int*)((nint)vector + 4) - *(int*)vector) / 24);
    }
    internal static unsafe uint Find(std.NarrowString* text, sbyte* _Ptr, uint _Off)
    {
        sbyte* end = _Ptr;
        // Scans to the terminating NUL to get the needle length; an empty needle skips the loop
        // and has length 0.
        if (*_Ptr != 0)
        {
            do
            {
                end = end + 1;
            }
            while (*end != 0);
        }

        int needleLength = (int)(end - _Ptr);
        uint length = (uint)(*(int*)((nint)text + 16));
        // An empty needle returns _Off when _Off does not exceed the text length. A miss returns
        // uint.MaxValue.
        return TraitsFind(GetStringPointer((std.NarrowStringValue*)text), length, _Off, _Ptr, (uint)needleLength);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEmpty(std.NarrowString* text)
    {
        // A length of zero in the word at offset 16 means empty, whatever the capacity.
        return *(int*)((nint)text + 16) == 0;
    }
    internal static unsafe sbyte* CStr(std.NarrowString* text)
    {
        return GetStringPointer((std.NarrowStringValue*)text);
    }
    internal static unsafe std.NarrowString* Append(std.NarrowString* text, sbyte* _Ptr)
    {
        // The length is measured by scanning to the NUL, and the counted overload does the work; a
        // pointer to an empty string appends nothing.
        sbyte* end = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                end = end + 1;
            }
            while (*end != 0);
        }

        int length = (int)(end - _Ptr);
        return Append(text, _Ptr, (uint)length);
    }
    internal static unsafe std.NarrowString* Append(std.NarrowString* text, std.NarrowString* _Right)
    {
        // The length comes from _Right's stored size instead of a scan, so embedded NUL bytes in
        // _Right are appended too.
        uint length = (uint)(*(int*)((nint)_Right + 16));
        return Append(text, GetStringPointer((std.NarrowStringValue*)_Right), length);
    }
    internal static unsafe std.NarrowString* AppendOperator(std.NarrowString* text, sbyte* _Ptr)
    {
        sbyte* end = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                end = end + 1;
            }
            while (*end != 0);
        }

        int length = (int)(end - _Ptr);
        return Append(text, _Ptr, (uint)length);
    }
    internal static unsafe std.NarrowString* AppendOperator(std.NarrowString* text, std.NarrowString* _Right)
    {
        uint length = (uint)(*(int*)((nint)_Right + 16));
        return Append(text, GetStringPointer((std.NarrowStringValue*)_Right), length);
    }
    internal static unsafe std.NarrowString* AssignOperator(std.NarrowString* text, sbyte* _Ptr)
    {
        sbyte* end = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                end = end + 1;
            }
            while (*end != 0);
        }

        int length = (int)(end - _Ptr);
        return Assign(text, _Ptr, (uint)length);
    }
    internal static unsafe std.NarrowString* AssignOperator(std.NarrowString* text, std.NarrowString* _Right)
    {
        // The self-check is required because TidyDeallocate releases text's buffer first. If both
        // pointers were the same object, the contents to take would already be gone.
        if ((nint)text == (nint)_Right)
        {
            return text;
        }

        TidyDeallocate(text);
        TakeContents(text, _Right);
        return text;
    }
    internal static unsafe void DestroyCompressedPair(std.gq* pair)
    {
    }
    internal static unsafe void DestroyStringValue(std.NarrowStringValue* value)
    {
    }
    internal static unsafe uint* MinValue(uint* _Left, uint* _Right)
    {
        uint* result;
        // When the values are equal, _Left is returned. The result is a pointer to one of the
        // inputs, not a copy of the value.
        if (*_Right >= *_Left)
        {
            result = _Left;
        }
        else
        {
            result = _Right;
        }

        return result;
    }
    internal static unsafe std.NarrowString* ForwardString(std.NarrowString* _Arg)
    {
        return _Arg;
    }
    internal static uint ConvertSize(uint _Len)
    {
        return _Len;
    }
    internal static unsafe uint TraitsFind(sbyte* _Haystack, uint _Hay_size, uint _Start_at, sbyte* _Needle, uint _Needle_size)
    {
        // There is a match position only if the needle fits in the text and starting at _Start_at
        // still leaves room for it. For example, a haystack of 10, a needle of 3 and a start of 8
        // fail because 8 > 7, and uint.MaxValue is returned.
        if (_Needle_size <= _Hay_size && _Start_at <= _Hay_size - _Needle_size)
        {
            // An empty needle matches at the start offset itself.
            if (_Needle_size == 0u)
            {
                return _Start_at;
            }

            sbyte* end = _Haystack + _Hay_size;
            sbyte* match = (sbyte*)__std_search_1((void*)(_Haystack + _Start_at), (void*)end, (void*)_Needle, _Needle_size);
            // The search reports a miss by returning end, so only a result other than end is
            // turned into an offset from the start of the haystack.
            if (match != end)
            {
                return (uint)(match - _Haystack);
            }

            return uint.MaxValue;
        }

        return uint.MaxValue;
    }
    internal static unsafe std.NarrowString* MoveString(std.NarrowString* _Val)
    {
        return _Val;
    }
    internal static unsafe void PropagateAllocatorOnCopy(std.CharAllocator* _Left, std.CharAllocator* _Right)
    {
    }
    internal static unsafe std.CharAllocator* ForwardAllocator(std.CharAllocator* _Arg)
    {
        return _Arg;
    }
    internal static unsafe void DestroyBuffer(std.NarrowStringValue._Bxty* buffer)
    {
    }
    internal static unsafe std.CharAllocator* CopyAllocator(std.CharAllocator* allocator, std.CharAllocator* _Al)
    {
        return allocator;
    }
    internal static unsafe std.CharAllocator* GetAllocator(std.NarrowString* text)
    {
        return (std.CharAllocator*)text;
    }
    internal static unsafe std.CharAllocator* GetAllocatorConst(std.NarrowString* text)
    {
        return (std.CharAllocator*)text;
    }
    internal static unsafe uint MaxSize(std.NarrowString* text)
    {
        // This caps the string length at int.MaxValue bytes, while AllocatorMaxSize reports
        // uint.MaxValue.
        return 2147483647u;
    }
    internal static unsafe uint* MaxValue(uint* _Left, uint* _Right)
    {
        uint* result;
        // When the values are equal, _Left is returned, the same tie rule as MinValue.
        if (*_Left >= *_Right)
        {
            result = _Left;
        }
        else
        {
            result = _Right;
        }

        return result;
    }
    internal static unsafe uint Size(std.NarrowString* text)
    {
        // The length is the byte count at offset 16, the same field that IsEmpty and Find read.
        return (uint)(*(int*)((nint)text + 16));
    }
    internal static unsafe std.NarrowString* Assign(std.NarrowString* text, sbyte* _Ptr)
    {
        // This is the same NUL scan as AssignOperator(sbyte*), followed by the counted Assign.
        sbyte* end = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                end = end + 1;
            }
            while (*end != 0);
        }

        int length = (int)(end - _Ptr);
        return Assign(text, _Ptr, (uint)length);
    }
    internal static unsafe uint StringLength(sbyte* _First)
    {
        sbyte* end = _First;
        if (*_First != 0)
        {
            do
            {
                end = end + 1;
            }
            while (*end != 0);
        }

        // The result is the byte count before the terminator, so an empty string gives 0.
        return (uint)(end - _First);
    }
    internal static unsafe std.CharAllocator* ConstructAllocator(std.CharAllocator* allocator)
    {
        return allocator;
    }
    internal static unsafe std.gw* ConstructOtherAllocator(std.gw* allocator, std.gw* source)
    {
        return allocator;
    }
    internal static unsafe std.CharAllocator* ConstructAllocator(std.CharAllocator* allocator, std.CharAllocator* source)
    {
        return allocator;
    }
    internal static unsafe sbyte* SearchBytes(sbyte* _First1, sbyte* _Last1, sbyte* _First2, uint _Count2)
    {
        return (sbyte*)__std_search_1((void*)_First1, (void*)_Last1, (void*)_First2, _Count2);
    }
    internal static unsafe std.CharAllocator* ForwardAllocatorReference(std.CharAllocator* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// One extra byte is reserved for the terminator. *_Capacity is raised for the allocation and
    /// restored afterwards, so the caller still sees the usable size. For example, a capacity of 15
    /// allocates 16 bytes and leaves 15 in *_Capacity.
    /// </summary>
    internal static unsafe sbyte* AllocateForCapacity(std.CharAllocator* _Al, uint* _Capacity)
    {
        *_Capacity = *_Capacity + 1u;
        uint capacity = *_Capacity;
        sbyte* result = AllocateBytes(_Al, capacity);
        *_Capacity = *_Capacity - 1u;
        return result;
    }
    internal static unsafe void ConstructPointer(sbyte** _Obj, sbyte** source)
    {
        *(int*)_Obj = *(int*)source;
    }
    internal static unsafe sbyte* UnfancyPointer(sbyte* _Ptr)
    {
        return _Ptr;
    }
    internal static int MaxIntValue()
    {
        return int.MaxValue;
    }
    internal static unsafe std.NarrowStringValue* ForwardStringValue(std.NarrowStringValue* _Val)
    {
        return _Val;
    }
    internal static unsafe void ConstructPointerCopy(sbyte** _Obj, sbyte** source)
    {
        *(int*)_Obj = *(int*)source;
    }
    internal static unsafe std.CharAllocator* GetPairAllocator(std.gq* pair)
    {
        return (std.CharAllocator*)pair;
    }
    internal static unsafe std.CharAllocator* GetPairAllocatorConst(std.gq* pair)
    {
        return (std.CharAllocator*)pair;
    }
    internal static unsafe void ClearBuffer(std.NarrowStringValue._Bxty* buffer)
    {
    }
    internal static unsafe void ClearStringValue(std.NarrowStringValue* value)
    {
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLargeMode(std.NarrowStringValue* value)
    {
        // The string counts as large mode only when the capacity word at offset 20 is above 15; a
        // capacity of exactly 15 does not.
        return (uint)(*(int*)((nint)value + 20)) > 15u;
    }
    internal static unsafe uint AllocatorMaxSize(std.CharAllocator* allocator)
    {
        return uint.MaxValue;
    }
    internal static unsafe void SwapProxies(std.NarrowString* text, std.NarrowString* _Right)
    {
    }
    internal static unsafe sbyte* MoveChars(sbyte* _First1, sbyte* _First2, uint _Count)
    {
        // memmove is used so overlapping source and destination ranges copy correctly.
        memmove((void*)_First1, (void*)_First2, _Count);
        return _First1;
    }
    internal static unsafe void AssignChar(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }
    internal static unsafe sbyte* FindChar(sbyte* _First, uint _Count, sbyte* _Ch)
    {
        sbyte ch = *_Ch;
        sbyte* current = _First;
        uint remaining = _Count;
        // This is a linear scan over exactly _Count bytes without stopping at NUL. It returns null
        // when the character is absent or _Count is 0.
        while (remaining != 0u)
        {
            if (*current == ch)
            {
                return current;
            }

            current = current + 1;
            remaining = remaining - 1u;
        }

        return null;
    }
    internal static unsafe int CompareChars(sbyte* _First1, sbyte* _First2, uint _Count)
    {
        // Bytes are compared as unsigned, so 0x80 sorts after 0x01 even though it is negative as
        // sbyte. The result is always -1, 0 or 1, decided at the first differing byte.
        byte* left = (byte*)_First1;
        byte* right = (byte*)_First2;
        uint remaining = _Count;
        while (remaining != 0u)
        {
            if (*left != *right)
            {
                return *left < *right ? -1 : 1;
            }

            left = left + 1;
            right = right + 1;
            remaining = remaining - 1u;
        }

        return 0;
    }
    internal static unsafe sbyte* AllocateCount(std.CharAllocator* _Al, uint* _Count)
    {
        return AllocateBytes(_Al, *_Count);
    }
    internal static unsafe sbyte** MovePointer(sbyte** _Val)
    {
        return _Val;
    }
    internal static unsafe sbyte** ForwardPointer(sbyte** _Arg)
    {
        return _Arg;
    }
    internal static unsafe sbyte** ForwardPointerReference(sbyte** _Arg)
    {
        return _Arg;
    }
    internal static unsafe void DestroyPointer(sbyte** _Obj)
    {
    }
    internal static unsafe sbyte* AllocateBytes(std.CharAllocator* allocator, uint _Count)
    {
        void* memory;
        // A zero count gives null without allocating. Counts from 4096 bytes up take the aligned
        // path, and smaller ones take a plain @new.
        if (_Count == 0u)
        {
            memory = null;
        }
        else if (_Count >= 4096u)
        {
            memory = AllocateAligned(_Count);
        }
        else
        {
            memory = @new(_Count);
        }

        return (sbyte*)memory;
    }
    internal static unsafe void* AllocateRaw(uint _Bytes)
    {
        // This applies the same size rules as AllocateBytes for callers that have no allocator
        // argument.
        if (_Bytes == 0u)
        {
            return null;
        }

        if (_Bytes >= 4096u)
        {
            return AllocateAligned(_Bytes);
        }

        return @new(_Bytes);
    }
    internal static uint GetSizeOfCount(uint _Count)
    {
        return _Count;
    }
    internal static unsafe void* AllocateAligned(uint _Bytes)
    {
        // The 35 spare bytes cover up to 31 bytes of padding for 32-byte alignment plus a 4-byte
        // slot just below the returned pointer. If the addition wraps, blockSize is no larger than
        // _Bytes, and ThrowBadArrayNewLength is called.
        uint blockSize = _Bytes + 35u;
        if (blockSize <= _Bytes)
        {
            ThrowBadArrayNewLength();
        }

        void* raw = @new(blockSize);
        if (raw == null)
        {
            // A null block is not returned to the caller; _invoke_watson is called instead.
            _invoke_watson(null, null, null, 0u, 0u);
        }

        // Rounds up to the next multiple of 32 at least 4 bytes past raw, then stores raw just
        // below it. For example, raw 0x1000 gives (0x1023 & ~31) = 0x1020, with 0x1000 written at
        // 0x101C.
        void* aligned = (void*)(((nint)raw + 35) & ~(nint)31);
        *(int*)((nint)aligned - 4) = (int)raw;
        return aligned;
    }
    internal static unsafe void* @new(uint size, void* _Where, z.__clr_placement_new_t placement)
    {
        return _Where;
    }
    internal static unsafe void delete(void* memory, void* place, z.__clr_placement_new_t placement)
    {
    }
    internal static int HRESULT_FROM_WIN32(uint x)
    {
        uint result;
        // Zero and any value whose top bit is already set (negative as int) pass through
        // unchanged. Other codes keep their low 16 bits inside 0x80070000; for example, 5 becomes
        // 0x80070005.
        if ((int)x <= 0)
        {
            result = x;
        }
        else
        {
            result = (x & 0xFFFFu) | 0x80070000u;
        }

        return (int)result;
    }
    internal static unsafe int wmemcmp(char* _S1, char* _S2, uint _N)
    {
        // UTF-16 units are compared as unsigned values, returning -1 or 1 at the first difference
        // and 0 after _N equal units.
        while (_N != 0u)
        {
            if (*_S1 != *_S2)
            {
                return *_S1 < *_S2 ? -1 : 1;
            }

            _S1 = _S1 + 1;
            _S2 = _S2 + 1;
            _N = _N - 1u;
        }

        return 0;
    }
    internal static int AfxCrtErrorCheck(int error)
    {
        // Codes 0 and 80 are returned unchanged. Code 12 raises the memory exception, codes 22 and
        // 34 raise the invalid-argument exception, and any other code also raises the
        // invalid-argument exception.
        switch (error)
        {
            case 0:
            case 80:
                return error;
            case 12:
                AfxThrowMemoryException();
                AfxThrowInvalidArgException();
                return error;
            case 22:
            case 34:
                AfxThrowInvalidArgException();
                return error;
            default:
                AfxThrowInvalidArgException();
                return 0;
        }
    }
    internal static unsafe int MultiplyChecked(uint* piResult, uint iLeft, uint iRight)
    {
        // The product is formed in 64 bits so it cannot wrap. For example, 65536 * 65536 = 2^32
        // exceeds uint.MaxValue, so the error code is returned and *piResult is left untouched.
        ulong product = (ulong)iLeft * (ulong)iRight;
        if (product > 4294967295ul)
        {
            return unchecked((int)0x80070216);
        }

        *piResult = (uint)product;
        return 0;
    }
    internal static unsafe int MultiplyCheckedLong(uint* piResult, uint iLeft, uint iRight)
    {
        // This is identical to MultiplyChecked: a 64-bit product, the same error code on overflow,
        // and *piResult written only on success.
        ulong product = (ulong)iLeft * (ulong)iRight;
        if (product > 4294967295ul)
        {
            return unchecked((int)0x80070216);
        }

        *piResult = (uint)product;
        return 0;
    }
    /// <summary>
    /// This and each ConstructWithName overload below return instance unchanged and ignore name.
    /// </summary>
    internal static unsafe ATL.ns* ConstructWithName(ATL.ns* instance, char* name)
    {
        return instance;
    }
    internal static unsafe ATL.nu* ConstructWithName(ATL.nu* instance, char* name)
    {
        return instance;
    }
    internal static unsafe ATL.nw* ConstructWithName(ATL.nw* instance, char* name)
    {
        return instance;
    }
    internal static unsafe ATL.ny* ConstructWithName(ATL.ny* instance, char* name)
    {
        return instance;
    }
    internal static unsafe ATL.oa* ConstructWithName(ATL.oa* instance, char* name)
    {
        return instance;
    }
    internal static unsafe ATL.oc* ConstructWithName(ATL.oc* instance, char* name)
    {
        return instance;
    }
    internal static unsafe ATL.oe* ConstructWithName(ATL.oe* instance, char* name)
    {
        return instance;
    }
    internal static unsafe ATL.og* ConstructWithName(ATL.og* instance, char* name)
    {
        return instance;
    }
    internal static unsafe ATL.oi* ConstructWithName(ATL.oi* instance, char* name)
    {
        return instance;
    }
    internal static unsafe ATL.ok* ConstructWithName(ATL.ok* instance, char* name)
    {
        return instance;
    }
    internal static unsafe ATL.om* ConstructWithName(ATL.om* instance, char* name)
    {
        return instance;
    }
    internal static unsafe ATL.op* ConstructWithName(ATL.op* instance, char* name)
    {
        return instance;
    }
    internal static unsafe ATL.os* ConstructWithName(ATL.os* instance, char* name)
    {
        return instance;
    }
    internal static unsafe ATL.ou* ConstructWithName(ATL.ou* instance, char* name)
    {
        return instance;
    }
    internal static unsafe ATL.ow* ConstructWithName(ATL.ow* instance, char* name)
    {
        return instance;
    }
    internal static unsafe ATL.oy* ConstructWithName(ATL.oy* instance, char* name)
    {
        return instance;
    }
    internal static unsafe ATL.pa* ConstructWithName(ATL.pa* instance, char* name)
    {
        return instance;
    }
    internal static unsafe ATL.pc* ConstructWithName(ATL.pc* instance, char* name)
    {
        return instance;
    }
    internal static unsafe ATL.pe* ConstructWithName(ATL.pe* instance, char* name)
    {
        return instance;
    }
    internal static unsafe ATL.pg* ConstructWithName(ATL.pg* instance, char* name)
    {
        return instance;
    }
    internal static unsafe ATL.pi* ConstructWithName(ATL.pi* instance, char* name)
    {
        return instance;
    }
    internal static unsafe ATL.pk* ConstructWithName(ATL.pk* instance, char* name)
    {
        return instance;
    }
    internal static unsafe ATL.pm* ConstructWithName(ATL.pm* instance, char* name)
    {
        return instance;
    }
    internal static void ThrowHResult(int hr)
    {
        // Only this HRESULT is turned into a memory exception; any other code goes to
        // AfxThrowOleException.
        if (hr == -2147024882)
        {
            AfxThrowMemoryException();
        }

        AfxThrowOleException(hr);
    }
    internal static unsafe int CopyWideStringChecked(char* _Dest, uint _SizeInChars, char* _Source, uint _Count)
    {
        // The result of wcsncpy_s goes through AfxCrtErrorCheck, so failure codes become
        // exceptions and success codes come back to the caller.
        return AfxCrtErrorCheck(wcsncpy_s(_Dest, _SizeInChars, _Source, _Count));
    }
    internal static unsafe uint HashBytes(uint _Val, byte* _First, uint _Count)
    {
        // Each byte is XORed into the running value, which is then multiplied by 16777619 with
        // wraparound modulo 2^32. For example, _Val 0 and a single byte 1 give 16777619.
        for (uint i = 0u; i < _Count; i++)
        {
            _Val = (_First[i] ^ _Val) * 16777619u;
        }

        return _Val;
    }
    internal static unsafe void DestructCriticalSection(ATL.CComCriticalSection* section)
    {
    }
    internal static unsafe int InitCriticalSection(ATL.CComCriticalSection* section)
    {
        int hr = 0;
        // InitializeCriticalSectionEx returns zero on failure. In that case the Win32 error from
        // GetLastError is turned into an HRESULT, so the result is 0 on success and negative on
        // failure.
        if (InitializeCriticalSectionEx((_RTL_CRITICAL_SECTION*)section, 0u, 0u) == 0)
        {
            hr = HRESULT_FROM_WIN32(GetLastError());
        }

        return hr;
    }
    internal static unsafe int TermCriticalSection(ATL.CComCriticalSection* section)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)section);
        // This always reports success; DeleteCriticalSection returns no status to pass on.
        return 0;
    }
    internal static unsafe HINSTANCE__* GetModuleInstance(ATL.CAtlBaseModule* module)
    {
        // The instance handle is read from the word at offset 4 of the module.
        return (HINSTANCE__*)*(int*)((nint)module + 4);
    }
    internal static unsafe void* HeapAllocate(ATL.CWin32Heap* heap, uint nBytes)
    {
        // The heap handle lives in the word at offset 4 of the CWin32Heap. This and the two
        // methods below use it with flags 0.
        return HeapAlloc((void*)*(int*)((nint)heap + 4), 0u, nBytes);
    }
    internal static unsafe void HeapRelease(ATL.CWin32Heap* heap, void* p)
    {
        // A null pointer is ignored, so releasing nothing is harmless.
        if (p != null)
        {
            HeapFree((void*)*(int*)((nint)heap + 4), 0u, p);
        }
    }
    internal static unsafe uint HeapBlockSize(ATL.CWin32Heap* heap, void* p)
    {
        return HeapSize((void*)*(int*)((nint)heap + 4), 0u, p);
    }
    internal static unsafe ATL.CComBSTR* CopyBstr(ATL.CComBSTR* target, ATL.CComBSTR* src)
    {
        // The copy is stored in the target before the check, so the target is valid even when the
        // exception is raised.
        char* copy = CopyBstrValue(src);
        *(int*)target = (int)copy;
        // A null source legitimately yields a null copy, so only a non-null source with a failed
        // copy raises the memory HRESULT.
        if (*(int*)src != 0 && copy == null)
        {
            ThrowHResult(-2147024882);
        }

        return target;
    }
    internal static unsafe char* CopyBstrValue(ATL.CComBSTR* bstr)
    {
        char* value = (char*)*(int*)bstr;
        if (value == null)
        {
            return null;
        }

        // The string is reallocated by byte length rather than by character count, so embedded
        // NULs and odd byte lengths come through intact.
        return SysAllocStringByteLen((sbyte*)value, SysStringByteLen(value));
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsBstrNull(ATL.CComBSTR* bstr)
    {
        return *(int*)bstr == 0;
    }
    internal static unsafe void FreeBstr(ATL.CComBSTR* bstr)
    {
        SysFreeString((char*)*(int*)bstr);
    }
    internal static unsafe ATL.CComVariant* CopyComVariant(ATL.CComVariant* target, ATL.CComVariant* varSrc)
    {
        *(short*)target = 0;
        int hr = VariantCopy((tagVARIANT*)target, (tagVARIANT*)varSrc);
        if (hr < 0)
        {
            *(short*)target = 10;
            *(int*)((nint)target + 8) = hr;
            ThrowHResult(hr);
        }

        return target;
    }
    internal static unsafe int AssignComVariant(ATL.CComVariant* target, tagVARIANT* pSrc)
    {
        // The HRESULT is returned without being checked, so the caller must test it. The target
        // must already hold a valid variant because VariantCopy clears it first.
        return VariantCopy((tagVARIANT*)target, pSrc);
    }
    internal static unsafe void InternalCopyComVariant(ATL.CComVariant* target, tagVARIANT* pSrc)
    {
        // Unlike CopyComVariant, the target is not reset first, so it must already hold a valid
        // variant. Failure marks it the same way and then throws.
        int hr = VariantCopy((tagVARIANT*)target, pSrc);
        if (hr < 0)
        {
            *(short*)target = 10;
            *(int*)((nint)target + 8) = hr;
            ThrowHResult(hr);
        }
    }
}
