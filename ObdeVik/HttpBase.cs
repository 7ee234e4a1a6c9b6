/*
 * Holds the version, headers and body of an HTTP message and parses them piece by piece. Derived
 * classes parse the first line through ProcessFirstLine. Each header line then goes to
 * AddHeaderLine, and body text is fed to AddContent until it returns true. Validate then checks
 * Content-Type and decodes the body in place, and the getters read single headers. Clear resets
 * all state so one instance can be reused.
 */
using System;

namespace ObdeVik
{
    public abstract class HttpBase
    {
        public string version = "";
        public System.Collections.Generic.Dictionary<string, string> headers = new System.Collections.Generic.Dictionary<string, string>();
        public string content = "";
        /// <summary>
        /// Body length expected from Content-Length; 0 means no length was given, and AddContent
        /// then waits for an end marker instead.
        /// </summary>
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
            // Only these two exact strings pass, and a failure also clears any earlier version.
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
            // Splitting at the first colon only keeps colons inside values: "Host: a:8080" gives
            // key "Host" and value "a:8080". A line without a colon becomes a key with an empty
            // value.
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
            // A repeated header overwrites the earlier value. It is stored even when the
            // Content-Length check below fails.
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
            // Example with Content-Length 10: a first piece of 6 chars gives length 6, which
            // neither matches nor exceeds 10, so the call returns false. A second piece of 6 gives
            // 12, which is cut to 10 and returns true.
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
                // With no Content-Length, text accumulates until it ends with "0\r\n\r\n", the
                // last-chunk marker of HTTP/1.1 chunked coding; the chunk framing stays in
                // content.
                content += _content;
                if (content.EndsWith("0\r\n\r\n")) { return true; }
            }
            // Reached while data is still missing, and also when an empty piece arrives with no
            // length set.
            _error = "incomplete content";
            return false;
        }

        public bool Validate(TlsServer _tlsServer, string _Path, ref string _error)
        {
            string contentType = "";
            headers.TryGetValue("Content-Type", out contentType);
            // A message with no body or no Content-Type passes without checks.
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
                    // CMS decryption happens before any Content-Encoding inflation, and
                    // contentLength is reset to the decrypted length.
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
            // Returns null, not "", when the header is absent, because TryGetValue overwrites val.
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
            // A missing header makes val null, which Convert.ToInt16 turns into 0; a non-numeric
            // value throws a FormatException.
            headers.TryGetValue("Transport-Version", out val);
            return Convert.ToInt16(val);
        }
    }
}
