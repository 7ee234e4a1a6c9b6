using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ObdeVik
{
    /// <summary>
    /// Request class
    /// </summary>
    public abstract class Request
    {
        public enum Command { UNDEFINED, GETSYSTEMCORE, GETSYSTEMSTATI, REBOOT, SELFTEST, UPDATEFIRMWARE, GETLOGBYID, GETLOGBYCOUNT, GETLMNBYINTERFACE, GETLMNMETERCURRENT, GETNETWORKPROFILE, SETNETWORKPROFILE, GETEVPSTATUS, GETEVPCURRENT, GETEVPQUERY, GETLOGCUSTOM }
        public enum ePath { EMPTY, LMN, LOG, EVP, NETWORK, SYSTEM }
        public enum eType { GET, POST, DELETE };
        public enum eMethod { EMPTY, CURRENT, LIST, READ, REBOOT, STATUS, UPDATE, QUERY }
        public enum eFilter { EMPTY, SCOPE, ID, INTERFACE, COUNT }

        /// <summary>
        /// The count starts armed, so the first Retry call resends and a failing resend re-arms it.
        /// A request that ends by success or timeout re-arms it as well.
        /// </summary>
        private int m_RetryCount = MAX_RETRIES;
        private const int MAX_RETRIES = 1;
        private FMain main;

        public Command RequestId;
        public string Content;
        public string Subject;
        public string Filter;
        public string RequestStr;

        public abstract void OnRequest();
        public abstract void OnSuccess();
        public abstract void OnTimeout();
        public abstract void OnFailed();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_main">Mainform instance</param>
        public Request(FMain _main)
        {
            main = _main;
        }

        /// <summary>
        /// Begin a request
        /// </summary>
        /// <param name="_requestId">Command</param>
        /// <param name="_content">Content for string replace</param>
        /// <param name="_subject">Subject for string replace</param>
        /// <param name="_filter">Filter for string replace</param>
        public void Begin(Command _requestId, string _content = "", string _subject = "", string _filter = "")
        {
            RequestId = _requestId;
            Content = _content;
            Subject = _subject;
            Filter = _filter;

            // When not connected, nothing is sent, OnRequest is not called and the UI stays
            // enabled, so End must not be expected.
            if (!main.IsConnected)
            {
                main.Job = "not connected!";
                return;
            }
            // Menu and body stay disabled until End runs, so every sent request must end in End,
            // whether by response or by timeout.
            main.MenuLeiste.Enabled = false;
            main.P_Body.Enabled = false;
            // The path is built after OnRequest and from the fields, so OnRequest can still change
            // Subject or Filter.
            OnRequest();
            string request = "";
            // UNDEFINED sends an empty request string. GETSYSTEMCORE is a GET with method=update,
            // and SELFTEST adds a scope filter to status.
            switch (RequestId)
            {
                case Command.GETLOGBYID:
                    request = CreateRequest(eType.GET, ePath.LOG, eMethod.READ, Subject, Filter, eFilter.ID);
                    break;
                case Command.GETLOGBYCOUNT:
                    request = CreateRequest(eType.GET, ePath.LOG, eMethod.READ, Subject, Filter, eFilter.COUNT);
                    break;
                case Command.GETLOGCUSTOM:
                    request = CreateRequest(eType.GET, ePath.LOG, eMethod.READ, Subject, Filter);
                    break;
                case Command.GETSYSTEMCORE:
                    request = CreateRequest(eType.GET, ePath.SYSTEM, eMethod.UPDATE, Subject, Filter);
                    break;
                case Command.GETSYSTEMSTATI:
                    request = CreateRequest(eType.GET, ePath.SYSTEM, eMethod.STATUS, Subject, Filter);
                    break;
                case Command.REBOOT:
                    request = CreateRequest(eType.GET, ePath.SYSTEM, eMethod.REBOOT, Subject, Filter);
                    break;
                case Command.UPDATEFIRMWARE:
                    request = CreateRequest(eType.POST, ePath.SYSTEM, eMethod.UPDATE, Subject, Filter);
                    break;
                case Command.SELFTEST:
                    request = CreateRequest(eType.GET, ePath.SYSTEM, eMethod.STATUS, Subject, Filter, eFilter.SCOPE);
                    break;
                case Command.GETLMNBYINTERFACE:
                    request = CreateRequest(eType.GET, ePath.LMN, eMethod.LIST, Subject, Filter, eFilter.INTERFACE);
                    break;
                case Command.GETLMNMETERCURRENT:
                    request = CreateRequest(eType.GET, ePath.LMN, eMethod.CURRENT, Subject, Filter);
                    break;
                case Command.GETNETWORKPROFILE:
                    request = CreateRequest(eType.GET, ePath.NETWORK, eMethod.EMPTY, Subject, Filter);
                    break;
                case Command.SETNETWORKPROFILE:
                    request = CreateRequest(eType.POST, ePath.NETWORK, eMethod.EMPTY, Subject, Filter);
                    break;
                case Command.GETEVPSTATUS:
                    request = CreateRequest(eType.GET, ePath.EVP, eMethod.STATUS, Subject, Filter);
                    break;
                case Command.GETEVPCURRENT:
                    request = CreateRequest(eType.GET, ePath.EVP, eMethod.CURRENT, Subject, Filter);
                    break;
                case Command.GETEVPQUERY:
                    request = CreateRequest(eType.GET, ePath.EVP, eMethod.QUERY, Subject, Filter);
                    break;
            }
            this.RequestStr = request;
            // Content is passed apart from the path and also drives the file parameters in
            // CreateRequest.
            main.SendRequest(request, Content);
        }

        /// <summary>
        /// Retry
        /// </summary>
        public void Retry()
        {
            if (m_RetryCount > 0)
            {
                m_RetryCount--;
                Begin(RequestId, Content, Subject, Filter);
            }
            else
            {
                m_RetryCount = MAX_RETRIES;
            }
        }

        /// <summary>
        /// End a request
        /// </summary>
        /// <param name="timeout">True for timeedout</param>
        public void End(bool timeout = false)
        {
            // The body is hidden while the outcome handlers and any error box run, and shown again
            // afterwards.
            main.P_Body.Visible = false;
            main.P_Body.Enabled = true;

            if (timeout)
            {
                main.Job = "timeout";
                m_RetryCount = MAX_RETRIES;
                OnTimeout();
            }
            else if (IsStatusOK)
            {
                main.Status = "OK      " + main.tlsMgr.InCode;
                m_RetryCount = MAX_RETRIES;
                OnSuccess();
            }
            else
            {
                main.Status = "NOK     " + main.tlsMgr.InCode;
                string er = ExtractErrorText(main.tlsMgr.InContent);
                // The message box is modal, so the menu stays disabled until it is closed. It is
                // shown before OnFailed, whose retry sends anew and clears the response.
                System.Windows.Forms.MessageBox.Show(Enum.GetName(RequestId.GetType(), RequestId) + "\r\nNOK " + main.tlsMgr.InCode + "\r\n" + er, "Response - Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                OnFailed();
            }

            main.P_Body.Visible = true;
            main.MenuLeiste.Enabled = true;
        }

        /// <summary>
        /// Create complete request skeleton
        /// </summary>
        /// <param name="type">GET, POST, DELETE</param>
        /// <param name="path">LMN, LOG, EVP, NETWORK, SYSTEM</param>
        /// <param name="method">CURRENT, LIST, STATUS, UPDATE, REBOOT, READ, QUERY</param>
        /// <param name="subject">if needed, required subject name</param>
        /// <param name="filterValue">if needed, required filter value</param>
        /// <param name="filter">SCOPE, ID, INTERFACE, COUNT</param>
        /// <param name="reflection">appends a trailing slash after the subject</param>
        /// <returns>the request path</returns>
        public string CreateRequest(eType type, ePath path, eMethod method, string subject, string filterValue, eFilter filter = eFilter.EMPTY, bool reflection = false)
        {
            // Example: GET, LOG, READ, subject "sys", filter "5" and ID give "GET
            // /smgw/hgp/log/sys?method=read&id=5". An EMPTY method yields "?" followed by "&…",
            // and an EMPTY filter appends the raw value.
            StringBuilder strbld = new StringBuilder();

            // TYPE
            switch (type)
            {
                case eType.GET:
                    strbld.Append("GET ");
                    break;
                case eType.POST:
                    strbld.Append("POST ");
                    break;
                case eType.DELETE:
                    strbld.Append("DELETE ");
                    break;
            }

            // PATH
            switch (path)
            {
                case ePath.LMN:
                    strbld.Append("/smgw/hgp/lmn");
                    break;
                case ePath.LOG:
                    strbld.Append("/smgw/hgp/log");
                    break;
                case ePath.EVP:
                    strbld.Append("/smgw/hgp/evp");
                    break;
                case ePath.NETWORK:
                    strbld.Append("/smgw/hgp/network");
                    break;
                case ePath.SYSTEM:
                    strbld.Append("/smgw/hgp/system");
                    break;
                case ePath.EMPTY:
                    break;
            }

            // Subject (if Any)
            if (!string.IsNullOrEmpty(subject))
            {
                strbld.Append("/");
                strbld.Append(subject);
            }

            if (reflection)
            {
                strbld.Append("/");
            }

            // METHOD
            switch (method)
            {
                case eMethod.CURRENT:
                    strbld.Append("?method=current");
                    break;
                case eMethod.LIST:
                    strbld.Append("?method=list");
                    break;
                case eMethod.STATUS:
                    strbld.Append("?method=status");
                    break;
                case eMethod.UPDATE:
                    strbld.Append("?method=update");
                    break;
                case eMethod.REBOOT:
                    strbld.Append("?method=reboot");
                    break;
                case eMethod.READ:
                    strbld.Append("?method=read");
                    break;
                case eMethod.QUERY:
                    strbld.Append("?method=query");
                    break;
                case eMethod.EMPTY:
                default:
                    strbld.Append("?");
                    break;
            }

            // FILTER (if Any)
            if (!string.IsNullOrEmpty(filterValue))
            {
                switch (filter)
                {
                    case eFilter.SCOPE:
                        strbld.Append("&scope=");
                        break;
                    case eFilter.ID:
                        strbld.Append("&id=");
                        break;
                    case eFilter.INTERFACE:
                        strbld.Append("&interface=");
                        break;
                    case eFilter.COUNT:
                        strbld.Append("&count=");
                        break;
                    case eFilter.EMPTY:
                        break;
                }
                strbld.Append(filterValue);
            }

            // ADD FILE
            if (this.Content.StartsWith("FILE:"))
            {
                strbld.Append("&filename=");
                strbld.Append(FileIO.ExtractFileName(this.Content));
                strbld.Append("&reboot=true");
            }
            return strbld.ToString();
        }

        /// <summary>
        /// Check if response header tls code means ok
        /// </summary>
        public bool IsStatusOK
        {
            get
            {
                // Only 200, 201, 202 and 204 count as success; any other code, including an empty
                // one, is a failure.
                return main.tlsMgr.InCode == "200" || main.tlsMgr.InCode == "201" || main.tlsMgr.InCode == "202" || main.tlsMgr.InCode == "204";
            }
        }

        /// <summary>
        /// Check for a dictionary of the extracted node, recursive
        /// </summary>
        /// <param name="fromNodeName">Extract from here recursively</param>
        /// <param name="dic">New Dictionary</param>
        /// <returns>True if dictionary.Count > 0</returns>
        public bool ExtractDictionary(string fromNodeName, ref Dictionary<string, string> dic)
        {
            // Only the first matching node's dictionary is used.
            Dictionary<int, Dictionary<string, string>> lid = XmlIO.GetXmlNodeListByName(main.tlsMgr.InContent, fromNodeName);
            if (lid.Count == 0 || lid.ElementAt(0).Value.Count == 0)
                dic = new Dictionary<string, string>();
            else
                dic = lid.ElementAt(0).Value;
            return dic.Count > 0;
        }

        /// <summary>
        /// Extracts the ErrorText from a response content
        /// </summary>
        /// <param name="text">The response content</param>
        /// <returns>The error description based on the tag nodes, if any</returns>
        public string ExtractErrorText(string text)
        {
            // The offsets 7 and 13 are the lengths of the opening tags. The description is
            // searched inside the error element. Without an error tag the whole text is returned,
            // and with an unclosed tag the result is empty.
            string desc = "";
            if (text.Contains("<error>"))
            {
                int it = text.IndexOf("<error>");
                int ie = text.IndexOf("</error>", it + 1);
                it = it + 7;
                if (it > 0 && ie > 0 && it < ie)
                {
                    desc = text.Substring(it, ie - it);
                }
                if (desc.Contains("<description>"))
                {
                    it = desc.IndexOf("<description>");
                    ie = desc.IndexOf("</description>", it + 1);
                    it = it + 13;
                    if (it > 0 && ie > 0 && it < ie)
                    {
                        desc = desc.Substring(it, ie - it);
                    }
                }
            }
            else
                desc = text;
            return desc;
        }

    }
}
