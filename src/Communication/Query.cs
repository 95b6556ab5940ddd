/*
 * Base for every request to the server. Send builds a RequestType with client metadata and
 * credentials, and the subclass adds its payload through ApplyRequestSpecificValues. The request
 * is posted over HTTP as a URL-escaped xmldata form field, and the reply body is deserialized into
 * ResponseType. ParseXmlResponse then wraps that in a subclass-chosen Response and fills the
 * shared fields before the subclass-specific data.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Serialization;

namespace ApmdbLib.Communication
{
    public abstract class Query : TransferObject
    {
        /// <summary>
        /// Sent as protocolversion in the metadata of every request.
        /// </summary>
        private const int PROTOCOL_VERSION = 2;

        protected abstract void ApplyRequestSpecificValues(RequestType request);

        protected abstract Response GetQuerySpecificXmlResponse(ResponseType responseFromServer);

        internal Response Send(System.Uri targetUrl, float clientVersion, string userName, string password, TimeSpan timeout, string language = null)
        {
            // HttpWebRequest.Timeout takes int milliseconds, so anything beyond int.MaxValue
            // (about 24.8 days) is refused. The cast below also drops fractional milliseconds, so
            // 1.9 ms becomes 1.
            if (timeout.TotalMilliseconds > int.MaxValue) throw new Exception("Timeout is too long");
            var msTimeout = (int) timeout.TotalMilliseconds;
            RequestType xmlRequestDocument = GenerateRequest(clientVersion, userName, password, language);
            // Runs after GenerateRequest, so the subclass only adds its payload to an already
            // filled metadata and authentication block.
            ApplyRequestSpecificValues(xmlRequestDocument);

            try
            {
                ResponseType xmlResponseDocument = SendXml(xmlRequestDocument, targetUrl, msTimeout);
                return ParseXmlResponse(xmlResponseDocument);
            }
            catch (UriFormatException ex)
            {
                throw ex;
            }
        }

        private Response ParseXmlResponse(ResponseType responseType)
        {
            Response response = GetQuerySpecificXmlResponse(responseType);

            // Metadata fails on a reply without a metadata element, and ParseResponseIds fails on
            // one without status, before any specific data is read.
            response.ParseMetadata();
            response.ParseResponseIds();
            response.ParseOriginalRequest();
            response.ParseResponseSpecificData();

            return response;
        }

        /// <summary>
        /// language may be null. The user name and password passed to Send go into the
        /// authentication block of every request.
        /// </summary>
        private static RequestType GenerateRequest(float clientVersion, string userName, string password, string language)
        {
            var request = new RequestType
                              {
                                  metadata = new global::Metadata
                                                 {
                                                     clientversion = clientVersion,
                                                     protocolversion = PROTOCOL_VERSION,
                                                     clientlanguage = language
                                                 },
                                  authentification = new Authentification
                                                         {
                                                             username = userName,
                                                             password = password
                                                         }
                              };

            return request;
        }

        private static ResponseType SendXml(RequestType request, System.Uri targetUrl, int timeout)
        {
            WebRequest webRequest = WebRequest.Create(targetUrl);
            if (webRequest == null) throw new NullReferenceException("webRequest");
            // WebRequest.Create gives an HttpWebRequest only for http and https URLs, so any other
            // scheme ends here with a NullReferenceException.
            var httpWReq = webRequest as HttpWebRequest;
            if (httpWReq == null) throw new NullReferenceException("httpWReq");
            httpWReq.Method = "POST";
            httpWReq.ContentType = "application/x-www-form-urlencoded";
            // A zero or negative timeout keeps HttpWebRequest's own default timeout.
            if (timeout > 0)
            {
                httpWReq.Timeout = timeout;
            }


            return SendStream(httpWReq, request);
        }

        private static ResponseType SendStream(HttpWebRequest httpWReq, RequestType request)
        {
            using (Stream stream = httpWReq.GetRequestStream())
            {
                using (var sw = new StreamWriter(stream))
                {
                    // The body is one form field: xmldata= followed by the escaped XML and a line
                    // break. This is why the content type is form-urlencoded and the XML must be
                    // escaped.
                    sw.Write("xmldata=");
                    var s = new XmlSerializer(typeof(RequestType));
                    var stringWriter = new StringWriter();
                    s.Serialize(stringWriter, request);
                    string xml = stringWriter.ToString();

                    string encoded = EscapeDataString(xml);
                    sw.WriteLine(encoded);
                }
            }

            return GetResponseXmlDocument(httpWReq);
        }

        /// <summary>
        /// Posts a body holding only a line break on a request the caller has already set up, and
        /// returns the raw WebResponse, which the caller must dispose.
        /// </summary>
        public static WebResponse SendStream(HttpWebRequest httpWReq)
        {
            using (Stream stream = httpWReq.GetRequestStream())
            {
                using (var sw = new StreamWriter(stream))
                {
                    sw.WriteLine("");
                }
            }
            return httpWReq.GetResponse();
        }

        /// <summary>
        /// Encodes text as UTF-8 bytes and then as Base64; for example "ab" becomes "YWI=".
        /// </summary>
        private static string GetBase64String(string xmlCode)
        {
            var encoding = new UTF8Encoding();
            byte[] bytes = encoding.GetBytes(xmlCode);
            string base64 = Convert.ToBase64String(bytes);
            return base64;
        }

        private static ResponseType GetResponseXmlDocument(HttpWebRequest httpWReq)
        {
            WebResponse webResponse = httpWReq.GetResponse();
            ResponseType responseFromServer;

            using (Stream stream = webResponse.GetResponseStream())
            {
                var serializer = new XmlSerializer(typeof(ResponseType));
                object responseObject = serializer.Deserialize(stream);
                if (responseObject == null)
                {
                    throw new NullReferenceException();
                }

                responseFromServer = responseObject as ResponseType;
            }
            return responseFromServer;
        }
    }
}
