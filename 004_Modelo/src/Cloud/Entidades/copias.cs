/*
 * Row shape of a copias record: the owning company, whether it covers databases and files, its
 * state, when it was done, notificar and a flag.
 */
using System;

namespace Cloud.Entidades
{
    public class copias
    {
        public int id { get; set; }
        public int idEmpresa { get; set; }
        public DateTime fechaalta { get; set; }
        public bool basesdatos { get; set; }
        public bool ficheros { get; set; }
        public Modelo.Cloud.Copias.estado estado { get; set; }
        public DateTime? fechaRealizacion { get; set; }
        public string notificar { get; set; }
        public bool esCopiaMN { get; set; }
    }
}
