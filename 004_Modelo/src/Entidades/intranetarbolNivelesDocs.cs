/*
 * Record joining an idDocumento and an idNivel under its own id.
 */
using System;

namespace Modelo.Entidades
{
    public class intranetarbolNivelesDocs
    {
        public int id { get; set; }
        public int idDocumento { get; set; }
        public int idNivel { get; set; }
    }
}
