/*
 * Unit tests for the HTTP layer feed raw response text to HttpTier through RawIn and wait with
 * TestUtil.Pump for its OnHttpResponse or OnHttpError event. Chunked bodies come out of HttpTier
 * still framed. They are joined by Tls.CheckTransformChunkedContent, which looks for the
 * Transfer-Encoding line in InHeader. The digest test rebuilds the expected hash independently
 * with Hex, so any change in the fields or order Authentication hashes shows as a mismatch.
 */
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace ObdeVik.Tests
{
    /// <summary>
    /// The three callbacks are overridden with empty bodies so a Tls can be built on a test form
    /// and only its chunk joining used.
    /// </summary>
    class TestTls : Tls
    {
        public TestTls(System.Windows.Forms.Form f) : base(f) { }
        public override void OnUpdateTimeout(bool running, int start) { }
        public override void OnResponse() { }
        public override void OnConnectionFeedback(string info) { }
    }

    public class HttpTests
    {
        /// <summary>
        /// Gives the lower-case hex of the hash of the ASCII bytes of s. It uses SHA-256 unless
        /// another algorithm such as MD5 is passed.
        /// </summary>
        static string Hex(string s, HashAlgorithm h = null) { return System.BitConverter.ToString((h ?? SHA256.Create()).ComputeHash(Encoding.ASCII.GetBytes(s))).Replace("-", "").ToLower(); }

        [Fact]
        public void ResponseWithContentLengthIsAssembledFromPieces()
        {
            HttpTier tier = new HttpTier(TestUtil.NewParent());
            HttpResponse got = null;
            tier.OnHttpResponse += r => got = r;
            // The header is cut inside the word Content-Length, and the 10-byte body stops after 4
            // bytes ('<a>1'). So the 200 ms Pump must end without a response, and only the last 6
            // bytes ('23</a>') complete it.
            tier.RawIn("HTTP/1.1 200 OK\r\nContent-Type: application/hgp;encap=xml\r\nCont");
            tier.RawIn("ent-Length: 10\r\n\r\n<a>1");
            Assert.False(TestUtil.Pump(() => got != null, 200));
            tier.RawIn("23</a>");
            Assert.True(TestUtil.Pump(() => got != null));
            Assert.Equal("200", got.code);
            Assert.Equal("<a>123</a>", got.content);
        }

        [Fact]
        public void ChunkedBodyEndsWithTheLastChunkAndIsJoined()
        {
            HttpTier tier = new HttpTier(TestUtil.NewParent());
            HttpResponse got = null;
            tier.OnHttpResponse += r => got = r;
            // This read ends right after the second chunk's size line. The zero-size chunk and its
            // empty line in the next read end the body, and joining '<a>' (3 bytes) and '</a>' (4
            // bytes) gives '<a></a>'.
            tier.RawIn("HTTP/1.1 200 OK\r\nTransfer-Encoding: chunked\r\n\r\n3\r\n<a>\r\n4\r\n");
            tier.RawIn("</a>\r\n0\r\n\r\n");
            Assert.True(TestUtil.Pump(() => got != null));
            // InHeader must carry the chunked line, or the content is not treated as chunked.
            TestTls tls = new TestTls(TestUtil.NewParent()) { InHeader = "Transfer-Encoding: chunked\r\n" };
            Assert.Equal("<a></a>", tls.CheckTransformChunkedContent(got.content));
            // the whole chunked body in one read
            got = null;
            tier.RawIn("HTTP/1.1 200 OK\r\nTransfer-Encoding: chunked\r\n\r\n3\r\n<a>\r\n0\r\n\r\n");
            Assert.True(TestUtil.Pump(() => got != null));
            Assert.Equal("<a>", tls.CheckTransformChunkedContent(got.content));
            // the header in a read of its own, then the whole body
            got = null;
            tier.RawIn("HTTP/1.1 200 OK\r\nTransfer-Encoding: chunked\r\n\r\n");
            tier.RawIn("3\r\n<b>\r\n0\r\n\r\n");
            Assert.True(TestUtil.Pump(() => got != null));
            Assert.Equal("<b>", tls.CheckTransformChunkedContent(got.content));
        }

        [Fact]
        public void BadFirstLineRaisesTheErrorEvent()
        {
            HttpTier tier = new HttpTier(TestUtil.NewParent());
            string error = null;
            tier.OnHttpError += e => error = e;
            // Version 2.5 is rejected once the header is complete. The bare 'OK' line has no
            // version at all and is expected to raise the error during RawIn itself, since no Pump
            // follows.
            tier.RawIn("HTTP/2.5 200 OK\r\n\r\n");
            Assert.True(TestUtil.Pump(() => error != null));
            Assert.Contains("unsupported version", error);
            error = null;
            tier.RawIn("OK\r\n");
            Assert.NotNull(error);
        }

        [Fact]
        public void DigestAnswerMatchesTheChallenge()
        {
            Authentication auth = new Authentication("HTTP/1.1 401\r\nWWW-Authenticate: Digest realm=\"gw\",nonce=\"abc\",algorithm=\"sha256\",qop=\"auth\"\r\nContent-Length: 0\r\n");
            auth.CreateResponseAuthHeader("GET /smgw/hgp/system?method=update", "user", "pass");
            Match m = Regex.Match(auth.ResponseAuthValue, "^Digest username=\"user\",realm=\"gw\",nonce=\"abc\",uri=\"/smgw/hgp/system\\?method=update\",qop=\"auth\",nc=00000001,cnonce=\"(\\w+)\",response=\"(\\w+)\"$");
            Assert.True(m.Success, auth.ResponseAuthValue);
            // Digest with qop=auth: response =
            // H(H(user:realm:pass):nonce:nc:cnonce:auth:H(method:uri)). Here nc is fixed at
            // 00000001 and cnonce is taken from the answer itself.
            string expected = Hex(Hex("user:gw:pass") + ":abc:00000001:" + m.Groups[1].Value + ":auth:" + Hex("GET:/smgw/hgp/system?method=update"));
            Assert.Equal(expected, m.Groups[2].Value);

            // the common form: ", " between the parameters, the algorithm in upper case
            auth = new Authentication("HTTP/1.1 401\r\nWWW-Authenticate: Digest realm=\"gw\", nonce=\"abc\", algorithm=\"MD5\", qop=\"auth\"\r\nContent-Length: 0\r\n");
            auth.CreateResponseAuthHeader("GET /x", "user", "pass");
            // The ?? "" keeps Regex.Match from throwing on a null answer, so the assert below
            // reports the failure with the value.
            m = Regex.Match(auth.ResponseAuthValue ?? "", "^Digest username=\"user\",realm=\"gw\",nonce=\"abc\",uri=\"/x\",qop=\"auth\",nc=00000001,cnonce=\"(\\w+)\",response=\"(\\w+)\"$");
            Assert.True(m.Success, auth.ResponseAuthValue);
            MD5 md5 = MD5.Create();
            // Because the challenge names MD5, every hash, inner and outer, is expected with MD5
            // instead of SHA-256.
            Assert.Equal(Hex(Hex("user:gw:pass", md5) + ":abc:00000001:" + m.Groups[1].Value + ":auth:" + Hex("GET:/x", md5), md5), m.Groups[2].Value);
        }
    }
}
