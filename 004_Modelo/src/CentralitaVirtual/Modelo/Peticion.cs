/*
 * Holds the parts of an API request: the request type, the method, the base URL, the version and
 * the parameters.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace Modelo.CentralitaVirtual.Modelo
{
    class Peticion
    {
        internal string TipoPeticion { get; set; }
        internal string Metodo { get; set; }
        internal string UrlBase { get; set; }
        internal string Version { get; set; }
        internal Dictionary<string,string> Parametros { get; set; }

        public Peticion()
        {

        }

        /// <summary>
        /// The dictionary is stored by reference, so later changes to the caller's dictionary show
        /// up here.
        /// </summary>
        public Peticion(string tipoPeticion, string metodo, string urlBase, string version, Dictionary<string, string> parametros)
        {
            TipoPeticion = tipoPeticion;
            Metodo = metodo;
            UrlBase = urlBase;
            Version = version;
            Parametros = parametros;
        }
    }
}
