// Stand-in for the cloud server library's entity "creacionusu" (a request to create a new company database for a cloud client).
using System;
using System.ComponentModel;

namespace ModeloCloudClienteServidor.Entidades
{
    public class creacionusu
    {
        public enum EEstado : short
        {
            [Description("Solicitado")]
            Solicitado = 0,
            [Description("En curso")]
            EnCurso = 1,
            [Description("Finalizado")]
            Finalizado = 2,
            [Description("Error")]
            Error = 3
        }

        public int id { get; set; }
        public int idEmpresa { get; set; }
        public int numEmpresa { get; set; }
        public string nombre { get; set; }
        public DateTime? fechaSolicitud { get; set; }
        public DateTime? fechaFinalizacion { get; set; }
        public short estado { get; set; }
        public string log { get; set; }
    }
}
