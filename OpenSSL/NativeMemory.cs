/*
 * Allocates and frees unmanaged memory through Marshal.AllocHGlobal and FreeHGlobal, and gives a
 * sequential managed layout for an IPv6 socket address.
 */
using System;
using System.Runtime.InteropServices;

namespace OpenSSL
{
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct sockaddr_in6
	{
		public ushort sin6_family;
		public ushort sin6_port;
		public uint sin6_flowinfo;
		public fixed byte sin6_addr[16];
		public uint sin6_scope_id;
	}

	public static unsafe class NativeMemory
	{
		public static void* @new(uint size)
		{
			return (void*)Marshal.AllocHGlobal((int)size);
		}

		public static void memset(void* p, int value, uint size)
		{
			for (uint i = 0; i < size; i++)
				((byte*)p)[i] = (byte)value;
		}

		public static void delete(void* p, uint size)
		{
			Marshal.FreeHGlobal((IntPtr)p);
		}
	}
}
