/*
 * Declares the libssl and libcrypto entry points the library calls and wraps a few of them. Error
 * turns the earliest queued OpenSSL error into text and empties the queue. NewBio and ReadBio move
 * byte arrays into and out of memory BIOs, and D2i parses a DER certificate or private key. The
 * handles that NewBio and D2i return belong to the caller, who frees them with BIO_free, X509_free
 * or EVP_PKEY_free.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace OpenSSL
{
	internal static class Native
	{
		/// <summary>
		/// Sonames of the OpenSSL 3 shared libraries on Linux; the bindings below, such as
		/// SSL_get1_peer_certificate, use the 3.x function names.
		/// </summary>
		const string SSL = "libssl.so.3";
		const string CRYPTO = "libcrypto.so.3";

		/// <summary>
		/// Results of SSL_get_error: retry after the socket becomes readable, retry after it
		/// becomes writable, or the peer sent close_notify.
		/// </summary>
		public const int SSL_ERROR_WANT_READ = 2;
		public const int SSL_ERROR_WANT_WRITE = 3;
		public const int SSL_ERROR_ZERO_RETURN = 6;

		/// <summary>
		/// OpenSSL keeps only the native function pointer made from this delegate, so whoever
		/// passes one to SSL_CTX_set_verify must keep the delegate alive, as a static field does.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate int VerifyCallback(int preverifyOk, IntPtr storeCtx);

		[DllImport(SSL)] public static extern int OPENSSL_init_ssl(ulong opts, IntPtr settings);
		[DllImport(SSL)] public static extern IntPtr TLS_server_method();
		[DllImport(SSL)] public static extern IntPtr TLS_client_method();
		[DllImport(SSL)] public static extern IntPtr SSL_CTX_new(IntPtr method);
		[DllImport(SSL)] public static extern int SSL_CTX_up_ref(IntPtr ctx);
		[DllImport(SSL)] public static extern void SSL_CTX_free(IntPtr ctx);
		/// <summary>
		/// Carries the settings that OpenSSL exposes only as macros; cmd takes OpenSSL's SSL_CTRL_*
		/// numbers and larg the value.
		/// </summary>
		[DllImport(SSL)] public static extern long SSL_CTX_ctrl(IntPtr ctx, int cmd, long larg, IntPtr parg);
		[DllImport(SSL)] public static extern int SSL_CTX_set_cipher_list(IntPtr ctx, string list);
		[DllImport(SSL)] public static extern int SSL_CTX_use_certificate_chain_file(IntPtr ctx, string file);
		[DllImport(SSL)] public static extern int SSL_CTX_use_PrivateKey_file(IntPtr ctx, string file, int type);
		[DllImport(SSL)] public static extern int SSL_CTX_load_verify_locations(IntPtr ctx, string file, string path);
		[DllImport(SSL)] public static extern void SSL_CTX_set_verify(IntPtr ctx, int mode, VerifyCallback cb);
		[DllImport(SSL)] public static extern IntPtr SSL_new(IntPtr ctx);
		[DllImport(SSL)] public static extern void SSL_free(IntPtr ssl);
		[DllImport(SSL)] public static extern int SSL_set_fd(IntPtr ssl, int fd);
		[DllImport(SSL)] public static extern int SSL_accept(IntPtr ssl);
		[DllImport(SSL)] public static extern int SSL_connect(IntPtr ssl);
		/// <summary>
		/// A managed byte[] is pinned only for the duration of each call, so a retried write may
		/// pass the same data at another address.
		/// </summary>
		[DllImport(SSL)] public static extern int SSL_read(IntPtr ssl, byte[] buf, int num);
		[DllImport(SSL)] public static extern int SSL_write(IntPtr ssl, byte[] buf, int num);
		[DllImport(SSL)] public static extern int SSL_pending(IntPtr ssl);
		[DllImport(SSL)] public static extern int SSL_get_error(IntPtr ssl, int ret);
		[DllImport(SSL)] public static extern int SSL_shutdown(IntPtr ssl);
		[DllImport(SSL)] public static extern IntPtr SSL_get1_peer_certificate(IntPtr ssl);

		[DllImport(CRYPTO)] public static extern ulong ERR_get_error();
		[DllImport(CRYPTO)] public static extern void ERR_clear_error();
		[DllImport(CRYPTO)] public static extern void ERR_error_string_n(ulong e, byte[] buf, UIntPtr len);
		[DllImport(CRYPTO)] public static extern IntPtr BIO_s_mem();
		[DllImport(CRYPTO)] public static extern IntPtr BIO_new(IntPtr type);
		[DllImport(CRYPTO)] public static extern int BIO_free(IntPtr bio);
		[DllImport(CRYPTO)] public static extern int BIO_read(IntPtr bio, byte[] buf, int len);
		[DllImport(CRYPTO)] public static extern int BIO_write(IntPtr bio, byte[] buf, int len);
		[DllImport(CRYPTO)] public static extern void X509_free(IntPtr x);
		[DllImport(CRYPTO)] public static extern IntPtr X509_get_subject_name(IntPtr x);
		[DllImport(CRYPTO)] public static extern int X509_NAME_get_text_by_NID(IntPtr name, int nid, byte[] buf, int len);
		[DllImport(CRYPTO)] public static extern int X509_print_ex(IntPtr bio, IntPtr x, ulong nmflag, ulong cflag);
		/// <summary>
		/// pp is passed by ref because OpenSSL advances it past the bytes it consumed.
		/// </summary>
		[DllImport(CRYPTO)] public static extern IntPtr d2i_X509(IntPtr a, ref IntPtr pp, long len);
		[DllImport(CRYPTO)] public static extern IntPtr d2i_AutoPrivateKey(IntPtr a, ref IntPtr pp, long len);
		[DllImport(CRYPTO)] public static extern void EVP_PKEY_free(IntPtr key);
		[DllImport(CRYPTO)] public static extern IntPtr OPENSSL_sk_new_null();
		[DllImport(CRYPTO)] public static extern int OPENSSL_sk_push(IntPtr sk, IntPtr item);
		[DllImport(CRYPTO)] public static extern void OPENSSL_sk_free(IntPtr sk);
		[DllImport(CRYPTO)] public static extern IntPtr d2i_CMS_bio(IntPtr bio, IntPtr cms);
		[DllImport(CRYPTO)] public static extern IntPtr PEM_read_bio_CMS(IntPtr bio, IntPtr cms, IntPtr cb, IntPtr u);
		[DllImport(CRYPTO)] public static extern IntPtr SMIME_read_CMS(IntPtr bio, IntPtr bcont);
		[DllImport(CRYPTO)] public static extern void CMS_ContentInfo_free(IntPtr cms);
		[DllImport(CRYPTO)] public static extern IntPtr CMS_get0_type(IntPtr cms);
		[DllImport(CRYPTO)] public static extern int OBJ_obj2nid(IntPtr obj);
		[DllImport(CRYPTO)] public static extern int CMS_decrypt(IntPtr cms, IntPtr pkey, IntPtr cert, IntPtr dcont, IntPtr output, uint flags);
		[DllImport(CRYPTO)] public static extern int CMS_verify(IntPtr cms, IntPtr certs, IntPtr store, IntPtr dcont, IntPtr output, uint flags);

		/// <summary>
		/// Only the earliest queued error is described and the rest are discarded; an empty queue
		/// gives "unknown error".
		/// </summary>
		public static string Error()
		{
			ulong e = ERR_get_error();
			ERR_clear_error();
			if (e == 0)
				return "unknown error";
			byte[] buf = new byte[256];
			ERR_error_string_n(e, buf, (UIntPtr)buf.Length);
			// ERR_error_string_n NUL-terminates within the given length, so IndexOf finds the end;
			// a message longer than 255 characters is cut off.
			return Encoding.ASCII.GetString(buf, 0, Array.IndexOf(buf, (byte)0));
		}

		/// <summary>
		/// A memory BIO preloaded with data. Null or empty data gives an empty BIO, which serves as
		/// an output sink for Decrypt, CMS_verify and X509_print_ex.
		/// </summary>
		public static IntPtr NewBio(byte[] data)
		{
			IntPtr bio = BIO_new(BIO_s_mem());
			if (data != null && data.Length > 0)
				BIO_write(bio, data, data.Length);
			return bio;
		}

		/// <summary>
		/// Reads 4096-byte chunks until BIO_read returns 0 or less; an empty memory BIO ends the
		/// loop at once and yields an empty array.
		/// </summary>
		public static byte[] ReadBio(IntPtr bio)
		{
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			byte[] buf = new byte[4096];
			int n;
			while ((n = BIO_read(bio, buf, buf.Length)) > 0)
				ms.Write(buf, 0, n);
			return ms.ToArray();
		}

		/// <summary>
		/// fixed pins der while native code reads through pp. key selects d2i_AutoPrivateKey, which
		/// detects the key type. Null or empty input gives IntPtr.Zero, and so does a parse
		/// failure.
		/// </summary>
		public static unsafe IntPtr D2i(byte[] der, bool key)
		{
			if (der == null || der.Length == 0)
				return IntPtr.Zero;
			fixed (byte* p = der)
			{
				IntPtr pp = (IntPtr)p;
				return key ? d2i_AutoPrivateKey(IntPtr.Zero, ref pp, der.Length) : d2i_X509(IntPtr.Zero, ref pp, der.Length);
			}
		}
	}
}
