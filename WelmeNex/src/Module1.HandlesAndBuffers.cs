/*
 * Low-level helpers that read and write native structures through raw pointers at fixed byte
 * offsets, bypassing typed members. Move functions read every source field, clear the source, and
 * then write the target. Detach functions return the stored pointer and clear the field. Copy
 * functions add one to a count at offset 8 of the shared data. The GCHandle pairs store a managed
 * object's handle as a pointer in a native struct's first field, so allocation must come first,
 * get and set in between, and free last. The checked adds return an error code rather than
 * wrapping on overflow.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Lays out the nil string block by offset: a pointer at 0, two zeroed ints at 4 and 8, the int
    /// at 12 set to 2, and two zero chars at 16 and 18. The pointer slot is filled later by
    /// SetNilStringMgr.
    /// </summary>
    internal static unsafe ATL.CNilStringData* InitNilStringData(ATL.CNilStringData* c)
    {
        var p = (byte*)c;
        *(void**)p = null;
        *(int*)(p + 12) = 2;
        *(int*)(p + 4) = 0;
        *(int*)(p + 8) = 0;
        *(char*)(p + 16) = '\0';
        *(char*)(p + 18) = '\0';
        return c;
    }

    internal static unsafe void SetNilStringMgr(ATL.CNilStringData* c, ATL.IAtlStringMgr* pMgr)
    {
        *(ATL.IAtlStringMgr**)c = pMgr;
    }

    /// <summary>
    /// Copies the whole span as a single 64-bit value in one step.
    /// </summary>
    internal static unsafe ATL.CFileTimeSpan* AssignFileTimeSpan(ATL.CFileTimeSpan* c, ATL.CFileTimeSpan* span)
    {
        *(long*)c = *(long*)span;
        return c;
    }

    internal static int _AfxInitManaged()
    {
        return 0;
    }

    internal static unsafe CArchive* AssignArchive(CArchive* c, CArchive* arSrc)
    {
        ConstructCString((ATL.NativeValueHolder*)((byte*)c + 20));
        return c;
    }

    internal static unsafe CDumpContext* AssignDumpContext(CDumpContext* c, CDumpContext* dcSrc)
    {
        return c;
    }

    internal static float ceilf(float _X)
    {
        return MathF.Ceiling(_X);
    }

    /// <summary>
    /// Reads the handle before clearing h, so a call with c equal to h still ends with the handle
    /// in c.
    /// </summary>
    internal static unsafe ATL.CHandle* MoveHandle(ATL.CHandle* c, ATL.CHandle* h)
    {
        var handle = *(void**)h;
        *(void**)h = null;
        *(void**)c = handle;
        return c;
    }

    internal static unsafe void SetHandle(ATL.CHandle* c, void* h)
    {
        *(void**)c = h;
    }

    /// <summary>
    /// Hands ownership to the caller. The field is left null, so a later release on the same holder
    /// returns null.
    /// </summary>
    internal static unsafe void* ReleaseHandle(ATL.CHandle* c)
    {
        var handle = *(void**)c;
        *(void**)c = null;
        return handle;
    }

    internal static unsafe ATL.CAtlReleaseManagedClassFactories* ToManagedFactoryReleaser(ATL.CAtlReleaseManagedClassFactories* c)
    {
        return c;
    }

    /// <summary>
    /// Passes the address of jip to _atexit_m as an unmanaged function pointer.
    /// </summary>
    internal static unsafe void RegisterExitHandler()
    {
        delegate*<void> handler = &jip;
        _atexit_m(handler);
    }

    /// <summary>
    /// Saves all three source fields (handle at 0, options at 4, transaction manager at 8) before
    /// clearing them. Because the target is written last, moving a key onto itself keeps its
    /// values. The 4-byte spacing means this layout assumes 4-byte pointers.
    /// </summary>
    internal static unsafe ATL.CRegKey* MoveRegistryKey(ATL.CRegKey* c, ATL.CRegKey* key)
    {
        var source = (byte*)key;
        var options = *(uint*)(source + 4);
        var transactionManager = *(ATL.CAtlTransactionManager**)(source + 8);
        var hKey = *(HKEY__**)source;
        *(HKEY__**)source = null;
        *(uint*)(source + 4) = 0u;
        *(ATL.CAtlTransactionManager**)(source + 8) = null;

        var target = (byte*)c;
        *(HKEY__**)target = hKey;
        *(uint*)(target + 4) = options;
        *(ATL.CAtlTransactionManager**)(target + 8) = transactionManager;
        return c;
    }

    /// <summary>
    /// Returns the key and resets all three fields, so the caller now owns the key.
    /// </summary>
    internal static unsafe HKEY__* DetachRegistryKey(ATL.CRegKey* c)
    {
        var p = (byte*)c;
        var hKey = *(HKEY__**)p;
        *(HKEY__**)p = null;
        *(uint*)(p + 4) = 0u;
        *(ATL.CAtlTransactionManager**)(p + 8) = null;
        return hKey;
    }

    /// <summary>
    /// Stores the new key with zeroed options and no transaction manager. Any key already held is
    /// overwritten, not closed.
    /// </summary>
    internal static unsafe void AttachRegistryKey(ATL.CRegKey* c, HKEY__* hKey)
    {
        var p = (byte*)c;
        *(HKEY__**)p = hKey;
        *(uint*)(p + 4) = 0u;
        *(ATL.CAtlTransactionManager**)(p + 8) = null;
    }

    /// <summary>
    /// Returns the same negative error code for a null module and for a module whose first int is
    /// not 44. Otherwise it zeroes the int at 28 and returns jfu's result for the section at offset
    /// 4.
    /// </summary>
    internal static unsafe int InitWinModule(ATL._ATL_WIN_MODULE70* pWinModule)
    {
        if (pWinModule == null)
        {
            return -2147024809;
        }

        var p = (byte*)pWinModule;
        if (*(int*)p != 44)
        {
            return -2147024809;
        }

        *(int*)(p + 28) = 0;
        return jfu((ATL.CComCriticalSection*)(p + 4));
    }

    /// <summary>
    /// A plain pointer cast with no offset adjustment.
    /// </summary>
    internal static unsafe ATL.IAtlStringMgr* AsStringMgr(ATL.CAtlStringMgr* c)
    {
        return (ATL.IAtlStringMgr*)c;
    }

    /// <summary>
    /// Both this and EnsureStringMgrInit reduce to a call to jix.
    /// </summary>
    internal static unsafe ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* InitStringMgrInitializer(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* c)
    {
        jix();
        return c;
    }

    internal static unsafe void* GetInitializerPointer(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* c)
    {
        return c;
    }

    internal static void EnsureStringMgrInit()
    {
        jix();
    }

    /// <summary>
    /// Frees the BSTR stored in the first field with SysFreeString.
    /// </summary>
    internal static unsafe void FreeDispIdString(ATL.CComTypeInfoHolder.stringdispid* c)
    {
        SysFreeString(*(char**)c);
    }

    internal static unsafe ATL.CUrl* AssignUrl(ATL.CUrl* c, ATL.CUrl* urlThat)
    {
        CopyUrlFields(c, urlThat);
        return c;
    }

    /// <summary>
    /// Copies six wide-char buffers that lie end to end, each sized in chars: 33 chars fill 66
    /// bytes, so the next starts at 66. 257 chars reach 580, 129 reach 838, 129 reach 1096, 2049
    /// reach 5194, and 2049 reach 9292. Each copy count is the source's length field at 9300
    /// through 9320. After the strings, the ushort at 9292 and the ints from 9296 to 9320 are
    /// copied.
    /// </summary>
    internal static unsafe void CopyUrlFields(ATL.CUrl* c, ATL.CUrl* urlThat)
    {
        var target = (byte*)c;
        var source = (byte*)urlThat;

        CheckCopy(wcsncpy_s((char*)target, 33u, (char*)source, *(uint*)(source + 9300)));
        CheckCopy(wcsncpy_s((char*)(target + 66), 257u, (char*)(source + 66), *(uint*)(source + 9304)));
        CheckCopy(wcsncpy_s((char*)(target + 580), 129u, (char*)(source + 580), *(uint*)(source + 9308)));
        CheckCopy(wcsncpy_s((char*)(target + 838), 129u, (char*)(source + 838), *(uint*)(source + 9312)));
        CheckCopy(wcsncpy_s((char*)(target + 1096), 2049u, (char*)(source + 1096), *(uint*)(source + 9316)));
        CheckCopy(wcsncpy_s((char*)(target + 5194), 2049u, (char*)(source + 5194), *(uint*)(source + 9320)));

        *(ushort*)(target + 9292) = *(ushort*)(source + 9292);
        *(int*)(target + 9296) = *(int*)(source + 9296);
        *(int*)(target + 9300) = *(int*)(source + 9300);
        *(int*)(target + 9304) = *(int*)(source + 9304);
        *(int*)(target + 9308) = *(int*)(source + 9308);
        *(int*)(target + 9312) = *(int*)(source + 9312);
        *(int*)(target + 9316) = *(int*)(source + 9316);
        *(int*)(target + 9320) = *(int*)(source + 9320);

        // Code 12 leads to AfxThrowMemoryException. Any other code besides 0 and 80 leads to
        // AfxThrowInvalidArgException.
        static void CheckCopy(int error)
        {
            // 0 = copied, 80 = truncated; both are accepted.
            if (error == 0 || error == 80)
            {
                return;
            }

            if (error == 12)
            {
                AfxThrowMemoryException();
            }

            AfxThrowInvalidArgException();
        }
    }

    internal static unsafe void ResetIteratorBase(std._Iterator_base0* c, void* A_0)
    {
    }

    /// <summary>
    /// Fills the four ints at offsets 4 to 16 and leaves offset 0 unchanged.
    /// </summary>
    internal static unsafe void SetVersionParts(GalretiaHLib.CVersion* c, int major, int minor, int build, int revision)
    {
        var p = (byte*)c;
        *(int*)(p + 4) = major;
        *(int*)(p + 8) = minor;
        *(int*)(p + 12) = build;
        *(int*)(p + 16) = revision;
    }

    /// <summary>
    /// Returns the address of the field, not its value, so callers can read it or assign it in
    /// place.
    /// </summary>
    internal static unsafe ATL.NativeValueHolder* GetPackageIdField(GalretiaInstallHelpers.CInstalledClientPkg* c)
    {
        return (ATL.NativeValueHolder*)((byte*)c + 12);
    }

    internal static unsafe ATL.NativeValueHolder* GetPackageVersionField(GalretiaInstallHelpers.CInstalledClientPkg* c)
    {
        return (ATL.NativeValueHolder*)((byte*)c + 8);
    }

    internal static unsafe int GetPackageFlags(GalretiaInstallHelpers.CInstalledClientPkg* c)
    {
        return *(int*)((byte*)c + 80);
    }

    /// <summary>
    /// Subtracts one before calling FillLowerBits, so 0 wraps to uint.MaxValue before the call.
    /// </summary>
    internal static uint NextPowerOfTwo(uint _Value)
    {
        return FillLowerBits(_Value - 1u) + 1u;
    }

    /// <summary>
    /// Passes the first int of the helper to rxo and returns its result.
    /// </summary>
    internal static unsafe int GetProtectionState(AppDataProtectionHelper* c)
    {
        return rxo(*(int*)c);
    }

    /// <summary>
    /// Checks the headroom before adding. For example, tLeft 4294967290 leaves 5 of headroom, so
    /// tRight 10 returns the error and *ptResult is not written.
    /// </summary>
    internal static unsafe int AddUintChecked(uint* ptResult, uint tLeft, uint tRight)
    {
        if (uint.MaxValue - tLeft < tRight)
        {
            return -2147024362;
        }

        *ptResult = tLeft + tRight;
        return 0;
    }

    internal static unsafe int AddUintSafe(uint* ptResult, uint tLeft, uint tRight)
    {
        if (uint.MaxValue - tLeft < tRight)
        {
            return -2147024362;
        }

        *ptResult = tLeft + tRight;
        return 0;
    }

    /// <summary>
    /// Tests against the bound that matters for the sign of tRight. With tRight 1, tLeft
    /// int.MaxValue fails because MaxValue minus 1 is less than tLeft. With tRight -1, tLeft
    /// int.MinValue fails because MinValue plus 1 is greater. With tRight 0, the check always
    /// passes.
    /// </summary>
    internal static unsafe int AddIntChecked(int* ptResult, int tLeft, int tRight)
    {
        if (tRight > 0 ? int.MaxValue - tRight < tLeft : int.MinValue - tRight > tLeft)
        {
            return -2147024362;
        }

        *ptResult = tLeft + tRight;
        return 0;
    }

    /// <summary>
    /// Rounds n up to a multiple of nAlign, which must be a power of two for the mask to work. For
    /// example, n 5 with nAlign 4 gives 8 &amp; ~3 = 8, and n 8 stays 8.
    /// </summary>
    internal static int AlignUp(int n, uint nAlign)
    {
        return (int)nAlign + n - 1 & ~((int)nAlign - 1);
    }

    internal static unsafe void ResetSnBlock(ATL.SnBlock* c)
    {
        jpa(c);
    }

    [SecuritySafeCritical]
    internal static unsafe WelmeNex.DataContextWrapper GetDataContext(NativeCleanupStruct* c)
    {
        // The first field holds an IntPtr made by AllocDataContextHandle. After
        // FreeDataContextHandle clears it to zero, GCHandle.FromIntPtr throws
        // InvalidOperationException.
        var handle = GCHandle.FromIntPtr(new IntPtr(*(void**)c));
        return (WelmeNex.DataContextWrapper)handle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe NativeCleanupStruct* SetDataContext(NativeCleanupStruct* c, WelmeNex.DataContextWrapper t)
    {
        // GCHandle is a struct, but setting Target writes to the shared handle slot, so every
        // later GetDataContext sees the new value.
        var handle = GCHandle.FromIntPtr(new IntPtr(*(void**)c));
        handle.Target = t;
        return c;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeDataContextHandle(NativeCleanupStruct* c)
    {
        // Frees the handle and clears the field so the freed value cannot be used again.
        var handle = GCHandle.FromIntPtr(new IntPtr(*(void**)c));
        handle.Free();
        *(void**)c = null;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe NativeCleanupStruct* AllocDataContextHandle(NativeCleanupStruct* c)
    {
        // Allocates a normal handle with a null target. SetDataContext fills in the target
        // afterwards.
        var handle = GCHandle.Alloc(null);
        *(void**)c = GCHandle.ToIntPtr(handle).ToPointer();
        return c;
    }

    [SecuritySafeCritical]
    internal static unsafe WelmeNex.InstallerInitilizationData GetInstallerData(InstallerGCHandleHolder* c)
    {
        // Works the same way as the data context pair, here for the installer data object.
        var handle = GCHandle.FromIntPtr(new IntPtr(*(void**)c));
        return (WelmeNex.InstallerInitilizationData)handle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe InstallerGCHandleHolder* SetInstallerData(InstallerGCHandleHolder* c, WelmeNex.InstallerInitilizationData t)
    {
        var handle = GCHandle.FromIntPtr(new IntPtr(*(void**)c));
        handle.Target = t;
        return c;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeInstallerDataHandle(InstallerGCHandleHolder* c)
    {
        var handle = GCHandle.FromIntPtr(new IntPtr(*(void**)c));
        handle.Free();
        *(void**)c = null;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe InstallerGCHandleHolder* AllocInstallerDataHandle(InstallerGCHandleHolder* c)
    {
        var handle = GCHandle.Alloc(null);
        *(void**)c = GCHandle.ToIntPtr(handle).ToPointer();
        return c;
    }

    /// <summary>
    /// Returns the buffer and clears the field, so ownership passes to the caller.
    /// </summary>
    internal static unsafe sbyte* DetachBuffer(msclr.interop.details.NativeBufferHolder* c)
    {
        var buffer = *(sbyte**)c;
        *(sbyte**)c = null;
        return buffer;
    }

    internal static unsafe sbyte* GetBufferPointer(msclr.interop.details.NativeBufferHolder* c)
    {
        return *(sbyte**)c;
    }

    internal static unsafe void FreeBuffer(msclr.interop.details.NativeBufferHolder* c)
    {
        DeleteArray(*(sbyte**)c);
    }

    /// <summary>
    /// Stores a buffer of _size bytes from NewArray. FreeBuffer later hands it to DeleteArray.
    /// </summary>
    internal static unsafe msclr.interop.details.NativeBufferHolder* AllocBuffer(msclr.interop.details.NativeBufferHolder* c, uint _size)
    {
        *(void**)c = NewArray(_size);
        return c;
    }

    internal static unsafe void DestroyTf(std.TreeFrame* c)
    {
        jqb(c);
    }

    /// <summary>
    /// Stores the two iterator pointers at offsets 0 and 4.
    /// </summary>
    internal static unsafe std.IteratorRange* InitIteratorRange(std.IteratorRange* c, std.IteratorPointer* _First_arg, std.IteratorPointer* _Last_arg)
    {
        var p = (byte*)c;
        *(std.IteratorPointer**)p = _First_arg;
        *(std.IteratorPointer**)(p + 4) = _Last_arg;
        return c;
    }

    internal static unsafe void DestroyTg(std.TreeGuard* c)
    {
        jqc(c);
    }

    /// <summary>
    /// The result is marshalled as a single byte. The builder counts as empty when the int at
    /// offset 16 is zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEmpty(std.StringBuilderCore* c)
    {
        return *(int*)((byte*)c + 16) == 0;
    }

    internal static unsafe char* GetBeginPointer(std.StringBuilderCore* c)
    {
        return GetWideStringData((std.StringCore*)c);
    }

    /// <summary>
    /// Pointer arithmetic steps in chars, not bytes, and there is no bounds check, so _Pos must be
    /// below GetSizeInChars.
    /// </summary>
    internal static unsafe char* GetElementAt(std.StringVector* c, uint _Pos)
    {
        return *(char**)c + _Pos;
    }

    /// <summary>
    /// Computes the char count between the begin and last pointers. For example, begin 0x1000 and
    /// last 0x1008 give 4 chars.
    /// </summary>
    internal static unsafe uint GetSizeInChars(std.StringVector* c)
    {
        var p = (byte*)c;
        return (uint)(*(char**)(p + 4) - *(char**)p);
    }

    internal static unsafe void ReleaseVectorBuffer(std.StringVector* c)
    {
        jqt(c);
    }

    /// <summary>
    /// Takes the end, last and begin pointers in turn, clearing each source slot, and then writes
    /// them into the target. The source is left as an empty vector with all three pointers null.
    /// </summary>
    internal static unsafe std.StringVector* MoveFrom(std.StringVector* c, std.StringVector* _Right)
    {
        var source = (byte*)_Right;
        var end = *(char**)(source + 8);
        *(char**)(source + 8) = null;
        var last = *(char**)(source + 4);
        *(char**)(source + 4) = null;
        var first = *(char**)source;
        *(char**)source = null;

        var target = (byte*)c;
        *(char**)target = first;
        *(char**)(target + 4) = last;
        *(char**)(target + 8) = end;
        return c;
    }

    /// <summary>
    /// Clears all three pointers before jpu, so jpu starts from an empty vector.
    /// </summary>
    internal static unsafe std.StringVector* ReserveCapacity(std.StringVector* c, uint _Count, std.Allocator* _Al)
    {
        var p = (byte*)c;
        *(char**)p = null;
        *(char**)(p + 4) = null;
        *(char**)(p + 8) = null;
        jpu(c, _Count);
        return c;
    }

    internal static unsafe std.StringVector* Reset(std.StringVector* c)
    {
        var p = (byte*)c;
        *(char**)p = null;
        *(char**)(p + 4) = null;
        *(char**)(p + 8) = null;
        return c;
    }

    internal static unsafe std.Allocator* GetAllocatorRef(std.Allocator* c)
    {
        return c;
    }

    /// <summary>
    /// A zero value means nothing is held. The field is cleared after jtm, so a second call does
    /// nothing.
    /// </summary>
    internal static unsafe void ReleaseRefCounted(GalretiaHLib.RefCountedPtr* c)
    {
        var data = *(uint*)c;
        if (data != 0u)
        {
            jtm(data);
            *(uint*)c = 0u;
        }
    }

    /// <summary>
    /// Shares the data pointer and increments the count at offset 8. A null pointer is copied
    /// without touching any count.
    /// </summary>
    internal static unsafe GalretiaHLib.RefCountedPtr* CopyRefCounted(GalretiaHLib.RefCountedPtr* c, GalretiaHLib.RefCountedPtr* autoPointer)
    {
        var data = *(GalretiaHLib.RefCountedPtr.CData**)autoPointer;
        *(GalretiaHLib.RefCountedPtr.CData**)c = data;
        if (data != null)
        {
            *(int*)((byte*)data + 8) = *(int*)((byte*)data + 8) + 1;
        }

        return c;
    }

    /// <summary>
    /// Same sharing rule as CopyRefCounted: the new holder points to the same data, and the count
    /// at offset 8 goes up by one.
    /// </summary>
    internal static unsafe GalretiaHLib.SharedPtr* CopySharedPtr(GalretiaHLib.SharedPtr* c, GalretiaHLib.SharedPtr* autoPointer)
    {
        var data = *(GalretiaHLib.SharedPtr.CData**)autoPointer;
        *(GalretiaHLib.SharedPtr.CData**)c = data;
        if (data != null)
        {
            *(int*)((byte*)data + 8) = *(int*)((byte*)data + 8) + 1;
        }

        return c;
    }

    /// <summary>
    /// Same step again. The weak holder's count at offset 8 of the shared data is incremented.
    /// </summary>
    internal static unsafe GalretiaHLib.WeakPtr* CopyWeakPtr(GalretiaHLib.WeakPtr* c, GalretiaHLib.WeakPtr* autoPointer)
    {
        var data = *(GalretiaHLib.WeakPtr.CData**)autoPointer;
        *(GalretiaHLib.WeakPtr.CData**)c = data;
        if (data != null)
        {
            *(int*)((byte*)data + 8) = *(int*)((byte*)data + 8) + 1;
        }

        return c;
    }
}
