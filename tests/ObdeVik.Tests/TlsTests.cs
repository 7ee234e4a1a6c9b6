/*
 * Tests the OpenSSL wrapper classes and the program's TlsServer against each other on loopback,
 * using keys and certificates made with the openssl command line in a temporary folder. The
 * round-trip test accepts the program's connection on an OpenSSL.TlsServer and checks the
 * certificate names on both sides. It then sends a request, returns a fixed HTTP response, and
 * checks reconnect and disconnect. The other tests cover a key that does not match its
 * certificate, double disposal of an address, and decrypting and verifying a signed, encrypted CMS
 * message.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace ObdeVik.Tests
{
    public class TlsTests
    {
        const string Cipher = "ECDHE-ECDSA-AES256-SHA384";

        [Fact]
        public void ClientModeRoundTripAgainstAnOpenSslServer()
        {
            string dir = TestUtil.TempDir();
            // The gateway's common name has a dotted suffix; DeviceId is expected to be the part
            // before the dot, TEST0001.
            TestUtil.MakeCert(dir, "gw", "/CN=TEST0001.SMGW/serialNumber=1234");
            TestUtil.MakeCert(dir, "client", "/CN=CLIENT0001/serialNumber=0");
            OpenSSL.Library.Init();
            OpenSSL.TlsServer server = new OpenSSL.TlsServer();
            Assert.Equal(1, server.Init(Cipher, Path.Combine(dir, "gw.pem"), Path.Combine(dir, "gw.key")));
            OpenSSL.TlsClient peer = null;
            string received = "";
            bool peerClosed = false;
            // Each read appends the data and starts the next read, so reading continues until the
            // peer closes.
            server.OnAccept += c =>
            {
                peer = c;
                // received is written here and read by the test thread, so both lock the same
                // object, dir.
                c.OnRead += (cl, data) => { lock (dir) received += Encoding.ASCII.GetString(data); cl.BeginRead(); };
                c.OnClose += cl => peerClosed = true;
                c.BeginRead();
            };
            string addr = "127.0.0.1:" + TestUtil.FreePort();
            server.Start(addr);

            // The program side logs in with the client pair, and NewParent supplies a form that
            // already has a window handle.
            TlsServer tls = new TlsServer(TestUtil.NewParent(), true) { Cert = Path.Combine(dir, "client.pem"), Key = Path.Combine(dir, "client.key") };
            HttpResponse response = null;
            tls.httpTier.OnHttpResponse += r => response = r;
            Assert.True(tls.Connect(addr));
            Assert.Equal("TEST0001", tls.DeviceId);
            Assert.True(tls.IsWorkCertificate);
            Assert.True(TestUtil.Pump(() => peer != null));
            // The server sees the client certificate's common name and serial number.
            Assert.Equal("CLIENT0001", peer.PeerCertificate.GetDN_CommonName());
            Assert.Equal("0", peer.PeerCertificate.GetDN_SerialNumber());

            tls.Send("GET /smgw/hgp/system?method=update HTTP/1.1\r\n\r\n");
            Assert.True(TestUtil.Pump(() => { lock (dir) return received.EndsWith("\r\n\r\n"); }));
            Assert.StartsWith("GET /smgw/hgp/system", received);
            // Content-Length 5 covers exactly "<a/>\n": four characters and the newline.
            peer.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 5\r\n\r\n<a/>\n"));
            Assert.True(TestUtil.Pump(() => response != null));
            Assert.Equal("<a/>\n", response.content);

            // chunked transfer asked for a request without content: the request goes out plain
            lock (dir) received = "";
            new TestTls(TestUtil.NewParent()) { tlsServer = tls }.SendRequest("GET /smgw/hgp/system?method=status", transferEncoding: "chunked");
            Assert.True(TestUtil.Pump(() => { lock (dir) return received.Contains("Device-ID"); }));
            Assert.StartsWith("GET /smgw/hgp/system?method=status HTTP/1.1", received);

            // a second connect replaces the first peer; the first one closing later leaves it connected
            OpenSSL.TlsClient first = peer;
            Assert.True(tls.Connect(addr));
            Assert.True(TestUtil.Pump(() => peer != first));
            first.Close();
            // Pump returns false after 1000 ms because the client stayed connected when the first
            // peer closed.
            Assert.False(TestUtil.Pump(() => !tls.IsConnected, 1000));
            // The first peer's close can set the flag, so it is reset before waiting for the close
            // that Disconnect causes.
            peerClosed = false;
            tls.Disconnect();
            Assert.True(TestUtil.Pump(() => peerClosed));
            server.Stop();
        }

        [Fact]
        public void AnAddressDisposedTwiceIsFreedOnce()
        {
            OpenSSL.IpAddressV6 a = new OpenSSL.IpAddressV6();
            a.Dispose();
            // The test passes when the second Dispose neither throws nor crashes.
            a.Dispose();
        }

        [Fact]
        public void InitFailsForAKeyThatDoesNotMatchTheCertificate()
        {
            string dir = TestUtil.TempDir();
            TestUtil.MakeCert(dir, "gw", "/CN=TEST0001.SMGW");
            TestUtil.Openssl(dir, "ecparam -name prime256v1 -genkey -noout -out other.key");
            // With a key that does not belong to the certificate, neither the server init nor the
            // client init returns 1.
            Assert.NotEqual(1, new OpenSSL.TlsServer().Init(Cipher, Path.Combine(dir, "gw.pem"), Path.Combine(dir, "other.key")));
            Assert.NotEqual(1, new OpenSSL.TlsClient().InitPemFile(Cipher, Path.Combine(dir, "gw.pem"), Path.Combine(dir, "other.key")));
        }

        [Fact]
        public void CmsEnvelopeIsDecryptedAndItsSignatureVerified()
        {
            string dir = TestUtil.TempDir();
            TestUtil.MakeCert(dir, "enc", "/CN=ENC0001");
            TestUtil.MakeCert(dir, "sig", "/CN=SIG0001");
            File.WriteAllText(Path.Combine(dir, "content.txt"), "<envelope-service-out/>");
            // The content is signed with sig with its data embedded, then encrypted to enc; both
            // steps write DER.
            TestUtil.Openssl(dir, "cms -sign -binary -nodetach -in content.txt -signer sig.pem -inkey sig.key -outform DER -out signed.der");
            TestUtil.Openssl(dir, "cms -encrypt -binary -aes256 -in signed.der -outform DER -out signenc.cms enc.pem");
            TestUtil.Openssl(dir, "x509 -in enc.pem -outform DER -out enc.der");
            TestUtil.Openssl(dir, "x509 -in sig.pem -outform DER -out sig.der");
            // Decrypt takes DER certificates and an unencrypted PKCS#8 DER key, so the PEM files
            // are converted first.
            TestUtil.Openssl(dir, "pkcs8 -topk8 -nocrypt -in enc.key -outform DER -out enc.p8");
            byte[] enc = File.ReadAllBytes(Path.Combine(dir, "enc.der")), key = File.ReadAllBytes(Path.Combine(dir, "enc.p8"));
            string verify = "";
            byte[] plain = new OpenSSL.Cms().Decrypt(File.ReadAllBytes(Path.Combine(dir, "signenc.cms")), enc, key, File.ReadAllBytes(Path.Combine(dir, "sig.der")), ref verify);
            Assert.Equal("<envelope-service-out/>", Encoding.ASCII.GetString(plain));
            // verify carries the result of the signature check.
            Assert.Equal("verified", verify);
            // Passing the encryption certificate in place of the signer's makes verification fail,
            // and Decrypt returns null.
            Assert.Null(new OpenSSL.Cms().Decrypt(File.ReadAllBytes(Path.Combine(dir, "signenc.cms")), enc, key, enc, ref verify));
        }
    }
}
