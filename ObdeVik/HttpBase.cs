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
                Org.BouncyCastle.X509.X509Certificate cert = (Org.BouncyCastle.X509.X509Certificate)pemReader.ReadObject();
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
            byte[] loc_cert_encr = CertificateFromPemFile(encPem).GetEncoded();
            byte[] loc_cert_sign = CertificateFromPemFile(sigPem).GetEncoded();
            byte[] loc_priv_encr = FileIO.ReadAsString1252(encKey).Base64FromPem().Base64ToBytes();
            string loc_verif_result = "";
            byte[] _cypher = cms.Decrypt(_in, loc_cert_encr, loc_priv_encr, loc_cert_sign, ref loc_verif_result);
            if (_cypher != null)
            {
                _out = _cypher.AsString1252();
                return true;
            }
            return false;
        }
    }

    // https://tools.ietf.org/html/rfc7616

    internal class Authentication
    {
        private string authMethod;
        private System.Collections.Generic.Dictionary<string, string> parsedRequestAuthHeader = new System.Collections.Generic.Dictionary<string, string>();

        public string ResponseAuthValue { get; private set; }

        public Authentication(string header)
        {
            int index = header.IndexOf("Digest");
            if (index > 0)
            {
                string del = header.Substring(index);
                int c = del.IndexOf("\r\nContent");
                if (c != -1)
                {
                    del = del.Substring(0, c);
                }
                StartAuthentication(del);
            }
        }

        private void StartAuthentication(string authHeaderValue)
        {
            parsedRequestAuthHeader.Clear();
            string key;
            string val;
            int position = 0;
            int end = authHeaderValue.IndexOf(' ');
            if (end != -1)
            {
                authMethod = authHeaderValue.Substring(position, end - position);
                authHeaderValue = authHeaderValue.Substring(end);
                authHeaderValue = authHeaderValue.TrimStart(' ');
            }
            position = 0;
            while (true)
            {
                end = authHeaderValue.IndexOf('=');
                if (end == -1 || end < position)
                {
                    break;
                }
                key = authHeaderValue.Substring(position, end - position);
                authHeaderValue = authHeaderValue.Substring(end);
                if (authHeaderValue[0] == '=')
                {
                    authHeaderValue = authHeaderValue.Substring(1, authHeaderValue.Length - 1);
                    int start = authHeaderValue.IndexOf("\"");
                    start++;
                    int e = authHeaderValue.IndexOf("\"", start);
                    if (start == -1 || e == -1 || e >= authHeaderValue.Length) { break; }
                    val = authHeaderValue.Substring(start, e - start);
                    authHeaderValue = authHeaderValue.Substring(e, authHeaderValue.Length - e);
                    parsedRequestAuthHeader[key] = val;
                    if (authHeaderValue.Length > 2)
                    {
                        if (authHeaderValue[0] == '"')
                        {
                            if (authHeaderValue[1] == ',')
                            {
                                authHeaderValue = authHeaderValue.Substring(2, authHeaderValue.Length - 2).TrimStart(' ');
                                position = 0;
                            }
                        }
                    }
                    else { break; }
                }
            }
        }

        public void CreateResponseAuthHeader(string uri, string user, string password)
        {
            // Without an algorithm parameter the challenge means MD5 (RFC 7616).
            string echo = "md5";
            if (!parsedRequestAuthHeader.ContainsKey("algorithm") || parsedRequestAuthHeader.TryGetValue("algorithm", out echo))
            {
                if (authMethod == "Digest")
                {
                    System.Security.Cryptography.HashAlgorithm A1 = null;
                    echo = echo.ToLower();
                    if (echo == "md5") { A1 = new System.Security.Cryptography.MD5CryptoServiceProvider(); }
                    else if (echo == "sha256" || echo == "sha-256") { A1 = new System.Security.Cryptography.SHA256CryptoServiceProvider(); }
                    else { return; }

                    string realm = "";
                    if (parsedRequestAuthHeader.TryGetValue("realm", out realm))
                    {
                        string ha1 = System.BitConverter.ToString(A1.ComputeHash(System.Text.Encoding.ASCII.GetBytes(user + ":" + realm + ":" + password))).Replace("-", "").ToLower();

                        string[] parsedUri = uri.Split(' ');
                        if (parsedUri.Length == 2)
                        {
                            string method = parsedUri[0];
                            string reqUri = parsedUri[1];
                            string ha2 = System.BitConverter.ToString(A1.ComputeHash(System.Text.Encoding.ASCII.GetBytes(method + ":" + reqUri))).Replace("-", "").ToLower();

                            string nonce = "";
                            if (parsedRequestAuthHeader.TryGetValue("nonce", out nonce))
                            {
                                System.Security.Cryptography.RandomNumberGenerator rand = System.Security.Cryptography.RandomNumberGenerator.Create();
                                byte[] cnonce = new byte[16]; rand.GetBytes(cnonce);
                                int tnc = 1;
                                string snc = "";
                                if (parsedRequestAuthHeader.TryGetValue("nc", out snc) && int.TryParse(snc, out tnc)) { tnc++; }
                                snc = tnc.ToString("x8");
                                string hexcnonce = System.BitConverter.ToString(cnonce).Replace("-", "").ToLower();
                                string qop = "auth";
                                string responsedigest = System.BitConverter.ToString(A1.ComputeHash(System.Text.Encoding.ASCII.GetBytes(ha1 + ":" + nonce + ":" + snc + ":" + hexcnonce + ":" + qop + ":" + ha2))).Replace("-", "").ToLower();

                                ResponseAuthValue = authMethod + " username=\"" + user + "\",realm=\"" + realm + "\",nonce=\"" + nonce + "\",uri=\"" + reqUri + "\",qop=\"" + qop + "\",nc=" + snc + ",cnonce=\"" + hexcnonce + "\",response=\"" + responsedigest + "\"";
                            }
                        }
                    }
                }
            }
        }
    }

    public class HttpResponse : HttpBase
    {
        public string code = "";
        public string codeTxt = "";

        public string GetContentFileName()
        {
            string fileName = null;
            foreach (var key in headers.Keys)
            {
                if ("Content-Disposition: ".StartsWith(key))
                {
                    fileName = headers[key].SubstringFrom("\"", true).SubstringTo("\"", true);
                }
            }
            return fileName;
        }

        public string GetHeader()
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            foreach (var key in headers.Keys)
            {
                s.Append(key + ": " + headers[key] + "\r\n");
            }
            return s.ToString();
        }

        public override void Clear()
        {
            base.Clear();
            code = "";
            codeTxt = "";
        }

        public override HttpBase Clone()
        {
            HttpResponse response = new HttpResponse();
            response.code = this.code;
            response.codeTxt = this.codeTxt;
            response.version = this.version;
            response.content = this.content;
            foreach (var kv in this.headers) { response.headers[kv.Key] = kv.Value; }
            response.contentLength = this.contentLength;
            return response;
        }

        public override bool ProcessFirstLine(string _line, ref string _error)
        {
            string s = _line;
            int end = s.IndexOf(" ");
            if (end != -1 && SetVersion(s.Substring(0, end), ref _error))
            {
                s = s.Substring(end + 1);
                end = s.IndexOf(" ");
                if (end != -1 && SetCode(s.Substring(0, end), ref _error))
                {
                    s = s.Substring(end + 1);
                    if (SetCodeText(s, ref _error))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool SetCode(string _code, ref string _error)
        {
            code = _code;
            return true;
        }

        public bool SetCodeText(string _codeTxt, ref string _error)
        {
            codeTxt = _codeTxt;
            return true;
        }

        public override string ToString()
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            s.Append("Version: ");
            s.Append(version);
            s.Append("\r\n");
            s.Append("Code:    ");
            s.Append(code);
            s.Append("\r\n");
            s.Append("CodeText:");
            s.Append(codeTxt);
            s.Append("\r\n");
            s.Append("Headers: ");
            foreach (var key in headers.Keys)
            {
                s.Append(key + "=" + headers[key] + ", ");
            }
            s.Append("\r\n");
            s.Append("Content: ");
            s.Append(content);
            s.Append("\r\n");
            return s.ToString();
        }
    }

    public class HttpRequest : HttpBase
    {
        private string methode = "";
        private string ressource = "";
        private System.Collections.Generic.Dictionary<string, string> queries = new System.Collections.Generic.Dictionary<string, string>();

        public string GetContentFileName()
        {
            string fileName = null;
            foreach (var key in headers.Keys)
            {
                if ("Content-Disposition: ".StartsWith(key))
                {
                    fileName = headers[key].SubstringFrom("\"", true).SubstringTo("\"", true);
                }
            }
            return fileName;
        }

        public string GetHeader()
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            foreach (var key in headers.Keys)
            {
                s.Append(key + ": " + headers[key] + "\r\n");
            }
            return s.ToString();
        }

        public override void Clear()
        {
            base.Clear();
            methode = "";
            ressource = "";
            queries.Clear();
        }

        public override HttpBase Clone()
        {
            HttpRequest loc_http_request = new HttpRequest();
            loc_http_request.methode = this.methode;
            loc_http_request.ressource = this.ressource;
            foreach (var kv in this.queries) { loc_http_request.queries[kv.Key] = kv.Value; }
            loc_http_request.version = this.version;
            loc_http_request.content = this.content;
            foreach (var kv in this.headers) { loc_http_request.headers[kv.Key] = kv.Value; }
            loc_http_request.contentLength = this.contentLength;
            return loc_http_request;
        }

        public override bool ProcessFirstLine(string _line, ref string _error)
        {
            string s = _line;
            int end = s.LastIndexOf(" ");
            if (end != -1 && SetVersion(s.Substring(end + 1), ref _error))
            {
                s = s.Substring(0, end);
                end = s.IndexOf("?");
                if (end != -1)
                {
                    if (!SetQueries(s.Substring(end + 1), ref _error)) return false;
                    s = s.Substring(0, end);
                }
                end = s.IndexOf(" ");
                if (end != -1 && SetMethode(s.Substring(0, end), ref _error))
                {
                    return SetRessource(s.Substring(end + 1), ref _error);
                }
            }

            return false;
        }

        public string GetMethode()
        {
            return methode;
        }
        public bool SetMethode(string _methode, ref string _error)
        {
            if (_methode == "GET" || _methode == "POST" || _methode == "DELETE")
            {
                methode = _methode;
                return true;
            }
            else
            {
                methode = "";
                _error = "unsupported methode '" + _methode + "'";
                return false;
            }
        }

        public bool SetRessource(string _ressource, ref string _error)
        {
            ressource = _ressource;
            return true;
        }

        public string GetRessource()
        {
            return ressource;
        }

        public bool SetQueries(string _queries, ref string _error)
        {
            queries.Clear();
            string[] qs = _queries.Split('&');
            foreach (var q in qs)
            {
                string[] param = q.Split('=');
                if (param.Length == 2) queries[param[0]] = param[1];
            }
            return true;
        }

        public System.Collections.Generic.Dictionary<string, string> GetQueries()
        {
            return queries;
        }

        public string GetQuery()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (var query in queries) { sb.Append(query.Key + "=" + query.Value + ";"); }
            return sb.ToString();
        }

        public bool GetQuery(string _name, out string _value)
        {
            return queries.TryGetValue(_name, out _value);
        }

        public override string ToString()
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            s.Append("Methode:  ");
            s.Append(methode);
            s.Append("\r\n");
            s.Append("Ressource:");
            s.Append(ressource);
            s.Append("\r\n");
            s.Append("Queries:  ");
            foreach (var query in queries)
            {
                s.Append(query.Key + "=" + query.Value + ", ");
            }
            s.Append("\r\n");
            s.Append("Version:  ");
            s.Append(version);
            s.Append("\r\n");
            s.Append("Headers:  ");
            foreach (var key in headers.Keys)
            {
                s.Append(key + "=" + headers[key] + "; ");
            }
            s.Append("\r\n");
            s.Append("Content[");
            s.Append(content.Length);
            s.Append("]:  ");
            s.Append(content);
            s.Append("\r\n");
            return s.ToString();
        }
    }

    public abstract class HttpBase
    {
        public string version = "";
        public System.Collections.Generic.Dictionary<string, string> headers = new System.Collections.Generic.Dictionary<string, string>();
        public string content = "";
        public int contentLength;

        public abstract HttpBase Clone();

        public abstract bool ProcessFirstLine(string _line, ref string _error);

        public virtual void Clear()
        {
            version = "";
            headers.Clear();
            content = "";
            contentLength = 0;
        }
        public bool SetVersion(string _version, ref string _error)
        {
            if (_version == "HTTP/1.0" || _version == "HTTP/1.1")
            {
                version = _version;
                return true;
            }
            else
            {
                version = "";
                _error = "unsupported version '" + _version + "'";
                return false;
            }
        }

        public bool AddHeaderLine(string _headerline, ref string _error)
        {
            string[] hl = _headerline.Split(new char[] { ':' }, 2);
            string key = hl[0];
            key = key.TrimStart(' ');
            key = key.TrimEnd(' ');
            string val = "";
            if (hl.Length > 1)
            {
                val = hl[1];
                val = val.TrimStart(' ');
                val = val.TrimEnd(' ');
            }
            headers[key] = val;
            if (key == "Content-Length")
            {
                int parsedLength;
                if (!int.TryParse(val, out parsedLength) || parsedLength < 0)
                {
                    _error = "invalid Content-Length '" + val + "'";
                    return false;
                }
                contentLength = parsedLength;
            }
            return true;
        }

        public bool AddContent(string _content, ref string _error)
        {
            if (content.Length <= contentLength && contentLength != 0)
            {
                content += _content;
                if (content.Length == contentLength)
                {
                    return true;
                }
                else if (content.Length > contentLength && contentLength != 0)
                {
                    content = content.Substring(0, contentLength);
                    return true;
                }
            }
            else if (contentLength == 0 && !_content.IsNullOrEmpty())
            {
                content += _content;
                if (content.EndsWith("0\r\n\r\n")) { return true; }
            }
            _error = "incomplete content";
            return false;
        }

        public bool Validate(TlsServer _tlsServer, string _Path, ref string _error)
        {
            string contentType = "";
            headers.TryGetValue("Content-Type", out contentType);
            if (content.Length > 0 && !String.IsNullOrEmpty(contentType))
            {
                if (contentType != "application/hgp;encap=gzip"
                    && contentType != "application/hgp;encap=xml"
                    && contentType != "application/hgp;encap=txt"
                    && contentType != "application/hgp;encap=cms"
                    && contentType != "application/hgp;encap=base64")
                {
                    _error = "unsupported Content-Type '" + contentType + "'";
                    return false;
                }

                string encoding = "";
                headers.TryGetValue("Content-Encoding", out encoding);
                if (!DecodeContent(_Path, contentType, encoding, _tlsServer, ref _error))
                {
                    return false;
                }
            }
            return true;
        }

        private bool DecodeContent(string _Path, string _contentType, string _encoding, TlsServer _tlsServer, ref string _error)
        {
            if (content.Length > 0)
            {
                if (_contentType != null && _contentType == "application/hgp;encap=cms")
                {
                    if (!BC_Helper.CmsDecrypt(content, ref content, _tlsServer.SigCert, _tlsServer.EncCert, _tlsServer.EncKey, ref _error))
                    {
                        return false;
                    }
                    contentLength = content.Length;
                }

                if (_encoding != null && _encoding != "")
                {
                    if (_encoding == "gzip")
                    {
                        content = content.InflateGzip();
                        contentLength = content.Length;
                    }
                    else if (_encoding == "deflate")
                    {
                        content = content.InflateGzip();
                        contentLength = content.Length;
                    }
                    else
                    {
                        _error = "unsupported content encoding='" + _encoding + "'";
                        return false;
                    }
                }
            }
            return true;
        }
        public string GetContent()
        {
            return content;
        }
        public string GetRequestId()
        {
            string val = "";
            headers.TryGetValue("Request-ID", out val);
            return val;
        }
        public string GetXcId()
        {
            string val = "";
            headers.TryGetValue("x-CID", out val);
            return val;
        }
        public string GetDeviceId()
        {
            string val = "";
            headers.TryGetValue("Device-ID", out val);
            return val;
        }
        public int GetTransportVersion()
        {
            string val = "0";
            headers.TryGetValue("Transport-Version", out val);
            return Convert.ToInt16(val);
        }
    }

    public partial class FDebugger : Form
    {
        public FDebugger()
        {
            InitializeComponent();
        }

        public void Add(string text, string code, string header, string content)
        {
            string time = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff ");
            DGV.Rows.Insert(0, DGV.Rows.Count, time, text, header, code, content);
        }

        public void ShowLog()
        {
            Show();
        }

        public string GetLog()
        {
            return DGV.ToCSVString(false);
        }

        public void ClearLog()
        {
            DGV.Rows.Clear();
        }
        #region GUI EVENTS
        private void FLogger_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            Hide();
        }

        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearLog();
        }

        private void hideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        private void DGV_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DGV.E_CurrentCell_ShowContent(e, false);
        }
        #endregion
    }

    public partial class FormCredentials : Form
    {
        public FormCredentials()
        {
            InitializeComponent();
        }

        public string User { get { return TextBoxUser.Text; } }
        public string Password { get { return TextBoxPassword.Text; } }
    }
}
