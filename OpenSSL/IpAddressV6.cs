/*
 * Owns one zero-filled native sockaddr_in6 block, allocated in the constructor and freed through
 * Dispose or, if Dispose is never called, the finalizer.
 */
using System.Runtime.InteropServices;
using System;

namespace OpenSSL
{
	public   class IpAddressV6  : IDisposable
	{
		public unsafe sockaddr_in6* m_addr;

		unsafe public IpAddressV6()
		{
			this.m_addr = (sockaddr_in6*)NativeMemory.@new((uint)sizeof(sockaddr_in6));
			// Every byte starts at zero until a caller writes through m_addr.
			NativeMemory.memset(this.m_addr, 0, (uint)sizeof(sockaddr_in6));
		}

		 ~IpAddressV6()
		{
			this.Dispose(false);
		}

		private void DisposeManaged()
		{
			this.FreeNative();
		}

		private unsafe void FreeNative()
		{
			NativeMemory.delete(this.m_addr, (uint)sizeof(sockaddr_in6));
			// Cleared so a second Dispose frees nothing (freeing null is a no-op).
			this.m_addr = null;
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both branches end in FreeNative, so either path frees the block.
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.FreeNative();
			}
		}

		public   void Dispose()
		{
			this.Dispose(true);
			// This stops the finalizer from later running Dispose(false) on an object already
			// released.
			GC.SuppressFinalize(this);
		}
	}
}
