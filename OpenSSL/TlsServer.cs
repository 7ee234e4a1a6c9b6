/*
 * Accepts TLS connections. Init builds a server context. Start binds a listener and runs the
 * accept loop on a background thread. Each accepted socket then gets its own thread, which runs
 * the handshake through TlsClient.Open and raises OnConnect and then OnAccept. Each handshake
 * thread holds its own reference on the context, taken before the thread starts and released after
 * the handshake.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace OpenSSL
{
	public class TlsServer
	{
		public delegate void AcceptEventHandler(TlsClient client);
		public delegate void ConnectEventHandler(TlsClient client);

		public event AcceptEventHandler OnAccept;
		public event ConnectEventHandler OnConnect;

		IntPtr ctx;
		Socket listener;

		public int Init(string cipher, string certPem, string keyPem)
		{
			return Init(cipher, certPem, keyPem, null, null);
		}

		/// <summary>
		/// 1 = success, below 0 on a bad cipher, file or a key that does not match the certificate.
		/// </summary>
		public int Init(string cipher, string certPem, string keyPem, string subCA, string rootCA)
		{
			return Library.CreateContext(true, cipher, certPem, keyPem, subCA, rootCA, ref ctx);
		}

		/// <summary>
		/// Listens on "ip:port"; each connection is handshaken on its own thread, which then raises
		/// OnConnect and OnAccept.
		/// </summary>
		public void Start(string addr)
		{
			Stop();
			if (ctx == IntPtr.Zero)
				return;
			IPEndPoint ep = ParseEndPoint(addr);
			Socket s = new Socket(ep.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
			s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
			s.Bind(ep);
			s.Listen(10);
			listener = s;
			// The loop ends when Stop closes this socket: Accept then throws, and the empty catch
			// leaves the loop.
			new Thread(() => Listen(s)) { IsBackground = true }.Start();
		}

		void Listen(Socket s)
		{
			try
			{
				while (true)
				{
					Socket c = s.Accept();
					IntPtr context = ctx;
					// The extra reference keeps the context alive if a later Init frees and
					// replaces ctx while this handshake is still running.
					Native.SSL_CTX_up_ref(context);
					new Thread(() => Handshake(context, c)) { IsBackground = true }.Start();
				}
			}
			catch (Exception)
			{
			}
		}

		void Handshake(IntPtr context, Socket s)
		{
			TlsClient client = new TlsClient();
			int rc = client.Open(context, s, true);
			Native.SSL_CTX_free(context);
			if (rc != 1)
				return;
			ConnectEventHandler c = OnConnect;
			if (c != null)
				c(client);
			AcceptEventHandler a = OnAccept;
			if (a != null)
				a(client);
		}

		public void Stop()
		{
			if (listener != null)
				listener.Close();
			listener = null;
		}

		internal static IPEndPoint ParseEndPoint(string addr)
		{
			int i = addr.LastIndexOf(':');
			// Splits at the last colon so that IPv6 works: "[::1]:443" gives ::1 and port 443. A
			// missing colon or a malformed address or port throws.
			return new IPEndPoint(IPAddress.Parse(addr.Substring(0, i).Trim('[', ']')), int.Parse(addr.Substring(i + 1)));
		}
	}
}
