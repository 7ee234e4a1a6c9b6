/*
 * Lets a Windows form talk TLS to a single peer, either by listening through OpenSSL.TlsServer or
 * by dialing out through Connect; both paths end in the same OnConnect and OnAccept handlers. The
 * most recently accepted client is held as the current peer, and reads are chained one at a time.
 * Each received chunk updates counters and buffers and is optionally passed to an HttpTier. Every
 * public event is raised through parent.BeginInvoke, so subscribers run later on the form's UI
 * thread. Cert, Key and, for a chain, SubCA and RootCA must be set before StartServer or Connect.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ObdeVik.Properties;
using OpenSSL;

namespace ObdeVik
{
    public class TlsServer
    {
        public event ClientConnectDelegate OnConnectHdl;
        public delegate void ClientConnectDelegate(OpenSSL.TlsClient client);

        public event ClientAuthenticateDelegate OnAuthenticateHdl;
        public delegate void ClientAuthenticateDelegate(OpenSSL.TlsClient client, string clientCert, bool success);

        public event ClientCloseDelegate OnCloseHdl;
        public delegate void ClientCloseDelegate();

        public event SendDelegate OnSendHdl;
        public delegate void SendDelegate(byte[] rawaData);

        public event ReceiveDelegate OnReceiveHdl;
        public delegate void ReceiveDelegate(byte[] rawData);

        public event ErrorDelegate OnErrorHdl;
        public delegate void ErrorDelegate(string _data);

        private Form parent;
        /// <summary>
        /// tlsServer owns the listener; tlsClient is the one current peer, and a later accept
        /// overwrites it.
        /// </summary>
        private OpenSSL.TlsServer tlsServer;
        private OpenSSL.TlsClient tlsClient;

        /// <summary>
        /// Stays null unless the constructor was asked for it; when set, it receives every incoming
        /// chunk.
        /// </summary>
        public HttpTier httpTier;

        public bool IsConnected = false;
        public bool IsWorkCertificate = false;

        public string RootCA { get; set; }
        public string SubCA { get; set; }
        public string Cert { get; set; }
        public string Key { get; set; }
        public string Cipher { get; set; }
 
        public string DeviceId { get; set; }
        /// <summary>
        /// Code page 1252 maps each character to one byte; it encodes strings for Send and is
        /// handed to httpTier on every read.
        /// </summary>
        public System.Text.Encoding Encoding = System.Text.Encoding.GetEncoding(1252);

        public string EncCert { get; set; }
        public string EncKey { get; set; }
        public string SigCert { get; set; }

        public long TotalBytesReceived { get; private set; }
        public long TotalBytesSend { get; private set; }
        public byte[] LastSND { get; private set; }
        public byte[] LastRCV { get; private set; }

        /// <summary>
        /// The constructor does not set these, so they start as null until ClearStats or a caller
        /// assigns them; afterwards every chunk is appended.
        /// </summary>
        public byte[] RCVBuffer { get; set; }
        public byte[] SNDBuffer { get; set; }
        
        public TlsServer(Form _parent, bool _httpTier)
        {
            parent = _parent;

            Cert = null;
            Key = null;
            Cipher = "ECDHE-ECDSA-AES256-SHA384";

            DeviceId = null;

            EncCert = null;
            EncKey = null;
            SigCert = null;

            Encoding = System.Text.Encoding.GetEncoding(1252);

            IsConnected = false;
            IsWorkCertificate = false;

            TotalBytesSend = 0;
            TotalBytesReceived = 0;

            // Both listener callbacks are wired once here, and Connect reuses the same two
            // handlers for outgoing links.
            tlsServer = new OpenSSL.TlsServer();
            tlsServer.OnAccept += new OpenSSL.TlsServer.AcceptEventHandler(OnAccept);
            tlsServer.OnConnect += new OpenSSL.TlsServer.ConnectEventHandler(OnConnect);
            tlsClient = null;

            httpTier = null;
            if (_httpTier)
            {
                httpTier = new HttpTier(_parent);
            }
        }

        ~TlsServer()
        {

        }

        public void ClearStats()
        {
            TotalBytesReceived = 0;
            TotalBytesSend = 0;
            LastSND = null;
            LastRCV = null;

            // Reset to empty arrays rather than null, so later appends start from zero length.
            RCVBuffer = new byte[0];
            SNDBuffer = new byte[0];
        }

        public void StartServer(string _listenAddr)
        {
            int iRsp = 0;

            // The chain is used only when both SubCA and RootCA are non-empty; if just one is set,
            // neither is passed.
            if ((!string.IsNullOrEmpty(SubCA)) && (!string.IsNullOrEmpty(RootCA)))
            {
                iRsp = tlsServer.Init(Cipher, Cert, Key, SubCA, RootCA);
            }
            else
            {
                iRsp = tlsServer.Init(Cipher, Cert, Key);
            }

            // Only a return of 1 counts as success; any other value stops the listener and reports
            // "TLS Server: Init Error".
            if (iRsp == 1)
            {
                if (httpTier != null)
                {
                    // Cleared before listening so HTTP state from an earlier session does not
                    // carry over.
                    httpTier.Reset();
                }

                tlsServer.Start(_listenAddr);
            }
            else
            {
                tlsServer.Stop();
                if (OnErrorHdl != null)
                {
                    parent.BeginInvoke((MethodInvoker)(() =>
                    {
                        OnErrorHdl("TLS Server: Init Error");
                    }));
                }
            }
        }

        public void StopServer()
        {
            tlsServer.Stop();
        }

        /// <summary>
        /// The result of InitPemFile is ignored; only Connect returning 1 decides success. On
        /// success, OnConnect runs before OnAccept, so the close handler is attached before the
        /// first read starts.
        /// </summary>
        public bool Connect(string addr)
        {
            OpenSSL.TlsClient client = new OpenSSL.TlsClient();
            if ((!string.IsNullOrEmpty(SubCA)) && (!string.IsNullOrEmpty(RootCA)))
            {
                client.InitPemFile(Cipher, Cert, Key, SubCA, RootCA);
            }
            else
            {
                client.InitPemFile(Cipher, Cert, Key);
            }

            int iRsp = client.Connect(addr);

            if (iRsp == 1)
            {
                OnConnect(client);
                OnAccept(client);

                return true;
            }

            return false;
        }

        public void Disconnect()
        {
            // IsConnected is cleared first so that Send and SendBytes return at once; tlsClient
            // itself is only dropped later by OnClose.
            IsConnected = false;

            if (tlsClient != null)
            {
                tlsClient.Close();
            }
        }

        void OnConnect(OpenSSL.TlsClient client)
        {
            // Attached before OnAccept starts reading, so a close during the first read still
            // reaches OnClose.
            client.OnClose += new OpenSSL.TlsClient.CloseEventHandler(OnClose);
            try
            {
                if (OnConnectHdl != null)
                {

                    parent.BeginInvoke((MethodInvoker)(() =>
                    {
                        OnConnectHdl(client);
                    }));
                }
            }
            catch
            {

            }
        }

        void OnAccept(OpenSSL.TlsClient client)
        {
            IsConnected = true;
            tlsClient = client;

            client.OnRead += new OpenSSL.TlsClient.ReadEventHandler(OnRead);
            client.BeginRead();

            // A common name "X.SMGW" yields DeviceId "X". Any serial number other than "0" marks
            // the peer as using a work certificate.
            string peerCN = client.PeerCertificate.GetDN_CommonName();
            string peerSN = client.PeerCertificate.GetDN_SerialNumber();
            string peerSRL = client.PeerCertificate.ToString(true);

            DeviceId = peerCN.Replace(".SMGW", "");
            string sSerial = client.PeerCertificate.GetDN_SerialNumber();
            IsWorkCertificate = (sSerial == "0") ? false : true;

            try
            {
                if (OnAuthenticateHdl != null)
                {
                    parent.BeginInvoke((MethodInvoker)(() =>
                    {
                        // The certificate text is built inside the UI callback, after OnAccept has
                        // already returned.
                        string clientCert = client.ToString();
                        OnAuthenticateHdl(client, clientCert, true);
                    }));
                }
            }
            catch
            {
                IsConnected = false;
            }
        }

        void OnClose(OpenSSL.TlsClient client)
        {
            // A replaced peer that closes later leaves the current peer connected.
            bool current = (client == tlsClient);
            if (current)
            {
                IsConnected = false;
                tlsClient = null;
            }

            try
            {
                if (OnCloseHdl != null)
                {
                    if (current)
                        parent.BeginInvoke((MethodInvoker)(() =>
                        {
                            OnCloseHdl();
                        }));

                    // Removing a new delegate instance works because delegates to the same method
                    // on the same target compare equal.
                    client.OnRead -= new OpenSSL.TlsClient.ReadEventHandler(OnRead);
                    client.OnClose -= new OpenSSL.TlsClient.CloseEventHandler(OnClose);
                }
            }
            catch
            {
                IsConnected = false;
            }
        }

        void OnRead(OpenSSL.TlsClient client, byte[] bData)
        {
            try
            {
                // A chunk is counted, buffered, shown and parsed before the next read is armed. An
                // exception anywhere here skips BeginRead, so reading stops and IsConnected is
                // cleared.
                TotalBytesReceived = TotalBytesReceived + bData.Length;
                LastRCV = bData;
                RCVBuffer = ExtBytes.AppendBytes(RCVBuffer, bData);

                if (OnReceiveHdl != null)
                {
                    parent.BeginInvoke((MethodInvoker)(() =>
                    {
                        OnReceiveHdl(bData);
                    }));
                }

                if (httpTier != null)
                {
                    this.httpTier.RawInBytes(bData, Encoding);
                }

                client.BeginRead();
            }
            catch
            {
                IsConnected = false;
            }
        }

        /// <summary>
        /// OnSendHdl fires whenever IsConnected is true, even if tlsClient is null; counters and
        /// SNDBuffer change only when a write really happens.
        /// </summary>
        public void SendBytes(byte[] bData)
        {
            if (!IsConnected) { return; }

            if (OnSendHdl != null)
            {
                parent.BeginInvoke((MethodInvoker)(() =>
                {
                    OnSendHdl(bData);
                }));
            }

            if (tlsClient != null)
            {
                TotalBytesSend = TotalBytesSend + bData.Length;
                LastSND = bData;
                SNDBuffer = ExtBytes.AppendBytes(SNDBuffer, bData);

                tlsClient.Write(bData);
            }
        }

        public void Send(string sData)
        {
            if (!IsConnected) { return; }

            // The string is encoded with Encoding and then follows the same steps as SendBytes.
            byte[] bData = ExtString.AsBytes(sData, Encoding);

            if (OnSendHdl != null)
            {
                parent.BeginInvoke((MethodInvoker)(() =>
                {
                    OnSendHdl(bData);
                }));
            }

            if (tlsClient != null)
            {
                TotalBytesSend = TotalBytesSend + bData.Length;
                LastSND = bData;
                SNDBuffer = ExtBytes.AppendBytes(SNDBuffer, bData);

                tlsClient.Write(bData);
            }
        }
    }
}
