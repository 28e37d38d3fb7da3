/*
 * Wraps HttpWebRequest for JSON calls. GetRequest and PostRequest hand the response stream to
 * Serialization.DeSerializeStream<T>. ExistsUrl probes a URL with a HEAD request, and peticionHTTP
 * returns the raw body text. Each method builds its own request and keeps no state between calls.
 * The POST paths write the whole body before GetResponse is called.
 */
using Modelo.Conversores;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Modelo.Requests
{
    public class RequestHandlerException : Exception
    {
        public RequestHandlerException(string message) : base(message)
        {
        }
    }

    public static class RequestHandler
    {
        /// <summary>
        /// Sends a GET with the library's default timeout and no Accept header. Errors from Create,
        /// GetResponse or deserialization reach the caller unwrapped.
        /// </summary>
        public static T GetRequest<T>(string url)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            using (var response = (HttpWebResponse)request.GetResponse())
            using (Stream resultStream = response.GetResponseStream())
            {
                var responseStream = Serialization.DeSerializeStream<T>(resultStream);
                return responseStream;
            }
        }

        /// <summary>
        /// Lets a caller give a timeout without headers. A call like PostRequest&lt;T&gt;(url,
        /// body, 30) binds here and forwards null headers.
        /// </summary>
        public static T PostRequest<T>(string url, string body, int timeout)
        {
            return PostRequest<T>(url, body, null, timeout);
        }

        public static T PostRequest<T>(string url, string body, Dictionary<string, string> headers = null, int SecondsTimeout = 100)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(url));
            // The timeout is taken in seconds, but HttpWebRequest wants milliseconds: 30 becomes
            // 30000, and the default 100 becomes 100000.
            request.Timeout = SecondsTimeout * 1000;
            request.Accept = "application/json";
            if (headers != null)
            {
                foreach (var header in headers)
                {
                    // Entries go through the header collection, so a restricted header such as
                    // Content-Type would throw here. Content-Type is set through its property
                    // below instead.
                    request.Headers.Add(header.Key, header.Value);
                }
            }
            request.ContentType = "application/json";
            request.Method = "POST";

            UTF8Encoding encoding = new UTF8Encoding();
            var httpContent = encoding.GetBytes(body);
            // The body must be fully written and the stream disposed before GetResponse reads the
            // reply.
            using (Stream dataStream = request.GetRequestStream())
            {
                dataStream.Write(httpContent, 0, httpContent.Length);
                dataStream.Close();
            }

            using (var response = request.GetResponse())
            using (Stream resultStream = response.GetResponseStream())
            {
                var result = Conversores.Serialization.DeSerializeStream<T>(resultStream);
                return result;
            }
        }

        /// <summary>
        /// Returns true only when the HEAD request gets a response without throwing. Malformed
        /// URLs, timeouts and 4xx or 5xx statuses make Create or GetResponse throw, so they all
        /// give false.
        /// </summary>
        public static bool ExistsUrl(string url)
        {
            try
            {
                var webRequest = (HttpWebRequest)WebRequest.Create(url);
                webRequest.Method = "HEAD";
                using (var webResponse = webRequest.GetResponse())
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static string peticionHTTPPost(string url, string contentType, string accept, string data, int timeout)
        {
            return peticionHTTP(url, contentType, accept, "POST", data, timeout);
        }
        public static string peticionHTTP(string url, string contentType, string accept, string method, string data, int timeout)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = method;
                request.Timeout = timeout;
                request.ContentType = contentType;
                request.Accept = accept;
                if (data != null)
                {
                    byte[] byteData = UTF8Encoding.UTF8.GetBytes(data);
                    // ContentLength has to be set before GetRequestStream, because it can't be
                    // changed once the stream is open. With null data no body is sent.
                    request.ContentLength = byteData.Length;
                    using (Stream postStream = request.GetRequestStream())
                    {
                        postStream.Write(byteData, 0, byteData.Length);
                        postStream.Close();
                    }
                }

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    // Only 200 OK lets the body be read. 4xx and 5xx statuses have already thrown
                    // inside GetResponse, and any other status that arrives is turned into an
                    // exception.
                    switch (response.StatusCode)
                    {
                        case System.Net.HttpStatusCode.OK:
                            {
                                //OK
                                break;
                            }

                        case System.Net.HttpStatusCode.Found:
                            {
                                throw new WebException("Redirect", null, WebExceptionStatus.Success, response);
                            }

                        default:
                            {
                                throw new WebException(
                                    $"Fallo en respuesta del servidor remoto COD ERROR : {response.StatusCode.ToString()}");
                            }
                    }

                    using (StreamReader streamReader = new StreamReader(response.GetResponseStream()))
                    {
                        var res = streamReader.ReadToEnd();

                        return res;
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure, including those thrown in the switch, is rewrapped with the URL
                // and full exception text in the message. The original is kept as InnerException.
                var ex = new Exception($"Fallo al realizar peticion http : {url} {e.ToString()}", e);
                throw ex;
            }
        }
    }
}
