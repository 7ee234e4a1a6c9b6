using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace OpenSSL
{
	/// <summary>
	/// One TLS connection. SSL calls run under a lock; waits for the socket (non-blocking after the
	/// handshake) happen outside it, so Write can run while a read is pending.
	/// </summary>
	public class TlsClient
	{
		public delegate void ReadEventHandler(TlsClient client, byte[] data);
		public delegate void CloseEventHandler(TlsClient client);

		public event ReadEventHandler OnRead;
		public event CloseEventHandler OnClose;

		public Certificate PeerCertificate { get; private set; }
		public string RemoteAddr { get; private set; }

		readonly object sync = new object();
		volatile IntPtr ssl;
		IntPtr ctx;
		Socket socket;

		public TlsClient()
		{
			PeerCertificate = new Certificate(IntPtr.Zero);
			RemoteAddr = "";
		}

		public int InitPemFile(string cipher, string cert, string key)
		{
			return InitPemFile(cipher, cert, key, null, null);
		}

		public int InitPemFile(string cipher, string cert, string key, string subCA, string rootCA)
		{
			return Library.CreateContext(false, cipher, cert, key, subCA, rootCA, ref ctx);
		}

		/// <summary>
		/// 1 = connected and handshake done, 0 = connect or handshake failed, -1 = no valid InitPemFile.
		/// </summary>
		public int Connect(string addr)
		{
			if (ctx == IntPtr.Zero)
				return -1;
			IPEndPoint ep = TlsServer.ParseEndPoint(addr);
			Socket s = new Socket(ep.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
			try
			{
				s.Connect(ep);
			}
			catch (SocketException)
			{
				s.Close();
				return 0;
			}
			return Open(ctx, s, false);
		}

		internal int Open(IntPtr context, Socket s, bool server)
		{
			IntPtr h = Native.SSL_new(context);
			Native.ERR_clear_error();
			if (h == IntPtr.Zero || Native.SSL_set_fd(h, (int)s.Handle) != 1 || (server ? Native.SSL_accept(h) : Native.SSL_connect(h)) != 1)
			{
				Native.ERR_clear_error();
				Native.SSL_free(h);
				s.Close();
				return 0;
			}
			s.Blocking = false;
			socket = s;
			RemoteAddr = s.RemoteEndPoint.ToString();
			PeerCertificate = new Certificate(Native.SSL_get1_peer_certificate(h));
			ssl = h;
			return 1;
		}

		/// <summary>
		/// Returns at once; OnRead is raised once on a pool thread when data arrives, or OnClose when
		/// the connection ends.
		/// </summary>
		public void BeginRead()
		{
			ThreadPool.QueueUserWorkItem(delegate { Read(); });
		}

		void Read()
		{
			byte[] buf = new byte[16384];
			MemoryStream ms = new MemoryStream();
			while (true)
			{
				int n, err = 0;
				lock (sync)
				{
					if (ssl == IntPtr.Zero)
						return;
					Native.ERR_clear_error();
					while ((n = Native.SSL_read(ssl, buf, buf.Length)) > 0)
					{
						ms.Write(buf, 0, n);
						if (Native.SSL_pending(ssl) == 0)
							break;
					}
					if (ms.Length == 0)
						err = Native.SSL_get_error(ssl, n);
				}
				if (ms.Length > 0)
				{
					ReadEventHandler h = OnRead;
					if (h != null)
						h(this, ms.ToArray());
					return;
				}
				if (!Wait(err))
				{
					End(err == Native.SSL_ERROR_ZERO_RETURN);
					return;
				}
			}
		}

		bool Wait(int err)
		{
			if (err != Native.SSL_ERROR_WANT_READ && err != Native.SSL_ERROR_WANT_WRITE)
				return false;
			SelectMode mode = err == Native.SSL_ERROR_WANT_READ ? SelectMode.SelectRead : SelectMode.SelectWrite;
			try
			{
				while (!socket.Poll(200000, mode))
					if (ssl == IntPtr.Zero)
						return false;
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Returns the number of bytes written, -1 when the connection is closed or broken.
		/// </summary>
		public int Write(byte[] data)
		{
			if (data == null || data.Length == 0)
				return 0;
			while (true)
			{
				int n, err;
				lock (sync)
				{
					if (ssl == IntPtr.Zero)
						return -1;
					Native.ERR_clear_error();
					n = Native.SSL_write(ssl, data, data.Length);
					err = n > 0 ? 0 : Native.SSL_get_error(ssl, n);
				}
				if (n > 0)
					return n;
				if (!Wait(err))
					return -1;
			}
		}

		/// <summary>
		/// Sends close_notify, closes the socket and raises OnClose on the calling thread.
		/// </summary>
		public void Close()
		{
			End(true);
		}

		void End(bool notify)
		{
			lock (sync)
			{
				if (ssl == IntPtr.Zero)
					return;
				if (notify)
					Native.SSL_shutdown(ssl);
				Native.ERR_clear_error();
				Native.SSL_free(ssl);
				ssl = IntPtr.Zero;
				socket.Close();
				if (ctx != IntPtr.Zero)
					Native.SSL_CTX_free(ctx);
				ctx = IntPtr.Zero;
			}
			CloseEventHandler h = OnClose;
			if (h != null)
				h(this);
		}

		public override string ToString()
		{
			return PeerCertificate.ToString(true);
		}
	}
}
