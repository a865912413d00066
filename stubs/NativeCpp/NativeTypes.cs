// Declarations of the native C++ types of Microsoft's C++ libraries (STL, ATL, msclr), of the json
// library and of Windows' structures that Module1 (decompiled native glue of WelmeNex) names. As
// the decompiler declares a native type: an empty value type, or an enum where values are used.
using System.Runtime.CompilerServices;

namespace ATL
{
	[NativeCppClass]
	internal struct ATLImplementationDetails
	{
		[NativeCppClass]
		internal struct CAtlStringMgrStaticInitializer { }
	}
	[NativeCppClass]
	internal struct CAtlBaseModule { }
	[NativeCppClass]
	internal struct CAtlComModule { }
	[NativeCppClass]
	internal struct CAtlReleaseManagedClassFactories { }
	[NativeCppClass]
	internal struct CAtlStringMgr { }
	[NativeCppClass]
	internal struct CAtlTransactionManager { }
	[NativeCppClass]
	internal struct CComBSTR { }
	[NativeCppClass]
	internal struct CComCriticalSection { }
	[NativeCppClass]
	internal struct CComTypeInfoHolder
	{
		[NativeCppClass]
		internal struct stringdispid { }
	}
	[NativeCppClass]
	internal struct CComVariant { }
	[NativeCppClass]
	internal struct CFileTimeSpan { }
	[NativeCppClass]
	internal struct CHandle { }
	[NativeCppClass]
	internal struct CNilStringData { }
	[NativeCppClass]
	internal struct CRegKey { }
	[NativeCppClass]
	internal struct CUrl { }
	[NativeCppClass]
	internal struct CWin32Heap { }
	[NativeCppClass]
	internal struct IAtlStringMgr { }
	[NativeCppClass]
	internal struct NativeValueHolder { }
	[NativeCppClass]
	internal struct SnBlock { }
	[NativeCppClass]
	internal struct _ATL_WIN_MODULE70 { }
	[NativeCppClass]
	internal struct CStringW { }
	[NativeCppClass]
	internal struct ns { }
	[NativeCppClass]
	internal struct nu { }
	[NativeCppClass]
	internal struct nw { }
	[NativeCppClass]
	internal struct ny { }
	[NativeCppClass]
	internal struct oa { }
	[NativeCppClass]
	internal struct oc { }
	[NativeCppClass]
	internal struct oe { }
	[NativeCppClass]
	internal struct og { }
	[NativeCppClass]
	internal struct oi { }
	[NativeCppClass]
	internal struct ok { }
	[NativeCppClass]
	internal struct om { }
	[NativeCppClass]
	internal struct op { }
	[NativeCppClass]
	internal struct os { }
	[NativeCppClass]
	internal struct ou { }
	[NativeCppClass]
	internal struct ow { }
	[NativeCppClass]
	internal struct oy { }
	[NativeCppClass]
	internal struct pa { }
	[NativeCppClass]
	internal struct pc { }
	[NativeCppClass]
	internal struct pe { }
	[NativeCppClass]
	internal struct pg { }
	[NativeCppClass]
	internal struct pi { }
	[NativeCppClass]
	internal struct pk { }
	[NativeCppClass]
	internal struct pm { }
	[NativeCppClass]
	internal struct CPathW { }
	[NativeCppClass]
	internal struct CSimpleStringW { }
}
[NativeCppClass]
internal struct CArchive { }
[NativeCppClass]
internal struct CDumpContext { }
[NativeCppClass]
internal struct HICON__ { }
[NativeCppClass]
internal struct HINSTANCE__ { }
[NativeCppClass]
internal struct HKEY__ { }
[NativeCppClass]
internal struct HWND__ { }
[NativeCppClass]
internal struct IUnknown { }
[NativeCppClass]
internal struct PMSIHANDLE { }
[NativeCppClass]
internal struct SC_HANDLE__ { }
[NativeCppClass]
internal struct _ACL { }
[NativeCppClass]
internal struct _CONSOLE_READCONSOLE_CONTROL { }
[NativeCppClass]
internal struct _Cvtvec { }
[NativeCppClass]
internal struct _EXCEPTION_POINTERS { }
[NativeCppClass]
internal struct _EXPLICIT_ACCESS_W { }
[NativeCppClass]
internal struct _FILETIME { }
/// <summary>
/// Empty here, so sizeof is 1 byte, while the Windows GUID is 16 bytes: one 32-bit field, two
/// 16-bit fields and eight 8-bit fields. Other Windows structures here likewise lose their layout,
/// such as _FILETIME, which is 8 bytes in Windows, and _SYSTEMTIME, which is 16.
/// </summary>
[NativeCppClass]
internal struct _GUID { }
[NativeCppClass]
internal struct _INSTALL_TYPE { }
[NativeCppClass]
internal struct _LUID { }
[NativeCppClass]
internal struct _NETSETUP_JOIN_STATUS { }
[NativeCppClass]
internal struct _OSVERSIONINFOEXW { }
[NativeCppClass]
internal struct _OVERLAPPED { }
[NativeCppClass]
internal struct _PROCESS_INFORMATION { }
[NativeCppClass]
internal struct _RTL_CRITICAL_SECTION { }
[NativeCppClass]
internal struct _SC_STATUS_TYPE { }
[NativeCppClass]
internal struct _SECURITY_ATTRIBUTES { }
[NativeCppClass]
internal struct _SERVICE_STATUS { }
[NativeCppClass]
internal struct _SID_IDENTIFIER_AUTHORITY { }
[NativeCppClass]
internal struct _STARTUPINFOW { }
[NativeCppClass]
internal struct _SYSTEMTIME { }
[NativeCppClass]
internal struct _SYSTEM_INFO { }
/// <summary>
/// _TOKEN_INFORMATION_CLASS, like _SC_STATUS_TYPE, _WTS_INFO_CLASS and _NETSETUP_JOIN_STATUS, is an
/// enumeration in Windows but an empty struct here. It therefore has no named values and no
/// conversion to or from int.
/// </summary>
[NativeCppClass]
internal struct _TOKEN_INFORMATION_CLASS { }
[NativeCppClass]
internal struct _TOKEN_PRIVILEGES { }
[NativeCppClass]
internal struct _Thrd_result { }
[NativeCppClass]
internal struct _Thrd_t { }
[NativeCppClass]
internal struct _ULARGE_INTEGER { }
[NativeCppClass]
internal struct _WIN32_FIND_DATAW { }
[NativeCppClass]
internal struct _WTS_INFO_CLASS { }
[NativeCppClass]
internal struct __std_exception_data { }
[NativeCppClass]
internal struct _iobuf { }
[NativeCppClass]
internal struct _s__ThrowInfo { }
[NativeCppClass]
internal struct _variant_t { }
[NativeCppClass]
internal struct cached_power { }
[NativeCppClass]
internal struct diyfp { }
[NativeCppClass]
internal struct lconv { }
namespace msclr
{
	namespace interop
	{
		[NativeCppClass]
		internal struct details
		{
			[NativeCppClass]
			internal struct NativeBufferHolder { }
		}
	}
}
namespace nlohmann
{
	namespace json_abi_v3_11_3
	{
		[NativeCppClass]
		internal struct bm
		{
			[NativeCppClass]
			internal struct __l2
			{
				[NativeCppClass]
				internal struct ckt { }
			}
		}
		[NativeCppClass]
		internal struct bo
		{
			[NativeCppClass]
			internal struct __l2
			{
				[NativeCppClass]
				internal struct ckv { }
			}
		}
		namespace detail
		{
			[NativeCppClass]
			internal struct ckd { }
			[NativeCppClass]
			internal struct ckf { }
			[NativeCppClass]
			internal struct ckx { }
			[NativeCppClass]
			internal struct clb { }
			namespace dtoa_impl
			{
			}
			[NativeCppClass]
			internal struct json_default_base { }
			internal enum value_t
			{
				@null,
			}
		}
	}
}
namespace std
{
	[NativeCppClass]
	internal struct Allocator { }
	[NativeCppClass]
	internal struct IteratorPointer { }
	[NativeCppClass]
	internal struct IteratorRange { }
	[NativeCppClass]
	internal struct ProcessList { }
	[NativeCppClass]
	internal struct RecordElement { }
	[NativeCppClass]
	internal struct StringBuilderCore { }
	[NativeCppClass]
	internal struct StringCore { }
	[NativeCppClass]
	internal struct StringVector { }
	[NativeCppClass]
	internal struct TreeFrame { }
	[NativeCppClass]
	internal struct TreeGuard { }
	[NativeCppClass]
	internal struct _Container_base0 { }
	[NativeCppClass]
	internal struct _Exact_args_t { }
	[NativeCppClass]
	internal struct _Fake_allocator { }
	[NativeCppClass]
	internal struct _Fake_proxy_ptr_impl { }
	[NativeCppClass]
	internal struct _Iterator_base0 { }
	[NativeCppClass]
	internal struct _Iterator_base12 { }
	[NativeCppClass]
	internal struct _Locinfo { }
	[NativeCppClass]
	internal struct _One_then_variadic_args_t { }
	[NativeCppClass]
	internal struct _Ref_count_base { }
	[NativeCppClass]
	internal struct _Zero_then_variadic_args_t { }
	[NativeCppClass]
	internal struct agw { }
	[NativeCppClass]
	internal struct ahg { }
	[NativeCppClass]
	internal struct ais { }
	[NativeCppClass]
	internal struct ThreadArgumentsPointer { }
	[NativeCppClass]
	internal struct ThreadArgumentsTuple { }
	[NativeCppClass]
	internal struct alq { }
	[NativeCppClass]
	internal struct alr { }
	[NativeCppClass]
	internal struct als { }
	[NativeCppClass]
	internal struct alu { }
	[NativeCppClass]
	internal struct alv { }
	[NativeCppClass]
	internal struct alw { }
	[NativeCppClass]
	internal struct alx { }
	[NativeCppClass]
	internal struct aly { }
	[NativeCppClass]
	internal struct alz { }
	[NativeCppClass]
	internal struct ama { }
	[NativeCppClass]
	internal struct anm { }
	[NativeCppClass]
	internal struct anw { }
	[NativeCppClass]
	internal struct any { }
	[NativeCppClass]
	internal struct anz { }
	[NativeCppClass]
	internal struct aoa { }
	[NativeCppClass]
	internal struct aob { }
	[NativeCppClass]
	internal struct aoc { }
	[NativeCppClass]
	internal struct aoe { }
	[NativeCppClass]
	internal struct aof { }
	[NativeCppClass]
	internal struct aoh { }
	[NativeCppClass]
	internal struct aoj { }
	[NativeCppClass]
	internal struct aol { }
	[NativeCppClass]
	internal struct aom { }
	[NativeCppClass]
	internal struct aon { }
	[NativeCppClass]
	internal struct aoo { }
	[NativeCppClass]
	internal struct aop { }
	[NativeCppClass]
	internal struct aoq { }
	[NativeCppClass]
	internal struct aor { }
	[NativeCppClass]
	internal struct aos { }
	[NativeCppClass]
	internal struct aot { }
	[NativeCppClass]
	internal struct aou { }
	[NativeCppClass]
	internal struct aov { }
	[NativeCppClass]
	internal struct aow { }
	[NativeCppClass]
	internal struct apa { }
	[NativeCppClass]
	internal struct apb { }
	[NativeCppClass]
	internal struct apc { }
	[NativeCppClass]
	internal struct apd { }
	[NativeCppClass]
	internal struct ape { }
	[NativeCppClass]
	internal struct apf { }
	[NativeCppClass]
	internal struct apg { }
	[NativeCppClass]
	internal struct aph { }
	[NativeCppClass]
	internal struct api { }
	[NativeCppClass]
	internal struct aps { }
	[NativeCppClass]
	internal struct apz { }
	[NativeCppClass]
	internal struct aqa { }
	[NativeCppClass]
	internal struct aqb { }
	[NativeCppClass]
	internal struct avu { }
	[NativeCppClass]
	internal struct awf { }
	[NativeCppClass]
	internal struct awg { }
	[NativeCppClass]
	internal struct awh { }
	[NativeCppClass]
	internal struct awi { }
	[NativeCppClass]
	internal struct awj { }
	[NativeCppClass]
	internal struct awk { }
	[NativeCppClass]
	internal struct bhv { }
	[NativeCppClass]
	internal struct bkg { }
	[NativeCppClass]
	internal struct NarrowString { }
	[NativeCppClass]
	internal struct WideString { }
	[NativeCppClass]
	internal struct exception_ptr { }
	[NativeCppClass]
	internal struct ey { }
	[NativeCppClass]
	internal struct fm { }
	[NativeCppClass]
	internal struct gf { }
	[NativeCppClass]
	internal struct gg { }
	[NativeCppClass]
	internal struct gh { }
	[NativeCppClass]
	internal struct gj { }
	[NativeCppClass]
	internal struct gl { }
	[NativeCppClass]
	internal struct gm { }
	[NativeCppClass]
	internal struct gq { }
	[NativeCppClass]
	internal struct WideStringValue { }
	[NativeCppClass]
	internal struct NarrowStringValue
	{
		[NativeCppClass]
		internal struct _Bxty { }
	}
	[NativeCppClass]
	internal struct CharAllocator { }
	[NativeCppClass]
	internal struct gw { }
	[NativeCppClass]
	internal struct ios_base { }
	[NativeCppClass]
	internal struct ni { }
	[NativeCppClass]
	internal struct nj { }
	[NativeCppClass]
	internal struct np { }
	[NativeCppClass]
	internal struct rx
	{
		[NativeCppClass]
		internal struct _Clear_guard { }
		[NativeCppClass]
		internal struct _Range_eraser { }
	}
	[NativeCppClass]
	internal struct tf { }
	[NativeCppClass]
	internal struct tg { }
	[NativeCppClass]
	internal struct th { }
	[NativeCppClass]
	internal struct thread { }
	[NativeCppClass]
	internal struct ti { }
	[NativeCppClass]
	internal struct wa { }
	[NativeCppClass]
	internal struct wb { }
	[NativeCppClass]
	internal struct wc { }
	[NativeCppClass]
	internal struct wj { }
	[NativeCppClass]
	internal struct wy { }
	[NativeCppClass]
	internal struct wz { }
	[NativeCppClass]
	internal struct xa { }
	[NativeCppClass]
	internal struct xb { }
	[NativeCppClass]
	internal struct xc { }
	[NativeCppClass]
	internal struct xg { }
	[NativeCppClass]
	internal struct xh { }
	[NativeCppClass]
	internal struct xl { }
	[NativeCppClass]
	internal struct xm { }
	[NativeCppClass]
	internal struct xr { }
	[NativeCppClass]
	internal struct xs { }
	[NativeCppClass]
	internal struct ya { }
	[NativeCppClass]
	internal struct yc { }
	[NativeCppClass]
	internal struct yk { }
	[NativeCppClass]
	internal struct yo { }
	[NativeCppClass]
	internal struct yq { }
}
/// <summary>
/// tagINSTALLSTATE, tagINSTALLUILEVEL and tagMSIINSTALLCONTEXT are Windows Installer enumerations,
/// given here as empty structs without any values.
/// </summary>
[NativeCppClass]
internal struct tagINSTALLSTATE { }
[NativeCppClass]
internal struct tagINSTALLUILEVEL { }
[NativeCppClass]
internal struct tagMSIINSTALLCONTEXT { }
[NativeCppClass]
internal struct tagPROCESSENTRY32W { }
/// <summary>
/// The Windows VARIANT is 16 bytes on 32-bit and 24 bytes on 64-bit, but this empty struct has a
/// sizeof of 1.
/// </summary>
[NativeCppClass]
internal struct tagVARIANT { }
[NativeCppClass]
internal struct type_info { }
