/*
 * Record with an idconsulta, an optional numEmpresa, a nullable fechaConsulta and two nullable
 * date pairs, desde/hasta and desde2/hasta2.
 */
using System;

namespace Modelo.Entidades
{
    public class gestorcache
    {
        public DateTime? desde { get; set; }
        public DateTime? desde2 { get; set; }
        public DateTime? fechaConsulta { get; set; }
        public DateTime? hasta { get; set; }
        public DateTime? hasta2 { get; set; }
        public int id { get; set; }
        public int idconsulta { get; set; }
        public int? numEmpresa { get; set; }
    }
}
