/*
 * Pairs one interviniente with its list of representantes for XML serialization, and XmlIgnore
 * keeps both ids out of the XML.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Modelo.Lexnet.Entidades
{
    public class LexnetIntervinientes
    {
        [XmlIgnore]
        public int id { get; set; }
        [XmlIgnore]
        public long? idLexnetMensajes { get; set; }
        public intervinienteType interviniente { get; set; }
        public List<LexnetSujetos> representantes { get; set; }
    }
}
