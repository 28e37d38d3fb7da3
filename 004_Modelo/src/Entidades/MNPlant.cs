/*
 * Serializable holder for a template's guid, application path, instance, title, field tree (Arbol)
 * and a list of strings, all exposed as public fields. The XmlInclude attributes tell
 * XmlSerializer about the Arbol and List<string> types. The parameterless constructor lets
 * XmlSerializer create instances.
 */
using Modelo.Plantillas;
using System.Collections.Generic;

namespace Modelo.Entidades
{
    [System.Xml.Serialization.XmlInclude(typeof(Arbol))]
    [System.Xml.Serialization.XmlInclude(typeof(List<string>))]
    [System.Serializable]
    public class MNPlant
    {
        public string guid;
        public string appPath;
        public string instancia;
        public string titulo;
        public Arbol Campos;
        public List<string> esTabla;

        public MNPlant()
        {
        }

        /// <summary>
        /// Stores the campos and establa references as passed, so later changes to those objects
        /// are visible through this instance.
        /// </summary>
        public MNPlant(string guid, string appPath, string instancia, string titulo, Arbol campos, List<string> establa)
        {
            this.guid = guid;
            this.appPath = appPath;
            this.instancia = instancia;
            this.titulo = titulo;
            Campos = campos;
            esTabla = establa;
        }
    }
}
