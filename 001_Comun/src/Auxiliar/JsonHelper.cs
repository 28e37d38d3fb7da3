/*
 * Thin wrappers that turn objects into JSON text and back with Json.NET. The non-generic class
 * takes the target Type at run time, while the generic class is fixed to T and also offers a
 * JavaScriptSerializer path.
 */
using System;
using System.Text;
using System.Web.Script.Serialization;
using Newtonsoft.Json;

namespace Comun.Auxiliar
{
    public static class JsonHelper
    {
        public static string SerializeWithJsonNet(object objeto)
        {
            return JsonConvert.SerializeObject(objeto);
        }

        public static object DeserializeWithJsonNet(string json, Type tipo)
        {
            return JsonConvert.DeserializeObject(json, tipo);
        }

        /// <summary>
        /// Extension on byte arrays: the bytes are read as UTF-8 text before being handed to the
        /// string overload.
        /// </summary>
        public static object DeserializeWithJsonNet(this byte[] contenido, Type tipo)
        {
            return DeserializeWithJsonNet(Encoding.UTF8.GetString(contenido), tipo);
        }
    }

    public static class JsonHelper<T>
    {
        public static string SerializeWithJsonNet(T objeto)
        {
            return JsonConvert.SerializeObject(objeto);
        }

        public static T DeserializeWithJsonNet(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string Serialize(T objeto)
        {
            return new JavaScriptSerializer().Serialize(objeto);
        }
    }
}
