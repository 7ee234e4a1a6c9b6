/*
 * Provides shared wire constants for HTTP messages carried over the TLS link: a compression kind,
 * header labels, default header values and Content-Encoding tokens. Every header label already
 * ends in a colon and a space, so callers build a header line by appending the value. The
 * media-type values differ only in their encap parameter list.
 */
using System;
using System.Text;
using System.Net.Security;
using System.Net;
using OpenSSL;
using System.Net.Sockets;

namespace ObdeVik
{
    /// <summary>
    /// The values are fixed explicitly, so casting to or from int always gives 0 for None, 1 for
    /// Deflate and 2 for GZip.
    /// </summary>
    public enum CompressionType : int
    {
        None = 0,
        Deflate = 1,
        GZip = 2,
    }

    public static class HttpLabel
    {
        public const string Http11 = "HTTP/1.1";
        /// <summary>
        /// Each label includes the trailing ": " but no line terminator, so TransportVersion + "1"
        /// gives "Transport-Version: 1" and the caller must still add the line end.
        /// </summary>
        public const string TransportVersion = "Transport-Version: ";
        public const string RequestId = "Request-ID: ";
        public const string DeviceId = "Device-ID: ";
        public const string UserAgent = "User-Agent: ";
        public const string ContentType = "Content-Type: ";
        public const string ContentLength = "Content-Length: ";
        public const string ContentEncoding = "Content-Encoding: ";
        public const string ContentRange = "Content-Range: ";
        public const string ContentDisposition = "Content-Disposition: ";
        public const string TransferEncoding = "Transfer-Encoding: ";
        public const string Accept = "Accept: ";
        public const string AcceptEncoding = "Accept-Encoding: ";
        public const string Authorization = "Authorization: ";
        public const string Range = "Range: ";

        public const string DefaultUserAgent = "SMGW WanSIM RENVOVEL";

        /// <summary>
        /// The Accept variants list encap formats in one comma-separated parameter: the SMGW form
        /// leaves out txt, and the extended form adds base64 to the default list.
        /// </summary>
        public const string DefaultAcceptBase64 = "text/base64";
        public const string DefaultAccept = "application/hgp;encap=txt,gzip,xml,cms";
        public const string DefaultAcceptSMGW = "application/hgp;encap=gzip,xml,cms";
        public const string DefaultAcceptExtended = "application/hgp;encap=txt,base64,gzip,xml,cms";

        public const string DefaultContentTypeBASE64 = "application/hgp;encap=base64";
        public const string DefaultContentTypeTXT = "application/hgp;encap=txt";
        public const string DefaultContentTypeXML = "application/hgp;encap=xml";
        public const string DefaultContentTypeGZIP = "application/hgp;encap=gzip";
        public const string DefaultContentTypeCMS = "application/hgp;encap=cms";
        public const string DefaultContentTypeSMGWFile = "application/update";

        /// <summary>
        /// The value ends at "filename=", so the file name is appended directly, e.g. "attachment;
        /// filename=" + "a.bin".
        /// </summary>
        public const string DefaultContentDisposition = "attachment; filename=";

        /// <summary>
        /// Sent as the Transfer-Encoding value when a body is split into chunks instead of being
        /// given a Content-Length.
        /// </summary>
        public const string DefaultTransferEncoding = "chunked";

        /// <summary>
        /// Content-Encoding tokens; gzip, deflate, compress and identity are spelled as HTTP has them.
        /// </summary>
        public struct ContentEncodings
        {
            public const string Gzip = "gzip";
            public const string Deflate = "deflate";
            public const string Compress = "compress";
            public const string Identity = "identity";
            public const string Cms = "cms";
        }
    }
}
