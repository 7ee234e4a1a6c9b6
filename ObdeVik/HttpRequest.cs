/*
 * Holds one HTTP request: a method, a resource and query parameters, on top of the headers,
 * version, content and length that HttpBase keeps. ProcessFirstLine splits the request line, and
 * the header and query getters read the stored state. Clear resets everything, and Clone builds an
 * independent copy.
 */
namespace ObdeVik
{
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
                // A header matches when its name is a prefix of "Content-Disposition: ", as
                // "Content-Disposition" is. When several headers match, the last one wins.
                if ("Content-Disposition: ".StartsWith(key))
                {
                    // The file name is cut out of the header value at double quotes by
                    // SubstringFrom and SubstringTo. The result is null when no header matches.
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
                // Rebuilds the headers as "Name: value\r\n" lines in dictionary order.
                s.Append(key + ": " + headers[key] + "\r\n");
            }
            return s.ToString();
        }

        public override void Clear()
        {
            // The base part is reset first, then the fields of this class.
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
            // Queries and headers are copied entry by entry, so the clone does not share
            // dictionaries with this object.
            foreach (var kv in this.queries) { loc_http_request.queries[kv.Key] = kv.Value; }
            loc_http_request.version = this.version;
            loc_http_request.content = this.content;
            foreach (var kv in this.headers) { loc_http_request.headers[kv.Key] = kv.Value; }
            loc_http_request.contentLength = this.contentLength;
            return loc_http_request;
        }

        /// <summary>
        /// Example: "GET /log?a=1&amp;b=2 HTTP/1.1" gives version HTTP/1.1, queries a=1 and b=2,
        /// method GET and resource /log. It returns false if the line has no space, SetVersion
        /// rejects the version, or the method is not supported.
        /// </summary>
        public override bool ProcessFirstLine(string _line, ref string _error)
        {
            string s = _line;
            int end = s.LastIndexOf(" ");
            if (end != -1 && SetVersion(s.Substring(end + 1), ref _error))
            {
                s = s.Substring(0, end);
                // The query is split off before the method, so a '?' never ends up in the
                // resource.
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
            // Only GET, POST and DELETE are accepted. Any other method clears methode and sets
            // _error.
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
                // Pairs without exactly one '=' are dropped, so "a=1&b&c=x=y" keeps only a. A
                // repeated name keeps its last value, and nothing is URL-decoded.
                if (param.Length == 2) queries[param[0]] = param[1];
            }
            return true;
        }

        public System.Collections.Generic.Dictionary<string, string> GetQueries()
        {
            // Returns the live dictionary, so a caller's changes affect this request.
            return queries;
        }

        public string GetQuery()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Example: a=1 and b=2 give "a=1;b=2;".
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
}
