/*
 * Parses a Digest challenge out of raw HTTP header text and builds the matching Authorization
 * value for a user and password. The constructor cuts the header down to the challenge and
 * StartAuthentication fills the parameter dictionary. CreateResponseAuthHeader later reads realm,
 * nonce, nc and algorithm from that dictionary and stores the result in ResponseAuthValue. If the
 * constructor found no challenge, CreateResponseAuthHeader leaves ResponseAuthValue null.
 */
namespace ObdeVik
{
    // https://tools.ietf.org/html/rfc7616

    internal class Authentication
    {
        /// <summary>
        /// The scheme word before the first space of the challenge. It stays null when the
        /// challenge has no space, and CreateResponseAuthHeader then builds nothing.
        /// </summary>
        private string authMethod;
        /// <summary>
        /// Challenge parameters keyed by name, holding the text between the quotes of each value. A
        /// repeated name keeps its last value.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> parsedRequestAuthHeader = new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>
        /// Null until CreateResponseAuthHeader gets through all of its checks.
        /// </summary>
        public string ResponseAuthValue { get; private set; }

        public Authentication(string header)
        {
            int index = header.IndexOf("Digest");
            // The match must come after position 0. Text such as "WWW-Authenticate: Digest ..." is
            // parsed, but a string that starts with "Digest" is ignored.
            if (index > 0)
            {
                string challenge = header.Substring(index);
                // Cuts at "\r\nContent" so that a following Content header line is not read as
                // challenge parameters.
                int c = challenge.IndexOf("\r\nContent");
                if (c != -1)
                {
                    challenge = challenge.Substring(0, c);
                }
                StartAuthentication(challenge);
            }
        }

        /// <summary>
        /// Example: "Digest realm="r", nonce="n"" sets authMethod to "Digest" and leaves realm=r
        /// and nonce=n in the dictionary.
        /// </summary>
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
                // The key is everything before the next '='. When no '=' is left, parsing ends.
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
                    // The value is taken from the next pair of double quotes after the '='.
                    int start = authHeaderValue.IndexOf("\"");
                    start++;
                    int e = authHeaderValue.IndexOf("\"", start);
                    // Stops when there is no closing quote, which keeps the pairs parsed so far.
                    if (start == -1 || e == -1 || e >= authHeaderValue.Length) { break; }
                    val = authHeaderValue.Substring(start, e - start);
                    authHeaderValue = authHeaderValue.Substring(e, authHeaderValue.Length - e);
                    parsedRequestAuthHeader[key] = val;
                    // Moves on to the next pair only when the closing quote is directly followed
                    // by a comma. The leading spaces of the next pair are trimmed. Two or fewer
                    // characters left after the value end the loop.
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
            string algorithm = "md5";
            // The short-circuit keeps "md5" when the challenge has no algorithm. When it has one,
            // TryGetValue replaces the default with the challenge's value.
            if (!parsedRequestAuthHeader.ContainsKey("algorithm") || parsedRequestAuthHeader.TryGetValue("algorithm", out algorithm))
            {
                if (authMethod == "Digest")
                {
                    System.Security.Cryptography.HashAlgorithm hash = null;
                    // The comparison ignores case, so "MD5", "SHA-256" and "sha256" are all
                    // accepted. Any other algorithm returns with no result.
                    algorithm = algorithm.ToLower();
                    if (algorithm == "md5") { hash = new System.Security.Cryptography.MD5CryptoServiceProvider(); }
                    else if (algorithm == "sha256" || algorithm == "sha-256") { hash = new System.Security.Cryptography.SHA256CryptoServiceProvider(); }
                    else { return; }

                    string realm = "";
                    if (parsedRequestAuthHeader.TryGetValue("realm", out realm))
                    {
                        // HA1 is the lowercase hex hash of "user:realm:password" with the dashes
                        // removed. Encoding.ASCII turns characters outside ASCII into '?'.
                        string ha1 = System.BitConverter.ToString(hash.ComputeHash(System.Text.Encoding.ASCII.GetBytes(user + ":" + realm + ":" + password))).Replace("-", "").ToLower();

                        // uri must be "METHOD path" with exactly one space. For example, "GET
                        // /log" gives method GET and reqUri /log. A path containing a space yields
                        // no result.
                        string[] parsedUri = uri.Split(' ');
                        if (parsedUri.Length == 2)
                        {
                            string method = parsedUri[0];
                            string reqUri = parsedUri[1];
                            string ha2 = System.BitConverter.ToString(hash.ComputeHash(System.Text.Encoding.ASCII.GetBytes(method + ":" + reqUri))).Replace("-", "").ToLower();

                            string nonce = "";
                            if (parsedRequestAuthHeader.TryGetValue("nonce", out nonce))
                            {
                                System.Security.Cryptography.RandomNumberGenerator rand = System.Security.Cryptography.RandomNumberGenerator.Create();
                                // The client nonce is 16 random bytes, sent as 32 lowercase hex
                                // characters.
                                byte[] cnonce = new byte[16]; rand.GetBytes(cnonce);
                                int tnc = 1;
                                string snc = "";
                                // A decimal nc in the challenge is incremented, otherwise the
                                // count is 1. It is written as eight hex digits, so "9" becomes
                                // "0000000a". If nc is present but not a number, TryParse leaves
                                // tnc at 0.
                                if (parsedRequestAuthHeader.TryGetValue("nc", out snc) && int.TryParse(snc, out tnc)) { tnc++; }
                                snc = tnc.ToString("x8");
                                string hexcnonce = System.BitConverter.ToString(cnonce).Replace("-", "").ToLower();
                                string qop = "auth";
                                // The response is the hash of "HA1:nonce:nc:cnonce:qop:HA2", with
                                // qop fixed to auth.
                                string responsedigest = System.BitConverter.ToString(hash.ComputeHash(System.Text.Encoding.ASCII.GetBytes(ha1 + ":" + nonce + ":" + snc + ":" + hexcnonce + ":" + qop + ":" + ha2))).Replace("-", "").ToLower();

                                // nc goes out without quotes, and every other field is quoted. The
                                // fields are joined by commas with no spaces.
                                ResponseAuthValue = authMethod + " username=\"" + user + "\",realm=\"" + realm + "\",nonce=\"" + nonce + "\",uri=\"" + reqUri + "\",qop=\"" + qop + "\",nc=" + snc + ",cnonce=\"" + hexcnonce + "\",response=\"" + responsedigest + "\"";
                            }
                        }
                    }
                }
            }
        }
    }
}
