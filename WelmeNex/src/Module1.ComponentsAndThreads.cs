internal partial class Module1
{
	/// <summary>
	/// Returns the address inside the component rather than a copy, so writing through the pointer
	/// changes the component itself; the getters for offsets 92 and 96 below work the same way.
	/// </summary>
	internal static unsafe ATL.CStringW* GetComponentString88(CComponent* c)
	{
		return (ATL.CStringW*)((nint)c + 88);
	}

	internal static unsafe ATL.CStringW* GetComponentString92(CComponent* c)
	{
		return (ATL.CStringW*)((nint)c + 92);
	}

	internal static unsafe ATL.CStringW* GetComponentString96(CComponent* c)
	{
		return (ATL.CStringW*)((nint)c + 96);
	}

	/// <summary>
	/// Converts kpr's result on the version stored at offset 100 into a 0/1 flag: 1 only when kpr
	/// returns exactly zero, and 0 for any other value.
	/// </summary>
	internal static unsafe int IsComponentVersion100Unset(CComponent* c)
	{
		return (kpr((GalretiaHLib.CVersion*)((nint)c + 100)) == 0) ? 1 : 0;
	}

	internal static unsafe int IsComponentVersion100AtLeast20(CComponent* c)
	{
		// Returns 1 when the version at offset 100 is equal to or newer than the one at offset 20,
		// and 0 only when CompareVersion reports it as strictly older.
		return (CompareVersion((GalretiaHLib.CVersion*)((nint)c + 100), (GalretiaHLib.CVersion*)((nint)c + 20)) < 0) ? 0 : 1;
	}

	/// <summary>
	/// Hands out the same offset-100 version that IsComponentVersion100Unset and
	/// IsComponentVersion100AtLeast20 test, so callers can read or change the exact object those
	/// checks look at.
	/// </summary>
	internal static unsafe GalretiaHLib.CVersion* GetComponentVersion100(CComponent* c)
	{
		return (GalretiaHLib.CVersion*)((nint)c + 100);
	}

	internal static unsafe GalretiaHLib.CVersion* GetComponentVersion140(CComponent* c)
	{
		return (GalretiaHLib.CVersion*)((nint)c + 140);
	}

	internal static unsafe GalretiaHLib.CVersion* GetComponentVersion120(CComponent* c)
	{
		return (GalretiaHLib.CVersion*)((nint)c + 120);
	}

	/// <summary>
	/// Reads the int slot at 164 that SetComponentSelected writes; the raw value comes back as
	/// stored, not reduced to 0 or 1.
	/// </summary>
	internal static unsafe int GetComponentSelected(CComponent* c)
	{
		return *(int*)((nint)c + 164);
	}

	/// <summary>
	/// Offset 168 is also the slot that IsComponentInstallSucceeded and IsComponentRebootRequired
	/// read, so any value set here changes what both of them report.
	/// </summary>
	internal static unsafe uint GetComponentInstallResult(CComponent* c)
	{
		return *(uint*)((nint)c + 168);
	}

	/// <summary>
	/// The result is stored as a signed int, so values above int.MaxValue read back through GetComponentInstallResult
	/// unchanged only because GetComponentInstallResult reinterprets the same bits as uint.
	/// </summary>
	internal static unsafe void SetComponentInstallResult(CComponent* c, uint installResult)
	{
		*(int*)((nint)c + 168) = (int)installResult;
	}

	/// <summary>
	/// The debug result lives at 172, separate from the install result at 168, so neither
	/// IsComponentInstallSucceeded nor IsComponentRebootRequired looks at it.
	/// </summary>
	internal static unsafe uint GetComponentDebugInstallResult(CComponent* c)
	{
		return *(uint*)((nint)c + 172);
	}

	internal static unsafe void SetComponentSelected(CComponent* c, int selected)
	{
		*(int*)((nint)c + 164) = selected;
	}

	/// <summary>
	/// Stores the bits as a signed int, the same way SetComponentInstallResult does, and
	/// GetComponentDebugInstallResult reads them back as uint unchanged.
	/// </summary>
	internal static unsafe void SetComponentDebugInstallResult(CComponent* c, uint debugInstallResult)
	{
		*(int*)((nint)c + 172) = (int)debugInstallResult;
	}

	/// <summary>
	/// The enum is stored as a plain int at 184, so any int value, even one the enum does not name,
	/// round-trips through GetComponentType unchanged.
	/// </summary>
	internal static unsafe void SetComponentType(CComponent* c, CComponent.Type type)
	{
		*(int*)((nint)c + 184) = (int)type;
	}

	internal static unsafe void SetComponentValue72(CComponent* c, int value)
	{
		*(int*)((nint)c + 72) = value;
	}

	internal static unsafe void SetComponentValue68(CComponent* c, int value)
	{
		*(int*)((nint)c + 68) = value;
	}

	/// <summary>
	/// Combines two slots: the skip flag at 176 and the result at 168. For example, skip=0 with
	/// result 0 or 3010 gives 1, skip=0 with result 5 gives 0, and skip=1 gives 0 whatever the
	/// result is.
	/// </summary>
	internal static unsafe int IsComponentInstallSucceeded(CComponent* c)
	{
		// The skip flag is checked first, so a skipped component never counts as succeeded, even
		// when a zero result is still stored.
		if (*(int*)((nint)c + 176) != 0)
		{
			return 0;
		}
		uint installResult = *(uint*)((nint)c + 168);
		// 3010 is accepted alongside 0, and IsComponentRebootRequired singles out that same value.
		if (installResult != 3010)
		{
			return (installResult == 0) ? 1 : 0;
		}
		return 1;
	}

	internal static unsafe int IsComponentRebootRequired(CComponent* c)
	{
		// Reports only the reboot-required outcome; callers can use it to ask for a restart even
		// though IsComponentInstallSucceeded already treats it as success.
		return (*(int*)((nint)c + 168) == 3010) ? 1 : 0;
	}

	/// <summary>
	/// Returns the raw int, so a nonzero flag set through SetComponentInstallSkipped comes back as
	/// that exact value; IsComponentInstallSucceeded only tests it against zero.
	/// </summary>
	internal static unsafe int IsComponentInstallSkipped(CComponent* c)
	{
		return *(int*)((nint)c + 176);
	}

	internal static unsafe void SetComponentInstallSkipped(CComponent* c, int installSkipped)
	{
		*(int*)((nint)c + 176) = installSkipped;
	}

	internal static unsafe CComponent.Type GetComponentType(CComponent* c)
	{
		return (CComponent.Type)(*(int*)((nint)c + 184));
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsComponentIgnoreInstallResult(CComponent* c)
	{
		// Reads a single byte; any nonzero value counts as true, matching the one-byte bool that
		// SetComponentIgnoreInstallResult writes.
		return *(byte*)((nint)c + 180) != 0;
	}

	/// <summary>
	/// Writes a single byte at 180, leaving bytes 181 to 183 untouched;
	/// IsComponentIgnoreInstallResult reads only that one byte back.
	/// </summary>
	internal static unsafe void SetComponentIgnoreInstallResult(CComponent* c, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool ignoreInstallResult)
	{
		*(bool*)((nint)c + 180) = ignoreInstallResult;
	}

	/// <summary>
	/// Passes the function pointer and the argument pointers straight to kxf and returns c so the
	/// call can be used as an expression; the arguments go through by address, not by value.
	/// </summary>
	internal static unsafe std.thread* ConstructThread(std.thread* c, a.aln* function, CComponent** component, char** first, char** second, char** third, int* value)
	{
		kxf(c, function, component, first, second, third, value);
		return c;
	}

	/// <summary>
	/// Always stores 0 in the pointer word, whatever nullValue holds.
	/// </summary>
	internal static unsafe GalretiaHLib.ComponentPointer* ConstructNullComponentPointer(GalretiaHLib.ComponentPointer* c, int nullValue)
	{
		*(int*)c = 0;
		return c;
	}

	internal static unsafe void DestroyVector(std.th* c)
	{
		kxm(c);
	}

	/// <summary>
	/// Zeroes the three 4-byte words at offsets 0, 4 and 8; other overloads below initialise their
	/// containers the same way.
	/// </summary>
	internal static unsafe std.th* ConstructEmptyVector(std.th* c)
	{
		*(int*)c = 0;
		*(int*)((nint)c + 4) = 0;
		*(int*)((nint)c + 8) = 0;
		return c;
	}

	internal static unsafe void DestroyVector(std.ti* c)
	{
		kxn(c);
	}

	internal static unsafe std.ti* ConstructEmptyVector(std.ti* c)
	{
		*(int*)c = 0;
		*(int*)((nint)c + 4) = 0;
		*(int*)((nint)c + 8) = 0;
		return c;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsNullHandle(GalretiaHLib.tk* c, int nullValue)
	{
		// Tests only the first word against zero, whatever nullValue holds.
		return *(int*)c == 0;
	}

	/// <summary>
	/// Calls jtp only for a nonzero handle and then zeroes the word, so a second call on the same
	/// holder does nothing; the tl and tn overloads use jtq and jtr the same way.
	/// </summary>
	internal static unsafe void CloseHandleHolder(GalretiaHLib.tk* c)
	{
		uint handle = *(uint*)c;
		if (handle != 0)
		{
			jtp(handle);
			*(int*)c = 0;
		}
	}

	internal static unsafe GalretiaHLib.tk* ConstructNullHandle(GalretiaHLib.tk* c, int nullValue)
	{
		*(int*)c = 0;
		return c;
	}

	internal static unsafe void CloseHandleHolder(GalretiaHLib.tl* c)
	{
		uint handle = *(uint*)c;
		if (handle != 0)
		{
			jtq(handle);
			*(int*)c = 0;
		}
	}

	internal static unsafe void CloseHandleHolder(GalretiaHLib.tn* c)
	{
		uint handle = *(uint*)c;
		if (handle != 0)
		{
			jtr(handle);
			*(int*)c = 0;
		}
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool CStringEquals(ATL.CStringW* str1, char* psz2)
	{
		return Compare(str1, psz2) == 0;
	}

	/// <summary>
	/// The Forward and Move overloads return their argument unchanged; they copy nothing and
	/// transfer no ownership.
	/// </summary>
	internal static unsafe char** Forward(char** arg)
	{
		return arg;
	}

	internal static unsafe int* Forward(int* arg)
	{
		return arg;
	}

	internal static unsafe a.aln* Forward(a.aln* arg)
	{
		return arg;
	}

	internal static unsafe CComponent** Forward(CComponent** arg)
	{
		return arg;
	}

	internal static unsafe int* Move(int* arg)
	{
		return arg;
	}

	internal static unsafe std.wb* ConstructEmptyVector(std.wb* c, std._Zero_then_variadic_args_t tag)
	{
		*(int*)c = 0;
		*(int*)((nint)c + 4) = 0;
		*(int*)((nint)c + 8) = 0;
		return c;
	}

	internal static unsafe std.wc* ConstructEmptyVector(std.wc* c, std._Zero_then_variadic_args_t tag)
	{
		*(int*)c = 0;
		*(int*)((nint)c + 4) = 0;
		*(int*)((nint)c + 8) = 0;
		return c;
	}

	/// <summary>
	/// Reads the source pointer, clears the source and only then writes the destination, so exactly
	/// one holder owns the tuple; even when c and _Right are the same holder, the value read first
	/// is written back last and survives.
	/// </summary>
	internal static unsafe std.ThreadArgumentsPointer* ConstructUniquePointer(std.ThreadArgumentsPointer* c, std.ThreadArgumentsPointer* _Right)
	{
		std.ThreadArgumentsTuple* ptr = (std.ThreadArgumentsTuple*)(nint)(*(int*)_Right);
		*(int*)_Right = 0;
		*(int*)c = (int)ptr;
		return c;
	}

	/// <summary>
	/// Steps in 4-byte units from _First up to but not including _Last, closing each nonzero handle
	/// with jtq and zeroing its slot; an empty range, where _First equals _Last, does nothing.
	/// </summary>
	internal static unsafe void DestroyRange(GalretiaHLib.tl* _First, GalretiaHLib.tl* _Last, std.xb* _Al)
	{
		if ((nint)_First != (nint)_Last)
		{
			do
			{
				uint handle = *(uint*)_First;
				if (handle != 0)
				{
					jtq(handle);
					*(int*)_First = 0;
				}
				_First = (GalretiaHLib.tl*)((nint)_First + 4);
			}
			while ((nint)_First != (nint)_Last);
		}
	}

	/// <summary>
	/// Same walk as the tl overload, but each nonzero handle goes to jtr.
	/// </summary>
	internal static unsafe void DestroyRange(GalretiaHLib.tn* _First, GalretiaHLib.tn* _Last, std.xc* _Al)
	{
		if ((nint)_First != (nint)_Last)
		{
			do
			{
				uint handle = *(uint*)_First;
				if (handle != 0)
				{
					jtr(handle);
					*(int*)_First = 0;
				}
				_First = (GalretiaHLib.tn*)((nint)_First + 4);
			}
			while ((nint)_First != (nint)_Last);
		}
	}

	/// <summary>
	/// Hands the owned pointer to the caller and leaves this holder empty, so DestroyUniquePointer will not delete
	/// it afterwards.
	/// </summary>
	internal static unsafe std.ThreadArgumentsTuple* ReleaseUniquePointer(std.ThreadArgumentsPointer* c)
	{
		int ptr = *(int*)c;
		*(int*)c = 0;
		return (std.ThreadArgumentsTuple*)(nint)ptr;
	}

	/// <summary>
	/// Unlike ReleaseUniquePointer, this reads the pointer without clearing it, so the holder still
	/// owns the tuple and DestroyUniquePointer will still delete it.
	/// </summary>
	internal static unsafe std.ThreadArgumentsTuple* GetUniquePointer(std.ThreadArgumentsPointer* c)
	{
		return (std.ThreadArgumentsTuple*)(nint)(*(int*)c);
	}

	/// <summary>
	/// A zero holder, for example after ReleaseUniquePointer or the move in ConstructUniquePointer,
	/// skips the delete. The 24-byte size matches the six 4-byte tuple slots at offsets 0 to 20
	/// that the GetTuple accessors use.
	/// </summary>
	internal static unsafe void DestroyUniquePointer(std.ThreadArgumentsPointer* c)
	{
		uint ptr = *(uint*)c;
		if (ptr != 0)
		{
			delete((void*)ptr, 24u);
		}
	}

	/// <summary>
	/// Reads the pointer stored in the second word of the data, at offset 4, and returns it; no
	/// copy of the package is made.
	/// </summary>
	internal static unsafe GalretiaInstallHelpers.CPackage* GetPackage(GalretiaHLib.tk.CData* c)
	{
		return (GalretiaInstallHelpers.CPackage*)(nint)(*(int*)((nint)c + 4));
	}

	internal static unsafe std.xl* ConstructEmptyVector(std.xl* c)
	{
		*(int*)c = 0;
		*(int*)((nint)c + 4) = 0;
		*(int*)((nint)c + 8) = 0;
		return c;
	}

	internal static unsafe std.xm* ConstructEmptyVector(std.xm* c)
	{
		*(int*)c = 0;
		*(int*)((nint)c + 4) = 0;
		*(int*)((nint)c + 8) = 0;
		return c;
	}

	/// <summary>
	/// Returns the vector's own address reinterpreted, and that pointer becomes the _Al argument of
	/// the matching DestroyRange overload.
	/// </summary>
	internal static unsafe std.xb* GetVectorAllocator(std.th* c)
	{
		return (std.xb*)c;
	}

	internal static unsafe std.xb* Forward(std.xb* c)
	{
		return c;
	}

	internal static unsafe std.xc* GetVectorAllocator(std.ti* c)
	{
		return (std.xc*)c;
	}

	internal static unsafe std.xc* Forward(std.xc* c)
	{
		return c;
	}

	/// <summary>
	/// Forwards the function and argument pointers to kzh together with an exact-args tag, then
	/// returns c so it can be chained.
	/// </summary>
	internal static unsafe std.ThreadArgumentsTuple* ConstructThreadTuple(std.ThreadArgumentsTuple* c, a.aln* function, CComponent** component, char** first, char** second, char** third, int* value)
	{
		kzh(c, default(std._Exact_args_t), function, component, first, second, third, value);
		return c;
	}

	/// <summary>
	/// Takes ownership of _Ptr as given; from then on DestroyUniquePointer deletes it unless
	/// ReleaseUniquePointer hands it out first.
	/// </summary>
	internal static unsafe std.ThreadArgumentsPointer* ConstructUniquePointer(std.ThreadArgumentsPointer* c, std.ThreadArgumentsTuple* _Ptr)
	{
		*(int*)c = (int)_Ptr;
		return c;
	}

	internal static unsafe std.alq* Forward(std.alq* arg)
	{
		return arg;
	}

	/// <summary>
	/// Only the tuple pointer read from *ptr is stored, so the pair is a single word, just like the
	/// holder.
	/// </summary>
	internal static unsafe std.alr* ConstructUniquePointerPair(std.alr* c, std._One_then_variadic_args_t tag, std.alq* deleter, std.ThreadArgumentsTuple** ptr)
	{
		*(int*)c = *(int*)ptr;
		return c;
	}

	/// <summary>
	/// The tuple layout is reversed from the argument order: value at 0, third at 4, second at 8,
	/// first at 12, component at 16 and function at 20. Each accessor returns the slot's address,
	/// not the value in it.
	/// </summary>
	internal static unsafe a.aln* GetTupleFunction(std.ThreadArgumentsTuple* _Tuple)
	{
		return (a.aln*)((nint)_Tuple + 20);
	}

	internal static unsafe a.aln* Move(a.aln* arg)
	{
		return arg;
	}

	internal static unsafe CComponent** GetTupleComponent(std.ThreadArgumentsTuple* _Tuple)
	{
		return (CComponent**)((nint)_Tuple + 16);
	}

	internal static unsafe CComponent** Move(CComponent** arg)
	{
		return arg;
	}

	internal static unsafe char** GetTupleFirst(std.ThreadArgumentsTuple* _Tuple)
	{
		return (char**)((nint)_Tuple + 12);
	}

	internal static unsafe char** Move(char** arg)
	{
		return arg;
	}

	internal static unsafe char** GetTupleSecond(std.ThreadArgumentsTuple* _Tuple)
	{
		return (char**)((nint)_Tuple + 8);
	}

	internal static unsafe char** GetTupleThird(std.ThreadArgumentsTuple* _Tuple)
	{
		return (char**)((nint)_Tuple + 4);
	}

	internal static unsafe int* GetTupleValue(std.ThreadArgumentsTuple* _Tuple)
	{
		return (int*)_Tuple;
	}

	internal static unsafe GalretiaHLib.tl* Forward(GalretiaHLib.tl* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void DestroyElement(std.xb* allocator, GalretiaHLib.tl* _Ptr)
	{
		uint handle = *(uint*)_Ptr;
		if (handle != 0)
		{
			jtq(handle);
			*(int*)_Ptr = 0;
		}
	}

	internal static unsafe GalretiaHLib.tn* Forward(GalretiaHLib.tn* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void DestroyElement(std.xc* allocator, GalretiaHLib.tn* _Ptr)
	{
		uint handle = *(uint*)_Ptr;
		if (handle != 0)
		{
			jtr(handle);
			*(int*)_Ptr = 0;
		}
	}

	/// <summary>
	/// Returns the previous pointer and stores the new one, without deleting the old tuple; that is
	/// left to the caller.
	/// </summary>
	internal static unsafe std.ThreadArgumentsTuple* ExchangeTuplePointer(std.ThreadArgumentsTuple** _Val, void** _New_val)
	{
		int oldValue = *(int*)_Val;
		*(int*)_Val = *(int*)_New_val;
		return (std.ThreadArgumentsTuple*)(nint)oldValue;
	}

	internal static unsafe std.alq* GetDeleter(std.alr* c)
	{
		return (std.alq*)c;
	}

	internal static unsafe std.alq* GetDeleter(std.ThreadArgumentsPointer* c)
	{
		return (std.alq*)c;
	}

	/// <summary>
	/// Deletes with the same 24-byte size that DestroyUniquePointer uses, with no null check here.
	/// </summary>
	internal static unsafe void DeleteTuple(std.alq* c, std.ThreadArgumentsTuple* _Ptr)
	{
		delete((void*)_Ptr, 24u);
	}

	internal static unsafe std.xb* GetVectorAllocator(std.wb* c)
	{
		return (std.xb*)c;
	}

	internal static unsafe std.xc* GetVectorAllocator(std.wc* c)
	{
		return (std.xc*)c;
	}

	/// <summary>
	/// Closes a nonzero handle with jtq and clears it, then frees the 4-byte holder itself only
	/// when bit 0 of flags is set. For example, flags=1 closes and frees, while flags=0 only
	/// closes.
	/// </summary>
	internal static unsafe void* DestroyHandleHolder(GalretiaHLib.tl* c, uint flags)
	{
		uint handle = *(uint*)c;
		if (handle != 0)
		{
			jtq(handle);
			*(int*)c = 0;
		}
		if ((flags & 1) != 0)
		{
			delete(c, 4u);
		}
		return c;
	}

	/// <summary>
	/// Same as the tl overload, but the handle is closed with jtr.
	/// </summary>
	internal static unsafe void* DestroyHandleHolder(GalretiaHLib.tn* c, uint flags)
	{
		uint handle = *(uint*)c;
		if (handle != 0)
		{
			jtr(handle);
			*(int*)c = 0;
		}
		if ((flags & 1) != 0)
		{
			delete(c, 4u);
		}
		return c;
	}

	internal static unsafe std.alr* ConstructUniquePointerPair(std.alr* c, std._Zero_then_variadic_args_t tag, std.ThreadArgumentsTuple** ptr)
	{
		*(int*)c = *(int*)ptr;
		return c;
	}

	internal static unsafe std.ThreadArgumentsTuple** Forward(std.ThreadArgumentsTuple** arg)
	{
		return arg;
	}

	internal static unsafe std.als* ConstructTuple(std.als* c, std._Exact_args_t tag, CComponent** component, char** first, char** second, char** third, int* value)
	{
		// ConstructTuple fills offsets 0 to 8, so the first string and the component are written after it at
		// 12 and 16 to complete the reversed layout.
		ConstructTuple((std.alw*)c, default(std._Exact_args_t), second, third, value);
		*(int*)((nint)c + 12) = *(int*)first;
		*(int*)((nint)c + 16) = *(int*)component;
		return c;
	}

	internal static unsafe std.ThreadArgumentsTuple** Move(std.ThreadArgumentsTuple** arg)
	{
		return arg;
	}

	internal static unsafe std.alu* ConstructTuple(std.alu* c, std._Exact_args_t tag, char** first, char** second, char** third, int* value)
	{
		// Fills offsets 0 to 8 through the alw overload, then puts first at 12, giving the same
		// reversed order as the full tuple without the component slot.
		ConstructTuple((std.alw*)c, default(std._Exact_args_t), second, third, value);
		*(int*)((nint)c + 12) = *(int*)first;
		return c;
	}

	/// <summary>
	/// Copies the pointer value itself, not what it points to.
	/// </summary>
	internal static unsafe std.alv* ConstructTupleValue(std.alv* c, CComponent** arg)
	{
		*(int*)c = *(int*)arg;
		return c;
	}

	/// <summary>
	/// Stores value at 0, this overload's second argument at 4 and its first at 8. Because the als
	/// and alu overloads pass (second, third, value), third lands at 4 and second at 8, as
	/// GetTupleThird and GetTupleSecond expect. Only the char pointers are copied, not the
	/// characters they point to.
	/// </summary>
	internal static unsafe std.alw* ConstructTuple(std.alw* c, std._Exact_args_t tag, char** first, char** second, int* value)
	{
		*(int*)c = *value;
		*(int*)((nint)c + 4) = *(int*)second;
		*(int*)((nint)c + 8) = *(int*)first;
		return c;
	}

	internal static unsafe std.alx* ConstructTupleValue(std.alx* c, char** arg)
	{
		*(int*)c = *(int*)arg;
		return c;
	}

	/// <summary>
	/// Puts value at 0 and the first pointer at 4, reversed from the argument order like the larger
	/// tuples.
	/// </summary>
	internal static unsafe std.aly* ConstructTuple(std.aly* c, std._Exact_args_t tag, char** first, int* value)
	{
		*(int*)c = *value;
		*(int*)((nint)c + 4) = *(int*)first;
		return c;
	}

	internal static unsafe std.alz* ConstructTuple(std.alz* c, std._Exact_args_t tag, int* value)
	{
		*(int*)c = *value;
		return c;
	}

	/// <summary>
	/// This tuple has no elements, so nothing is written.
	/// </summary>
	internal static unsafe std.ey* ConstructTuple(std.ey* c, std._Exact_args_t tag)
	{
		return c;
	}

	internal static unsafe std.ama* ConstructTupleValue(std.ama* c, int* arg)
	{
		*(int*)c = *arg;
		return c;
	}

	/// <summary>
	/// Placement form: returns _Where without allocating anything, whatever size is given.
	/// </summary>
	internal static unsafe void* @new(uint size, void* _Where, i.__clr_placement_new_t placement)
	{
		return _Where;
	}

	internal static unsafe void delete(void* pointer, void* where, i.__clr_placement_new_t placement)
	{
	}

	/// <summary>
	/// Passes the address of lbg to _atexit_m.
	/// </summary>
	internal static unsafe void RegisterStaticCleanup12()
	{
		_atexit_m((delegate*<void>)(&lbg));
	}

	internal static unsafe void UninitializeTypeInfo5()
	{
		jix();
	}

	/// <summary>
	/// Strict ordering means strings that differ only in case, such as "ABC" and "abc", are never
	/// less than each other in either direction, so containers built with this comparer treat them
	/// as the same key.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool StringLessNoCase(GalretiaHLib.CCompareHelpers.CStringLessNoCase* comparer, ATL.CStringW* string1, ATL.CStringW* string2)
	{
		// Orders strings by CompareNoCase, returning true only when the first sorts strictly before the
		// second.
		return CompareNoCase(string1, GetString((ATL.CSimpleStringW*)string2)) < 0;
	}

	/// <summary>
	/// Destroys only the helper at offset 4; the int at offset 0 is left as it is.
	/// </summary>
	internal static unsafe void DestroyAppDataProtectionHelper(AppDataProtectionHelper* c)
	{
		DestroyRegUtil((ObrotroUtility.RegUtil*)((nint)c + 4));
	}

	internal static unsafe void DestroyMap(std.anw* c)
	{
		DestroyTree((std.aoc*)c);
	}

	internal static unsafe void DestroyMap(std.any* c)
	{
		DestroyTree((std.aoh*)c);
	}

	/// <summary>
	/// Returns the address of the map stored 8 bytes into the manager, so changes through it affect
	/// the manager's own map.
	/// </summary>
	internal static unsafe std.anw* GetComponentMap(CComponentManager* c)
	{
		return (std.anw*)((nint)c + 8);
	}

	internal static unsafe void DestroyMap(std.aoa* c)
	{
		DestroyTree((std.aoj*)c);
	}

	/// <summary>
	/// Copies the leading int first and then the registry helper at offset 4 through ConstructRegUtil.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe AppDataProtectionHelper* CopyAppDataProtectionHelper(AppDataProtectionHelper* c, AppDataProtectionHelper* other)
	{
		*(int*)c = *(int*)other;
		ConstructRegUtil((ObrotroUtility.RegUtil*)((nint)c + 4), (ObrotroUtility.RegUtil*)((nint)other + 4));
		return c;
	}

	/// <summary>
	/// Calls lep before ler and reports 1 whatever either call does.
	/// </summary>
	internal static unsafe int lem(CComponentManager* c)
	{
		lep(c);
		ler(c);
		return 1;
	}

	internal static unsafe void SetRTMEPackaged(CComponentManager* c, int bIsRTMEPachaged)
	{
		*(int*)((nint)c + 4) = bIsRTMEPachaged;
	}

	/// <summary>
	/// Iterators are compared by their single stored word, the node or element address, so two
	/// iterators are equal only when they refer to the same node.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IteratorsNotEqual(std.aoe* _Left, std.aof* _Right)
	{
		return *(int*)_Left != *(int*)_Right;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IteratorsNotEqual(std.aol* _Left, std.aol* _Right)
	{
		return *(int*)_Left != *(int*)_Right;
	}

	internal static unsafe GalretiaHLib.ComponentPointer* DereferenceIterator(std.aol* c)
	{
		return (GalretiaHLib.ComponentPointer*)(nint)(*(int*)c);
	}

	internal static unsafe void DestroyTree(std.aoj* c)
	{
		lhj((std.aow*)c, (std.apa*)c);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IteratorsEqual(std.aom* _Left, std.aom* _Right)
	{
		return *(int*)_Left == *(int*)_Right;
	}

	/// <summary>
	/// Adds 16 to the node address held in the iterator: the stored value starts 16 bytes into each
	/// tree node.
	/// </summary>
	internal static unsafe std.aob* GetNodeValue(std.aom* c)
	{
		return (std.aob*)(nint)(*(int*)c + 16);
	}

	/// <summary>
	/// Stores lhk's node pointer in retref and returns retref, so the result can be compared with
	/// what GetEndIterator returns for the same container.
	/// </summary>
	internal static unsafe std.aon* FindKey(std.aoh* c, std.aon* retref, ATL.CStringW* _Keyval)
	{
		*(int*)retref = (int)lhk(c, _Keyval);
		return retref;
	}

	/// <summary>
	/// The end iterator is the head node whose address sits in the container's first word.
	/// </summary>
	internal static unsafe std.aon* GetEndIterator(std.aoh* c, std.aon* retref)
	{
		*(int*)retref = *(int*)c;
		return retref;
	}

	internal static unsafe void DestroyTree(std.aoh* c)
	{
		lhl((std.aot*)c, (std.apb*)c);
	}

	internal static unsafe std.anz* GetNodeValue(std.anm* c)
	{
		return (std.anz*)(nint)(*(int*)c + 16);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IteratorsNotEqual(std.aoo* _Left, std.aoo* _Right)
	{
		return *(int*)_Left != *(int*)_Right;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IteratorsEqual(std.aoo* _Left, std.aoo* _Right)
	{
		return *(int*)_Left == *(int*)_Right;
	}

	internal static unsafe std.anz* GetNodeValue(std.aoo* c)
	{
		return (std.anz*)(nint)(*(int*)c + 16);
	}

	internal static unsafe std.anm* FindKey(std.aoc* c, std.anm* retref, ATL.CStringW* _Keyval)
	{
		*(int*)retref = (int)lhm(c, _Keyval);
		return retref;
	}

	/// <summary>
	/// Starts at the node in the head's word 4 and stops at the first node whose byte 13 is
	/// nonzero. Each pass erases the subtree in word 8, reads word 0 before lkf frees the node, and
	/// moves on to it. Afterwards the head's three link words point back at the head, and the count
	/// at offset 4 is 0, which is what GetTreeSize then reports.
	/// </summary>
	internal static unsafe void ClearTree(std.aoc* c)
	{
		std.aoq* root = (std.aoq*)(nint)(*(int*)c);
		std.aoq* node = (std.aoq*)(nint)(*(int*)((nint)root + 4));
		while (*(sbyte*)((nint)node + 13) == 0)
		{
			EraseSubtree((std.aor*)c, (std.apc*)c, (std.aoq*)(nint)(*(int*)((nint)node + 8)));
			std.aoq* erased = node;
			node = (std.aoq*)(nint)(*(int*)node);
			lkf((std.apc*)c, erased);
		}
		*(int*)((nint)root + 4) = (int)root;
		*(int*)root = (int)root;
		*(int*)((nint)root + 8) = (int)root;
		*(int*)((nint)c + 4) = 0;
	}

	/// <summary>
	/// Reads the count word at offset 4; ClearTree sets it to 0.
	/// </summary>
	internal static unsafe uint GetTreeSize(std.aoc* c)
	{
		return *(uint*)((nint)c + 4);
	}

	internal static unsafe std.aoo* GetEndIterator(std.aoc* c, std.aoo* retref)
	{
		*(int*)retref = *(int*)c;
		return retref;
	}

	internal static unsafe std.anm* GetEndIterator(std.aoc* c, std.anm* retref)
	{
		*(int*)retref = *(int*)c;
		return retref;
	}

	internal static unsafe void DestroyTree(std.aoc* c)
	{
		lho((std.aor*)c, (std.apc*)c);
	}

	/// <summary>
	/// Zeroes the head and count words before calling llu, so llu always starts from a zeroed
	/// container.
	/// </summary>
	internal static unsafe std.any* ConstructContainer(std.any* c)
	{
		*(int*)c = 0;
		*(int*)((nint)c + 4) = 0;
		llu((std.aoh*)c);
		return c;
	}

	internal static unsafe std.aoa* ConstructContainer(std.aoa* c)
	{
		*(int*)c = 0;
		*(int*)((nint)c + 4) = 0;
		lln((std.aoj*)c);
		return c;
	}

	/// <summary>
	/// Calls llp only when the pointer is nonzero and clears the word afterwards, so a second call
	/// does nothing.
	/// </summary>
	internal static unsafe void ReleasePointer(GalretiaHLib.aog* c)
	{
		uint data = *(uint*)c;
		if (data != 0)
		{
			llp(data);
			*(int*)c = 0;
		}
	}

	[System.Security.SecuritySafeCritical]
	internal static unsafe WelmeNex.InstallerInitilizationData GetInstallerData(sz* c)
	{
		// The first word is a GCHandle value. Converting a zero IntPtr to GCHandle throws
		// InvalidOperationException, and a Target of another type makes the cast throw
		// InvalidCastException. The handle is only read here, never freed.
		System.IntPtr intPtr = new System.IntPtr(*(int*)c);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)intPtr;
		return (WelmeNex.InstallerInitilizationData)handle.Target;
	}

	[System.Security.SecuritySafeCritical]
	internal static unsafe WelmeNex.DataContextWrapper GetDataContext(sy* c)
	{
		// Same GCHandle lookup as GetInstallerData, with the target cast to the data-context
		// wrapper.
		System.IntPtr intPtr = new System.IntPtr(*(int*)c);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)intPtr;
		return (WelmeNex.DataContextWrapper)handle.Target;
	}

	/// <summary>
	/// Zeroes both words first, then hands the container to lma for the rest of its setup.
	/// </summary>
	internal static unsafe std.anw* ConstructContainer(std.anw* c)
	{
		*(int*)c = 0;
		*(int*)((nint)c + 4) = 0;
		lma((std.aoc*)c);
		return c;
	}

	/// <summary>
	/// Word 4 is the end position and word 0 the begin, so begin equal to end means the vector
	/// holds nothing.
	/// </summary>
	internal static unsafe std.aol* GetVectorEnd(std.nj* c, std.aol* retref)
	{
		*(int*)retref = *(int*)((nint)c + 4);
		return retref;
	}

	internal static unsafe std.aop* GetVectorEnd(std.nj* c, std.aop* retref)
	{
		*(int*)retref = *(int*)((nint)c + 4);
		return retref;
	}

	internal static unsafe std.aol* GetVectorBegin(std.nj* c, std.aol* retref)
	{
		*(int*)retref = *(int*)c;
		return retref;
	}

	internal static unsafe std.aop* GetVectorBegin(std.nj* c, std.aop* retref)
	{
		*(int*)retref = *(int*)c;
		return retref;
	}

	/// <summary>
	/// Releases each nonzero item and zeroes its slot, then sets end back to begin; the word at
	/// offset 8 is kept. For example, begin b and end b+12 visit slots b, b+4 and b+8, after which
	/// end equals b.
	/// </summary>
	internal static unsafe void ClearComponentPointerVector(std.nj* c)
	{
		uint first = *(uint*)c;
		uint last = *(uint*)((nint)c + 4);
		if (first != last)
		{
			uint end = last;
			uint current = first;
			for (; current != end; current += 4)
			{
				uint item = *(uint*)current;
				if (item != 0)
				{
					ReleaseComponent(item);
					*(int*)current = 0;
				}
			}
			*(int*)((nint)c + 4) = *(int*)c;
		}
	}

	/// <summary>
	/// Discards the pointer that EmplaceBack returns.
	/// </summary>
	internal static unsafe void PushBack(std.nj* c, GalretiaHLib.ComponentPointer* _Val)
	{
		EmplaceBack(c, _Val);
	}

	internal static unsafe void DestroyVector(std.nj* c)
	{
		liw(c);
	}

	/// <summary>
	/// After this, begin, end and the word at offset 8 are all zero, so EmplaceBack's first call
	/// takes the lko branch.
	/// </summary>
	internal static unsafe std.nj* ConstructEmptyVector(std.nj* c)
	{
		*(int*)c = 0;
		*(int*)((nint)c + 4) = 0;
		*(int*)((nint)c + 8) = 0;
		return c;
	}

	/// <summary>
	/// Calls llr only when the pointer is nonzero and zeroes the word, so releasing twice is
	/// harmless.
	/// </summary>
	internal static unsafe void ReleasePointer(GalretiaHLib.anx* c)
	{
		uint data = *(uint*)c;
		if (data != 0)
		{
			llr(data);
			*(int*)c = 0;
		}
	}

	/// <summary>
	/// Shares the source's data and adds 1 to the int at offset 8 of that data; copying a null
	/// source stores 0 and counts nothing.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe GalretiaHLib.anx* ConstructSharedPointer(GalretiaHLib.anx* c, GalretiaHLib.anx* autoPointer)
	{
		int value = *(int*)autoPointer;
		*(int*)c = value;
		if (value != 0)
		{
			GalretiaHLib.anx.CData* data = (GalretiaHLib.anx.CData*)(nint)value;
			*(int*)((nint)data + 8) = *(int*)((nint)data + 8) + 1;
		}
		return c;
	}

	/// <summary>
	/// Always stores 0 in the pointer word, whatever nullValue holds.
	/// </summary>
	internal static unsafe GalretiaHLib.anx* ConstructSharedPointer(GalretiaHLib.anx* c, int nullValue)
	{
		*(int*)c = 0;
		return c;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool CStringNotEquals(ATL.CStringW* str1, char* psz2)
	{
		// Returns true when Compare reports the strings as different; CStringEquals is the equality form of the
		// same comparison.
		return Compare(str1, psz2) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool CStringNotEquals(ATL.CStringW* str1, ATL.CStringW* str2)
	{
		// GetString gives Compare the raw characters of str2; a result of 0 means equal, so any
		// nonzero result returns true.
		return Compare(str1, GetString((ATL.CSimpleStringW*)str2)) != 0;
	}

	/// <summary>
	/// Iterators store only the node or element pointer; the container argument is not kept.
	/// </summary>
	internal static unsafe std.anm* ConstructIterator(std.anm* c, std.aoq* node, std.aor* container)
	{
		*(int*)c = (int)node;
		return c;
	}

	internal static unsafe std.aon* ConstructIterator(std.aon* c, std.aos* node, std.aot* container)
	{
		*(int*)c = (int)node;
		return c;
	}

	internal static unsafe std.aou* ConstructIterator(std.aou* c, std.aov* node, std.aow* container)
	{
		*(int*)c = (int)node;
		return c;
	}

	internal static unsafe std.aoo* ConstructIterator(std.aoo* c, std.aoq* node, std.aor* container)
	{
		*(int*)c = (int)node;
		return c;
	}

	internal static unsafe std.aop* ConstructIterator(std.aop* c, GalretiaHLib.ComponentPointer* item, std._Container_base0* container)
	{
		*(int*)c = (int)item;
		return c;
	}

	internal static unsafe std.aom* ConstructIterator(std.aom* c, std.aos* node, std.aot* container)
	{
		*(int*)c = (int)node;
		return c;
	}

	internal static unsafe ATL.CStringW* Forward(ATL.CStringW* arg)
	{
		return arg;
	}

	internal static unsafe GalretiaHLib.ComponentPointer* Forward(GalretiaHLib.ComponentPointer* arg)
	{
		return arg;
	}

	internal static unsafe std.anz* Forward(std.anz* arg)
	{
		return arg;
	}

	internal static unsafe GalretiaHLib.aog* Forward(GalretiaHLib.aog* arg)
	{
		return arg;
	}

	internal static unsafe std.aob* Forward(std.aob* arg)
	{
		return arg;
	}

	/// <summary>
	/// Recurses into the subtree in word 8 and loops down word 0, reading the next node before lkf
	/// frees the current one; the walk ends at a node whose byte 13 is nonzero.
	/// </summary>
	internal static unsafe void EraseSubtree(std.aor* c, std.apc* _Al, std.aoq* _Rootnode)
	{
		while (*(sbyte*)((nint)_Rootnode + 13) == 0)
		{
			EraseSubtree(c, _Al, (std.aoq*)(nint)(*(int*)((nint)_Rootnode + 8)));
			std.aoq* next = (std.aoq*)(nint)(*(int*)_Rootnode);
			lkf(_Al, _Rootnode);
			_Rootnode = next;
		}
	}

	internal static unsafe std.apd* Forward(std.apd* _Val)
	{
		return _Val;
	}

	internal static unsafe std.apd* Move(std.apd* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Releases each nonzero ComponentPointer in 4-byte steps from _First up to _Last and zeroes
	/// it, the same per-slot work that ClearComponentPointerVector does.
	/// </summary>
	internal static unsafe void DestroyRange(GalretiaHLib.ComponentPointer* _First, GalretiaHLib.ComponentPointer* _Last, std.ape* _Al)
	{
		if ((nint)_First != (nint)_Last)
		{
			do
			{
				uint item = *(uint*)_First;
				if (item != 0)
				{
					ReleaseComponent(item);
					*(int*)_First = 0;
				}
				_First = (GalretiaHLib.ComponentPointer*)((nint)_First + 4);
			}
			while ((nint)_First != (nint)_Last);
		}
	}

	/// <summary>
	/// Compares the end word at 4 with the word at 8. When they differ it calls lkn; when they are
	/// equal it calls lko with the end position. A freshly constructed vector has both at 0 and so
	/// takes the lko branch.
	/// </summary>
	internal static unsafe GalretiaHLib.ComponentPointer* EmplaceBack(std.nj* c, GalretiaHLib.ComponentPointer* _Insert_this)
	{
		uint result = *(uint*)((nint)c + 4);
		if ((int)result != *(int*)((nint)c + 8))
		{
			return lkn(c, _Insert_this);
		}
		return lko(c, result, _Insert_this);
	}

	internal static unsafe std.apf* ConstructEmptyVector(std.apf* c, std._Zero_then_variadic_args_t tag)
	{
		*(int*)c = 0;
		*(int*)((nint)c + 4) = 0;
		*(int*)((nint)c + 8) = 0;
		return c;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IteratorsEqual(std.aol* _Left, std.aol* _Right)
	{
		return *(int*)_Left == *(int*)_Right;
	}

	/// <summary>
	/// Moves forward one 4-byte ComponentPointer slot, matching the stride of DestroyRange and
	/// ClearComponentPointerVector.
	/// </summary>
	internal static unsafe std.aol* IncrementIterator(std.aol* c)
	{
		*(int*)c += 4;
		return c;
	}

	internal static unsafe std.aol* ConstructIterator(std.aol* c, GalretiaHLib.ComponentPointer* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)c = (int)_Parg;
		return c;
	}

	internal static unsafe std.apg* ConstructIterator(std.apg* c, std.aov* _Pnode, std.aow* _Plist)
	{
		*(int*)c = (int)_Pnode;
		return c;
	}

	/// <summary>
	/// The value and allocator views are the container's own address reinterpreted; nothing is
	/// copied.
	/// </summary>
	internal static unsafe std.aow* GetTreeValue(std.aoj* c)
	{
		return (std.aow*)c;
	}

	internal static unsafe std.apa* GetTreeAllocator(std.aoj* c)
	{
		return (std.apa*)c;
	}

	/// <summary>
	/// Only the two words are zeroed before lln; the comparer is not stored, since
	/// CStringLessNoCase compares through CompareNoCase alone.
	/// </summary>
	internal static unsafe std.aoj* ConstructContainer(std.aoj* c, GalretiaHLib.CCompareHelpers.CStringLessNoCase* _Parg)
	{
		*(int*)c = 0;
		*(int*)((nint)c + 4) = 0;
		lln(c);
		return c;
	}

	/// <summary>
	/// Reads the map pointer stored at offset 4 of the data and returns it as is.
	/// </summary>
	internal static unsafe std.anw* GetMap(GalretiaHLib.aog.CData* c)
	{
		return (std.anw*)(nint)(*(int*)((nint)c + 4));
	}

	internal static unsafe std.aph* ConstructIterator(std.aph* c, std.aos* _Pnode, std.aot* _Plist)
	{
		*(int*)c = (int)_Pnode;
		return c;
	}

	internal static unsafe std.aot* GetTreeValue(std.aoh* c)
	{
		return (std.aot*)c;
	}

	internal static unsafe std.apb* GetTreeAllocator(std.aoh* c)
	{
		return (std.apb*)c;
	}

	internal static unsafe std.aoh* ConstructContainer(std.aoh* c, GalretiaHLib.CCompareHelpers.CStringLessNoCase* _Parg)
	{
		*(int*)c = 0;
		*(int*)((nint)c + 4) = 0;
		llu(c);
		return c;
	}

	/// <summary>
	/// Reinterprets the same single-word iterator as another iterator type without changing the
	/// stored node pointer.
	/// </summary>
	internal static unsafe std.aoo* AsIterator(std.aoe* c)
	{
		return (std.aoo*)c;
	}

	internal static unsafe std.anm* AsIterator(std.aof* c)
	{
		return (std.anm*)c;
	}

	internal static unsafe std.api* ConstructIterator(std.api* c, std.aoq* _Pnode, std.aor* _Plist)
	{
		*(int*)c = (int)_Pnode;
		return c;
	}
}
