/*
 * Data holder for a medical control assigned to a client. It can point to a predefined control and
 * to a follow-up record, carries optional start and end dates, and copies type, description,
 * frequency and state as free text.
 */
namespace Modelo.Entidades
{
    using System;
    using Modelo.DAOs.Factorias;

    public class ControlesMedicosAsignados
    {
        public int id { get; set; }
        public Nullable<int> idControlMedicoPredef { get; set; }
        public Nullable<int> idSeg { get; set; }
        /// <summary>
        /// Unlike the nullable links above, icodcli and codsubusu are plain ints and default to 0
        /// when never set.
        /// </summary>
        public int icodcli { get; set; }
        public Nullable<System.DateTime> fechaAlta { get; set; }
        public Nullable<System.DateTime> fechaBaja { get; set; }
        public string tipoControlMedico { get; set; }
        public string descripcionControlMedico { get; set; }
        public string frecuencia { get; set; }
        public int codsubusu { get; set; }
        public string estado { get; set; }

    }

   
}
