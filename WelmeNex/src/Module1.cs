/*
 * Holds shared state and the native entry points that the rest of Module1 calls, all in one
 * partial class. The static fields store progress snapshots, counters, flags, a raw handle and the
 * bounds of a run of parameterless callbacks. Each field is pinned so native code can keep a raw
 * pointer to it while the garbage collector moves other objects. EncodePointer and DecodePointer
 * are bound to KERNEL32 through DllImport; every other extern has its body in native code inside
 * the same image. None of these declarations has a managed body, so callers must pair each open,
 * allocate or construct call with its matching close, free or destroy call.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;

partial class Module1
{
	/// <summary>
	/// FixedAddressValueType keeps this static at one address for its whole lifetime, so a pointer
	/// taken to it stays valid after the runtime compacts memory; it starts as the Progress type's
	/// default value.
	/// </summary>
	[FixedAddressValueType]
	internal static b.Progress CurrentProgress = default;

	/// <summary>
	/// A second pinned snapshot of the same type; nothing in this class moves values between it and
	/// CurrentProgress, so callers decide when each one is updated.
	/// </summary>
	[FixedAddressValueType]
	internal static b.Progress PreviousProgress = default;

	[FixedAddressValueType]
	internal static b.Progress TotalProgress = default;

	[FixedAddressValueType]
	internal static b.Progress OverallProgress = default;

	/// <summary>
	/// Together with __onexitbegin_app_domain and __exit_list_size_app_domain it describes a run of
	/// parameterless unmanaged-call function pointers; all three start null or zero, so code that
	/// walks the run must treat that state as empty.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain = default;


	/// <summary>
	/// An untyped pointer that starts null; nothing here records what it points at or who frees it,
	/// so readers must check it for null before passing it on.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* HandlePointer = default;

	/// <summary>
	/// Starts at zero, which Win32 and CRT conventions treat as success, so a zero here cannot tell
	/// "never set" apart from "set to success".
	/// </summary>
	[FixedAddressValueType]
	internal static int ErrorCode = default;

	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain = default;

	/// <summary>
	/// Counts slots, not bytes. Because it is a uint it can never be negative: decrementing it from
	/// 0 wraps to 4294967295.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain = default;


	/// <summary>
	/// A plain static int with no synchronization here. Increments from several threads need their
	/// own locking, such as Interlocked, to avoid lost updates.
	/// </summary>
	[FixedAddressValueType]
	internal static int RetryCount = default;

	/// <summary>
	/// Starts at zero. If it is later handed to exit, that value becomes the status a parent
	/// process reads through GetExitCodeProcess.
	/// </summary>
	[FixedAddressValueType]
	internal static int ExitCode = default;




	/// <summary>
	/// Starts false. Because it is pinned, native code can test or set it by address, but setting
	/// it runs no initialization by itself.
	/// </summary>
	[FixedAddressValueType]
	internal static bool IsInitialized = default;


	/// <summary>
	/// Bound by DllImport with an explicit EntryPoint. It reverses EncodePointer, and only a value
	/// encoded in this same process decodes back to the original pointer.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe extern void* DecodePointer(void* _Ptr);

	/// <summary>
	/// Turns a pointer into a value that can sit in writable memory without being a usable address;
	/// the value must go through DecodePointer before anyone calls through it. The
	/// ReliabilityContract promises success without corrupting state, so the call is allowed inside
	/// constrained execution regions.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	public static unsafe extern void* EncodePointer(void* _Ptr);

	/// <summary>
	/// MethodImplOptions.Unmanaged marks the body as native code, so the runtime makes a direct
	/// native call; SuppressUnmanagedCodeSecurity skips the per-call stack walk for unmanaged-code
	/// permission. Returns null when the block cannot be allocated. Because the size is a uint,
	/// requests above 4294967295 bytes cannot be expressed. Release the block with free.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* malloc(uint p0);

	/// <summary>
	/// Drops one reference taken by LoadLibraryA, LoadLibraryW or LoadLibraryExW. The module
	/// unloads only when its count reaches zero, and function pointers into it become invalid then.
	/// Returns nonzero on success.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int FreeLibrary(HINSTANCE__* p0);

	/// <summary>
	/// Narrow-character registry read: p1 (the subkey) and p2 (the value name) are ANSI sbyte
	/// strings. p6 is in/out: on entry it holds the size of p5 in bytes, and on return the bytes
	/// written or needed. A buffer that is too small returns ERROR_MORE_DATA (234) instead of
	/// truncating.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegGetValueA(HKEY__* p0, sbyte* p1, sbyte* p2, uint p3, uint* p4, void* p5, uint* p6);

	/// <summary>
	/// Sets a VARIANT to VT_EMPTY without freeing anything, so use it only on fresh storage; on a
	/// VARIANT that holds a BSTR or an interface it leaks that content.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void VariantInit(tagVARIANT* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void free(void* p0);

	/// <summary>
	/// Returns null on success and the same pointer on failure, the reverse of most calls here.
	/// Memory from LocalAlloc and the ACL built by SetEntriesInAclW are released through it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* LocalFree(void* p0);

	/// <summary>
	/// Raises a native C++ exception with p0 as the thrown object and p1 describing its type. It
	/// does not return, so code after the call never runs.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// PreserveSig keeps the native signature exactly as declared, with no HRESULT-to-exception
	/// translation by the runtime.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* AllocateMemory(uint p0);

	/// <summary>
	/// Narrow-path loader. Returns null on failure, and GetLastError gives the reason. Each
	/// successful load adds a reference that FreeLibrary must later drop.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HINSTANCE__* LoadLibraryA(sbyte* p0);

	/// <summary>
	/// exception_ptr storage is reference counted: __ExceptionPtrCopy adds a reference, and this
	/// call drops one, so each copy needs its own destroy.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __ExceptionPtrDestroy(void* p0);

	/// <summary>
	/// Clears p0 before copying p1 into it, so p0 must already be initialized, for example with
	/// VariantInit. BSTRs are duplicated and interfaces get AddRef. Returns an HRESULT that is
	/// negative on failure.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0, uint p1);

	/// <summary>
	/// Copies message data from p0 into p1; each copy then owns its own text, which must be
	/// released with __std_exception_destroy.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* __std_search_1(void* p0, void* p1, void* p2, uint p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RaiseLengthError(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __ExceptionPtrCopy(void* p0, void* p1);

	/// <summary>
	/// The @ prefix lets C# use the keyword new as a member name. The uint size caps one request at
	/// 4294967295 bytes, and memory from it goes back through delete, never free.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* @new(uint p0);

	/// <summary>
	/// Reports an invalid CRT parameter and ends the process without returning. The three
	/// wide-string arguments may be null.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _invoke_watson(char* p0, char* p1, char* p2, uint p3, uint p4);

	/// <summary>
	/// Turns the HRESULT p0 into a thrown native COM error, so control does not return to the
	/// caller.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _com_issue_error(int p0);

	/// <summary>
	/// Stays correct when source p1 and destination p0 overlap. p2 counts bytes, not characters, so
	/// copying 10 wide characters needs p2 = 20.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* memmove(void* p0, void* p1, uint p2);

	/// <summary>
	/// One of two FreeBlock overloads: this one also takes a byte count p1, while the one further
	/// down takes only the pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void FreeBlock(void* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __std_exception_destroy(__std_exception_data* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int InitCriticalSectionEx(_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);

	/// <summary>
	/// ConstructComModule, TermComModule and DestroyComModule all take caller-provided
	/// CAtlComModule storage, and that storage must stay alive across every call that receives it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.CAtlComModule* ConstructComModule(ATL.CAtlComModule* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyComModule(ATL.CAtlComModule* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TermComModule(ATL.CAtlComModule* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint AllocateHandle(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.NativeValueHolder* AssignString(ATL.NativeValueHolder* p0, ATL.CSimpleStringW* p1);

	/// <summary>
	/// AppendString has three overloads chosen by pointer type: char* is 16-bit UTF-16 text, sbyte*
	/// is 8-bit text, and NativeValueHolder* is another holder.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.NativeValueHolder* AppendString(ATL.NativeValueHolder* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.NativeValueHolder* AppendString(ATL.NativeValueHolder* p0, ATL.NativeValueHolder* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyString(ATL.NativeValueHolder* p0);

	/// <summary>
	/// Each ConstructString overload fills caller-owned storage at p0 and returns a pointer of the
	/// same type. The argument types pick the overload: sbyte* selects narrow source text and char*
	/// selects wide text.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.NativeValueHolder* ConstructString(ATL.NativeValueHolder* p0, char* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.NativeValueHolder* ConstructString(ATL.NativeValueHolder* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.NativeValueHolder* ConstructString(ATL.NativeValueHolder* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.NativeValueHolder* ConstructString(ATL.NativeValueHolder* p0, ATL.NativeValueHolder* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.NativeValueHolder* ConstructString(ATL.NativeValueHolder* p0);

	/// <summary>
	/// [return: MarshalAs(UnmanagedType.U1)] reads a one-byte native bool. The default four-byte
	/// BOOL marshalling could read stray upper bits and report true.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool IsStringEmpty(ATL.CSimpleStringW* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ClearString(ATL.CSimpleStringW* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* GetStringBuffer(ATL.CSimpleStringW* p0);

	/// <summary>
	/// Returns the index of the first character of p0 that also appears in p1, or p0's length when
	/// there is none. For example, p0 "ab;c" with p1 ";" gives 2.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint wcscspn(char* p0, char* p1);

	/// <summary>
	/// p1 is p0's capacity in characters including the terminator, and p3 is the most characters to
	/// copy. Copying all five characters of "hello" into capacity 5 fails, because 6 are needed.
	/// Returns 0 or an errno value, and on an error p0 is left empty.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int wcsncpy_s(char* p0, uint p1, char* p2, uint p3);

	/// <summary>
	/// Call it with p2 = 0, 1, 2 and so on until it returns ERROR_NO_MORE_ITEMS (259). p1 must be
	/// 0, and p3 must hold 39 characters: a 38-character braced GUID plus the terminator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint MsiEnumRelatedProductsW(char* p0, uint p1, uint p2, char* p3);

	/// <summary>
	/// Call it first with p5 = 0 to get the byte count needed, then again with a buffer of that
	/// size. With p3 = -1 the count includes the terminator. p6 and p7 must be null for code page
	/// 65001.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	/// <summary>
	/// Returns the process default heap, the usual first argument to HeapAlloc, HeapReAlloc,
	/// HeapSize and HeapFree. That heap must never be passed to HeapDestroy.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetProcessHeap();

	/// <summary>
	/// Call it only when no thread owns or waits on the section. Afterwards the section needs
	/// InitializeCriticalSection again before reuse.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// Fails while any window of the class still exists; p1 must be the module that registered the
	/// class.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int UnregisterClassW(char* p0, HINSTANCE__* p1);

	/// <summary>
	/// Frees every block in a private heap at once. The GetProcessHeap handle is not allowed here.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int HeapDestroy(void* p0);

	/// <summary>
	/// Frees a BSTR from SysAllocStringByteLen; null is ignored. A BSTR keeps a length prefix just
	/// before p0, so an ordinary wide string must never be passed.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SysFreeString(char* p0);

	/// <summary>
	/// p1 holds the flags (HEAP_ZERO_MEMORY, 0x8, zero-fills the block) and p2 is the size in
	/// bytes. Returns null on failure unless HEAP_GENERATE_EXCEPTIONS is set.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* HeapAlloc(void* p0, uint p1, uint p2);

	/// <summary>
	/// Throws a native memory exception and does not return.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void AfxThrowMemoryException();

	/// <summary>
	/// On failure it returns null and leaves p2 valid and unchanged. Writing the result straight
	/// over the only copy of p2 therefore loses that block.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* HeapReAlloc(void* p0, uint p1, void* p2, uint p3);

	/// <summary>
	/// Reads the stored byte length without the terminator; a BSTR that holds 3 wide characters
	/// gives 6.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint SysStringByteLen(char* p0);

	/// <summary>
	/// ConstructRegUtil overloads and DestroyRegUtil share RegUtil storage. The overload further
	/// down also takes a second RegUtil, after which there are two objects, and each one needs its
	/// own destroy call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ObrotroUtility.RegUtil* ConstructRegUtil(ObrotroUtility.RegUtil* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyRegUtil(ObrotroUtility.RegUtil* p0);

	/// <summary>
	/// Throws a native OLE exception that carries the HRESULT p0; it does not return.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void AfxThrowOleException(int p0);

	/// <summary>
	/// p1 is a byte count: 5 wide characters need p1 = 10. A null p0 gives uninitialized storage of
	/// that size. Release it with SysFreeString.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* SysAllocStringByteLen(sbyte* p0, uint p1);

	/// <summary>
	/// Throws a native invalid-argument exception and does not return.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void AfxThrowInvalidArgException();

	/// <summary>
	/// Holds the calling thread's code from the last failing Win32 call. Any later call may
	/// overwrite it, so read it right after the failure, before logging or cleanup.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint GetLastError();

	/// <summary>
	/// p3 is in/out in characters, not counting the terminator. If p2 is too small it returns
	/// ERROR_MORE_DATA (234) and sets p3 to the length needed, so allocate p3 + 1 characters.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint MsiGetProductInfoW(char* p0, char* p1, char* p2, uint* p3);

	/// <summary>
	/// Returns the block size in bytes, or (SIZE_T)-1, which is 4294967295 here, on failure, so a
	/// result that large means an error and not a huge block.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint HeapSize(void* p0, uint p1, void* p2);

	/// <summary>
	/// Gives 0 both for "0" and for text with no leading number, so it cannot report a parse
	/// failure; "42abc" gives 42.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _wtoi(char* p0);

	/// <summary>
	/// Nonzero on success; p0 must be the heap that allocated p2.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int HeapFree(void* p0, uint p1, void* p2);


	/// <summary>
	/// The pointer-only FreeBlock overload; the overload above adds a byte count.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void FreeBlock(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetWindowTextValue(ATL.NativeValueHolder* p0, char* p1);

	/// <summary>
	/// Returns nonzero when the running system meets every condition in p2 for the fields selected
	/// by p1. On a mismatch it returns 0 and GetLastError gives ERROR_OLD_WIN_VERSION (1150); that
	/// is an answer, not a failed call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int VerifyVersionInfoW(_OSVERSIONINFOEXW* p0, uint p1, ulong p2);

	/// <summary>
	/// Builds the mask for VerifyVersionInfoW one field at a time: start from 0 and feed each
	/// result into the next call, for example once for the major version and once for the minor
	/// version.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern ulong VerSetConditionMask(ulong p0, uint p1, byte p2);

	/// <summary>
	/// Closes both service handles and manager handles. Close each handle from OpenServiceW before
	/// the manager handle it came from.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CloseServiceHandle(SC_HANDLE__* p0);

	/// <summary>
	/// A null p0 means the local computer, and a null p1 means the active database. Returns null on
	/// failure, often access denied when p2 asks for more rights than the caller holds.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern SC_HANDLE__* OpenSCManagerW(char* p0, char* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ObrotroUtility.GALRIZOHelper* ConstructGalrizoHelper(ObrotroUtility.GALRIZOHelper* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyGalrizoHelper(ObrotroUtility.GALRIZOHelper* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.RecordElement* GetHelperRecord(ObrotroUtility.GALRIZOHelper* p0, std.RecordElement* p1);

	/// <summary>
	/// Wide counterpart of RegGetValueA, with the same in/out byte count in p6. A string-type
	/// restriction in p3 guarantees a terminated result, which RegQueryValueExW does not.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegGetValueW(HKEY__* p0, char* p1, char* p2, uint p3, uint* p4, void* p5, uint* p6);

	/// <summary>
	/// p0 must be a live handle from OpenSCManagerW. Returns null on failure, for example with
	/// ERROR_SERVICE_DOES_NOT_EXIST (1060) for an unknown name.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern SC_HANDLE__* OpenServiceW(SC_HANDLE__* p0, char* p1, uint p2);

	/// <summary>
	/// p2 is a raw buffer of p3 bytes that must fit SERVICE_STATUS_PROCESS. If it is too small the
	/// call fails and p4 reports the size needed.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int QueryServiceStatusEx(SC_HANDLE__* p0, _SC_STATUS_TYPE p1, byte* p2, uint p3, uint* p4);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.NativeValueHolder* AssignString(ATL.NativeValueHolder* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* GetConstString(ATL.CSimpleStringW* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint __std_find_last_of_trivial_pos_2(void* p0, uint p1, void* p2, uint p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ObrotroUtility.EnvChecker* ConstructEnvChecker(ObrotroUtility.EnvChecker* p0, ObrotroUtility.EnvChecker* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyEnvChecker(ObrotroUtility.EnvChecker* p0);

	/// <summary>
	/// Takes a source RegUtil as p1; see the note on the one-argument overload about destroying
	/// each object.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ObrotroUtility.RegUtil* ConstructRegUtil(ObrotroUtility.RegUtil* p0, ObrotroUtility.RegUtil* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RaiseRangeError(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.NativeValueHolder* TrimString(ATL.NativeValueHolder* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int DeleteChars(ATL.NativeValueHolder* p0, int p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetStringLength(ATL.CSimpleStringW* p0);

	/// <summary>
	/// __CxxQueryExceptionSize and the filter, register, rethrow-detection and unregister calls
	/// below belong to the native C++ exception-handling machinery.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxDetectRethrow(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	/// <summary>
	/// Registration and unregistration bracket the handling of one native exception object; a
	/// register without its matching unregister leaves that bookkeeping unbalanced.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.NativeValueHolder* AppendString(ATL.NativeValueHolder* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleaseStringBuffer(ATL.CSimpleStringW* p0, int p1);

	/// <summary>
	/// A char* obtained from GetWritableBuffer or GetStringBuffer points into the string's own
	/// storage, so a later call that can reallocate the string leaves that pointer dangling.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* GetWritableBuffer(ATL.CSimpleStringW* p0, int p1);

	/// <summary>
	/// Returns the previous UI level, which must be kept to restore it afterwards; a null p1 leaves
	/// the owner window unchanged.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern tagINSTALLUILEVEL MsiSetInternalUI(tagINSTALLUILEVEL p0, HWND__** p1);

	/// <summary>
	/// Must run on a view from MsiDatabaseOpenViewW before MsiViewFetch. p1 is a record that
	/// supplies values for ? markers, or 0 when the query has none.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint MsiViewExecute(uint p0, uint p1);

	/// <summary>
	/// Blocks until the thread ends and stores its exit code in p1; join each thread at most once.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern _Thrd_result _Thrd_join(_Thrd_t p0, int* p1);

	/// <summary>
	/// Closes keys from RegOpenKeyExW or RegCreateKeyExW; the predefined root keys need no close.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegCloseKey(HKEY__* p0);

	/// <summary>
	/// Unlike LoadLibraryW it adds no reference, so the result must not be passed to FreeLibrary. A
	/// null p0 gives the executable's own module.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HINSTANCE__* GetModuleHandleW(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint _Thrd_id();

	/// <summary>
	/// Fails while the key still has subkeys; RegDeleteTreeW removes a whole subtree instead.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegDeleteKeyW(HKEY__* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ObrotroUtility.FileUtil* ConstructFileUtil(ObrotroUtility.FileUtil* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyFileUtil(ObrotroUtility.FileUtil* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.StringBuilderCore* GetFilePathString(ObrotroUtility.FileUtil* p0, std.StringBuilderCore* p1, char* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Cnd_do_broadcast_at_thread_exit();

	/// <summary>
	/// Opens the key if it already exists. p8 reports which case happened: REG_CREATED_NEW_KEY (1)
	/// or REG_OPENED_EXISTING_KEY (2). In both cases the handle in p7 must be closed with
	/// RegCloseKey.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegCreateKeyExW(HKEY__* p0, char* p1, uint p2, char* p3, uint p4, uint p5, _SECURITY_ATTRIBUTES* p6, HKEY__** p7, uint* p8);

	/// <summary>
	/// Ends the process without returning and without unwinding the stack.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	/// <summary>
	/// Enumerate with p1 = 0, 1, 2 and so on until ERROR_NO_MORE_ITEMS (259). p3 is in/out in
	/// characters and must be reset to the buffer capacity before each call, because every call
	/// overwrites it with the name length.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegEnumKeyExW(HKEY__* p0, uint p1, char* p2, uint* p3, uint* p4, char* p5, uint* p6, _FILETIME* p7);

	/// <summary>
	/// p3 is in/out in characters, not counting the terminator. ERROR_MORE_DATA means the buffer
	/// was too small, and p3 then holds the length needed.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint MsiFormatRecordW(uint p0, uint p1, char* p2, uint* p3);

	/// <summary>
	/// p1 is normally one of the MSIDBOPEN_ persist values, not real text. The database handle in
	/// p2 must be closed with MsiCloseHandle.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint MsiOpenDatabaseW(char* p0, char* p1, uint* p2);

	/// <summary>
	/// Returns ERROR_NO_MORE_ITEMS (259) after the last row. Each record handle placed in p1 must
	/// be closed with MsiCloseHandle.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint MsiViewFetch(uint p0, uint* p1);

	/// <summary>
	/// p5 is a byte count that includes the terminator for string types: a 5-character REG_SZ needs
	/// (5 + 1) × 2 = 12 bytes.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegSetValueExW(HKEY__* p0, char* p1, uint p2, uint p3, byte* p4, uint p5);

	/// <summary>
	/// Record fields are numbered from 1; field 0 is reserved for a format string.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint MsiRecordSetStringW(uint p0, uint p1, char* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void RaiseSystemError(int p0);

	/// <summary>
	/// Fails with ERROR_FILE_NOT_FOUND (2) when the key is missing. The access mask p3 may add
	/// KEY_WOW64_64KEY or KEY_WOW64_32KEY to choose a registry view.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegOpenKeyExW(HKEY__* p0, char* p1, uint p2, uint p3, HKEY__** p4);

	/// <summary>
	/// Closes any Msi handle: database, view, record or package. Closing 0 does nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint MsiCloseHandle(uint p0);

	/// <summary>
	/// p0 is the number of fields, which are numbered 1 to p0, plus field 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint MsiCreateRecord(uint p0);

	/// <summary>
	/// p0 may be a package path or a product code. The package handle in p2 must be closed with
	/// MsiCloseHandle.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint MsiOpenPackageExW(char* p0, uint p1, uint* p2);

	/// <summary>
	/// p1 is the path of the transform; p2 selects error conditions to ignore, with 0 reporting
	/// them all.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint MsiDatabaseApplyTransformW(uint p0, char* p1, int p2);

	/// <summary>
	/// For a string field it returns the length in characters, not counting the terminator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint MsiRecordDataSize(uint p0, uint p1);

	/// <summary>
	/// p5 is in/out in bytes. Stored strings may lack a terminator, so the caller must add one
	/// rather than trust the data.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);

	/// <summary>
	/// p3 is in/out in characters, not counting the terminator: a 10-character field needs p3 = 11
	/// on entry, or the call returns ERROR_MORE_DATA (234) with p3 set to 10.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint MsiRecordGetStringW(uint p0, uint p1, char* p2, uint* p3);

	/// <summary>
	/// p1 is an SQL query. The view needs MsiViewExecute before any fetch and MsiCloseHandle
	/// afterwards.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint MsiDatabaseOpenViewW(uint p0, char* p1, uint* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.NativeValueHolder* TrimEnd(ATL.NativeValueHolder* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int FindSubstring(ATL.NativeValueHolder* p0, char* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int FindSubstring(ATL.NativeValueHolder* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ObrotroUtility.EnvChecker* ConstructEnvChecker(ObrotroUtility.EnvChecker* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CheckSecurityToken(ObrotroUtility.EnvChecker* p0, IGalretiaSecurityTokenApiWrapper* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern GalretiaSecurityTokenApiWrapper* ConstructSecurityTokenWrapper(GalretiaSecurityTokenApiWrapper* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.NativeValueHolder* TokenizeString(ATL.NativeValueHolder* p0, ATL.NativeValueHolder* p1, char* p2, int* p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.IAtlStringMgr* GetStringManager(ATL.NativeValueHolder* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.NativeValueHolder* ConstructString(ATL.NativeValueHolder* p0, ATL.IAtlStringMgr* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ConcatenateStrings(ATL.CSimpleStringW* p0, char* p1, int p2, char* p3, int p4);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WriteSecureValue(char* p0);

	/// <summary>
	/// p2 is a CSIDL folder code, and a nonzero p3 creates the folder if it is missing. p1 must
	/// hold 260 characters. Returns nonzero on success.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SHGetSpecialFolderPathW(HWND__* p0, char* p1, int p2, int p3);

	/// <summary>
	/// Returns 0 on success and fails when p1 already exists; MoveFileExW with replace flags is the
	/// overwriting alternative.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _wrename(char* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ObrotroUtility.ProcessExecution* ConstructProcessExecution(ObrotroUtility.ProcessExecution* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyProcessExecution(ObrotroUtility.ProcessExecution* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint ExecuteProcess(ObrotroUtility.ProcessExecution* p0, char* p1, char* p2, int p3, uint p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WriteRegistryValue(ObrotroUtility.RegUtil* p0, HKEY__* p1, std.StringBuilderCore* p2, std.StringBuilderCore* p3, std.StringBuilderCore* p4, std.StringBuilderCore* p5, uint p6, uint p7);

	/// <summary>
	/// p1 is p0's total capacity in characters. The existing text, the added text and the
	/// terminator must all fit: capacity 10 holding "abcd" can take at most 5 more characters.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int wcscat_s(char* p0, uint p1, char* p2);

	/// <summary>
	/// p1 is p0's capacity in characters including the terminator; returns 0 or an errno value.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int wcscpy_s(char* p0, uint p1, char* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int FindClose(void* p0);

	/// <summary>
	/// Returns INVALID_HANDLE_VALUE, not null, on failure. A valid handle continues with
	/// FindNextFileW and is closed with FindClose, never CloseHandle.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* FindFirstFileW(char* p0, _WIN32_FIND_DATAW* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern _Cvtvec* GetConversionVector(std._Locinfo* p0, _Cvtvec* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ushort* GetDayNames(std._Locinfo* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ushort* GetMonthNames(std._Locinfo* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroySimpleString(ATL.CSimpleStringW* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.CSimpleStringW* ConstructSimpleString(ATL.CSimpleStringW* p0, ATL.IAtlStringMgr* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.IAtlStringMgr* AfxGetStringManager();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void RaiseAllocationError();

	/// <summary>
	/// Zero-fills p0 × p1 bytes and returns null if that product overflows or memory runs out;
	/// release with free.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* calloc(uint p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ReplaceSubstring(ATL.NativeValueHolder* p0, char* p1, char* p2);

	/// <summary>
	/// For a directory it returns FILE_ATTRIBUTE_DIRECTORY (16), so compare the result against
	/// zero, not against 1.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int PathIsDirectoryW(char* p0);

	/// <summary>
	/// Returns a pointer into p0 just past the root, for example at "Windows" in "C:\Windows".
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* PathSkipRootW(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void GetLocalTime(_SYSTEMTIME* p0);

	/// <summary>
	/// Edits p0 in place to keep only the last component, so "C:\dir\a.txt" becomes "a.txt".
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PathStripPathW(char* p0);

	/// <summary>
	/// Writes the combined path back into p0, which must hold 260 characters; returns 0 when the
	/// result would not fit.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int PathAppendW(char* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CheckEnvironment(ObrotroUtility.EnvChecker* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void LogMessage(ObrotroUtility.GALRIZOHelper* p0, uint p1, char* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void OutputDebugStringW(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int PathFileExistsW(char* p0);

	/// <summary>
	/// Returns INVALID_FILE_ATTRIBUTES (0xFFFFFFFF) when the path cannot be read. Test for that
	/// first, or every attribute bit will look set.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint GetFileAttributesW(char* p0);

	/// <summary>
	/// Returns the length written, not counting the terminator. A value larger than p0 means the
	/// buffer was too small and gives the size needed. The path ends with a backslash.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint GetTempPathW(uint p0, char* p1);

	/// <summary>
	/// Removes only the last extension, in place: "a.tar.gz" becomes "a.tar".
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PathRemoveExtensionW(char* p0);

	/// <summary>
	/// Must run before any EnterCriticalSection on the same structure.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// Each EnterCriticalSection needs one matching call here on the same thread, error paths
	/// included, or other threads block forever.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fclose(_iobuf* p0);

	/// <summary>
	/// p0 must hold 260 characters and may be the same buffer as p1; returns null on failure.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* PathCombineW(char* p0, char* p1, char* p2);

	/// <summary>
	/// When the path does not fit, it truncates and returns exactly p2, so a result equal to the
	/// capacity means retry with a larger buffer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint GetModuleFileNameW(HINSTANCE__* p0, char* p1, uint p2);

	/// <summary>
	/// p0 is the path, p1 a mode string and p2 the sharing flag. Returns null on failure; the
	/// stream must be closed with fclose.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern _iobuf* _wfsopen(char* p0, char* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// Edits p0 in place: "C:\dir\file" becomes "C:\".
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int PathStripToRootW(char* p0);

	/// <summary>
	/// Creates only the last component. Fails with ERROR_ALREADY_EXISTS (183) when the directory
	/// exists, or ERROR_PATH_NOT_FOUND (3) when a parent is missing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CreateDirectoryW(char* p0, _SECURITY_ATTRIBUTES* p1);

	/// <summary>
	/// Reads at most p1 characters, so an unterminated buffer of capacity 8 gives 8 instead of
	/// reading past its end.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint wcsnlen(char* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* __std_search_2(void* p0, void* p1, void* p2, uint p3);

	/// <summary>
	/// Takes and returns an int; only values in the unsigned char range or EOF are defined.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int tolower(int p0);

	/// <summary>
	/// Runs registered exit handlers and flushes CRT streams, then ends the process without
	/// returning.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void exit(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegDeleteValueW(HKEY__* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.NativeValueHolder* TrimStart(ATL.NativeValueHolder* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.NativeValueHolder* LeftPart(ATL.NativeValueHolder* p0, ATL.NativeValueHolder* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.NativeValueHolder* RightPart(ATL.NativeValueHolder* p0, ATL.NativeValueHolder* p1, int p2);

	/// <summary>
	/// MarshalAs U2 passes the char as a 16-bit value that matches wchar_t; without it a char
	/// parameter may be marshalled as a single ANSI byte.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int FindChar(ATL.NativeValueHolder* p0, [MarshalAs(UnmanagedType.U2)] char p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void AppendToString(ATL.CSimpleStringW* p0, char* p1);

	/// <summary>
	/// p1 is reserved and must be null. Flags in p2 such as LOAD_LIBRARY_SEARCH_SYSTEM32 narrow
	/// where the file is searched for.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HINSTANCE__* LoadLibraryExW(char* p0, void* p1, uint p2);

	/// <summary>
	/// Fails when the process already has a console.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int AllocConsole();

	/// <summary>
	/// A nonzero p2 makes the call fail when p1 already exists instead of overwriting it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CopyFileW(char* p0, char* p1, int p2);

	/// <summary>
	/// MOVEFILE_REPLACE_EXISTING (1) overwrites the target. MOVEFILE_DELAY_UNTIL_REBOOT (4) queues
	/// the move for the next start and needs administrative rights.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int MoveFileExW(char* p0, char* p1, uint p2);

	/// <summary>
	/// p2 counts characters, not bytes; p3 receives the number written.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WriteConsoleW(void* p0, void* p1, uint p2, uint* p3, void* p4);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HINSTANCE__* LoadLibraryW(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void GetSystemInfo(_SYSTEM_INFO* p0);

	/// <summary>
	/// Fails on a read-only file or a directory; returns nonzero on success.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int DeleteFileW(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetRegistryValue(ObrotroUtility.RegUtil* p0, char* p1, char* p2, uint p3, byte* p4, uint p5);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.RecordElement* ConstructRecordElement(std.RecordElement* p0, std.StringBuilderCore* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyDeviceUtility(ObrotroUtility.DeviceUtilityFunctions* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ObrotroUtility.DeviceUtilityFunctions* ConstructDeviceUtility(ObrotroUtility.DeviceUtilityFunctions* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void LogDeviceMessage(ObrotroUtility.DeviceUtilityFunctions* p0, char* p1, int p2);

	/// <summary>
	/// MarshalAs U1 sends the bool as one byte to match a native one-byte bool parameter.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int QueryDeviceState(ObrotroUtility.DeviceUtilityFunctions* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	/// <summary>
	/// Fill order: GetFileVersionInfoSizeW gives the byte count, the caller allocates that many
	/// bytes, this call fills them, and VerQueryValueW reads from them.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetFileVersionInfoW(char* p0, uint p1, uint p2, void* p3);

	/// <summary>
	/// p2 counts characters, not bytes; p3 receives the number read.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ReadConsoleW(void* p0, void* p1, uint p2, uint* p3, _CONSOLE_READCONSOLE_CONTROL* p4);

	/// <summary>
	/// Overwrites each character up to the terminator with p2, within capacity p1.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _wcsset_s(char* p0, uint p1, [MarshalAs(UnmanagedType.U2)] char p2);

	/// <summary>
	/// Edits p0 in place, so "C:\dir\a.txt" becomes "C:\dir"; returns nonzero only when something
	/// was removed.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int PathRemoveFileSpecW(char* p0);

	/// <summary>
	/// Reverses p0 in place and returns p0.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* _wcsrev(char* p0);

	/// <summary>
	/// The pointer placed in p2 points inside the version buffer, so it stays valid only while that
	/// buffer is alive.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int VerQueryValueW(void* p0, char* p1, void** p2, uint* p3);

	/// <summary>
	/// Fails unless the directory is empty.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RemoveDirectoryW(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetStdHandle(uint p0);

	/// <summary>
	/// Returns 0 with ERROR_NO_MORE_FILES (18) after the last entry; p1 is overwritten on each
	/// call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int FindNextFileW(void* p0, _WIN32_FIND_DATAW* p1);

	/// <summary>
	/// Returns 0 when the file has no version resource; p1 is set to zero.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint GetFileVersionInfoSizeW(char* p0, uint* p1);

	/// <summary>
	/// Enumerates like RegEnumKeyExW, but both p3 (in characters) and p7 (in bytes) must be reset
	/// to their capacities before each call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegEnumValueW(HKEY__* p0, uint p1, char* p2, uint* p3, uint* p4, uint* p5, byte* p6, uint* p7);

	/// <summary>
	/// Mode 0 tests only that the path exists; returns 0 when access is allowed and -1 otherwise.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _waccess(char* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool IsStreamGood(std.ios_base* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetStreamState(std.ios_base* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long StreamWidth(std.ios_base* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long StreamWidth(std.ios_base* p0, long p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyOutputStream(std.gj* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyStreamBuffer(std.gl* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyFileStream(std.gm* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.NativeValueHolder* AppendChar(ATL.NativeValueHolder* p0, [MarshalAs(UnmanagedType.U2)] char p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetCharAt(ATL.CSimpleStringW* p0, int p1, [MarshalAs(UnmanagedType.U2)] char p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* GetWritableBuffer(ATL.CSimpleStringW* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void AppendToString(ATL.CSimpleStringW* p0, ATL.CSimpleStringW* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.gj* ConstructOutputStream(std.gj* p0, std.gl* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* GetReadBegin(std.gl* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetWritePointers(std.gl* p0, sbyte* p1, sbyte* p2, sbyte* p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* GetReadNext(std.gl* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetReadPointers(std.gl* p0, sbyte* p1, sbyte* p2, sbyte* p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void BumpPointer(std.gl* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* GetReadEnd(std.gl* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* GetWriteBegin(std.gl* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* GetWriteNext(std.gl* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* GetWriteEnd(std.gl* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long PutChars(std.gl* p0, sbyte* p1, long p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int PutChar(std.gl* p0, sbyte p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.gm* ConstructFileStream(std.gm* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte GetFillChar(std.gm* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.gl* GetStreamBuffer(std.gm* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetStreamState(std.gm* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.NativeValueHolder* ConstructString(ATL.NativeValueHolder* p0, sbyte* p1, ATL.IAtlStringMgr* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.gj* ConstructOutputStream(std.gj* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void FlushOutputStream(std.gj* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetWritePointers(std.gl* p0, sbyte* p1, sbyte* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.gl* ConstructStreamBuffer(std.gl* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.gj* GetOutputStream(std.gm* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* GetReadPrevious(std.gl* p0);

	/// <summary>
	/// While the process runs, p1 receives STILL_ACTIVE (259), so a process that really exits with
	/// 259 looks as if it is still running; waiting with WaitForSingleObject first removes the
	/// doubt.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetExitCodeProcess(void* p0, uint* p1);

	/// <summary>
	/// p1 becomes nonzero only for a 32-bit process on 64-bit Windows.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int IsWow64Process(void* p0, int* p1);

	/// <summary>
	/// p1 is the command line and must be writable memory, because the call may change it. On
	/// success p9 holds a process handle and a thread handle, and both must be closed with
	/// CloseHandle.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CreateProcessW(char* p0, char* p1, _SECURITY_ATTRIBUTES* p2, _SECURITY_ATTRIBUTES* p3, int p4, uint p5, void* p6, char* p7, _STARTUPINFOW* p8, _PROCESS_INFORMATION* p9);

	/// <summary>
	/// p6 is in/out in characters, with ERROR_MORE_DATA (234) when p5 is too small.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint MsiSourceListGetInfoW(char* p0, char* p1, tagMSIINSTALLCONTEXT p2, uint p3, char* p4, char* p5, uint* p6);

	/// <summary>
	/// p1 is a property string. ERROR_SUCCESS_REBOOT_REQUIRED (3010) means the install succeeded
	/// but needs a restart; it is not a failure.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint MsiInstallProductW(char* p0, char* p1);

	/// <summary>
	/// Nonzero on success. Pseudo-handles from GetCurrentProcess need no call here.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CloseHandle(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ObrotroUtility.CEBHelper* ConstructCebHelper(ObrotroUtility.CEBHelper* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyCebHelper(ObrotroUtility.CEBHelper* p0);

	/// <summary>
	/// The one-byte return marshalling matches a native bool, as with the other U1 returns.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool IsCebInstalled(ObrotroUtility.CEBHelper* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool IsCebEnabled(ObrotroUtility.CEBHelper* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.bkg* GetInstalledList(ObrotroUtility.GALRIZOHelper* p0, std.bkg* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern InstalledPackages GetInstalledPackages(ObrotroUtility.GALRIZOHelper* p0);

	/// <summary>
	/// The return value and both bool parameters use one-byte marshalling; p2 points at a single
	/// byte, the size of a C# bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool CheckFile(ObrotroUtility.FileUtil* p0, char* p1, bool* p2, [MarshalAs(UnmanagedType.U1)] bool p3, [MarshalAs(UnmanagedType.U1)] bool p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint RunProcess(ObrotroUtility.ProcessExecution* p0, std.StringBuilderCore* p1, std.StringBuilderCore* p2, std.StringBuilderCore* p3, std.StringBuilderCore* p4, int p5, uint p6);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ReadRegistryValue(ObrotroUtility.RegUtil* p0, std.StringBuilderCore* p1, std.StringBuilderCore* p2, std.StringBuilderCore* p3, [MarshalAs(UnmanagedType.U1)] bool p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.StringBuilderCore* ConstructFromRecord(std.StringBuilderCore* p0, std.RecordElement* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void WriteDeviceLog(ObrotroUtility.DeviceUtilityFunctions* p0, char* p1, int p2);

	/// <summary>
	/// p1 is the install level, p2 the target state, and p3 a property string; as with
	/// MsiInstallProductW, 3010 means success with a restart pending.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint MsiConfigureProductExW(char* p0, int p1, tagINSTALLSTATE p2, char* p3);

	/// <summary>
	/// p0 is in milliseconds; 0 gives up the rest of the time slice.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint p0);

	/// <summary>
	/// p0 selects INSTALLLOGMODE flags, p1 the log path and p2 attributes such as append. The
	/// setting applies to later installs in this process.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint MsiEnableLogW(uint p0, char* p1, uint p2);

	/// <summary>
	/// Returns an HRESULT, so success is 0 and failure is negative, unlike the BOOL from
	/// SHGetSpecialFolderPathW; p4 needs 260 characters.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SHGetFolderPathW(HWND__* p0, int p1, void* p2, uint p3, char* p4);

	/// <summary>
	/// p1 is in milliseconds, with 0xFFFFFFFF meaning no limit. Returns WAIT_OBJECT_0 (0),
	/// WAIT_TIMEOUT (258) or WAIT_FAILED.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint WaitForSingleObject(void* p0, uint p1);

	/// <summary>
	/// When a mutex named p2 already exists it still returns a handle and sets GetLastError to
	/// ERROR_ALREADY_EXISTS (183), so read the error even on success.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* CreateMutexW(_SECURITY_ATTRIBUTES* p0, int p1, char* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool IsElevated();

	/// <summary>
	/// Returns null on failure and leaves p0 unchanged; bytes beyond the old size are zeroed.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* _recalloc(void* p0, uint p1, uint p2);

	/// <summary>
	/// Returns a pseudo-handle that works only inside this process and needs no CloseHandle.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetCurrentProcess();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint MsiSourceListClearAllW(char* p0, char* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ProcessPath(ObrotroUtility.FileUtil* p0, std.StringBuilderCore* p1, int p2, int p3, int p4, int p5);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint GetWindowsDirectoryW(char* p0, uint p1);

	/// <summary>
	/// p1 is the free bytes available to the caller, which can be smaller than p3, the total free
	/// bytes, when quotas apply. p0 may be any directory on the volume.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetDiskFreeSpaceExW(char* p0, _ULARGE_INTEGER* p1, _ULARGE_INTEGER* p2, _ULARGE_INTEGER* p3);

	/// <summary>
	/// p3 is in/out in characters; the process handle needs PROCESS_QUERY_LIMITED_INFORMATION
	/// access.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int QueryFullProcessImageNameW(void* p0, uint p1, char* p2, uint* p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint GetCurrentProcessId();

	/// <summary>
	/// The dwSize field of p1 must be set to the structure size before this first call, or the call
	/// fails.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int Process32FirstW(void* p0, tagPROCESSENTRY32W* p1);

	/// <summary>
	/// Repeat until it returns 0 with ERROR_NO_MORE_FILES (18).
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int Process32NextW(void* p0, tagPROCESSENTRY32W* p1);

	/// <summary>
	/// TH32CS_SNAPPROCESS (2) with p1 = 0 captures every process. Returns INVALID_HANDLE_VALUE on
	/// failure, and the snapshot is closed with CloseHandle.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* CreateToolhelp32Snapshot(uint p0, uint p1);

	/// <summary>
	/// Returns null on failure, not INVALID_HANDLE_VALUE; a nonzero p1 makes the handle
	/// inheritable. Close it with CloseHandle.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* OpenProcess(uint p0, int p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.NativeValueHolder* ConcatString(ATL.NativeValueHolder* p0, ATL.NativeValueHolder* p1, char* p2);

	/// <summary>
	/// Turns a privilege name into the LUID needed in a TOKEN_PRIVILEGES entry for
	/// AdjustTokenPrivileges; a null p0 means the local system.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int LookupPrivilegeValueW(char* p0, char* p1, _LUID* p2);

	/// <summary>
	/// Frees buffers that Net calls allocate, such as the name from NetGetJoinInformation.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint NetApiBufferFree(void* p0);

	/// <summary>
	/// Can return nonzero yet enable nothing, in which case GetLastError is ERROR_NOT_ALL_ASSIGNED
	/// (1300); success needs a nonzero result and that check. The token must be opened with
	/// TOKEN_ADJUST_PRIVILEGES.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int AdjustTokenPrivileges(void* p0, int p1, _TOKEN_PRIVILEGES* p2, uint p3, _TOKEN_PRIVILEGES* p4, uint* p5);

	/// <summary>
	/// p1 says how many of the eight sub-authority values p2 to p9 are used. The SID placed in p10
	/// must be released with FreeSid.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int AllocateAndInitializeSid(_SID_IDENTIFIER_AUTHORITY* p0, byte p1, uint p2, uint p3, uint p4, uint p5, uint p6, uint p7, uint p8, uint p9, void** p10);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint GetUserDefaultLCID();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern GalretiaRegistryUtilApiWrapper* ConstructRegistryWrapper(GalretiaRegistryUtilApiWrapper* p0);

	/// <summary>
	/// With p3 = 0 it returns the size needed in characters, including the terminator; 0 means
	/// failure.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetLocaleInfoW(uint p0, uint p1, char* p2, int p3);

	/// <summary>
	/// The token handle in p2 must be closed with CloseHandle.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int OpenProcessToken(void* p0, uint p1, void** p2);

	/// <summary>
	/// Only for SIDs from AllocateAndInitializeSid; returns null on success.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* FreeSid(void* p0);

	/// <summary>
	/// A null p0 checks the calling thread's effective token. p2 is set nonzero when SID p1 is
	/// present and enabled; the return value only reports whether the check ran.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CheckTokenMembership(void* p0, void* p1, int* p2);

	/// <summary>
	/// SeShutdownPrivilege must be enabled first through LookupPrivilegeValueW and
	/// AdjustTokenPrivileges. p2 is a timeout in seconds, p3 forces applications closed, p4
	/// restarts instead of powering off, and p5 is the reason code.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int InitiateSystemShutdownExW(char* p0, char* p1, uint p2, int p3, int p4, uint p5);

	/// <summary>
	/// Returns 0 on success; the name in p1 must be freed with NetApiBufferFree.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint NetGetJoinInformation(char* p0, char** p1, _NETSETUP_JOIN_STATUS* p2);

	/// <summary>
	/// Counts milliseconds and wraps to 0 after 2^32 ms, about 49.7 days. Compute elapsed time as
	/// now minus start in unsigned arithmetic: start 4294967000 and now 200 give 496 ms.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint GetTickCount();

	/// <summary>
	/// SERVICE_CONTROL_STOP (1) asks a service to stop, but the call returns before the service has
	/// stopped, so poll its state with QueryServiceStatusEx.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ControlService(SC_HANDLE__* p0, uint p1, _SERVICE_STATUS* p2);

	/// <summary>
	/// Returns 0 for text that is equal ignoring case, and a negative or positive value otherwise;
	/// the result is not a bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _wcsicmp(char* p0, char* p1);

	/// <summary>
	/// Call it first with p3 = 0: it fails with ERROR_INSUFFICIENT_BUFFER (122) and p4 gives the
	/// size, then call again with a buffer of that size.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetTokenInformation(void* p0, _TOKEN_INFORMATION_CLASS p1, void* p2, uint p3, uint* p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void LogHelperMessage(ObrotroUtility.GALRIZOHelper* p0, char* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int PerformInstall(ObrotroUtility.GALRIZOHelper* p0, _INSTALL_TYPE p1, char* p2, int p3);

	/// <summary>
	/// Adds two quote characters when the path contains a space, so p0 needs that much spare room
	/// within 260 characters.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int PathQuoteSpacesW(char* p0);

	/// <summary>
	/// Returns an install state, not an error code. p3 is in/out in characters, and p2 may be null
	/// to ask only for the state.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern tagINSTALLSTATE MsiGetComponentPathW(char* p0, char* p1, char* p2, uint* p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint GetDllDirectoryW(uint p0, char* p1);

	/// <summary>
	/// A null p0 restores the default DLL search order. The setting is process-wide, so read the
	/// old value with GetDllDirectoryW to restore it later.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetDllDirectoryW(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* FindLastChar(char* p0, [MarshalAs(UnmanagedType.U2)] char p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint KillProcesses(ObrotroUtility.ProcessExecution* p0, PROCESS_KILL_OPTION p1, std.ProcessList* p2, int p3, std.StringBuilderCore* p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WaitForProcessExit(ObrotroUtility.ProcessExecution* p0, std.ProcessList* p1, ProcessManager.WorkspaceProcessExitOptions* p2);

	/// <summary>
	/// Returns 0 for a null pointer instead of failing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int lstrlenW(char* p0);

	/// <summary>
	/// A null p2 deletes key p1, and a null p1 deletes the whole section p0; p3 is the file path.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WritePrivateProfileStringW(char* p0, char* p1, char* p2, char* p3);

	/// <summary>
	/// Valid only on a thread where CoInitialize succeeded. Returns an HRESULT, and the interface
	/// in p4 must be released through its own Release method.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CoCreateInstance(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);

	/// <summary>
	/// Each successful CoInitialize, including one that returns S_FALSE (1) because COM was already
	/// set up, needs one matching call here on the same thread.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void CoUninitialize();

	/// <summary>
	/// p0 is reserved and must be null.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CoInitialize(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ObrotroUtility.ImageUtility* ConstructImageUtility(ObrotroUtility.ImageUtility* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyImageUtility(ObrotroUtility.ImageUtility* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SaveIconImage(ObrotroUtility.ImageUtility* p0, char* p1, HICON__* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyBrandingHelper(ObrotroBranding.ObrotroBrandingHelperLib* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ObrotroBranding.ObrotroBrandingHelperLib* ConstructBrandingHelper(ObrotroBranding.ObrotroBrandingHelperLib* p0);

	/// <summary>
	/// MarshalAs U1 sends the bool as one byte to match the native parameter.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void InitializeBranding(ObrotroBranding.ObrotroBrandingHelperLib* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetBrandImage(ObrotroBranding.ObrotroBrandingHelperLib* p0, ImageType p1, int p2, int p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern BrandPersonalizationDllStatus GetPersonalizationStatus(ObrotroBranding.ObrotroBrandingHelperLib* p0);

	/// <summary>
	/// p2 may be KEY_WOW64_64KEY or KEY_WOW64_32KEY to choose the registry view, and p3 must be 0.
	/// Like RegDeleteKeyW, it fails while subkeys remain.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegDeleteKeyExW(HKEY__* p0, char* p1, uint p2, uint p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int DeleteRegistryKey(ObrotroUtility.RegUtil* p0, char* p1, char* p2);

	/// <summary>
	/// Fails at once when no pipe with that name exists; p1 is a timeout in milliseconds.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WaitNamedPipeW(char* p0, uint p1);

	/// <summary>
	/// Returns CRT-owned data that a later locale change may overwrite; it must not be freed.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern lconv* localeconv();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0);

	/// <summary>
	/// Returns INVALID_HANDLE_VALUE, not null, on failure; close the handle with CloseHandle.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* CreateFileW(char* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

	/// <summary>
	/// Returns nonzero when the sign bit is set, including for negative zero.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int _dsign(double p0);

	/// <summary>
	/// A null p4 means synchronous I/O; p3 receives the bytes written.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

	/// <summary>
	/// Classifies the double that p0 points to, for example as NaN, infinite or normal.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern short _dtest(double* p0);

	/// <summary>
	/// A nonzero return with 0 bytes in p3 on a file handle means end of file.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool IsStreamFailed(std.ios_base* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyWideOutputStream(std.gf* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyWideStreamBuffer(std.gg* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyWideFileStream(std.gh* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.gf* ConstructWideOutputStream(std.gf* p0, std.gg* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* GetWideReadBegin(std.gg* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetWideWritePointers(std.gg* p0, char* p1, char* p2, char* p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* GetWideReadNext(std.gg* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetWideReadPointers(std.gg* p0, char* p1, char* p2, char* p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void BumpWidePointer(std.gg* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* GetWideReadEnd(std.gg* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* GetWideWriteBegin(std.gg* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* GetWideWriteNext(std.gg* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* GetWideWriteEnd(std.gg* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.gh* ConstructWideFileStream(std.gh* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetWideWritePointers(std.gg* p0, char* p1, char* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ushort PeekWideChar(std.gg* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ushort NextWideChar(std.gg* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ushort BumpWideChar(std.gg* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.gg* ConstructWideStreamBuffer(std.gg* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.gg* GetWideStreamBuffer(std.gh* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetWideStreamState(std.gh* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	/// <summary>
	/// Both the return value and p1 use one-byte bool marshalling.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PrepareWideOutput(std.gf* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	/// <summary>
	/// p0 must first be set up by InitializeSecurityDescriptor. When p1 is nonzero and p2 is null
	/// the result is a null DACL, which grants full access to everyone.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetSecurityDescriptorDacl(void* p0, int p1, _ACL* p2, int p3);

	/// <summary>
	/// p1 selects which parts of p2 to apply, for example DACL_SECURITY_INFORMATION (4).
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetFileSecurityW(char* p0, uint p1, void* p2);

	/// <summary>
	/// Frees buffers from WTSQuerySessionInformationW.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void WTSFreeMemory(void* p0);

	/// <summary>
	/// p0 is the number of entries in p1, and p2 is an existing ACL to merge with, or null. The new
	/// ACL in p3 is freed with LocalFree. Returns 0 on success.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint SetEntriesInAclW(uint p0, _EXPLICIT_ACCESS_W* p1, _ACL* p2, _ACL** p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.StringBuilderCore* GetRegistryString(ObrotroUtility.RegUtil* p0, std.StringBuilderCore* p1, std.StringBuilderCore* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RemoveRegistryValue(ObrotroUtility.RegUtil* p0, char* p1, char* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyRegistryWrapper(GalretiaRegistryUtilApiWrapper* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int OpenRegistryKey(GalretiaRegistryUtilApiWrapper* p0, HKEY__* p1, char* p2, uint p3, uint p4, HKEY__** p5);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetRegistryValue(GalretiaRegistryUtilApiWrapper* p0, HKEY__* p1, char* p2, char* p3, uint p4, uint* p5, void* p6, uint* p7);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetRegistryKeyValue(GalretiaRegistryUtilApiWrapper* p0, HKEY__* p1, char* p2, uint p3, uint p4, byte* p5, uint p6);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CloseRegistryKey(GalretiaRegistryUtilApiWrapper* p0, HKEY__* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int DeleteRegistryValue(GalretiaRegistryUtilApiWrapper* p0, HKEY__* p1, char* p2);

	/// <summary>
	/// Deletes p1 with all its subkeys and values; a null p1 empties p0 but keeps the key itself.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegDeleteTreeW(HKEY__* p0, char* p1);

	/// <summary>
	/// LMEM_ZEROINIT (0x40) zero-fills the block; free it with LocalFree.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* LocalAlloc(uint p0, uint p1);

	/// <summary>
	/// p1 must be SECURITY_DESCRIPTOR_REVISION (1); the descriptor starts with no DACL.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int InitializeSecurityDescriptor(void* p0, uint p1);

	/// <summary>
	/// Ends the target at once with exit code p1 and runs no cleanup in it. The handle needs
	/// PROCESS_TERMINATE access and must still be closed afterwards.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int TerminateProcess(void* p0, uint p1);

	/// <summary>
	/// The buffer placed in p3 must be released with WTSFreeMemory; p4 gives its size in bytes.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WTSQuerySessionInformationW(void* p0, uint p1, _WTS_INFO_CLASS p2, char** p3, uint* p4);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void** __current_exception_context();

	/// <summary>
	/// Returns this thread's slot for the native exception currently being handled;
	/// __current_exception_context returns the matching context slot.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void** __current_exception();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* _getFiberPtrId();

	/// <summary>
	/// Runs exit-time cleanup such as exit handlers and stream flushing, but unlike exit it returns
	/// to the caller.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	/// <summary>
	/// Ends the process at once without running exit handlers.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void abort();

	/// <summary>
	/// Sets the stack-protection cookie. It must run before any function that checks the cookie,
	/// because changing the cookie later makes those checks fail.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	/// <summary>
	/// _Init_thread_lock, _Init_thread_unlock, this wait and _Init_thread_notify coordinate
	/// first-time initialization of function-local statics across threads: lock and unlock bracket
	/// the check, the wait blocks while another thread initializes, and notify wakes the waiters.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_wait_v2();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_notify();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_unlock();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_lock();
}
