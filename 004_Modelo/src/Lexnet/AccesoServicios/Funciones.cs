using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Modelo.Lexnet.AccesoServicios
{
    public static class Funciones
    {
        /// <summary>
        /// The XML text (UTF-8) of an object serialized under the root element raiz, which keeps
        /// the namespace the type declares. sinEspaciosNombres leaves out the xsi/xsd declarations
        /// and any default namespace.
        /// </summary>
        public static string generaXML<T>(T objeto, string raiz, bool omitirDeclaracion, bool sinEspaciosNombres, bool sangrar)
        {
            XmlRootAttribute raizTipo = (XmlRootAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(XmlRootAttribute));
            XmlRootAttribute raizXml = new XmlRootAttribute(raiz) { Namespace = raizTipo?.Namespace };
            XmlSerializer serializador = new XmlSerializer(typeof(T), raizXml);

            XmlSerializerNamespaces espacios = new XmlSerializerNamespaces();
            espacios.Add("", sinEspaciosNombres ? "" : (raizTipo?.Namespace ?? ""));

            XmlWriterSettings ajustes = new XmlWriterSettings()
            {
                Encoding = new UTF8Encoding(false),
                OmitXmlDeclaration = omitirDeclaracion,
                Indent = sangrar
            };
            using (MemoryStream memoria = new MemoryStream())
            {
                using (XmlWriter escritor = XmlWriter.Create(memoria, ajustes))
                    serializador.Serialize(escritor, objeto, espacios);
                return Encoding.UTF8.GetString(memoria.ToArray());
            }
        }
    }
}
