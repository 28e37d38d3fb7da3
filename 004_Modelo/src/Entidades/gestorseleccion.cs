/*
 * Record with an idconsulta and filtro, and a value given as a nullable valorId or a valorTexto.
 */
using System;

namespace Modelo.Entidades
{
    public class gestorseleccion
    {
        public string filtro { get; set; }
        public int idconsulta { get; set; }
        public int? valorId { get; set; }
        public string valorTexto { get; set; }
    }
}
