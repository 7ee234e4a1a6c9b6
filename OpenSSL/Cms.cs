/*
 * Decrypts CMS enveloped data with a DER private key and certificate. When the plaintext is itself
 * DER signed CMS, it verifies that against one given signer certificate and returns the unwrapped
 * content. Read picks the parser from the first input bytes. All native handles are created before
 * the try block, so the finally block releases them on every return path.
 */
using System;
using System.Text;

namespace OpenSSL
{
	public class Cms
	{
		/// <summary>
		/// Decrypts CMS enveloped data (DER, PEM or S/MIME). Signed content inside is verified against
		/// signCertDer only (no chain) and unwrapped. verifyResult: "verified", "not signed" or the
		/// OpenSSL error; null on any failure.
		/// </summary>
		public byte[] Decrypt(byte[] input, byte[] encCertDer, byte[] encKeyDer, byte[] signCertDer, ref string verifyResult)
		{
			IntPtr key = Native.D2i(encKeyDer, true), cert = Native.D2i(encCertDer, false), sign = Native.D2i(signCertDer, false);
			IntPtr bin = Native.NewBio(input), bout = Native.NewBio(null), bsig = IntPtr.Zero;
			IntPtr cms = Read(bin, input), signed = IntPtr.Zero, sk = Native.OPENSSL_sk_new_null();
			try
			{
				// CMS_BINARY
				if (cms == IntPtr.Zero || key == IntPtr.Zero || Native.CMS_decrypt(cms, key, cert, IntPtr.Zero, bout, 0x80) != 1)
				{
					verifyResult = Native.Error();
					return null;
				}
				byte[] content = Native.ReadBio(bout);
				bsig = Native.NewBio(content);
				// Only plaintext starting with the DER SEQUENCE tag 0x30 is parsed as signed CMS.
				// Any other plaintext, a failed parse or another CMS type is returned as is with
				// "not signed".
				if (content.Length > 0 && content[0] == 0x30)
					signed = Native.d2i_CMS_bio(bsig, IntPtr.Zero);
				// NID_pkcs7_signed
				if (signed == IntPtr.Zero || Native.OBJ_obj2nid(Native.CMS_get0_type(signed)) != 22)
				{
					// Clears the errors left by a failed parse so a later Native.Error does not
					// report them.
					Native.ERR_clear_error();
					verifyResult = "not signed";
					return content;
				}
				if (sign != IntPtr.Zero)
					Native.OPENSSL_sk_push(sk, sign);
				// CMS_NOINTERN | CMS_NO_SIGNER_CERT_VERIFY | CMS_BINARY: only the given certificate may have signed.
				if (Native.CMS_verify(signed, sk, IntPtr.Zero, IntPtr.Zero, bout, 0x10 | 0x20 | 0x80) != 1)
				{
					verifyResult = Native.Error();
					return null;
				}
				verifyResult = "verified";
				// ReadBio already drained bout after decryption, so bout now holds only the
				// verified content.
				return Native.ReadBio(bout);
			}
			finally
			{
				Native.OPENSSL_sk_free(sk);
				foreach (IntPtr c in new IntPtr[] { cms, signed })
					if (c != IntPtr.Zero)
						Native.CMS_ContentInfo_free(c);
				foreach (IntPtr b in new IntPtr[] { bin, bout, bsig })
					if (b != IntPtr.Zero)
						Native.BIO_free(b);
				foreach (IntPtr x in new IntPtr[] { cert, sign })
					if (x != IntPtr.Zero)
						Native.X509_free(x);
				if (key != IntPtr.Zero)
					Native.EVP_PKEY_free(key);
			}
		}

		static IntPtr Read(IntPtr bio, byte[] input)
		{
			if (input == null || input.Length == 0)
				return IntPtr.Zero;
			// A leading 0x30 means DER. Text whose first 64 bytes start with "-----" after
			// whitespace is PEM. Anything else is read as S/MIME.
			if (input[0] == 0x30)
				return Native.d2i_CMS_bio(bio, IntPtr.Zero);
			if (Encoding.ASCII.GetString(input, 0, Math.Min(input.Length, 64)).TrimStart().StartsWith("-----"))
				return Native.PEM_read_bio_CMS(bio, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
			return Native.SMIME_read_CMS(bio, IntPtr.Zero);
		}
	}
}
