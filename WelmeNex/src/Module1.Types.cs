// The product's own native C++ types that Module1 names, declared as the decompiler declares a native
// type: an empty value type, or an enum where values are used.
using System.Runtime.CompilerServices;

/// <summary>
/// Each struct here is an empty value type marked with NativeCppClass, which flags a type as native
/// C++ in metadata. With no fields it has no members to read or write. C# gives an empty struct a
/// sizeof of 1, so pointer arithmetic on an AllocatorPlacementTag* steps one byte at a time.
/// </summary>
[NativeCppClass]
internal struct AllocatorPlacementTag
{
	/// <summary>
	/// A nested __clr_placement_new_t is a separate type under each enclosing tag.
	/// AllocatorPlacementTag.__clr_placement_new_t and ArenaPlacementTag.__clr_placement_new_t do
	/// not convert into each other, so signatures that take one or the other differ by that type
	/// alone.
	/// </summary>
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
[NativeCppClass]
internal struct AppDataProtectionHelper { }
[NativeCppClass]
internal struct AppProtectionHelper { }
[NativeCppClass]
internal struct ArenaPlacementTag
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
[NativeCppClass]
internal struct ArrayPlacementTag
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
[NativeCppClass]
internal struct AtlCounter { }
[NativeCppClass]
internal struct AtlCursor { }
[NativeCppClass]
internal struct AtlEntry { }
[NativeCppClass]
internal struct BrandPersonalizationDllStatus { }
[NativeCppClass]
internal struct BufferCursor { }
[NativeCppClass]
internal struct BufferOwner { }
[NativeCppClass]
internal struct CComponent
{
	/// <summary>
	/// Type declares no members, so the only value it names is 0, its default. Any other value,
	/// such as 3, exists only through a cast like (CComponent.Type)3. Being nested, the enum adds
	/// no field to CComponent, which stays empty.
	/// </summary>
	internal enum Type
	{
	}
}
[NativeCppClass]
internal struct CComponentManager { }
[NativeCppClass]
internal struct CFileOperation { }
[NativeCppClass]
internal struct CProcess_Execution_help { }
[NativeCppClass]
internal struct CRebrandingHelper { }
[NativeCppClass]
internal struct CachedPowerTable { }
[NativeCppClass]
internal struct CleanUpToolManager { }
[NativeCppClass]
internal struct CompressedPair { }
/// <summary>
/// Module1's _ConstructContextAnalyticsInstance takes and returns a CtxAnalytics*, and
/// _SetConfigParams takes one as its first argument. Since the struct has no fields, managed code
/// works with it only by passing such pointers along.
/// </summary>
[NativeCppClass]
internal struct CtxAnalytics { }
namespace CtxHLib
{
	/// <summary>
	/// CtxHLib and GalretiaHLib each declare a CCompareHelpers with a nested CStringLessNoCase, and
	/// each declares a CVersion. The pairs are distinct types: a file importing both namespaces
	/// must qualify these names, and a pointer to one does not convert to the other without a cast.
	/// </summary>
	[NativeCppClass]
	internal struct CCompareHelpers
	{
		[NativeCppClass]
		internal struct CStringLessNoCase { }
	}
	[NativeCppClass]
	internal struct CVersion { }
	[NativeCppClass]
	internal struct LogEntryType
	{
		/// <summary>
		/// With no explicit values, Error is 0, Information is 1 and Warning is 2. Adding a member
		/// before Warning would shift the later numbers and change what any int already stored or
		/// passed for them means.
		/// </summary>
		internal enum Value
		{
			Error,
			Information,
			Warning,
		}
	}
	[NativeCppClass]
	internal struct agk
	{
		[NativeCppClass]
		internal struct CData { }
	}
}
[NativeCppClass]
internal struct CursorIterator { }
[NativeCppClass]
internal struct DTInstallHelper { }
[NativeCppClass]
internal struct ElementAllocator { }
[NativeCppClass]
internal struct FramePlacementTag
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
namespace GalretiaHLib
{
	[NativeCppClass]
	internal struct CCompareHelpers
	{
		[NativeCppClass]
		internal struct CStringLessNoCase { }
	}
	[NativeCppClass]
	internal struct CMsiDataReader { }
	[NativeCppClass]
	internal struct CMsiDatabase { }
	[NativeCppClass]
	internal struct CMsiHandle { }
	[NativeCppClass]
	internal struct CVersion { }
	/// <summary>
	/// RefCountedPtr, SharedPtr, WeakPtr, ComponentPointer and the three short-named structs after
	/// them each nest their own CData. So SharedPtr.CData and WeakPtr.CData, for example, are
	/// unrelated types despite sharing a name.
	/// </summary>
	[NativeCppClass]
	internal struct RefCountedPtr
	{
		[NativeCppClass]
		internal struct CData { }
	}
	[NativeCppClass]
	internal struct SharedPtr
	{
		[NativeCppClass]
		internal struct CData { }
	}
	[NativeCppClass]
	internal struct WeakPtr
	{
		[NativeCppClass]
		internal struct CData { }
	}
	[NativeCppClass]
	internal struct ComponentPointer
	{
		[NativeCppClass]
		internal struct CData { }
	}
	[NativeCppClass]
	internal struct anx
	{
		[NativeCppClass]
		internal struct CData { }
	}
	[NativeCppClass]
	internal struct aog
	{
		[NativeCppClass]
		internal struct CData { }
	}
	[NativeCppClass]
	internal struct tk
	{
		[NativeCppClass]
		internal struct CData { }
	}
	[NativeCppClass]
	internal struct tl { }
	[NativeCppClass]
	internal struct tn { }
}
/// <summary>
/// GalretiaInstallHelpers only nests CInstalledClientPkg and CPackage. The outer struct has no
/// fields, so the nesting adds names without adding anything to its layout.
/// </summary>
[NativeCppClass]
internal struct GalretiaInstallHelpers
{
	[NativeCppClass]
	internal struct CInstalledClientPkg { }
	[NativeCppClass]
	internal struct CPackage { }
}
[NativeCppClass]
internal struct GalretiaRegistryUtilApiWrapper { }
[NativeCppClass]
internal struct GalretiaSecurityTokenApiWrapper { }
[NativeCppClass]
internal struct HandleGuard { }
[NativeCppClass]
internal struct HandleIterator { }
[NativeCppClass]
internal struct HandlePlacementTag
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
[NativeCppClass]
internal struct HandleSlot { }
[NativeCppClass]
internal struct ICtxAnalytics { }
[NativeCppClass]
internal struct ICtxFileOperation { }
[NativeCppClass]
internal struct IGalretiaFileOperation { }
[NativeCppClass]
internal struct IGalretiaSecurityTokenApiWrapper { }
[NativeCppClass]
internal struct ImageType { }
[NativeCppClass]
internal struct InstalledPackages { }
[NativeCppClass]
internal struct InstallerGCHandleHolder { }
[NativeCppClass]
internal struct IteratorPlacementTag
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
[NativeCppClass]
internal struct KeyPlacementTag
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
[NativeCppClass]
internal struct NativeCleanupStruct { }
[NativeCppClass]
internal struct NativeHandleReleaser { }
[NativeCppClass]
internal struct NullDeallocator { }
[NativeCppClass]
internal struct ObjectPlacementTag
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
[NativeCppClass]
internal struct ObrotroBranding
{
	[NativeCppClass]
	internal struct ObrotroBrandingHelperLib { }
}
namespace ObrotroUtility
{
	[NativeCppClass]
	internal struct CEBHelper { }
	[NativeCppClass]
	internal struct DeviceUtilityFunctions { }
	[NativeCppClass]
	internal struct EnvChecker { }
	[NativeCppClass]
	internal struct FileUtil { }
	[NativeCppClass]
	internal struct GALRIZOHelper { }
	[NativeCppClass]
	internal struct ImageUtility { }
	[NativeCppClass]
	internal struct ProcessExecution { }
	[NativeCppClass]
	internal struct RegUtil { }
}
namespace OldClientsHandler
{
}
[NativeCppClass]
internal struct OwnedHandle { }
[NativeCppClass]
internal struct PROCESS_KILL_OPTION { }
[NativeCppClass]
internal struct PendingCollection { }
[NativeCppClass]
internal struct PendingCollectionBase { }
[NativeCppClass]
internal struct PointerIterator { }
[NativeCppClass]
internal struct PointerRange { }
namespace ProcessManager
{
	/// <summary>
	/// Unlike the structs around it, this enum carries no NativeCppClass attribute. It is empty, so
	/// as with CComponent.Type only 0 is available without a cast, and its underlying type is int.
	/// </summary>
	internal enum WORKSPACE_PROCESS_EXIT_TYPE
	{
	}
	[NativeCppClass]
	internal struct WorkspaceProcessExitOptions { }
}
[NativeCppClass]
internal struct QueuePlacementTag
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
[NativeCppClass]
internal struct RebootManager { }
[NativeCppClass]
internal struct RecordAllocator { }
[NativeCppClass]
internal struct RecordIterator { }
[NativeCppClass]
internal struct RecordVector { }
[NativeCppClass]
internal struct RecordVectorBase { }
[NativeCppClass]
internal struct SharedHandle { }
/// <summary>
/// This global StringCore and std.StringCore, declared with the native types, are separate types.
/// Inside namespace std the simple name StringCore finds std.StringCore first. Outside it, the name
/// finds this global one, even in a file that imports std with a using directive.
/// </summary>
[NativeCppClass]
internal struct StringCore { }
[NativeCppClass]
internal struct TripleBlock { }
[NativeCppClass]
internal struct UpdateServiceCommunication { }
[NativeCppClass]
internal struct ValuePlacementTag
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
[NativeCppClass]
internal struct ValueWrapper { }
[NativeCppClass]
internal struct VectorStorage { }
[NativeCppClass]
internal struct _MSIDetail { }
namespace a
{
	[NativeCppClass]
	internal struct aau { }
	[NativeCppClass]
	internal struct aln { }
	[NativeCppClass]
	internal struct yu { }
}
[NativeCppClass]
internal struct aa
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
[NativeCppClass]
internal struct af
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
[NativeCppClass]
internal struct ag
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
[NativeCppClass]
internal struct aj
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
[NativeCppClass]
internal struct ar
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
[NativeCppClass]
internal struct at
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
[NativeCppClass]
internal struct au
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
[NativeCppClass]
internal struct aw
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
[NativeCppClass]
internal struct b
{
	[NativeCppClass]
	internal struct Progress { }
}
[NativeCppClass]
internal struct ba
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
[NativeCppClass]
internal struct bc
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
[NativeCppClass]
internal struct bd
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
[NativeCppClass]
internal struct bg
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
[NativeCppClass]
internal struct cik { }
[NativeCppClass]
internal struct cin { }
[NativeCppClass]
internal struct cio { }
[NativeCppClass]
internal struct cit { }
[NativeCppClass]
internal struct ciu { }
[NativeCppClass]
internal struct cjh { }
[NativeCppClass]
internal struct cjx
{
	[NativeCppClass]
	internal struct data { }
	[NativeCppClass]
	internal struct json_value { }
}
[NativeCppClass]
internal struct ckb { }
[NativeCppClass]
internal struct cke { }
[NativeCppClass]
internal struct ckk { }
[NativeCppClass]
internal struct ckn { }
[NativeCppClass]
internal struct cko { }
[NativeCppClass]
internal struct ckp { }
[NativeCppClass]
internal struct ckq { }
[NativeCppClass]
internal struct ckr { }
[NativeCppClass]
internal struct cks { }
[NativeCppClass]
internal struct cku { }
[NativeCppClass]
internal struct ckw { }
[NativeCppClass]
internal struct cky { }
[NativeCppClass]
internal struct ckz { }
[NativeCppClass]
internal struct cle { }
[NativeCppClass]
internal struct clf { }
[NativeCppClass]
internal struct clg { }
[NativeCppClass]
internal struct clh { }
[NativeCppClass]
internal struct clk { }
[NativeCppClass]
internal struct cll { }
[NativeCppClass]
internal struct clm { }
[NativeCppClass]
internal struct cln { }
[NativeCppClass]
internal struct clo { }
[NativeCppClass]
internal struct clv { }
[NativeCppClass]
internal struct cmf { }
[NativeCppClass]
internal struct cmg { }
[NativeCppClass]
internal struct configParams { }
[NativeCppClass]
internal struct cq { }
[NativeCppClass]
internal struct cr { }
[NativeCppClass]
internal struct ct { }
[NativeCppClass]
internal struct dg { }
[NativeCppClass]
internal struct f
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
[NativeCppClass]
internal struct i
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
[NativeCppClass]
internal struct l
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
[NativeCppClass]
internal struct m
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
[NativeCppClass]
internal struct sy { }
[NativeCppClass]
internal struct sz { }
[NativeCppClass]
internal struct u
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
[NativeCppClass]
internal struct z
{
	[NativeCppClass]
	internal struct __clr_placement_new_t { }
}
