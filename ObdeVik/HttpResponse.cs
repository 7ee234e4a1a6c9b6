/*
 * Holds one HTTP response: the status code and reason text, on top of the headers, version,
 * content and length that HttpBase keeps. ProcessFirstLine splits the status line into these
 * parts. Clear resets them, and Clone copies them into a new object with its own header
 * dictionary.
 */
namespace ObdeVik
{
    public class HttpResponse : HttpBase
    {
        /// <summary>
        /// The code is kept as text and never converted to a number.
        /// </summary>
        public string code = "";
        public string codeTxt = "";

        public string GetContentFileName()
        {
            string fileName = null;
            foreach (var key in headers.Keys)
            {
                // A header matches when its name is a prefix of "Content-Disposition: ". When
                // several match, the last one sets the file name.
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
            // Headers are copied entry by entry, so changing the clone leaves this response
            // unchanged.
            foreach (var kv in this.headers) { response.headers[kv.Key] = kv.Value; }
            response.contentLength = this.contentLength;
            return response;
        }

        /// <summary>
        /// Example: "HTTP/1.1 404 Not Found" gives version HTTP/1.1, code 404 and text "Not Found",
        /// since everything after the second space is the text. A line with no second space, such
        /// as "HTTP/1.1 200", returns false.
        /// </summary>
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
}
