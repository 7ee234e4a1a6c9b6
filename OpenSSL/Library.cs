using System;

namespace OpenSSL
{
	public static class Library
	{
		// Accepts any peer certificate, so a self-signed one passes when no CA is configured.
		static readonly Native.VerifyCallback acceptAll = (ok, store) => 1;

		public static void Init()
		{
			// OPENSSL_INIT_LOAD_SSL_STRINGS | OPENSSL_INIT_LOAD_CRYPTO_STRINGS
			Native.OPENSSL_init_ssl(0x00200000 | 0x2, IntPtr.Zero);
		}

		/// <summary>
		/// 1 = success, -1 cipher, -2 certificate, -3 key file or a key that does not match the certificate, -4 CA file.
		/// </summary>
		internal static int CreateContext(bool server, string cipher, string cert, string key, string subCA, string rootCA, ref IntPtr ctx)
		{
			if (ctx != IntPtr.Zero)
				Native.SSL_CTX_free(ctx);
			ctx = Native.SSL_CTX_new(server ? Native.TLS_server_method() : Native.TLS_client_method());
			int rc = Setup(server, ctx, cipher, cert, key, subCA, rootCA);
			Native.ERR_clear_error();
			if (rc != 1)
			{
				Native.SSL_CTX_free(ctx);
				ctx = IntPtr.Zero;
			}
			return rc;
		}

		static int Setup(bool server, IntPtr ctx, string cipher, string cert, string key, string subCA, string rootCA)
		{
			if (ctx == IntPtr.Zero)
				return -1;
			// The cipher names are TLS 1.2 suites, so TLS 1.3 (which ignores them) is not offered.
			Native.SSL_CTX_ctrl(ctx, 124, 0x0303, IntPtr.Zero);
			// SSL_MODE_ACCEPT_MOVING_WRITE_BUFFER: a retried SSL_write may pass a moved managed array.
			Native.SSL_CTX_ctrl(ctx, 33, 2, IntPtr.Zero);
			if (string.IsNullOrEmpty(cipher) || Native.SSL_CTX_set_cipher_list(ctx, cipher) != 1)
				return -1;
			if (string.IsNullOrEmpty(cert) || Native.SSL_CTX_use_certificate_chain_file(ctx, cert) != 1)
				return -2;
			if (string.IsNullOrEmpty(key) || Native.SSL_CTX_use_PrivateKey_file(ctx, key, 1) != 1)
				return -3;
			if (string.IsNullOrEmpty(subCA) && string.IsNullOrEmpty(rootCA))
			{
				// SSL_VERIFY_PEER on the server only requests the client certificate.
				Native.SSL_CTX_set_verify(ctx, server ? 1 : 0, server ? acceptAll : null);
				return 1;
			}
			foreach (string ca in new string[] { subCA, rootCA })
				if (!string.IsNullOrEmpty(ca) && Native.SSL_CTX_load_verify_locations(ctx, ca, null) != 1)
					return -4;
			// SSL_VERIFY_PEER | SSL_VERIFY_FAIL_IF_NO_PEER_CERT; the own chain is completed from these CAs.
			Native.SSL_CTX_set_verify(ctx, 3, null);
			return 1;
		}
	}
}
