using Newtonsoft.Json;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Xml.Serialization;

namespace Modelo.Conversores
{
    /// <summary>
    /// Métodos de extensión para serializar y deserializar objetos
    /// </summary>
    public static class Serialization
    {
        /// <summary>
        /// Obtiene el objeto-tipo T enviado como body
        /// </summary>
        /// <param name="req"></param>
        public static T GetBodyRequest<T>(this HttpRequest req)
        {
            // The body is read straight from InputStream, and the reader closes that stream when
            // it is disposed.
            using (var reader = new StreamReader(req.InputStream))
            {
                var serializer = new DataContractJsonSerializer(typeof(T));
                return (T)serializer.ReadObject(req.InputStream);
            }
        }

        /// <summary>
        /// Obtiene el objeto-tipo T enviado como body
        /// </summary>
        /// <param name="bodyStream"></param>
        public static T DeSerializeStream<T>(this Stream bodyStream)
        {
            // Reads the whole stream as text; the stream is not closed here.
            StreamReader reader = new StreamReader(bodyStream); // responseStream is a Stream object
            string strBody = reader.ReadToEnd();
            return JsonConvert.DeserializeObject<T>(strBody);
        }


        /// <summary>
        /// Serializa un objeto para enviarlo como json
        /// </summary>
        /// <param name="obj"></param>
        public static string GetJson<T>(this T obj)
        {
            // The JSON is read back from the start of the stream; the default encoding of
            // StreamReader matches UTF-8 written by DataContractJsonSerializer.
            MemoryStream mem = new MemoryStream();
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
            ser.WriteObject(mem, obj);
            mem.Position = 0;
            StreamReader sr = new StreamReader(mem);
            return sr.ReadToEnd();
        }


        /// <summary>
        /// Serializa un objeto para enviarlo como XML
        /// </summary>
        /// <param name="obj"></param>
        public static string GetXML<T>(this T obj)
        {
            using (System.IO.StringWriter sw = new StringWriter())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                // A StringWriter makes the XML declare UTF-16 encoding.
                serializer.Serialize(sw, obj);
                return sw.ToString();
            }
        }
    }
}
