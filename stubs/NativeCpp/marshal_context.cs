// Stand-in for msclr::interop::marshal_context, Microsoft's C++/CLI marshalling helper, which the
// installer data wrappers create and dispose. It owns the native memory made for its conversions and
// frees it when disposed.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msclr.interop
{
	public sealed class marshal_context : IDisposable
	{
		private readonly List<IntPtr> allocations = new List<IntPtr>();

		public void Dispose()
		{
			foreach (IntPtr allocation in allocations)
			{
				Marshal.FreeHGlobal(allocation);
			}
			allocations.Clear();
		}
	}
}
