// Stand-in for msclr::interop::marshal_context, Microsoft's C++/CLI marshalling helper, which the
// installer data wrappers create and dispose. The real one frees on Dispose the native memory its
// conversions made; the wrappers call no conversion, so this one allocates nothing and has nothing
// to free.
using System;

namespace msclr.interop
{
	public sealed class marshal_context : IDisposable
	{
		public void Dispose()
		{
		}
	}
}
