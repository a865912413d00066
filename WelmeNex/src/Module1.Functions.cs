// The product's native functions and globals that Module1 calls and that nothing in this assembly defines,
// declared in the form Module1 uses for native functions.
using System.Runtime.CompilerServices;
using System.Security;

partial class Module1
{
	/// <summary>
	/// MethodImplOptions.Unmanaged marks these bodies as native code in this assembly, called
	/// directly without DllImport. PreserveSig hands back any return value as is and never turns it
	/// into an exception. This one maps a uint to an untyped void*, which callers must cast
	/// themselves.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* AllocateBigBlock(uint p0);

	/// <summary>
	/// Takes a StringBuilderCore pointer, a char pointer and a uint count, and returns a
	/// StringBuilderCore pointer. A C# char is a 16-bit UTF-16 unit, so p1 addresses 16-bit data.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.StringBuilderCore* AssignStringChars(std.StringBuilderCore* p0, char* p1, uint p2);

	/// <summary>
	/// SuppressUnmanagedCodeSecurity drops the per-call security stack walk on .NET Framework, so
	/// no permission demand is made at this boundary.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ClearPendingItems(PendingCollectionBase* p0);

	/// <summary>
	/// p2 and p3 are pointers to _MSIDetail pointers, so the callee receives the pointer variables
	/// themselves and not only the elements they point to.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ConstructRangeElements(VectorStorage* p0, uint p1, _MSIDetail** p2, _MSIDetail** p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ConstructRecordAt(std.RecordElement* p0, std.RecordElement* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeallocateVectorStorage(VectorStorage* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DecrementRefCount(uint p0);

	/// <summary>
	/// Takes the same CtxAnalytics pointer type as s_analyticsInstance,
	/// s_configuredAnalyticsInstance and freeConfig, so either field can be passed straight in.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyContextAnalytics(CtxAnalytics* p0);

	/// <summary>
	/// Unlike ConstructRangeElements, the range bounds here are single _MSIDetail pointers,
	/// followed by an ElementAllocator pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyElementRange(_MSIDetail* p0, _MSIDetail* p1, ElementAllocator* p2);

	/// <summary>
	/// Returns a RecordElement pointer, so its result can be passed straight to the Append,
	/// PushBackChar and rkw declarations that take one.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.RecordElement* EmplaceRecordReallocate(RecordVector* p0, uint p1, std.RecordElement* p2);

	/// <summary>
	/// ExitCallbackA through ExitCallbackJ take and return nothing and have no pointer in their
	/// signatures, so managed code can call them without an unsafe block.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ExitCallbackA();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ExitCallbackB();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ExitCallbackC();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ExitCallbackD();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ExitCallbackE();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ExitCallbackF();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ExitCallbackG();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ExitCallbackH();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ExitCallbackI();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ExitCallbackJ();

	/// <summary>
	/// Takes a char pointer and a single char value and returns a char pointer, which unsafe code
	/// can test against null directly.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* FindLastWideChar(char* p0, char p1);

	/// <summary>
	/// GetConstStringData and GetStringData take the same StringCore pointer but return char* and
	/// short* respectively. Both element types are 16 bits wide, yet short* needs a cast before it
	/// can be used as text.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* GetConstStringData(StringCore* p0);

	/// <summary>
	/// This is the one declaration here that returns a managed reference. It takes a
	/// NativeCleanupStruct pointer and yields the same WelmeNex.DataContextWrapper type that the
	/// example program creates with new.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern WelmeNex.DataContextWrapper GetDataContextWrapper(NativeCleanupStruct* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern short* GetStringData(StringCore* p0);

	/// <summary>
	/// Returns sbyte*, so the data is read as signed 8-bit units. GetNarrowStringData and sob take
	/// the same NarrowStringValue pointer type but return nint, which must be cast before it can be
	/// dereferenced.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* GetStringPointer(std.NarrowStringValue* p0);

	/// <summary>
	/// IsRebootPending and IsRebootScheduled both take a RebootManager pointer and return bool, so
	/// both answers can be asked of one instance.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool IsRebootPending(RebootManager* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool IsRebootScheduled(RebootManager* p0);

	/// <summary>
	/// Takes three pointers of different types and returns an int. Because of PreserveSig, that int
	/// is passed back unchanged rather than raised as an exception.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RunProcessExecution(ObrotroUtility.ProcessExecution* p0, std.ProcessList* p1, ProcessManager.WorkspaceProcessExitOptions* p2);

	/// <summary>
	/// The unsafe modifier changes nothing for callers here; with no pointer type in the signature,
	/// it can be called from safe code.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RunStaticDestructors();

	/// <summary>
	/// TakeContents and TidyDeallocate each come in a NarrowString form and a WideString form, and
	/// the pointer type passed picks the overload.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TakeContents(std.NarrowString* p0, std.NarrowString* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TidyDeallocate(std.NarrowString* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int allocateAndCopy(int p0);

	/// <summary>
	/// Append has five overloads that all take a RecordElement pointer first. With a constant int
	/// third argument, such as Append(e, 1u, 2), C# prefers sbyte over uint and so chooses the
	/// (uint, sbyte) form; write 2u to reach this one.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void Append(std.RecordElement* p0, uint p1, uint p2);

	/// <summary>
	/// An explicit (sbyte) cast is needed for a char or a non-constant int to reach this overload,
	/// because neither converts to sbyte implicitly.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void Append(std.RecordElement* p0, uint p1, sbyte p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void Append(std.RecordElement* p0, sbyte* p1, uint p2);

	/// <summary>
	/// This takes only a pointer after the RecordElement, with no length argument, unlike the
	/// (sbyte*, uint) overload above.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void Append(std.RecordElement* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern nint GetNarrowStringData(std.NarrowStringValue* p0);

	/// <summary>
	/// jcv, jtm, jtp, jtq, jtr, jzo, llp, llr, pqq and the uint form of mgl each take a single uint
	/// and return nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void jcv(uint p0);

	/// <summary>
	/// Takes a NarrowString pointer, an nint and a uint, the same nint-plus-uint pairing as the
	/// last Append overload.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void jcz(std.NarrowString* p0, nint p1, uint p2);

	/// <summary>
	/// The int result is the raw native return value, since PreserveSig leaves it untranslated.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int jfu(ATL.CComCriticalSection* p0);

	/// <summary>
	/// jip has no unsafe modifier while jix, which has the same shape, does; both can be called
	/// from safe code.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void jip();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void jix();

	/// <summary>
	/// Both arguments are WideString pointers of the same type, so the compiler cannot catch
	/// arguments passed in the wrong order.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ConstructWideStringCopy(std.WideString* p0, std.WideString* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void jpa(ATL.SnBlock* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void jpu(std.StringVector* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void jqb(std.TreeFrame* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void jqc(std.TreeGuard* p0);

	/// <summary>
	/// The two overloads differ only in pointer type: std.StringCore* and std.WideStringValue*.
	/// Here std.StringCore is a different type from the global StringCore that GetStringData and
	/// GetConstStringData take.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* GetWideStringData(std.StringCore* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* GetWideStringData(std.WideStringValue* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TidyDeallocate(std.WideString* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void TakeContents(std.WideString* p0, std.WideString* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void jqt(std.StringVector* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void jtm(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void jtp(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void jtq(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void jtr(uint p0);

	/// <summary>
	/// Takes an int and a uint and returns an int left as is by PreserveSig.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int jxh(int p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void jzo(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void kbj();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleaseComponent(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void kgs();

	/// <summary>
	/// Assign returns nothing, while the WideString Append below returns the WideString pointer, so
	/// only Append can be chained.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void Assign(std.WideString* p0, char* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.WideString* Append(std.WideString* p0, char* p1, uint p2);

	/// <summary>
	/// Being declared void, a call to this does not tell the C# compiler that the following code is
	/// unreachable, so callers still need their own return or throw afterwards.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ThrowOutOfRange();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void klm();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void kpc();

	/// <summary>
	/// kpr takes GalretiaHLib.CVersion, which is a different type from the CtxHLib.CVersion that
	/// CompareVersion takes, so a version of one kind cannot be passed to the other without a cast.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int kpr(GalretiaHLib.CVersion* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CompareVersion(CtxHLib.CVersion* p0, CtxHLib.CVersion* p1);

	/// <summary>
	/// kxf and kzh end with the same parameters: a.aln*, CComponent**, three char** and int*. kzh
	/// also takes a std._Exact_args_t by value before them.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void kxf(std.thread* p0, a.aln* p1, CComponent** p2, char** p3, char** p4, char** p5, int* p6);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void kxm(std.th* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void kxn(std.ti* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void kzh(std.ThreadArgumentsTuple* p0, std._Exact_args_t p1, a.aln* p2, CComponent** p3, char** p4, char** p5, char** p6, int* p7);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void lbg();

	/// <summary>
	/// lep and ler both take a CComponentManager pointer and return nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void lep(CComponentManager* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ler(CComponentManager* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void lhj(std.aow* p0, std.apa* p1);

	/// <summary>
	/// lhk and lhm return int and take an ATL.CStringW pointer after their std pointer. llu and lma
	/// take those same std pointer types (std.aoh and std.aoc) on their own.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int lhk(std.aoh* p0, ATL.CStringW* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void lhl(std.aot* p0, std.apb* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int lhm(std.aoc* p0, ATL.CStringW* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void lho(std.aor* p0, std.apc* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void liw(std.nj* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void lkf(std.apc* p0, std.aoq* p1);

	/// <summary>
	/// lkn and lko both take std.nj* first and return a GalretiaHLib.ComponentPointer pointer; lko
	/// adds a uint before its ComponentPointer argument.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern GalretiaHLib.ComponentPointer* lkn(std.nj* p0, GalretiaHLib.ComponentPointer* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern GalretiaHLib.ComponentPointer* lko(std.nj* p0, uint p1, GalretiaHLib.ComponentPointer* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void lln(std.aoj* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void llp(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void llr(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void llu(std.aoh* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void lma(std.aoc* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void lsp();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void lwb();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void lzs();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void mdf();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void mgl(uint p0);

	/// <summary>
	/// This second mgl overload takes std.awf*. Integer arguments always select the uint form, so
	/// this one is reached only with that pointer type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void mgl(std.awf* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void mhh();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void mjb();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void mmn();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void mqg();

	/// <summary>
	/// mra and nhd share one signature, an int and an ATL.CStringW pointer returning int.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int mra(int p0, ATL.CStringW* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void mvn();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void mzm();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void nde();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ngu();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int nhd(int p0, ATL.CStringW* p1);

	/// <summary>
	/// The fourth parameter points to the Win32 SECURITY_ATTRIBUTES layout. It follows two char
	/// pointers and an int, and the result is an int.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int nhh(char* p0, char* p1, int p2, _SECURITY_ATTRIBUTES* p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void nlk();

	/// <summary>
	/// Takes a nint with a uint and an sbyte pointer with a uint, and returns bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool TraitsEqual(nint p0, uint p1, sbyte* p2, uint p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void pqq(uint p0);

	/// <summary>
	/// ConstructJsonValue and DestroyJsonValue take an nlohmann value_t by value next to the
	/// json_value pointer. The json_value is a union that does not record its active member, so
	/// that tag is passed in separately.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ConstructJsonValue(cjx.json_value* p0, nlohmann.json_abi_v3_11_3.detail.value_t p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void qyg(ckb* p0, uint p1, int p2, uint p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void PushBackChar(std.RecordElement* p0, sbyte p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyJsonValue(cjx.json_value* p0, nlohmann.json_abi_v3_11_3.detail.value_t p1);

	/// <summary>
	/// Takes a ckk pointer, a uint and a cjx pointer, and returns a cjx pointer. rkd takes the same
	/// ckk pointer type on its own.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cjx* EmplaceReallocate(ckk* p0, uint p1, cjx* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void rfj(cjh* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void rhj(std.RecordElement* p0, std.RecordElement* p1, std.RecordElement* p2);

	/// <summary>
	/// The int comes first here and the cjx pointer second, the reverse of the pointer-first order
	/// most declarations use.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ConstructJsonElementAt(int p0, cjx* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void rjy(ckz* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void rjz(cku* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void rkd(ckk* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void rkh(cko* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void rkw(std.RecordElement* p0, cr* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void rnb(clk* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int rxo(int p0);

	/// <summary>
	/// FixedAddressValueType keeps this static field at one address for the life of the application
	/// domain, so native code may hold a pointer to it. It starts out null.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static CtxAnalytics* s_analyticsInstance = default;

	/// <summary>
	/// This is a separate slot from s_analyticsInstance, also starting null, and holds the pointer
	/// type that freeConfig and DestroyContextAnalytics take.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static CtxAnalytics* s_configuredAnalyticsInstance = default;

	/// <summary>
	/// NewArray returns void* while DeleteArray takes sbyte*, so a pointer moving between the two
	/// needs a cast.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* NewArray(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeleteArray(sbyte* p0);

	/// <summary>
	/// Maps a uint to a uint, with no pointers involved.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint FillLowerBits(uint p0);

	/// <summary>
	/// DestroyCString and the first ConstructCString overload take the same ATL.CStringW pointer
	/// type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyCString(ATL.CStringW* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ConstructCString(ATL.CStringW* p0);

	/// <summary>
	/// The three ConstructCString overloads are chosen only by argument types: CStringW*,
	/// ATL.NativeValueHolder*, or CStringW* with a char pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ConstructCString(ATL.NativeValueHolder* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ConstructCString(ATL.CStringW* p0, char* p1);

	/// <summary>
	/// GetString, GetLength, GetBuffer and ReleaseBuffer take ATL.CSimpleStringW*, while Compare,
	/// CompareNoCase and the Construct and Destroy forms take ATL.CStringW*. In C# these are
	/// unrelated types, so a CStringW pointer needs a cast to reach the first group.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* GetString(ATL.CSimpleStringW* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int Compare(ATL.CStringW* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetLength(ATL.CSimpleStringW* p0);

	/// <summary>
	/// Under ATL's CSimpleStringT rules, a buffer taken with GetBuffer is handed back with
	/// ReleaseBuffer before the string is used again. A length of -1 there means the length is
	/// measured up to the terminator.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleaseBuffer(ATL.CSimpleStringW* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* GetBuffer(ATL.CSimpleStringW* p0, int p1);

	/// <summary>
	/// Compare and CompareNoCase both return an int from a CStringW pointer and a char pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CompareNoCase(ATL.CStringW* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern nint sob(std.NarrowStringValue* p0);

	/// <summary>
	/// sof returns char* for a WideStringValue pointer, the same argument type as the second
	/// GetWideStringData overload.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* sof(std.WideStringValue* p0);

	/// <summary>
	/// This is the nint form of Append. A pointer must be cast to nint to reach it, since an sbyte*
	/// argument picks the (sbyte*, uint) overload.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void Append(std.RecordElement* p0, nint p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void freeConfig(CtxAnalytics* p0);
}
