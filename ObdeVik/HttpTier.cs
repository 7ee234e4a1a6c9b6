/*
 * Turns HTTP text into messages and back for a TLS link. HttpTier buffers incoming text and runs a
 * three-state parser: first line, then headers, then body. It builds an HttpRequest or
 * HttpResponse and posts the finished message, or an error, to the owning form's thread through
 * BeginInvoke. Tls owns a TlsServer, which connects out in client mode or listens in server mode,
 * and subscribes to the events of the HttpTier that TlsServer exposes. Tls builds and sends
 * headers, plain or chunked, and decodes chunked, gzip or base64 content it receives. It logs
 * traffic to an FDebugger, retries once after a 401, and runs a timeout timer from each connect or
 * request until data arrives.
 */
using System;
using OpenSSL;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;

namespace ObdeVik
{
    public class HttpTier
    {
        #region publics
        public delegate void HttpRequestDelegate(HttpRequest request);
        public delegate void HttpResponseDelegate(HttpResponse response);
        public delegate void HttpErrorDelegate(string error);

        /// <summary>
        /// Raised only from Finish, through parent.BeginInvoke, so handlers run later on the form's
        /// thread, after the parser has already reset.
        /// </summary>
        public event HttpRequestDelegate OnHttpRequest;
        public event HttpResponseDelegate OnHttpResponse;
        public event HttpErrorDelegate OnHttpError;

        /// <summary>
        /// Sent as the Transport-Version header value by both DoSendRequest and CreateHeader.
        /// </summary>
        public static int GetTransportVersion()
        {
            return 1;
        }
        #endregion

        #region privates
        /// <summary>
        /// Text received but not yet consumed; each parser state strips what it has used, and an
        /// unfinished line stays here until more text arrives.
        /// </summary>
        private string recvdata = "";

        /// <summary>
        /// Message being built; state 0 picks its concrete type from the first line, and it is null
        /// between messages.
        /// </summary>
        private HttpBase req_res;

        /// <summary>
        /// Parser state: 0 waits for the first line, 1 reads header lines, 2 hands the body to the
        /// message.
        /// </summary>
        private int state;

        /// <summary>
        /// Form whose BeginInvoke carries finished messages and errors onto its thread.
        /// </summary>
        private Form parent;
        #endregion

        public HttpTier(Form _parent)
        {
            parent = _parent;
            Reset();
        }

        /// <summary>
        /// Also called from the constructor, from Finish and from the exception handler in
        /// ProcessData; Clear runs on the old message before it is dropped.
        /// </summary>
        public void Reset()
        {
            state = 0;
            recvdata = "";

            if (req_res != null)
                req_res.Clear();
            req_res = null;
        }

        /// <summary>
        /// Null input is ignored; otherwise the bytes are decoded with the caller's encoding and
        /// parsed exactly like RawIn text.
        /// </summary>
        public void RawInBytes(byte[] bData, Encoding encoding)
        {
            if (bData == null)
                return;

            string s = bData.AsString(encoding);
            recvdata = string.Concat(recvdata, s);
            ProcessData();
        }

        /// <summary>
        /// Null or empty text is ignored; partial lines are fine, because ProcessData waits until a
        /// CRLF arrives.
        /// </summary>
        public void RawIn(string s)
        {
            if (s.IsNullOrEmpty())
                return;

            recvdata = string.Concat(recvdata, s);
            ProcessData();
        }

        /// <summary>
        /// Clears the parser first, then reports. The clone taken before Reset is what the handlers
        /// receive, and Reset then clears and drops req_res. Nothing is raised when no message
        /// exists.
        /// </summary>
        private void Finish(bool _success, string _indic)
        {
            state = 0;
            recvdata = "";

            if (req_res != null)
            {
                HttpBase result = req_res.Clone();

                if (_success)
                {
                    // The type chosen in state 0 decides whether the request or the response event
                    // fires.
                    if (req_res.GetType() == typeof(HttpRequest))
                        if (OnHttpRequest != null)
                        {
                            HttpRequest request = (HttpRequest)result;
                            // The lambda captures the local copy, and BeginInvoke queues the call,
                            // so Finish returns before the handler runs.
                            parent.BeginInvoke((MethodInvoker)delegate { OnHttpRequest(request); });
                        }

                    if (req_res.GetType() == typeof(HttpResponse))
                        if (OnHttpResponse != null)
                        {
                            HttpResponse response = (HttpResponse)result;
                            parent.BeginInvoke((MethodInvoker)delegate { OnHttpResponse(response); });
                        }
                }
                else
                {
                    if (OnHttpError != null)
                        parent.BeginInvoke((MethodInvoker)delegate { OnHttpError(_indic); });
                }

                Reset();
            }
        }

        /// <summary>
        /// Recursive parser: each step that consumes text calls ProcessData again. One call can
        /// therefore handle the first line, every header and the body. It returns once a line has
        /// no CRLF yet, leaving the rest buffered for the next RawIn.
        /// </summary>
        private void ProcessData()
        {
            if (recvdata.Length == 0)
                return;

            // Checked on every call, recursive ones included, in any state. Buffered text that
            // begins with one of these three words restarts the parser at the first line, and the
            // old message is cleared.
            if (recvdata.StartsWith("POST") ||
                recvdata.StartsWith("GET") ||
                recvdata.StartsWith("DELETE"))
            {
                state = 0;
                if (req_res != null)
                    req_res.Clear();
            }

            // Exceptions, such as a first line shorter than five characters failing Substring, are
            // reported directly on the current thread instead of through BeginInvoke, and the
            // parser is reset.
            try
            {
                switch (state)
                {
                    // get first line
                    case 0:
                        {
                            // The first line ends at the first CRLF; without one, nothing happens
                            // and the text waits in recvdata.
                            int iIdxCR = recvdata.IndexOf("\r\n"); // look for CR
                            if (iIdxCR != -1) // CR found
                            {
                                string cKey = recvdata.Substring(0, iIdxCR); // key string
                                string err = "";
                                // A line whose first five characters are "HTTP/" is a status line
                                // and makes a response; anything else is parsed as a request line.
                                if (cKey.Substring(0, 5) == "HTTP/") // received a response
                                    req_res = new HttpResponse();
                                else // received a request
                                    req_res = new HttpRequest();

                                if (req_res.ProcessFirstLine(cKey, ref err)) // process key
                                {
                                    // Drops the line and its two-character CRLF, then moves on to
                                    // the header state.
                                    recvdata = recvdata.Substring(iIdxCR + 2);
                                    state++;
                                    ProcessData();
                                }
                                else
                                    Finish(false, "invalid HTTP '" + cKey + "' (" + err + ")");
                            }
                        }
                        break;

                    // get headers
                    case 1:
                        {
                            int iIdxCR = recvdata.IndexOf("\r\n"); // look for CR
                            // A CRLF at index 0 is the blank line that ends the headers.
                            if (iIdxCR == 0) // CR found right away
                            {
                                recvdata = recvdata.Substring(2);
                                // A message with no body and nothing buffered completes here;
                                // otherwise (a chunked one included) the remaining bytes go to the
                                // body state, even if they are zero so far.
                                if (recvdata.Length == 0 && req_res.contentLength == 0 && !req_res.headers.ContainsKey("Transfer-Encoding"))
                                    Finish(true, "");
                                else
                                {
                                    state++;
                                    ProcessData();
                                }
                            }
                            else if (iIdxCR != -1) // char CR found 
                            {
                                // Each complete header line goes to AddHeaderLine, and the
                                // recursion moves on to the next line; when no CRLF is found, the
                                // state stays at headers and waits.
                                string header = recvdata.Substring(0, iIdxCR); // header and sub-header strings
                                string err = "";
                                if (req_res.AddHeaderLine(header, ref err)) // process header
                                {
                                    recvdata = recvdata.Substring(iIdxCR + 2);
                                    ProcessData();
                                }
                                else
                                    Finish(false, "invalid HTTP header '" + header + "' (" + err + ")");
                            }
                        }
                        break;

                    // get body
                    case 2:
                        {
                            // The whole buffer is taken at once and recvdata is emptied. A later
                            // call therefore passes only newly arrived text to AddContent, and
                            // completion across calls depends on what AddContent keeps in req_res.
                            // A false result with non-empty text just waits; a false result with
                            // empty text fails.
                            string msg = recvdata;
                            recvdata = recvdata.Substring(recvdata.Length);
                            string err = "";
                            if (req_res.AddContent(msg, ref err)) // process content
                            {
                                Finish(true, "");
                            }
                            else if (msg == "")
                                Finish(false, "invalid HTTP content '" + msg + "' (" + err + ")");
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                OnHttpError(e.Message + "\nreason=possilby received data out of order");
                Reset();
            }
        }

        /// <summary>
        /// Maps a fixed set of status-code strings to the text used in status lines, e.g. "404"
        /// gives "Not found"; any other code, null included, gives "unknown code".
        /// </summary>
        public static string GetCodeMeaning(string code)
        {
            if (code == "200") // ok
                return "OK";
            if (code == "201") // created
                return "Created";
            if (code == "202") // accepted
                return "Accepted";
            if (code == "204") // deleted
                return "Deleted";
            if (code == "403") // forbidden
                return "Forbidden";
            if (code == "404") // not found
                return "Not found";
            if (code == "500") // internal server error
                return "Fault";
            if (code == "501") // not implemented
                return "Not Implemented";
            if (code == "503") // service unavailable
                return "Service Unavailable";

            return "unknown code";
        }

        /// <summary>
        /// E.g. "200" gives "HTTP/1.1 200 OK".
        /// </summary>
        public static string GetHttpTopLine(string code)
        {
            return "HTTP/1.1 " + code + " " + GetCodeMeaning(code);
        }
    }

    /// <summary>
    /// Base for a concrete link handler. Subclasses must supply the timeout display, response and
    /// feedback callbacks, and may override OnRequest and OnError, which do nothing here.
    /// </summary>
    public abstract class Tls
    {
        #region publics
        /// <summary>
        /// Called with (true, seconds) when the timer starts, (true, 0) on every one-second tick,
        /// and (false, 0) when it stops.
        /// </summary>
        public abstract void OnUpdateTimeout(bool _isTimerRunning, int _startValue);
        public abstract void OnResponse();
        public abstract void OnConnectionFeedback(string info);
        public virtual void OnRequest() { }
        public virtual void OnError(string error) { }

        /// <summary>
        /// Filled by OnHttpRequest and OnHttpResponse, but DoSendRequest and SendRequest also
        /// overwrite InHeader and InContent with the outgoing message and null InCode, so until a
        /// reply arrives they describe what was sent.
        /// </summary>
        public string InCode { get; set; }
        public string InHeader { get; set; }
        public string InContent { get; set; }

        public byte[] InByteContent { get; set; }
        public byte[] InByteContentDecoded { get; set; }

        public HttpRequest LastRequest { get; set; }
        public HttpResponse LastResponse { get; set; }

        /// <summary>
        /// Set only by SendResponse.
        /// </summary>
        public string OutCode { get; set; }
        public string OutHeader { get; set; }
        public string OutContent { get; set; }

        public string Namespace { get; set; }
        public string EnvelopeIn { get; set; }
        public string EnvelopeOut { get; set; }
        public string EnvelopeServerIn { get; set; }
        public string EnvelopeServerOut { get; set; }

        /// <summary>
        /// Server mode selects the server variants of the envelope strings.
        /// </summary>
        public string GetEnvelopeIn()
        {
            if (IsServerMode == false)
                return EnvelopeIn;
            return EnvelopeServerIn;
        }

        public string GetEnvelopeOut()
        {
            if (IsServerMode == false)
                return EnvelopeOut;
            return EnvelopeServerOut;
        }

        /// <summary>
        /// Reads the Request-ID value from InHeader, which holds the outgoing header after a send
        /// and the parsed header after a receive; null when no header has been stored.
        /// </summary>
        public string GetLastReqId()
        {
            if (InHeader == null)
                return null;
            return InHeader.SubstringFrom("Request-ID: ", true).SubstringTo(Environment.NewLine, true);
        }
        #endregion

        /// <summary>
        /// Sent as the User-Agent value by CreateHeader.
        /// </summary>
        public string ASSEMBLY_NAME
        {
            get { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Name; }
        }

        /// <summary>
        /// False once Deinit has dropped tlsServer.
        /// </summary>
        public bool Connected
        {
            get
            {
                if (tlsServer == null)
                    return false;
                return tlsServer.IsConnected;
            }
        }

        public string DeviceId { get; set; }
        public string Address { get; set; }
        public string User { get; set; }
        public string Pass { get; set; }
        public string AuthValue { get; set; }

        /// <summary>
        /// Milliseconds; values under 1000 are ignored and the old interval stays. StartTLSTimer
        /// reports Interval / 1000 seconds, e.g. 60000 becomes 60.
        /// </summary>
        public int Timeout
        {
            get { return TimerTLSTimeout.Interval; }
            set { if (value >= 1000) TimerTLSTimeout.Interval = value; }
        }

        public bool IsServerMode { get; set; }
        public bool IsTimeout { get; set; }
        public bool SuppressMessageCode501 { get; set; }
        public bool SuppressAllErrorMessage { get; set; }
        public bool DoHtmlCoding { get; set; }
        /// <summary>
        /// Characters per piece in GetChunks (1500 by default); zero or less turns off splitting.
        /// </summary>
        public int ChunkSize { get; set; }
        /// <summary>
        /// Milliseconds awaited before each chunk after the first; zero sends them without waiting.
        /// </summary>
        public int ChunkedDelay { get; set; }

        /// <summary>
        /// Message counters grow per message, while the two ContentLen values hold only the length
        /// of the latest message's content.
        /// </summary>
        public long MessagesSND { get; private set; }
        public long MessagesRCV { get; private set; }
        public long MessageContentLenSND { get; private set; }
        public long MessageContentLenRCV { get; private set; }

        /// <summary>
        /// SuppressAllErrorMessage forces Asterisk. Otherwise, a severity of None is derived from
        /// InCode: empty or a 2xx code listed here gives Information, and any other code gives
        /// Warning. In MessageBoxIcon, Warning has the same value as Exclamation and Asterisk the
        /// same as Information. So a derived Warning shows an OK/Cancel box, while Asterisk never
        /// does, and OK is returned when no box appears.
        /// </summary>
        public DialogResult Log(string text, MessageBoxIcon severity = MessageBoxIcon.None)
        {
            if (SuppressAllErrorMessage)
                severity = MessageBoxIcon.Asterisk;
            else if (severity == MessageBoxIcon.None)
            {
                severity = String.IsNullOrEmpty(InCode) || InCode == "200" || InCode == "201" || InCode == "202" || InCode == "204" ? MessageBoxIcon.Information : MessageBoxIcon.Warning;
                if (InCode == "501" && SuppressMessageCode501)
                    severity = MessageBoxIcon.Asterisk;
            }

            // Every call is recorded together with the current InCode, InHeader and InContent,
            // whatever the severity.
            fdebug.Add(text, InCode, InHeader, InContent);
            if (severity == MessageBoxIcon.Stop || severity == MessageBoxIcon.Exclamation)
                return MessageBox.Show(text, severity.ToString(), MessageBoxButtons.OKCancel, severity);
            return DialogResult.OK;
        }

        public void ShowLog()
        {
            fdebug.ShowLog();
        }

        public string GetLog()
        {
            return fdebug.GetLog();
        }

        public void ClearLog()
        {
            fdebug.ClearLog();
        }

        public Dictionary<int, Dictionary<string, string>> GetLogAsDictionary()
        {
            return fdebug.DGV.ToDictionary(false, true);
        }

        public int GetLogDebugEntryCount()
        {
            return fdebug.DGV.Rows.Count;
        }

        #region privates
        /// <summary>
        /// Debug log window behind Log, ShowLog, GetLog, ClearLog and the log dictionary.
        /// </summary>
        private FDebugger fdebug;

        private Form parent;
        /// <summary>
        /// One-shot wait for a connect or a reply; its Tick marks a timeout.
        /// </summary>
        private System.Windows.Forms.Timer TimerTLSTimeout;
        /// <summary>
        /// One-second tick that drives the OnUpdateTimeout display while a wait is running.
        /// </summary>
        private System.Windows.Forms.Timer TimerSeconds;
        /// <summary>
        /// Nulled by Deinit; the connect, disconnect and stats methods check it before use.
        /// </summary>
        public TlsServer tlsServer;
        /// <summary>
        /// Set when a 401 triggers the automatic retry, so a second 401 in a row is passed on
        /// instead of retried again.
        /// </summary>
        private bool AuthDone;

        /// <summary>
        /// Kept so a 401 reply can resend the same request with an Authorization value.
        /// </summary>
        private string m_lastRequest;
        private string m_lastContent;
        private string m_lastDeviceId;
        #endregion

        /// <summary>
        /// Subscribes to the TlsServer's connection events and to the events of its HttpTier, so
        /// parsed messages arrive in OnHttpRequest and OnHttpResponse on the form's thread.
        /// </summary>
        public Tls(Form _parent)
        {
            parent = _parent;
            fdebug = new FDebugger();
            fdebug.StartPosition = FormStartPosition.CenterParent;
            tlsServer = new TlsServer(parent, true);
            tlsServer.OnConnectHdl += new TlsServer.ClientConnectDelegate(ClientOnConnect);
            tlsServer.OnCloseHdl += new TlsServer.ClientCloseDelegate(ClientOnClose);
            tlsServer.OnAuthenticateHdl += new TlsServer.ClientAuthenticateDelegate(ClientOnAuthenticate);
            tlsServer.OnSendHdl += new TlsServer.SendDelegate(ClientOnSend);
            tlsServer.OnReceiveHdl += new TlsServer.ReceiveDelegate(ClientOnReceive);
            tlsServer.OnErrorHdl += new TlsServer.ErrorDelegate(ClientOnError);
            tlsServer.httpTier.OnHttpRequest += new HttpTier.HttpRequestDelegate(OnHttpRequest);
            tlsServer.httpTier.OnHttpResponse += new HttpTier.HttpResponseDelegate(OnHttpResponse);
            tlsServer.httpTier.OnHttpError += new HttpTier.HttpErrorDelegate(OnHttpError);

            // timeout handling
            TimerTLSTimeout = new System.Windows.Forms.Timer();
            TimerTLSTimeout.Interval = 60000;
            TimerTLSTimeout.Tick += new EventHandler(OnTimeout_Tick);
            TimerSeconds = new System.Windows.Forms.Timer();
            TimerSeconds.Interval = 1000;
            TimerSeconds.Tick += new EventHandler(OnTimerSeconds_Tick);

            MessagesSND = 0;
            MessagesRCV = 0;
            SuppressMessageCode501 = false;
            IsServerMode = false;
            IsTimeout = false;
            AuthDone = false;
            DoHtmlCoding = false;
            ChunkSize = 1500;
            DeviceId = "";
            Address = "";
            AuthValue = "";
        }

        /// <summary>
        /// After this, Connected is false and the send and connect methods return early.
        /// </summary>
        public void Deinit()
        {
            DoDisconnect();
            StopTLSTimer();
            tlsServer.StopServer();
            tlsServer = null;
        }

        private void OnTimerSeconds_Tick(object sender, EventArgs e)
        {
            // Reports zero on each tick; the start value was given once by StartTLSTimer.
            OnUpdateTimeout(true, 0);
            TimerSeconds.Start();
        }

        private void OnTimeout_Tick(object sender, EventArgs e)
        {
            // StopTLSTimer clears IsTimeout, so the flag must be set after it.
            StopTLSTimer();
            IsTimeout = true;
            OnConnectionFeedback("Timeout occured!");
        }

        /// <summary>
        /// Called by DoConnect and by both request senders but not by SendResponse.
        /// ClientOnConnect, ClientOnReceive, ClientOnClose or the timeout itself stops it.
        /// </summary>
        private void StartTLSTimer()
        {
            IsTimeout = false;
            OnUpdateTimeout(true, TimerTLSTimeout.Interval / 1000);
            TimerTLSTimeout.Start();
            TimerSeconds.Start();
        }

        public void StopTLSTimer()
        {
            IsTimeout = false;
            OnUpdateTimeout(false, 0);
            TimerSeconds.Stop();
            TimerTLSTimeout.Stop();
        }

        public void ClearStats()
        {
            MessagesSND = 0;
            MessagesRCV = 0;
            MessageContentLenSND = 0;
            MessageContentLenRCV = 0;
            InByteContent = null;
            InByteContentDecoded = null;
            if (tlsServer != null)
                tlsServer.ClearStats();
        }

        /// <summary>
        /// The timer starts before connecting; if ClientOnConnect never fires, OnTimeout_Tick runs
        /// after Timeout milliseconds.
        /// </summary>
        public void DoConnect()
        {
            if (tlsServer == null)
                return;
            StartTLSTimer();
            if (IsServerMode)
            {
                tlsServer.StartServer(Address);
            }
            else
            {
                tlsServer.Connect(Address);
            }
        }

        public void DoDisconnect()
        {
            if (tlsServer == null)
                return;
            tlsServer.Disconnect();
            if (IsServerMode)
            {
                tlsServer.StopServer();
            }
        }

        /// <summary>
        /// Builds its header by hand with CRLF endings, a fixed Accept value and an Authorization
        /// line that is present even when AuthValue is empty. The 401 retry in OnHttpResponse uses
        /// this method.
        /// </summary>
        public void DoSendRequest(string req, string content, string deviceId=null)
        {
            if (CheckConnected() == false)
                return;

            // Remembered so OnHttpResponse can resend after a 401.
            m_lastRequest = req;
            m_lastContent = content;
            m_lastDeviceId = deviceId;

            StringBuilder sb = new StringBuilder();
            sb.Append(req + " ");
            sb.Append("HTTP/1.1" + "\r\n");
            sb.Append("Transport-Version: " + HttpTier.GetTransportVersion() + "\r\n");
            sb.Append("Request-ID: " + Guid.NewGuid().ToString() + "\r\n");
            sb.Append("Accept: application/hgp;encap=gzip,xml,cms" + "\r\n");
            sb.Append("Device-ID: " + (deviceId ?? DeviceId) + "\r\n");
            sb.Append("Authorization: " + AuthValue + "\r\n");

            if (!String.IsNullOrEmpty(content))
            {
                // Text after the "FILE:" prefix is a path, and the file's text replaces content,
                // so the Content-Length and the body sent are the file's.
                if(content.StartsWith("FILE:"))
                {
                    sb.Append("Content-Type: application/update" + "\r\n");
                    content = FileIO.ReadAsString1252(content.Substring(5));
                }
                else
                {
                    sb.Append("Content-Type: application/hgp;encap=xml" + "\r\n");
                    if(DoHtmlCoding == true && content.StartsWith("<?xml"))
                        content = content.HtmlEncode();
                }
                // Counts characters of the final string, after any HTML encoding.
                sb.Append("Content-Length: " + (content.Length) + "\r\n");
            }
            sb.Append("\r\n");
            InCode = null;
            // Captured before the body is appended, so InHeader holds only the header.
            InHeader = sb.ToString();
            InContent = content;
            if (!String.IsNullOrEmpty(content))
            {
                sb.Append(content);
            }

            StartTLSTimer();
            MessagesSND++;
            MessageContentLenSND = content != null ? content.Length : 0;
            // Send buffer is reset before each message.
            tlsServer.SNDBuffer = new byte[0];
            tlsServer.Send(sb.ToString());
        }

        /// <summary>
        /// Returns null unless chunked encoding is asked for, ChunkSize is positive and there is
        /// content, as CreateHeader names the encoding only then. Each piece
        /// is framed as hex length, CRLF, data, CRLF, ending with the "0" terminator; e.g. 3200
        /// chars with ChunkSize 1500 give 1500, 1500, 200 and the terminator.
        /// </summary>
        private List<string> GetChunks(string _content, string transferEncoding)
        {
            List<string> l = null;
            string content = _content;
            if (transferEncoding == "chunked" && ChunkSize > 0 && !String.IsNullOrEmpty(content))
            {
                int cnt = content.Length / ChunkSize;
                l = new List<string>();
                for (int i = 0; i < cnt; i++)
                {
                    string s = content.Substring(0, ChunkSize);
                    content = content.Substring(ChunkSize);
                    s = s.Length.AsHex() + "\r\n" + s + "\r\n";
                    l.Add(s);
                }
                if(content.Length > 0)
                {
                    string s = content;
                    s = s.Length.AsHex() + "\r\n" + s + "\r\n";
                    l.Add(s);
                }
                l.Add("0" + "\r\n\r\n");
            }
            return l;
        }

        /// <summary>
        /// Header comes from CreateHeader. The first chunk, or the whole content when not chunked,
        /// goes out in the same Send as the header, and SendChunks sends the rest. Only req,
        /// content and deviceId are kept for the 401 retry, which goes through DoSendRequest with
        /// its own fixed header.
        /// </summary>
        public void SendRequest(string req, string accept=null, string deviceId=null, string authorization=null,
                                string content=null, string contentType=null, string contentEncoding=null, string contentDisposition=null, string transferEncoding=null)
        {
            if (CheckConnected() == false)
                return;

            m_lastRequest = req;
            m_lastContent = content;
            m_lastDeviceId = deviceId;

            List<string> chunks = GetChunks(content, transferEncoding);

            InCode = null;
            InHeader = CreateHeader(req, null, null, deviceId, accept, authorization, content, contentType, contentEncoding, contentDisposition, transferEncoding);
            InContent = content;
            string send = InHeader;

            if (!chunks.IsNullOrEmpty())
                send += chunks[0];
            else if (!String.IsNullOrEmpty(content))
                send += content;
              
            StartTLSTimer();
            MessagesSND++;
            MessageContentLenSND = content != null ? content.Length : 0;
            tlsServer.SNDBuffer = new byte[0];
            tlsServer.Send(send);

            SendChunks(chunks);
        }

        /// <summary>
        /// Answers a request; reqId echoes the caller's ID, and null makes CreateHeader generate a
        /// new GUID. No timeout timer is started and the retry fields are left alone.
        /// </summary>
        public void SendResponse(string reqId, string code, string deviceId=null, string content=null, string contentType=null, string contentEncoding=null, string contentDisposition=null, string transferEncoding=null)
        {
            if(CheckConnected() == false)
                return;

            List<string> chunks = GetChunks(content, transferEncoding);

            OutCode = code;
            OutHeader = CreateHeader(null, reqId, code, deviceId, null, null, content, contentType, contentEncoding, contentDisposition, transferEncoding);
            OutContent = content;
            string send = OutHeader;

            if (!chunks.IsNullOrEmpty())
                send += chunks[0];
            else if (!String.IsNullOrEmpty(content))
                send += content;

            MessagesSND++;
            MessageContentLenSND = content != null ? content.Length : 0;
            tlsServer.SNDBuffer = new byte[0];
            tlsServer.Send(send);

            SendChunks(chunks);
        }

        /// <summary>
        /// Sends chunks from index 1, because chunk 0 went out with the header. As an async void
        /// method, it returns to the caller at the first await when ChunkedDelay is positive; with
        /// no delay, every chunk is sent before it returns. DoEvents keeps the form responsive
        /// between sends, and the null check covers Deinit running during a wait.
        /// </summary>
        private async void SendChunks(List<string> l)
        {
            if (!l.IsNullOrEmpty())
            {
                for (int i = 1; i < l.Count; i++)
                {
                    if (ChunkedDelay > 0)
                        await System.Threading.Tasks.Task.Delay(ChunkedDelay);
                    if (tlsServer != null)
                        tlsServer.Send(l[i]);
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// A request line is "req HTTP/1.1"; a status line is "HTTP/1.1 code meaning". Content
        /// headers appear only with content, and Transfer-Encoding replaces Content-Length when
        /// given. AppendLine ends lines with Environment.NewLine.
        /// </summary>
        public string CreateHeader(string req = null, string reqId = null, string code = null, string deviceId = null, string accept=null, string authorization=null, 
                                   string content=null, string contentType=null, string contentEncoding=null, string contentDisposition=null, string transferEncoding=null)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(req.IsNullOrEmpty() ? "" : req + " ");
            sb.Append("HTTP/1.1");
            sb.AppendLine(code.IsNullOrEmpty() ? "" : " " + code + " " + HttpTier.GetCodeMeaning(code));
            sb.AppendLine("Transport-Version: " + HttpTier.GetTransportVersion());
            sb.AppendLine("Request-ID: " + (reqId.IsNullOrEmpty() ? Guid.NewGuid().ToString() : reqId));
            sb.AppendLine("User-Agent: " + ASSEMBLY_NAME);
            if (!String.IsNullOrEmpty(accept))
                sb.AppendLine("Accept: " + accept);
            sb.AppendLine("Device-ID: " + (deviceId ?? DeviceId));
            if (!String.IsNullOrEmpty(authorization))
                sb.AppendLine("Authorization: " + authorization);

            if (!String.IsNullOrEmpty(content))
            {
                if (!String.IsNullOrEmpty(contentEncoding))
                    sb.AppendLine("Content-Encoding: " + contentEncoding);
                sb.AppendLine("Content-Type: " + (contentType ?? "application/hgp;encap=xml"));
                if (!String.IsNullOrEmpty(contentDisposition))
                    sb.AppendLine("Content-Disposition: attachment; filename=\"" + contentDisposition + "\"");
                if (!String.IsNullOrEmpty(transferEncoding))
                    sb.AppendLine("Transfer-Encoding: " + transferEncoding);
                else
                    sb.AppendLine("Content-Length: " + (content.Length));
            }
            // Each header line already ends with one line ending; one more makes the blank line
            // that closes the header, e.g. "...Device-ID: x\r\n" gains a second "\r\n".
            if (!sb.ToString().EndsWith("\r\n\r\n"))
                sb.Append(Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// Gives feedback before the send methods bail out.
        /// </summary>
        public bool CheckConnected()
        {
            if (Connected == false)
                OnConnectionFeedback("Can't send, TLS not connected!");
            return Connected;
        }

        private void ClientOnConnect(TlsClient client)
        {
            // Ends the wait started by DoConnect.
            StopTLSTimer();
            if (IsServerMode == false)
                OnConnectionFeedback("client connected to: " + client.RemoteAddr);
        }

        private void ClientOnClose()
        {
            StopTLSTimer();
            // Clears the ID taken from the peer certificate in ClientOnAuthenticate.
            DeviceId = "";
            if (Connected == true)
                DoDisconnect();
            OnConnectionFeedback("client closed connection");
        }

        private void ClientOnAuthenticate(TlsClient client, string clientCert, bool succuess)
        {
            if (succuess)
            {
                // Takes the peer certificate's common name with every ".SMGW" removed, e.g.
                // "abc.SMGW" becomes "abc". It then becomes the default Device-ID header value.
                DeviceId = client.PeerCertificate.GetDN_CommonName().Replace(".SMGW", "");
                if(IsServerMode)
                    OnConnectionFeedback("client authenticated to: " + client.PeerCertificate.GetDN_CommonName() + " " + client.RemoteAddr);
            }
            else
            {
                OnConnectionFeedback("client not authenticated " + client.RemoteAddr);
            }
        }

        private void ClientOnSend(byte[] rawData)
        {
            // Logs every outgoing message; the severity is derived from InCode as it stands at
            // send time.
            Log("SEND: " + rawData.AsString(tlsServer.Encoding));
        }

        private void ClientOnReceive(byte[] rawData)
        {
            // Any received bytes end the wait, even before a full message has been parsed.
            StopTLSTimer();
        }

        private void ClientOnError(string _data)
        {
            OnConnectionFeedback(_data);
        }

        /// <summary>
        /// Decodes only when InHeader contains "chunked", so the caller must set InHeader first.
        /// Each pass reads a hex size line, then that many characters. It stops at size 0 or when
        /// no more than that many remain. E.g. "5\r\nhello\r\n0\r\n\r\n" gives "hello".
        /// </summary>
        public string CheckTransformChunkedContent(string _content)
        {
            string output = _content;
            if(InHeader.Contains("chunked"))
            {
                List<string> l = new List<string>();
                int delta = 0;
                do
                {
                    if (output.StartsWith("\r\n"))
                        output = output.Substring(2);
                    string numString = output.SubstringTo("\r\n", true);
                    delta = numString.HexStringToInt32();
                    output = output.Substring(numString.Length + 2);
                    if (delta > 0 && output.Length > delta)
                    {
                        string s = output.Substring(0, delta);
                        l.Add(s);
                        output = output.Substring(delta);
                    }
                    else
                        delta = 0;
                }while (delta > 0);
                output = l.AsString("");
            }
            return output;
        }

        /// <summary>
        /// Chooses decoding from Content-Type alone: gzip is checked first, then base64, otherwise
        /// the text is re-encoded with tlsServer.Encoding. A gzip failure is logged and yields
        /// null.
        /// </summary>
        private byte[] CheckTransformCodedContent(string content, Dictionary<string, string> headers)
        {
            byte[] inByteContentDecoded;
            string contentType = headers.GetValue("Content-Type");
            if (contentType != null)
            {
                if (contentType.Contains("gzip"))
                {
                    try
                    {
                        inByteContentDecoded = content.AsBytes(tlsServer.Encoding).InflateGzip();
                    }
                    catch (Exception e)
                    {
                        Log(e.Message);
                        inByteContentDecoded = null;
                    }
                }
                else if (contentType.Contains("base64"))
                    inByteContentDecoded = content.Base64ToBytes();
                else
                    inByteContentDecoded = content.AsBytes(tlsServer.Encoding);
            }
            else
                inByteContentDecoded = content.AsBytes(tlsServer.Encoding);
            return inByteContentDecoded;
        }

        /// <summary>
        /// InHeader is set before the chunk decoding that reads it. InByteContent keeps the raw
        /// body, while InByteContentDecoded starts from the dechunked text. OnRequest runs before
        /// the receive buffer is reset.
        /// </summary>
        private void OnHttpRequest(HttpRequest request)
        {
            if (request == null)
                return;
            InCode = null;
            InHeader = request.GetHeader();
            InContent = CheckTransformChunkedContent(request.content);
            InByteContent = request.content.AsBytes(tlsServer.Encoding);
            InByteContentDecoded = CheckTransformCodedContent(InContent, request.headers);
            LastRequest = request;
            Log("RECV req:\n" + request.ToString());

            MessagesRCV++;
            MessageContentLenRCV = InContent != null ? InContent.Length : 0;
            OnRequest();
            tlsServer.RCVBuffer = new byte[0];
        }

        private void OnHttpResponse(HttpResponse response)
        {
            string err = "";
            // Validation errors are logged as Warning, which shares its value with Exclamation, so
            // a box appears unless all error messages are suppressed.
            response.Validate(tlsServer, "", ref err);
            if (!String.IsNullOrEmpty(err))
            {
                Log("client Error validate HTTP response " + err + response.content, MessageBoxIcon.Warning);
            }
            InCode = response.code;
            InHeader = response.GetHeader();
            InContent = CheckTransformChunkedContent(response.content);
            InByteContent = response.content.AsBytes(tlsServer.Encoding);
            InByteContentDecoded = CheckTransformCodedContent(InContent, response.headers);
            LastResponse = response;
            // Only InContent is HTML-decoded; the byte properties were filled before this.
            if (DoHtmlCoding == true && InContent.StartsWith("<?xml"))
                InContent = InContent.HtmlDecode();
            Log("RECV resp:\n" + response.ToString());

            // The first 401 in a row is answered automatically. The credentials dialog appears
            // only when both User and Pass are empty, and a cancelled dialog leaves them empty.
            // The challenge is read from this response's header and the request is resent. This
            // 401 is neither counted nor passed to OnResponse.
            if(InCode == "401" && !AuthDone)
            {
                AuthDone = true;
                if (String.IsNullOrEmpty(User) && String.IsNullOrEmpty(Pass))
                {
                    using (FormCredentials dlg = new FormCredentials())
                    {
                        if (DialogResult.OK == dlg.ShowDialog())
                        {
                            User = dlg.User;
                            Pass = dlg.Password;
                        }
                    }
                }
                Authentication auth = new Authentication(InHeader);
                auth.CreateResponseAuthHeader(m_lastRequest, User, Pass);
                AuthValue = auth.ResponseAuthValue;
                DoSendRequest(m_lastRequest, m_lastContent, m_lastDeviceId);
            }
            else
            {
                // Any other reply, or a second 401 in a row, re-arms the automatic retry.
                AuthDone = false;

                MessagesRCV++;
                MessageContentLenRCV = InContent != null ? InContent.Length : 0;
                OnResponse();
                tlsServer.RCVBuffer = new byte[0];
            }
        }

        /// <summary>
        /// Forwards parser errors to the virtual OnError, which does nothing unless overridden.
        /// </summary>
        private void OnHttpError(string error)
        {
            OnError(error);
        }
    }
}
