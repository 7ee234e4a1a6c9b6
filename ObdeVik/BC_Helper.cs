/*
 * Reads PEM certificates with BouncyCastle and decrypts CMS data through OpenSSL.Cms. It reports
 * errors in message boxes instead of throwing. The string decrypt overload converts its input with
 * AsBytes1252 and wraps the byte overload, which loads both certificates and the private key from
 * files before decrypting.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ObdeVik
{
    public class BC_Helper
    {
        public static Org.BouncyCastle.X509.X509Certificate CertificateFromPemFile(string file)
        {
            try
            {
                TextReader textReader = new StreamReader(file);
                Org.BouncyCastle.OpenSsl.PemReader pemReader = new Org.BouncyCastle.OpenSsl.PemReader(textReader);
                // The cast throws when the first PEM object is not a certificate. The catch below
                // then returns null.
                Org.BouncyCastle.X509.X509Certificate cert = (Org.BouncyCastle.X509.X509Certificate)pemReader.ReadObject();
                // The reader is only closed on success. If an exception is thrown, the close is
                // skipped.
                textReader.Close();
                textReader.Dispose();
                return cert;
            }
            catch (Exception x)
            {
                MessageBox.Show(x.ToString(), "Error read certificate from file '" + file + "'", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }
        }

        public static string CmsEncrypt(string _sin, string cert_enc_pem)
        {
            MessageBox.Show("CmsEncrypt NOT IMPLEMENTED!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return "";
        }

        public static bool CmsDecrypt(string _in, ref string _out, string sigPem, string encPem, string encKeyPem, ref string _error)
        {
            try
            {
                // Any exception from the byte overload lands here, including one from a
                // certificate file that could not be read. It is shown to the user and turns into
                // false.
                return CmsDecrypt(_in.AsBytes1252(), ref _out, sigPem, encPem, encKeyPem, ref _error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "CMS Decrypt Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }

        public static bool CmsDecrypt(byte[] _in, ref string _out, string sigPem, string encPem, string encKey, ref string _error)
        {
            OpenSSL.Cms cms = new OpenSSL.Cms();
            // If CertificateFromPemFile returns null, GetEncoded throws, so the byte overload is
            // not meant to be called on its own without a catch.
            byte[] loc_cert_encr = CertificateFromPemFile(encPem).GetEncoded();
            byte[] loc_cert_sign = CertificateFromPemFile(sigPem).GetEncoded();
            // The key file is read with code page 1252 and turned into bytes through Base64FromPem
            // and Base64ToBytes.
            byte[] loc_priv_encr = FileIO.ReadAsString1252(encKey).Base64FromPem().Base64ToBytes();
            string loc_verif_result = "";
            byte[] _plain = cms.Decrypt(_in, loc_cert_encr, loc_priv_encr, loc_cert_sign, ref loc_verif_result);
            // _out is changed only when decryption yields data. On a null result it keeps its old
            // value.
            if (_plain != null)
            {
                _out = _plain.AsString1252();
                return true;
            }
            return false;
        }
    }
}
