// Stand-in for the gateway device: TLS server on 127.0.0.1, certificates, HTTP framing and digest login.
// The device's state and answers are in Gateway.cs.
using System.Formats.Asn1;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;

namespace GatewayStandIn;

sealed class Conn
{
    public string Peer, User, Nonce;
    public bool LoggedIn;
}

static class Program
{
    static Gateway gw;
    static X509Certificate2 serverCert;
    const string deviceId = "EDNT0012345678", serial = "12345678";
    static string digestUser, digestPass;

    static int Main(string[] args)
    {
        int port = 5555;
        string state = Path.Combine(SourceDir(), "state");
        for (int i = 0; i < args.Length; i += 2)
        {
            string v = i + 1 < args.Length ? args[i + 1] : "";
            switch (args[i])
            {
                case "--port": if (!int.TryParse(v, out port)) return Usage(); break;
                case "--state": state = Path.GetFullPath(v); break;
                case "--digest":
                    int c = v.IndexOf(':');
                    if (c < 1) return Usage();
                    digestUser = v[..c];
                    digestPass = v[(c + 1)..];
                    break;
                default: return Usage();
            }
        }
        ECDsa key = MakeCertificates(state, out string pfxPassword);
        serverCert = X509Certificate2.CreateFromPemFile(Path.Combine(state, "server-cert.pem"), Path.Combine(state, "server-key.pem"));
        gw = new Gateway(deviceId, serial, port, key);

        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"Gateway stand-in {deviceId} (certificate CN {deviceId}.SMGW, serialNumber {serial}) listening on 127.0.0.1:{port}");
        Console.WriteLine($"  client PEM pair: {Path.Combine(state, "client-cert.pem")}  {Path.Combine(state, "client-key.pem")}");
        Console.WriteLine($"  client PFX:      {Path.Combine(state, "client.pfx")}  password: {pfxPassword}");
        Console.WriteLine(digestUser == null ? "  digest login: off (certificate login only)" : $"  digest login: on, user '{digestUser}', realm '{deviceId}'");
        Console.WriteLine($"  EVP ids: {string.Join(", ", gw.EvpIds)}");
        while (true)
        {
            TcpClient tcp = listener.AcceptTcpClient();
            _ = Task.Run(() => Serve(tcp));
        }
    }

    static int Usage()
    {
        Console.Error.WriteLine("usage: Gateway [--port N] [--digest user:password] [--state DIR]");
        return 2;
    }

    static string SourceDir([CallerFilePath] string file = "") => Path.GetDirectoryName(file);

    static void Log(string text) => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + text);

    // Device certificate (CN <id>.SMGW, serialNumber) and a client certificate for the user as PEM pair and PFX.
    static ECDsa MakeCertificates(string dir, out string pfxPassword)
    {
        Directory.CreateDirectory(dir);
        string P(string f) => Path.Combine(dir, f);
        if (!File.Exists(P("server-key.pem")) || !File.Exists(P("server-cert.pem")))
            WritePair(P("server-cert.pem"), P("server-key.pem"), deviceId + ".SMGW", serial, "1.3.6.1.5.5.7.3.1");
        if (!File.Exists(P("client-key.pem")) || !File.Exists(P("client-cert.pem")) || !File.Exists(P("client.pfx")) || !File.Exists(P("client-pfx-password.txt")))
        {
            WritePair(P("client-cert.pem"), P("client-key.pem"), "gateway-standin-client", null, "1.3.6.1.5.5.7.3.2");
            string pw = RandomNumberGenerator.GetString("ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnopqrstuvwxyz23456789", 12);
            using var client = X509Certificate2.CreateFromPemFile(P("client-cert.pem"), P("client-key.pem"));
            File.WriteAllBytes(P("client.pfx"), client.ExportPkcs12(Pkcs12ExportPbeParameters.Pkcs12TripleDesSha1, pw));
            File.WriteAllText(P("client-pfx-password.txt"), pw + "\n");
        }
        pfxPassword = File.ReadAllText(P("client-pfx-password.txt")).Trim();
        ECDsa key = ECDsa.Create();
        key.ImportFromPem(File.ReadAllText(P("server-key.pem")));
        return key;
    }

    static void WritePair(string certFile, string keyFile, string cn, string serial, string usage)
    {
        using ECDsa key = ECDsa.Create(ECCurve.NamedCurves.nistP256);
        var dn = new X500DistinguishedNameBuilder();
        dn.AddCountryOrRegion("DE");
        dn.AddOrganizationName("Gateway stand-in");
        if (serial != null)
            dn.Add("2.5.4.5", serial, UniversalTagNumber.PrintableString);
        dn.AddCommonName(cn);
        var req = new CertificateRequest(dn.Build(), key, HashAlgorithmName.SHA256);
        req.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyAgreement, true));
        req.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid(usage) }, false));
        using X509Certificate2 cert = req.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(10));
        File.WriteAllText(certFile, cert.ExportCertificatePem() + "\n");
        File.WriteAllText(keyFile, key.ExportPkcs8PrivateKeyPem() + "\n");
    }

    static async Task Serve(TcpClient tcp)
    {
        string peer = tcp.Client.RemoteEndPoint?.ToString();
        using var owner = tcp;
        using var ssl = new SslStream(tcp.GetStream(), false, (s, c, ch, e) => true);
        try
        {
            await ssl.AuthenticateAsServerAsync(new SslServerAuthenticationOptions
            {
                ServerCertificate = serverCert,
                ClientCertificateRequired = true,
                EnabledSslProtocols = SslProtocols.Tls12 | SslProtocols.Tls13,
            });
        }
        catch (Exception e)
        {
            Log($"{peer} TLS handshake failed: {e.GetBaseException().Message}");
            return;
        }
        string clientCn = ssl.RemoteCertificate == null ? null : new X509Certificate2(ssl.RemoteCertificate).GetNameInfo(X509NameType.SimpleName, false);
        var conn = new Conn { Peer = peer, User = clientCn ?? "anonymous", Nonce = RandomNumberGenerator.GetHexString(32, true) };
        Log($"{peer} connected, {ssl.SslProtocol} {ssl.NegotiatedCipherSuite}, client certificate: {clientCn ?? "none"}");
        lock (gw) gw.Connection(conn, true);
        var buf = new MemoryStream();
        var chunk = new byte[65536];
        try
        {
            int n;
            while ((n = await ssl.ReadAsync(chunk)) > 0)
            {
                buf.Write(chunk, 0, n);
                Request req;
                while ((req = TakeRequest(buf)) != null)
                    await ssl.WriteAsync(Answer(req, conn));
            }
        }
        catch (Exception e) when (e is IOException || e is AuthenticationException || e is ObjectDisposedException)
        {
        }
        lock (gw) gw.Connection(conn, false);
        Log($"{peer} closed");
    }

    // One complete request (headers and Content-Length bytes of body) from the front of buf, or null.
    static Request TakeRequest(MemoryStream buf)
    {
        byte[] b = buf.GetBuffer();
        int len = (int)buf.Length;
        int end = b.AsSpan(0, len).IndexOf("\r\n\r\n"u8);
        if (end < 0)
            return null;
        string[] lines = Encoding.Latin1.GetString(b, 0, end).Split("\r\n");
        var r = new Request();
        foreach (string l in lines.Skip(1))
        {
            int c = l.IndexOf(':');
            if (c > 0)
                r.Headers[l[..c].Trim()] = l[(c + 1)..].Trim();
        }
        int clen = int.TryParse(r.Header("Content-Length"), out int x) && x > 0 ? x : 0;
        if (len < end + 4 + clen)
            return null;
        r.Body = b[(end + 4)..(end + 4 + clen)];
        byte[] rest = b[(end + 4 + clen)..len];
        buf.SetLength(0);
        buf.Write(rest);

        string first = lines[0].TrimStart();
        int s1 = first.IndexOf(' '), s2 = first.LastIndexOf(' ');
        if (s1 > 0 && s2 > s1 && first[(s2 + 1)..].StartsWith("HTTP/1."))
        {
            r.Method = first[..s1];
            r.Target = first[(s1 + 1)..s2];
            int q = r.Target.IndexOf('?');
            r.Path = q < 0 ? r.Target : r.Target[..q];
            if (q >= 0)
                foreach (string p in r.Target[(q + 1)..].Split('&', StringSplitOptions.RemoveEmptyEntries))
                {
                    int e = p.IndexOf('=');
                    r.Query[Uri.UnescapeDataString(e < 0 ? p : p[..e])] = e < 0 ? "" : Uri.UnescapeDataString(p[(e + 1)..]);
                }
        }
        else
            r.Target = first;
        return r;
    }

    static byte[] Answer(Request r, Conn c)
    {
        Reply rep;
        if (r.Method == null)
            rep = Gateway.Error(400, "malformed request line '" + r.Target + "'");
        else if (digestUser != null && !DigestOk(r.Header("Authorization"), r.Method, c.Nonce))
        {
            rep = Gateway.Error(401, string.IsNullOrEmpty(r.Header("Authorization")) ? "digest authentication required" : "digest authentication failed");
            rep.Authenticate = $"Digest realm=\"{deviceId}\",nonce=\"{c.Nonce}\",algorithm=\"sha256\",qop=\"auth\"";
        }
        else
        {
            if (digestUser != null && !c.LoggedIn)
                c.User = digestUser;
            try { lock (gw) rep = gw.Handle(r, c); }
            catch (Exception e) { rep = Gateway.Error(500, e.Message); }
        }
        string body = rep.Body.Count == 0 ? "" : Gateway.Serialize(rep.Body);
        var sb = new StringBuilder();
        sb.Append($"HTTP/1.1 {rep.Code} {Reason(rep.Code)}\r\n");
        sb.Append("Transport-Version: 1\r\n");
        sb.Append($"Request-ID: {r.Header("Request-ID") ?? Guid.NewGuid().ToString()}\r\n");
        sb.Append($"Device-ID: {deviceId}\r\n");
        // WWW-Authenticate comes right before Content-Type: the program's parser cuts the challenge at "\r\nContent".
        if (rep.Authenticate != null)
            sb.Append($"WWW-Authenticate: {rep.Authenticate}\r\n");
        if (body.Length > 0)
            sb.Append("Content-Type: application/hgp;encap=xml\r\n");
        sb.Append($"Content-Length: {body.Length}\r\n\r\n").Append(body);
        Log($"{c.Peer} {r.Method} {r.Target} -> {rep.Code} {Reason(rep.Code)} ({body.Length} chars)");
        return Encoding.ASCII.GetBytes(sb.ToString());
    }

    static string Reason(int code) => code switch
    {
        200 => "OK", 202 => "Accepted", 400 => "Bad Request", 401 => "Unauthorized",
        404 => "Not Found", 503 => "Service Unavailable", _ => "Internal Server Error",
    };

    // RFC 7616 digest with SHA-256 and qop=auth, for this connection's nonce and the uri the client names.
    static bool DigestOk(string auth, string method, string nonce)
    {
        if (auth == null || !auth.StartsWith("Digest "))
            return false;
        var f = new Dictionary<string, string>();
        // values are quoted strings or tokens (nc is a token of 8 hex digits)
        foreach (Match m in Regex.Matches(auth, "(\\w+)=(?:\"([^\"]*)\"|([^\",\\s]*))"))
            f[m.Groups[1].Value] = m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value;
        string F(string k) => f.TryGetValue(k, out string v) ? v : "";
        static string H(string s) => Convert.ToHexStringLower(SHA256.HashData(Encoding.ASCII.GetBytes(s)));
        if (F("username") != digestUser || F("realm") != deviceId || F("nonce") != nonce || F("qop") != "auth" || !Regex.IsMatch(F("nc"), "^[0-9a-f]{8}$"))
            return false;
        string ha1 = H($"{digestUser}:{deviceId}:{digestPass}"), ha2 = H($"{method}:{F("uri")}");
        return H($"{ha1}:{nonce}:{F("nc")}:{F("cnonce")}:auth:{ha2}") == F("response");
    }
}
