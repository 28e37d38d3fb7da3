/*
 * Streams rows as XML under a single Datos root. The constructor opens the document, each
 * EscribirElemento call writes one Registro, and CerrarFicheroXml must be called once at the end
 * to close the root and flush.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Modelo.Auxiliar
{
    /// <summary>
    /// Escribe una exportación como XML: un elemento Registro por fila, con un elemento por columna.
    /// </summary>
    public class XmlBuilder
    {
        private readonly XmlWriter writer;

        public XmlBuilder(Stream stream)
        {
            // UTF-8 without a byte order mark.
            writer = XmlWriter.Create(stream, new XmlWriterSettings() { Encoding = new UTF8Encoding(false), Indent = true });
            writer.WriteStartDocument();
            writer.WriteStartElement("Datos");
        }

        public void EscribirElemento(List<ExcelExport.Columna> columnas, List<object> fila)
        {
            writer.WriteStartElement("Registro");
            // Extra columns or extra values are ignored; only the shorter of the two lengths is
            // written.
            for (int i = 0; i < columnas.Count && i < fila.Count; i++)
            {
                // A column without Campo is named by position, e.g. Columna2. EncodeLocalName
                // escapes characters not allowed in element names, so a name containing a space
                // still yields a valid element.
                string nombre = string.IsNullOrEmpty(columnas[i].Campo) ? "Columna" + i : columnas[i].CampoCompleto;
                writer.WriteElementString(XmlConvert.EncodeLocalName(nombre), System.Convert.ToString(fila[i]));
            }
            writer.WriteEndElement();
        }

        public void CerrarFicheroXml()
        {
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
        }
    }
}
